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

		/// <summary>
		/// Whether the screen point lies over the shown window, or over the tab strip of the
		/// group it is shown in.
		/// </summary>
		public override bool IsTargetController(Point ptscreen)
		{
			DockTabControl tab = DockTab;
			if (AutoHideMode || !hostControl.Visible)
				return false;
			return base.IsTargetController(ptscreen) || (tab != null && tab.RectangleToScreen(tab.ClientRectangle).Contains(ptscreen));
		}

		/// <summary>
		/// On the caption (or the group's tab strip) the dragged window docks as a tab with this
		/// one; elsewhere it docks at the side of this window nearest the point, taking half of it.
		/// </summary>
		public override void GetDockInfo(Control ctrl, Point ptscreen, DockInfo di)
		{
			Rectangle rc = hostControl.RectangleToScreen(hostControl.ClientRectangle);
			di.dController = this;
			di.nPriority = -1;
			if ((!HideCaption && ptscreen.Y < rc.Top + DockTitleBar.CaptionHeight) || ptscreen.Y >= rc.Bottom)
			{
				di.dStyle = DockingStyle.Tabbed;
				di.DP = DockPreference.Tabbed;
				di.nDockIndex = DockTab == null ? 1 : DockTab.TabPages.Count;
				di.rcDockArea = rc;
				return;
			}
			int distance;
			di.dStyle = Syncfusion.Windows.Forms.Tools.MainFormController.NearestSide(rc, ptscreen, out distance);
			bool bvert = di.dStyle == DockingStyle.Left || di.dStyle == DockingStyle.Right;
			di.DP = bvert ? DockPreference.Horizontal : DockPreference.Vertical;
			di.nDockIndex = 0;
			di.rcDockArea = Syncfusion.Windows.Forms.Tools.MainFormController.Carve(ref rc, di.dStyle, bvert ? rc.Width / 2 : rc.Height / 2);
		}

		/// <summary>
		/// The records of the window's place: one relationship per node from its root down, naming
		/// the node (by its place in the manager's list, from 1), its layout and the position of
		/// the branch that leads to the window.
		/// </summary>
		internal ArrayList GetDCRList()
		{
			ArrayList al = new ArrayList();
			for (DockControllerBase dc = this; dc.ParentController != null; dc = dc.ParentController)
			{
				DockControllerBase node = dc.ParentController;
				DockPreference dp = node is DockTabController ? DockPreference.Tabbed : DockPreference.None;
				if (node is SizingController)
					dp = ((SizingController)node).Layout;
				int nindex = 0;
				for (int i = 0; i < node.GetChildHostIndex(dc); i++)
				{
					if (!(node.GetChildAt(i) is SplitterController))
						nindex++;
				}
				al.Insert(0, new DCRelationship(dockingManager.alControllers.IndexOf(node) + 1, true, dp, nindex));
			}
			return al;
		}

		/// <summary>
		/// The position that the records of a window under dc give its branch in the node named
		/// by relation, or -1.
		/// </summary>
		private static int RecordedIndex(DockControllerBase dc, int relation, bool bfloat)
		{
			ArrayList al = new ArrayList();
			DockUtilities.RecGetChildControllers(dc, al);
			foreach (DockHostController dhc in al)
			{
				foreach (DCRelationship dcr in bfloat ? dhc.FloatDCRList : dhc.DockDCRList)
				{
					if (dcr.nRelation == relation)
						return dcr.nIndex;
				}
			}
			return -1;
		}

		/// <summary>
		/// Places the window by its records under the root: a recorded node that is there is
		/// entered; a branch that stands for a missing node is split (or tabbed) with the window,
		/// which becomes that node; else the window joins the node at its recorded position.
		/// DINew gives the window's side and size, and is kept.
		/// </summary>
		internal void DockByRecords(DockControllerBase root, ArrayList records, bool bfloat)
		{
			DockInfo diplace = DINew;
			Rectangle rc = new Rectangle(Point.Empty, diplace.rcDockArea.Size);
			DockControllerBase node = root;
			for (int i = 0; i < records.Count; i++)
			{
				DCRelationship dcr = (DCRelationship)records[i];
				DCRelationship next = i + 1 < records.Count ? (DCRelationship)records[i + 1] : null;
				DockControllerBase branch = null;
				for (int j = 0; next != null && branch == null && j < node.ChildCount; j++)
				{
					DockControllerBase dc = node.GetChildAt(j);
					if ((!(dc is DockHostController) && dc.DCRCurrent != null && dc.DCRCurrent.nRelation == next.nRelation) || RecordedIndex(dc, next.nRelation, bfloat) >= 0)
						branch = dc;
				}
				if (branch != null && !(branch is DockHostController) && branch.DCRCurrent != null && branch.DCRCurrent.nRelation == next.nRelation)
				{
					node = branch;
					continue;
				}
				if (branch != null)
				{
					bool bafter = next.nIndex > RecordedIndex(branch, next.nRelation, bfloat);
					DockingStyle style = next.DP == DockPreference.Horizontal ? (bafter ? DockingStyle.Right : DockingStyle.Left) : (bafter ? DockingStyle.Bottom : DockingStyle.Top);
					if (next.DP == DockPreference.Tabbed)
						style = DockingStyle.Tabbed;
					DINew = new DockInfo(branch, style, -1, 0, next.DP, rc);
					if (style == DockingStyle.Tabbed)
					{
						branch.InvokeDocking(this);
						((DockTabController)ParentController).MovePage(this, bafter ? 1 : 0);
					}
					else
						dockingManager.DockToNewSizingController(this);
					ParentController.AddToDCR(next);
					break;
				}
				int nindex = -1, ntab = 0;
				for (int j = 0; j < node.ChildCount; j++)
				{
					int nrecorded = RecordedIndex(node.GetChildAt(j), dcr.nRelation, bfloat);
					if (nrecorded > dcr.nIndex && nindex < 0)
						nindex = j;
					else if (nrecorded >= 0 && nrecorded < dcr.nIndex)
						ntab++;
				}
				DINew = new DockInfo(node, diplace.dStyle, nindex, nindex < 0 ? node.ChildCount : nindex, dcr.DP, rc);
				if (node.MainFormController)
				{
					DINew.DP = diplace.DP;
					dockingManager.DockToFormController(this);
					if (next != null)
						ParentController.AddToDCR(next);
				}
				else if (node is DockTabController)
				{
					DINew.dStyle = DockingStyle.Tabbed;
					node.InvokeDocking(this);
					((DockTabController)node).MovePage(this, ntab);
				}
				else
					dockingManager.DockToSizingController(this);
				break;
			}
			DINew = diplace;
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
			ff.Controls.Add(hostControl);
			ff.InternalController.AddChild(this, DockingStyle.Fill);
			ff.InternalController.AdjustLayout();
		}

		/// <summary>
		/// Takes the window out of its place and docks it where DINew says, or floats it; the
		/// placement it leaves becomes DIPrevious when it changes between docked and floating.
		/// Given records, the window goes back to the place they name (a floating window that
		/// none holds gets a new one, which the records' root then names); a window placed by
		/// other means drops the records of the state it enters.
		/// </summary>
		protected void Transit(bool bfloat, ArrayList records)
		{
			Control[] ctrls = { ClientControl };
			dockingManager.FireDockStateChangeEvent("DockStateChanging", new DockStateChangeEventArgs(ctrls));
			dockingManager.HostForm.SuspendLayout();
			bool bwasfloating = Floating;
			DockInfo diprev = bwasfloating ? GetFloatPlacement(((FloatingForm)hostControl.FindForm()).ScreenBounds) : GetDockPlacement();
			FloatingFormController ffc = ToplevelController as FloatingFormController;
			dockingManager.UndockFromController(this);
			if (ffc != null)
			{
				if (ffc.ChildCount == 0)
					ffc.Dispose();
				else
					ffc.AdjustLayout();
			}
			if (!bfloat && records != null)
				DockByRecords(dockingManager.dcHostForm, records, false);
			else if (!bfloat)
				DINew.dController.InvokeDocking(this);
			else if (records == null || !dockingManager.AttemptFloatingFormDCRDocking(this, records.GetEnumerator()))
			{
				CreateFloatingFrame(((DockHost)hostControl).DragRectangle.Location);
				if (records != null)
					ParentController.AddToDCR((DCRelationship)records[0]);
			}
			if (records == null && bfloat)
				alFloatDCR = new ArrayList();
			else if (records == null)
				alDockDCR = new ArrayList();
			if (bwasfloating != Floating)
				DIPrevious = diprev;
			dockingManager.HostForm.ResumeLayout(false);
			dockingManager.FireDockStateChangeEvent("DockStateChanged", new DockStateChangeEventArgs(ctrls));
		}

		public void TransitDockToDock()
		{
			Transit(false, null);
		}

		public void TransitDockToDockInFloat()
		{
			Transit(false, null);
		}

		public void TransitDockToFloat()
		{
			Transit(true, null);
		}

		public void TransitFloatToDock()
		{
			Transit(false, null);
		}

		public void TransitFloatToDockInFloat()
		{
			Transit(false, null);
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
			Transit(false, alDockDCR.Count > 0 ? alDockDCR : null);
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
			Transit(true, alFloatDCR.Count > 0 ? alFloatDCR : null);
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
