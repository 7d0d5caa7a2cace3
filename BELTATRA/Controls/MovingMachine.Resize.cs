using System.Drawing;
using BELTATRA.Glyphs;

namespace BELTATRA.Controls
{
	public partial class MovingMachine
	{
		/// <summary>
		/// Starts a resize of the one selected graphic: the handle hit gives the direction,
		/// and the bottom-right corner is the anchor the north and west sides move against.
		/// </summary>
		protected void HandleResizingLeftDown()
		{
			// The handles path holds 8 rectangles of 4 points each, NW first and on clockwise, as Compass runs.
			PointF[] points = mMouseMachine.GS.SelectionHandlesPath.PathPoints;
			float nearest = float.MaxValue;
			for(int i = 0; i < 8; i++)
			{
				float dx = (points[4 * i].X + points[4 * i + 2].X) / 2 - mMouseMachine.Mouse.X;
				float dy = (points[4 * i].Y + points[4 * i + 2].Y) / 2 - mMouseMachine.Mouse.Y;
				if(dx * dx + dy * dy < nearest)
				{
					nearest = dx * dx + dy * dy;
					mDragDir = (Compass)(i + 1);
				}
			}
			GraphicComposite gc = mMouseMachine.GS.SelectedObjects[0];
			mResizeAnchor = new Point(gc.X + gc.Width, gc.Y + gc.Height);
			mClickAnchor = mMouseMachine.LocalizedPoint;
			((SIDLSelectedObjects)(mMouseMachine.GS.SelectedObjects)).Persist(false);
		}
	}
}
