/*
 * Renders a non-interactive screen piece that plays one Ui2DAnimation, held in a
 * Ui2DAnimationGraphic wrapper. Assigning SIDLObject creates the wrapper and calls RebuildImage
 * right away; a value change recreates the wrapper only when the Animation reference has changed.
 * Animation members forward to the wrapper, and Draw paints the current frame into the cached
 * image, sized to the piece, before handing off to base.Draw.
 */
using SIDL;
using Point = System.Drawing.Point;
using System.Drawing;

namespace BELTATRA.Glyphs
{
    public class StaticAnimationGraphic : ScreenPieceGraphic
    {
        private SIDL.StaticAnimation mStaticAnimation;
        private Ui2DAnimationGraphic mAnimation;

        public StaticAnimationGraphic(Point graphicPosition, StaticAnimation staticAnimation)
        {
            SIDLObject = staticAnimation;
            Location = graphicPosition;
        }

        public StaticAnimationGraphic(StaticAnimation staticAnimation, IGraphicComposite parent)
        {
            this.Parent = parent;
            SIDLObject = staticAnimation;
        }

        public StaticAnimationGraphic(StaticAnimation staticAnimation)
        {
            this.SIDLObject = staticAnimation;
        }

        override public SIDLBase SIDLObject
        {
            set
            {
                base.SIDLObject = value;
                mStaticAnimation = (StaticAnimation)value;
                mAnimation = new Ui2DAnimationGraphic(mStaticAnimation.Animation);
                RebuildImage();
            }
            get { return mStaticAnimation; }
        }

        override protected void SIDLObjectNodeValueChanged(object sender, NodeValueChangedArgs e)
        {
            // This is a reference comparison, so edits inside the same animation object keep the
            // wrapper; the swap happens before the base handler runs.
            if (mAnimation.SIDLObject != mStaticAnimation.Animation)
                mAnimation = new Ui2DAnimationGraphic(mStaticAnimation.Animation);
            base.SIDLObjectNodeValueChanged(sender, e);
        }

        override public bool IsAnimated { set { mAnimation.IsAnimated = value; } get { return mAnimation.IsAnimated; } }

        /// <summary>
        /// Stopping flags a repaint so the stopped frame is painted on the next Draw.
        /// </summary>
        override public void StopAnimation() { mAnimation.StopAnimation(); HasChanges = true; }
        override public bool CheckAnimation() { if (mAnimation.CheckAnimation()) HasChanges = true; return HasChanges; }

        override public void Draw(Graphics g)
        {
            if (!Visible) return;
            if (mImage == null) RebuildImage();
            if (HasChanges)
            {
                Graphics gr = System.Drawing.Graphics.FromImage(mImage);
                gr.Clear(Color.Transparent);
                MyGraphics.Setup(gr);
                // The wrapper takes this piece's size on every repaint, so resizing needs no
                // separate handler in this class.
                mAnimation.Width = this.Width;
                mAnimation.Height = this.Height;
                mAnimation.Draw(gr);
                gr.Dispose();
                HasChanges = false;
            }

            base.Draw(g);
        }
    }
}
