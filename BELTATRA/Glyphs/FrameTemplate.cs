/*
 * Turns a frame description into up to thirteen animated pieces, twelve edge and corner segments
 * plus a middle, and draws them. The constructor builds a graphic for each piece the description
 * has and registers all thirteen slots with the base Animations list. It then lays them out with
 * TemplateCalc.FrameCalculate, and Recalculate repeats that after the base takes new bounds. The
 * instance Draw and the static DrawFrame paint the pieces in the same fixed order, each later
 * piece over the earlier ones. The Overlap properties read and write straight through to the
 * description object this template shares with its creator.
 */
using SIDL;
using System.Drawing;

namespace BELTATRA.Glyphs
{
	/// <summary>
	/// Distinct from SIDL.FrameTemplate, which is the description it wraps; the full name is needed
	/// wherever both are meant.
	/// </summary>
	public class FrameTemplate : TemplateBase
	{
		/// <summary>
		/// Held by reference, so writes through the Overlap setters change the description itself,
		/// and every template built from it sees the change.
		/// </summary>
		private SIDL.FrameTemplate mFDT = null;

		private Ui2DAnimationGraphic mTopLeft;
		private Ui2DAnimationGraphic mTop;
		private Ui2DAnimationGraphic mTopRight;
		private Ui2DAnimationGraphic mRightTop;
		private Ui2DAnimationGraphic mRight;
		private Ui2DAnimationGraphic mRightBottom;
		private Ui2DAnimationGraphic mBottomRight;
		private Ui2DAnimationGraphic mBottom;
		private Ui2DAnimationGraphic mBottomLeft;
		private Ui2DAnimationGraphic mLeftTop;
		private Ui2DAnimationGraphic mLeft;
		private Ui2DAnimationGraphic mLeftBottom;
		private Ui2DAnimationGraphic mMiddle;

		/// <summary>
		/// Leaves the description and every piece null; ScrollbarTemplate starts with one of these
		/// as its thumb.
		/// </summary>
		public FrameTemplate()
		{ }

		/// <summary>
		/// Uses an empty 0x0 rectangle, so the first layout runs against zero size until
		/// Recalculate supplies real bounds.
		/// </summary>
		public FrameTemplate(SIDL.FrameTemplate fdt)
			:this(fdt, new Rectangle())
		{ }

		public FrameTemplate(SIDL.FrameTemplate fdt, Rectangle bounds)
			:base(fdt, bounds, null)
		{
			mFDT = fdt;

			// A piece is built only when the description provides its image.
			if (fdt.TopLeft != null)
				mTopLeft = new Ui2DAnimationGraphic(fdt.TopLeft);
			if (fdt.Top != null)
				mTop = new Ui2DAnimationGraphic(fdt.Top);
			if (fdt.TopRight != null)
				mTopRight = new Ui2DAnimationGraphic(fdt.TopRight);
			if (fdt.RightTop != null)
				mRightTop = new Ui2DAnimationGraphic(fdt.RightTop);
			if (fdt.Right != null)
				mRight = new Ui2DAnimationGraphic(fdt.Right);
			if (fdt.RightBottom != null)
				mRightBottom = new Ui2DAnimationGraphic(fdt.RightBottom);
			if (fdt.BottomRight != null)
				mBottomRight = new Ui2DAnimationGraphic(fdt.BottomRight);
			if (fdt.Bottom != null)
				mBottom = new Ui2DAnimationGraphic(fdt.Bottom);
			if (fdt.BottomLeft != null)
				mBottomLeft = new Ui2DAnimationGraphic(fdt.BottomLeft);
			if (fdt.LeftTop != null)
				mLeftTop = new Ui2DAnimationGraphic(fdt.LeftTop);
			if (fdt.Left != null)
				mLeft = new Ui2DAnimationGraphic(fdt.Left);
			if (fdt.LeftBottom != null)
				mLeftBottom = new Ui2DAnimationGraphic(fdt.LeftBottom);
			if (fdt.Middle != null)
				mMiddle = new Ui2DAnimationGraphic(fdt.Middle);

			// Registers the thirteen slots in the base Animations list in declaration order.
			this.Animations.Add(mTopLeft);
			this.Animations.Add(mTop);
			this.Animations.Add(mTopRight);
			this.Animations.Add(mRightTop);
			this.Animations.Add(mRight);
			this.Animations.Add(mRightBottom);
			this.Animations.Add(mBottomRight);
			this.Animations.Add(mBottom);
			this.Animations.Add(mBottomLeft);
			this.Animations.Add(mLeftTop);
			this.Animations.Add(mLeft);
			this.Animations.Add(mLeftBottom);
			this.Animations.Add(mMiddle);

			// Runs after the pieces exist, since the layout places them.
			TemplateCalc.FrameCalculate(this, Bounds);
		}

		/// <summary>
		/// Paint order is bottom pieces, then the side ends, then the top corners, then Left and
		/// Right, then Middle, and finally Top. So Middle covers the sides where they overlap, and
		/// Top covers everything. Keep this order in step with the instance Draw.
		/// </summary>
		public static void DrawFrame(Graphics g, FrameTemplate ft)
		{
			if (ft.BottomRight != null)
				ft.BottomRight.Draw(g);
			if (ft.BottomLeft != null)
				ft.BottomLeft.Draw(g);
			if (ft.Bottom != null)
				ft.Bottom.Draw(g);
			if (ft.LeftTop != null)
				ft.LeftTop.Draw(g);
			if (ft.RightTop != null)
				ft.RightTop.Draw(g);
			if (ft.LeftBottom != null)
				ft.LeftBottom.Draw(g);
			if (ft.RightBottom != null)
				ft.RightBottom.Draw(g);
			if (ft.TopLeft != null)
				ft.TopLeft.Draw(g);
			if (ft.TopRight != null)
				ft.TopRight.Draw(g);
			if (ft.Left != null)
				ft.Left.Draw(g);
			if (ft.Right != null)
				ft.Right.Draw(g);
			if (ft.Middle != null)
				ft.Middle.Draw(g);
			if (ft.Top != null)
				ft.Top.Draw(g);
		}

		/// <summary>
		/// Same order as DrawFrame; changing one without the other makes the two paint differently.
		/// </summary>
		public override void Draw(Graphics g)
		{
			if (BottomRight != null)
				BottomRight.Draw(g);
			if (BottomLeft != null)
				BottomLeft.Draw(g);
			if (Bottom != null)
				Bottom.Draw(g);
			if (LeftTop != null)
				LeftTop.Draw(g);
			if (RightTop != null)
				RightTop.Draw(g);
			if (LeftBottom != null)
				LeftBottom.Draw(g);
			if (RightBottom != null)
				RightBottom.Draw(g);
			if (TopLeft != null)
				TopLeft.Draw(g);
			if (TopRight != null)
				TopRight.Draw(g);
			if (Left != null)
				Left.Draw(g);
			if (Right != null)
				Right.Draw(g);
			if (Middle != null)
				Middle.Draw(g);
			if (Top != null)
				Top.Draw(g);
		}

		/// <summary>
		/// Gives callers the shared description itself.
		/// </summary>
		public SIDL.FrameTemplate FT
		{
			get { return mFDT; }
		}

		/// <summary>
		/// Writes the description directly; the setter does not rerun FrameCalculate.
		/// </summary>
		public int OverlapBottom
		{
			get { return mFDT.OverlapBottom; }
			set { mFDT.OverlapBottom = value; }
		}

		public int OverlapRight
		{
			get { return mFDT.OverlapRight; }
			set { mFDT.OverlapRight = value; }
		}

		public int OverlapTop
		{
			get { return mFDT.OverlapTop; }
			set { mFDT.OverlapTop = value; }
		}

		public int OverlapLeft
		{
			get { return mFDT.OverlapLeft; }
			set { mFDT.OverlapLeft = value; }
		}

		public Ui2DAnimationGraphic Middle
		{
			get { return mMiddle; }
			set { mMiddle = value; }
		}

		public Ui2DAnimationGraphic LeftBottom
		{
			get { return mLeftBottom; }
			set { mLeftBottom = value; }
		}

		public Ui2DAnimationGraphic Left
		{
			get { return mLeft; }
			set { mLeft = value; }
		}

		public Ui2DAnimationGraphic LeftTop
		{
			get { return mLeftTop; }
			set { mLeftTop = value; }
		}

		public Ui2DAnimationGraphic BottomLeft
		{
			get { return mBottomLeft; }
			set { mBottomLeft = value; }
		}

		public Ui2DAnimationGraphic Bottom
		{
			get { return mBottom; }
			set { mBottom = value; }
		}

		public Ui2DAnimationGraphic BottomRight
		{
			get { return mBottomRight; }
			set { mBottomRight = value; }
		}

		public Ui2DAnimationGraphic RightBottom
		{
			get { return mRightBottom; }
			set { mRightBottom = value; }
		}

		public Ui2DAnimationGraphic Right
		{
			get { return mRight; }
			set { mRight = value; }
		}

		public Ui2DAnimationGraphic RightTop
		{
			get { return mRightTop; }
			set { mRightTop = value; }
		}

		public Ui2DAnimationGraphic TopRight
		{
			get { return mTopRight; }
			set { mTopRight = value; }
		}

		public Ui2DAnimationGraphic Top
		{
			get { return mTop; }
			set { mTop = value; }
		}

		public Ui2DAnimationGraphic TopLeft
		{
			get { return mTopLeft; }
			set { mTopLeft = value; }
		}

		public override void Recalculate(Rectangle bounds)
		{
			// The base takes the new bounds before the layout is redone.
			base.Recalculate(bounds);

			TemplateCalc.FrameCalculate(this, bounds);
		}
	}
} // namespace BELTATRA.Glyphs
