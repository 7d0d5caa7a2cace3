/*
 * Turns a button's draw description into animated graphics, one per button state plus a decal for
 * each, and draws the pair that matches a given state with the control's text on top. The
 * constructor builds a graphic for each image the description has and registers every slot with
 * the base Animations list. It then has TemplateCalc.ButtonCalculate lay them out for Bounds.
 * Recalculate repeats that layout after the base takes new bounds. Draw falls back to the normal
 * graphic or decal when the chosen state lacks one, and the size getters read the normal graphic.
 */
using SIDL;
using Size = System.Drawing.Size;
using System.Drawing;

namespace BELTATRA.Glyphs
{
	public class ButtonTemplate : TemplateBase
	{
		/// <summary>
		/// State graphics; each stays null when the description has no image for that state.
		/// </summary>
		private Ui2DAnimationGraphic mNormal;
		private Ui2DAnimationGraphic mPressed;
		private Ui2DAnimationGraphic mFlyby;
		private Ui2DAnimationGraphic mDisabled;
		private Ui2DAnimationGraphic mPressedFlyby;
		/// <summary>
		/// Decals, drawn over the state graphic of the same state.
		/// </summary>
		private Ui2DAnimationGraphic mNormalDecal;
		private Ui2DAnimationGraphic mPressedDecal;
		private Ui2DAnimationGraphic mFlybyDecal;
		private Ui2DAnimationGraphic mDisabledDecal;
		private Ui2DAnimationGraphic mPressedFlybyDecal;

		private ButtonDrawTemplate mBDT;

		/// <summary>
		/// Leaves every graphic null, so Draw paints no images.
		/// </summary>
		public ButtonTemplate()
		{
		}

		public ButtonTemplate(ButtonDrawTemplate bdt, Rectangle bounds, Control control)
			:base(bdt, bounds, control)
		{
			// Stored even when bdt is null; the early return below then leaves every graphic null
			// and skips layout.
			mBDT = bdt;

			if (bdt == null)
				return;

			// A graphic is built only for a state image that the description provides.
			if (bdt.Normal != null)
				mNormal = new Ui2DAnimationGraphic(bdt.Normal);
			if (bdt.Pressed != null)
				mPressed = new Ui2DAnimationGraphic(bdt.Pressed);
			if (bdt.Flyby != null)
				mFlyby = new Ui2DAnimationGraphic(bdt.Flyby);
			if (bdt.Disabled != null)
				mDisabled = new Ui2DAnimationGraphic(bdt.Disabled);
			if (bdt.PressedFlyby != null)
				mPressedFlyby = new Ui2DAnimationGraphic(bdt.PressedFlyby);
			if (bdt.NormalDecal != null)
				mNormalDecal = new Ui2DAnimationGraphic(bdt.NormalDecal);
			if (bdt.PressedDecal != null)
				mPressedDecal = new Ui2DAnimationGraphic(bdt.PressedDecal);
			if (bdt.FlybyDecal != null)
				mFlybyDecal = new Ui2DAnimationGraphic(bdt.FlybyDecal);
			if (bdt.DisabledDecal != null)
				mDisabledDecal = new Ui2DAnimationGraphic(bdt.DisabledDecal);
			if (bdt.PressedFlybyDecal != null)
				mPressedFlybyDecal = new Ui2DAnimationGraphic(bdt.PressedFlybyDecal);

			// All ten slots go into the base Animations list in fixed order: the five state
			// graphics first, then the five decals.
			this.Animations.Add(mNormal);
			this.Animations.Add(mPressed);
			this.Animations.Add(mFlyby);
			this.Animations.Add(mDisabled);
			this.Animations.Add(mPressedFlyby);
			this.Animations.Add(mNormalDecal);
			this.Animations.Add(mPressedDecal);
			this.Animations.Add(mFlybyDecal);
			this.Animations.Add(mDisabledDecal);
			this.Animations.Add(mPressedFlybyDecal);

			// Must run after the graphics exist, since the layout works on them; Bounds was
			// already set by the base constructor.
			TemplateCalc.ButtonCalculate(this, Bounds);
		}

		public override void Draw(Graphics g)
		{
			// The base entry point has no state argument, so it always draws the Normal look.
			Draw(g, ButtonState.Normal);
		}
	
		/// <summary>
		/// Each layer falls back to its Normal version on its own. For example, Pressed with no
		/// Pressed graphic but a PressedDecal draws the Normal graphic under the PressedDecal.
		/// </summary>
		public void Draw(Graphics g, ButtonState buttonState)
		{
			Ui2DAnimationGraphic currentGraphic = null;
			Ui2DAnimationGraphic currentDecal = null;
			switch (buttonState)
			{
				case ButtonState.Pressed:
					currentGraphic = this.Pressed;
					currentDecal = this.PressedDecal;
					break;
				case ButtonState.Flyby:
					currentGraphic = this.Flyby;
					currentDecal = this.FlybyDecal;
					break;
				case ButtonState.Disabled:

					currentGraphic = this.Disabled;
					currentDecal = this.DisabledDecal;
					break;
				case ButtonState.PressedFlyby:
					currentGraphic = this.PressedFlyby;
					currentDecal = this.PressedFlybyDecal;
					break;
				case ButtonState.Normal:
				default:
					currentGraphic = this.Normal;
					currentDecal = this.NormalDecal;
					break;
			}
			if (currentGraphic == null)
				currentGraphic = Normal;
			if (currentDecal == null)
				currentDecal = NormalDecal;

			// The graphic is drawn before the decal, so the decal paints over it.
			if (currentGraphic != null)
				currentGraphic.Draw(g);

			if (currentDecal != null)
				currentDecal.Draw(g);

			// Text comes last, over both images, in a rectangle at the origin sized to Bounds. It
			// needs Control to be a Button, since the cast is unconditional.
			if (Control != null)
				TemplateImagers.DrawString(g, new Rectangle(0, 0, Bounds.Width, Bounds.Height), false, true, true, ((Button)Control).Font, ((Button)Control).TextColor.Color, ((Button)Control).Text, true, -1);
		}

		public override void Recalculate(Rectangle bounds)
		{
			// The base runs first so that Bounds holds the new value before ButtonCalculate reads
			// it.
			base.Recalculate(bounds);

			TemplateCalc.ButtonCalculate(this, Bounds);
		}

		/// <summary>
		/// Each of these returns 0 when there is no Normal graphic. NormalSize returns an empty 0x0
		/// Size in that case.
		/// </summary>
		public int NormalWidth
		{
			get
			{
				if (mNormal != null)
					return mNormal.Width;
				return 0;
			}
		}

		public int NormalHeight
		{
			get
			{
				if (mNormal != null)
					return mNormal.Height;
				return 0;
			}
		}

		public Size NormalSize
		{
			get
			{
				if (mNormal != null)
					return mNormal.Size;
				return new Size();
			}
		}

		/// <summary>
		/// Setters only swap the field; they neither touch the Animations list nor rerun
		/// ButtonCalculate.
		/// </summary>
		public Ui2DAnimationGraphic PressedFlybyDecal
		{
			get { return mPressedFlybyDecal; }
			set { mPressedFlybyDecal = value; }
		}

		public Ui2DAnimationGraphic DisabledDecal
		{
			get { return mDisabledDecal; }
			set { mDisabledDecal = value; }
		}

		public Ui2DAnimationGraphic FlybyDecal
		{
			get { return mFlybyDecal; }
			set { mFlybyDecal = value; }
		}

		public Ui2DAnimationGraphic PressedDecal
		{
			get { return mPressedDecal; }
			set { mPressedDecal = value; }
		}

		public Ui2DAnimationGraphic NormalDecal
		{
			get { return mNormalDecal; }
			set { mNormalDecal = value; }
		}

		public Ui2DAnimationGraphic PressedFlyby
		{
			get { return mPressedFlyby; }
			set { mPressedFlyby = value; }
		}

		public Ui2DAnimationGraphic Disabled
		{
			get { return mDisabled; }
			set { mDisabled = value; }
		}

		public Ui2DAnimationGraphic Flyby
		{
			get { return mFlyby; }
			set { mFlyby = value; }
		}

		public Ui2DAnimationGraphic Pressed
		{
			get { return mPressed; }
			set { mPressed = value; }
		}

		public Ui2DAnimationGraphic Normal
		{
			get { return mNormal; }
			set { mNormal = value; }
		}

	}
} // namespace BELTATRA.Glyphs
