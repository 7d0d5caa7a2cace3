using System.Drawing;
using System.Windows.Forms;
using BELTATRA.Glyphs;

namespace BELTATRA.Controls
{
	/// <summary>
	/// Represents the various states of a mouse.
	/// </summary>
	public enum MouseState
	{
		None, LeftDown, LeftMoving, LeftUp, RightDown, RightMoving, RightUp, 
			MiddleDown, MiddleMoving, MiddleUp, Moving
	}
	/// <summary>
	/// Represents the direction of resize.
	/// </summary>
	public enum Compass {None, NW,N,NE,E,SE,S,SW,W}

	/// <summary>
	/// Represents the current state of moving status of the GraphicSurface
	/// </summary>
	public enum MovingState
	{NotMoving, Moving, Dragging, Resizing, SelectionDragging}

	/// <summary>
	/// Represents a simple state machine for tracking mouse object events.
	/// </summary>
	public class MouseMachine
	{
		private Point mMouse;
		private Region mInvalidated;
		private GraphicPixelSurface mGS;
		private BELTATRA.Glyphs.GraphicComposite mHitGC=null;
		private MouseState mState = MouseState.None;
		private System.Drawing.Drawing2D.GraphicsPath mPath;
		private MovingMachine mMovingMachine;
		private SelectedMachine mSelectedMachine;
		private BELTATRA.Glyphs.GraphicComposite mOverGC=null;
		private Point mLocalizedPoint;
		protected BELTATRA.Glyphs.IGraphicComposite mMouseEnteredGraphic;
		
		/// <summary>
		/// Gets whether we are in a resizing moving state.
		/// </summary>
		public bool IsResizing
		{
			get
			{
				if(mMovingMachine.State == MovingState.Resizing)
					return true;
				return false;
			}
		}

		/// <summary>
		/// Gets whether we are in a dragging moving state.
		/// </summary>
		public bool IsDragging
		{
			get
			{
				if(mMovingMachine.State == MovingState.Dragging)
					return true;
				return false;
			}
		}

		/// <summary>
		/// Gets whether we are in a selection dragging moving state.
		/// </summary>
		public bool IsSelectionDragging
		{
			get
			{
				if(mMovingMachine.State == MovingState.SelectionDragging)
					return true;
				return false;
			}
		}

		/// <summary>
		/// Read only. Returns the MovingMachine in this instance of MouseMachine.
		/// </summary>
		public MovingMachine MovingMachine
		{
			get{return mMovingMachine;}
		}

		/// <summary>
		/// Read only. Returns the SelectedMachine in this instance of MouseMachine.
		/// </summary>
		public SelectedMachine SelectedMachine
		{
			get{return mSelectedMachine;}
		}

		/// <summary>
		/// Read only. Returns the current mouse screen position.
		/// </summary>
		public Point Mouse
		{
			get{return mMouse;}
		}

		/// <summary>
		/// The graphic object hit when clicking LeftDown
		/// </summary>
		public BELTATRA.Glyphs.GraphicComposite HitGC
		{
			set{mHitGC = value;}
			get{return mHitGC;}
		}

		/// <summary>
		/// The area invalidated by this click. This is used to pass an invalidation area
		/// to the surface.
		/// </summary>
		public Region InvalidatedArea
		{
			get{return mInvalidated;}
		}

		/// <summary>
		/// The localized mouse position in screen units.
		/// </summary>
		public Point LocalizedPoint
		{
			get{return mLocalizedPoint;}
		}

		/// <summary>
		/// The current state of the MouseMachine.
		/// </summary>
		public MouseState State 
		{
			get{return mState;}
		}

		/// <summary>
		/// Returns the GraphicSurface passed from the GraphicSurface container.
		/// </summary>
		public GraphicPixelSurface GS{get{return mGS;}}

		public MouseMachine(GraphicPixelSurface gs)
		{
			mGS = gs;
			mInvalidated = new Region();
			mInvalidated.MakeInfinite();
			mPath = new System.Drawing.Drawing2D.GraphicsPath();
			mMovingMachine = new MovingMachine(this);
			mSelectedMachine = new SelectedMachine(this);
		}

		/// <summary>
		/// Called from GraphicSurface to change the state of the MouseMachine
		/// </summary>
		/// <param name="aState"></param>
		/// <param name="mousePoint"></param>
		public void ChangeState(MouseState aState, Point mousePoint)
		{
			mInvalidated = mGS.InvalidatedArea;
			mState = aState;
			mMouse = mousePoint;
			mLocalizedPoint = mGS.gscTogoc(mMouse.X, mMouse.Y);
			if(mMovingMachine.State==MovingState.Moving)
				mOverGC = mGS.drawingObjects.FindObjectAtPoint(this.LocalizedPoint);

			switch(mState)
			{
				case MouseState.None:
					HandleNone();
					break;

				case MouseState.LeftDown:
					HandleLeftDown();
					break;
					
				case MouseState.LeftMoving:
					HandleLeftMoving();
					break;

				case MouseState.LeftUp:
					HandleLeftUp();
					break;

				case MouseState.Moving:
					HandleMoving();
					break;
			}

		}

		protected void HandleNone()
		{

		}

		protected void HandleLeftDown()
		{
			// IF we are in ScrollMode then we ignore these events
			// and use the scroll bars to move the image.
			if(mGS.Cursor==Cursors.Hand)
			{	
				mMovingMachine.ChangeState(MovingState.Moving);
				return;
			}

			// Test hit on resize outline
			mPath = mGS.SelectionHandlesPath;

			// Check the resize squares - if we get a hit
			// initiate the Resizing moving machine.
			bool hitHandle;
			using(Graphics g = mGS.CreateGraphics())
				hitHandle = mPath.IsVisible(mMouse.X, mMouse.Y, g);
			if(hitHandle)
				mMovingMachine.ChangeState(MovingState.Resizing);
			
			else  // Not a hit on a resize outline, check interior.
			{
				// We should have the mHitGC!=null if we are inside one of the
				// currently selected objects.
				bool shift = ((Control.ModifierKeys & Keys.Shift) !=0);
				mHitGC = mOverGC;
				if(mHitGC==null) // Empty, shift empty
				{ 
					// Drop the selection set if not shift key
					
					if(!shift)
					{
						mSelectedMachine.ChangeState(SelectedState.Empty);
					}
					// The possibilities are State:
					//  SelectedState.Empty -- State-> Empty
					//  SelectedState.EmptyShift  -- State -> EmptyShift
					mMovingMachine.ChangeState(MovingState.SelectionDragging);
				}
				// Hit or HitShift
				else if(mGS.SelectedObjects.Count>0)  // Hit inside something selected
				{
					bool hitSelected = (mGS.SelectedObjects.HitTest(this.LocalizedPoint) != null);
					// The possibilities are State:
					//  SelectedState.Hit -> MultipleHit
					//  SelectedState.HitShift -> MultipleHitShift
					//  SelectedState.Empty -> EmptyHit
					//  SelectedState.EmptyShift -> EmptyHitShift
					if(hitSelected && shift!=false )
					{
						mSelectedMachine.ChangeState(SelectedState.MultipleHitShift);
					}
					else if(!hitSelected && shift!=false)
					{
						mSelectedMachine.ChangeState(SelectedState.MultipleShift);
					}
					else if(!hitSelected && !shift)
					{
						mSelectedMachine.ChangeState(SelectedState.EmptyHit);
					}
					mMovingMachine.ChangeState(MovingState.Dragging);
				}
				else // Hit over nothing selected
				{
					mSelectedMachine.ChangeState(SelectedState.EmptyHit);
					mMovingMachine.ChangeState(MovingState.Dragging);
				}
				if(mOverGC!=null)
				{
					mOverGC.OnMouseDown(
						new MouseEventArgs(
						MouseButtons.Left,
						1,
						LocalizedPoint.X,
						LocalizedPoint.Y,
						0));
				}
				mGS.Invalidate();
			}
		}
		
		protected void HandleMoving()
		{
			MouseEventArgs mouseArgs = new MouseEventArgs(
				MouseButtons.None,
				1,
				LocalizedPoint.X,
				LocalizedPoint.Y,
				0);

			if(mMouseEnteredGraphic==null  && mOverGC!=null)
			{
				mMouseEnteredGraphic = mOverGC;			
				mMouseEnteredGraphic.OnMouseEnter(mouseArgs);
			}
			else if(mMouseEnteredGraphic==mOverGC)
			{
				if(mOverGC!=null)
				{
					mOverGC.OnMouseMove(mouseArgs);
				}
			}
			else
			{
				mMouseEnteredGraphic.OnMouseLeave(mouseArgs);
				mMouseEnteredGraphic = mOverGC;
				if(mOverGC!=null)
				{
					mMouseEnteredGraphic.OnMouseEnter(mouseArgs);
				}
			}
			mMovingMachine.ChangeState(MovingState.Moving);
		}

		protected void HandleLeftMoving()
		{
			mMovingMachine.ChangeState();
		}

		protected void HandleLeftUp()
		{
			if(mOverGC!=null)
			{
				mOverGC.OnMouseUp(
					new MouseEventArgs(
					MouseButtons.Left,
					1,
					LocalizedPoint.X,
					LocalizedPoint.Y,
					0));
			}
			mMovingMachine.ChangeState();
			mGS.OnSelectionChanged(new SelectionChangedEventArgs(mGS.SelectedObjects));			
			mMovingMachine.ChangeState(MovingState.Moving);
			mInvalidated.MakeInfinite();
		}
	}
}
