/*
 * Groups an up button, a down button and a frame thumb under one scrollbar description. Animation
 * and load queries combine the results of those three parts. The parts start as empty templates
 * and are replaced through the setters, while the constructor only stores the description. Every
 * query returns false, or does nothing, while the base's mTemplate is null.
 */
using SIDL;

namespace BELTATRA.Glyphs
{
	public class ScrollbarTemplate : TemplateBase
	{
		SIDL.ScrollbarDrawTemplate mSDT;

		ButtonTemplate mUpButton = new ButtonTemplate();
		ButtonTemplate mDownButton = new ButtonTemplate();

		FrameTemplate mThumb = new FrameTemplate();

		public ScrollbarTemplate() { }
		public ScrollbarTemplate(ScrollbarDrawTemplate sdt) : base(sdt)
		{
			if (sdt == null)
				return;

			mSDT = sdt;
		}

		/// <summary>
		/// Returns true if any part reports true. Each part's CheckAnimation runs even after an
		/// earlier one returns true, so all three are checked every time.
		/// </summary>
		public override bool CheckAnimation()
		{
			if (mTemplate == null)
				return false;
			bool retVal = false;
			if (IsAnimated)
			{
				if (mUpButton.CheckAnimation())
					retVal = true;
				if (mDownButton.CheckAnimation())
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

			// Stops all three parts; the scrollbar has no graphics of its own to stop.
			mUpButton.StopAnimation();
			mDownButton.StopAnimation();
			mThumb.StopAnimation();
		}

		public override bool IsAnimated
		{
			get
			{
				if (mTemplate == null)
					return false;
				if (mUpButton.IsAnimated || mDownButton.IsAnimated || mThumb.IsAnimated)
					return true;
				return false;
			}
		}

		/// <summary>
		/// Counts as loaded as soon as any one part is loaded.
		/// </summary>
		public override bool IsLoaded
		{
			get
			{
				if (mTemplate != null)
				{
					if (mUpButton.IsLoaded || mDownButton.IsLoaded || mThumb.IsLoaded)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// These pass straight through to the description and need a non-null one.
		/// </summary>
		public RGB MiddleTint
		{
			get { return mSDT.MiddleTint; }
			set { mSDT.MiddleTint = value; }
		}

		public string MiddleTextureInfo
		{
			get { return mSDT.MiddleTextureInfo; }
			set { mSDT.MiddleTextureInfo = value; }
		}

		public FrameTemplate Thumb
		{
			get { return mThumb; }
			set { mThumb = value; }
		}

		public ButtonTemplate DownButton
		{
			get { return mDownButton; }
			set { mDownButton = value; }
		}

		public ButtonTemplate UpButton
		{
			get { return mUpButton; }
			set { mUpButton = value; }
		}
	}
} // namespace BELTATRA.Glyphs
