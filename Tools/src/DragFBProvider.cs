/*
 * Turns the mouse events of a docking drag into on-screen feedback that shows where the dragged
 * control would land. ProcessLBtnDown arms a drag, and ProcessMouseMove starts the feedback on the
 * first movement. After that, each time GetNewDockInfo yields a different target, ProcessMouseMove
 * erases the old outline and draws the new one. ProcessLBtnUp or TerminateDragFeedback ends the
 * drag. Every shape is drawn by inverting screen pixels, so drawing the same shape again erases
 * it, and each draw must be matched by exactly one identical redraw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using Syncfusion.Runtime.InteropServices;

using Syncfusion.Documentation;
namespace Syncfusion.Windows.Forms.Tools
{
	[DocumentationExcludeAttribute]
	public partial class DragFBProvider
	{
		public DragFBProvider(DockingManager dmgr)
		{
			dMgr = dmgr;
		}

		/// <summary>
		/// Does nothing until a button press has armed the drag; whether IDragging is null
		/// separates an armed drag that has not moved yet from feedback that is already showing.
		/// </summary>
		public void ProcessMouseMove(IDraggable ctrl, Point ptscreen)
		{
			if(bInitiateDrag)
			{
				if(iDragging == null)
				{
					// Any change in either coordinate, even one pixel, starts the feedback; a
					// press without movement never does.
					if (((ptscreen.X > ptMoveStart.X) || (ptscreen.X < ptMoveStart.X)) 
						|| ((ptscreen.Y > ptMoveStart.Y) || (ptscreen.Y < ptMoveStart.Y)))
						InitiateDragFeedback(ctrl, ptscreen);
				}
				else
				{
					// The old info is copied before GetNewDockInfo overwrites ctrl.DragDockInfo,
					// because its rectangle is still needed to erase what is on screen.
					DockInfo oldDockInfo = new DockInfo(ctrl.DragDockInfo);
					GetNewDockInfo(ctrl, ptscreen);
					// Redraws only when the area moved, when the new area has no size, or when a
					// tabbed target's index changed; redrawing an unchanged outline once would
					// erase it.
					if((oldDockInfo.rcDockArea != ctrl.DragDockInfo.rcDockArea) ||
						((ctrl.DragDockInfo.rcDockArea.Width <= 0) || (ctrl.DragDockInfo.rcDockArea.Height <= 0)) || 
						(oldDockInfo.DP == DockPreference.Tabbed && ctrl.DragDockInfo.nDockIndex != oldDockInfo.nDockIndex))
					{
						// Hollow mode draws bands and tab shapes; otherwise whole rectangles are
						// inverted, the old one to erase it and then the new one to show it.
						if(ctrl.DrawHollow())
						{
							if(oldDockInfo.DP == DockPreference.Tabbed && oldDockInfo.dController != null)
							{
								ITabFeedback itabfeedback = oldDockInfo.dController.HostControl as ITabFeedback;
								Trace.Assert(itabfeedback != null, "Error: Invalid Cast.\n");
								// When the tab host answers the leave with true, the new dock area
								// is cleared to empty and the old profile is not redrawn;
								// otherwise the old tab profile is inverted again to erase it.
								if(itabfeedback.ProvideTabFeedback(ctrl, MouseAction.MouseLeave))
									ctrl.DragDockInfo.rcDockArea = Rectangle.Empty;
								else
									DrawTabProfile(oldDockInfo.rcDockArea);
							}
							else
								DrawBorderRectHelper(oldDockInfo.rcDockArea);


							if(ctrl.DragDockInfo.DP == DockPreference.Tabbed && ctrl.DragDockInfo.dController != null)
							{
								ITabFeedback itabfeedback = ctrl.DragDockInfo.dController.HostControl as ITabFeedback;
								Trace.Assert(itabfeedback != null, "Error: Invalid Cast.\n");
								// Only a false result makes the provider draw its own tab profile.
								bool bDoDefaultFeedback = itabfeedback.ProvideTabFeedback(ctrl,MouseAction.MouseMove);
								if(!bDoDefaultFeedback)
									DrawTabProfile(ctrl.DragDockInfo.rcDockArea);
							}
							else
								DrawBorderRectHelper(ctrl.DragDockInfo.rcDockArea);
						}
						else
						{
							DrawDragFBRectangle(oldDockInfo.rcDockArea);
							DrawDragFBRectangle(ctrl.DragDockInfo.rcDockArea);
						}
					}
				}
			}
		}

		public void ProcessLBtnDown(IDraggable ctrl, Point ptscreen)
		{
			bInitiateDrag = false;
			ptMoveStart = Point.Empty;
			// The control decides whether this press may begin a drag; a hollow control waits for
			// movement in ProcessMouseMove, while others start feedback at once.
			if(ctrl.InitiateDrag(MouseAction.LBtnDown, ptscreen))
			{
				bInitiateDrag = true;
				ptMoveStart = ptscreen;
				if(!ctrl.DrawHollow())
					InitiateDragFeedback(ctrl, ptscreen);
			}
		}

		public void ProcessLBtnUp(IDraggable ctrl, Point ptscreen)
		{
			// A release with no feedback showing only disarms the pending drag.
			if(iDragging != null)
				TerminateDragFeedback(ctrl, ptscreen);
			else
			{
				bInitiateDrag = false;
				ptMoveStart = Point.Empty;
			}
		}

		public void ProcessDoubleClick(IDraggable ctrl, Point ptscreen)
		{
			if(bInitiateDrag)
			{
				bInitiateDrag = false;
				ptMoveStart = Point.Empty;
			}
		}

		public void TerminateDragFeedback(IDraggable ctrl, Point ptscreen)
		{
			// IDragging is cleared first, so a later Deactivate event finds no drag to abort.
			iDragging = null;
			if(bInitiateDrag)
			{
				bInitiateDrag = false;
				ptMoveStart = Point.Empty;
			}
			Application.RemoveMessageFilter(mfDragFilter);
			mfDragFilter.fbProvider = null;
			
			// The Deactivate handler is detached from the form holding the control: a DockHost's
			// ParentForm, a FloatingForm itself, or else the control's parent, which must then be
			// a Form.
			if(ctrl is DockHost)
				((ctrl as DockHost).ParentForm).Deactivate -= new EventHandler(ParentForm_Deactivate);
			else if(ctrl is FloatingForm)
				(ctrl as FloatingForm).Deactivate -= new EventHandler(ParentForm_Deactivate);
			else
				(((ctrl as Control).Parent) as Form).Deactivate -= new EventHandler(ParentForm_Deactivate);

			// The last outline is drawn again by the same rules as in ProcessMouseMove, so the
			// inversion removes it from the screen.
			if(ctrl.DrawHollow())
			{
				if(ctrl.DragDockInfo.dController != null && ctrl.DragDockInfo.DP == DockPreference.Tabbed)
				{
					ITabFeedback itabfeedback = ctrl.DragDockInfo.dController.HostControl as ITabFeedback;
					Trace.Assert(itabfeedback != null, "Error: Invalid Cast.\n");
					bool bDoDefaultFeedback = itabfeedback.ProvideTabFeedback(ctrl, MouseAction.LBtnUp);
					if(!bDoDefaultFeedback)
						DrawTabProfile(ctrl.DragDockInfo.rcDockArea);
				}
				else
					DrawBorderRectHelper(ctrl.DragDockInfo.rcDockArea);
			}
			else
				DrawDragFBRectangle(ctrl.DragDockInfo.rcDockArea);
		}

		/// <summary>
		/// Detaches itself so it runs once, then aborts the drag in progress.
		/// </summary>
		protected void ParentForm_Deactivate(object sender, EventArgs e)
		{
			(sender as Form).Deactivate -= new EventHandler(ParentForm_Deactivate);
			if(iDragging != null)
				iDragging.AbortDrag();
		}

		protected void DrawTabProfile(Rectangle rcdockarea)
		{
			// The tab is 45 wide for areas wider than 100 and half the width otherwise, so 300
			// gives 45 and 80 gives 40. The 22-high tab sits on the area's bottom edge while the
			// body loses nTabHeight, so the tab's top band and the body's bottom band both cover
			// the 4 rows starting at bottom-22; inverted twice, they cancel, and the tab appears
			// open into the body.
			int nWidth = rcdockarea.Width > 100 ? 45 : rcdockarea.Width/2;
			Rectangle rcFeedback = new Rectangle(rcdockarea.Left+8, rcdockarea.Bottom  - nTabHeight - 4,
				nWidth, 22);
			rcdockarea.Size = new Size(rcdockarea.Width, rcdockarea.Height-nTabHeight);
			DrawBorderRectHelper(rcdockarea);
			DrawTabProfileHelper(rcFeedback);
		}

		protected void DrawBorderRectHelper(Rectangle rc)
		{
			// Top and bottom bands are inset by 4 on each side so each corner is inverted only
			// once; a 100x50 area gives two 4x50 sides and two 92x4 bands.
			DrawDragFBRectangle(new Rectangle(rc.Left, rc.Top, 4, rc.Height)); //left band		
			DrawDragFBRectangle(new Rectangle(rc.Left + 4, rc.Top, rc.Width - 8, 4)); //Top
			DrawDragFBRectangle(new Rectangle(rc.Right - 4, rc.Top, 4, rc.Height)); //right band
			DrawDragFBRectangle(new Rectangle(rc.Left + 4, rc.Bottom - 4, rc.Width - 8, 4)); //Bottom
		}
		
		protected void DrawTabProfileHelper(Rectangle rc)
		{
			// The side bands start 4 below the top and the top band is inset, so both top corner
			// squares stay undrawn.
			DrawDragFBRectangle(new Rectangle(rc.Left, rc.Top+4, 4, rc.Height-4)); //left band		
			DrawDragFBRectangle(new Rectangle(rc.Left + 4, rc.Top, rc.Width - 8, 4)); //Top
			DrawDragFBRectangle(new Rectangle(rc.Right - 4, rc.Top+4, 4, rc.Height-4)); //right band
			DrawDragFBRectangle(new Rectangle(rc.Left + 4, rc.Bottom - 4, rc.Width - 8, 4)); //Bottom
		}

		protected void DrawDragFBRectangle(Rectangle rcdrag)
		{
			// DCX_CACHE | DCX_LOCKWINDOWUPDATE
			IntPtr scrcDC = NativeMethods.GetDCEx(IntPtr.Zero, IntPtr.Zero, 0x0402);
			// A fresh brush is created and deleted for every rectangle, and the old brush is
			// selected back before the delete.
			IntPtr hbrHatched = CreateHalftoneHBRUSH();
			IntPtr hbrOld = NativeMethods.SelectObject(scrcDC, hbrHatched);
			// PATINVERT XORs the brush pattern into the screen pixels, so the same call on the
			// same rectangle restores them.
			NativeMethods.PatBlt(scrcDC, rcdrag.X, rcdrag.Y, rcdrag.Width, rcdrag.Height, NativeMethods.PATINVERT);
			NativeMethods.SelectObject(scrcDC, hbrOld);
			NativeMethods.DeleteObject(hbrHatched);
			NativeMethods.ReleaseDC(IntPtr.Zero, scrcDC);
		}

		protected IntPtr CreateHalftoneHBRUSH()
		{
			int i;
			short[] Bits = new short[8];
			// Even rows take the value as it is and odd rows take it shifted left by one, filling
			// the 8 rows of the 8x8 one-bit bitmap.
			for(i=0; i < 8; i++)
				Bits[i] = (short)(0x5555 << (i & 1));
			IntPtr hbmBrush = NativeMethods.CreateBitmap(8, 8, 1, 1, Bits);

			NativeMethods.LOGBRUSH lb = new NativeMethods.LOGBRUSH();
			lb.lbStyle = NativeMethods.BS_PATTERN;
			lb.lbColor = ColorTranslator.ToWin32(Color.Black);
			lb.lbHatch = hbmBrush;
			// The brush is returned to the caller, which must delete it.
			IntPtr hbrushRet = NativeMethods.CreateBrushIndirect(ref lb);
			NativeMethods.DeleteObject(hbmBrush);
			return hbrushRet;
		}

		protected void GetNewDockInfo(IDraggable ctrl, Point ptscreen)
		{
			// A controller counts as a target only if the control accepts it and ProceedWithDock
			// allows the dock style it filled in; otherwise dController becomes null.
			DockControllerBase dController = dMgr.GetDockController(ptscreen);
			if(dController != null)
			{
				if(ctrl.IsSuitableDockTarget(dController))
				{
					ctrl.DragDockInfo.rcDockArea = ctrl.DragRectangle;
					Control c = ctrl as Control;
					dController.GetDockInfo(c, ptscreen, ctrl.DragDockInfo);
					if(!dController.ProceedWithDock(c, ctrl.DragDockInfo.dStyle))
						dController = null;
				}
				else
					dController = null;
			}
			
			// With no usable target, with the control's own controller as target, or with no
			// controller recorded, the outline follows the cursor as a floating rectangle.
			if(dController == null || dController.Equals(ctrl.InternalController) || 
				ctrl.DragDockInfo.dController == null)
			{
				if(ctrl.InternalController.Floating)
				{
					if(ctrl.InternalController is DockHostController && (ctrl.InternalController as DockHostController).HideCaption) //This check is done because the parent of Form is DockHost and it also contains TitleBar.
						ctrl.DragDockInfo.rcDockArea.Size = (ctrl as Control).Parent.Size;
					else
						ctrl.DragDockInfo.rcDockArea.Size = (ctrl as Control).Bounds.Size;
				}
				else
					ctrl.DragDockInfo.rcDockArea.Size = ctrl.DragRectangle.Size;

				// A null controller and an index of -1 mark the info as not docking.
				if(ctrl.DragDockInfo.dController != null)
				{
					ctrl.DragDockInfo.dController = null;
					ctrl.DragDockInfo.nDockIndex = -1;
				}
				
				// The corner is the cursor minus ptDelta, and one axis may be locked to the
				// control's own screen position. With ptDelta (10,5), cursor (300,200) and client
				// origin at (50,120), XY gives (290,195), X gives (290,120) and Y gives (50,195).
				Point ptArea = new Point(ptscreen.X - ptDelta.X, ptscreen.Y - ptDelta.Y);
				switch(ctrl.AllowedDragAxis(ptArea))
				{
					case DragAxis.XY:
						ctrl.DragDockInfo.rcDockArea.Location = ptArea;
						break;
					case DragAxis.X:
						Control c = ctrl as Control;
						ctrl.DragDockInfo.rcDockArea.Location = new Point(ptArea.X, 
							c.PointToScreen(c.ClientRectangle.Location).Y);
						break;
					case DragAxis.Y:
						c = ctrl as Control;
						ctrl.DragDockInfo.rcDockArea.Location = new Point(c.PointToScreen(c.ClientRectangle.Location).X,
							ptArea.Y);
						break;
				}
			}
		}

		/// <summary>
		/// Move, release, Deactivate and the filter all check whether this is null to learn if
		/// feedback is showing.
		/// </summary>
		public IDraggable IDragging
		{
			set
			{
				iDragging = value;
			}
			get
			{
				return iDragging;
			}
		}

		protected const int nTabHeight = 18;
		protected DockingManager dMgr;
		/// <summary>
		/// Screen point of the accepted press; Point.Empty whenever no drag is armed.
		/// </summary>
		protected Point ptMoveStart = Point.Empty;
		protected Point ptDelta = Point.Empty;
		protected bool bInitiateDrag = false;
		protected IDraggable iDragging = null;
		/// <summary>
		/// One static filter is shared by every provider, and its fbProvider points at the provider
		/// that is dragging.
		/// </summary>
		protected static DragMsgFilter mfDragFilter = new DragMsgFilter();

		protected class DragMsgFilter : IMessageFilter
		{
			/// <summary>
			/// Returning true drops the message; the key case aborts the drag but returns false, so
			/// the key is still delivered.
			/// </summary>
			public bool PreFilterMessage(ref Message m)
			{
				// Right/middle mouse button messages, WM_PAINT and WM_ERASEBKGND are swallowed while dragging.
				if(((m.Msg >= 0x0204) && (m.Msg <= 0x0209)) || 
					(m.Msg == 0x000F || m.Msg == 0x0014))
				{
					return true;
				}
				else if(m.Msg == 0x0104 || 
					(m.Msg == 0x0100 && (int)m.WParam == (int)Keys.Escape))
				{
					#region paranoid
					Trace.Assert(fbProvider.IDragging != null);
					fbProvider.IDragging.AbortDrag();
					#endregion
				}
				return false;
			}
			internal DragFBProvider fbProvider = null;
		}
	}
}
