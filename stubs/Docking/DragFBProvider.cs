// Stand-in for the half of the drag-feedback provider that this copy lacks: starting the feedback.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	public partial class DragFBProvider
	{
		/// <summary>
		/// Starts the feedback of a drag: takes the mouse and keyboard through the drag filter,
		/// aborts on deactivation, and draws the first outline by the same rules as
		/// ProcessMouseMove, so TerminateDragFeedback erases it. The outline keeps the offset
		/// from the point where the button was pressed.
		/// </summary>
		protected void InitiateDragFeedback(IDraggable ctrl, Point ptscreen)
		{
			iDragging = ctrl;
			Rectangle rcdrag = ctrl.DragRectangle;
			ptDelta = new Point(ptMoveStart.X - rcdrag.X, ptMoveStart.Y - rcdrag.Y);
			ctrl.DragDockInfo = new DockInfo(null, DockingStyle.Fill, 0, -1, DockPreference.All, rcdrag);

			mfDragFilter.fbProvider = this;
			Application.AddMessageFilter(mfDragFilter);
			if (ctrl is DockHost)
				((ctrl as DockHost).ParentForm).Deactivate += new EventHandler(ParentForm_Deactivate);
			else if (ctrl is FloatingForm)
				(ctrl as FloatingForm).Deactivate += new EventHandler(ParentForm_Deactivate);
			else
				(((ctrl as Control).Parent) as Form).Deactivate += new EventHandler(ParentForm_Deactivate);

			GetNewDockInfo(ctrl, ptscreen);
			if (ctrl.DrawHollow())
			{
				if (ctrl.DragDockInfo.dController != null && ctrl.DragDockInfo.DP == DockPreference.Tabbed)
				{
					ITabFeedback itabfeedback = ctrl.DragDockInfo.dController.HostControl as ITabFeedback;
					if (!itabfeedback.ProvideTabFeedback(ctrl, MouseAction.MouseMove))
						DrawTabProfile(ctrl.DragDockInfo.rcDockArea);
				}
				else
					DrawBorderRectHelper(ctrl.DragDockInfo.rcDockArea);
			}
			else
				DrawDragFBRectangle(ctrl.DragDockInfo.rcDockArea);
		}

		/// <summary>
		/// Once a drag has ended, lets each window paint that was invalidated while the drag
		/// filter dropped its WM_PAINT: under mono it waits for that paint and gets no other.
		/// </summary>
		internal static void UpdateWindows(IEnumerable ctrls)
		{
			foreach (Control ctrl in ctrls)
			{
				if (ctrl.IsHandleCreated)
					ctrl.Update();
				UpdateWindows(ctrl.Controls);
			}
		}
	}
}
