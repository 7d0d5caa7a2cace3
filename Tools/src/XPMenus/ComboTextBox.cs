/*
 * Forwards keyboard, mouse, text and focus activity from a borderless text box to the
 * EditableComboRenderer given at construction, which does the real handling. Enter and Escape are
 * consumed before dialog processing, and a double-click replaces normal mouse-down handling.
 * Activation messages are intercepted so the control that held focus beforehand is recorded first.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Runtime;
using Syncfusion.Runtime.InteropServices;
using Syncfusion.Documentation;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	[DocumentationExclude, ToolboxItem(false)]
	public class ComboTextBox : TextBox, IDontCallKillFocus
	{
		EditableComboRenderer renderer;

		internal bool dontDelegateFocus = false;

		internal Control prevControlWithFocus = null;
		
		public ComboTextBox(EditableComboRenderer renderer)
		{
			this.renderer = renderer;
			this.BorderStyle = BorderStyle.None;
			this.TabStop = false;
			this.AcceptsReturn = true;
		}

		protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
		{
			// Only the bare keys match; Shift+Enter or Ctrl+Escape carry modifier bits and fall
			// through to the base handling.
			if (keyData == Keys.Enter)
			{
				renderer.HitReturn();
				return(true);
			}

			if (keyData == Keys.Escape)
			{
				renderer.HitEscape();
				return(true);
			}

			return base.ProcessDialogKey(keyData);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// On the second click of a double-click the base handler is skipped, so no MouseDown
			// event is raised for it.
			if (e.Clicks == 2)
			{
				renderer.OnDoubleClick();
				return;
			}
			base.OnMouseDown(e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			renderer.TextBoxValueChanged();
		}

		internal void StorePrevFocus()
		{
			IntPtr h = Syncfusion.Runtime.InteropServices.NativeMethods.GetFocus();
			Control c = FromHandle(h);

			// Focus already on this box is not recorded, so repeated activation keeps the earlier
			// control; FromHandle yields null for windows that aren't Windows Forms controls.
			if(c != this)
			{
				prevControlWithFocus = c;
			}
		}

		protected override void WndProc(ref Message m)
		{
			if(m.Msg == Syncfusion.Runtime.InteropServices.NativeMethods.WM_MOUSEACTIVATE
				|| m.Msg == Syncfusion.Runtime.InteropServices.NativeMethods.WM_ACTIVATE)
			{			
				StorePrevFocus();

				m.Result = new IntPtr(1);
				return;
			}
			
			base.WndProc(ref m);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			renderer.TextBoxMouseEnter();
		}
		
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			renderer.TextBoxMouseLeave();
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus (e);

			renderer.TextBoxGotFocus();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus (e);
			renderer.TextBoxLostFocus();
		}
	}
}
