/*
 * Lays out and paints one tab of a tab strip. It works from the tab's own data (TabData) and from
 * panel-wide settings reached through panelRenderer.TabPanelData. GetPreferredSize measures text
 * and image to size the tab; Bounds is set from outside; OnPaint works out selection, colours,
 * font and drawing state, then passes a DrawTabEventArgs to DrawItemCallback or to the abstract
 * DrawBackground, DrawBorders and DrawInterior steps. A subclass can call DrawTextAndImage, which
 * places text and image with GetTextPosition and draws the text through DrawText. Left, Right and
 * Bottom tabs are handled by mapping rectangles through TabUtils.ApplyTransform and by saving,
 * resetting and restoring the Graphics transform around text.
 */
namespace Syncfusion.Windows.Forms.Tools
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public abstract class TabRendererBase : ITabRenderer
    {
        /// <summary>
        /// Gap in pixels between image and text, used both when sizing and when placing; it is
        /// static, so changing it affects every renderer at once.
        /// </summary>
        public static int ImageTextPadding = 2;
        /// <summary>
        /// The tab this renderer draws; GetPreferredSize, OnPaint and DrawTextAndImage read its
        /// members without a null check, so it must be assigned before they run.
        /// </summary>
        private ITabData tabData;
        /// <summary>
        /// When true, OnPaint adds the HotLight state and GetForeColor returns the hot-track system
        /// colour.
        /// </summary>
        private bool hotTrack = false;

        private DrawItemCallback drawItemCallback;
        private ITabControl parent;
		/// <summary>
		/// Supplies the panel-wide settings (fonts, colours, padding, image list, alignment,
		/// selection) through TabPanelData; nearly every layout and paint method reads it, so it
		/// must not be null.
		/// </summary>
		protected ITabPanelRenderer panelRenderer;
		/// <summary>
		/// Rectangle set through Bounds; GetCurrentBounds returns it unchanged for unselected tabs
		/// and enlarges it for the selected one.
		/// </summary>
		private RectangleF bounds;
		/// <summary>
		/// Side of the strip; it decides how text is measured, how the image is rotated and which
		/// mapping is applied, though the rotated-text branch of DrawTextAndImage reads the panel's
		/// Alignment instead.
		/// </summary>
		private TabAlignment tabAlignment;
		/// <summary>
		/// Rectangle painted last time, recorded in OnPaint before the coordinate mapping;
		/// GetRedrawBounds unions it with the current bounds so the old area is repainted too.
		/// </summary>
		private RectangleF lastDrawnBounds = RectangleF.Empty;
		
		public virtual ITabData TabData
		{
			get
			{
				return tabData;
			}
			set
			{
				tabData = value;
			}
		}

        public bool HotTrack
        {
            get
            {
                return hotTrack;
            }
            set
            {
                if (hotTrack != value)
                {
                    hotTrack = value;
                }
            }
        }

        /// <summary>
        /// Optional hook: when it returns true for a tab, OnPaint skips the default background,
        /// border and interior drawing.
        /// </summary>
        public DrawItemCallback DrawItemCallback
        {
            get
            {
                return drawItemCallback;
            }
            set
            {
                drawItemCallback = value;
            }
        }

        public ITabControl TabControl
        {
            get
            {
                return parent;
            }
        }

        /// <summary>
        /// Both references are kept for the renderer's lifetime; TabData must still be assigned
        /// before sizing or painting.
        /// </summary>
        public TabRendererBase(ITabControl parent, ITabPanelRenderer panelRenderer)
        {
            this.parent = parent;
            this.panelRenderer = panelRenderer;
        }

        #region ITabRenderer Members

        /// <summary>
        /// Does nothing here; subclasses can override it to react when a tab property changes.
        /// </summary>
        public virtual void TabPropertyChanged()
        {
        }

        /// <summary>
        /// Returns the needed size: the text is measured in both fonts and the larger value of each
        /// dimension is kept, then image, padding and a fixed margin are added. Example: text
        /// 44x13, a 16x16 image left of text with ImageIndex set, padding (4,2): width 44+2+16=62,
        /// height 16, then 70x20 with padding, 70x21 with the extra pixel, 72x23 after the final
        /// 2x2.
        /// </summary>
        public virtual System.Drawing.SizeF GetPreferredSize(Graphics g)
        {
            // Style-specific defaults supply a font only when neither the tab nor the panel sets
            // one.
            ITabDefaultProperties tabProps = TabRendererFactory.GetRegisteredExtender(panelRenderer.TabPanelData.TabStyle);

            SizeF size = SizeF.Empty;

            ITabPanelData tabPanelData = panelRenderer.TabPanelData;

            // Empty text contributes nothing, so an image-only tab starts from 0x0.
            if (tabData.Text != "")
            {
                Font fontInactive = tabData.Font;
                if (fontInactive == null)
                {
                    fontInactive = tabProps.DefaultInactiveTabFont(panelRenderer.TabPanelData, parent);
                }

                SizeF sizeInactive = g.MeasureString(tabData.Text, fontInactive);
                // Rounding up to whole pixels keeps the text from being clipped by fractional
                // widths.
                sizeInactive = Size.Ceiling(sizeInactive);

                Font fontActive = panelRenderer.TabPanelData.ActiveTabFont;
                if (fontActive == null)
                {
                    fontActive = tabProps.DefaultActiveTabFont(panelRenderer.TabPanelData, parent);
                }
                SizeF sizeActive = g.MeasureString(tabData.Text, fontActive);
                sizeActive = Size.Ceiling(sizeActive);

                // Keeping the larger of the two measurements makes the tab big enough whether it
                // is drawn selected or not.
                size.Width += (sizeInactive.Width > sizeActive.Width ? sizeInactive.Width : sizeActive.Width);
                size.Height += (sizeInactive.Height > sizeActive.Height ? sizeInactive.Height : sizeActive.Height);
            }

            Size imageSize = Size.Empty;
            if (panelRenderer.TabPanelData.ImageList != null)
            {
                imageSize = panelRenderer.TabPanelData.ImageList.ImageSize;
            }

            // For vertical strips the image size is swapped to its on-screen orientation, and with
            // rotated text the text size is swapped too, so the sums below work in one
            // orientation.
            if (tabAlignment == TabAlignment.Left || tabAlignment == TabAlignment.Right)
            {
                imageSize = new Size(imageSize.Height, imageSize.Width);

                if (panelRenderer.TabPanelData.RotateTextWhenVertical)
                {
                    size = new SizeF(size.Height, size.Width);
                }
            }

            if (imageSize.Width > 0 || imageSize.Height > 0)
            {
                if (tabPanelData.ImageAlignmentR == RelativeImageAlignment.LeftOfText
                    || tabPanelData.ImageAlignmentR == RelativeImageAlignment.RightOfText)
                {
                    // Beside the text, image width is added only when the tab has an image, but
                    // the height still grows to the image list height for every tab.
                    if (tabData.ImageIndex != -1)
                    {
                        size.Width += ImageTextPadding;
                        size.Width += imageSize.Width;
                    }
                    size.Height = size.Height < imageSize.Height ? imageSize.Height : size.Height;
                }
                else if (tabPanelData.ImageAlignmentR == RelativeImageAlignment.AboveText
                    || tabPanelData.ImageAlignmentR == RelativeImageAlignment.BelowText)
                {
                    // Above or below, image height and padding are added even when this tab has no
                    // image index; the width grows to the image width only when it has one.
                    size.Height += ImageTextPadding;
                    size.Height += imageSize.Height;
                    if (tabData.ImageIndex != -1)
                    {
                        size.Width = size.Width < imageSize.Width ? imageSize.Width : size.Width;
                    }
                }
                else if (tabPanelData.ImageAlignmentR == RelativeImageAlignment.Overlap)
                {
                    // Image and text share the same area, so each dimension is just the larger of
                    // the two.
                    size.Height = size.Height < imageSize.Height ? imageSize.Height : size.Height;
                    if (tabData.ImageIndex != -1)
                    {
                        size.Width = size.Width < imageSize.Width ? imageSize.Width : size.Width;
                    }
                }
            }

            // Padding of inflate bounds...
            size.Width = size.Width + tabPanelData.Padding.X * 2;
            size.Height = size.Height + tabPanelData.Padding.Y * 2;

            // One more pixel of height on top of the padding added on both sides.
            size.Height += 1;

            // Drawing Interior with extra size (-2, -2)
            size += new SizeF(2, 2);

            return size;
        }

        /// <summary>
        /// Returns a rectangle the size of the measured text, placed in rectLayout by the format's
        /// alignments. Example: rectLayout X=10, width 60, text width 23, Center: X = 10 +
        /// ceil(37/2) = 29.
        /// </summary>
        public virtual RectangleF GetTextPosition(Graphics g, string text, Font font,
            RectangleF rectLayout, StringFormat stringformat)
        {
            SizeF textSize;
            if (tabAlignment == TabAlignment.Top)
            {
                textSize = g.MeasureString(text, font);
            }
            else
            {
                // For every side but Top the transform is reset while measuring, so a scale or
                // rotation on the Graphics does not distort the size; the saved state puts the
                // caller's transform back.
                GraphicsState gs = g.Save();
                g.ResetTransform();
                textSize = g.MeasureString(text, font);
                g.Restore(gs);

                // Only Left and Right reach this swap, which turns the size sideways when vertical
                // text is rotated.
                if (tabAlignment != TabAlignment.Bottom && panelRenderer.TabPanelData.RotateTextWhenVertical)
                {
                    textSize = new SizeF(textSize.Height, textSize.Width);
                }
            }

            textSize = Size.Ceiling(textSize);
            RectangleF textPosition = new RectangleF(0, 0, textSize.Width, textSize.Height);

            // Horizontal positioning
            switch (stringformat.Alignment)
            {
                case StringAlignment.Near:
                    textPosition.Offset(rectLayout.X, 0);
                    break;
                case StringAlignment.Far:
                    // The right edge meets the layout's right edge; text wider than the layout
                    // starts left of rectLayout.X.
                    textPosition.Offset(rectLayout.X + rectLayout.Width - textPosition.Width, 0);
                    break;
                case StringAlignment.Center:
                    // Math.Ceiling gives odd leftover space to the far side, half a pixel more.
                    textPosition.Offset(rectLayout.X +
                        (float)Math.Ceiling((rectLayout.Width - textPosition.Width) / 2), 0);
                    break;
            }

            // Vertical Positioning
            switch (stringformat.LineAlignment)
            {
                case StringAlignment.Near:
                    textPosition.Offset(0, rectLayout.Y);
                    break;
                case StringAlignment.Far:
                    textPosition.Offset(0, rectLayout.Y + rectLayout.Height - textPosition.Height);
                    break;
                case StringAlignment.Center:
                    textPosition.Offset(0, rectLayout.Y +
                        (float)Math.Ceiling((rectLayout.Height - textPosition.Height) / 2));
                    break;
            }
            return textPosition;
        }

        /// <summary>
        /// Rounds the float rectangle to whole pixels because ControlPaint takes an integer
        /// Rectangle.
        /// </summary>
        protected virtual void DrawFocusRect(Graphics g, RectangleF focusRect, Color fore, Color back)
        {
            //Focus Rect...
            ControlPaint.DrawFocusRectangle(g,
                Rectangle.Round(focusRect), fore, back);
        }

        /// <summary>
        /// Places the text with GetTextPosition, then places the image relative to it, shifting the
        /// text to make room. It then pulls overflowing parts back inside rectTextAndImage, clips
        /// the text to that area and draws it through DrawText.
        /// </summary>
        protected virtual void DrawTextAndImage(Graphics g,
            RectangleF rectTextAndImage, Font textFont, Brush brush)
        {
            // Negative size means nothing is left after padding and borders; a zero size still
            // goes on.
            if (rectTextAndImage.Width < 0 || rectTextAndImage.Height < 0)
            {
                // No space left for the text and image
                return;
            }

            RectangleF textPosition;
            RectangleF imagePosition;

            StringFormat stringformat = new StringFormat();
            stringformat.Alignment = panelRenderer.TabPanelData.TextAlignment;
            stringformat.LineAlignment = panelRenderer.TabPanelData.TextLineAlignment;
            // The format only carries the alignments to GetTextPosition, so it is disposed right
            // after.
            textPosition = GetTextPosition(g, tabData.Text, textFont, rectTextAndImage, stringformat);
            stringformat.Dispose();

            // Draw Image...
            Image tabImage = null;
            // The index is checked against the list count, so -1 or an index past the end leaves
            // the tab without an image instead of throwing.
            if (tabData.ImageIndex != -1 && panelRenderer.TabPanelData.ImageList != null
                && panelRenderer.TabPanelData.ImageList.Images.Count > tabData.ImageIndex)
            {
                tabImage = panelRenderer.TabPanelData.ImageList.Images[tabData.ImageIndex];
            }

            Size imageSize = Size.Empty;
            if (panelRenderer.TabPanelData.ImageList != null)
            {
                imageSize = panelRenderer.TabPanelData.ImageList.ImageSize;
            }

            // Same sideways swap as in GetPreferredSize, so placement uses the on-screen image
            // size.
            if (tabAlignment == TabAlignment.Left || tabAlignment == TabAlignment.Right)
            {
                imageSize = new Size(imageSize.Height, imageSize.Width);
            }

            if (tabImage != null)
            {
                // The image rectangle starts at the origin, so each Offset on it below sets that
                // coordinate absolutely rather than nudging it.
                imagePosition = new RectangleF(new PointF(0, 0), imageSize);
                switch (panelRenderer.TabPanelData.ImageAlignmentR)
                {
                    case RelativeImageAlignment.AboveText:
                    case RelativeImageAlignment.BelowText:
                        // With the image above or below, the line alignment decides what moves.
                        // For Near, AboveText pushes the text down by image height plus padding
                        // and puts the image at the top, while BelowText puts the image just under
                        // the text.
                        if (panelRenderer.TabPanelData.TextLineAlignment == StringAlignment.Near)
                        {
                            if (panelRenderer.TabPanelData.ImageAlignmentR == RelativeImageAlignment.AboveText)
                            {
                                textPosition.Offset(0, imagePosition.Height + ImageTextPadding);
                                imagePosition.Offset(0, rectTextAndImage.Top);
                            }
                            else
                            {
                                imagePosition.Offset(0, textPosition.Bottom + ImageTextPadding);
                            }
                        }
                        else if (panelRenderer.TabPanelData.TextLineAlignment == StringAlignment.Far)
                        {
                            // For Far, AboveText puts the image just above the text, while
                            // BelowText lifts the text and puts the image on the bottom edge.
                            if (panelRenderer.TabPanelData.ImageAlignmentR == RelativeImageAlignment.AboveText)
                            {
                                imagePosition.Offset(0, textPosition.Top - imagePosition.Height - ImageTextPadding);
                            }
                            else
                            {
                                textPosition.Offset(0, -(imagePosition.Height + ImageTextPadding));
                                imagePosition.Offset(0, rectTextAndImage.Bottom - imagePosition.Height);
                            }
                        }
                        else
                        {
                            // For Center, the text moves by half of image height plus padding and
                            // the image takes the freed side, so the pair stays centred; with a 16
                            // pixel image and padding 2 the text moves 9 pixels.
                            if (panelRenderer.TabPanelData.ImageAlignmentR == RelativeImageAlignment.AboveText)
                            {
                                textPosition.Offset(0, (imagePosition.Height + ImageTextPadding) / 2);
                                imagePosition.Offset(0, textPosition.Top - imagePosition.Height - ImageTextPadding);
                            }
                            else
                            {
                                textPosition.Offset(0, -(imagePosition.Height + ImageTextPadding) / 2);
                                imagePosition.Offset(0, textPosition.Bottom + ImageTextPadding);
                            }
                        }
                        
                        // Horizontal Positioning
                        if (panelRenderer.TabPanelData.TextAlignment == StringAlignment.Center)
                        {
                            // Centres the image on the text's horizontal midpoint; Near and Far
                            // align it to the area's left or right edge instead.
                            imagePosition.Offset(textPosition.Left + (textPosition.Width - imagePosition.Width) / 2, 0);
                            
                        }
                        else if (panelRenderer.TabPanelData.TextAlignment == StringAlignment.Near)
                        {
                            imagePosition.Offset(rectTextAndImage.Left, 0);
                        }
                        else // Far
                        {
                            imagePosition.Offset(rectTextAndImage.Right - imageSize.Width, 0);
                        }

                        break;

                    case RelativeImageAlignment.LeftOfText:
                    case RelativeImageAlignment.RightOfText:
                        // Same scheme turned sideways. Example, Center with LeftOfText: area X 10
                        // width 60, text width 30 placed at 25, image 16, padding 2; the text
                        // moves 9 to 34 and the image goes to 34-16-2 = 16, so the pair spans 16
                        // to 64.
                        if (panelRenderer.TabPanelData.TextAlignment == StringAlignment.Near)
                        {
                            if (panelRenderer.TabPanelData.ImageAlignmentR == RelativeImageAlignment.LeftOfText)
                            {
                                textPosition.Offset(imagePosition.Width + ImageTextPadding, 0);
                                imagePosition.Offset(rectTextAndImage.Left, 0);
                            }
                            else
                            {
                                imagePosition.Offset(textPosition.Right + ImageTextPadding, 0);
                            }
                        }
                        else if (panelRenderer.TabPanelData.TextAlignment == StringAlignment.Far)
                        {
                            if (panelRenderer.TabPanelData.ImageAlignmentR == RelativeImageAlignment.LeftOfText)
                            {
                                imagePosition.Offset(textPosition.Left - imagePosition.Width - ImageTextPadding, 0);
                            }
                            else
                            {
                                textPosition.Offset(-(imagePosition.Width + ImageTextPadding), 0);
                                imagePosition.Offset(rectTextAndImage.Right - imagePosition.Width, 0);
                            }
                        }
                        else
                        {
                            if (panelRenderer.TabPanelData.ImageAlignmentR == RelativeImageAlignment.LeftOfText)
                            {
                                textPosition.Offset((imagePosition.Width + ImageTextPadding) / 2, 0);
                                imagePosition.Offset(textPosition.Left - imagePosition.Width - ImageTextPadding, 0);
                            }
                            else
                            {
                                textPosition.Offset(-(imagePosition.Width + ImageTextPadding) / 2, 0);
                                imagePosition.Offset(textPosition.Right + ImageTextPadding, 0);
                            }
                        }

                        // Vertical positioning
                        if (panelRenderer.TabPanelData.TextLineAlignment == StringAlignment.Center)
                        {
                            // Centred vertically on the text; Near and Far align it to the area's
                            // top or bottom.
                            imagePosition.Offset(0, textPosition.Top + (textPosition.Height - imagePosition.Height) / 2);
                        }
                        else if (panelRenderer.TabPanelData.TextLineAlignment == StringAlignment.Near)
                        {
                            imagePosition.Offset(0, rectTextAndImage.Top);
                        }
                        else // Far
                        {
                            imagePosition.Offset(0, rectTextAndImage.Bottom - imageSize.Height);
                        }

                        break;

                    case RelativeImageAlignment.Overlap:
                        // Starts at the area's top-left and is centred only in a dimension where
                        // the area is larger, so an oversized image stays anchored top-left.
                        // Example: area 60x20, image 16x16, offsets ceil(22)=22 and ceil(2)=2.
                        imagePosition.Offset(rectTextAndImage.Left, rectTextAndImage.Top);
                        if (rectTextAndImage.Width > imagePosition.Width)
                        {
                            imagePosition.Offset((float)Math.Ceiling((rectTextAndImage.Width - imagePosition.Width) / 2), 0);
                        }
                        if (rectTextAndImage.Height > imagePosition.Height)
                        {
                            imagePosition.Offset(0, (float)Math.Ceiling((rectTextAndImage.Height - imagePosition.Height) / 2));
                        }
                        break;
                }

                // Image Does Not Fit correct padding
                if (!rectTextAndImage.Contains(RectangleF.Union(imagePosition, textPosition)))
                {
                    // When text and image together overflow the area, they are pushed back
                    // according to the image side. For above or left, both shift right and down by
                    // how far the image sticks out past the left or top edge, with shifts clamped
                    // at zero so nothing moves left or up.
                    if (panelRenderer.TabPanelData.ImageAlignmentR == RelativeImageAlignment.AboveText
                        || panelRenderer.TabPanelData.ImageAlignmentR == RelativeImageAlignment.LeftOfText)
                    {
                        float offset = rectTextAndImage.Top - imagePosition.Top;
                        if (offset < 0)
                        {
                            offset = 0;
                        }
                        float offsetX = rectTextAndImage.Left - imagePosition.Left;
                        if (offsetX < 0)
                        {
                            offsetX = 0;
                        }
                        imagePosition.Offset(offsetX, offset);
                        textPosition.Offset(offsetX, offset);
                    }
                    else if (panelRenderer.TabPanelData.ImageAlignmentR == RelativeImageAlignment.BelowText)
                    {
                        // For image below, only the image moves, horizontally, so its left edge
                        // meets the area's left edge, in either direction.
                        float widthOffset = rectTextAndImage.Left - imagePosition.Left;
                        imagePosition.Offset(widthOffset, 0);
                    }
                    else if (panelRenderer.TabPanelData.ImageAlignmentR == RelativeImageAlignment.RightOfText)
                    {
                        // For image right of text, only the image moves, vertically, so its top
                        // meets the area's top.
                        float heightOffset = rectTextAndImage.Top - imagePosition.Top;
                        imagePosition.Offset(0, heightOffset);
                    }
                }

                // The union equals the area only when the image lies fully inside it, so an image
                // that still overflows is not drawn.
                if (rectTextAndImage.Contains(
                    RectangleF.Union(imagePosition, rectTextAndImage)))
                {
                    // RotateFlip changes the Image object itself rather than the Graphics
                    // transform, turning it to suit the strip side before drawing.
                    if (tabAlignment == TabAlignment.Bottom)
                    {
                        tabImage.RotateFlip(RotateFlipType.RotateNoneFlipY);
                    }
                    else if (tabAlignment == TabAlignment.Left)
                    {
                        tabImage.RotateFlip(RotateFlipType.Rotate90FlipX);
                    }
                    else if (tabAlignment == TabAlignment.Right)
                    {
                        tabImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    }

                    g.DrawImage(tabImage, imagePosition);

                    if (tabAlignment == TabAlignment.Right)
                    {
                        tabImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    }
                    else
                    {
                        tabImage.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                    }
                }
            }

            // Text position offset correction when Image exists
            if (RectangleF.Union(textPosition, rectTextAndImage) != rectTextAndImage)
            {
                // Text still starting before the area's left or top edge is pushed back in, but
                // only when there is no image or the image is right of or below the text.
                if (tabImage == null || panelRenderer.TabPanelData.ImageAlignmentR == RelativeImageAlignment.RightOfText
                    || panelRenderer.TabPanelData.ImageAlignmentR == RelativeImageAlignment.BelowText)
                {
                    if (textPosition.X < rectTextAndImage.X)
                    {
                        textPosition.Offset(rectTextAndImage.X - textPosition.X, 0);
                    }
                    if (textPosition.Y < rectTextAndImage.Y)
                    {
                        textPosition.Offset(0, rectTextAndImage.Y - textPosition.Y);
                    }
                }
            }

            // Draw Text
            StringFormat format = new StringFormat();
            // Text longer than its rectangle ends in an ellipsis instead of being cut
            // mid-character.
            format.Trimming = StringTrimming.EllipsisCharacter;
            // Clipping to the area keeps text inside; without overlap the result is empty and the
            // size check below skips drawing.
            textPosition = RectangleF.Intersect(textPosition, rectTextAndImage);
            GraphicsState gsText = null;
            if (panelRenderer.TabPanelData.Alignment == TabAlignment.Left
                || panelRenderer.TabPanelData.Alignment == TabAlignment.Right)
            {
                // Rotated vertical text is mapped into world coordinates with the transform reset,
                // and its alignment is forced to Center; the state is kept so it can be restored
                // after drawing.
                if (panelRenderer.TabPanelData.RotateTextWhenVertical)
                {
                    gsText = g.Save();
                    g.ResetTransform();

                    textPosition = TabUtils.ApplyTransform(g, panelRenderer.TabPanelData.Alignment, textPosition, false);

                    // force the StringFormat.Alignment = StringAlignment.Center, when ROTATED text
                    format.Alignment = StringAlignment.Center;
                }
            }

            // Skips zero-area text, including the empty result of Intersect.
            if (textPosition.Width > 0 && textPosition.Height > 0)
            {
                DrawText(g, textPosition, tabData.Text, textFont, brush, format);
            }

            // Restores the transform only if it was reset above.
            if (gsText != null)
            {
                g.Restore(gsText);
            }

            format.Dispose();
            if (tabImage != null)
            {
                tabImage.Dispose();
            }
        }

        /// <summary>
        /// Draws text in rectText according to the strip side: Top and Right draw as given, Bottom
        /// maps the rectangle with the transform reset, and Left mirrors it horizontally unless
        /// text is rotated. Changes happen between Save and Restore, so the caller's transform is
        /// left as it was.
        /// </summary>
        protected virtual void DrawText(Graphics g, RectangleF rectText, String text, Font textFont,
            Brush brush, StringFormat format)
        {
            if (tabAlignment == TabAlignment.Right || tabAlignment == TabAlignment.Top)
            {
                g.DrawString(text, textFont, brush, rectText, format);
            }
            else // bottom and left
            {
                GraphicsState gs = g.Save();
                RectangleF textPosition = RectangleF.Empty;
                if (tabAlignment == TabAlignment.Bottom)
                {
                    // reset transform to WORLD 
                    g.ResetTransform();
                    textPosition = TabUtils.ApplyTransform(g, tabAlignment, rectText, false);
                }
                else if (tabAlignment == TabAlignment.Left)
                {
                    if (!panelRenderer.TabPanelData.RotateTextWhenVertical)
                    {
                        // With x mirrored, X becomes minus the right edge plus one, so the text
                        // covers nearly the same columns: X 10 width 30 becomes X -39, drawn from
                        // 39 down to 9.
                        g.ScaleTransform(-1, 1);
                        textPosition =
                        new RectangleF(-(rectText.Right - 1), rectText.Top, rectText.Width, rectText.Height);
                    }
                    else
                    {
                        // Used as given; when called from DrawTextAndImage with rotated text, the
                        // rectangle was already mapped there.
                        textPosition = rectText;
                    }
                }

                // Draw Text
                g.DrawString(text, textFont, brush, textPosition, format);

                // Reset Transform
                g.Restore(gs);
            }
        }

        #endregion

        /// <summary>
        /// Tab rectangle assigned from outside; GetCurrentBounds and HitTest build on it.
        /// </summary>
        public virtual RectangleF Bounds
        {
            get
            {
                return bounds;
            }
            set
            {
                bounds = value;
            }
        }

        public TabAlignment TabAlignment
        {
            get
            {
                return tabAlignment;
            }
            set
            {
                tabAlignment = value;
            }
        }

        public virtual void OnPaint(Graphics g, Rectangle clippingRect)
        {
            ITabDefaultProperties tabProps = TabRendererFactory.GetRegisteredExtender(panelRenderer.TabPanelData.TabStyle);

            // The clip is mapped with the last argument true, while the tab's own rectangles below
            // pass false; a tab whose current bounds miss the mapped clip is not painted.
            RectangleF redrawBounds = TabUtils.ApplyTransform(g, TabAlignment, (RectangleF)clippingRect, true);
            if (!GetCurrentBounds().IntersectsWith(redrawBounds))
            {
                return;
            }

            ITabDefaultProperties tabDefaults
                = TabRendererFactory.GetRegisteredExtender(panelRenderer.TabPanelData.TabStyle);
            // Selection is by reference: the panel's selected entry must be this very tabData
            // object, and SelectedIndex -1 means none.
            bool selected = panelRenderer.TabPanelData.SelectedIndex != -1
                && panelRenderer.TabPanelData.TabsData[panelRenderer.TabPanelData.SelectedIndex] == (object)tabData;

            RectangleF rcBounds = GetCurrentBounds();

            RectangleF rcInteriorBounds = rcBounds;
            // The interior is the bounds shrunk by the panel padding on every side.
            rcInteriorBounds = RectangleF.Inflate(rcInteriorBounds,
                    -panelRenderer.TabPanelData.Padding.X, -panelRenderer.TabPanelData.Padding.Y);

            if (!selected)
            {
                // Unselected tabs lose one pixel of height for Top and Left and two for Bottom and
                // Right.
                if (tabAlignment == TabAlignment.Left || tabAlignment == TabAlignment.Top)
                {
                    rcBounds.Height -= 1;
                }
                else
                {
                    rcBounds.Height -= 2;
                }
            }
            else
            {
                // GetCurrentBounds already enlarged the selected tab, so the interior shrinks by
                // half the overlap; Math.Ceiling on a negative half rounds toward zero, so an
                // overlap of (4,3) shrinks it by 2 and 1.
                SizeF overlap = GetOverlapSize();
                rcInteriorBounds = RectangleF.Inflate(rcInteriorBounds, (float)Math.Ceiling(-overlap.Width / 2),
                        (float)Math.Ceiling(-overlap.Height / 2));
            }

            // Stored before the mapping below, so GetRedrawBounds unions rectangles in the same
            // space as GetCurrentBounds.
            lastDrawnBounds = rcBounds;

            rcBounds = TabUtils.ApplyTransform(g, tabAlignment, rcBounds, false);
            rcInteriorBounds = TabUtils.ApplyTransform(g, tabAlignment, rcInteriorBounds, false);

            // Colour falls back from the tab's own colour to the panel's active or inactive
            // colour, then to the style default; Color.Empty marks a value as unset.
            Color backgroundColor = tabData.BackColor;
            if (backgroundColor == Color.Empty)
            {
                if (selected)
                {
                    backgroundColor = panelRenderer.TabPanelData.ActiveTabColor;
                    if (backgroundColor == Color.Empty)
                    {
                        backgroundColor = tabDefaults.DefaultActiveTabColor(panelRenderer.TabPanelData, parent);
                    }
                }
                else
                {
                    backgroundColor = panelRenderer.TabPanelData.InactiveTabColor;
                    if (backgroundColor == Color.Empty)
                    {
                        backgroundColor = tabDefaults.DefaultInactiveTabColor(panelRenderer.TabPanelData, parent);
                    }
                }
            }

            Color foreColor = GetForeColor();

            // A selected tab always uses the panel's active font, ignoring its own font; an
            // unselected tab uses its own font or the style default.
            Font textFont = tabData.Font;
            if (selected)
            {
                textFont = panelRenderer.TabPanelData.ActiveTabFont;
                if (textFont == null)
                {
                    textFont = tabDefaults.DefaultActiveTabFont(panelRenderer.TabPanelData, parent);
                }
            }
            else if (textFont == null)
            {
                textFont = tabDefaults.DefaultInactiveTabFont(panelRenderer.TabPanelData, parent);
            }

            DrawItemState state = DrawItemState.None;

            if (hotTrack)
            {
                state |= DrawItemState.HotLight;
            }

            if (selected)
            {
                state |= DrawItemState.Selected;

                // Focus is flagged only for the selected tab of a focused control.
                if (parent.GetControl().Focused)
                {
                    state |= DrawItemState.Focus;
                }
            }

            // The event carries the default drawing steps as delegates, so a callback can call
            // some and replace others; rectangles are rounded to whole pixels.
            DrawTabEventArgs arg = new DrawTabEventArgs(g, textFont,
                Rectangle.Round(rcBounds), panelRenderer.TabPanelData.TabsData.IndexOf(tabData),
                state, foreColor, backgroundColor, Rectangle.Round(rcInteriorBounds),
               new DrawTabEventArgs.DrawDefaultBackground(this.DrawBackground),
               new DrawTabEventArgs.DrawDefaultBorders(this.DrawBorders),
               new DrawTabEventArgs.DrawDefaultInterior(this.DrawInterior));


            // A callback returning true has done the drawing; otherwise the defaults run in order:
            // background, borders, interior.
            if (drawItemCallback == null || !drawItemCallback(arg))
            {
                DrawBackground(arg);
                DrawBorders(arg);
                DrawInterior(arg);
            }
        }

        /// <summary>
        /// Turns the Graphics for the strip side: Left mirrors x and then rotates by -90 degrees,
        /// Right rotates by -270 degrees, Bottom flips y, and Top leaves it unchanged.
        /// </summary>
        protected virtual void ApplyTransform(System.Drawing.Graphics g)
        {
            switch (TabAlignment)
            {
                case TabAlignment.Left:
                    {
                        g.ScaleTransform(-1, 1);
                        g.RotateTransform(-90, MatrixOrder.Append);
                        break;
                    }
                case TabAlignment.Right:
                    {
                        g.RotateTransform(-270);                       
                        break;
                    }
                case TabAlignment.Bottom:
                    {
                        g.ScaleTransform(1, -1);
                        break;
                    }
                case TabAlignment.Top:
                default:
                    break;
            }
        }

        /// <summary>
        /// Covers both the current bounds and where the tab was last drawn, so a tab that grew or
        /// shrank with selection is fully repainted.
        /// </summary>
        public virtual RectangleF GetRedrawBounds()
        {
            // Redraw the Union of current and previous bounds
            RectangleF rect = GetCurrentBounds();
            return RectangleF.Union(rect, lastDrawnBounds);
        }

        /// <summary>
        /// Window text colour, or the hot-track colour while the tab is hot-tracked.
        /// </summary>
        protected virtual Color GetForeColor()
        {
            Color foreColor = SystemColors.WindowText;
            if (hotTrack)
            {
                foreColor = SystemColors.HotTrack;
            }

            return foreColor;
        }

        /// <summary>
        /// Returns bounds as set, or, for the selected tab, bounds widened by half the overlap on
        /// each side and grown upward by the overlap height. Example: bounds (100,0,80,24), overlap
        /// (4,2): X 98, width 84, Y -2, height 26.
        /// </summary>
        public virtual RectangleF GetCurrentBounds()
        {
            bool selected = panelRenderer.TabPanelData.SelectedIndex != -1
                && panelRenderer.TabPanelData.TabsData[panelRenderer.TabPanelData.SelectedIndex] == (object)tabData;
            if (!selected)
            {
                // Not Selected...
                return bounds;
            }
            else
            {
                // Selected...
                SizeF overlap = GetOverlapSize();
                RectangleF bound = bounds;
                bound.Inflate((float)Math.Ceiling(overlap.Width / 2), 0);
                bound.Offset(0, -overlap.Height);
                bound.Height += overlap.Height;
                return bound;
            }
        }

        /// <summary>
        /// Zero here, so the selected tab is not enlarged unless a subclass overrides this.
        /// </summary>
        public virtual SizeF GetOverlapSize()
        {
            return new SizeF(0, 0);
        }

        /// <summary>
        /// Uses GetCurrentBounds, so the selected tab's enlarged area counts as a hit.
        /// </summary>
        public virtual bool HitTest(PointF mousePosition)
        {
            if (GetCurrentBounds().Contains(mousePosition))
            {
                return true;
            }

            return false;
        }

        #region Renderer Drawing Code...

        /// <summary>
        /// Implemented by subclasses; OnPaint calls them directly or passes them to the callback
        /// through the event args.
        /// </summary>
        protected abstract void DrawBackground(DrawTabEventArgs drawItemInfo);
        protected abstract void DrawBorders(DrawTabEventArgs drawItemInfo);
        protected abstract void DrawInterior(DrawTabEventArgs drawItemInfo);

        #endregion
    }
}
