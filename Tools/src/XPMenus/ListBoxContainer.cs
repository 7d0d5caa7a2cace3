/*
 * A popup container holds one borderless list box 75 pixels tall and takes the list's height. It
 * refuses activation on mouse clicks, and releasing a mouse button over the list closes the popup
 * with AcceptClose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms;


namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	[ToolboxItem(false),Syncfusion.Documentation.DocumentationExcludeAttribute()]
	public class ListBoxContainer : PopupControlContainer
	{
		private ListBox listBox = null;

		public ListBoxContainer() : base()
		{
			SetStyle(ControlStyles.CacheText, false);
			this.Size = new Size(20,20);
			this.BorderStyle = BorderStyle.FixedSingle;

			listBox = new Syncfusion.Windows.Forms.Grid.GridComboBoxListBoxPart();
			this.Controls.Add(listBox);
			listBox.BorderStyle = BorderStyle.None;
			listBox.Location = new Point(0,0);
			listBox.Height = 75;
			this.Height = listBox.Height;
			listBox.MouseUp += new MouseEventHandler(ListBoxMouseUp);
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (listBox != null)
				{
					// The handler is detached before the reference is dropped.
					listBox.MouseUp -= new MouseEventHandler(ListBoxMouseUp);
					listBox = null;
				}
			}
			base.Dispose (disposing);
		}
		
		protected override void WndProc(ref Message msg) 
		{
			if (msg.Msg == Win32.WM_MOUSEACTIVATE) 
			{
				// Answering MA_NOACTIVE keeps a click in the popup from activating this window.
				msg.Result = new IntPtr(Win32.MA_NOACTIVE);
				return;
			}

			base.WndProc(ref msg);
		}

		public ListBox ListBox
		{
			get
			{
				return listBox;
			}
		}
	
		private void ListBoxMouseUp(object sender,MouseEventArgs e)
		{
			HidePopup(PopupCloseType.AcceptClose);
		}

	}
}
