/*
 * Renders one page of a tab box as a composite of screen pieces, along with the tab's normal and
 * active icons and a background brush taken from the page's draw template. Assigning SIDLObject
 * builds the icons, the brush and the child pieces, and array changes on the page resync the child
 * list. Tab placement (TabOffset, TabRect, IsActive) is stored here but set from outside. Setting
 * HasChanges pushes the flag to every child. Draw repaints the base and each child that overlaps
 * WindowBounds into the cached image, then copies the image out.
 */
using System;
using System.Drawing.Drawing2D;
using SIDL;
using Point = System.Drawing.Point;
using System.Xml;
using System.Drawing;

namespace BELTATRA.Glyphs
{
    public class PageGraphic : ControlGraphic
    {
        protected SIDL.Page mPage;
        private Ui2DAnimationGraphic mTabIcon;
        private Ui2DAnimationGraphic mTabIconActive;
        private Brush mBackgroundBrush;
        private int mTabOffset = 0;
        private Rectangle mTabRect = new Rectangle();
        private bool mIsActive = false;

        public Ui2DAnimationGraphic TabIcon { get { return mTabIcon; } }
        public Ui2DAnimationGraphic TabIconActive { get { return mTabIconActive; } }

        public override void RemovePiece(XmlNode n)
        {
            // The piece is identified by the XML node's item attribute and removed from the page's
            // Pieces reference list through the shared browser; a node without an item attribute
            // throws here.
            SIDLBrowser.Instance.RemoveReference(mPage, "Pieces", n.Attributes["item"].Value);
        }

        public override void AddPiece(XmlNode n)
        {
            SIDLBrowser.Instance.AddReference(mPage, "Pieces", n.Attributes["item"].Value);
        }

        public override bool CanContain(Type type)
        {
            // Only strict subclasses of ScreenPiece qualify; ScreenPiece itself returns false
            // because IsSubclassOf excludes the type itself.
            if (type.IsSubclassOf(typeof(ScreenPiece))) return true;
            return false;
        }
        public override bool IsComposite { get { return true; } }
        public Brush BackgroundBrush { get { return mBackgroundBrush; } }

        public int TabOffset { get { return mTabOffset; } set { mTabOffset = value; } }
        public Rectangle TabRect { get { return mTabRect; } set { mTabRect = value; } }

        public PageGraphic() : base() { }
        public PageGraphic(Page page) { mPage = page; SIDLObject = page; }
        public PageGraphic(Point graphicPosition, Page page) : this(page) { Location = graphicPosition; }
        public PageGraphic(Page page, IGraphicComposite parent) { this.Parent = parent; SIDLObject = page; }

        override public SIDLBase SIDLObject
        {
            set
            {
                base.SIDLObject = value;
                mPage = (Page)value;
                if (mPage.TabIcon != null)
                    mTabIcon = new Ui2DAnimationGraphic(mPage.TabIcon, this);
                if (mPage.TabIconActive != null)
                    mTabIconActive = new Ui2DAnimationGraphic(mPage.TabIconActive, this);
                // A tiled texture from the template's background item is used when one exists;
                // otherwise a transparent solid brush keeps BackgroundBrush non-null.
                if (mPage.DrawTemplate != null && mPage.DrawTemplate.Background != null)
                {
                    mBackgroundBrush = new TextureBrush(SIDLBrowser.Instance.GetTexture(mPage.DrawTemplate.Background.item), WrapMode.Tile);
                }
                else
                    mBackgroundBrush = new SolidBrush(Color.Transparent);
                AddRange(mPage.Pieces);
            }
            get { return mPage; }
        }

        override protected void SIDLObjectNodeValueChanged(object sender, NodeValueChangedArgs e)
        {
            // Signal a redraw is required when a value changed event occurs on this nodeset
            if (e != null && e.Type == typeof(SIDLArray)) UpdateFromSIDLArray(mPage.Pieces);
            // A null argument skips the resync of children but still flags the repaint.
            HasChanges = true;
            base.SIDLObjectNodeValueChanged(sender, e);
        }

        public Rectangle TabIconSize
        {
            get
            {
                // Takes the larger width and the larger height of the two icons so a tab can fit
                // either state. For a 16x20 icon and a 24x18 active icon, the result is 24x20 at
                // 0,0. With no icons, the result is an empty rectangle.
                Rectangle buff = new Rectangle();
                if (mTabIcon != null)
                {
                    buff.Width = mTabIcon.Width;
                    buff.Height = mTabIcon.Height;
                }
                if (mTabIconActive != null)
                {
                    if (mTabIconActive.Width > buff.Width) buff.Width = mTabIconActive.Width;
                    if (mTabIconActive.Height > buff.Height) buff.Height = mTabIconActive.Height;
                }
                return buff;
            }
        }

        public bool IsActive { get { return mIsActive; } set { mIsActive = value; } }

        override public void StopAnimation()
        {
            base.StopAnimation();
            if (mTabIcon != null) mTabIcon.StopAnimation();
            if (mTabIconActive != null) mTabIconActive.StopAnimation();
        }

        override public bool CheckAnimation()
        {
            if (base.CheckAnimation()) HasChanges = true;
            // The active icon is polled while the page is active and has one. The plain icon is
            // polled whenever that first test fails, which includes the case where the active icon
            // was polled and reported no change.
            if (IsActive && mTabIconActive != null && mTabIconActive.CheckAnimation()) HasChanges = true;
            else if (mTabIcon != null && mTabIcon.CheckAnimation()) HasChanges = true;
            return HasChanges;
        }

        public override bool HasChanges
        {
            set
            {
                // Because the flag is pushed to every child, clearing it after Draw also clears
                // the children, and setting it forces all of them to repaint.
                for (int i = 0; i < Count; i++) this[i].HasChanges = value;
                base.HasChanges = value;
            }
            get
            {
                // The getter also reports true while CheckPieces is true, so changes among the
                // pieces trigger a page repaint.
                if (CheckPieces || base.HasChanges) return true;
                return false;
            }
        }

        override public bool IsAnimated
        {
            get
            {
                if ((base.IsAnimated) ||
                    (mTabIcon != null && mTabIcon.IsAnimated) ||
                    (mTabIconActive != null && mTabIconActive.IsAnimated)) return true;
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
                    base.Draw(gr);
                    // Children outside WindowBounds are skipped; each child must be a
                    // ScreenPieceGraphic, or the cast throws.
                    for (int i = 0; i < Count; i++)
                        if (WindowBounds.IntersectsWith(((ScreenPieceGraphic)this[i]).Bounds)) this[i].Draw(gr);
                }
                HasChanges = false;
            }

            g.DrawImage(mImage, this.X, this.Y);
        }
    }
}
