using System;
using System.Drawing;
using System.Drawing.Imaging;
using SIDL;
using Size = System.Drawing.Size;

namespace BELTATRA.Glyphs
{
	/// <summary>
	/// Draws the current frame of a Ui2DAnimation into its bounds and steps the frames by their durations.
	/// Its size starts as the first frame's (a grid's cell), and setting it stretches the picture.
	/// </summary>
	public class Ui2DAnimationGraphic : SIDLGraphic
	{
		private Ui2DAnimation mAnimation;
		private SIDLArray mFrames = new SIDLArray();
		private int mFrame;
		private DateTime mFrameStart;
		private bool mIsAnimated;
		private ImageAttributes mAttributes;

		public Ui2DAnimationGraphic(Ui2DAnimation animation)
		{
			SIDLObject = animation;
		}

		public Ui2DAnimationGraphic(Ui2DAnimation animation, IGraphicComposite parent)
		{
			Parent = parent;
			SIDLObject = animation;
		}

		/// <summary>
		/// The animation drawn; null draws nothing.
		/// </summary>
		public override SIDLBase SIDLObject
		{
			get{return mAnimation;}
			set
			{
				mAnimation = (Ui2DAnimation)value;
				if(mAnimation == null)
					return;
				base.SIDLObject = value;
				LoadFrames();
				if(mFrames.Count > 0)
					Size = SourceSize((SIDL.Frame)mFrames[0]);
			}
		}

		protected override void SIDLObjectNodeValueChanged(object sender, NodeValueChangedArgs e)
		{
			LoadFrames();
			base.SIDLObjectNodeValueChanged(sender, e);
		}

		private void LoadFrames()
		{
			mFrames = mAnimation.Frames;
			mFrame = 0;
			mFrameStart = DateTime.Now;
			mIsAnimated = mFrames.Count > 1;
		}

		/// <summary>
		/// The part of a frame's texture shown: the frame's size, or one cell of a grid.
		/// </summary>
		private Size SourceSize(SIDL.Frame frame)
		{
			if(mAnimation.Grid)
				return new Size(mAnimation.CellWidth, mAnimation.CellHeight);
			return frame.Size.SystemSize;
		}

		/// <summary>
		/// Tints the picture, as a gauge's fill colour does.
		/// </summary>
		public ColorMatrix ColorMatrix
		{
			set
			{
				mAttributes = new ImageAttributes();
				mAttributes.SetColorMatrix(value);
				HasChanges = true;
			}
		}

		/// <summary>
		/// Whether the frames step; true when there is more than one.
		/// </summary>
		public override bool IsAnimated
		{
			get{return mIsAnimated;}
			set{mIsAnimated = value;}
		}

		/// <summary>
		/// Goes to the next frame once the current one has been shown for its Duration
		/// (back to the first when the animation cycles); true when the frame changed.
		/// </summary>
		public override bool CheckAnimation()
		{
			if(!mIsAnimated)
				return false;
			SIDL.Frame frame = (SIDL.Frame)mFrames[mFrame];
			if((DateTime.Now - mFrameStart).TotalMilliseconds < frame.Duration)
				return false;
			if(mFrame + 1 < mFrames.Count)
				mFrame++;
			else if(mAnimation.Cycle)
				mFrame = 0;
			else
				return false;
			mFrameStart = DateTime.Now;
			HasChanges = true;
			return true;
		}

		/// <summary>
		/// Back to the first frame.
		/// </summary>
		public override void StopAnimation()
		{
			mFrame = 0;
			mFrameStart = DateTime.Now;
			HasChanges = true;
		}

		public override void Draw(Graphics g)
		{
			if(!Visible || mFrames.Count == 0)
				return;
			SIDL.Frame frame = (SIDL.Frame)mFrames[mFrame];
			FrameGraphic.DrawTexture(g, frame.Texture, Bounds, new Rectangle(frame.Location.SystemPoint, SourceSize(frame)), mAttributes);
			HasChanges = false;
		}
	}
}
