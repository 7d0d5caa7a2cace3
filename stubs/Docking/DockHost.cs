// Stand-in for the captioned panel that hosts one docked control, which this copy lacks.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// The panel around a docked control, with a caption bar at its top that shows the dock
	/// label and a close button; a right click on the caption asks the manager for its menu,
	/// and dragging the caption with the left button docks or floats the window where it is let go.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	[ToolboxItem(false)]
	public class DockHost : ContainerControl, IDraggable, ITabFeedback
	{
		protected DockingManager dockingManager;
		protected DockHostController dhcInternal;
		protected DockInfo diDrag = DockInfo.NullInfo;
		protected Rectangle rcDrag = Rectangle.Empty;
		protected DockTitleBar titleBar;
		internal bool bRefused = false;

		public DockHost(DockingManager mgr, Control ctrl)
		{
			dockingManager = mgr;
			titleBar = new DockTitleBar(this);
			dhcInternal = new DockHostController(mgr, this);
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			Size = new Size(ctrl.Width, ctrl.Height + DockTitleBar.CaptionHeight);
			ctrl.Dock = DockStyle.None;
			Controls.Add(ctrl);
			dhcInternal.DockLabel = ctrl.Name;
			RecSubscribeChildControlEvents(ctrl, true);
		}

		/// <summary>
		/// The caption bar drawn at the top of the host.
		/// </summary>
		public DockTitleBar TitleBar
		{
			get { return titleBar; }
		}

		public DockControllerBase InternalController
		{
			get { return dhcInternal; }
		}

		public DockInfo DragDockInfo
		{
			get { return diDrag; }
			set { diDrag = value; }
		}

		public Rectangle DragRectangle
		{
			get { return rcDrag; }
			set { rcDrag = value; }
		}

		/// <summary>
		/// A window in float-only mode docks nowhere; else anywhere but on itself.
		/// </summary>
		public bool IsSuitableDockTarget(DockControllerBase dc)
		{
			return dc != dhcInternal && !dhcInternal.FloatOnly;
		}

		/// <summary>
		/// A docked window may be dragged (not one alone in a floating window, nor an auto-hidden
		/// one); the drag rectangle is the host on the screen, moved down to the point when the
		/// drag starts off it (on the window's tab).
		/// </summary>
		public bool InitiateDrag(MouseAction action, Point pt)
		{
			if (dhcInternal.HideCaption || dhcInternal.AutoHideMode)
				return false;
			rcDrag = RectangleToScreen(ClientRectangle);
			if (!rcDrag.Contains(pt))
				rcDrag.Y = pt.Y - DockTitleBar.CaptionHeight / 2;
			return true;
		}

		public DragAxis AllowedDragAxis(Point ptdrag)
		{
			return DragAxis.XY;
		}

		public bool DrawHollow()
		{
			return true;
		}

		/// <summary>
		/// Ends the drag where it is, erasing the outline; the window stays where it was.
		/// </summary>
		public void AbortDrag()
		{
			dockingManager.DragProvider.TerminateDragFeedback(this, Control.MousePosition);
			DragFBProvider.UpdateWindows(Application.OpenForms);
		}

		/// <summary>
		/// Leaves the outline of a drop that tabs with this window to the drag provider.
		/// </summary>
		public bool ProvideTabFeedback(IDraggable idg, MouseAction action)
		{
			return false;
		}

		/// <summary>
		/// Moves the drag to the screen point; the target asks DockAllow again.
		/// </summary>
		internal void DragTo(Point ptscreen)
		{
			bRefused = false;
			dockingManager.DragProvider.ProcessMouseMove(this, ptscreen);
		}

		/// <summary>
		/// Lets the left button go at the screen point: when a drag was showing, the window docks
		/// where its outline was, or floats there when no target takes it; a refused dock leaves
		/// it where it was. True when a drag was showing.
		/// </summary>
		internal bool EndDrag(Point ptscreen)
		{
			bool bdragging = dockingManager.DragProvider.IDragging == this;
			dockingManager.DragProvider.ProcessLBtnUp(this, ptscreen);
			if (bdragging)
				DragFBProvider.UpdateWindows(Application.OpenForms);
			if (bdragging && !bRefused)
				DockAt(diDrag);
			return bdragging;
		}

		/// <summary>
		/// Docks the window where di says, or floats it there when di names no target.
		/// </summary>
		internal void DockAt(DockInfo di)
		{
			DockHostController target = di.dController as DockHostController;
			int nsize = di.dStyle == DockingStyle.Left || di.dStyle == DockingStyle.Right ? di.rcDockArea.Width : di.rcDockArea.Height;
			if (di.dController == null)
				dockingManager.FloatControl(Controls[0], di.rcDockArea);
			else
				dockingManager.DockControl(Controls[0], target == null ? dockingManager.HostForm : target.ClientControl, di.dStyle, nsize);
		}

		/// <summary>
		/// Hooks (or unhooks) the Enter event of the control, so the host knows when its window
		/// becomes active.
		/// </summary>
		public void RecSubscribeChildControlEvents(Control ctrl, bool bsubscribe)
		{
			if (bsubscribe)
				ctrl.Enter += new EventHandler(Child_Enter);
			else
				ctrl.Enter -= new EventHandler(Child_Enter);
		}

		private void Child_Enter(object sender, EventArgs e)
		{
			dockingManager.DHCInFocus = dhcInternal;
			Invalidate(titleBar.CaptionRect);
		}

		/// <summary>
		/// The close button's area in the caption.
		/// </summary>
		private Rectangle CloseRect
		{
			get { return new Rectangle(ClientSize.Width - 18, 2, 16, DockTitleBar.CaptionHeight - 4); }
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			int ncaption = dhcInternal.HideCaption ? 0 : DockTitleBar.CaptionHeight;
			if (Controls.Count > 0)
				Controls[0].Bounds = new Rectangle(0, ncaption, ClientSize.Width, Math.Max(ClientSize.Height - ncaption, 0));
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (dhcInternal.HideCaption)
				return;
			Rectangle rc = titleBar.CaptionRect;
			bool bactive = dockingManager.DHCInFocus == dhcInternal;
			using (Brush br = new SolidBrush(bactive ? SystemColors.ActiveCaption : SystemColors.InactiveCaption))
				e.Graphics.FillRectangle(br, rc);
			using (Font font = new Font(CaptionPainter.FloatCaptionFont, bactive ? FontStyle.Bold : FontStyle.Regular))
			using (StringFormat sf = new StringFormat(StringFormatFlags.NoWrap))
			{
				sf.LineAlignment = StringAlignment.Center;
				sf.Trimming = StringTrimming.EllipsisCharacter;
				Rectangle rctext = new Rectangle(rc.X + 3, rc.Y, rc.Width - 24, rc.Height);
				e.Graphics.DrawString(Text, font, bactive ? SystemBrushes.ActiveCaptionText : SystemBrushes.InactiveCaptionText, rctext, sf);
			}
			if (dockingManager.CloseEnabled)
				ControlPaint.DrawCaptionButton(e.Graphics, CloseRect, CaptionButton.Close, ButtonState.Flat);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (Controls.Count > 0 && !CloseRect.Contains(e.X, e.Y))
				Controls[0].Focus();
			if (e.Button == MouseButtons.Left && titleBar.CaptionRect.Contains(e.X, e.Y) && !(dockingManager.CloseEnabled && CloseRect.Contains(e.X, e.Y)))
				dockingManager.DragProvider.ProcessLBtnDown(this, PointToScreen(new Point(e.X, e.Y)));
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button == MouseButtons.Left)
				DragTo(PointToScreen(new Point(e.X, e.Y)));
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			dockingManager.DragProvider.ProcessDoubleClick(this, Control.MousePosition);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button == MouseButtons.Left && EndDrag(PointToScreen(new Point(e.X, e.Y))))
				return;
			if (dhcInternal.HideCaption || !titleBar.CaptionRect.Contains(e.X, e.Y))
				return;
			if (e.Button == MouseButtons.Left && dockingManager.CloseEnabled && CloseRect.Contains(e.X, e.Y))
				dhcInternal.DockVisibility = false;
			else if (e.Button == MouseButtons.Right && Controls.Count > 0)
				dockingManager.ShowMenu(dhcInternal, PointToScreen(new Point(e.X, e.Y)));
		}
	}

	/// <summary>
	/// The caption bar of a DockHost.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public class DockTitleBar
	{
		public const int CaptionHeight = 18;
		private DockHost host;

		public DockTitleBar(DockHost host)
		{
			this.host = host;
		}

		/// <summary>
		/// The caption's area in the host's client coordinates.
		/// </summary>
		public Rectangle CaptionRect
		{
			get { return new Rectangle(0, 0, host.ClientSize.Width, CaptionHeight); }
		}
	}
}
