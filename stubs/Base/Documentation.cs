// Stand-in for the control library's documentation attribute, which this copy lacks.
using System;

namespace Syncfusion.Documentation
{
	/// <summary>
	/// Marks a member as left out of the documentation; has no effect at run time.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public class DocumentationExcludeAttribute : Attribute
	{
	}
}
