// Stand-in for the window that holds floating docked controls, which this copy lacks.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Runtime.InteropServices;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// A small tool window holding one or more floating docked windows, owned by the host form.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public class FloatingForm : Form, IDraggable
	{
		protected FloatingFormController ffcInternal;
		protected DockInfo diDrag = DockInfo.NullInfo;
		protected Rectangle rcDrag = Rectangle.Empty;
		protected DockingManager dockingManager;
		private bool bCaptionDrag = false;
		private bool bCaptionMenu = false;
		private const int WM_NCMOUSEMOVE = 0xA0, WM_NCLBUTTONDOWN = 0xA1, WM_NCLBUTTONUP = 0xA2, WM_NCLBUTTONDBLCLK = 0xA3, WM_NCRBUTTONDOWN = 0xA4, WM_NCRBUTTONUP = 0xA5, HTCAPTION = 2;

		public FloatingForm(DockingManager mgr)
		{
			dockingManager = mgr;
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			ControlBox = mgr.CloseEnabled;
			Owner = mgr.HostForm;
			ffcInternal = new FloatingFormController(mgr, this);
		}

		/// <summary>
		/// The form shows only while one of its windows does.
		/// </summary>
		protected override void SetVisibleCore(bool value)
		{
			base.SetVisibleCore(value && ffcInternal.IsShown);
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			ffcInternal.AdjustLayout();
		}

		/// <summary>
		/// The close box hides the floating windows instead of closing the form.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (e.CloseReason != CloseReason.UserClosing)
				return;
			e.Cancel = true;
			ArrayList al = new ArrayList();
			DockUtilities.RecGetChildControllers(ffcInternal, al);
			foreach (DockHostController dhc in al)
				dhc.DockVisibility = false;
		}

		/// <summary>
		/// The host of the one window the form holds, for which the form's caption stands; null
		/// when it holds several, each with its own caption.
		/// </summary>
		internal DockHost Pane
		{
			get { return ffcInternal.ChildCount == 1 ? ffcInternal.GetChildAt(0).HostControl as DockHost : null; }
		}

		/// <summary>
		/// The caption's mouse, for a form holding one window, goes to the docking code: a press
		/// arms a drag of the form, which follows the mouse (over the caption as non-client
		/// messages) until it is let go; a right click (mono tells the caption only on the press)
		/// shows the window's menu. Non-client messages carry screen points.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			DockHost dh = Pane;
			int nparam = (int)(long)m.LParam;
			Point pt = new Point(NativeMethods.LOWORD(nparam), NativeMethods.HIWORD(nparam));
			bool bcaption = dh != null && (int)m.WParam == HTCAPTION;
			if (bcaption && m.Msg == WM_NCLBUTTONDOWN)
			{
				bCaptionDrag = true;
				Capture = true;
				dockingManager.DragProvider.ProcessLBtnDown(this, pt);
			}
			else if (bCaptionDrag && m.Msg == WM_NCMOUSEMOVE)
				DragTo(pt);
			else if (bCaptionDrag && m.Msg == WM_NCLBUTTONUP)
				EndDrag(pt);
			else if (bcaption && m.Msg == WM_NCLBUTTONDBLCLK)
				dockingManager.DragProvider.ProcessDoubleClick(this, pt);
			else if (bcaption && m.Msg == WM_NCRBUTTONDOWN)
				bCaptionMenu = true;
			else if (bCaptionMenu && m.Msg == WM_NCRBUTTONUP)
			{
				bCaptionMenu = false;
				dockingManager.ShowMenu((DockHostController)dh.InternalController, pt);
			}
			else
				base.WndProc(ref m);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (bCaptionDrag)
				DragTo(PointToScreen(new Point(e.X, e.Y)));
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (bCaptionDrag)
				EndDrag(PointToScreen(new Point(e.X, e.Y)));
		}

		/// <summary>
		/// Moves the caption drag to the screen point; the target asks DockAllow again.
		/// </summary>
		private void DragTo(Point ptscreen)
		{
			Pane.bRefused = false;
			dockingManager.DragProvider.ProcessMouseMove(this, ptscreen);
		}

		/// <summary>
		/// Letting go after a caption drag docks the window where the outline was, or moves the
		/// form there when nothing docks it; a refused dock leaves it where it was.
		/// </summary>
		private void EndDrag(Point ptscreen)
		{
			bool bdragging = dockingManager.DragProvider.IDragging == this;
			DockHost dh = Pane;
			bCaptionDrag = false;
			Capture = false;
			dockingManager.DragProvider.ProcessLBtnUp(this, ptscreen);
			if (!bdragging)
				return;
			DragFBProvider.UpdateWindows(Application.OpenForms);
			if (dh.bRefused)
				return;
			if (diDrag.dController == null)
				Location = diDrag.rcDockArea.Location;
			else
				dh.DockAt(diDrag);
		}

		public DockControllerBase InternalController
		{
			get { return ffcInternal; }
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
		/// The window the form stands for docks anywhere outside the form, unless it is in
		/// float-only mode.
		/// </summary>
		public bool IsSuitableDockTarget(DockControllerBase dc)
		{
			return dc.ToplevelController != ffcInternal && Pane.IsSuitableDockTarget(dc);
		}

		/// <summary>
		/// The form's bounds on the screen, taken from where its client area is (under mono a
		/// window manager's frame can leave the form's own Location at 0,0).
		/// </summary>
		internal Rectangle ScreenBounds
		{
			get
			{
				Rectangle rc = RectangleToScreen(ClientRectangle);
				int nborder = (Width - rc.Width) / 2;
				return new Rectangle(rc.X - nborder, rc.Bottom + nborder - Height, Width, Height);
			}
		}

		/// <summary>
		/// The drag rectangle is the form on the screen.
		/// </summary>
		public bool InitiateDrag(MouseAction action, Point pt)
		{
			rcDrag = ScreenBounds;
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
		/// Ends the drag where it is, erasing the outline; the form stays where it was.
		/// </summary>
		public void AbortDrag()
		{
			bCaptionDrag = false;
			Capture = false;
			dockingManager.DragProvider.TerminateDragFeedback(this, Control.MousePosition);
			DragFBProvider.UpdateWindows(Application.OpenForms);
		}
	}
}
