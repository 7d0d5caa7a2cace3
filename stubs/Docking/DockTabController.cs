// Stand-in for the docking layout node of a tab group, which this copy lacks.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// The node of a DockTabControl: docked windows that share one place as tabs.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public class DockTabController : DockStateControllerBase
	{
		protected DockHostController dhcHost = null;
		protected bool bPauseActivation = false;

		public DockTabController(DockingManager mgr, DockTabControl tabcontrol) : base(mgr)
		{
			hostControl = tabcontrol;
			mgr.AddController(this);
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

		public void HandleMouseDownImp(MouseButtons button, Point ptclient)
		{
		}

		public void HandleMouseMoveImp(MouseButtons button, Point ptclient)
		{
		}

		public void HandleMouseUpImp(MouseButtons button, Point ptclient)
		{
		}

		public void HandleDoubleClickImp(Point ptclient)
		{
		}

		/// <summary>
		/// Takes the window's page out of the tab group.
		/// </summary>
		public void RemoveDockHostFromTab(DockHostController dhc, bool bdockprev)
		{
		}

		public override void EnterAutoHideMode()
		{
		}

		public override void ExitAutoHideMode(bool bcloseonexit)
		{
		}
	}
}
