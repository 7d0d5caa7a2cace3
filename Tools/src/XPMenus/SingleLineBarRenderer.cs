/*
 * Lays out a bar's item renderers left to right on a single row, hiding any that run past the
 * right edge and listing them as invisible. The row height used to center items comes from
 * lastKnownPreferredSize. That value is cleared whenever bounds are affected, and
 * ComputeBarItemPositions calls GetPreferredSize while it is empty.
 */
namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;

    using System.Collections;
    using Syncfusion.Documentation;

    [DocumentationExcludeAttribute]
    public class SingleLineBarRenderer : BarRenderer
    {
        protected SizeF lastKnownPreferredSize = SizeF.Empty;

        public SingleLineBarRenderer(IBarControl parent) : base(parent)
        {
        }

        protected override void OnBoundsAffected()
        {
            // Clearing the cached size makes the next layout pass measure again.
            lastKnownPreferredSize = SizeF.Empty;
            base.OnBoundsAffected();
        }

        public override void ComputeBarItemPositions(Graphics g)
        {
            if(this.barItemRenderers.Count <= 0)
                return;

            ((ArrayList)invisibleBarItems).Clear();

            if(this.lastKnownPreferredSize == Size.Empty)
            {
                this.GetPreferredSize(g);
            }
            // The usable row height, used as the band within which short items are centered.
            float hAvail = this.lastKnownPreferredSize.Height - padY;

            float x = this.bounds.X + padX;
            // The starting x is rounded to a whole pixel.
            x = (float) Math.Round (x);

            float y = this.bounds.Y + padY;

            bool yetToSeparate = false;

            foreach(IBarItemRenderer barItemRenderer in barItemRenderers)
            {
                if(this.Bar.IsGroupBeginning(barItemRenderer.BarItem) && yetToSeparate == false)
                {
                    yetToSeparate = true;
                    x += separatorAreaX;
                }
                bool visChild = this.ShouldDrawVisible(barItemRenderer.BarItem, true);
                SizeF preferredSize = new SizeF(0, 0);
                preferredSize = barItemRenderer.GetPreferredSize(g);
                float newHeight = preferredSize.Height;
                float newY = y;
                // Short items are centered in the row. For example, hAvail 20 and an item of 16
                // give newY = y + 2. The item goes back to the top if that would run past
                // bounds.Height.
                if(newHeight < hAvail && barItemRenderer.NeedCenterVAlign)
                {
                    newY += (hAvail - newHeight) / 2;
                    if((newY + newHeight) > bounds.Height)
                        newY = y;
                }
                barItemRenderer.Bounds = new RectangleF(x, newY, preferredSize.Width, newHeight);

                bool notEnoughRoom = false;
                // An item overflowing the right edge is hidden and listed as invisible if it was
                // to be shown. Later items are tested the same way, since x stops advancing for
                // hidden ones.
                if(x + preferredSize.Width > this.bounds.Right)
                {
                    if(visChild == true)
                    {
                        notEnoughRoom = true;
                    }
                    visChild = false;
                }
                if(notEnoughRoom || (visChild == false && this.ShouldDrawVisible(barItemRenderer.BarItem, false)))
                {
                    ((ArrayList) invisibleBarItems).Add(barItemRenderer.BarItem);
                }

                if(visChild == true)
                {
                    yetToSeparate = false;
                    barItemRenderer.Visible = true;
                    x += preferredSize.Width;
                }
                else
                {
                    barItemRenderer.Visible = false;
                }
            }
        }

        /// <summary>
        /// Wraps the ref overload, starting from an empty size.
        /// </summary>
        protected SizeF GetPreferredSize(Graphics g)
        {
            SizeF preferredSize = SizeF.Empty;
            this.GetPreferredSize(g, ref preferredSize);
            return preferredSize;
        }
    }
}
