/*
 * Lays out a bar's item renderers in wrapped lines and draws rules above item groups.
 * ComputePreferredSizeAndSetBounds measures every renderer once and asks GetLineBreaks where lines
 * wrap. A second pass then starts a new line at each break key and, when asked, assigns bounds and
 * visibility and collects items that do not fit. The break table is cached so OnPaint can tell
 * which group beginnings start a line. GetPreferredSize only measures, while
 * ComputeBarItemPositions also sets bounds.
 */
namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;

    using System.Collections;
    using Syncfusion.Documentation;


    [DocumentationExcludeAttribute]
    public class MultilineBarRenderer : BarRenderer
    {
        /// <summary>
        /// Vertical gap added between consecutive lines.
        /// </summary>
        protected float lineSeparatorAreaY = 6;

        // Key: an IBarItemRenderer object. 
        // Val: BreakAfter => a float (Representing the height of the preceding line).

        private Hashtable cachedLineBreaks = null;

        public MultilineBarRenderer(IBarControl parent) : base(parent)
        {
        }

        /// <summary>
        /// Returns a table keyed by the renderer that begins each line, whose value ends as the
        /// tallest visible preferred height on that line. The first renderer is always a key. The
        /// result is null when there are no renderers.
        /// </summary>
        protected Hashtable GetLineBreaks(float availableWidth, SizeF[] preferredSizes)
        {
            if(barItemRenderers.Count == 0)
                return null;

            Hashtable ht = new Hashtable();

            float x = padX;
            float maxHeight = 0;

            IBarItemRenderer groupBeginning = null;
            IBarItemRenderer firstItemOnLine = null;
            IBarItemRenderer barItemToBreakAfter = barItemRenderers[0] as IBarItemRenderer;
            int groupBeginningIndex = -1;
            bool yetToSeparate = false;

            int i = 0;
            while(i < barItemRenderers.Count)
            {
                IBarItemRenderer barItemRenderer = barItemRenderers[i] as IBarItemRenderer;

                if(firstItemOnLine == null)
                {
                    firstItemOnLine = barItemRenderer;
                }


                // Only one separator width is added for a run of group beginnings that precede any
                // visible item. No separator is added when the group starts the line.
                if(bar.IsGroupBeginning(barItemRenderer.BarItem) && yetToSeparate == false)
                {
                    yetToSeparate = true;
                    groupBeginning = barItemRenderer;
                    groupBeginningIndex = i;
                    if(groupBeginning != firstItemOnLine)
                    {
                        x += separatorAreaX;
                    }
                }

                if(this.ShouldDrawVisible(barItemRenderer.BarItem, true))
                {
                    yetToSeparate = false;
                    x += preferredSizes[i].Width;					
                }

                // Check if this child would have caused the line's width to exceed availableWidth.
                if(x > availableWidth && firstItemOnLine != barItemRenderer && this.ShouldDrawVisible(barItemRenderer.BarItem, true)) // Fix for non-visible items continuing on to next line.
                {
                    if(barItemToBreakAfter != null)
                    {
                        ht[barItemToBreakAfter] = maxHeight;
                    }
                    // If the overflowing line contains a group that began mid-line, i is rewound
                    // so the whole group moves down together. For example, with A B | C D where C
                    // starts a group, an overflow at D restarts the next line at C.
                    if(firstItemOnLine != groupBeginning && groupBeginning != null)
                    {
                        i = groupBeginningIndex;
                        barItemToBreakAfter = groupBeginning;
                        // A placeholder value, overwritten with the real height when that line
                        // ends.
                        ht[groupBeginning] = 1;
                    }
                    else
                    {
                        ht[barItemRenderer] = 1;
                        barItemToBreakAfter = barItemRenderer;
                    }
                    groupBeginning = null;
                    firstItemOnLine = null;
                    groupBeginningIndex = -1;
                    x = padX;
                    maxHeight = 0;
                }
                else // The child is draw-able.
                {
                    if(this.ShouldDrawVisible(barItemRenderer.BarItem, true))
                    {
                        if(maxHeight < preferredSizes[i].Height)
                        {
                            maxHeight = preferredSizes[i].Height;
                        }
                    }
                    // i advances only here, so an item that caused a break is processed again as
                    // the first item of the next line.
                    i ++; // 1 Point.
                }
            }
            if(barItemToBreakAfter != null)
            {
                ht[barItemToBreakAfter] = maxHeight;
            }
            return ht;
        }

        /// <summary>
        /// The incoming width is used as the available width. The result is clamped to at least 10
        /// by 22.
        /// </summary>
        public override void GetPreferredSize(Graphics g, ref SizeF preferredSize)
        {
            preferredSize = this.ComputePreferredSizeAndSetBounds(g, preferredSize.Width, false);
            if(preferredSize.Width < 10)
                preferredSize.Width = 10;
            if(preferredSize.Height < 22)
                preferredSize.Height = 22;
        }

        public virtual SizeF ComputePreferredSizeAndSetBounds(Graphics g, float availableWidth, bool setBounds) // Don't need start x & y.
        {
            if(barItemRenderers.Count == 0)
                return SizeF.Empty;
            // A zero width falls back to the widest item plus padX, so every line can hold at
            // least one item.
            if(availableWidth == 0)
            {
                availableWidth = this.GetMinimumWidth(g);
                availableWidth += padX;
            }
            if(setBounds == true)
            {
                ((ArrayList) invisibleBarItems).Clear();
            }
            SizeF[] preferredSizes = new SizeF[barItemRenderers.Count];
            int i = 0;

            foreach(IBarItemRenderer bchild in barItemRenderers)
            {
                preferredSizes[i++] = bchild.GetPreferredSize(g);// 2*n Points of work.
            }

            Hashtable lineBreaks = GetLineBreaks(availableWidth, preferredSizes);// 1*n Points of work.
            cachedLineBreaks = lineBreaks;

            float x = padX;
            float y = this.bounds.Y + padY;
            // The first renderer is always a break key, so this lookup yields the first line's
            // height.
            float newHeight = (float) lineBreaks[barItemRenderers[0] as IBarItemRenderer];
            float maxRight = 0;

            bool yetToSeparate = false;

            if(barItemRenderers.Count > 0)
            {
                x = padX;
                int i2 = -1;
                foreach(IBarItemRenderer bchild in barItemRenderers)
                {
                    i2 ++;
                    SizeF preferredSize = new SizeF(0, 0);// 2*n Points of work. in the worst case.
                    preferredSize = preferredSizes[i2];
                    if(this.Bar.IsGroupBeginning(bchild.BarItem))
                    {
                        if(yetToSeparate == false)
                        {
                            yetToSeparate = true;
                            x += this.separatorAreaX;
                        }
                    }

                    // At each later break key, y moves down by the current line's height plus
                    // lineSeparatorAreaY, and x restarts at padX.
                    if((i2 != 0) && (lineBreaks[bchild] != null)) // Start of new line.
                    {
                        yetToSeparate = false;
                        y += newHeight + lineSeparatorAreaY;
                        if(maxRight < x)
                        {
                            maxRight = x;
                        }
                        x = padX;
                        newHeight = (float) lineBreaks[bchild];
                    }
                    bool isView = this.ShouldDrawVisible(bchild.BarItem, true);


                    if(setBounds)
                    {
                        float width = 0;
                        float x2 = 0;
                        width = preferredSize.Width;
                        x2 = bounds.X + x;
                        bool notEnoughRoom = false;
                        // Any item not fully inside bounds is hidden. It joins invisibleBarItems
                        // if it was to be shown, or if it is hidden but ShouldDrawVisible with
                        // false still reports it drawable.
                        if(x2 < this.bounds.Left || y < this.bounds.Top || (x2 + width) > this.bounds.Right || y + newHeight > this.bounds.Bottom) // Not enough room to draw item completely.
                        {
                            if(isView == true)
                            {
                                // This is the first time we have hit an item that won't fit.
                                notEnoughRoom = true;
                            }
                            isView = false;
                        }
                        if(notEnoughRoom == true || isView == false && this.ShouldDrawVisible(bchild.BarItem, false))
                        {
                            ((ArrayList) invisibleBarItems).Add(bchild.BarItem);
                        }

                        float newerHeight = newHeight;
                        float newerY = y;
                        // Short items that ask for centering are centered in the line. For
                        // example, a line of 24 and an item of 16 give an offset of 4 and a height
                        // of 16.
                        if(preferredSize.Height < newHeight && bchild.NeedCenterVAlign)
                        {
                            newerY += (newHeight - preferredSize.Height) / 2; // Center It
                            newerHeight = preferredSize.Height;
                        }

                        bchild.Bounds = new RectangleF(bounds.X + x, newerY, width, newerHeight);
                        bchild.Visible = isView;
                    }
                    if(isView == true)
                    {
                        yetToSeparate = false;
                        x += preferredSize.Width;
                    }
                }
                if(maxRight < x)
                {
                    maxRight = x;
                }
            }
            // The width is the longest line's right edge. The height runs from the top through the
            // last line plus padY. For example, top 0, padY 2, two lines of 22 and a gap of 6 give
            // y = 30 and a height of 30 + 22 + 2 = 54.
            return new SizeF(maxRight, y - bounds.Top + newHeight + padY);
        }

        /// <summary>
        /// The widest single preferred width, or 0 when there are no items.
        /// </summary>
        protected float GetMinimumWidth(Graphics g) // To avoid too many lines with tiny/large width.
        {
            float width = 0;
            if(barItemRenderers.Count > 0)
            {
                float childWidth;
                foreach(IBarItemRenderer bchild in barItemRenderers)
                {
                    childWidth = bchild.GetPreferredSize(g).Width;
                    if(width < childWidth)
                    {
                        width = childWidth;
                    }
                }
            }
            return width;
        }

        public override void ComputeBarItemPositions(Graphics g) // Don't need any argument.
        {
            if(barItemRenderers.Count <= 0)
                return;

            // Lays items out against the bar's current width and writes their bounds and
            // visibility.
            this.ComputePreferredSizeAndSetBounds(g, this.bounds.Width, true);
        }

        public override void OnPaint(Graphics g, Rectangle clipRect)
        {
            base.OnPaint(g, clipRect);
            // Rules are drawn only after a layout pass has filled the break cache.
            if(cachedLineBreaks != null)
            {
                if(this.Alignment == CommandBarDockState.Left || this.Alignment == CommandBarDockState.Right)
                {
                    // For bars docked left or right the drawing is rotated by -270 degrees.
                    g.RotateTransform(-270);
                }
                float x;
                foreach(IBarItemRenderer bchild in barItemRenderers)
                {
                    x = -1;


                    // A group that starts a line gets a rule from the bar's left edge. A group
                    // that starts mid-line gets a rule from its own left edge. Both end at the
                    // bar's right edge, 3 above the item.
                    if(cachedLineBreaks[bchild] != null && this.Bar.IsGroupBeginning(bchild.BarItem))
                    {
                        x = this.bounds.Left;
                    }
                    else if(this.Bar.IsGroupBeginning(bchild.BarItem))
                    {
                        x = bchild.Bounds.Left;
                    }

                    if(x != -1)
                    {
                        g.DrawLine(SystemPens.ControlDark, x, bchild.Bounds.Top - 3, this.bounds.Right - 1, bchild.Bounds.Top - 3);
                    }
                }
                // Clears the rotation along with any other transform on g.
                g.ResetTransform();
            }
        }
    }
}
