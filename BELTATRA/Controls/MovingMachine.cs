/*
 * Drives left-button gestures on the surface in one of five modes: panning under the hand cursor,
 * dragging the selection, resizing the first selected object, rubber-band selection, or idle.
 * MouseMachine sets the mode and its own mouse state, then calls ChangeState; the no-argument
 * overload re-runs the current mode for LeftMoving and LeftUp. Each call measures the move since
 * the previous call, dispatches first on mode and then on MouseMachine.State, stores the mouse as
 * the new last point and repaints the surface. Selection changes go through
 * MouseMachine.SelectedMachine, and object positions through GS.SelectedObjects.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BELTATRA.Glyphs;

namespace BELTATRA.Controls
{
	/// <summary>
	/// Summary description for MovingMachine.
	/// </summary>
	public partial class MovingMachine
	{
		private MouseMachine mMouseMachine;
		private MovingState mState = MovingState.Moving;
		private bool mWasMoved;
		private Point mDragOffset = new Point();
		private Point mLastMouse = new Point();
		private int dX,dY;
		/// <summary>
		/// Running sum of the per-event deltas since the last drag start. Once either component
		/// passes 8 pixels the gesture counts as a move (WasMoved), so small jitter during a click
		/// does not drag anything.
		/// </summary>
		private Point dragFudgeFactor= Point.Empty;
		private Compass mDragDir = Compass.None;
		/// <summary>
		/// Fixed point used by resizes that move the object's origin; origin-side edges are kept at
		/// least minShrink short of it.
		/// </summary>
		Point mResizeAnchor;
		Point mClickAnchor;
		Point saveOffset = Point.Empty;
		/// <summary>
		/// Smallest width or height, in drawing units, that a resize leaves on the object.
		/// </summary>
		const int minShrink=2;
		
		public bool WasMoved
		{
			get{return mWasMoved;}
			set{mWasMoved = value;}
		}
		public Point LastMouse
		{
			get{return mLastMouse;}
		}

		public Point DragOffset
		{
			get{return mDragOffset;}
		}

		public MovingState State
		{
			get{return mState;}
		}

		public MovingMachine(MouseMachine m)
		{
			mMouseMachine = m;
		}

		public void ChangeState()
		{
			ChangeState(mState);
		}

		public void ChangeState(MovingState aState)
		{
			mState = aState;
			// dX and dY are last minus current, so they are positive when the mouse moves left or
			// up. Handlers below see the delta from the previous event because mLastMouse is
			// updated only after the dispatch.
			dX = mLastMouse.X - mMouseMachine.Mouse.X;
			dY = mLastMouse.Y - mMouseMachine.Mouse.Y;
			dragFudgeFactor.Offset(dX, dY);
			// Example: three events that each move the mouse 3 pixels right add -3 each; after the
			// third, X is -9 and WasMoved turns true. It stays true until a handler clears it.
			if(Math.Abs(dragFudgeFactor.X)>8 || Math.Abs(dragFudgeFactor.Y)>8){WasMoved = true;}
			
			switch(mState)
			{
				case MovingState.Moving:
					HandleMoving();
					break;
				case MovingState.Dragging:
					HandleDragging();
					break;
				case MovingState.Resizing:
					HandleResizing();
					break;
				case MovingState.SelectionDragging:
					HandleSelectionDragging();
					break;
				case MovingState.NotMoving:
					HandleNotMoving();
					break;
			}
			mLastMouse.X = mMouseMachine.Mouse.X;
			mLastMouse.Y = mMouseMachine.Mouse.Y;	
			// Every state change repaints the whole surface, whatever the mode.
			mMouseMachine.GS.Invalidate();

		}
		
		public void HandleNotMoving()
		{
			WasMoved = false;
		}

		protected void HandleMoving()
		{
			switch(mMouseMachine.State)
			{
				case MouseState.LeftDown:
					HandleMovingLeftDown();
					break;

				case MouseState.LeftMoving:
					HandleMovingLeftMoving();
					break;
				
				case MouseState.LeftUp:
					HandleMovingLeftUp();
					break;
			}
		}
		protected void HandleMovingNone()
		{
		}
		
		protected void HandleMovingLeftDown()
		{
			if(mMouseMachine.GS.Cursor==Cursors.Hand)
			{	
				// AutoScrollPosition reads back negative offsets but is set with positive ones, so
				// the new scroll is the current offset plus the delta. Example: scrolled 100 to
				// the right (reads -100) with the mouse moved 5 left (dX 5) gives 105.
				mMouseMachine.GS.AutoScrollPosition =
					new Point(dX - mMouseMachine.GS.AutoScrollPosition.X,
					dY - mMouseMachine.GS.AutoScrollPosition.Y);
			}
		}
		
		protected void HandleMovingLeftMoving()
		{
			if(mMouseMachine.GS.Cursor==Cursors.Hand)
			{	
				// Same panning as on LeftDown, repeated for each move while the button is held.
				mMouseMachine.GS.AutoScrollPosition =
					new Point(dX - mMouseMachine.GS.AutoScrollPosition.X, 
						dY - mMouseMachine.GS.AutoScrollPosition.Y);
			}
		}
		
		protected void HandleMovingLeftUp()
		{
		}

		protected void HandleDragging()
		{
			switch(mMouseMachine.State)
			{
				case MouseState.LeftDown:
					HandleDraggingLeftDown();
					break;

				case MouseState.LeftMoving:
					HandleDraggingLeftMoving();
					break;
				
				case MouseState.LeftUp:
					HandleDraggingLeftUp();
					break;
			}
		}

		protected void HandleDraggingLeftDown()
		{
			mMouseMachine.InvalidatedArea.MakeInfinite();
			// Offset from the mouse to the selection's origin, in drawing coordinates; adding it
			// back later keeps the grab point under the cursor.
			mDragOffset.X = mMouseMachine.GS.SelectedObjects.X - mMouseMachine.LocalizedPoint.X;
			mDragOffset.Y = mMouseMachine.GS.SelectedObjects.Y - mMouseMachine.LocalizedPoint.Y;
			saveOffset = mMouseMachine.GS.SelectedObjects.Location;
			((SIDLSelectedObjects)(mMouseMachine.GS.SelectedObjects)).Persist(false);
			// Both are reset after ChangeState has already added this event's delta, so the
			// 8-pixel threshold counts only from the press.
			WasMoved = false;
			dragFudgeFactor = Point.Empty;
		}

		protected void HandleDraggingLeftMoving()
		{
			// Below the threshold the selection stays put. Example: a selection at (50,40) grabbed
			// at (60,45) gives an offset of (-10,-5); with the mouse at (80,70) the objects move
			// to (70,65).
			if(!WasMoved){return;}
			Point p = mMouseMachine.LocalizedPoint;
			p.Offset(mDragOffset.X, mDragOffset.Y);
			// The objects move first, then the same point is stored as the selection's location,
			// so the next offset starts from it.
			mMouseMachine.GS.SelectedObjects.MoveObjects(p.X, p.Y);
			mMouseMachine.GS.SelectedObjects.Location = p;
		}
		
		protected void HandleDraggingLeftUp()
		{
			Point p = mMouseMachine.LocalizedPoint;
			((SIDLSelectedObjects)(mMouseMachine.GS.SelectedObjects)).Persist(true);
			// Final placement at the release point, using the same offset as during the drag.
			if(WasMoved)
			{
				Point offs = p;
				offs.Offset(mDragOffset.X, mDragOffset.Y);
				mMouseMachine.GS.SelectedObjects.MoveObjects(offs.X, offs.Y);
				mMouseMachine.GS.SelectedObjects.Location = offs;
			}
			// Hit-tests the drawing again at the release point; the result drives the selection
			// changes below and stays in HitGC for SelectedMachine.
			mMouseMachine.HitGC = mMouseMachine.GS.drawingObjects.FindObjectAtPoint(p);
			if(WasMoved)
			{
				// A drag that ends over empty drawing clears the selection.
				if(mMouseMachine.HitGC==null)
				{
					mMouseMachine.SelectedMachine.ChangeState(SelectedState.Empty);
				}
			}
			else
			{
				// A plain click without Shift selects only the object under the cursor, or clears
				// the selection if there is none. With Shift held, the selection stays as it was
				// set on press.
				bool shift = ((Control.ModifierKeys & Keys.Shift) !=0);
				if(!shift)
				{
					if(mMouseMachine.HitGC!=null)
					{
						mMouseMachine.SelectedMachine.ChangeState(SelectedState.EmptyHit);
					}
					else
					{
						mMouseMachine.SelectedMachine.ChangeState(SelectedState.Empty);
					}
					
				}
				
			}
		}
		
		protected void HandleResizing()
		{
			switch(mMouseMachine.State)
			{
				case MouseState.LeftDown:
					HandleResizingLeftDown();
					break;
					
				case MouseState.LeftMoving:
					HandleResizingLeftMoving();
					break;
				
				case MouseState.LeftUp:
					HandleResizingLeftUp();
					break;
			}
		}

		protected void HandleResizingLeftMoving()
		{
			int dx,dy;
			Point p = mMouseMachine.LocalizedPoint;
			// Only the first selected object is resized. dx and dy are the mouse position relative
			// to its current origin and serve directly as the new width or height for the east and
			// south edges.
			dx = p.X - mMouseMachine.GS.SelectedObjects[0].X;
			dy = p.Y - mMouseMachine.GS.SelectedObjects[0].Y;
			GraphicComposite gc = mMouseMachine.GS.SelectedObjects[0];
			int newX=0;
			int newY=0;
			int newW=0;
			int newH=0;
			switch(mDragDir)
			{
				// North and west edges move the origin to the mouse and size the object up to the
				// anchor. If the mouse is within minShrink of the anchor or past it, the origin is
				// pinned at anchor minus minShrink and that size becomes minShrink. Example for W
				// with anchor X 100: mouse at 60 gives X 60 and width 40; mouse at 99 gives X 98
				// and width 2.
				case Compass.NW:
					newX=p.X;
					newY=p.Y;
					newW=mResizeAnchor.X-newX;
					newH=mResizeAnchor.Y-newY;
					if(newX<=mResizeAnchor.X-minShrink){gc.X=newX;}else{gc.X=mResizeAnchor.X-minShrink;newW=minShrink;}
					if(newY<=mResizeAnchor.Y-minShrink){gc.Y=newY;}else{gc.Y=mResizeAnchor.Y-minShrink;newH=minShrink;}
					if(newH>=0){gc.Height = newH;}else{gc.Height = minShrink;}
					if(newW>=0){gc.Width = newW;}else{gc.Width = minShrink;}
					break;
				case Compass.N:
					newY=p.Y;
					newH=mResizeAnchor.Y-newY;
					if(newY<=mResizeAnchor.Y-minShrink){gc.Y=newY;}else{gc.Y=mResizeAnchor.Y-minShrink;newH=minShrink;}
					if(newH>=0){gc.Height = newH;}else{gc.Height = minShrink;}
					break;
				case Compass.NE:
					newY=p.Y;
					newW=dx;
					newH=mResizeAnchor.Y-newY;
					if(newY<=mResizeAnchor.Y-minShrink){gc.Y=newY;}else{gc.Y=mResizeAnchor.Y-minShrink;newH=minShrink;}
					if(newW>=0){gc.Width = newW;}else{gc.Width = minShrink;}
					if(newH>=0){gc.Height = newH;}else{gc.Height = minShrink;}
					break;
				case Compass.W:
					newX=p.X;
					newW=mResizeAnchor.X-newX;
					if(newX<=mResizeAnchor.X-minShrink){gc.X=newX;}else{gc.X=mResizeAnchor.X-minShrink;newW=minShrink;}
					if(newW>=0){gc.Width = newW;}else{gc.Width = minShrink;}
					break;
				// A negative size from dragging past the origin is clamped to minShrink; a size of
				// zero is still accepted.
				case Compass.E:
					newW=dx;
					if(newW>=0){gc.Width = newW;}else{gc.Width = minShrink;}
					break;
				case Compass.SW:
					newX=p.X;
					newH=dy;
					newW=mResizeAnchor.X-newX;
					if(newX<=mResizeAnchor.X-minShrink){gc.X=newX;}else{gc.X=mResizeAnchor.X-minShrink;newW=minShrink;}
					if(newW>=0){gc.Width = newW;}else{gc.Width = minShrink;}
					if(newH>=0){gc.Height = newH;}else{gc.Height = minShrink;}
					break;
				case Compass.S:
					newH=dy;
					if(newH>=0){gc.Height = newH;}else{gc.Height = minShrink;}
					break;
				case Compass.SE:
					newW=dx;
					newH=dy;
					if(newH>=0){gc.Height = newH;}else{gc.Height = minShrink;}
					if(newW>=0){gc.Width = newW;}else{gc.Width = minShrink;}
					break;
			}
			mMouseMachine.InvalidatedArea.MakeInfinite();
		}

		protected void HandleResizingLeftUp()
		{
			// Bounds are read before Persist(true) and written back after it, so the size reached
			// by the drag is what remains on the object.
			Rectangle r = mMouseMachine.GS.SelectedObjects[0].Bounds;
			((SIDLSelectedObjects)(mMouseMachine.GS.SelectedObjects)).Persist(true);
			mMouseMachine.GS.SelectedObjects[0].Bounds = r;
			// With no direction left, further LeftMoving calls in this mode change no edge.
			mDragDir = Compass.None;
		}

		protected void HandleSelectionDragging()
		{
			switch(mMouseMachine.State)
			{
				case MouseState.LeftDown:
					HandleSelectionDraggingLeftDown();
					break;

				case MouseState.LeftMoving:
					HandleSelectionDraggingLeftMoving();
					break;
				
				case MouseState.LeftUp:
					HandleSelectionDraggingLeftUp();
					break;
			}
		}

		protected void HandleSelectionDraggingLeftDown()
		{
			// The band starts at the raw mouse position in control pixels, not drawing
			// coordinates, with zero size.
			mMouseMachine.GS.SelectionRect = new Rectangle(mMouseMachine.Mouse.X, mMouseMachine.Mouse.Y,0,0);
			mMouseMachine.GS.DrawnSelectionRect = Rectangle.Empty;
		}

		protected void HandleSelectionDraggingLeftMoving()
		{
			Rectangle r = mMouseMachine.GS.SelectionRect;
			// Width and height are current minus start, so they go negative when dragging up or
			// left.
			mMouseMachine.GS.SelectionRect = new Rectangle(r.X, r.Y, mMouseMachine.Mouse.X - r.X, mMouseMachine.Mouse.Y - r.Y);
		}
		
		protected void HandleSelectionDraggingLeftUp()
		{
			// On release, SelectedMachine's MultipleHit reads the surface's drawn selection
			// rectangle to pick the objects.
			mMouseMachine.SelectedMachine.ChangeState(SelectedState.MultipleHit);
		}
	}
}
