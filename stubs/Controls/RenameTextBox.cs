// Stand-in for the control library's in-place rename box, which this copy lacks.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// A text box laid over an item to rename it. Enter or leaving the box ends the rename with
	/// the new text, Escape cancels it; either way RenameComplete is raised once, with a null
	/// name when cancelled.
	/// </summary>
	[ToolboxItem(false)]
	public class RenameTextBox : TextBox
	{
		private bool renaming = false;

		public event RenameCompleteEventHandler RenameComplete;

		public RenameTextBox()
		{
			Visible = false;
			BorderStyle = BorderStyle.FixedSingle;
		}

		/// <summary>
		/// Shows the box over the given bounds with the text selected, and focuses it.
		/// </summary>
		public void BeginRename(Rectangle bounds, string text)
		{
			renaming = true;
			Bounds = bounds;
			Text = text;
			Visible = true;
			BringToFront();
			Focus();
			SelectAll();
		}

		/// <summary>
		/// Hides the box and reports the new name, or null when cancelled.
		/// </summary>
		public void EndRename(bool cancel)
		{
			if (!renaming)
				return;
			renaming = false;
			Visible = false;
			if (RenameComplete != null)
				RenameComplete(this, new RenameCompleteEventArgs(cancel ? null : Text));
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData == Keys.Enter || keyData == Keys.Escape)
			{
				EndRename(keyData == Keys.Escape);
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			EndRename(false);
		}
	}
}
