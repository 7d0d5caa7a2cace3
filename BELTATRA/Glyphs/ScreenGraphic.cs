/*
 * Renders a screen as a composite of screen pieces drawn inside its WindowBounds. Assigning
 * SIDLObject copies the titlebar, close box, minimize box and sizing styles into MyStyles before
 * the base setter runs, then adds the child pieces. IsAnimated is always true, so CheckAnimation
 * is expected to be called on every poll, and it forwards the poll to every child. Draw paints the
 * frame through base.Draw, then draws each piece clipped and offset to WindowBounds, and copies
 * the cached image out.
 */
using System;
using SIDL;
using Point = System.Drawing.Point;
using System.Xml;
using System.Drawing;

namespace BELTATRA.Glyphs
{
    public class ScreenGraphic : ControlGraphic
    {
        protected SIDL.Screen mScreen;

        public ScreenGraphic() : base() { }
        public ScreenGraphic(Screen screen) { this.SIDLObject = screen; }
        public ScreenGraphic(Point graphicPosition, Screen screen) : this(screen) { Location = graphicPosition; }
        public ScreenGraphic(Screen screen, IGraphicComposite parent) { this.Parent = parent; SIDLObject = screen; }

        override public bool IsAnimated { get { return true; } }

        override public bool CheckAnimation()
        {
            if (base.CheckAnimation()) HasChanges = true;
            // Every child is polled without stopping early, so each child's animation advances
            // even after an earlier one has reported a change.
            for (int i = 0; i < Count; i++)
            {
                if (this[i].CheckAnimation()) HasChanges = true;
            }
            return HasChanges;
        }

        public override void RemovePiece(XmlNode n)
        {
            SIDLBrowser.Instance.RemoveReference(mScreen, "Pieces", n.Attributes["item"].Value);
        }

        public override void AddPiece(XmlNode n)
        {
            SIDLBrowser.Instance.AddReference(mScreen, "Pieces", n.Attributes["item"].Value);
        }

        public override bool CanContain(Type type)
        {
            // Page is refused explicitly; any other strict subclass of ScreenPiece is accepted.
            if ((type != typeof(Page)) && (type.IsSubclassOf(typeof(ScreenPiece)))) return true;
            return false;
        }
        public override bool IsComposite { get { return true; } }

        override public SIDLBase SIDLObject
        {
            set
            {
                mScreen = (Screen)value;
                MyStyles.Titlebar = mScreen.Style_Titlebar;
                MyStyles.Closebox = mScreen.Style_Closebox;
                MyStyles.Minimizebox = mScreen.Style_Minimizebox;
                MyStyles.Sizeable = mScreen.Style_Sizable;
                base.SIDLObject = value;
                AddRange(mScreen.Pieces);
                HasChanges = true;
            }
            get { return mScreen; }

        }
        override protected void SIDLObjectNodeValueChanged(object sender, NodeValueChangedArgs e)
        {
            // Signal a redraw is required when a value changed event occurs on this nodeset
            if (e != null && e.Type == typeof(SIDLArray)) UpdateFromSIDLArray(mScreen.Pieces);
            HasChanges = true;
            base.SIDLObjectNodeValueChanged(sender, e);
        }

        public override bool HasChanges
        {
            set
            {
                
                // Unlike the page version, this setter does not push the flag to child pieces, so
                // clearing it after Draw leaves the children's own flags as they were.
                base.HasChanges = value;
            }
            get
            {
                if (CheckPieces || base.HasChanges) return true;
                return false;
            }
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
                base.Draw(gr);
                // The clip and translation are applied after base.Draw, so the frame itself is not
                // clipped, while each piece draws relative to the WindowBounds corner: a piece at
                // 5,5 with WindowBounds at 4,20 lands at 9,25.
                using (Region clip = new Region(WindowBounds)) gr.Clip = clip;
                gr.TranslateTransform(WindowBounds.X, WindowBounds.Y);
                int i;
                // Draw the pieces
                for (i = 0; i < Count; i++)
                {
                    this[i].Draw(gr);
                }
                gr.Dispose();
                HasChanges = false;
            }

            g.DrawImage(mImage, this.Location.X, this.Location.Y);
        }
    }
}
