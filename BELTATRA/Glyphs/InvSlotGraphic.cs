/*
 * Renders an inventory slot as its background animation, held in a Ui2DAnimationGraphic that is
 * rebuilt whenever the slot's Background node is replaced. Animation queries and control calls are
 * forwarded to that wrapper, and Draw repaints the cached image only while HasChanges is set.
 */
using SIDL;
using Point = System.Drawing.Point;
using System.Drawing;

namespace BELTATRA.Glyphs
{
    public class InvSlotGraphic : ControlGraphic
    {
        protected SIDL.InvSlot mInvSlot;
        protected Ui2DAnimationGraphic mCurrentAnimation;

        public InvSlotGraphic() : base() { }
        public InvSlotGraphic(InvSlot invSlot) { SIDLObject = invSlot; }
        public InvSlotGraphic(Point graphicPosition, InvSlot invSlot) : this(invSlot) { Location = graphicPosition; }
        public InvSlotGraphic(InvSlot invSlot, IGraphicComposite parent) { this.Parent = parent; SIDLObject = invSlot; }

        override public SIDLBase SIDLObject
        {
            set
            {
                base.SIDLObject = value;
                mInvSlot = (InvSlot)value;
                mCurrentAnimation = new Ui2DAnimationGraphic(mInvSlot.Background);
            }
            get { return mInvSlot; }
        }

        override protected void SIDLObjectNodeValueChanged(object sender, NodeValueChangedArgs e)
        {
            // This is a reference comparison, so the wrapper is recreated only when Background
            // points to a different object and is kept otherwise; the swap happens before the base
            // handler runs.
            if (mCurrentAnimation.SIDLObject != mInvSlot.Background)
                mCurrentAnimation = new Ui2DAnimationGraphic(mInvSlot.Background);
            base.SIDLObjectNodeValueChanged(sender, e);
        }

        override public bool IsAnimated
        {
            set { mCurrentAnimation.IsAnimated = value; }
            get
            {
                return mCurrentAnimation.IsAnimated;
            }

        }

        override public bool CheckAnimation()
        {
            if (mCurrentAnimation.CheckAnimation()) HasChanges = true;
            return HasChanges;
        }

        override public void StopAnimation()
        {
            mCurrentAnimation.StopAnimation();
            // Flags a repaint so that the stopped frame replaces whatever frame the cached image
            // last held.
            HasChanges = true;
        }

        override public void Draw(Graphics g)
        {
            if (!Visible) return;
            if (mImage == null) RebuildImage();
            if (HasChanges)
            {
                // draw background
                using (Graphics gr = System.Drawing.Graphics.FromImage(mImage))
                {
                    gr.Clear(Color.Transparent);
                    MyGraphics.Setup(gr);
                    // The animation is sized to the slot before each repaint, so a resize takes
                    // effect on the next redraw; the finished image is then stretched to Width by
                    // Height when it is copied out.
                    mCurrentAnimation.Size = Size;
                    mCurrentAnimation.Draw(gr);
                }
                HasChanges = false;
            }

            g.DrawImage(mImage, X, Y, Width, Height);
        }


    }
}
