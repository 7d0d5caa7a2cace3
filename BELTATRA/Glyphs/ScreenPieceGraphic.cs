/*
 * Keeps a graphic's position and size in step with a SIDL screen piece, in one of two modes.
 * Without auto stretch the geometry lives in the base fields: change events on the piece's Size
 * and Location copy values in, and the setters write back to the piece while Persist is true. With
 * auto stretch, X, Y, Width and Height are worked out from four anchor offsets against the
 * parent's WindowBounds, and the setters work out new offsets instead. UpdateLocals caches the
 * anchor settings from the piece, and UpdateSize marks the graphic for redrawing and drops a
 * cached picture of the wrong size so that Draw rebuilds it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using SIDL;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace BELTATRA.Glyphs
{
	/// <summary>
	/// A screen piece graphic wrapped around a SIDL screen piece
	/// </summary>
	public class ScreenPieceGraphic:SIDLGraphic
	{
		//Parsed from a reference to ScreenPiece or from the result of SIDLObject cast to a ScreenPiece
		protected SIDL.ScreenPiece mScreenPiece;

        /// <summary>
        /// Anchor distances copied from the screen piece by UpdateLocals. Each is measured from the
        /// parent's left or top edge when its ToLeft or ToTop flag is set, and from the parent's
        /// right or bottom edge otherwise. The right and bottom offsets place the far edges, so
        /// width and height follow from them.
        /// </summary>
        protected int TopAnchorOffset;
        protected int BottomAnchorOffset;
        protected int LeftAnchorOffset;
        protected int RightAnchorOffset;

		/// <summary>
		/// When true, the geometry getters and setters use the anchors against Parent.WindowBounds.
		/// Every one of them then throws ApplicationException while Parent is null, because Width
		/// and Height read X and Y.
		/// </summary>
		protected bool AutoStretch =false;
        protected bool TopAnchorToTop;
        protected bool BottomAnchorToTop;
        protected bool LeftAnchorToLeft;
        protected bool RightAnchorToLeft;
        /// <summary>
        /// Construction
        /// </summary>
		public ScreenPieceGraphic()
		{

		}

        /// <summary>
        /// Constructor
        /// </summary>
		public ScreenPieceGraphic(Point graphicPosition,SIDL.StaticScreenPiece screenPiece)
		{
			// SIDLObject has to be set first. The Location setter reads the anchor flags that it
			// loads, and with Persist on by default it also writes into mScreenPiece.
			SIDLObject=screenPiece;
			Location=graphicPosition;
		}

		/// <summary>
		/// <see cref="IGraphic.SIDLObject"/>
		/// </summary>
		public override SIDLBase SIDLObject 
		{
			get
			{
                return mScreenPiece;
			}
			set
			{
				// The base setter hooks SIDLObjectNodeValueChanged to the whole object, so a
				// change anywhere in it reloads the anchors.
				base.SIDLObject=value;
				mScreenPiece=(SIDL.ScreenPiece)value;
                // The anchors must be loaded before anything below reads X or Width through the
                // overrides.
                UpdateLocals(null);
                // Location and size are copied unless the piece is both auto stretched and
                // relatively positioned. They are written through base, so nothing is sent back
                // into the SIDL object.
                if (!mScreenPiece.AutoStretch || !mScreenPiece.RelativePosition)
                {
                    if (mScreenPiece.Location != null)
                        base.Location = mScreenPiece.Location.SystemPoint;
                    if (mScreenPiece.Size != null)
                        base.Size = mScreenPiece.Size.SystemSize;
                }

                // These hooks let a change to only the size or only the location reach the base
                // fields without a full reload.
                mScreenPiece.Size.NodeValueChanged+=new NodeValueChangedHandler(UpdateSize);
                mScreenPiece.Location.NodeValueChanged += new NodeValueChangedHandler(UpdateLocation);
                mScreenPiece.TextColor.NodeValueChanged+=new NodeValueChangedHandler(RedrawRequired);
			}
		}

        /// <summary>
        /// Update the size with the object
        /// </summary>
        /// <param name="sender">object that called this event</param>
        /// <param name="e">information for determining what has changed</param>
		protected virtual void UpdateSize(object sender,NodeValueChangedArgs e)
		{
			// A picture whose size no longer matches is dropped, so the next Draw calls
			// RebuildImage at the current size.
			if(mImage!=null && mImage.Width!=this.Width)
				mImage=null;
			if(mImage!=null && mImage.Height!=this.Height)
				mImage=null;
			
			HasChanges=true;
			
			// The setters pass this, and UpdateLocals passes null. For them only the redraw flag
			// and the image check above are wanted, because the fields are already right.
			if(sender==this || e==null)// It's already updated or no arguement was passed
				return;
		
			// No node means the whole Size object changed, so both dimensions are copied.
			if(e.Node==null)// Everything has changed let's update our size
			{
				base.Size=mScreenPiece.Size.SystemSize;
				return;
			}
			// only a single node has changed figure out which one
			if(e.Node.Name=="CX")
				base.Width=mScreenPiece.Size.CX;
			else if(e.Node.Name=="CY")
				base.Height=mScreenPiece.Size.CY;
		}

        /// <summary>
        /// Update the location with the object
        /// </summary>
        /// <param name="sender">object that called this event</param>
        /// <param name="e">information for determining what has changed</param>
		protected virtual void UpdateLocation(object sender,NodeValueChangedArgs e)
		{
			// Same path as UpdateSize, but with no cached picture to check, since moving does not
			// change its size.
			HasChanges=true;
			
			if(sender==this || e==null)// It's already updated or no arguement was passed
				return;
		
			if(e.Node==null)// Everything has changed let's update our location
			{
				base.Location=mScreenPiece.Location.SystemPoint;
				return;
			}
			// only a single node has changed figure out which one
			if(e.Node.Name=="X")
				base.X=mScreenPiece.Location.X;
			else if(e.Node.Name=="Y")
				base.Y=mScreenPiece.Location.Y;
		}

        /// <summary>
        /// Updated SIDL object node changed values for locals.
        /// </summary>
        /// <param name="sender">object that called this event</param>
        /// <param name="e">information for determining what has changed</param>
        protected override void SIDLObjectNodeValueChanged(object sender,NodeValueChangedArgs e)
        {
            base.SIDLObjectNodeValueChanged (sender, e);
            UpdateLocals(e);

            // A handler is removed before it is added back, so repeated changes do not stack
            // copies of it. Removal matches any delegate with the same target and method. If the
            // piece now holds new Size, Location or TextColor objects, nothing is found to remove
            // and the new objects get hooked.
            mScreenPiece.Size.NodeValueChanged-=new NodeValueChangedHandler(UpdateSize);
            mScreenPiece.Location.NodeValueChanged-=new NodeValueChangedHandler(UpdateLocation);
            mScreenPiece.TextColor.NodeValueChanged-=new NodeValueChangedHandler(RedrawRequired);

            mScreenPiece.Size.NodeValueChanged+=new NodeValueChangedHandler(UpdateSize);
            mScreenPiece.Location.NodeValueChanged+=new NodeValueChangedHandler(UpdateLocation);
            mScreenPiece.TextColor.NodeValueChanged+=new NodeValueChangedHandler(RedrawRequired);
        }

        /// <summary>
        /// Copy the anchoring values of the screen piece into the locals
        /// </summary>
        /// <param name="e">information for determining what has changed</param>
        protected void UpdateLocals(NodeValueChangedArgs e)
        {
            // The flags are refreshed on every change, whatever node it names.
            AutoStretch = mScreenPiece.AutoStretch;
            TopAnchorToTop = mScreenPiece.TopAnchorToTop;
            BottomAnchorToTop = mScreenPiece.BottomAnchorToTop;
            LeftAnchorToLeft = mScreenPiece.LeftAnchorToLeft;
            RightAnchorToLeft = mScreenPiece.RightAnchorToLeft;
            // A full reload copies all four offsets and skips UpdateSize.
            if(e==null || e.Node==null)
            {
                TopAnchorOffset = mScreenPiece.TopAnchorOffset;
                BottomAnchorOffset = mScreenPiece.BottomAnchorOffset;
                LeftAnchorOffset = mScreenPiece.LeftAnchorOffset;
                RightAnchorOffset = mScreenPiece.RightAnchorOffset;
                return;
            }
            // Only a change named after an offset copies that one offset. Any other node name
            // returns here with nothing further done.
            if(e.Node.Name=="TopAnchorOffset")
                TopAnchorOffset = mScreenPiece.TopAnchorOffset;
            else if(e.Node.Name=="BottomAnchorOffset")
                BottomAnchorOffset = mScreenPiece.BottomAnchorOffset;
            else if(e.Node.Name=="LeftAnchorOffset")
                LeftAnchorOffset = mScreenPiece.LeftAnchorOffset;
            else if(e.Node.Name=="RightAnchorOffset")
                RightAnchorOffset = mScreenPiece.RightAnchorOffset;
            else
                return;

			// With null arguments this only marks the graphic and drops a mis-sized picture,
			// through the early return in UpdateSize.
			UpdateSize(null,null);
        }
        #region Properties

        /// <summary>
        /// The X position of the graphic
        /// </summary>
        public override int X
        {
            get
            {
                // Example with auto stretch, no left-to-left anchor, parent width 200 and
                // LeftAnchorOffset 50: X is 200 - 50 = 150.
                if(!AutoStretch)
                    return base.X;
                if(Parent==null)
                    throw new ApplicationException("Autostretch needs a valid parent to display this item");
                if(LeftAnchorToLeft)
                    return LeftAnchorOffset;
                return Parent.WindowBounds.Width - LeftAnchorOffset;
            }
            set
            {
                // RightAnchorOffset is worked out first, while Width still reads the old X and
                // offsets, so the graphic keeps its width. Example with both anchors on the right,
                // parent width 200, Width 40 and value 30: Right becomes 200-40-30 = 130 and Left
                // becomes 170, which read back as X 30 and Width 40.
                if(AutoStretch)
                {
                    if(Parent==null)
                        throw new ApplicationException("Autostretch needs a valid parent to display this item");
                    if(RightAnchorToLeft)
                        RightAnchorOffset=value + Width;
                    else
                        RightAnchorOffset = Parent.WindowBounds.Width - Width - value;
                    if(LeftAnchorToLeft)
                        LeftAnchorOffset = value;
                    else
                        LeftAnchorOffset = Parent.WindowBounds.Width - value;
                    // With Persist off, as during a resize drag, the offsets change only here and
                    // not in the SIDL object.
                    if(Persist)
                    {
                        mScreenPiece.LeftAnchorOffset = LeftAnchorOffset;
                        mScreenPiece.RightAnchorOffset = RightAnchorOffset;
                    }
                }
                else
                {
                    base.X=value;
                    if(Persist)
                        mScreenPiece.Location.X = value;
                }
            }
        }

        /// <summary>
        /// <see cref="IGraphic.Y"/>
        /// </summary>
        public override int Y
        {
            get
            {
                // Same rule as X, with the top anchor against the parent's height.
                if(!AutoStretch)
                    return base.Y;
                if(Parent==null)
                    throw new ApplicationException("Autostretch needs a valid parent to display this item");
                if(TopAnchorToTop)
                    return TopAnchorOffset;
                return Parent.WindowBounds.Height - TopAnchorOffset;
            }
            set
            {
                // BottomAnchorOffset comes first for the same reason as in X: Height must still
                // read the old Y, so the height is kept.
                if(AutoStretch)
                {
                    if(Parent==null)
                        throw new ApplicationException("Autostretch needs a valid parent to display this item");
                    if(BottomAnchorToTop)
                        BottomAnchorOffset=value + Height;
                    else
                        BottomAnchorOffset = Parent.WindowBounds.Height - Height - value;
                    if(TopAnchorToTop)
                        TopAnchorOffset = value;
                    else
                        TopAnchorOffset = Parent.WindowBounds.Height - value;
                    if(Persist)
                    {
                        mScreenPiece.TopAnchorOffset = TopAnchorOffset;
                        mScreenPiece.BottomAnchorOffset = BottomAnchorOffset;
                    }
                }
                else
                {
                    base.Y=value;
                    if(Persist)
                        mScreenPiece.Location.Y = value;
                }
            }
        }

        /// <summary>
        /// <see cref="IGraphic.Width"/>
        /// </summary>
        public override int Width
        {
            get
            {
                // Example with the right anchor to the left, RightAnchorOffset 150 and X 30: the
                // width is 120.
                if(!AutoStretch)
                    return base.Width;
                if(RightAnchorToLeft)
                    return RightAnchorOffset - X;
                if(Parent==null)
                    throw new ApplicationException("Autostretch needs a valid parent to display this item");
                return Parent.WindowBounds.Width - RightAnchorOffset - X;
            }
            set
            {
                // X is kept and only the right edge moves to X + value, or to its distance from
                // the parent's right edge.
                if(AutoStretch)
                {
                    if(Parent==null)
                        throw new ApplicationException("Autostretch needs a valid parent to display this item");
                    if(RightAnchorToLeft)
                        RightAnchorOffset=value + X;
                    else
                        RightAnchorOffset = Parent.WindowBounds.Width - X - value;
                    if(Persist)
                        mScreenPiece.RightAnchorOffset = RightAnchorOffset;
                }
                else if(Persist)
                    mScreenPiece.Size.CX = value;
                else
                    base.Width=value;
                // Marks the graphic for redrawing and drops a picture of the old size. Because the
                // sender is this, it returns before copying anything.
                UpdateSize(this,null);
            }
        }

        /// <summary>
        /// <see cref="IGraphic.Height"/>
        /// </summary>
        public override int Height
        {
            get
            {
				if(!AutoStretch)
					return base.Height;
				if(BottomAnchorToTop)
					return BottomAnchorOffset - Y;
                if(Parent==null)
                    throw new ApplicationException("Autostretch needs a valid parent to display this item");
                return Parent.WindowBounds.Height - BottomAnchorOffset - Y;
            }
            set
            {
                if(AutoStretch)
                {
                    if(Parent==null)
                        throw new ApplicationException("Autostretch needs a valid parent to display this item");
                    if(BottomAnchorToTop)
                        BottomAnchorOffset=value + Y;
                    else
                        BottomAnchorOffset = Parent.WindowBounds.Height - Y - value;
                    if(Persist)
                        mScreenPiece.BottomAnchorOffset = BottomAnchorOffset;
                }
                else if(Persist)
                    mScreenPiece.Size.CY = value;
                else
                    base.Height=value;
                UpdateSize(this,null);
            }
        }

        /// <summary>
        /// Get the Size of the graphic overall.
        /// </summary>
        public override Size Size
        {
            get
            {
                // Built from the overridden Width and Height, so auto stretch applies.
                return new Size(Width,Height);
            }
            set
            {
                Width=value.Width;
                Height=value.Height;
            }
        }

        /// <summary>
        /// <see cref="IGraphic.Location"/> 
        /// </summary>
        public override Point Location
        {
            get
            {
                return new Point(X,Y);
            }
            // Goes through the X and Y setters, so anchors and Persist apply to a move as well.
            set
            {
                X=value.X;
                Y=value.Y;
            }
        }

        /// <summary>
        /// <see cref="IGraphic.Bounds"/>
        /// </summary>
        public override Rectangle Bounds
        {
            get
            {
                return new Rectangle(X,Y,Width,Height);
            }
            set
            {
                // X and Y are set before the width and height, so the right and bottom edges are
                // worked out from the new position.
                X=value.X;
                Y=value.Y;
                Width=value.Width;
                Height=value.Height;
            }
        }

        /// <summary>
        /// <see cref="IGraphic.IsAnimated"/>
        /// </summary>
        public override bool IsAnimated
        {
            // Screen pieces never report animation, and the setter discards its value.
            get
            {
                return false;
            }
            set
            {}
        }
        #endregion Properties

		/// <summary>
		/// <see cref="IGraphic.Draw"/>
		/// </summary>
		public override void Draw(Graphics g)
		{
			
			if (!Visible)
				return;
			
			// RebuildImage gives a blank bitmap of at least 1×1, so a graphic with no picture yet
			// still draws, as an empty area.
			if(mImage==null)
				RebuildImage();
			
			// The picture is stretched to the current bounds, even if their size has changed since
			// it was made.
			g.DrawImage(mImage,X,Y,Width,Height);
			
			HasChanges=false;
		}
	}
}
