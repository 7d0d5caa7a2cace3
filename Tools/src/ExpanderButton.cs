/*
 * Paints a round expand/collapse button holding a double chevron inside a stored rectangle, with
 * the chevron's direction set by the expanded flag. When the OS theme is active and the caller
 * enables themes, the themed drawer paints the button instead.
 */
namespace Syncfusion.Windows.Forms.Tools
{
	using System.Drawing;	
	using System.Drawing.Drawing2D;	
	
	internal class ExpanderButton
	{
		
		private Rectangle bounds = Rectangle.Empty;		
		private bool expandLAF;
		public Rectangle Bounds 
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

		public bool ExpandedState 
		{
			get 
			{
				return expandLAF;
			}
			set 
			{
				expandLAF = value;
			}
		}

		public void DrawButton(Graphics g , ThemedXPTaskBarBoxDrawing themedDrawing, bool themesEnabled) 
		{
			RectangleF clipRect = g.ClipBounds;
            // Skips all painting when the button lies wholly outside the area being redrawn.
            if(!clipRect.IntersectsWith(bounds)) return;
            if (XPThemes.IsThemedOS && XPThemes.IsThemeActive)
            {
                if (themesEnabled == true)
                {
                    themedDrawing.DrawButton(g, this.Bounds, this.ExpandedState);
                    return;
                }
            }

			// The caller's smoothing mode is saved and restored at the end.
			SmoothingMode oldMode = g.SmoothingMode;
			g.SmoothingMode = SmoothingMode.HighQuality;

			g.FillEllipse(Brushes.WhiteSmoke,bounds);
			Pen pen = Pens.Black;
			
			Point[] p = null;
			// When not expanded the chevron's apex is at the top; for bounds (0,0,16,16) the
			// points are (5,8), (8,4), (11,8).
			if (!expandLAF) 
			{                
				p = new Point[3]{new Point(bounds.Left  + 5, bounds.Bottom - 8),
                                 new Point(bounds.Left + bounds.Width / 2, bounds.Top + 4 ), 
                                 new Point(bounds.Right - 5, bounds.Bottom - 8)};
			}
			else 
			{
                p = new Point[3]{new Point(bounds.Left  + 5, bounds.Top + 4),
                                 new Point(bounds.Left + bounds.Width / 2, bounds.Bottom - 8), 
                                 new Point(bounds.Right - 5, bounds.Top + 4)};
            }
			g.DrawLines(pen , p);
			// The same points are shifted 3 pixels down to draw the second chevron.
			p[0].Offset(0,3);p[1].Offset(0,3);p[2].Offset(0,3);
			g.DrawLines(pen , p);			
			g.SmoothingMode = oldMode;
		}


	}
}
