using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace BELTATRA.Glyphs
{
	/// <summary>
	/// The one rendering setup every graphic and the surface draw with.
	/// </summary>
	public class MyGraphics
	{
		/// <summary>
		/// Texture pixels stay sharp when scaled; text is smoothed.
		/// </summary>
		public static void Setup(Graphics g)
		{
			g.SmoothingMode = SmoothingMode.None;
			g.InterpolationMode = InterpolationMode.NearestNeighbor;
			g.PixelOffsetMode = PixelOffsetMode.Half;
			g.CompositingQuality = CompositingQuality.HighSpeed;
			g.TextRenderingHint = TextRenderingHint.AntiAlias;
		}
	}
}
