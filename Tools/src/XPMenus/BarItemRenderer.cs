/*
 * Sizes, paints and tracks mouse state for one bar item inside a parent bar renderer.
 * GetPreferredSize measures text and image so the parent can lay items out. OnPaint clips, rotates
 * for left or right docking and builds a DrawToolbarItemEventArgs. It then either lets the item
 * paint itself through OnDrawToolbarItem or falls back to DrawBackground, DrawBorders and
 * DrawInterior. Mouse handlers drive the HotTrack, Active and ShowingDropDown flags, and each
 * setter repaints only the item's own transformed bounds. A completed click is handed to the
 * parent through DelayedPerformClickOnBarItem, and subclasses supply dropdown behaviour by
 * implementing IDropDownItem and overriding ShowDropDown and HideDropDown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Drawing;
using Syncfusion.ComponentModel;
using Syncfusion.Documentation;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	/// <summary>
	/// Draws a BarItem and handles its mouse interaction.
	/// </summary>
	[DocumentationExclude()]
	public class BarItemRenderer : IBarItemRenderer, IDisposable
	{
		/// <summary>
		/// Spacing between the image and the text of the 
		/// BarItem in pixels.
		/// </summary>
		public static int ImageTextPadding = 2;

		/// <summary>
		/// Amount of space included horizontally between the outer edges of the 
		/// BarItem and the content of a BarItem.
		/// </summary>
		public static int PadX = 2;

		/// <summary>
		/// Amount of space included vertically between the outer edges of the 
		/// BarItem and the content of a BarItem.
		/// </summary>
		public static int PadY = 2;

        /// <summary>
        /// Space reserved for the dropdown arrow at the end of the item when used as a dropdown arrow.
        /// </summary>
        public static int DropDownAreaX = 9;
		
		/// <summary>
		/// Extra width and height that GetPreferredSize adds when XP themes are active and the bar
		/// is not a main menu. GetTextAndImageRect removes half of each from every side, so the
		/// content area keeps its unthemed size.
		/// </summary>
		private const int PaddingForThemesX = 4;
		private const int PaddingForThemesY = 6;

        /// <summary>
        /// Item being drawn. Many members dereference it without a null check, so it has to be set
        /// before sizing, painting or mouse handling.
        /// </summary>
        protected BarItem barItem;		
		protected IBarRenderer parent;
        /// <summary>
        /// Item rectangle in the bar's unrotated layout space. HitTest uses it as is, while Repaint
        /// and OnPaint pass it through BarRenderer.ApplyTransform before it reaches the screen.
        /// </summary>
        protected RectangleF bounds;
		protected bool hotTrack = false;
		protected bool active = false;
		protected bool visible = true;
        /// <summary>
        /// Holds the untransformed Bounds from the latest OnPaint that passed the visibility and
        /// clipping checks.
        /// </summary>
        protected RectangleF lastDrawnBounds = RectangleF.Empty;
		protected bool showingDropDown = false;
		/// <summary>
		/// True only while DropDown's call to the ShowingDropDown setter is running, so a
		/// ShowDropDown override can read whether to preselect an entry.
		/// </summary>
		protected bool showDefaultSelectionInDropdown = false;
		/// <summary>
		/// True when the value-2 bit of the parent bar's BarStyle is set. It removes theme padding
		/// and adds fixed width in GetPreferredSize, and disables themed drawing.
		/// </summary>
		protected bool IsParentMainMenu
		{
			get
			{
				return (((int)parent.Bar.BarStyle & 2) > 0);
			}
		}
		/// <summary>
		/// Text is drawn when the paint style is neither Default nor TextOnlyInMenus, or when the
		/// image index is -1, so an item with no image index shows its text whatever its paint
		/// style.
		/// </summary>
		public virtual bool ShouldDrawText()
		{
			if (this.barItem != null &&
				this.barItem.PaintStyle != PaintStyle.Default &&
				this.barItem.PaintStyle != PaintStyle.TextOnlyInMenus ||
				this.barItem.ImageIndex == -1)
				return true;

			return false;
		}

		/// <summary>
		/// Any paint style except TextOnly allows an image; whether one is actually drawn still
		/// depends on the image list and index.
		/// </summary>
		protected virtual bool ShouldDrawImage()
		{
			if (this.barItem != null && 
				this.barItem.PaintStyle != PaintStyle.TextOnly)
				return true;

			return false;
		}				

		private bool themesEnabled = false;
		public bool ThemesEnabled
		{
			get
			{
				return themesEnabled;
			}
			set
			{
				themesEnabled = value;
			}
		}
		public virtual bool NeedCenterVAlign
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Reads as false while the parent is customizing. The setter refuses to turn tracking on
		/// for a disabled item outside customization. The second comparison skips the repaint when
		/// that refusal leaves the value unchanged. Losing hot tracking also closes an open
		/// dropdown before repainting.
		/// </summary>
		public virtual bool HotTrack
		{
			get
			{
				if (parent.Customizing)
					return false;

				return hotTrack;
			}
			set
			{
				if (this.hotTrack != value)
				{
					if (value && 
                            !barItem.Enabled && 
							!parent.Customizing)
						value = false;

					if (this.hotTrack != value)
					{
						this.hotTrack = value;
						if (!this.hotTrack)
							this.ShowingDropDown = false;

                        Repaint();
					}
				}
			}
		}
		/// <summary>
		/// Pressed state, with the same customizing and disabled rules as HotTrack. A refused
		/// request returns without touching the flag, and a repaint happens only on an actual
		/// change.
		/// </summary>
		public virtual bool Active
		{
			get
			{
				if (parent.Customizing)
					return false;

				return active;
			}
			set
			{
				if (value && 
                        !barItem.Enabled && 
						!parent.Customizing)
					return;

				if (this.active != value)
				{
					this.active = value;
					Repaint();
				}
			}
		}		
		/// <summary>
		/// Opening only takes effect on renderers that implement IDropDownItem. The flag is set
		/// first and then replaced by ShowDropDown's result, so a failed open leaves it false; a
		/// successful open also marks the item Active. Closing clears Active before HideDropDown
		/// runs.
		/// </summary>
		public virtual bool ShowingDropDown
		{
			get
			{
				return showingDropDown;
			}
			set
			{
				if (value && 
                        !barItem.Enabled && 
						!parent.Customizing)
					return;

				if (!(this is IDropDownItem))
					return;

				if (this.showingDropDown != value)
				{
					this.showingDropDown = value;

					if (this.showingDropDown)
					{
						this.showingDropDown = ShowDropDown();
						if (this.showingDropDown)
							this.Active = true;
					}
					else
					{
						this.Active = false;
						this.HideDropDown();
					}

					Repaint();
				}
			}
		}
		public virtual bool Visible
		{
			get
			{
				return visible;
			}
			set
			{
				visible = value;
			}
		}		
		/// <summary>
		/// The default-selection flag is raised only around the opening call and reset right after.
		/// Opens made by setting ShowingDropDown directly therefore see false.
		/// </summary>
		public void DropDown(bool show, bool setDefaultSelection)
		{
			if (show)
			{
				showDefaultSelectionInDropdown = setDefaultSelection;
				this.ShowingDropDown = true;
				showDefaultSelectionInDropdown = false;
			}
			else
				this.ShowingDropDown = false;
		}
		public virtual BarItem BarItem
		{
			get
			{
				return this.barItem;
			}
			set
			{
				this.barItem = value;
			}
		}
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

		/// <summary>
		/// Dispose(bool) is empty here; the finalizer and public Dispose route through it so
		/// subclasses can release resources by overriding it.
		/// </summary>
		~BarItemRenderer()
		{
			Dispose(false);
		}

		public BarItemRenderer(IBarRenderer parent)
		{
			this.parent = parent;
		}

        public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		/// <summary>
		/// Maps the item bounds into the bar control's drawing space for the current dock alignment
		/// before asking the control to repaint that area, so only the item is redrawn.
		/// </summary>
		protected void Repaint()
		{
            RectangleF transformedBounds = BarRenderer.ApplyTransform(parent.GetBarControl().GetGraphics(), parent.Alignment, parent.Bar.BarStyle, this.bounds, false);
            parent.GetBarControl().OnRepaint(transformedBounds);
		}
		public virtual void BarItemPropertyChanged(SyncfusionPropertyChangedEventArgs e)
		{
		}
		/// <summary>
		/// Width is the text width, plus ImageTextPadding and the image width when an indexed image
		/// exists, plus PadX on both sides. Height is the larger of the text and image heights plus
		/// PadY on both sides. Example: text measuring 40x15 becomes 41x16, and a 16x16 image list
		/// with index 0 gives 41+2+16+4 = 63 by 16+4 = 20 before theme or main menu additions.
		/// </summary>
		public virtual SizeF GetPreferredSize(Graphics g)
		{
			SizeF size = SizeF.Empty;

			if (ShouldDrawText() && barItem.Text != "")
			{
				Font font = SystemInformation.MenuFont;
				StringFormat stringformat = new StringFormat();
				stringformat.Trimming = StringTrimming.EllipsisCharacter;
				stringformat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
				SizeF sizeText = g.MeasureString(barItem.Text, font, int.MaxValue, stringformat);
				stringformat.Dispose();
				// Rounding up and adding one pixel each way keeps the text from clipping.
				// GetTextPosition applies the same adjustment, so the measured and placed sizes
				// agree.
				sizeText = Size.Ceiling(sizeText);
				sizeText.Height = sizeText.Height + 1f;
				sizeText.Width = sizeText.Width + 1f;
				size.Width += sizeText.Width;
				size.Height += sizeText.Height;
			}

			Size imageSize = Size.Empty;
			ImageList il = this.barItem.ImageList;
            if (this.parent.Bar.Manager != null &&
                this.parent.Bar.Manager.LargeIcons)
                il = this.barItem.LargeImageList;
                
			if (il != null)
				imageSize = il.ImageSize;

            // Side-docked bars are drawn rotated, so image width and height swap. Main menu items
            // also swap the measured text size, while other items keep the text measured
            // horizontally.
            if (parent.Alignment == CommandBarDockState.Left || 
                parent.Alignment == CommandBarDockState.Right)
            {
				imageSize = new Size (imageSize.Height, imageSize.Width);

                if (((int)parent.Bar.BarStyle & (int)CommandBarStyle.BarItem_MainMenu) > 0)
                    size = new SizeF(size.Height, size.Width);
            }

			bool shouldDrawImage = this.ShouldDrawImage();
			bool shouldPadImage = false;
			if (shouldDrawImage)
			{
				if (imageSize.Width > 0 || imageSize.Height > 0 )
				{
					if (this.barItem.ImageIndex != -1) 
					{
                        shouldPadImage = true;
						size.Width += ImageTextPadding;
                        size.Width += imageSize.Width;
					}
                    size.Height = size.Height < imageSize.Height ? imageSize.Height : size.Height;
				}
            }
			size.Width += PadX * 2;
			size.Height += PadY * 2;

			// Main menu items without an indexed image get a fixed 8 extra pixels of width in
			// place of image padding.
			if (!shouldPadImage && IsParentMainMenu)
                size.Width +=8;
            if (XPThemes.IsThemedOS && XPThemes.IsThemeActive && ThemesEnabled && !IsParentMainMenu)
				size.Width += PaddingForThemesX;
			
			if (XPThemes.IsThemedOS && XPThemes.IsThemeActive && ThemesEnabled && !IsParentMainMenu)
				size.Height += PaddingForThemesY;
			
			return size;
		}

        /// <summary>
        /// Disabled items ignore presses unless the parent is customizing.
        /// </summary>
        public virtual void OnMouseDown(Point pointMouseDown)
		{
			if (!barItem.Enabled && !parent.Customizing)
				return;
            
            this.Active = true;			
		}		
		/// <summary>
		/// A click counts only if the item was still Active and the release falls inside Bounds.
		/// Active is cleared first, then the item is queued on the parent through
		/// DelayedPerformClickOnBarItem instead of being clicked here.
		/// </summary>
		public virtual void OnMouseUp(Point pointMouseUp)
		{
			if (!barItem.Enabled && !parent.Customizing)
				return;

            bool performClick = false;

			if (Active && HitTest(pointMouseUp))
                performClick = true;
			Active = false;

            if(performClick)
                parent.DelayedPerformClickOnBarItem = barItem;
		}

        /// <summary>
        /// The HotTrack setter ignores unchanged values, so moving within the item does not cause
        /// repeated repaints.
        /// </summary>
        public virtual void OnMouseMove(Point pointMouseMove)
		{
			this.HotTrack = HitTest(pointMouseMove);
		}

        protected virtual void DrawFocusRect(Graphics g, RectangleF focusRect, Color fore, Color back)
        {
            ControlPaint.DrawFocusRectangle(g, Rectangle.Round(focusRect), fore, back);
        }		
        /// <summary>
        /// Measures the text and places that rectangle inside rectLayout according to the format's
        /// horizontal and vertical alignment; centering rounds the offset up. Example: a 50-wide
        /// layout at X=10 with 21-wide text gives 10+ceil(14.5) = 25. The caller's format has its
        /// HotkeyPrefix overwritten.
        /// </summary>
        public virtual RectangleF GetTextPosition(Graphics g, string text, Font font, RectangleF rectLayout,
			StringFormat stringformat)
		{
			stringformat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            SizeF sizeText;
            if (parent.Alignment != CommandBarDockState.Left && 
                parent.Alignment != CommandBarDockState.Right)
			    sizeText = g.MeasureString(text, font, int.MaxValue, stringformat);
            else
            {
                // For side docking, measurement is done with the transform reset and then
                // restored, so the rotation on g does not enter the measured size.
                System.Drawing.Drawing2D.GraphicsState transformState = g.Save();
                g.ResetTransform();
                sizeText = g.MeasureString(text, font, int.MaxValue, stringformat);
                g.Restore(transformState);

                if (((int)parent.Bar.BarStyle & (int)CommandBarStyle.BarItem_MainMenu) > 0)
                    sizeText = new SizeF(sizeText.Height, sizeText.Width);
            }
            sizeText = Size.Ceiling(sizeText);
            sizeText.Height += 1;
            sizeText.Width += 1;
		
            RectangleF textBounds = new RectangleF(0, 0, sizeText.Width, sizeText.Height);
            switch(stringformat.Alignment)
            {
                case StringAlignment.Near :
                    textBounds.Offset(rectLayout.X, 0);
                    break;
                case StringAlignment.Far :
                    textBounds.Offset(rectLayout.X + rectLayout.Width - textBounds.Width, 0);
                    break;
                case StringAlignment.Center :
                    textBounds.Offset(rectLayout.X + (int)(Math.Ceiling((rectLayout.Width - textBounds.Width)/2)), 0);
                    break;
            }
            switch(stringformat.LineAlignment)
            {
                case StringAlignment.Near :
                    textBounds.Offset(0, rectLayout.Y);
                    break;
                case StringAlignment.Far :
                    textBounds.Offset(0, rectLayout.Y + rectLayout.Height - textBounds.Height);
                    break;
                case StringAlignment.Center :
                    textBounds.Offset(0, rectLayout.Y + (int)(Math.Ceiling((rectLayout.Height - textBounds.Height)/2)));
                    break;
            }
            return textBounds;
		}

		/// <summary>
		/// For side docking the line is drawn in rotated space, 3 pixels before the item's leading
		/// edge. Afterwards the whole transform is cleared rather than restored to an earlier
		/// state.
		/// </summary>
		public virtual void DrawSeparator(Graphics g)
		{
			ApplyTransform(g);

            g.DrawLine(SystemPens.ControlDark, bounds.X - 3, bounds.Y, bounds.X - 3, bounds.Bottom);
			g.ResetTransform();
		}        
		            
		/// <summary>
		/// Places the image at the start of the content rectangle, vertically centered, and shifts
		/// the text right by the image width plus ImageTextPadding before drawing it. Without a
		/// usable image the text is centered horizontally instead.
		/// </summary>
		protected virtual void DrawTextAndImage(Graphics g, RectangleF rectTextAndImage, Font textFont,
			Brush textBrush, Color bgColor, DrawItemState state)
		{
			// Nothing is drawn for an empty or inverted content rectangle.
			if (rectTextAndImage.Width <= 0 ||
				rectTextAndImage.Height <= 0 )
				return;

			bool shouldDrawImage = this.ShouldDrawImage();
			bool enabled = !((state & DrawItemState.Disabled)>0);

			Image image = null; 
			Size imageSize = Size.Empty;
			ImageList il = this.barItem.ImageList;
			if (this.parent.Bar.Manager != null &&
				this.parent.Bar.Manager.LargeIcons)
                il = this.barItem.LargeImageList;

			StringFormat stringformat = new StringFormat();
			if (!shouldDrawImage || barItem.ImageIndex == -1 || il == null || il.Images.Count <= barItem.ImageIndex)
				stringformat.Alignment = StringAlignment.Center;

			RectangleF textBounds = GetTextPosition(g, barItem.Text, textFont, rectTextAndImage, stringformat);
			stringformat.Dispose();

			if (shouldDrawImage)
			{
				if (barItem.ImageIndex != -1 && il != null && il.Images.Count > barItem.ImageIndex)
					image = il.Images[barItem.ImageIndex];
                if (il != null)
                {
                    if (this.parent.Bar.Manager != null &&
                        this.parent.Bar.Manager.LargeIcons)
                        imageSize = this.barItem.LargeImageList.ImageSize;
                    else
                        imageSize = il.ImageSize;
                }
			
				if (parent.Alignment == CommandBarDockState.Left || 
                    parent.Alignment == CommandBarDockState.Right)
                    imageSize = new Size (imageSize.Height, imageSize.Width);
			}

			if (image != null)
			{
				RectangleF imageBounds = 
					new RectangleF(new PointF(rectTextAndImage.Left, rectTextAndImage.Top), imageSize);
				
				if (rectTextAndImage.Height > imageBounds.Height)
					imageBounds.Offset(0, (rectTextAndImage.Height - imageBounds.Height) / 2f);

				textBounds.Offset(imageBounds.Width + ImageTextPadding, 0);

				// For side docking the image is turned 270 degrees before drawing and another 90
				// afterwards, which completes a full turn back to its original orientation.
				if (parent.Alignment == CommandBarDockState.Left || 
                    parent.Alignment == CommandBarDockState.Right)
					image.RotateFlip(RotateFlipType.Rotate270FlipNone);

				// Unthemed, or themed but disabled: a grayed copy at half strength (disabled) or a
				// shadow (enabled) is drawn when dropped, hot, active or disabled, except when hot
				// and active together. In the hot, dropped or active-only cases it moves one pixel
				// down-right, or down-left when rotated.
				if (!(XPThemes.IsThemedOS && XPThemes.IsThemeActive && ThemesEnabled && enabled))
				{
					if (ShowingDropDown || 
						((HotTrack || Active || !enabled) && !(HotTrack && Active)))
					{
						if (HotTrack || ShowingDropDown || (!HotTrack && Active))
						{
							if (parent.Alignment != CommandBarDockState.Left && 
                                parent.Alignment != CommandBarDockState.Right)
								imageBounds.Offset(1, 1);
							else
								imageBounds.Offset(1, -1);
						}

						if (!enabled)
							DrawingUtils.DrawGrayedImage(g, image,
								(int)imageBounds.Left, (int)imageBounds.Top, 0.5f);
						else
							DrawingUtils.DrawShadow(g, image,
								(int)imageBounds.Left, (int)imageBounds.Top);
					}
				}

				// Unthemed raised states then move the real image two pixels back. Combined with
				// the earlier one-pixel nudge, it ends one pixel up-left of its resting spot with
				// the shadow showing beneath.
				if (enabled)
				{
					if (!(XPThemes.IsThemedOS && XPThemes.IsThemeActive && ThemesEnabled))
					{
						if (HotTrack && !Active || (ShowingDropDown || (!HotTrack && Active)))
						{
							if (parent.Alignment != CommandBarDockState.Left && 
								parent.Alignment != CommandBarDockState.Right)
								imageBounds.Offset(-2, -2);
							else
								imageBounds.Offset(-2, 2);
						}
					}

					g.DrawImage(image, imageBounds);
					
					// In the resting state, a translucent layer of the background color at alpha
					// 80 is laid over the image to soften it.
					if (!HotTrack && !Active && !ShowingDropDown)
						using (SolidBrush imageBrush = new SolidBrush(Color.FromArgb(80, bgColor))) g.FillRectangle(imageBrush, imageBounds);
				}

				if (parent.Alignment == CommandBarDockState.Left || 
                    parent.Alignment == CommandBarDockState.Right)
					image.RotateFlip(RotateFlipType.Rotate90FlipNone);
				image.Dispose();
			}

			if (ShouldDrawText())
			{
				// Rotated main menu text takes the full content height; other text is centered
				// vertically when the content rectangle is taller.
				if ((parent.Alignment == CommandBarDockState.Left || 
                        parent.Alignment == CommandBarDockState.Right) 
					  && ( ( (int)parent.Bar.BarStyle & (int)CommandBarStyle.BarItem_MainMenu) > 0 ))
					textBounds.Height = rectTextAndImage.Height;
				else
				{
					//Only do vertical centering if the item is not part of a main menu bar
				   if (rectTextAndImage.Height > textBounds.Height)
						textBounds.Offset(0, (rectTextAndImage.Height - textBounds.Height) / 2f);
				}
				

			StringFormat stringFormat = new StringFormat();
			stringFormat.Trimming = StringTrimming.EllipsisCharacter;
			stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
	
				System.Drawing.Drawing2D.GraphicsState state2 = null;
				//State2 has a higher scope than state because it is set only if the main menu item is rotated
				if (parent.Alignment == CommandBarDockState.Left ||
					parent.Alignment == CommandBarDockState.Right)
				{
					// Rotated main menu text is drawn with the transform reset, its bounds mapped
					// through BarRenderer.ApplyTransform and centered. state2 restores the
					// rotation afterwards for the rest of DrawInterior.
					if (((int)parent.Bar.BarStyle & (int)CommandBarStyle.BarItem_MainMenu) > 0)
						//store a state only if rotating else do not store any state
					{
                        state2 = g.Save();
						g.ResetTransform();
						textBounds = BarRenderer.ApplyTransform(g,
							parent.Alignment, parent.Bar.BarStyle, textBounds, false);
						stringFormat.Alignment = StringAlignment.Center;
					}
				}
				if (textBounds.Width > 0 && textBounds.Height > 0)
					g.DrawString(barItem.Text, textFont, textBrush, textBounds, stringFormat);
				stringFormat.Dispose();
				
				if (state2 != null)
				{
					g.Restore(state2);
				}				
			}
		}
		/// <summary>
		/// Shrinks Bounds by PadX and PadY on each side, plus half the theme padding when themed,
		/// undoing what GetPreferredSize added. It then maps the result into drawing coordinates.
		/// </summary>
		protected virtual RectangleF GetTextAndImageRect(Graphics g, Rectangle clippingRect)
		{
			RectangleF textAndImageBounds = this.Bounds;
			textAndImageBounds = RectangleF.Inflate(textAndImageBounds, 
				-PadX, -PadY);

			if (XPThemes.IsThemedOS && XPThemes.IsThemeActive && ThemesEnabled && !IsParentMainMenu)
				textAndImageBounds.Inflate(-PaddingForThemesX / 2, -PaddingForThemesY / 2);

            textAndImageBounds = BarRenderer.ApplyTransform(g, 
				parent.Alignment, parent.Bar.BarStyle, textAndImageBounds, false);
			return textAndImageBounds;
		}
		/// <summary>
		/// Hot and active together give the pressed color. Either one alone gives the selection
		/// color, or its checked variant. A checked idle item gets the control background at alpha
		/// 80, and any other item the plain control background, which DrawBackground leaves
		/// unfilled.
		/// </summary>
		protected virtual Color GetBGColor()
		{
			Color bgColor = parent.GetBarControl().GetControl().BackColor;

			if (this.HotTrack && this.Active)
				bgColor = MenuColors.PressedSelColor;
			else
				if (this.HotTrack || this.Active)
			{
				bgColor = MenuColors.SelColor;
				if (this.barItem.Checked)
					bgColor = MenuColors.CheckedSelColor;
			}
			else
				if (this.barItem.Checked)
				bgColor = Color.FromArgb(80, bgColor);

			return bgColor;
		}

		/// <summary>
		/// Disabled wins over all other states; only hot plus active changes the normal window text
		/// color.
		/// </summary>
		protected virtual Color GetForeColor(DrawItemState state)
		{
			Color foreColor = SystemColors.WindowText;
			if ((state & DrawItemState.Disabled) > 0)
				foreColor = SystemColors.GrayText;
			else
				if (this.HotTrack && this.Active)
				foreColor = SystemColors.ActiveCaptionText;

			return foreColor;
        }

		/// <summary>
		/// The clipping rectangle is mapped back into layout space with the inverse transform so it
		/// can be compared with the untransformed Bounds; items outside it skip all drawing.
		/// </summary>
		public virtual void OnPaint(Graphics g, Rectangle clippingRect)
		{
			if (!Visible)
				return;

			RectangleF rect = BarRenderer.ApplyTransform(g, parent.Alignment, parent.Bar.BarStyle, clippingRect, true);
			if (!Bounds.IntersectsWith(rect))
				return;

			RectangleF transformedBounds = Bounds;
            lastDrawnBounds = transformedBounds;
			transformedBounds = BarRenderer.ApplyTransform(g, parent.Alignment, parent.Bar.BarStyle, transformedBounds, false);

			RectangleF rectTextAndImage = GetTextAndImageRect(g, clippingRect);

			Color bgColor = GetBGColor();
			Font textFont = SystemInformation.MenuFont;

			DrawItemState state = DrawItemState.None;
			if (HotTrack)
				state |= DrawItemState.Selected;
			// The disabled look applies only when neither the parent renderer nor the item's
			// manager is customizing.
			if (!barItem.Enabled && !parent.Customizing)
			{
				if (barItem.Manager == null || !barItem.Manager.Customizing)
					state |= DrawItemState.Disabled;
			}			
			Color foreColor = GetForeColor(state);
			
			DrawToolbarItemEventArgs args = new DrawToolbarItemEventArgs(
				g, this.IsMouseDown(), this.ShowingDropDown, textFont, Rectangle.Round(transformedBounds),
                -1 /*Not applicable for bar items*/, state, foreColor, bgColor, Rectangle.Round(rectTextAndImage), 
                new DrawToolbarItemEventArgs.DrawDefaultBackground(DrawBackground),
				new DrawToolbarItemEventArgs.DrawDefaultBorders(DrawBorders),
				new DrawToolbarItemEventArgs.DrawDefaultInterior(DrawInterior)
			);
				
			// A false result means no handler painted the item, so the default three steps run
			// with themes allowed. The delegates in args let a handler call those same steps
			// itself.
			if (!barItem.OnDrawToolbarItem(args))
			{
                DrawBackground(args, true);
                DrawBorders(args, true);
                DrawInterior(args);
            }
        }

		protected virtual bool IsMouseDown()
		{
			return Active;
		}
		/// <summary>
		/// Later checks override earlier ones: disabled wins outright, otherwise Active beats
		/// checked, which beats hot. A checked item that is also hot maps to SelectedSelHot.
		/// </summary>
		protected virtual int GetCurrentThemeState(DrawToolbarItemEventArgs drawItemInfo)
		{
			int tsCurrentState = (int)XPThemes.ThemeState.Normal;

			if ((drawItemInfo.State & DrawItemState.Disabled) > 0)
				tsCurrentState = (int)XPThemes.ThemeState.Disabled;
			else
			{
				if (this.HotTrack)
					tsCurrentState = (int)XPThemes.ThemeState.Hot;
				if (barItem.Checked)
				{
					tsCurrentState = (int)XPThemes.ThemeState.Selected;
					
					//selection state of the ToolbarItems

					if (this.HotTrack)
						tsCurrentState =(int) XPThemes.ThemeState.SelectedSelHot;
				}

				if (Active)
					tsCurrentState = (int)XPThemes.ThemeState.Pressed;
			}

			return tsCurrentState;
		}
		
		/// <summary>
		/// Themed non-main-menu items with useThemes are painted entirely by the themed button
		/// drawer, using part 1 and the state from GetCurrentThemeState. Otherwise the rectangle is
		/// filled only when the color differs from the bar control's background, so an idle
		/// unchecked item stays unpainted.
		/// </summary>
		protected virtual void DrawBackground(DrawToolbarItemEventArgs drawItemInfo, bool useThemes)
		{
			Graphics g = drawItemInfo.Graphics;
			Rectangle rect = drawItemInfo.Bounds;
			
			if (XPThemes.IsThemedOS && XPThemes.IsThemeActive && ThemesEnabled && !IsParentMainMenu)
			{
				if (useThemes)
				{
					ThemedToolBarDrawing themedDrawing = parent.GetBarControl().ThemedDrawing;
					int itemState = GetCurrentThemeState(drawItemInfo);
					themedDrawing.DrawButton(g, 1, itemState, rect);
					return;
				}
			}
			
			Color backColor = drawItemInfo.BackColor;

            if (backColor != parent.GetBarControl().GetControl().BackColor)
            {
                using (SolidBrush backBrush = new SolidBrush(backColor)) g.FillRectangle(backBrush, rect);
            }
		}
        /// <summary>
        /// Themed drawing already produced the whole button, so no border is added then. The
        /// rectangle shrinks by one pixel in width and height because DrawRectangle strokes one
        /// pixel past the right and bottom edges.
        /// </summary>
        protected virtual void DrawBorders(DrawToolbarItemEventArgs drawItemInfo, bool useThemes)
        {
			if (XPThemes.IsThemedOS && XPThemes.IsThemeActive && ThemesEnabled && !IsParentMainMenu)
			{
				if (useThemes)
					return;
			}
			
            Graphics g = drawItemInfo.Graphics;

            if (HotTrack || Active || this.barItem.Checked)
            {
                Pen p = new Pen(MenuColors.SelBorderColor);
				Rectangle rect = drawItemInfo.Bounds;
				rect.Width-=1;
				rect.Height-=1;
                g.DrawRectangle(p, rect);
                p.Dispose();
            }
        }
        /// <summary>
        /// Maps the interior back to layout coordinates and rotates g, so DrawTextAndImage works in
        /// unrotated layout space. The transform is reset when done.
        /// </summary>
        protected virtual void DrawInterior(DrawToolbarItemEventArgs drawItemInfo)
        {
            Graphics g = drawItemInfo.Graphics;

			RectangleF textAndImageBounds = BarRenderer.ApplyTransform(g, 
				parent.Alignment, parent.Bar.BarStyle, drawItemInfo.BoundsInterior, true);

			ApplyTransform(g);

			Brush textBrush = new SolidBrush(drawItemInfo.ForeColor);

			DrawTextAndImage(g, textAndImageBounds, drawItemInfo.Font, textBrush, 
				drawItemInfo.BackColor,	drawItemInfo.State);
			textBrush.Dispose();
			g.ResetTransform();
        }
		protected virtual void HideDropDown()
		{
		}
		protected virtual bool ShowDropDown()
		{
			return false;
		}		
        /// <summary>
        /// A rotation of -270 degrees equals +90, a quarter turn for side-docked bars; other
        /// alignments leave g unchanged.
        /// </summary>
        protected virtual void ApplyTransform(Graphics g)
        {
            switch (parent.Alignment)
            {
                case CommandBarDockState.Left :
                case CommandBarDockState.Right :
                    g.RotateTransform(-270);
                    break;
            }
        }

        /// <summary>
        /// Compares against the untransformed Bounds, so points have to be given in the bar's
        /// layout coordinates.
        /// </summary>
        public virtual bool HitTest(PointF mousePosition)
		{
			if (Bounds.Contains(mousePosition))
				return true;

			return false;
		}
	}
}
