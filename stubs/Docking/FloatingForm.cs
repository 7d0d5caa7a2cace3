// Stand-in for the window that holds floating docked controls, which this copy lacks.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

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

		public FloatingForm(DockingManager mgr)
		{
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

		public bool IsSuitableDockTarget(DockControllerBase dc)
		{
			return dc != ffcInternal;
		}

		public bool InitiateDrag(MouseAction action, Point pt)
		{
			return false;
		}

		public DragAxis AllowedDragAxis(Point ptdrag)
		{
			return DragAxis.XY;
		}

		public bool DrawHollow()
		{
			return true;
		}

		public void AbortDrag()
		{
		}
	}
}
