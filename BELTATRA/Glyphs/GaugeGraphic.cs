/*
 * Renders a gauge control by handing layout, animation and painting to a GaugeTemplate built from
 * the gauge's draw template and the graphic's current size. Assigning SIDLObject builds that
 * template and subscribes to the draw template and both tint nodes. Later changes to the draw
 * template rebuild the template, tint changes request a redraw, and size changes recalculate it.
 * Draw repaints the cached image only while HasChanges is set, then copies it to the caller's
 * surface at X,Y.
 */
using SIDL;
using Point = System.Drawing.Point;
using System.Drawing;

namespace BELTATRA.Glyphs
{
    public class GaugeGraphic : ControlGraphic
    {
        protected SIDL.Gauge mGauge;
        /// <summary>
        /// Starts as an empty template so StopAnimation, CheckAnimation and IsAnimated have an
        /// object to call even when the parameterless constructor leaves no gauge attached.
        /// </summary>
        protected GaugeTemplate mGaugeTemplate = new GaugeTemplate();

        public GaugeGraphic() : base() { }
        public GaugeGraphic(Gauge gauge) { mGauge = gauge; this.SIDLObject = gauge; }
        public GaugeGraphic(Point graphicPosition, Gauge gauge) : this(gauge) { Location = graphicPosition; }
        public GaugeGraphic(Gauge gauge, IGraphicComposite parent) { this.Parent = parent; SIDLObject = gauge; }

        override public SIDLBase SIDLObject
        {
            set
            {
                base.SIDLObject = value;
                mGauge = (Gauge)value;
                // The template is laid out in local coordinates, from 0,0 to the current Width and
                // Height, because Draw paints it into the graphic's own image rather than onto the
                // parent surface.
                mGaugeTemplate = new GaugeTemplate(mGauge.GaugeDrawTemplate, new Rectangle(0, 0, Width, Height), (Control)SIDLObject);
                mGauge.GaugeDrawTemplate.NodeValueChanged += new NodeValueChangedHandler(HandleGaugeTemplateChange);
                mGauge.FillTint.NodeValueChanged += new NodeValueChangedHandler(RedrawRequired);
                mGauge.LinesFillTint.NodeValueChanged += new NodeValueChangedHandler(RedrawRequired);
            }
            get { return mGauge; }
        }

        override protected void SIDLObjectNodeValueChanged(object sender, NodeValueChangedArgs e)
        {
            base.SIDLObjectNodeValueChanged(sender, e);
            // Removing each handler before adding it again keeps one subscription per tint node
            // across repeated change events, and if this change replaced a tint node, the new node
            // gains a handler.
            mGauge.FillTint.NodeValueChanged -= new NodeValueChangedHandler(RedrawRequired);
            mGauge.LinesFillTint.NodeValueChanged -= new NodeValueChangedHandler(RedrawRequired);
            mGauge.FillTint.NodeValueChanged += new NodeValueChangedHandler(RedrawRequired);
            mGauge.LinesFillTint.NodeValueChanged += new NodeValueChangedHandler(RedrawRequired);
        }

        override protected void UpdateSize(object sender, NodeValueChangedArgs e)
        {
            mGaugeTemplate.Recalculate(new Rectangle(0, 0, Width, Height));
            base.UpdateSize(sender, e);
        }

        public void HandleGaugeTemplateChange(object sender, NodeValueChangedArgs e)
        {
            // Any change inside the draw template replaces the whole template instead of patching
            // it, then flags the cached image for repainting on the next Draw.
            mGaugeTemplate = new GaugeTemplate(mGauge.GaugeDrawTemplate, new Rectangle(0, 0, Width, Height), (Control)SIDLObject);
            HasChanges = true;
        }

        override public void StopAnimation()
        {
            base.StopAnimation();
            mGaugeTemplate.StopAnimation();
        }

        override public bool CheckAnimation()
        {
            // Both checks run separately, so neither the base animation nor the template animation
            // is skipped when the other has already reported a change.
            if (base.CheckAnimation()) HasChanges = true;
            if (mGaugeTemplate.CheckAnimation()) HasChanges = true;
            return HasChanges;
        }

        override public bool IsAnimated
        {
            get
            {
                if ((base.IsAnimated) ||
                    (mGaugeTemplate.IsAnimated)) return true;
                return false;
            }
        }

        override public void Draw(Graphics g)
        {
            if (!Visible) return;
            if (mImage == null) RebuildImage();
            if (HasChanges)
            {
                mGaugeTemplate.Recalculate(this.Bounds);
                Graphics gr = System.Drawing.Graphics.FromImage(mImage);
                gr.Clear(Color.Transparent);
                MyGraphics.Setup(gr);
                mGaugeTemplate.Draw(gr);
                gr.Dispose();
                HasChanges = false;
            }
            g.DrawImage(mImage, this.X, this.Y);
        }


    }
}
