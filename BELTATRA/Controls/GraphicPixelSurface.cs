/*
 * A scrollable WinForms control that paints a tree of GraphicComposite objects at a zoom factor
 * and lets the user select, rubber-band, delete and arrow-nudge them. Each paint renders the root
 * into an off-screen bitmap the size of SurfaceBounds. That bitmap is then stretched onto the
 * control at DrawOrigin plus the scroll offset, and the selection contents, outlines and handles
 * are drawn over it. Mouse input goes to a MouseMachine as state changes, and keys drive nudging
 * and a hand cursor. Most mutating methods mark mInvalidated infinite and call Invalidate to force
 * a full repaint. gscTogoc and gocTogsc convert between control pixels and unzoomed object
 * coordinates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using BELTATRA.Glyphs;
using BELTATRA.Command;

namespace BELTATRA.Controls
{
	#region GraphicPixelSurface
	public partial class GraphicPixelSurface : System.Windows.Forms.UserControl, IGraphicComposite, BELTATRA.Command.ICommandManagerHolder
	{
		#region Fields and Properties and Constructor

		private const float	MinimumGridSize = 20;
		private const float InchPixelRatio = 1;

		private BELTATRA.Command.ICommandManager mCommandManager;

		/// <summary>
		/// Off-screen page image sized to SurfaceBounds; it is recreated on each SurfaceBounds
		/// change and redrawn on every paint.
		/// </summary>
		private Bitmap mBackground;
		private Rectangle mSurfacebounds;
		private Color mNonPrintingAreaColor;
		private Color mBackgroundColor;
		/// <summary>
		/// Selection shown on the surface; the SelectedObjects setter casts any assigned composite
		/// to this type.
		/// </summary>
		private SelectedObjectsCollection mSelectedObjects;
		private float mZoom;
		private Rectangle mDrawnSelectionRect;
		/// <summary>
		/// Handle squares built by DrawSelectedObjects and kept between paints.
		/// </summary>
		private GraphicsPath mSelectionHandlesPath;
		/// <summary>
		/// Control-pixel position of the page's top-left before scrolling; AdjustedDrawOrigin adds
		/// the scroll offset, and derived classes read this field directly.
		/// </summary>
		protected Point mDrawOrigin;
		private Cursor mOldCursor;
		private CompositingQuality mCompositeQuality;
		private SmoothingMode mSmoothMode;
		private InterpolationMode mInterpolateMode;
		private GraphicComposite mDrawingObjects;

		#region CommandManager

		public BELTATRA.Command.ICommandManager CommandManager
		{
			get
			{
				// Created lazily on first read, so all callers share one ConcreteCommandManager
				// per surface.
				if (mCommandManager == null) InitCommandManager();

				return mCommandManager;
			}
		}

		private void InitCommandManager()
		{
			mCommandManager = new ConcreteCommandManager();
		}

		#endregion 

		#region MouseMachine
		private MouseMachine mMouseMachine;
		#endregion 

		#region Selection Rectangle
		private Rectangle mSelectionRect;		// the current selection rectangle
		#endregion 

		#region InvalidatedArea
		private System.Drawing.Region mInvalidated;		// the area that has been invalidated (needs to be redrawn)
		#endregion 

		#region Designer
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion 

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// The page bitmap holds GDI+ memory, so it is released together with the control.
				if (mBackground != null) mBackground.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// GraphicSurface
			// 
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Name = "GraphicSurface";
		}
		#endregion 
		#endregion 

		#region Events that we provide

		#region SelectionChanged
		/// <summary>
		///  SelectionChanged - notifies listeners when the selection has changed
		/// </summary>
		private event SelectionChangedHandler _selectionChanged;
		public event SelectionChangedHandler SelectionChanged
		{
			// Synchronized locks on this instance, so subscriptions made from several threads
			// don't race on the delegate field.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this._selectionChanged += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this._selectionChanged -= value;
			}
		}
		public virtual void OnSelectionChanged(SelectionChangedEventArgs e)
		{
			// Raising does nothing when there are no subscribers; the surface itself is passed as
			// sender.
			if (_selectionChanged != null) 
			{
				_selectionChanged(this, e);
			}
		}
		#endregion

		#region StatusUpdate
		/// <summary>
		/// StatusUpdate - provides listeners with status updates on what is going on
		/// </summary>
		private event StatusUpdateHandler _statusUpdate;
		public event StatusUpdateHandler StatusUpdate
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this._statusUpdate += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this._statusUpdate -= value;
			}
		}
		protected virtual void OnStatusUpdate(StatusUpdateEventArgs e)
		{
			if (_statusUpdate != null) 
			{
				_statusUpdate(this, e);
			}
		}
		#endregion

		#endregion 

		#region Display members

		#region Count - Number of objects on this surface
		public virtual int Count
		{
			get { return this.drawingObjects.Count; }
		}
		#endregion 

		#region WindowBounds - returns mSurfaceBounds
		public virtual Rectangle WindowBounds
		{
			get { return mSurfacebounds; }
		}
		#endregion 

		#region Draw - Draws this object onto the graphic

		/// <summary>
		/// This will draw our drawing objects onto the doc graphics surface.
		/// </summary>
		/// <param name="g">The graphic context we are drawing onto</param>
		public virtual void Draw(Graphics g)
		{
		}
		#endregion 

		#region Parent
		/// <summary>
		/// As an IGraphicComposite the surface acts as a root: it reports no parent and ignores
		/// assignment.
		/// </summary>
		IGraphicComposite IGraphicComposite.Parent
		{
			get{ return null; }
			set{} // done to explicitly implement
		}
		#endregion 

		#region HasChanges
		/// <summary>
		/// Always reports changes; assignments are discarded.
		/// </summary>
		public virtual bool HasChanges
		{
			get{ return true; }
			set{}
		}
		#endregion 

		#region X
		/// <summary>
		/// The surface sits at 0,0 in its own composite coordinates; writes are ignored, as they
		/// are for Y.
		/// </summary>
		public virtual int X
		{
			get
			{
				return 0 ;
			}
			set
			{
			}
		}
		#endregion 

		#region Y
		public virtual int Y
		{
			get
			{
				return 0 ;
			}
			set
			{
			}
		}
		#endregion 

		#region SelectedObjects
		[System.ComponentModel.Browsable(false)]
		public virtual GraphicComposite SelectedObjects
		{
			get{ return this.mSelectedObjects; }
			// The cast throws InvalidCastException unless the value is a
			// SelectedObjectsCollection; assignment also triggers a repaint.
			set{ this.mSelectedObjects = (SelectedObjectsCollection) value; this.Invalidate(); }
		}
		#endregion 

		#region InvalidatedArea
		/// <summary>
		/// This returns the area that has been invalidated (needs to be redrawn)
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual System.Drawing.Region InvalidatedArea
		{
			get { return this.mInvalidated; }
			set { this.mInvalidated = value; }
		}
		#endregion 

		#region DrawnSelectionRect
		/// <summary>
		/// DrawnSelectionRect - the actual coordinates of the selection rectangle that has been drawn
		/// The coordinates are gsc
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual Rectangle DrawnSelectionRect
		{
			get { return this.mDrawnSelectionRect; }
			set { this.mDrawnSelectionRect = value; }
		}
		#endregion 

		#region MyCursor
		[System.ComponentModel.Browsable(false)]
		public virtual Cursor MyCursor
		{
			get{  return this.Cursor; }
		}
		#endregion 

		#region SelectionRect
		[System.ComponentModel.Browsable(false)]
		public virtual Rectangle SelectionRect
		{
			get{ return this.mSelectionRect; }
			set{ this.mSelectionRect = value; }
		}
		#endregion 

		#region Zoom
		/// <summary>
		/// Zoom - the zoom factor for displaying the document
		/// </summary>
		public float Zoom
		{
			get{ return this.mZoom; }
			set
			{ 
				// Values at or below 0.05 are clamped to 0.05, so the divisions in gscTogoc and
				// DeZoomRectangle never divide by zero; e.g. 0.01 or -1 become 0.05, while 0.5
				// stays 0.5.
				if ((value > 0.05))
				{
					this.mZoom = value; 
				}
				else
				{
					this.mZoom = (float) 0.05; 
				}
			}
		}
		#endregion 

		#region Root Container
		/// <summary>
		/// drawingObjects - root composite of objects
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual GraphicComposite drawingObjects
		{
			// The base setter discards the value; the composite surface overrides both accessors
			// to supply the root.
			get{ return this.mDrawingObjects; } 
			set{  } 
		}
		#endregion 

		#region NonPrintingArea - color of the nonPrinting area
		/// <summary>
		/// NonPrintingArea - color of the nonPrinting area
		/// </summary>
		public System.Drawing.Color NonPrintingAreaColor
		{
			get { return this.mNonPrintingAreaColor; }
			set { this.mNonPrintingAreaColor = value; }
		}
		#endregion 
		
		#region Bounds Of This surface
		/// <summary>
		/// SurfaceBounds - Fixed bounds of this area
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual Rectangle SurfaceBounds
		{
			get{ return this.mSurfacebounds; }
			set
			{
				this.mSurfacebounds = value;
				// UpdateDrawOrigin runs with the bounds exactly as given, before the zero-size
				// adjustment below.
				UpdateDrawOrigin();

				// A zero width or height is raised to 1 because a Bitmap cannot be created with a
				// zero dimension.
				if (mSurfacebounds.Width == 0) mSurfacebounds.Width = 1;
				if (mSurfacebounds.Height == 0) mSurfacebounds.Height = 1;

				if (this.mBackground != null) this.mBackground.Dispose();
				// The previous page bitmap is disposed and a new 32-bit premultiplied-alpha one is
				// allocated at the new size, then filled with mBackgroundColor.
				this.mBackground = new Bitmap(mSurfacebounds.Width ,mSurfacebounds.Height ,System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
				Graphics g = Graphics.FromImage(mBackground);

				g.Clear(mBackgroundColor);
				g.Dispose();

				this.Invalidate();				
			}
		}
		#endregion 

		#region SurfaceSize
		public virtual Size SurfaceSize
		{
			get
			{
				return mSurfacebounds.Size;

			}

			set
			{
				// Keeps the current location and routes through SurfaceBounds, so the page bitmap
				// is reallocated.
				this.SurfaceBounds = new Rectangle(mSurfacebounds.Location, value);
			}
		}
		#endregion
		
		#region AdjustedDrawOrigin
		[System.ComponentModel.Browsable(false)]
		public virtual Point AdjustedDrawOrigin
		{
			get
			{
				// AutoScrollPosition turns negative once scrolled, so with DrawOrigin (20,20) and
				// a scroll of 100 pixels down the result is (20,-80).
				return new Point(this.mDrawOrigin.X + this.AutoScrollPosition.X, this.mDrawOrigin.Y + this.AutoScrollPosition.Y);
			}
		}
		#endregion 

		#region DrawOrigin - Upper Left of the Doc
		/// <summary>
		/// DrawOrigin - Upper Left of the Doc
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public Point DrawOrigin
		{
			get{ return this.mDrawOrigin; }
			set{ this.mDrawOrigin = value; }
		}
		#endregion 

		#region CompositeQuality
		/// <summary>
		/// CompositeQuality - Rendering quality when compositing images
		/// </summary>
		public CompositingQuality CompositeQuality
		{
			get{ return this.mCompositeQuality; }
			set{ this.mCompositeQuality = value; }
		}
		#endregion 

		#region InterpolateMode - Interpolate Mode For drawing an image
		/// <summary>
		/// InterpolateMode - Interpolate Mode For drawing an image
		/// </summary>
		public System.Drawing.Drawing2D.InterpolationMode InterpolateMode
		{
			get{ return this.mInterpolateMode; }
			set{ this.mInterpolateMode = value; }
		}
		#endregion 

		#region SmoothMode
		/// <summary>
		/// SmoothMode - Smooth style of drawings on graphic
		/// </summary>
		public System.Drawing.Drawing2D.SmoothingMode SmoothMode
		{
			get{ return this.mSmoothMode; }
			set{ this.mSmoothMode = value; }
		}
		#endregion 

		#region SelectionHandlesPath
		/// <summary>
		/// SelectionHandlesPath - Selection handles drawn as a graphicsPath
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public System.Drawing.Drawing2D.GraphicsPath SelectionHandlesPath
		{
			get{ return this.mSelectionHandlesPath; }
			set{ this.mSelectionHandlesPath = value; }
		}
		#endregion 
		#endregion 

		#region Coordinate Translation

		#region gscTogoc - Translate Graphic Surface Coordinates to Graphic Object Coorinates
		public System.Drawing.Point gscTogoc(System.Drawing.Point gsPT)
		{
			// Removes the scrolled page origin and divides out the zoom, truncating toward zero;
			// e.g. x 110, adjusted origin 10 and Zoom 2 give 50.
			return new Point((int) ((gsPT.X - this.AdjustedDrawOrigin.X)/Zoom), (int) ((gsPT.Y - this.AdjustedDrawOrigin.Y)/Zoom));
		}

		public System.Drawing.Point gscTogoc(int x, int y)
		{
			return new Point((int) ((x - this.AdjustedDrawOrigin.X)/Zoom), (int) ((y - this.AdjustedDrawOrigin.Y)/Zoom));
		}
		#endregion 

		public System.Drawing.Point gocTogsc(System.Drawing.Point goPT)
		{
			// Only scales by Zoom and adds no origin or scroll offset; e.g. (50,30) at Zoom 2
			// gives (100,60).
			return new Point((int) (goPT.X * Zoom), (int) (goPT.Y * Zoom));
		}

		public System.Drawing.Point gocTogsc(int x, int y)
		{

			return new Point((int) (x * Zoom), (int) (y * Zoom));
		}

		public System.Drawing.Rectangle ZoomRectangle(System.Drawing.Rectangle originalRect)
		{
			// Scales every component and truncates, so at Zoom 0.5 the rectangle (15,15,15,15)
			// becomes (7,7,7,7).
			return new Rectangle((int) (originalRect.X * Zoom),
				(int) (originalRect.Y * Zoom),
				(int) (originalRect.Width * Zoom),
				(int) (originalRect.Height * Zoom));
		}


		public System.Drawing.Rectangle DeZoomRectangle(System.Drawing.Rectangle originalRect)
		{
			// Divides out the zoom; because ZoomRectangle truncates, a round trip can lose a unit,
			// e.g. 15 becomes 7 and then 14 at Zoom 0.5.
			return new Rectangle((int) (originalRect.X/ Zoom),
				(int) (originalRect.Y/ Zoom),
				(int) (originalRect.Width/ Zoom),
				(int) (originalRect.Height/ Zoom));
		}
		#endregion 

		#region PointOverSurface - Check to see if the point is over the surface
		public bool PointOverSurfaceBounds(System.Drawing.Point p)
		{
			// translate to get relative coordinates and check the point

			p = gscTogoc(p);
			
			// The point is now in object coordinates, so the page rectangle is shifted by the
			// negative of the root's window location to measure both from the same origin before
			// Contains.
			Rectangle r = this.SurfaceBounds;
			r.Offset(-drawingObjects.WindowBounds.Location.X, -drawingObjects.WindowBounds.Location.Y);
			return r.Contains(p);
		}
		#endregion 

		#region Drawing Objects
		public virtual Point drawingObjectOffset
		{
			get
			{
				// No offset in the base surface; the composite surface returns the root's
				// position.
				return new Point(0,0);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			try
			{
				MyGraphics.Setup(e.Graphics);

				// Nothing is painted until SurfaceBounds has been set, since that is what creates
				// the bitmap.
				if (mBackground == null) return;

				Graphics g = Graphics.FromImage(mBackground);
				MyGraphics.Setup(g);

				// The page bitmap is cleared to white and fully redrawn on every paint, whatever
				// mInvalidated holds.
				g.Clear(System.Drawing.Color.White);

				// Shifting by the negative drawingObjectOffset puts the root's top-left at the
				// bitmap's origin.
				g.TranslateTransform(-this.drawingObjectOffset.X, -this.drawingObjectOffset.Y);
				this.drawingObjects.Draw(g);

				g.Dispose();
				//draw this entire composite onto the doc surface 
				g = e.Graphics;
				// The whole bitmap (srcRect) is stretched into the zoomed page rectangle placed at
				// DrawOrigin plus scroll; e.g. bounds 0,0,400,300 at Zoom 0.5 with DrawOrigin
				// (20,20) and no scroll land at 20,20,200,150.
				Rectangle bounds =  this.ZoomRectangle(this.mSurfacebounds);
				Rectangle srcRect = mSurfacebounds;
				bounds.Offset(this.mDrawOrigin);
				bounds.Offset(this.AutoScrollPosition);
				// Clearing first fills everything outside the page with NonPrintingAreaColor
				// before the page image covers its own rectangle.
				e.Graphics.Clear(this.NonPrintingAreaColor);
				g.DrawImage(mBackground, bounds, srcRect, GraphicsUnit.Pixel);
				// The clip stays in force after ResetTransform below, so the selection contents,
				// rubber band and handles are all limited to the page rectangle.
				g.SetClip(bounds);

				//since we have scaeled.....We need to translate at this point so that zoom does not mess us up
				//we are back into document coordinates
				g.TranslateTransform(this.AdjustedDrawOrigin.X ,this.AdjustedDrawOrigin.Y);

				// Draw the contents of the selected objects...i.e not the handles
				SelectedObjects.Draw(g, Zoom);

				// Takes out the translation when we drew the selected objects...we are back to device coordinates
				g.ResetTransform();

				//now here we want to draw the handles for the selected objects
					if (mMouseMachine.IsSelectionDragging)
					{
						// The rubber band is drawn in control pixels, after the transform has been
						// reset.
						DrawSelectionRectangle(g, mSelectionRect);
					}

					if (this.SelectedObjects.Count > 0)
					{
						DrawSelectedObjects(g);
					}

				// Once painted, the pending-repaint region is replaced by an empty one and the
				// previous region is disposed.
				if (mInvalidated != null) mInvalidated.Dispose();
				mInvalidated = new Region();
				mInvalidated.MakeEmpty();
			}
			catch (Exception ex)
			{
				// Any drawing failure is rethrown wrapped, with the original exception as
				// InnerException.
				throw new ApplicationException("Error drawing Graphics Surface", ex);
			}
		}
		/// <summary>
		/// Draw handles and outlines around the selected objects
		/// </summary>
		/// <param name="g"></param>
		private void DrawSelectedObjects(Graphics g)
		{
			// While an object is being resized, no outlines or handles are drawn and the stored
			// handle path is left untouched.
			if (mMouseMachine.IsResizing) return;

			GraphicsPath myPath = mSelectionHandlesPath;

			Pen p = new Pen(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.HotTrack));
			p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
			p.Width = 2;

			// The selection bounds are zoomed and shifted from object coordinates into control
			// pixels, the same conversion used for each outline below.
			Rectangle selectionBounds =  SelectedObjects.GetSelectionBounds();
			selectionBounds = ZoomRectangle(selectionBounds);
			selectionBounds.Offset(AdjustedDrawOrigin.X, AdjustedDrawOrigin.Y);

			//draw the outlines of the selected objects
			foreach(GraphicComposite temp in SelectedObjects)
			{
				Rectangle bounds = temp.Bounds;
				bounds = ZoomRectangle(bounds);
				bounds.Offset(AdjustedDrawOrigin);

				g.DrawRectangle(p, bounds);
			}

			//draw handles
			if (SelectedObjects.Count == 1 && SelectedObjects[0].Resize == true)
			{
				// Handles appear only for a single resizable selection. Eight 6x6 squares are
				// walked clockwise from the top-left corner, each centred on a corner or edge
				// midpoint. For bounds (100,50,40,20) their top-lefts are (97,47), (117,47),
				// (137,47), (137,57), (137,67), (117,67), (97,67) and (97,57). The halves are
				// truncated, so with an odd width of 41 the far handles still sit at 137.
				p.DashStyle = DashStyle.Solid;

				SolidBrush b = new SolidBrush(Color.White);				
				// The previous handle path is disposed and replaced by a fresh one.
				if (myPath != null) myPath.Dispose();
				myPath = new System.Drawing.Drawing2D.GraphicsPath();

				Rectangle r = new Rectangle(0, 0, 6, 6);

				r.Offset(selectionBounds.X - 3, selectionBounds.Y - 3);

				myPath.AddRectangle(r);

				r.Offset(selectionBounds.Width / 2, 0);
				myPath.AddRectangle(r);

				r.Offset(selectionBounds.Width / 2, 0);
				myPath.AddRectangle(r);

				r.Offset(0, selectionBounds.Height / 2);
				myPath.AddRectangle(r);

				r.Offset(0, selectionBounds.Height / 2);
				myPath.AddRectangle(r);

				r.Offset(- selectionBounds.Width / 2, 0);
				myPath.AddRectangle(r);

				r.Offset(- selectionBounds.Width / 2, 0);
				myPath.AddRectangle(r);

				r.Offset(0, - selectionBounds.Height / 2);
				myPath.AddRectangle(r);

				g.FillPath(b, myPath);
				b.Dispose();
				g.DrawPath(p, myPath);
			}
			else
			{
				// Otherwise the stored path is emptied so it holds no handles.
				myPath.Reset();
			}

			p.Dispose();
			// The path is kept so the last drawn handles can be read through SelectionHandlesPath.
			mSelectionHandlesPath = myPath;
		}
		private void DrawSelectionRectangle(Graphics g, Rectangle selectionRect)
		{
			// Translucent gray fill (alpha 75 of 255) with a 1-pixel blue outline.
			SolidBrush b = new SolidBrush(Color.FromArgb(75, Color.Gray));

			// Normalises a drag rectangle whose width or height may be negative; e.g. X 100 with
			// Width -30 becomes X 70, Width 30. The result stays in mDrawnSelectionRect for
			// DrawnSelectionRect readers.
			mDrawnSelectionRect = selectionRect;

			if (selectionRect.Width < 0)
			{
				mDrawnSelectionRect.X = selectionRect.X + selectionRect.Width;
				mDrawnSelectionRect.Width  = selectionRect.Width * -1;
			}
			else
			{
				mDrawnSelectionRect.X = selectionRect.X;
			}

			if (selectionRect.Height < 0)
			{
				mDrawnSelectionRect.Y = selectionRect.Y + selectionRect.Height;
				mDrawnSelectionRect.Height  = selectionRect.Height * -1;		
			}
			else
			{
				mDrawnSelectionRect.Y = selectionRect.Y;
			}
		
			g.FillRectangle(b, mDrawnSelectionRect);
			b.Dispose();
			using (Pen pen = new Pen(Color.Blue, 1))
			{
				g.DrawRectangle(pen, mDrawnSelectionRect);
			}
		}
		#endregion 

		#region MouseEvents

		/// <summary>
		/// The IGraphicComposite mouse handlers are explicit no-ops; real input arrives through the
		/// Control overrides, which feed mMouseMachine.
		/// </summary>
		void IGraphicComposite.OnMouseEnter(MouseEventArgs e)
		{
			// can't think of why we would want this
		}

		void IGraphicComposite.OnMouseLeave(MouseEventArgs e)
		{
			// can't think of why we would want this
		}

		void IGraphicComposite.OnMouseDown(MouseEventArgs e)
		{
			// can't think of why we would want this

		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Every button press is reported to the state machine as LeftDown at the
			// control-relative point.
			mMouseMachine.ChangeState(MouseState.LeftDown, new Point(e.X, e.Y));
		}

		void IGraphicComposite.OnMouseMove(MouseEventArgs e)
		{
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			
			// Only the left button on its own counts as a drag; any other or combined button state
			// is reported as plain Moving.
			if (e.Button == MouseButtons.Left) 
			{
				mMouseMachine.ChangeState(MouseState.LeftMoving, new Point(e.X, e.Y));
			}
			else
			{
				mMouseMachine.ChangeState(MouseState.Moving, new Point(e.X, e.Y));
			}
		}

		void IGraphicComposite.OnMouseUp(MouseEventArgs e)
		{

		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			mMouseMachine.ChangeState(MouseState.LeftUp, new Point(e.X, e.Y));
		}
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			// Each wheel notch is one step. At or below 100% a step halves or doubles the zoom;
			// above 100% it subtracts or adds 50. From 100%, two notches up give 200% and then
			// 250%. From 150%, two notches down give 100% and then 50%. Integer halving turns 25%
			// into 12%, and a delta smaller than one notch gives zero steps but still repaints.
			int numClicks = Math.Abs(e.Delta / SystemInformation.MouseWheelScrollDelta);
			bool zoomDown = (e.Delta < 0);
			int newZoom = (int) (Zoom * 100);

			for (int i = 1; i <= numClicks; i ++)
			{
				if (newZoom <= 100)
				{
					if (zoomDown)
						newZoom = newZoom / 2; 
					else
						newZoom = newZoom * 2;
				}
				else
				{
					if (zoomDown)
						newZoom = newZoom - 50; 
					else
						newZoom = newZoom + 50;
				}
			}

			// The result goes through the Zoom setter, so anything at or below 5% is clamped to
			// 5%.
			Zoom = newZoom/(float) 100;
			mInvalidated.MakeInfinite();
			UpdateDrawOrigin();

			this.Invalidate();
		}
		protected override void OnNotifyMessage(Message m)
		{
			// Only this message triggers a full repaint; all others are ignored here.
			if (m.Msg == 0x14) // WM_ERASEBKGND
			{
				mInvalidated.MakeInfinite();
				this.Invalidate();
			}
		}

		#endregion 

		#region OnResize() - Happens when the control is resized :-)
		/// <summary>
		/// OnResize() - Happens when the control is resized :-)
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnResize(EventArgs e)
		{
			UpdateDrawOrigin();
			mInvalidated.MakeInfinite();
			this.Invalidate();
		}
		#endregion 

		#region drawingObjects_CollectionChanged - Event listener :-) Happens when the objects displayed on this surface have been changed
		/// <summary>
		/// drawingObjects_CollectionChanged - Event listener :-) Happens when the objects displayed on this surface have been changed
		/// </summary>
		/// <param name="sender">Object that triggered the event</param>
		/// <param name="e">EventArgs passed by sender</param>
		public void drawingObjects_CollectionChanged(object sender, EventArgs e)
		{
			// Any change to the displayed objects repaints everything and reports the current
			// selection to SelectionChanged listeners, even if the selection itself is unchanged.
			mInvalidated.MakeInfinite();
			this.Invalidate();

			this.OnSelectionChanged(new SelectionChangedEventArgs(this.SelectedObjects));
		}
		#endregion

		#region Deletion
		public void DeleteSelectedObjects()
		{
			// An empty selection returns without repainting.
			if (SelectedObjects.Count < 1) return;

			foreach(GraphicComposite temp in this.SelectedObjects)
			{
				// Objects the root's Contains doesn't find are left in place, but the selection is
				// cleared either way.
				if (this.drawingObjects.Contains(temp))
					this.drawingObjects.Remove(temp);
			}
			this.SelectedObjects.Clear();
			mInvalidated.MakeInfinite();
			this.Invalidate();
		}

		public void DeleteAllObjects()
		{
			this.drawingObjects.Clear();
			mInvalidated.MakeInfinite();
			this.Invalidate();
		}
		#endregion 

		#region Keyboard Input
		/// <summary>
		/// The arrow keys are input keys while something is selected; OnKeyDown nudges with them.
		/// </summary>
		protected override bool IsInputKey(Keys key)
		{
			// Arrow keys are normally used for focus navigation; returning true while something is
			// selected routes them to OnKeyDown instead.
			if (this.SelectedObjects.Count > 0 && (key == Keys.Up || key == Keys.Down || key == Keys.Right || key == Keys.Left)) return true;
			return base.IsInputKey(key);
		}

		/// <summary>
		/// Moves the selection one unit in the arrow key's direction.
		/// </summary>
		private void Nudge(Keys key)
		{
			if (this.SelectedObjects.Count < 1) return;

			// MoveObjects is passed the selection's new absolute position (X or Y plus or minus
			// one), and the selection's own X or Y is then updated to match.
			int amount = 1;

			switch (key)
			{
				case Keys.Up: // up arrow
					mInvalidated  = ((SelectedObjectsCollection)SelectedObjects).ClipRegion(mInvalidated);
					SelectedObjects.MoveObjects(this.SelectedObjects.X, this.SelectedObjects.Y - amount);
					SelectedObjects.Y -= amount;
					break;

				case Keys.Down: // down arrow
					mInvalidated  = ((SelectedObjectsCollection)SelectedObjects).ClipRegion(mInvalidated);
					SelectedObjects.MoveObjects(this.SelectedObjects.X, this.SelectedObjects.Y + amount);
					SelectedObjects.Y += amount;
					break;

				case Keys.Right: // right arrow
					SelectedObjects.MoveObjects(this.SelectedObjects.X + amount, this.SelectedObjects.Y);
					mInvalidated  = ((SelectedObjectsCollection)SelectedObjects).ClipRegion(mInvalidated);
					SelectedObjects.X += amount;
					break;

				case Keys.Left: // left arrow
					mInvalidated  = ((SelectedObjectsCollection)SelectedObjects).ClipRegion(mInvalidated);
					SelectedObjects.MoveObjects(this.SelectedObjects.X - amount, this.SelectedObjects.Y);
					SelectedObjects.X -= amount;
					break;

				default:
					// Keys other than the four arrows leave everything untouched, which matters
					// because OnKeyDown calls Nudge for every key.
					return;
			}

			// The whole control is marked for repaint after any nudge, beyond the region collected
			// above.
			mInvalidated.MakeInfinite();
			this.Invalidate();
		}
		#endregion 

		#region IGraphicComposite geometry
		/// <summary>
		/// The explicit IGraphicComposite geometry members forward to the control's own size,
		/// position and visibility, so setting them moves or resizes the control.
		/// </summary>
		int IGraphicComposite.Width
		{
			get { return this.Width; }
			set { this.Width = value; }
		}

		int IGraphicComposite.Height
		{
			get { return this.Height; }
			set { this.Height = value; }
		}

		Point IGraphicComposite.Location
		{
			get { return this.Location; }
			set { this.Location = value; }
		}

		Size IGraphicComposite.Size
		{
			get { return this.Size; }
			set { this.Size = value; }
		}

		Rectangle IGraphicComposite.Bounds
		{
			get { return this.Bounds; }
			set { this.Bounds = value; }
		}

		bool IGraphicComposite.Visible
		{
			get { return this.Visible; }
			set { this.Visible = value; }
		}
		#endregion

		#region Hand Cursor when space is pressed
		protected override void OnKeyDown(KeyEventArgs e)
		{
			Keys k =  e.KeyData;
			if (k== Keys.Space)
			{
				// The old cursor is saved only if it isn't already Hand, so auto-repeated Space
				// presses don't overwrite it with Hand.
				if (this.Cursor != System.Windows.Forms.Cursors.Hand)
				{
					mOldCursor = this.Cursor;
				}
				this.Cursor = System.Windows.Forms.Cursors.Hand;
			}
			Nudge(k);

			base.OnKeyDown (e);
		}
		protected override void OnKeyUp(KeyEventArgs e)
		{
			Keys k =  e.KeyData;
			if (k== Keys.Space)
			{
				// Releasing Space restores the cursor saved on key down.
				this.Cursor = mOldCursor;
			}
			base.OnKeyUp (e);
		}
		#endregion
	}
	#endregion
}
