// Stand-in for the control library's button-edit child button and its alignment, which this copy lacks.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// A button placed inside an edit control.
	/// </summary>
	[ToolboxItem(false)]
	public class ButtonEditChildButton : Button
	{
	}

	/// <summary>
	/// The side of the edit control a child button sits on.
	/// </summary>
	public enum ButtonAlignment
	{
		Left,
		Right
	}
}
