/*
 * Draws raised, bevelled tabs. TabRenderer3D registers itself with the factory under the style
 * name "3D" together with a shared TabPanelProperty3D, which reports DrawLeftToRight as false and
 * an overlap of OVERLAPX by OVERLAPY. Drawing the background and drawing the borders each extend
 * the tab bounds by OVERLAPY, clip to the original bounds, build the same eight-point outline and
 * then restore the saved clip. When XP themes are active and enabled, the theme draws the
 * background and the bevel is skipped. The file also defines workbook-mode panel defaults, with
 * white, bold active tabs.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public class TabPanelProperty3D : TabUIDefaultProperties
    {
        public override bool DrawLeftToRight 
        {
            get
            {
                return false;
            }
        }

        public override SizeF GetOverlapSize()
        {
            return new SizeF(TabRenderer3D.OVERLAPX, TabRenderer3D.OVERLAPY);
        }
    }

    /// <summary>
    /// Renderer for 3D-Drawn tabs.
    /// </summary>
    public class TabRenderer3D : TabRendererBase 
	{
		#region Constructors, Static Initialization

		/// <summary>
		/// Static field initializers run before this body, so tabPanelPropertyExtender already
		/// exists when it is registered.
		/// </summary>
		static TabRenderer3D()
		{
			TabRendererFactory.RegisterTabType(TabStyleName, typeof(TabRenderer3D), tabPanelPropertyExtender);            
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TabRenderer3D" /> class.
		/// </summary>
		/// <param name="parent">The control for which this renderer will be used.</param>
		/// <param name="panelRenderer"></param>		
		public TabRenderer3D(ITabControl parent, ITabPanelRenderer panelRenderer):base(parent, panelRenderer)
		{
            

		}
		#endregion

		#region public properties
        public static readonly int OVERLAPX = 6;
        /// <summary>
        /// Used both as the depth by which each tab is extended and as the size of the cut corners
        /// in the outline.
        /// </summary>
        public static readonly int OVERLAPY = 3;
        private static TabPanelProperty3D tabPanelPropertyExtender = new TabPanelProperty3D();
        public static TabPanelProperty3D TabPanelPropertyExtender
        {
            get
            {
                return tabPanelPropertyExtender;
            }
        }

        public static string TabStyleName
        {
            get
            {
                return "3D";
            }
        }
		#endregion

		#region TabRendererBase methods

        public override SizeF GetOverlapSize()
        {
            // Delegates to the shared property object, so the renderer and the panel defaults
            // report the same overlap.
            return tabPanelPropertyExtender.GetOverlapSize();
        }

		protected RectangleF AdjustBoundsAndGraphicsForAlignment(Graphics g, RectangleF oldBounds, TabAlignment align)
		{
			// The rectangle grows by OVERLAPY on one side while the opposite edge stays fixed. For
			// 0,0,80,20: Top gives 0,0,80,23; Right gives -3,0,83,20; Left gives 0,0,83,20; Bottom
			// gives 0,-3,80,23.
			RectangleF newBounds = oldBounds;

			switch(align)
			{
				case TabAlignment.Top:
					newBounds.Offset(0, 0);
					newBounds.Height += OVERLAPY;
					break;
				case TabAlignment.Right:
					newBounds.Offset(-OVERLAPY, 0);
					newBounds.Width += OVERLAPY;
					break;
				case TabAlignment.Left:
					newBounds.Offset(0, 0);
					newBounds.Width += OVERLAPY;
					break;
				case TabAlignment.Bottom:
					newBounds.Offset(0, -OVERLAPY);
					newBounds.Height += OVERLAPY;
					break;
			}

			// Restrict painting to the original bounds
			g.SetClip(oldBounds, CombineMode.Intersect);
			
			return newBounds;
		}

		public PointF[] GetPolygonFromBounds(RectangleF bounds)
		{
			// Eight points in clockwise order, starting at the lower end of the left edge. For
			// bounds 0,0,80,23 they are (0,20),(0,2),(2,0),(77,0),(79,2),(79,20),(77,22),(2,22).
			// The lower corners end one pixel inside the grown bounds, and the clip keeps only the
			// part inside the original rectangle.
			PointF[] p = new PointF[]
				{
					// Left edge
					new PointF(bounds.Left, bounds.Bottom - OVERLAPY),
					new PointF(bounds.Left, bounds.Top+2),

					// Top-left corner
					new PointF(bounds.Left + 2, bounds.Top),

					// Top edge
					new PointF(bounds.Right - OVERLAPY, bounds.Top),

					// Top-right corner
					new PointF(bounds.Right - 1, bounds.Top + 2),
					
					// Right edge
					new PointF(bounds.Right - 1, bounds.Bottom - OVERLAPY),

					// Bottom-right corner
					new PointF(bounds.Right - OVERLAPY, bounds.Bottom - 1),

					// Bottom edge
					new PointF(bounds.Left + 2, bounds.Bottom - 1),
				};
			return p;
		}
		protected override void DrawBackground(DrawTabEventArgs drawItemInfo)
		{
			Graphics g = drawItemInfo.Graphics;
			RectangleF tabRect = drawItemInfo.Bounds;
			Color brushColor = drawItemInfo.BackColor;
			// The clip is saved here because AdjustBoundsAndGraphicsForAlignment intersects it
			// with the tab bounds; it is restored at the end.
			Region g_oldClip = g.Clip;

			// Set the tab rectangle appropriately depending on the alignment
			tabRect = AdjustBoundsAndGraphicsForAlignment(g, tabRect, TabAlignment);

			

            if(XPThemes.IsThemedOS && XPThemes.IsThemeActive && this.TabControl.ThemesEnabled)
            {
                // A SelectedIndex of -1 means no tab is selected, and it is checked first so the
                // collection is never indexed with -1. Otherwise this tab counts as selected when
                // the tab data at that index is this renderer's tab data.
                bool selected = ( panelRenderer.TabPanelData.SelectedIndex != -1 && panelRenderer.TabPanelData.TabsData[ panelRenderer.TabPanelData.SelectedIndex ] == this.TabData );
                // Rectangle.Ceiling rounds each coordinate up to a whole number.
                TabControl.ThemedDrawing.DrawTabBackground(g, this, selected, Rectangle.Ceiling(tabRect));
            }
            else
            {
                PointF[] points = GetPolygonFromBounds(tabRect);
                using (SolidBrush brush = new SolidBrush(brushColor))
                {
                    g.FillPolygon(brush, points);
                }
            }
			// Restore to the original clip state
			g.SetClip(g_oldClip, CombineMode.Replace);
			g_oldClip.Dispose();
		}

		protected override void DrawBorders(DrawTabEventArgs drawItemInfo)
		{
            // With themes active, the theme has drawn the whole tab, so no bevel is added.
            if(XPThemes.IsThemedOS && XPThemes.IsThemeActive && this.TabControl.ThemesEnabled)
            {
                return ;
            }

			Graphics g = drawItemInfo.Graphics;
			RectangleF tabRect = drawItemInfo.Bounds;
			Region g_oldClip = g.Clip;

			// Set the tab rectangle appropriately depending on the alignment
			tabRect = AdjustBoundsAndGraphicsForAlignment(g, tabRect, TabAlignment);

			// Points 0 to 3 (left edge, top-left corner, top edge) are drawn in the light colour.
			// Points 4 to 7 (right edge, bottom-right corner, bottom edge) are drawn dark, each
			// with a DarkGray line one pixel inside, which gives the raised look.
			PointF[] points = GetPolygonFromBounds(tabRect);

			// Create the Pens
			using (Pen lightPen = new Pen(SystemColors.ControlLightLight), darkPen = new Pen(SystemColors.ControlDarkDark), grayPen = new Pen(Color.DarkGray))
			{
				g.DrawLine(lightPen, points[0], points[1]);
				g.DrawLine(lightPen, points[1], points[2]);
				g.DrawLine(lightPen, points[2], points[3]);

				g.DrawLine(darkPen, points[4], points[5]);
				g.DrawLine(grayPen, new PointF(points[4].X-1, points[4].Y-1), new PointF(points[5].X-1, points[5].Y+2));
				// Adding Size(1,1) moves the end point one pixel right and down.
				g.DrawLine(darkPen, points[5], points[6]+new Size(1,1));
				g.DrawLine(darkPen, points[6], points[7]);
				g.DrawLine(grayPen, new PointF(points[6].X+1, points[6].Y-1), new PointF(points[7].X-2, points[7].Y-1));
			}

			g.SetClip(g_oldClip, CombineMode.Replace);
			g_oldClip.Dispose();
		}

		protected override void DrawInterior(DrawTabEventArgs drawItemInfo)
		{
			Graphics g = drawItemInfo.Graphics;

			// The interior bounds are mapped for the tab alignment. The renderer's own transform
			// is then set on g, so text and image draw in that frame, and ResetTransform clears it
			// at the end.
			RectangleF itemRect = TabUtils.ApplyTransform(g, this.TabAlignment, drawItemInfo.BoundsInterior, true);

			this.ApplyTransform(g);

			using (SolidBrush textBrush = new SolidBrush(drawItemInfo.ForeColor))
			{
				this.DrawTextAndImage(g, itemRect, drawItemInfo.Font, textBrush);
			}

			// Non-zero only when the Focus flag is set in the state.
			if((drawItemInfo.State & TabUIState.Focus) > 0)
			{
				this.DrawFocusRect(g, this.Bounds, drawItemInfo.ForeColor, drawItemInfo.BackColor);
			}

			g.ResetTransform();
		}
		#endregion
	}

    public class TabPanelPropertyWorkbookMode : TabUIDefaultProperties
    {
        public override bool DrawLeftToRight 
        {
            get
            {
                return false;
            }
        }
        public override SizeF GetOverlapSize()
        {
            // Combines the workbook renderer's OVERLAPX with the 3D renderer's OVERLAPY.
            return new SizeF(TabRendererWorkbookMode.OVERLAPX, TabRenderer3D.OVERLAPY);
        }

        public override Color DefaultActiveTabColor(ITabPanelData panelData, ITabControl tabControl)
        {
            return Color.White;
        }

        public override Font DefaultActiveTabFont(ITabPanelData panelData, ITabControl tabControl)
        {
            // Returns a new bold copy of the default inactive font on every call.
            return new Font(DefaultInactiveTabFont(panelData, tabControl), FontStyle.Bold);
        }
    }

}
