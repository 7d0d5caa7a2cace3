/*
 * Renders a slider control through a SliderTemplate built from the slider's art and the graphic's
 * size. Assigning SIDLObject builds the template, value changes rebuild it when it is not loaded
 * or the art object has changed, and size changes recalculate its layout. Animation calls are
 * forwarded to both the base and the template, and Draw repaints the cached image only while
 * HasChanges is set.
 */
using SIDL;
using Point = System.Drawing.Point;
using System.Drawing;

namespace BELTATRA.Glyphs
{
    public class SliderGraphic : ControlGraphic
    {
        protected SIDL.Slider mSlider;
        /// <summary>
        /// Starts as an empty template so the animation members have an object to call before a
        /// slider is attached.
        /// </summary>
        protected SliderTemplate mSliderTemplate = new SliderTemplate();

        public SliderGraphic() : base() { }
        public SliderGraphic(Slider slider) { mSlider = slider; this.SIDLObject = slider; }
        public SliderGraphic(Point graphicPosition, Slider slider) : this(slider) { Location = graphicPosition; }
        public SliderGraphic(Slider slider, IGraphicComposite parent) { this.Parent = parent; SIDLObject = slider; }

        override public SIDLBase SIDLObject
        {
            set
            {
                base.SIDLObject = value;
                mSlider = (Slider)value;
                mSliderTemplate = new SliderTemplate(mSlider.SliderArt, new Rectangle(0, 0, Width, Height), (Control)SIDLObject);
            }
            get { return mSlider; }
        }

        override protected void UpdateSize(object sender, NodeValueChangedArgs e)
        {
            mSliderTemplate.Recalculate(new Rectangle(0, 0, Width, Height));
            base.UpdateSize(sender, e);
        }

        override protected void SIDLObjectNodeValueChanged(object sender, NodeValueChangedArgs e)
        {
            // The art comparison is by reference, so edits inside the same art object keep the
            // current template, while a template that is not loaded is rebuilt on every change
            // until it loads.
            if (!mSliderTemplate.IsLoaded ||
                (mSliderTemplate.Template != mSlider.SliderArt))
                mSliderTemplate = new SliderTemplate(mSlider.SliderArt, new Rectangle(0, 0, Width, Height), (Control)SIDLObject);
            base.SIDLObjectNodeValueChanged(sender, e);
        }

        override public void StopAnimation()
        {
            base.StopAnimation();
            mSliderTemplate.StopAnimation();
        }

        override public bool CheckAnimation()
        {
            // Both checks run so that neither the base animation nor the template animation is
            // left unpolled.
            if (base.CheckAnimation()) HasChanges = true;
            if (mSliderTemplate.CheckAnimation()) HasChanges = true;
            return HasChanges;
        }

        override public bool IsAnimated
        {
            get
            {
                if ((base.IsAnimated) ||
                    (mSliderTemplate.IsAnimated)) return true;
                return false;
            }
        }

        override public void Draw(Graphics g)
        {
            if (!Visible) return;
            if (mImage == null) RebuildImage();
            if (HasChanges)
            {
                using (Graphics gr = System.Drawing.Graphics.FromImage(mImage))
                {
                    gr.Clear(Color.Transparent);
                    MyGraphics.Setup(gr);
                    mSliderTemplate.Draw(gr);
                }
                HasChanges = false;
            }
            g.DrawImage(mImage, this.X, this.Y);
        }
    }
}
