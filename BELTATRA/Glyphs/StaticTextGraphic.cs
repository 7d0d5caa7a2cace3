/*
 * Renders a static text piece by drawing its text, with its alignment, wrap, font and colour
 * settings, into the cached image through TemplateImagers.DrawString. A size change drops the
 * cached image when its dimensions no longer match, so Draw rebuilds it. Draw repaints only while
 * HasChanges is set, then passes on to base.Draw.
 */
using System.Drawing.Drawing2D;
using SIDL;
using Point = System.Drawing.Point;
using System.Drawing;
using System.Drawing.Text;

namespace BELTATRA.Glyphs
{
    public class StaticTextGraphic : ScreenPieceGraphic
    {
        private SIDL.StaticText mStaticText;

        public StaticTextGraphic(Point graphicPosition, StaticText staticText)
        {
            SIDLObject = staticText;
            Location = graphicPosition;
        }
        public StaticTextGraphic(StaticText staticText)
        { this.SIDLObject = staticText; }
        public StaticTextGraphic(StaticText staticText, IGraphicComposite parent)
        { this.Parent = parent; SIDLObject = staticText; }

        override public SIDLBase SIDLObject
        {
            set
            {
                base.SIDLObject = value;
                mStaticText = (StaticText)value;
            }
            get { return mStaticText; }
        }

        override protected void UpdateSize(object sender, NodeValueChangedArgs e)
        {
            if (mImage != null)
            {
                // An image of the right size is kept and only repainted; this override does not
                // call base.UpdateSize.
                if ((mImage.Width != this.Width) || (mImage.Height != this.Height)) mImage = null;
            }
            HasChanges = true;
        }


        override public void Draw(Graphics g)
        {
            if (!Visible) return;
            if (mImage == null) RebuildImage();
            if (HasChanges)
            {
                Graphics gr = System.Drawing.Graphics.FromImage(mImage);
                MyGraphics.Setup(gr);
                gr.Clear(Color.Transparent);
                // The text is laid out in local coordinates from 0,0 to Width and Height, matching
                // the image it paints into.
                TemplateImagers.DrawString(gr, new Rectangle(0, 0, Width, Height), mStaticText.AlignRight,
                    mStaticText.NoWrap, mStaticText.AlignCenter, mStaticText.Font, mStaticText.TextColor.Color, mStaticText.Text, -1);
                gr.Dispose();
                HasChanges = false;
            }

            base.Draw(g);
        }
    }
}
