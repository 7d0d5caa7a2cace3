/*
 * Computes where the pieces of skinned UI templates sit and how large they are, draws text with
 * fixed size presets, and keeps a template's animated graphics in a typed list. The static
 * TemplateCalc methods take a bounding rectangle and write positions and sizes straight into the
 * template's piece graphics. WindowCalculate lays out the border frame first, derives the content
 * and titlebar rectangles from the border's inner window, then lays out the titlebar frame inside
 * its rectangle. AnimArray remembers whether any added graphic animates and refuses removal and
 * insertion, so only Clear resets it. TemplateBase holds a template, bounds, control and
 * AnimArray, and its animation and loaded checks report false while no template is set.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Imaging;

using SIDL;
using ArrayList=System.Collections.ArrayList;

namespace BELTATRA.Glyphs
{
	public class TemplateCalc
	{
		/// <summary>
		/// Reads every piece's size first, then positions the four corners, the four side pieces
		/// next to each corner, the four stretched edges and the middle. A missing piece counts as
		/// zero size, so its neighbours close up over its space.
		/// </summary>
		public static void FrameCalculate(
			FrameTemplate	ft, Rectangle bounds) 
		{
			Rectangle bottom, bottomLeft, bottomRight;
			Rectangle left, leftBottom, leftTop;
			Rectangle middle;
			Rectangle right, rightBottom, rightTop;
			Rectangle top, topLeft, topRight;


			// Multiplies each overlap when widening or lengthening an edge, so that the far end of
			// the edge stays where it would be without overlap.
			int pieceOverlap = 1;

			// An empty rectangle has zero width and height, so an absent piece adds nothing to the
			// offsets below.
			Rectangle null_bounds = Rectangle.Empty;
			bottom = bottomLeft = bottomRight = null_bounds;
			left = leftBottom = leftTop = null_bounds;
			middle = null_bounds;
			right = rightBottom = rightTop = null_bounds;
			top = topLeft = topRight = null_bounds;

			if(ft.Bottom != null)
				bottom	= ft.Bottom.Bounds;
			if(ft.BottomLeft != null)
				bottomLeft	= ft.BottomLeft.Bounds;
			if(ft.BottomRight != null)
				bottomRight	= ft.BottomRight.Bounds;
			if(ft.Left != null)
				left		= ft.Left.Bounds;
			if(ft.LeftBottom != null)
				leftBottom	= ft.LeftBottom.Bounds;
			if(ft.LeftTop != null)
				leftTop		= ft.LeftTop.Bounds;
			if(ft.Middle != null)
				middle		= ft.Middle.Bounds;
			if(ft.Right != null)
				right		= ft.Right.Bounds;
			if(ft.RightBottom != null)
				rightBottom	= ft.RightBottom.Bounds;
			if(ft.RightTop != null)
				rightTop	= ft.RightTop.Bounds;
			if(ft.Top != null)
				top			= ft.Top.Bounds;
			if(ft.TopLeft != null)
				topLeft		= ft.TopLeft.Bounds;
			if(ft.TopRight != null)
				topRight	= ft.TopRight.Bounds;

			// The inner window uses the edge pieces, not the corners. For example, bounds
			// (0,0,200,100) with left and right 4 wide and top and bottom 6 high gives
			// (4,6,192,88).
			Rectangle window	= Rectangle.Empty;

			window.X	= bounds.X	
				+ left.Width;
			window.Y	= bounds.Y	
				+ top.Height	;
			window.Width	= bounds.Width
				- right.Width 
				- left.Width;
			window.Height	= bounds.Height
				- top.Height - bottom.Height;

			ft.WindowBounds	= window;

			// Each corner is pinned to its corner of bounds, using its own width and height.
			if(ft.BottomLeft != null) {
				ft.BottomLeft.X	= bounds.X;
				ft.BottomLeft.Y	= bounds.Y + 
					(bounds.Height - ft.BottomLeft.Height);
			}
			if(ft.TopLeft != null) {
				ft.TopLeft.X	= bounds.X;
				ft.TopLeft.Y	= bounds.Y;
			}
			// LeftTop starts directly below the TopLeft corner. LeftBottom ends directly above
			// BottomLeft.
			if(ft.LeftTop != null) {
				ft.LeftTop.X	= bounds.X;
				ft.LeftTop.Y	= bounds.Y	+ topLeft.Height;
			}
			if(ft.RightTop != null) {
				ft.RightTop.X	= bounds.X + (bounds.Width - ft.RightTop.Width);
				ft.RightTop.Y	= bounds.Y + topRight.Height;
			}
			if(ft.LeftBottom != null) {
				ft.LeftBottom.X	= bounds.X;
				ft.LeftBottom.Y	= bounds.Y + bounds.Height
                    - bottomLeft.Height
                    - ft.LeftBottom.Height;
			}
			if(ft.TopRight != null) {
				ft.TopRight.X	= bounds.X + (bounds.Width - ft.TopRight.Width);
				ft.TopRight.Y	= bounds.Y;
			}
			if(ft.RightBottom != null) {
				ft.RightBottom.X	= bounds.X + (bounds.Width - ft.RightBottom.Width);
				ft.RightBottom.Y	= bounds.Y + (bounds.Height - bottomRight.Height
                    - ft.RightBottom.Height);
			}
			if(ft.BottomRight != null) {
				ft.BottomRight.X	= bounds.X + (bounds.Width - ft.BottomRight.Width);
				ft.BottomRight.Y	= bounds.Y + (bounds.Height - ft.BottomRight.Height);
			}

			// Top starts OverlapTop pixels under the left corner and ends flush with TopRight.
			// With bounds X 0 and width 200, corners 10 wide and OverlapTop 2, this gives X 8 and
			// width 182, which ends at 190.
			if(ft.Top != null) {
				ft.Top.Y = bounds.Y;
				ft.Top.X = 
					bounds.X 
					+ topLeft.Width
					- ft.OverlapTop;

				ft.Top.Width	= bounds.Width - 
					(topLeft.Width
					+ topRight.Width)
					+ (ft.OverlapTop * pieceOverlap);
			}

			// Right starts below both RightTop and TopRight, pulled up by OverlapRight, and its
			// height stops short of RightBottom and BottomRight. With Y 0, height 100, 5 and 10
			// above, 5 and 10 below and overlap 2, this gives Y 13 and height 70.
			if(ft.Right != null) {
				ft.Right.X	= bounds.X	+ bounds.Width	- ft.Right.Width;
				ft.Right.Y	= bounds.Y
					+ rightTop.Height
					+ topRight.Height
					- ft.OverlapRight;

				ft.Right.Height	
					= bounds.Y + bounds.Height		-
					(ft.Right.Y	+ rightBottom.Height
                        + bottomRight.Height) 
                    - ft.OverlapRight * pieceOverlap;
			}

			if(ft.Left != null) {
				ft.Left.X = bounds.X;
				ft.Left.Y =  bounds.Y
					+ leftTop.Height	
                    + topLeft.Height
					- ft.OverlapLeft;

				ft.Left.Height	
					= bounds.Y				+ bounds.Height		-
					(ft.Left.Y  + leftBottom.Height	+ bottomLeft.Height)
					- ft.OverlapLeft * pieceOverlap;
			}

			// Only X, Y and Width are set here, so Middle keeps its own height.
			if(ft.Middle != null) {
				ft.Middle.X	= left.Width	+ bounds.X;
				ft.Middle.Y	= top.Height	+ bounds.Y;

				ft.Middle.Width		= bounds.Width	
					- left.Width	- right.Width;
			}

			if(ft.Bottom != null) {
				ft.Bottom.X	= bounds.X + bottomLeft.Width
					- ft.OverlapBottom;
				ft.Bottom.Y	= bounds.Y		+ bounds.Height	
					- ft.Bottom.Height;

				ft.Bottom.Width		= bounds.Width
					- bottomLeft.Width	- bottomRight.Width
					+ ft.OverlapBottom * pieceOverlap;
			}
		}


		/// <summary>
		/// The border always takes the full bounds. The close and minimize boxes get X and Y
		/// measured from 0, not from bounds.X, and the new position is written onto their Normal
		/// graphic.
		/// </summary>
		public static void WindowCalculate(
			WindowTemplate wt, Rectangle bounds) 
		{

			FrameCalculate(wt.Border, bounds);

			// calculate window based on borders and titlebar

			Rectangle window;
			Rectangle titlebarRect;

			if(wt.MyStyles.Border)
				window = wt.Border.WindowBounds;
			else
				window = bounds;

			// The titlebar is the top strip of the border's inner window, as high as the
			// titlebar's middle piece. The content window moves down and shrinks by that height.
			if(wt.MyStyles.Titlebar) {
				titlebarRect = wt.Border.WindowBounds;

                titlebarRect.Height = wt.Titlebar.Middle.Height;

				window.Y = titlebarRect.Height + titlebarRect.Y;
				window.Height -= titlebarRect.Height;
			}
			else
				titlebarRect = bounds;
			
			if(wt.MyStyles.Closebox) {
				Ui2DAnimationGraphic close;
				close = wt.CloseBox.Normal;

				close.X = bounds.Width 
					- (wt.Border.Right.Width 
					+ wt.Titlebar.Right.Width
					+ close.Width /2);

				// This centres the box vertically in the titlebar below the border. With border
				// top 6, middle height 20 and box height 12, Y is 6 + 4 = 10.
				close.Y = wt.Border.Top.Height 
					+ (wt.Titlebar.Middle.Height - 
					wt.CloseBox.NormalHeight) /2;
			}

			if(wt.MyStyles.Minimizebox) {
				Ui2DAnimationGraphic minimize;
				minimize = wt.MinimizeBox.Normal;

				minimize.X = wt.Border.Left.Width 
					+ wt.Titlebar.Left.Width
					- minimize.Width /2;

				minimize.Y = wt.Border.Top.Height 
					+ (wt.Titlebar.Middle.Height - 
					wt.MinimizeBox.NormalHeight) /2;
			}

			wt.WindowBounds = window;
			wt.TitlebarRect = titlebarRect;
			
			// This runs last, so the titlebar frame is laid out in the TitlebarRect that was just
			// stored.
			FrameCalculate(wt.Titlebar, titlebarRect);
		}

		/// <summary>
		/// Lays pieces left to right from the gauge offset: left cap, then background, fill and
		/// lines starting after the cap, then the right cap after the fill's full width. With
		/// offset X 5, cap 8 and fill 100, the fill starts at X 13 and the right cap at X 113.
		/// </summary>
		public static void GaugeCalculate(GaugeTemplate gt,
			Rectangle bounds) {




			if( ! gt.IsLoaded )
				return;

			Gauge gauge = (Gauge) gt.Control; 

			int endCapLeftWidth = 0;
			int fillWidth = 0;

			System.Drawing.Color fillTint = gauge.FillTint.Color;
            System.Drawing.Color linesFillTint = gauge.LinesFillTint.Color;

			if(gt.Fill != null)
				fillWidth = gt.Fill.Width;
			
			if(gt.EndCapLeft != null) {
				gt.EndCapLeft.X = gauge.GaugeOffsetX;
				gt.EndCapLeft.Y = gauge.GaugeOffsetY;
				endCapLeftWidth = gt.EndCapLeft.Width;
			}

			if(gt.EndCapRight != null) {
				gt.EndCapRight.X = fillWidth 
					+ endCapLeftWidth 
					+ gauge.GaugeOffsetX;
				gt.EndCapRight.Y = gauge.GaugeOffsetY;
				int endCapRightWidth = gt.EndCapRight.Width;
			}

			if(gt.Background != null) {
				gt.Background.X = gauge.GaugeOffsetX + endCapLeftWidth;
				gt.Background.Y = gauge.GaugeOffsetY;
			}
			if(gt.Fill != null) {
				gt.Fill.X = gauge.GaugeOffsetX + endCapLeftWidth;
				gt.Fill.Y = gauge.GaugeOffsetY;

                // A new ColorMatrix is the identity. Scaling its diagonal multiplies each channel
                // by tint/255, so white pixels take the tint colour and alpha is scaled by the
                // tint's alpha. For example, R 255 gives 1.0 and G 128 gives about 0.502.
                ColorMatrix cm = new ColorMatrix();
                cm.Matrix00 = (float)fillTint.R / 255.0f;
                cm.Matrix11 = (float)fillTint.G / 255.0f;
                cm.Matrix22 = (float)fillTint.B / 255.0f;
                cm.Matrix33 = (float)fillTint.A / 255.0f;
                gt.Fill.ColorMatrix = cm;
			}

			if(gt.LinesFill != null) {
				gt.LinesFill.X = gauge.GaugeOffsetX + endCapLeftWidth;
				gt.LinesFill.Y = gauge.GaugeOffsetY;

                ColorMatrix cm = new ColorMatrix();
                cm.Matrix00 = (float)linesFillTint.R / 255.0f;
                cm.Matrix11 = (float)linesFillTint.G / 255.0f;
                cm.Matrix22 = (float)linesFillTint.B / 255.0f;
                cm.Matrix33 = (float)linesFillTint.A / 255.0f;
                gt.LinesFill.ColorMatrix = cm;


			}
			if(gt.Lines != null) {
				gt.Lines.X = gauge.GaugeOffsetX + endCapLeftWidth;
				gt.Lines.Y = gauge.GaugeOffsetY;
            }
        }

		/// <summary>
		/// The background stretches to the full width, and every piece is centred vertically. For
		/// bounds (0,0,100,20) and background height 8, the background Y is 6.
		/// </summary>
		public static void SliderCalculate(SliderTemplate st, 
			Rectangle bounds) {

			int max = 0;
			if(st.Background != null) {
				st.Background.Width = bounds.Width;
				
				st.Background.X = bounds.X;
					
				st.Background.Y = bounds.Y 
					+ (bounds.Height
					- st.Background.Height) / 2;

				max = st.Background.Height;
			}

			if(st.EndCapLeft != null) {
				st.EndCapLeft.X = bounds.X;

				st.EndCapLeft.Y = bounds.Y 
					+ (bounds.Height
					- st.EndCapLeft.Height) / 2;

			}

			if(st.EndCapRight != null) {
				st.EndCapRight.X = bounds.X + bounds.Width
					- st.EndCapRight.Width;

				st.EndCapRight.Y = bounds.Y 
					+ (bounds.Height
					- st.EndCapRight.Height) / 2;
			}


			if(st.Thumb != null) {

				// The thumb starts at the horizontal midpoint. It is offset vertically by the
				// background height, or by half the bounds height if there is no background.
				ButtonCalculate(st.Thumb, new Rectangle(	
					bounds.X + bounds.Width/2,
					
					bounds.Y + (bounds.Height -max) / 2,
					
					st.Thumb.NormalWidth,
					st.Thumb.NormalHeight));


		
			}
		}

		/// <summary>
		/// Empty bounds leave every graphic unchanged. The state graphics cover the full bounds,
		/// and all four decals share one rectangle.
		/// </summary>
		public static void ButtonCalculate(ButtonTemplate bt, Rectangle bounds) {

			if(bounds.IsEmpty)
				return;

			// Without a control, the decals get an empty rectangle at 0,0 of zero size. With one,
			// the rectangle comes from the button's DecalOffset and DecalSize.
			Rectangle r = new Rectangle();

			if(bt.Control != null) {

                r = new Rectangle(((SIDL.Button)bt.Control).DecalOffset.SystemPoint, ((SIDL.Button)bt.Control).DecalSize.SystemSize);
			}

			if(bt.Normal != null) {
				bt.Normal.Bounds = bounds;
			}
			if(bt.Disabled != null) {
				bt.Disabled.Bounds = bounds;
			}
			if(bt.Flyby != null) {
				bt.Flyby.Bounds	 = bounds;
			}
			if(bt.Pressed != null) {
				bt.Pressed.Bounds = bounds;
			}
			if(bt.PressedDecal != null) {
				bt.PressedDecal.Bounds	= r;
			}
			if(bt.DisabledDecal != null) {
				bt.DisabledDecal.Bounds	= r;
			}
			if(bt.FlybyDecal != null) {
				bt.FlybyDecal.Bounds = r;
			}
			if(bt.NormalDecal != null) {
				bt.NormalDecal.Bounds = r;
			}
		}

		/// <summary>
		/// Both the background and the holder cover the same bounds.
		/// </summary>
		public static void SpellGemCalculate(SpellGemTemplate st, Rectangle bounds) {

			if(st.Background != null) {
				st.Background.Bounds = bounds;
			}

			if(st.Holder != null) {
				st.Holder.Bounds	= bounds;
			}
		}

	}

	public class TemplateImagers 
	{

		/// <summary>
		/// Forwards to the full overload with vertical centring off.
		/// </summary>
		public static void DrawString(Graphics g,Rectangle bounds,bool alignRight,bool noWrap,
			bool alignCenter, int fontSize, System.Drawing.Color textColor, string theText, int EQType)
		{

			DrawString(g, bounds, alignRight, noWrap, alignCenter, fontSize, textColor, theText, false, EQType);

		}

		/// <summary>
		/// The fontSize presets run from 1 to 6. Any other value keeps the defaults, which match
		/// preset 1. Presets 2 and 6 switch to the typographic format, and presets 5 and 6 are
		/// bold.
		/// </summary>
		public static void DrawString(Graphics g,Rectangle bounds,bool alignRight,bool noWrap,
						bool alignCenter,int fontSize,System.Drawing.Color textColor,string theText, bool centerLine, int EQType)
		{
			StringFormat strFormat = new StringFormat(StringFormat.GenericDefault);
			int size = 9;
			int xOffset = -1;
			int yOffset = 0;
			bool bold = false;

			switch (fontSize)
			{
				case 1:
					size=9;  xOffset = -1; yOffset = 0; break;
				case 2:
					size=11; xOffset = 0; strFormat = new StringFormat(StringFormat.GenericTypographic); break;
				case 3:
					size=12; xOffset = 0; break;
				case 4:
					size=13; xOffset = -2; break;
				case 5:
					size=16; xOffset = -2; bold = true; break;
				case 6:
					size=20; xOffset = 0; bold = true; strFormat = new StringFormat(StringFormat.GenericTypographic); break;
			}


			// Near is the default, and the checks below override it. Centre alignment wins over
			// right alignment when both are set.
			strFormat.Alignment = StringAlignment.Near;
			strFormat.Trimming = StringTrimming.Character;

			if(centerLine)
				strFormat.LineAlignment = StringAlignment.Center;
			else
				strFormat.LineAlignment = StringAlignment.Near;

			strFormat.FormatFlags = StringFormatFlags.NoClip;

			if(noWrap)
				strFormat.FormatFlags |= StringFormatFlags.NoWrap;
			
			if(alignCenter)
				strFormat.Alignment = StringAlignment.Center;
			else if(alignRight)
				strFormat.Alignment = StringAlignment.Far;
			
			if(theText == null)
				theText = String.Empty;

			// Empty text is replaced by a placeholder only when EQType is 0 or more. For example,
			// 3 shows "[3 EQType]", while a negative value leaves the text empty.
			if(theText == String.Empty & EQType >= 0)
				theText = "[" + EQType.ToString() + " EQType]";

			FontStyle style;
			if(bold)
				style = FontStyle.Bold;
			else
				style = FontStyle.Regular;


			// GraphicsUnit.Pixel makes size a pixel height, not points. The using blocks dispose
			// the font and brush after drawing.
			using (Font f = new Font("Arial", size, style, GraphicsUnit.Pixel))
			using (SolidBrush textBrush = new SolidBrush(textColor)) {
				// These settings are written to the caller's Graphics and stay after the call.
				g.SmoothingMode		= System.Drawing.Drawing2D.SmoothingMode.Default;
				g.TextRenderingHint	= System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
			
				// The layout rectangle is shifted by the preset's offsets and widened by one
				// pixel. For preset 4, X moves left by 2.
				g.DrawString(theText, f, textBrush,new RectangleF(bounds.X + xOffset,bounds.Y + yOffset,bounds.Width + 1,bounds.Height), strFormat);
			}
			strFormat.Dispose();
		}

	}


	/// <summary>
	/// An ArrayList of Ui2DAnimationGraphic whose animated flag becomes true once any animated
	/// graphic is added through the typed Add.
	/// </summary>
	public class AnimArray : ArrayList {
		private bool isAnimated = false;

		public AnimArray() : base() {}

		public AnimArray(ICollection ic) : base(ic) {}

		public AnimArray(int i) : base(i) {}

		public bool IsAnimated {
			get { return isAnimated; }
		}

		public void StopAnimation() {
			foreach(Ui2DAnimationGraphic a in this)
				a.StopAnimation();
		}

		/// <summary>
		/// Every element is checked without stopping early, so each graphic advances its animation.
		/// The method returns true if any of them reports a change.
		/// </summary>
		public bool CheckAnimation() {
			bool changes = false;
			foreach(Ui2DAnimationGraphic a in this) {
				if(a.CheckAnimation())
					changes = true;
			}
			return changes;
		}

		public new Ui2DAnimationGraphic this[int index]{
			get{
				return (Ui2DAnimationGraphic) base[index];
			}
			set{
				base[index] = value;
			}
		} 

		/// <summary>
		/// Null is not stored and returns -1.
		/// </summary>
		public int Add (Ui2DAnimationGraphic value) {

			if(value == null)
				return -1;

			if(value.IsAnimated) isAnimated = true;
			return base.Add(value);
		}

		/// <summary>
		/// Clear is the only member that resets the animated flag.
		/// </summary>
		public override void Clear() {
			base.Clear();
			isAnimated = false;
		}

		/// <summary>
		/// Untyped Add, removal and insertion all throw, so new items must go through the typed
		/// Add.
		/// </summary>
		public override int Add(object value) {
			throw new ApplicationException("Shouldn't be adding object to AnimArray");
		}

		public override void Remove(object obj) {
			throw new ApplicationException("Shouldn't be removing object from AnimArray");
		}

		public override void RemoveAt(int index) {
			throw new ApplicationException("Shouldn't be removing object from AnimArray");
		}
		
		public override void RemoveRange(int index, int count) {
			throw new ApplicationException("Shouldn't be removing object from AnimArray");
		}

		public override void Insert(int index, object value) {
			throw new ApplicationException("Shouldn't be inserting object to AnimArray");
		}
	}


	/// <summary>
	/// A template's base state: the SIDL class, the layout bounds, the control and its animated
	/// graphics.
	/// </summary>
	public class TemplateBase {

		protected SIDL.Class		mTemplate;
		protected Rectangle Bounds;
		private Rectangle mWindowBounds;

		protected SIDL.Control	mControl;

		protected AnimArray		Animations = new AnimArray();

		public TemplateBase	() {
			mTemplate	= null;
		}

		public TemplateBase
			(SIDL.Class aTemplate) {
				mTemplate = aTemplate;
			}

		public TemplateBase(SIDL.Class aTemplate, 
			Rectangle bounds, SIDL.Control control) : this(aTemplate) {
				Bounds	= bounds;
				mControl = control;
			}

		public SIDL.Control Control {
			set { mControl = value; }
			get { return mControl; }
		}

		/// <summary>
		/// Returns true only when a template is set, some graphic animates, and at least one of
		/// them reports a change.
		/// </summary>
		public virtual bool CheckAnimation() {
			if(mTemplate == null)
				return false;

			if(Animations.IsAnimated && Animations.CheckAnimation())
				return true;

			return false;
		}

		public virtual bool IsAnimated {
			get{
				if(mTemplate == null)
					return false;

				return Animations.IsAnimated;
			}
		}

		public virtual void StopAnimation() {
			if(mTemplate == null)
				return;

			Animations.StopAnimation();
		}

		/// <summary>
		/// Loaded means a template is set and at least one graphic has been added.
		/// </summary>
		public virtual bool IsLoaded {
			get {
				if(mTemplate != null && (Animations.Count > 0))
					return true;

				return false;
			}
		}

		public SIDL.Class Template {
			get {return mTemplate;}
		}

		/// <summary>
		/// The base version only stores the bounds.
		/// </summary>
		public virtual void Recalculate(Rectangle bounds)  {
			Bounds = bounds;
		}

		public virtual void Draw(Graphics g)  {}

		public Rectangle WindowBounds {
			get { return mWindowBounds; }
			set { mWindowBounds = value; }
		}
	}


}
