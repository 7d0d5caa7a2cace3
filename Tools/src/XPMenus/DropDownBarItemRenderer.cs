/*
 * Renders a command-bar item that opens a popup and acts as that popup's parent. The popup is
 * either a parent item's child menu grid or a drop-down item's popup control container. For
 * drop-down-style items a strip of DropDownAreaX on the trailing edge holds an arrow. Mouse points
 * are shifted by that strip before they are tested against bounds, so a press on the main part and
 * a press on the arrow act differently. Active and ShowingDropDown are tied together: deactivating
 * clears ShowingDropDown, and ChildClosing clears the popup reference and the showing and
 * hot-track flags. Colors, borders and themed backgrounds are picked from HotTrack, Active,
 * ShowingDropDown and Checked.
 */
namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    using Syncfusion.Drawing;
    using Syncfusion.Windows.Forms;
    using Syncfusion.Documentation;

    [DocumentationExcludeAttribute]
    public class DropDownBarItemRenderer : BarItemRenderer, IDropDownItem
    {
        /// <summary>
        /// The popup currently opened by ShowDropDown. It is cleared in ChildClosing, and IsShowing
        /// and HideDropDown work only while it is set.
        /// </summary>
        protected Syncfusion.Windows.Forms.IPopupChild popupChild;

        /// <summary>
        /// The owning bar renderer, kept so that KeyboardMessage can forward messages to it.
        /// </summary>
        protected Syncfusion.Windows.Forms.IPopupParent popupParent;

        public DropDownBarItemRenderer(IBarRenderer parent) : base(parent)
        {
            this.popupParent = parent;
        }

        /// <summary>
        /// The setter acts only when the value changes. On deactivation it also clears
        /// ShowingDropDown, so an open drop-down does not outlive the item's active state.
        /// </summary>
        public override bool Active
        {
            get
            {
                return base.Active;
            }
            set
            {
                if(this.active != value)
                {
                    base.Active = value;
                    if(!this.active)
                    {
                        this.ShowingDropDown = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns false only for a plain parent item (not drop-down style) on the main menu, so
        /// top-level menu entries get no arrow. ShouldDrawText and ShouldDrawImage use the same
        /// test to force text on and the image off for those entries.
        /// </summary>
        protected bool ShouldDrawDropDown()
        {
            bool isItemDropDownStyle = DropDownBarItemRenderer.IsItemDropDownStyle(this.barItem);
            if(this.barItem is ParentBarItem && !isItemDropDownStyle)
            {
                if(this.IsParentMainMenu)
                {
                    return false;
                }
            }
            return true;
        }

        public override bool ShouldDrawText()
        {
            bool isItemDropDownStyle = DropDownBarItemRenderer.IsItemDropDownStyle(this.barItem);
            if(this.barItem is ParentBarItem && !isItemDropDownStyle)
            {
                if(this.IsParentMainMenu)
                {
                    return true;
                }
            }
            return base.ShouldDrawText();
        }

        protected override bool ShouldDrawImage()
        {
            bool isItemDropDownStyle = DropDownBarItemRenderer.IsItemDropDownStyle(this.barItem);
            if(this.barItem is ParentBarItem && !isItemDropDownStyle)
            {
                if(this.IsParentMainMenu)
                {
                    return false;
                }
            }
            return base.ShouldDrawImage();
        }

        /// <summary>
        /// The arrow strip is added along the bar's length: to the width on top, bottom or floating
        /// bars, and to the height on bars docked left or right.
        /// </summary>
        public override SizeF GetPreferredSize(Graphics g)
        {
            SizeF s = base.GetPreferredSize(g);
            if(this.ShouldDrawDropDown())
            {
                if(this.parent.Alignment != CommandBarDockState.Left && this.parent.Alignment != CommandBarDockState.Right)
                {
                    s.Width += BarItemRenderer.DropDownAreaX;
                }
                else
                {
                    s.Height += BarItemRenderer.DropDownAreaX;
                }
            }
            return s;
        }

        /// <summary>
        /// For a horizontal bar, a point within the last DropDownAreaX + PadX of the item is pushed
        /// past bounds.Right. For example, with bounds spanning X 10 to 60 and a sum of 12, a point
        /// at X 55 moves to 67 and tests as outside. This is how callers tell an arrow hit from a
        /// main-part hit.
        /// </summary>
        private Point OffsetPointByDropDownArea(Point point)
        {
            if(this.ShouldDrawDropDown())
            {
                if(this.parent.Alignment != CommandBarDockState.Left && this.parent.Alignment != CommandBarDockState.Right)
                {
                    point.X += BarItemRenderer.DropDownAreaX + BarItemRenderer.PadX;
                }
                else
                {
                    point.Y -= BarItemRenderer.DropDownAreaX + BarItemRenderer.PadY;
                }
            }
            return point;
        }

        /// <summary>
        /// True for every DropDownBarItem, and for a ParentBarItem only when its ParentStyle is
        /// DropDown. These are the items with a separate arrow area.
        /// </summary>
        internal static bool IsItemDropDownStyle(BarItem barItem)
        {
            if(barItem is DropDownBarItem || (barItem is ParentBarItem && ((ParentBarItem) barItem).ParentStyle == ParentBarItemStyle.DropDown))
                return true;
            return false;
        }

        /// <summary>
        /// Disabled items ignore the press unless the bar is being customized.
        /// </summary>
        public override void OnMouseDown(Point pointMouseDown)
        {
            if(!barItem.Enabled && !this.parent.Customizing)
                return;

            if(!this.ShowingDropDown)
            {
                this.Active = true;

                // Outside customizing, a drop-down-style item opens only when the shifted point
                // falls outside bounds, that is, when the arrow strip is pressed. A press on the
                // main part just activates the item.
                if(!this.parent.Customizing && DropDownBarItemRenderer.IsItemDropDownStyle(barItem))
                {
                    pointMouseDown = this.OffsetPointByDropDownArea(pointMouseDown);
                    if(!bounds.Contains(pointMouseDown))
                    {
                        this.ShowingDropDown = true;
                    }
                }
                else
                {
                    this.ShowingDropDown = true;
                }
            }
            else if(this.parent.Customizing)
            {
                this.ShowingDropDown = false;
                this.Active = false;
            }
        }

        public override void OnMouseUp(Point pointMouseUp)
        {
            if(!barItem.Enabled && !this.parent.Customizing)
                return;

            // A release while the drop-down is marked showing only clears it and returns, so no
            // click is queued.
            if(this.ShowingDropDown)
            {
                this.ShowingDropDown = false;
                return;
            }

            bool clicked = false;

            // Only a drop-down-style item released on its main part counts as a click. Other items
            // never queue one here.
            if(DropDownBarItemRenderer.IsItemDropDownStyle(barItem))
            {
                pointMouseUp = this.OffsetPointByDropDownArea(pointMouseUp);
                if(bounds.Contains(pointMouseUp))
                {
                    clicked = true;
                }
            }

            if(!this.ShowingDropDown)
                this.Active = false;

            if(clicked)
            {
                // The click is not raised directly but handed to the parent bar to perform later.
                this.parent.DelayedPerformClickOnBarItem = barItem;
            }
        }

        public override void OnMouseMove(Point pointMouseMove)
        {
            // Hot tracking is frozen while the drop-down is open.
            if(!barItem.Enabled || this.ShowingDropDown)
                return;

            if(DropDownBarItemRenderer.IsItemDropDownStyle(barItem))
            {
                pointMouseMove = this.OffsetPointByDropDownArea(pointMouseMove);
            }
            // For drop-down-style items the shifted point leaves bounds over the arrow strip, so
            // hovering the arrow clears HotTrack.
            this.HotTrack = bounds.Contains(pointMouseMove);
        }

        protected override void DrawTextAndImage(Graphics g, RectangleF rectTextAndImage, Font textFont, Brush textBrush, Color bgColor, DrawItemState state)
        {
            base.DrawTextAndImage(g, rectTextAndImage, textFont, textBrush, bgColor, state);

            if(rectTextAndImage.Width <= 0 || rectTextAndImage.Height <= 0)
                return;
            // With an active visual theme, drop-down-style items off the main menu get their arrow
            // from the themed background in DrawBackground, so none is drawn here.
            if(XPThemes.IsThemedOS == true && XPThemes.IsThemeActive && this.ThemesEnabled && !this.IsParentMainMenu && DropDownBarItemRenderer.IsItemDropDownStyle(barItem))
            {
                return;
            }

            if(this.ShouldDrawDropDown())
            {
                // The transform is reset so that the triangle is placed in the coordinates
                // returned by ApplyTransform. The saved state is restored afterwards so the
                // caller's transform survives.
                GraphicsState s = g.Save();
                g.ResetTransform();
                RectangleF bgRect = BarRenderer.ApplyTransform(g, parent.Alignment, parent.Bar.BarStyle, this.bounds, false);
                // The arrow's baseline sits 2 below the vertical center, rounded up. For example,
                // top 4 and height 22 give 4 + 11 + 2 = 17, and the triangle runs from (Right-9,
                // 14) and (Right-4, 14) down to (Right-7, 17).
                float posY = bgRect.Top + bgRect.Height/2 + 2;
                posY = (float) Math.Ceiling((double) posY);

                PointF[] points = new PointF[4];
                points[0] = new PointF(bgRect.Right - 9, posY - 3);
                points[1] = new PointF(bgRect.Right - 4, posY - 3);
                points[2] = new PointF(bgRect.Right - 7, posY);
                // The fourth point repeats the first to close the outline.
                points[3] = new PointF(bgRect.Right - 9, posY - 3);

                System.Drawing.Color textColor = SystemColors.ControlText;
                if((state & System.Windows.Forms.DrawItemState.Disabled) > 0)
                {
                    textColor = SystemColors.GrayText;
                }

                using(System.Drawing.Drawing2D.GraphicsPath xpTrianglePath = new System.Drawing.Drawing2D.GraphicsPath())
                {
                    xpTrianglePath.AddLines(points);
                    using(SolidBrush triangleBrush = new SolidBrush(textColor))
                    using(Region triangleRegion = new Region(xpTrianglePath))
                        g.FillRegion(triangleBrush, triangleRegion);
                }
                g.Restore(s);
            }
        }

        /// <summary>
        /// The width is reduced by the arrow strip so that text and image stop short of the arrow.
        /// </summary>
        protected override RectangleF GetTextAndImageRect(Graphics g, Rectangle clippingRect)
        {
            RectangleF rectTextAndImage = base.GetTextAndImageRect(g, clippingRect);
            if(this.ShouldDrawDropDown())
            {
                rectTextAndImage.Width -= BarItemRenderer.DropDownAreaX;
            }
            return rectTextAndImage;
        }

        /// <summary>
        /// Hot or active items without an open drop-down get the selection color, with a separate
        /// shade when checked. A checked item at rest gets the bar's back color at alpha 80 of 255.
        /// </summary>
        protected override Color GetBGColor()
        {
            Color bgColor = parent.GetBarControl().GetControl().BackColor;
            // First Level Menu
            if((this.HotTrack || this.Active) && !this.ShowingDropDown)
            {
                bgColor = MenuColors.SelColor;
                if(barItem.Checked == true)
                    bgColor = MenuColors.CheckedSelColor;
            }
            else
            {
                if(barItem.Checked == true)
                    bgColor = Color.FromArgb(80, bgColor);
            }
            
            return bgColor;
        }

        protected override Color GetForeColor(DrawItemState state)
        {
            Color foreColor = SystemColors.WindowText;
            if((state & DrawItemState.Disabled) > 0)
            {
                foreColor = SystemColors.GrayText;
            }
            else
            {
                // The highlight text color needs both HotTrack and Active, which is stricter than
                // GetBGColor's either-or test.
                if((this.HotTrack && this.Active) && (!this.ShowingDropDown))
                    foreColor = SystemColors.ActiveCaptionText;
            }

            return foreColor;
        }

        /// <summary>
        /// The pressed look requires the pointer over an active item with no drop-down open.
        /// </summary>
        protected override bool IsMouseDown()
        {
            if((this.HotTrack && this.Active) && (!this.ShowingDropDown))
                return true;
            return false;
        }

        protected override void DrawBackground(Syncfusion.Windows.Forms.DrawToolbarItemEventArgs drawItemInfo, bool useThemes)
        {
            // The themed path applies only with an active theme, themes enabled, and a bar that is
            // not the main menu. Items that are not drop-down style fall back to the base drawing.
            if(XPThemes.IsThemedOS == true && XPThemes.IsThemeActive && ThemesEnabled && !this.IsParentMainMenu)
            {
                if(DropDownBarItemRenderer.IsItemDropDownStyle(barItem) == false)
                {
                    base.DrawBackground(drawItemInfo, useThemes);
                    return;
                }
                ThemedToolBarDrawing ctlDraw = this.parent.GetBarControl().ThemedDrawing;
                Rectangle bounds = drawItemInfo.Bounds;

                Rectangle drawingBounds = bounds;
                // The button is split into a main part, the bounds less DropDownAreaX + PadX, and
                // an arrow part that covers the rest. For example, width 40 with a sum of 12 gives
                // a main part of 28 and an arrow part of 12.
                drawingBounds.Width = bounds.Width - BarItemRenderer.DropDownAreaX - BarItemRenderer.PadX;
                int state = GetCurrentThemeState(drawItemInfo);
                // While the drop-down is open, fixed theme states replace the computed one for
                // each part.
                if(this.ShowingDropDown)
                {
                    state = 2;
                }
                ctlDraw.DrawButton(drawItemInfo.Graphics, 3, state, drawingBounds);

                Rectangle drawingBounds1 = new Rectangle(drawingBounds.Right, bounds.Y, bounds.Width - drawingBounds.Width, bounds.Height);
                if(this.ShowingDropDown)
                {
                    state = 3;
                }
                ctlDraw.DrawButton(drawItemInfo.Graphics, 4, state, drawingBounds1);
                return;
            }
            base.DrawBackground(drawItemInfo, useThemes);
            // In the non-themed path the pressed fill covers only the main part of drop-down-style
            // items, leaving the arrow strip unfilled.
            if((this.HotTrack && this.Active) && (!this.ShowingDropDown))
            {
                Brush bgBrush = new SolidBrush(MenuColors.PressedSelColor);
                Rectangle selectBounds = drawItemInfo.Bounds;
                if(DropDownBarItemRenderer.IsItemDropDownStyle(barItem))
                    selectBounds.Width -= (BarItemRenderer.DropDownAreaX + BarItemRenderer.PadX);
                drawItemInfo.Graphics.FillRectangle(bgBrush, selectBounds);
                bgBrush.Dispose();
            }

        }

        protected override void DrawBorders(DrawToolbarItemEventArgs drawItemInfo, bool useThemes)
        {
            // Themed items off the main menu draw no borders here, because the themed background
            // already includes them.
            if(XPThemes.IsThemedOS == true && XPThemes.IsThemeActive && ThemesEnabled && !this.IsParentMainMenu)
            {
                return;
            }

            Graphics g = drawItemInfo.Graphics;
            if(((this.HotTrack || this.Active) && !this.ShowingDropDown) || barItem.Checked)
            {
                base.DrawBorders(drawItemInfo, useThemes);

                if(DropDownBarItemRenderer.IsItemDropDownStyle(barItem))
                {
                    Rectangle rect = drawItemInfo.Bounds;
                    Pen borderPen = new Pen(MenuColors.SelBorderColor);
                    // The divider is drawn at the same boundary that DrawBackground and the
                    // pressed fill use between the main part and the arrow.
                    float lineX = rect.Right - 1 - BarItemRenderer.DropDownAreaX - BarItemRenderer.PadX;
                    g.DrawLine(borderPen, lineX, rect.Top, lineX, rect.Bottom - 1);
                    borderPen.Dispose();
                }

            }
            if(this.ShowingDropDown)
            {
                Pen dropDownPen = new Pen(SystemColors.ControlDarkDark, 1);
                Rectangle rect = drawItemInfo.Bounds;
                // The width and height are reduced by one because DrawRectangle outlines one pixel
                // beyond the given size.
                rect.Width -= 1;
                rect.Height -= 1;
                g.DrawRectangle(dropDownPen, rect);
                dropDownPen.Dispose();
            }

        }

        /// <summary>
        /// True only when a popup has been opened and still reports that it is showing.
        /// </summary>
        public bool IsShowing()
        {
            if(this.popupChild != null && this.popupChild.IsShowing())
            {
                return true;
            }
            return false;
        }

        protected override bool ShowDropDown()
        {
            // A popup that is already open is reported as shown and is not reopened.
            if(IsShowing())
            {
                return true;
            }

            RectangleF bgRect = BarRenderer.ApplyTransform(this.parent.GetBarControl().GetGraphics(), this.parent.Alignment, this.parent.Bar.BarStyle, this.bounds, false);

            if(this.barItem is ParentBarItem)
            {
                ParentBarItem pItem = this.barItem as ParentBarItem;
                // Toolbar-list items do not open while the bar is being customized.
                if((pItem is ToolbarListBarItem && this.parent.Customizing))
                {
                    return false;
                }
                // The parent bar renderer, not this item renderer, is passed as the popup's
                // parent.
                this.popupChild = this.ShowChildrenUI(pItem, this.parent);
            }
            else if(this.barItem is DropDownBarItem)
            {
                // Drop-down items never open while the bar is being customized.
                if(this.parent.Customizing)
                {
                    return false;
                }
                DropDownBarItem ddItem = this.barItem as DropDownBarItem;
                PopupControlContainer pcc = ddItem.PopupControlContainer;
                this.popupChild = pcc;
                // The container's PopupParent is set to the parent bar renderer before it is
                // shown.
                pcc.PopupParent = (IPopupParent) this.parent;
                pcc.ShowPopup(Point.Empty);
            }
            // The result reflects whether the popup actually reports showing after the attempt.
            return this.IsShowing();
        }

        /// <summary>
        /// Takes a grid from XPMenuGridFactory, shows it for the item's children with
        /// showDefaultSelectionInDropdown, and returns it as the new popup child.
        /// </summary>
        public virtual Syncfusion.Windows.Forms.IPopupChild ShowChildrenUI(ParentBarItem item, IPopupParent parentUI)
        {
            MenuGrid popUpGrid = XPMenuGridFactory.GetMenuGridToDeploy();
            popUpGrid.Show(item, Point.Empty, parentUI, this.showDefaultSelectionInDropdown);
            return popUpGrid;
        }

        /// <summary>
        /// Returns false when the parent does not take keyboard messages.
        /// </summary>
        public virtual bool KeyboardMessage(ref Message m)
        {
            if(this.popupParent is Syncfusion.Windows.Forms.INeedKeyboardMessages)
            {
                INeedKeyboardMessages needMessages = (INeedKeyboardMessages) this.popupParent;
                return needMessages.KeyboardMessage(ref m); 
            }

            return false;
        }

        /// <summary>
        /// Resets the popup reference and the showing and hot-track state, so the next press can
        /// open the item again.
        /// </summary>
        public virtual void ChildClosing(Syncfusion.Windows.Forms.IPopupChild childUI, Syncfusion.Windows.Forms.PopupCloseType popupCloseType)
        {
            this.popupChild = null;
            this.ShowingDropDown = false;
            this.HotTrack = false;
        }

        public virtual void AfterChildClosing()
        {
        }

        /// <summary>
        /// Closes any open popup with the Canceled close type. It does nothing when no popup is
        /// set.
        /// </summary>
        protected override void HideDropDown()
        {
            if(this.popupChild != null)
            {
                this.popupChild.HidePopup(Syncfusion.Windows.Forms.PopupCloseType.Canceled);
            }
        }

        /// <summary>
        /// Converts the item's transformed bounds to screen coordinates and passes them to
        /// PopupUtils to compute the overlap cue.
        /// </summary>
        public virtual Point[] GetBorderOverlapCue(Syncfusion.Windows.Forms.PopupRelativeAlignment rAlign)
        {
            RectangleF bgRect = BarRenderer.ApplyTransform(this.parent.GetBarControl().GetGraphics(), this.parent.Alignment, this.parent.Bar.BarStyle, this.bounds, false);
            Control c = this.parent.GetBarControl().GetControl();
            Rectangle r = c.RectangleToScreen(Rectangle.Ceiling(bgRect));
            return Syncfusion.Windows.Forms.PopupUtils.ComputeDefaultBorderOverlapCue(rAlign, r);
        }

        /// <summary>
        /// The first alignment preference depends on the dock side, with Centered as the fallback.
        /// The point is computed relative to the bar control and then converted to screen
        /// coordinates.
        /// </summary>
        public Point GetLocationForPopupAlignment(Syncfusion.Windows.Forms.PopupRelativeAlignment prevAlign, out Syncfusion.Windows.Forms.PopupRelativeAlignment newAlign)
        {
            RectangleF bgRect = BarRenderer.ApplyTransform(this.parent.GetBarControl().GetGraphics(), this.parent.Alignment, this.parent.Bar.BarStyle, this.bounds, false);
            Control c = this.parent.GetBarControl().GetControl();

            Point p = Syncfusion.Windows.Forms.PopupUtils.ComputeDefaultPopupAlignment(prevAlign, out newAlign, 
                this.GetFirstAlignPreference(), Syncfusion.Windows.Forms.PopupRelativeAlignment.Centered, Rectangle.Ceiling(bgRect));    
            p = c.PointToScreen(p);
            return p;
        }

        /// <summary>
        /// Top bars prefer popups below and bottom bars prefer popups above. Left bars open to the
        /// right and right bars open to the left. Floating bars and any other value use
        /// BottomRight.
        /// </summary>
        protected Syncfusion.Windows.Forms.PopupRelativeAlignment GetFirstAlignPreference()
        {
            switch(this.parent.Alignment)
            {
                case CommandBarDockState.Top:
                    return Syncfusion.Windows.Forms.PopupRelativeAlignment.BottomRight;
                case CommandBarDockState.Bottom:
                    return Syncfusion.Windows.Forms.PopupRelativeAlignment.TopRight;
                case CommandBarDockState.Float:
                    return Syncfusion.Windows.Forms.PopupRelativeAlignment.BottomRight;// For the case we have a vertical orientation.
                case CommandBarDockState.Left:
                    return Syncfusion.Windows.Forms.PopupRelativeAlignment.RightTop;
                case CommandBarDockState.Right:
                    return Syncfusion.Windows.Forms.PopupRelativeAlignment.LeftBottom;
            }
            return Syncfusion.Windows.Forms.PopupRelativeAlignment.BottomRight;
        }

        /// <summary>
        /// Always returns null.
        /// </summary>
        public System.Windows.Forms.Control GetPopupParentControl()
        {
            return null;
        }
    }
}
