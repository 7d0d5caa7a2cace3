/*
 * Draws a slider from its description: a background, two end caps and a thumb built as a
 * ButtonTemplate. The background and caps go into this template's Animations list and are laid out
 * by TemplateCalc.SliderCalculate, which Recalculate repeats. The thumb is a separate template, so
 * CheckAnimation, StopAnimation, IsAnimated and IsLoaded merge its state with the base's own.
 */
using SIDL;
using System.Drawing;

namespace BELTATRA.Glyphs
{
	public class SliderTemplate : TemplateBase
	{
		private SliderDrawTemplate mSDT;

		private Ui2DAnimationGraphic mBackground;
		private Ui2DAnimationGraphic mEndCapRight;
		private Ui2DAnimationGraphic mEndCapLeft;

		/// <summary>
		/// Starts as an empty template, so the thumb calls below never reach null when the
		/// description has no thumb.
		/// </summary>
		ButtonTemplate mThumb = new ButtonTemplate();

		public SliderTemplate()
		{
		}

		public SliderTemplate(SliderDrawTemplate sdt, Rectangle bounds, Control control)
			:base(sdt, bounds, control)
		{

			// Stored even when sdt is null, in which case no graphics are built.
			mSDT = sdt;

			if (sdt == null)
				return;

			if (sdt.Thumb != null)
				mThumb = new ButtonTemplate(sdt.Thumb, new Rectangle(), null);
			if (sdt.Background != null)
				mBackground = new Ui2DAnimationGraphic(sdt.Background);
			if (sdt.EndCapRight != null)
				mEndCapRight = new Ui2DAnimationGraphic(sdt.EndCapRight);
			if (sdt.EndCapLeft != null)
				mEndCapLeft = new Ui2DAnimationGraphic(sdt.EndCapLeft);

			// The thumb is not added here; its animation is handled by the overrides below.
			Animations.Add(mBackground);
			Animations.Add(mEndCapRight);
			Animations.Add(mEndCapLeft);

			TemplateCalc.SliderCalculate(this, Bounds);
		}

		public override void Draw(Graphics g)
		{
			if (Background != null)
				Background.Draw(g);
			if (EndCapLeft != null)
				EndCapLeft.Draw(g);
			if (EndCapRight != null)
				EndCapRight.Draw(g);
			// The thumb is painted last, over the track, and ButtonTemplate.Draw(g) always gives
			// it the Normal look.
			if (Thumb != null)
				Thumb.Draw(g);

		}

		public override void Recalculate(Rectangle bounds)
		{
			base.Recalculate(bounds);

			TemplateCalc.SliderCalculate(this, Bounds);
		}

		public override bool CheckAnimation()
		{
			if (mTemplate == null)
				return false;
			bool retVal = false;
			if (IsAnimated)
			{
				// Both the base and the thumb are checked, even when the base already reports
				// true.
				if (base.CheckAnimation())
					retVal = true;
				if (mThumb.CheckAnimation())
					retVal = true;

			}
			return retVal;
		}

		public override void StopAnimation()
		{
			if (mTemplate == null)
				return;

			base.StopAnimation();
			mThumb.StopAnimation();
		}

		public override bool IsAnimated
		{
			get
			{
				if (mTemplate == null)
					return false;
				if (mThumb.IsAnimated || base.IsAnimated)
					return true;
				return false;
			}
		}

		public override bool IsLoaded
		{
			get
			{
				if (mTemplate != null)
				{
					// Loaded if either this template's own graphics or the thumb are loaded.
					if (base.IsLoaded || mThumb.IsLoaded)
						return true;
				}
				return false;
			}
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

		public Ui2DAnimationGraphic Background
		{
			get { return mBackground; }
			set { mBackground = value; }
		}

		public ButtonTemplate Thumb
		{
			get { return mThumb; }
			set { mThumb = value; }
		}
	}
} // namespace BELTATRA.Glyphs
