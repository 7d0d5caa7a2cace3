// Stand-in for the auto-hide tab strip of a form side, which this copy lacks.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// The strip of tabs on one side of the host form that stands for the auto-hidden windows
	/// of that side; clicking a tab slides its window into view beside the strip, and it hides
	/// again when the mouse leaves it.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	[ToolboxItem(false)]
	public class AHTabControl : TabControlExt
	{
		internal const int StripSize = 24;
		protected DockingManager dockingManager;
		protected DockingStyle dockStyle;
		protected DockHostController dhcInView = null;

		public AHTabControl(DockingManager mgr, DockingStyle style)
		{
			dockingManager = mgr;
			dockStyle = style;
			Visible = false;
			SetStyle(ControlStyles.Selectable, false);
			FocusOnTabClick = false;
			if (style == DockingStyle.Left)
				Alignment = TabAlignment.Left;
			else if (style == DockingStyle.Right)
				Alignment = TabAlignment.Right;
			else if (style == DockingStyle.Bottom)
				Alignment = TabAlignment.Bottom;
		}

		/// <summary>
		/// Adds a tab for the auto-hidden window.
		/// </summary>
		internal void AddController(DockHostController dhc)
		{
			TabPageExt page = new TabPageExt(dhc.DockLabel);
			page.Tag = dhc;
			TabPages.Add(page);
		}

		/// <summary>
		/// Takes the window's tab off the strip.
		/// </summary>
		internal void RemoveController(DockHostController dhc)
		{
			for (int i = 0; i < TabPages.Count; i++)
			{
				if (TabPages[i].Tag == dhc)
				{
					TabPages.RemoveAt(i);
					break;
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			int index = HitTestTabs(new Point(e.X, e.Y));
			if (index >= 0)
				ShowController((DockHostController)TabPages[index].Tag);
		}

		/// <summary>
		/// Slides the window into view beside the strip, at the size it had when docked.
		/// </summary>
		internal void ShowController(DockHostController dhc)
		{
			if (dhcInView != null && dhcInView != dhc)
				HideController(dhcInView, false);
			Control host = dhc.HostControl;
			Rectangle rc = Bounds;
			int width = dhc.LayoutRect.Width > 0 ? dhc.LayoutRect.Width : host.Width;
			int height = dhc.LayoutRect.Height > 0 ? dhc.LayoutRect.Height : host.Height;
			if (dockStyle == DockingStyle.Left)
				rc = new Rectangle(rc.Right, rc.Y, width, rc.Height);
			else if (dockStyle == DockingStyle.Right)
				rc = new Rectangle(rc.X - width, rc.Y, width, rc.Height);
			else if (dockStyle == DockingStyle.Top)
				rc = new Rectangle(rc.X, rc.Bottom, rc.Width, height);
			else
				rc = new Rectangle(rc.X, rc.Y - height, rc.Width, height);
			host.Bounds = rc;
			host.Visible = true;
			host.BringToFront();
			dhcInView = dhc;
			dockingManager.AHInViewTab = this;
		}

		/// <summary>
		/// Slides the window's host out of view (or, with null, the one in view).
		/// </summary>
		public void HideController(DockHostController dhc, bool banimate)
		{
			if (dhc == null)
				dhc = dhcInView;
			if (dhc == null)
				return;
			if (dhc.AutoHideMode)
				dhc.HostControl.Visible = false;
			if (dhc == dhcInView)
			{
				dhcInView = null;
				if (dockingManager.AHInViewTab == this)
					dockingManager.AHInViewTab = null;
			}
		}

		/// <summary>
		/// Follows the mouse over the host form, to hide the window in view when the mouse
		/// leaves it and the strip.
		/// </summary>
		public void MFMouseMessageHandler(Point ptscreen)
		{
			if (dhcInView == null || ptscreen.IsEmpty)
				return;
			Control host = dhcInView.HostControl;
			if (!RectangleToScreen(ClientRectangle).Contains(ptscreen) && !host.RectangleToScreen(host.ClientRectangle).Contains(ptscreen))
				HideController(null, true);
		}
	}
}
