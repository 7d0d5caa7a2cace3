/*
 * Builds up to six animated layers for a gauge from its description: two end caps, background,
 * fill, lines and a lines-fill. It registers them with the base Animations list and lays them out
 * with TemplateCalc.GaugeCalculate, which Recalculate repeats. Draw reads Control as a Gauge for
 * its text, its text offset and its DrawLinesFill flag, and then paints the layers in a fixed
 * order.
 */
using SIDL;
using System.Drawing;

namespace BELTATRA.Glyphs
{
	public class GaugeTemplate : TemplateBase
	{
		private Ui2DAnimationGraphic mEndCapLeft;
		private Ui2DAnimationGraphic mEndCapRight;
		private Ui2DAnimationGraphic mLines;
		private Ui2DAnimationGraphic mBackground;
		private Ui2DAnimationGraphic mFill;
		private Ui2DAnimationGraphic mLinesFill;

		GaugeDrawTemplate mGDT = null;

		public GaugeTemplate()
		{
		}

		public GaugeTemplate(GaugeDrawTemplate gdt, Rectangle bounds, Control control)
			:base(gdt, bounds, control)
		{
			// With no description the base is still set up, but no graphics are built and layout
			// is skipped.
			if (gdt == null)
				return;

			mGDT = gdt;

			if (gdt.EndCapLeft != null)
				mEndCapLeft = new Ui2DAnimationGraphic(gdt.EndCapLeft);
			if (gdt.EndCapRight != null)
				mEndCapRight = new Ui2DAnimationGraphic(gdt.EndCapRight);
			if (gdt.Lines != null)
				mLines = new Ui2DAnimationGraphic(gdt.Lines);
			if (gdt.Background != null)
				mBackground = new Ui2DAnimationGraphic(gdt.Background);
			if (gdt.Fill != null)
				mFill = new Ui2DAnimationGraphic(gdt.Fill);
			if (gdt.LinesFill != null)
				mLinesFill = new Ui2DAnimationGraphic(gdt.LinesFill);

			// Registers the six slots in the base Animations list in fixed order.
			this.Animations.Add(mEndCapLeft);
			this.Animations.Add(mEndCapRight);
			this.Animations.Add(mLines);
			this.Animations.Add(mBackground);
			this.Animations.Add(mFill);
			this.Animations.Add(mLinesFill);

			TemplateCalc.GaugeCalculate(this, Bounds);
		}

		public override void Draw(Graphics g)
		{
			// Text is drawn only when an offset is nonzero, and it is drawn first, so the images
			// paint over it. For example, offset (5,2) with Bounds 100x10 gives the rectangle
			// (5,2,100,10). Offset (0,0) draws no text here.
			if (((Gauge)Control).TextOffsetX != 0 || ((Gauge)Control).TextOffsetY != 0)
			{
				Rectangle r = new Rectangle(((Gauge)Control).TextOffsetX, ((Gauge)Control).TextOffsetY, Bounds.Width, Bounds.Height);
				TemplateImagers.DrawString(g, r, false, false, false, ((Gauge)Control).Font, ((Gauge)Control).TextColor.Color, ((Gauge)Control).Text, ((Gauge)Control).EQType);
			} // if text		
			// Layering runs end caps, then background, fill and lines, so fill covers background
			// and lines cover fill.
			if (EndCapLeft != null)
				EndCapLeft.Draw(g);

			if (EndCapRight != null)
				EndCapRight.Draw(g);
			if (Background != null)
				Background.Draw(g);
			if (Fill != null)
				Fill.Draw(g);
			if (Lines != null)
				Lines.Draw(g);
			// LinesFill needs both its graphic and the control's DrawLinesFill flag.
			if (LinesFill != null && ((Gauge)Control).DrawLinesFill)
				LinesFill.Draw(g);
		}

		public override void Recalculate(Rectangle bounds)
		{
			// The base stores the new bounds first so GaugeCalculate lays out against them.
			base.Recalculate(bounds);
			TemplateCalc.GaugeCalculate(this, Bounds);
		}

		public Ui2DAnimationGraphic EndCapLeft
		{
			get { return mEndCapLeft; }
			set { mEndCapLeft = value; }
		}
		public Ui2DAnimationGraphic EndCapRight
		{
			get { return mEndCapRight; }
			set { mEndCapRight = value; }
		}
		public Ui2DAnimationGraphic LinesFill
		{
			get { return mLinesFill; }
			set { mLinesFill = value; }
		}
		public Ui2DAnimationGraphic Lines
		{
			get { return mLines; }
			set { mLines = value; }
		}
		public Ui2DAnimationGraphic Fill
		{
			get { return mFill; }
			set { mFill = value; }
		}
		public Ui2DAnimationGraphic Background
		{
			get { return mBackground; }
			set { mBackground = value; }
		}
	}
} // namespace BELTATRA.Glyphs
