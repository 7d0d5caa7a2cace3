// Stand-in for the control library's masked edit box, which this copy lacks.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// A text box that takes input through a mask. This copy has no mask, so every data group
	/// is empty.
	/// </summary>
	[ToolboxItem(false)]
	public class MaskedEditBox : TextBox
	{
		public string GetDataGroupValue(int index)
		{
			return string.Empty;
		}
	}
}
