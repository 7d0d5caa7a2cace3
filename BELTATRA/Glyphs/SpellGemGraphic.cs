/*
 * Renders a spell gem control through a SpellGemTemplate built from the gem's draw template and
 * the graphic's size. Assigning SIDLObject builds the template and subscribes to the draw
 * template, whose changes rebuild it; size changes recalculate it. Draw repaints the cached image
 * only while HasChanges is set, then copies it to the caller's surface scaled to Width by Height.
 */
using SIDL;
using Point = System.Drawing.Point;
using System.Drawing;

namespace BELTATRA.Glyphs
{
    public class SpellGemGraphic : ControlGraphic
    {
        protected SIDL.SpellGem mSpellGem;
        protected Ui2DAnimationGraphic mCurrentAnimation;
        protected SpellGemTemplate mSpellGemTemplate = new SpellGemTemplate();

        public SpellGemGraphic() : base() { }
        public SpellGemGraphic(SpellGem spellGem) { mSpellGem = spellGem; this.SIDLObject = spellGem; }
        public SpellGemGraphic(Point graphicPosition, SpellGem spellGem) : this(spellGem) { Location = graphicPosition; }
        public SpellGemGraphic(SpellGem spellGem, IGraphicComposite parent) { this.Parent = parent; SIDLObject = spellGem; }

        override public SIDLBase SIDLObject
        {
            set
            {
                // The gem field is set before the base setter runs, and the template is built
                // afterwards, reading SIDLObject back through this class's getter.
                mSpellGem = (SpellGem)value;
                base.SIDLObject = value;
                mSpellGemTemplate = new SpellGemTemplate(mSpellGem.SpellGemDrawTemplate, new Rectangle(0, 0, Width, Height), (Control)SIDLObject);
                mSpellGem.SpellGemDrawTemplate.NodeValueChanged += new NodeValueChangedHandler(HandleSpellGemTemplateChange);
            }
            get { return mSpellGem; }
        }

        override protected void SIDLObjectNodeValueChanged(object sender, NodeValueChangedArgs e)
        {
            base.SIDLObjectNodeValueChanged(sender, e);
            // Removing the handler before adding it keeps one subscription on the current draw
            // template across repeated changes, and if the gem now points to a different draw
            // template, that one gains a handler.
            mSpellGem.SpellGemDrawTemplate.NodeValueChanged -= new NodeValueChangedHandler(HandleSpellGemTemplateChange);
            mSpellGem.SpellGemDrawTemplate.NodeValueChanged += new NodeValueChangedHandler(HandleSpellGemTemplateChange);
        }

        public void HandleSpellGemTemplateChange(object sender, NodeValueChangedArgs e)
        {
            // The template is rebuilt whole, laid out from 0,0 to the current size, and then
            // flagged for repaint.
            mSpellGemTemplate = new SpellGemTemplate(mSpellGem.SpellGemDrawTemplate, new Rectangle(0, 0, Width, Height), (Control)SIDLObject);
            HasChanges = true;
        }

        override protected void UpdateSize(object sender, NodeValueChangedArgs e)
        {
            // A resize only relays out the existing template; unlike a draw template change, it
            // does not rebuild it.
            mSpellGemTemplate.Recalculate(new Rectangle(0, 0, Width, Height));
            base.UpdateSize(sender, e);
        }

        override public void StopAnimation()
        {
            base.StopAnimation();
            mSpellGemTemplate.StopAnimation();
        }

        override public bool CheckAnimation()
        {
            if (base.CheckAnimation()) HasChanges = true;
            if (mSpellGemTemplate.CheckAnimation()) HasChanges = true;
            return HasChanges;
        }

        override public bool IsAnimated
        {
            get
            {
                if ((base.IsAnimated) ||
                    (mSpellGemTemplate.IsAnimated)) return true;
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
                    mSpellGemTemplate.Draw(gr);
                }
                HasChanges = false;
            }

            g.DrawImage(mImage, this.X, this.Y, Width, Height);
        }
    }
}
