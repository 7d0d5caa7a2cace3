// Stand-in for the control library's workbook-style tab renderer, which this copy lacks.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Draws overlapping trapezoid tabs like the sheet tabs of a workbook, wide on the page
	/// side. Registers itself under the style name "WorkbookMode".
	/// </summary>
	public class TabRendererWorkbookMode : TabRenderer2D
	{
		public static new readonly int OVERLAPX = 10;
		private static TabPanelPropertyWorkbookMode tabPanelPropertyExtender = new TabPanelPropertyWorkbookMode();

		static TabRendererWorkbookMode()
		{
			TabRendererFactory.RegisterTabType(TabStyleName, typeof(TabRendererWorkbookMode), tabPanelPropertyExtender);
		}

		public TabRendererWorkbookMode(ITabControl parent, ITabPanelRenderer panelRenderer) : base(parent, panelRenderer)
		{
		}

		public static new string TabStyleName
		{
			get { return "WorkbookMode"; }
		}

		public override SizeF GetOverlapSize()
		{
			return tabPanelPropertyExtender.GetOverlapSize();
		}

		/// <summary>
		/// The trapezoid of the tab, from the page side up the leading slant and back down.
		/// </summary>
		protected PointF[] GetPolygon(RectangleF r)
		{
			SizeF ext = GetExtent(r);
			float slant = OVERLAPX / 2;
			return new PointF[] { MapPoint(r, 0, 0), MapPoint(r, slant, ext.Height), MapPoint(r, ext.Width - slant, ext.Height), MapPoint(r, ext.Width, 0) };
		}

		protected override void DrawBackground(DrawTabEventArgs drawItemInfo)
		{
			using (SolidBrush brush = new SolidBrush(drawItemInfo.BackColor))
				drawItemInfo.Graphics.FillPolygon(brush, GetPolygon(drawItemInfo.Bounds));
		}

		protected override void DrawBorders(DrawTabEventArgs drawItemInfo)
		{
			drawItemInfo.Graphics.DrawLines(SystemPens.ControlDarkDark, GetPolygon(drawItemInfo.Bounds));
		}
	}
}
