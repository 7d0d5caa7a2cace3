using System.Drawing;
using System.Drawing.Imaging;
using SIDL;
using Point = System.Drawing.Point;

namespace BELTATRA.Glyphs
{
	/// <summary>
	/// Draws one frame: its part of its texture.
	/// </summary>
	public class FrameGraphic : SIDLGraphic
	{
		private SIDL.Frame mFrame;

		public FrameGraphic(SIDL.Frame frame, IGraphicComposite parent)
		{
			Parent = parent;
			SIDLObject = frame;
		}

		public override SIDLBase SIDLObject
		{
			get{return mFrame;}
			set
			{
				base.SIDLObject = value;
				mFrame = (SIDL.Frame)value;
				Size = mFrame.Size.SystemSize;
			}
		}

		public override void Draw(Graphics g)
		{
			if(!Visible)
				return;
			DrawTexture(g, mFrame.Texture, Bounds, new Rectangle(mFrame.Location.SystemPoint, mFrame.Size.SystemSize), null);
			HasChanges = false;
		}

		/// <summary>
		/// Draws the src part of the named texture into dest, through attributes when given.
		/// </summary>
		public static void DrawTexture(Graphics g, string texture, Rectangle dest, Rectangle src, ImageAttributes attributes)
		{
			Image image = SIDLBrowser.Instance.GetTexture(texture);
			// Given as corner points: mono's rectangle form skips the stretch when one side keeps its length.
			Point[] corners = new Point[] {dest.Location, new Point(dest.Right, dest.Top), new Point(dest.Left, dest.Bottom)};
			g.DrawImage(image, corners, src, GraphicsUnit.Pixel, attributes);
		}
	}
}
