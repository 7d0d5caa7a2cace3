/*
 * Builds holder, background and highlight graphics for a spell gem from its description and
 * registers them with the base Animations list. It lays them out with
 * TemplateCalc.SpellGemCalculate, which Recalculate repeats after the base takes new bounds. Draw
 * paints the background, then the holder over it.
 */
using SIDL;
using System.Drawing;

namespace BELTATRA.Glyphs
{
	public class SpellGemTemplate : TemplateBase
	{
		private Ui2DAnimationGraphic mHolder;
		private Ui2DAnimationGraphic mBackground;
		private Ui2DAnimationGraphic mHighlight;

		SpellGemDrawTemplate mSGT;

		public SpellGemTemplate()
		{
		}

		public SpellGemTemplate(SpellGemDrawTemplate sgt, Rectangle bounds, Control control)
			:base(sgt, bounds, control)
		{
			// With no description the base is still set up, but no graphics are built and layout
			// is skipped.
			if (sgt == null)
				return;

			mSGT = sgt;

			if (sgt.Holder != null)
				mHolder = new Ui2DAnimationGraphic(sgt.Holder);
			if (sgt.Background != null)
				mBackground = new Ui2DAnimationGraphic(sgt.Background);
			if (sgt.Highlight != null)
				mHighlight = new Ui2DAnimationGraphic(sgt.Highlight);

			this.Animations.Add(mHolder);
			this.Animations.Add(mBackground);
			this.Animations.Add(mHighlight);

			// Runs after the graphics exist, since the layout places them.
			TemplateCalc.SpellGemCalculate(this, Bounds);
		}

		public override void Draw(Graphics g)
		{
			if (Background != null)
				Background.Draw(g);
			if (Holder != null)
				Holder.Draw(g);
		}

		public override void Recalculate(Rectangle bounds)
		{
			// The base stores the new bounds before the layout reads Bounds.
			base.Recalculate(bounds);

			TemplateCalc.SpellGemCalculate(this, Bounds);
		}

		public Ui2DAnimationGraphic Holder
		{
			get { return mHolder; }
			set { mHolder = value; }
		}

		public Ui2DAnimationGraphic Background
		{
			get { return mBackground; }
			set { mBackground = value; }
		}

		public Ui2DAnimationGraphic Highlight
		{
			get { return mHighlight; }
			set { mHighlight = value; }
		}
	}
} // namespace BELTATRA.Glyphs
