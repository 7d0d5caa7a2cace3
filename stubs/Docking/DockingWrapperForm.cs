// Stand-in for the MDI child form that shows a docked control as a document, which this copy lacks.
using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// An MDI child holding a docked control, with the menu items that return it to docking;
	/// closing it does what the dockable item does.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public class DockingWrapperForm : Form
	{
		public BarItem dockable;
		public BarItem hide;
		public BarItem floating;
		public Control ctrlChildRef = null;

		public DockingWrapperForm(DockingManager mgr)
		{
			dockable = new BarItem(SR.GetString("DockableMenuItemText"));
			hide = new BarItem(SR.GetString("HideMenuItemText"));
			floating = new BarItem(SR.GetString("FloatingMenuItemText"));
			dockable.Tag = this;
			hide.Tag = this;
			floating.Tag = this;
		}

		/// <summary>
		/// Closing the form by hand returns its control to docking.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (e.CloseReason != CloseReason.UserClosing || Controls.Count == 0)
				return;
			e.Cancel = true;
			BeginInvoke(new MethodInvoker(dockable.PerformClick));
		}
	}
}
