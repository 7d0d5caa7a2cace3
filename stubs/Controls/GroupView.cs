// Stand-in for the control library's icon list control, which this copy lacks.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// A list of items with icons. This copy keeps only the highlighted item that the tooltip
	/// window resets.
	/// </summary>
	[ToolboxItem(false)]
	public class GroupView : Control
	{
		internal int nHighlightedItem = -1;
	}
}
