// Stand-in for the docking layout node of one docked window, which this copy lacks.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// The node of one docked control: it owns the DockHost around the control and moves it
	/// between docked, floating, tabbed and auto-hide states. DIPrevious holds the placement of
	/// the other state: the dock while floating, the floating bounds while docked.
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
		protected AHTabControl ahTab = null;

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
		/// The docked control: the host's child, or the reference kept while it is an MDI child.
		/// </summary>
		internal Control ClientControl
		{
			get { return hostControl.Controls.Count > 0 ? hostControl.Controls[0] : ctrlReference; }
		}

		internal override bool IsShown
		{
			get { return bDockVisibility && !AutoHideMode; }
		}

		/// <summary>
		/// Whether the window sits in a floating window; it follows from its place in the tree.
		/// </summary>
		public override bool Floating
		{
			get { return ParentController != null && ParentController.Floating; }
			set { }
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
				if (AutoHideMode)
					AutoHideMode = false;
				bDockVisibility = value;
				hostControl.Visible = value;
				ToplevelController.AdjustLayout();
				if (ClientControl != null)
					dockingManager.FireDockVisibilityChangedEvent(new DockVisibilityChangedEventArgs(ClientControl));
			}
		}

		/// <summary>
		/// Whether the window only floats: setting it floats the window, clearing it docks it back.
		/// </summary>
		public bool FloatOnly
		{
			get { return bFloatOnly; }
			set
			{
				if (bFloatOnly == value)
					return;
				bFloatOnly = value;
				if (value && !Floating && bDockVisibility)
					InvokePrevDockFloatTransition();
				else if (!value && Floating)
					TransitToPrevDock();
			}
		}

		/// <summary>
		/// Whether the caption bar is left out of the host; a window alone in a floating form
		/// shows the form's caption instead.
		/// </summary>
		public bool HideCaption
		{
			get { return ParentController is FloatingFormController; }
		}

		public string DockLabel
		{
			get { return strDockLabel; }
			set
			{
				strDockLabel = value;
				hostControl.Text = value;
				if (hostControl.Parent is FloatingForm)
					hostControl.Parent.Text = value;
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

		public override bool AutoHideMode
		{
			get { return bInAutoHide; }
			set
			{
				if (bInAutoHide == value || (value && SideController() == null))
					return;
				if (value)
				{
					bInAutoHide = true;
					EnterAutoHideMode();
				}
				else
					ExitAutoHideMode(false);
			}
		}

		/// <summary>
		/// The ancestor (or this node) that is docked to a side of the host form, or null.
		/// </summary>
		internal DockControllerBase SideController()
		{
			DockControllerBase dc = this;
			while (dc.ParentController != null && !dc.ParentController.MainFormController)
				dc = dc.ParentController;
			return dc.ParentController == null ? null : dc;
		}

		/// <summary>
		/// Where the window is docked, as a dock to the side of the host form.
		/// </summary>
		internal DockInfo GetDockPlacement()
		{
			DockControllerBase side = SideController();
			DockingStyle style = side == null ? DockingStyle.Left : side.DICurrent.dStyle;
			DockPreference dp = DockPreference.All;
			if (style == DockingStyle.Left || style == DockingStyle.Right)
				dp = DockPreference.Horizontal;
			else if (style == DockingStyle.Top || style == DockingStyle.Bottom)
				dp = DockPreference.Vertical;
			int npriority = side == null ? -1 : side.ParentController.GetChildHostIndex(side);
			return new DockInfo(dockingManager.dcHostForm, style, npriority, 0, dp, new Rectangle(0, 0, hostControl.Width, hostControl.Height));
		}

		/// <summary>
		/// The placement of a floating window: no controller, no preference, the screen bounds.
		/// </summary>
		internal DockInfo GetFloatPlacement(Rectangle rcscreen)
		{
			return new DockInfo(null, DockingStyle.Fill, 0, -1, DockPreference.None, rcscreen);
		}

		public override void AdjustLayout()
		{
			if (AutoHideMode)
				return;
			hostControl.Bounds = rcLayout;
			hostControl.Visible = bDockVisibility && rcLayout.Width > 0 && rcLayout.Height > 0;
			hostControl.PerformLayout();
			hostControl.Invalidate();
		}

		/// <summary>
		/// Docks another window to this one: split beside it, or as a tab with it.
		/// </summary>
		public override void InvokeDocking(DockHostController dhc)
		{
			DockTabController dtc = ParentController as DockTabController;
			if (dtc != null)
			{
				dhc.DINew.dController = dtc;
				dtc.InvokeDocking(dhc);
			}
			else if (dhc.DINew.dStyle == DockingStyle.Tabbed || dhc.DINew.dStyle == DockingStyle.Fill)
			{
				Control parent = hostControl.Parent;
				DockTabControl tab = new DockTabControl(dockingManager, this);
				((DockTabController)tab.InternalController).AddPage(this);
				parent.Controls.Add(tab);
				tab.InternalController.InvokeDocking(dhc);
			}
			else
				dockingManager.DockToNewSizingController(dhc);
		}

		/// <summary>
		/// Puts the host into a new floating window at the screen point, with the size of the
		/// host's DragRectangle.
		/// </summary>
		public void CreateFloatingFrame(Point ptscreen)
		{
			Size size = ((DockHost)hostControl).DragRectangle.Size;
			if (size.IsEmpty)
				size = hostControl.Size;
			FloatingForm ff = new FloatingForm(dockingManager);
			ff.Bounds = new Rectangle(ptscreen, size);
			ff.Text = DockLabel;
			ff.Controls.Add(hostControl);
			ff.InternalController.AddChild(this, DockingStyle.Fill);
			ff.InternalController.AdjustLayout();
		}

		/// <summary>
		/// Takes the window out of its place and docks it where DINew says, or floats it; the
		/// placement it leaves becomes DIPrevious when it changes between docked and floating.
		/// </summary>
		protected void Transit(bool bfloat)
		{
			Control[] ctrls = { ClientControl };
			dockingManager.FireDockStateChangeEvent("DockStateChanging", new DockStateChangeEventArgs(ctrls));
			dockingManager.HostForm.SuspendLayout();
			bool bwasfloating = Floating;
			DockInfo diprev = bwasfloating ? GetFloatPlacement(hostControl.FindForm().Bounds) : GetDockPlacement();
			FloatingFormController ffc = ToplevelController as FloatingFormController;
			dockingManager.UndockFromController(this);
			if (ffc != null)
			{
				if (ffc.ChildCount == 0)
					ffc.Dispose();
				else
					ffc.AdjustLayout();
			}
			if (bfloat)
				CreateFloatingFrame(((DockHost)hostControl).DragRectangle.Location);
			else
				DINew.dController.InvokeDocking(this);
			if (bwasfloating != Floating)
				DIPrevious = diprev;
			dockingManager.HostForm.ResumeLayout(false);
			dockingManager.FireDockStateChangeEvent("DockStateChanged", new DockStateChangeEventArgs(ctrls));
		}

		public void TransitDockToDock()
		{
			Transit(false);
		}

		public void TransitDockToDockInFloat()
		{
			Transit(false);
		}

		public void TransitDockToFloat()
		{
			Transit(true);
		}

		public void TransitFloatToDock()
		{
			Transit(false);
		}

		public void TransitFloatToDockInFloat()
		{
			Transit(false);
		}

		/// <summary>
		/// Returns a floating window to the dock it had before it floated.
		/// </summary>
		public void TransitToPrevDock()
		{
			if (!Floating)
				return;
			DINew = new DockInfo(DIPrevious);
			if (DINew.dController == null || DINew.DP == DockPreference.None)
				DINew = new DockInfo(dockingManager.dcHostForm, DockingStyle.Left, -1, 0, DockPreference.Horizontal, new Rectangle(Point.Empty, hostControl.Size));
			TransitFloatToDock();
		}

		/// <summary>
		/// Switches between docked and floating, to the placement DIPrevious holds.
		/// </summary>
		public void InvokePrevDockFloatTransition()
		{
			if (Floating)
			{
				TransitToPrevDock();
				return;
			}
			Rectangle rc = DIPrevious.rcDockArea;
			if (DIPrevious.DP != DockPreference.None || rc.Width <= 0 || rc.Height <= 0)
				rc = hostControl.RectangleToScreen(hostControl.ClientRectangle);
			DockTabController dtc = ParentController as DockTabController;
			if (dtc != null)
				dtc.RemoveDockHostFromTab(this, false);
			DINew = GetFloatPlacement(rc);
			((DockHost)hostControl).DragRectangle = rc;
			TransitDockToFloat();
		}

		public void ToggleAutoHideMode()
		{
			AutoHideMode = !AutoHideMode;
		}

		/// <summary>
		/// Moves the window from its place to a tab on the auto-hide strip of its side.
		/// </summary>
		public override void EnterAutoHideMode()
		{
			MainFormController mfc = dockingManager.dcHostForm;
			ahTab = mfc.GetAHTabControl(SideController().DICurrent.dStyle);
			ahTab.AddController(this);
			hostControl.Visible = false;
			mfc.AdjustLayout();
		}

		/// <summary>
		/// Takes the window off the auto-hide strip back to its place (hidden when bcloseonexit).
		/// </summary>
		public override void ExitAutoHideMode(bool bcloseonexit)
		{
			ahTab.HideController(this, false);
			ahTab.RemoveController(this);
			ahTab = null;
			bInAutoHide = false;
			if (bcloseonexit)
				DockVisibility = false;
			dockingManager.dcHostForm.AdjustLayout();
		}

		public override void Dispose()
		{
			if (AutoHideMode)
				ExitAutoHideMode(false);
			base.Dispose();
			hostControl.Dispose();
		}
	}
}
