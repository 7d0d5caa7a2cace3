using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using BELTATRA.Glyphs;

namespace BELTATRA.Controls
{
	public partial class GraphicPixelSurface
	{
		/// <summary>
		/// An empty surface at zoom 1 that paints itself double-buffered.
		/// </summary>
		public GraphicPixelSurface()
		{
			mZoom = 1;
			mInvalidated = new Region();
			mSelectionHandlesPath = new GraphicsPath();
			mSelectedObjects = new SelectedObjectsCollection();
			mDrawingObjects = new GraphicComposite();
			mMouseMachine = new MouseMachine(this);

			InitializeComponent();
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.EnableNotifyMessage, true);
		}

		/// <summary>
		/// Centres the zoomed document in the client area when it fits, else puts it at the top-left
		/// and lets the scroll bars reach all of it.
		/// </summary>
		protected void UpdateDrawOrigin()
		{
			Size doc = ZoomRectangle(mSurfacebounds).Size;
			AutoScrollMinSize = doc;
			mDrawOrigin = new Point(Math.Max(0, (ClientSize.Width - doc.Width) / 2), Math.Max(0, (ClientSize.Height - doc.Height) / 2));
		}
	}
}
