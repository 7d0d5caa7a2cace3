// Stand-in for the docking layout node of one docked window, which this copy lacks.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// The node of one docked control: it owns the DockHost around the control and moves it
	/// between docked, floating, tabbed and auto-hide states.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public class DockHostController : DockStateControllerBase
	{
		public bool bInMDIMode = false;
		public Control ctrlReference = null;
		protected ArrayList alDockDCR = new ArrayList();
		protected ArrayList alFloatDCR = new ArrayList();
		protected bool bDockVisibility = true;
		protected bool bFloatOnly = false;
		protected string strDockLabel = string.Empty;
		protected int nImageIndex = -1;

		public DockHostController(DockingManager mgr, DockHost host) : base(mgr)
		{
			hostControl = host;
			mgr.AddController(this);
		}

		public ArrayList DockDCRList
		{
			get { return alDockDCR; }
			set { alDockDCR = value; }
		}

		public ArrayList FloatDCRList
		{
			get { return alFloatDCR; }
			set { alFloatDCR = value; }
		}

		/// <summary>
		/// Whether the docked window is shown; a change raises DockVisibilityChanged.
		/// </summary>
		public bool DockVisibility
		{
			get { return bDockVisibility; }
			set
			{
				if (bDockVisibility == value)
					return;
				bDockVisibility = value;
				Control ctrl = Floating ? hostControl.Parent : hostControl;
				if (ctrl != null)
					ctrl.Visible = value;
				if (hostControl.Controls.Count > 0)
					dockingManager.FireDockVisibilityChangedEvent(new DockVisibilityChangedEventArgs(hostControl.Controls[0]));
			}
		}

		public bool FloatOnly
		{
			get { return bFloatOnly; }
			set { bFloatOnly = value; }
		}

		/// <summary>
		/// Whether the caption bar is left out of the host.
		/// </summary>
		public bool HideCaption
		{
			get { return false; }
		}

		public string DockLabel
		{
			get { return strDockLabel; }
			set
			{
				strDockLabel = value;
				hostControl.Text = value;
				hostControl.Invalidate();
			}
		}

		public int ImageIndex
		{
			get { return nImageIndex; }
			set
			{
				nImageIndex = value;
				hostControl.Invalidate();
			}
		}

		/// <summary>
		/// The tab control holding this window when it is docked as a tab, else null.
		/// </summary>
		public DockTabControl DockTab
		{
			get
			{
				DockTabController dtc = ParentController as DockTabController;
				return dtc == null ? null : dtc.HostControl as DockTabControl;
			}
		}

		/// <summary>
		/// Puts the host into a new floating window at the screen point.
		/// </summary>
		public void CreateFloatingFrame(Point ptscreen)
		{
		}

		public void TransitDockToDock()
		{
		}

		public void TransitDockToDockInFloat()
		{
		}

		public void TransitDockToFloat()
		{
		}

		public void TransitFloatToDock()
		{
		}

		public void TransitFloatToDockInFloat()
		{
		}

		/// <summary>
		/// Returns the window to the dock it had before it floated.
		/// </summary>
		public void TransitToPrevDock()
		{
		}

		/// <summary>
		/// Moves the window to the placement DIPrevious holds, docked or floating.
		/// </summary>
		public void InvokePrevDockFloatTransition()
		{
		}

		public void ToggleAutoHideMode()
		{
			AutoHideMode = !AutoHideMode;
		}

		public override void EnterAutoHideMode()
		{
		}

		public override void ExitAutoHideMode(bool bcloseonexit)
		{
		}
	}
}
