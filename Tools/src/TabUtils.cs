/*
 * Maps a tab rectangle from top-aligned layout into the space of a left, right or bottom aligned
 * tab. ApplyTransform composes a rotation or flip onto the Graphics, pushes two opposite inclusive
 * corners through the combined matrix, then resets the transform, so the Graphics is left with no
 * transform unless the alignment is Top.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Summary description for TabUtils.
	/// <remarks>
	/// This file has 2 purposes:
	/// 1) to centralize commonly available funtionality
	/// 2) to allow for extensible/orthogonal approaches
	///		to commonly used functions (like drawitem/measureItem)
	/// </remarks>
	/// </summary>
	public class TabUtils {
		public static RectangleF ApplyTransform(Graphics g, TabAlignment align,RectangleF rect, bool apply) {
			// Top needs no mapping, so the rectangle comes back as is and the Graphics is left
			// untouched.
			if(align == TabAlignment.Top) return rect;
			
			PointF[] points = new PointF[2];	Matrix z = null;
			switch(align) {
			case TabAlignment.Left:
				// Starting from no transform, rotating 90 and then mirroring X swaps the
				// coordinates: rect (0,0,10,20) has corners (0,0),(9,19), which map to
				// (0,0),(19,9), giving (0,0,20,10).
				if(apply) {
					g.RotateTransform(90);
					g.ScaleTransform(-1,1,MatrixOrder.Append);					
					
					points[0].X = rect.Left;
					points[0].Y = rect.Top;
					points[1].X = rect.Right-1;
					points[1].Y = rect.Bottom-1;
				} else {				
					g.ScaleTransform(-1,1);	
					g.RotateTransform(-90,MatrixOrder.Append);					
					
					points[0].X = rect.Left;
					points[0].Y = rect.Top;
					points[1].X = rect.Right-1;
					points[1].Y = rect.Bottom-1;
				}
				break;

			case TabAlignment.Right:
				if(apply) {
					g.RotateTransform(270);											
					
					// The corners are picked so the first maps to the smaller X and Y, which keeps
					// the returned width and height positive.
					points[0].X = rect.Right-1;points[0].Y = rect.Top;
					points[1].X = rect.Left;points[1].Y = rect.Bottom-1;
					
				} else {
					g.RotateTransform(-270);
					
					points[0].X = rect.Left;
					points[0].Y = rect.Bottom-1;
					points[1].X = rect.Right-1;
					points[1].Y = rect.Top;
				}
				break;

			case TabAlignment.Bottom:	
				if(apply) {
					g.ScaleTransform(1,-1);																					
					
					points[0].X = rect.Left;
					points[0].Y = rect.Bottom-1;
					points[1].X = rect.Right-1;
					points[1].Y = rect.Top;
				} else {
					g.ScaleTransform(1,-1);											
					
					points[0].X = rect.Left;
					points[0].Y = rect.Bottom-1;
					points[1].X = rect.Right-1;
					points[1].Y = rect.Top;
				}
				break;
			}			
			
			// Any transform g already held is part of this matrix before the reset clears it.
			z = g.Transform;
			g.ResetTransform();
			z.TransformPoints(points);
			z.Dispose();
			// Round-off
			points[0] = Point.Round(points[0]);
			points[1] = Point.Round(points[1]);
			// Return
			return new RectangleF(points[0].X,points[0].Y,
				points[1].X-points[0].X+1,points[1].Y-points[0].Y+1);
		}
	}
}
