// Stand-in for namespaces of the control library that the code imports but this copy lacks.
namespace Syncfusion.Shared
{
}

namespace Syncfusion.Diagnostics
{
}

namespace Syncfusion.Serialization
{
}

namespace Syncfusion.XPMenus
{
}

namespace Syncfusion.Windows.Forms.Tools.Base
{
}

namespace Syncfusion.Windows.Forms.Tools.Win32Helpers
{
}
