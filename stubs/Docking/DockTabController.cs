// Stand-in for the docking layout node of a tab group, which this copy lacks.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// The node of a DockTabControl: docked windows that share one place as tabs. The hosts
	/// stay children of the form; the selected one fills the place above the tab strip.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public class DockTabController : DockStateControllerBase
	{
		protected DockHostController dhcHost = null;
		protected bool bPauseActivation = false;
		protected DockHost dhDrag = null;
		internal const int StripHeight = 24;

		public DockTabController(DockingManager mgr, DockTabControl tabcontrol) : base(mgr)
		{
			hostControl = tabcontrol;
			mgr.AddController(this);
			tabcontrol.SelectedIndexChanged += new EventHandler(TabControl_SelectedIndexChanged);
		}

		/// <summary>
		/// The window whose place the tab group took.
		/// </summary>
		public DockHostController HostController
		{
			set { dhcHost = value; }
		}

		/// <summary>
		/// While set, selecting a tab does not activate its window.
		/// </summary>
		public bool PauseActivation
		{
			get { return bPauseActivation; }
			set { bPauseActivation = value; }
		}

		private DockTabControl TabControl
		{
			get { return (DockTabControl)hostControl; }
		}

		internal override bool IsShown
		{
			get
			{
				foreach (DockTabPage page in TabControl.TabPages)
				{
					if (page.dhcClient.IsShown)
						return true;
				}
				return false;
			}
		}

		private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			ToplevelController.AdjustLayout();
		}

		/// <summary>
		/// Puts the tab strip at the bottom of the place and the selected window above it.
		/// </summary>
		public override void AdjustLayout()
		{
			DockTabControl tab = TabControl;
			DockTabPage selected = tab.SelectedTab as DockTabPage;
			if (IsShown && (selected == null || !selected.dhcClient.IsShown))
			{
				for (int i = 0; i < tab.TabPages.Count; i++)
				{
					if (((DockTabPage)tab.TabPages[i]).dhcClient.IsShown)
					{
						tab.SelectedIndex = i;
						selected = (DockTabPage)tab.TabPages[i];
						break;
					}
				}
			}
			tab.Visible = IsShown;
			int strip = Math.Min(StripHeight, rcLayout.Height);
			tab.Bounds = new Rectangle(rcLayout.X, rcLayout.Bottom - strip, rcLayout.Width, strip);
			foreach (DockTabPage page in tab.TabPages)
			{
				DockHostController dhc = page.dhcClient;
				if (page == selected && dhc.IsShown)
				{
					dhc.LayoutRect = new Rectangle(rcLayout.X, rcLayout.Y, rcLayout.Width, rcLayout.Height - strip);
					dhc.AdjustLayout();
				}
				else if (!dhc.AutoHideMode)
					dhc.HostControl.Visible = false;
			}
		}

		/// <summary>
		/// Adds the window as a new selected tab, or docks it beside the group.
		/// </summary>
		public override void InvokeDocking(DockHostController dhc)
		{
			if (dhc.DINew.dStyle != DockingStyle.Tabbed && dhc.DINew.dStyle != DockingStyle.Fill)
			{
				dockingManager.DockToNewSizingController(dhc);
				return;
			}
			AddPage(dhc);
			TabControl.SelectedIndex = TabControl.TabPages.Count - 1;
			ToplevelController.AdjustLayout();
		}

		/// <summary>
		/// Adds a tab page for the window, whose host joins the tab control's parent.
		/// </summary>
		internal void AddPage(DockHostController dhc)
		{
			DockTabControl tab = TabControl;
			if (tab.Parent != null && dhc.HostControl.Parent != tab.Parent)
				tab.Parent.Controls.Add(dhc.HostControl);
			tab.AddTab(new DockTabPage(dhc, dhc.DockLabel, dhc.ImageIndex));
			children.Add(dhc);
		}

		/// <summary>
		/// Moves a window within the tab group to the given tab position.
		/// </summary>
		internal void MovePage(DockHostController dhc, int index)
		{
			DockTabControl tab = TabControl;
			for (int i = 0; i < tab.TabPages.Count; i++)
			{
				DockTabPage page = (DockTabPage)tab.TabPages[i];
				if (page.dhcClient == dhc && i != index)
				{
					tab.TabPages.RemoveAt(i);
					tab.InsertTab(index, page);
					break;
				}
			}
		}

		/// <summary>
		/// Whether the screen point lies in the group's place, so its windows are looked at.
		/// </summary>
		public override bool IsTargetController(Point ptscreen)
		{
			return hostControl.Parent != null && hostControl.Parent.RectangleToScreen(rcLayout).Contains(ptscreen);
		}

		/// <summary>
		/// Pressing a tab with the left button arms a drag of its window.
		/// </summary>
		public void HandleMouseDownImp(MouseButtons button, Point ptclient)
		{
			int index = TabControl.GetTabHitIndex(ptclient);
			dhDrag = null;
			if (button != MouseButtons.Left || index < 0)
				return;
			dhDrag = (DockHost)((DockTabPage)TabControl.TabPages[index]).dhcClient.HostControl;
			dockingManager.DragProvider.ProcessLBtnDown(dhDrag, TabControl.PointToScreen(ptclient));
		}

		public void HandleMouseMoveImp(MouseButtons button, Point ptclient)
		{
			if (dhDrag != null && button == MouseButtons.Left)
				dhDrag.DragTo(TabControl.PointToScreen(ptclient));
		}

		/// <summary>
		/// Letting the button go ends the drag: the window leaves the group for where it was dropped.
		/// </summary>
		public void HandleMouseUpImp(MouseButtons button, Point ptclient)
		{
			DockHost dh = dhDrag;
			dhDrag = null;
			if (dh != null && button == MouseButtons.Left)
				dh.EndDrag(TabControl.PointToScreen(ptclient));
		}

		public void HandleDoubleClickImp(Point ptclient)
		{
			if (dhDrag != null)
				dockingManager.DragProvider.ProcessDoubleClick(dhDrag, TabControl.PointToScreen(ptclient));
		}

		/// <summary>
		/// Takes the window's page out of the tab group; the last window left takes the group's
		/// place in the tree.
		/// </summary>
		public void RemoveDockHostFromTab(DockHostController dhc, bool bdockprev)
		{
			DockTabControl tab = TabControl;
			DockControllerBase top = ToplevelController;
			Control form = tab.FindForm();
			form.SuspendLayout();
			for (int i = 0; i < tab.TabPages.Count; i++)
			{
				if (((DockTabPage)tab.TabPages[i]).dhcClient == dhc)
				{
					tab.TabPages.RemoveAt(i);
					children.Remove(dhc);
					break;
				}
			}
			dhc.ParentController = null;
			if (tab.TabPages.Count == 1)
			{
				DockHostController last = ((DockTabPage)tab.TabPages[0]).dhcClient;
				tab.TabPages.RemoveAt(0);
				children.Clear();
				ParentController.ReplaceChild(this, last);
				parentController = null;
				dockingManager.RemoveController(this);
				tab.Parent.Controls.Remove(tab);
				tab.Dispose();
			}
			form.ResumeLayout(false);
			top.AdjustLayout();
		}

		public override void EnterAutoHideMode()
		{
		}

		public override void ExitAutoHideMode(bool bcloseonexit)
		{
		}
	}
}
