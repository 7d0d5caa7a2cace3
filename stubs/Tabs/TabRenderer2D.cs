// Stand-in for the control library's flat (2D) tab renderer, which this copy lacks.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Draws flat tabs: the selected tab is outlined on the three sides away from the page, the
	/// others are parted by a short line. Registers itself under the style name "2D".
	/// </summary>
	public class TabRenderer2D : TabRendererBase
	{
		public static readonly int OVERLAPX = 4;
		private static TabPanelProperty2D tabPanelPropertyExtender = new TabPanelProperty2D();

		static TabRenderer2D()
		{
			TabRendererFactory.RegisterTabType(TabStyleName, typeof(TabRenderer2D), tabPanelPropertyExtender);
		}

		public TabRenderer2D(ITabControl parent, ITabPanelRenderer panelRenderer) : base(parent, panelRenderer)
		{
		}

		public static string TabStyleName
		{
			get { return "2D"; }
		}

		public override SizeF GetOverlapSize()
		{
			return tabPanelPropertyExtender.GetOverlapSize();
		}

		/// <summary>
		/// The point u along the tab and v away from the page side of the tab's bounds, which
		/// are in world coordinates.
		/// </summary>
		protected PointF MapPoint(RectangleF r, float u, float v)
		{
			switch (TabAlignment)
			{
				case TabAlignment.Bottom:
					return new PointF(r.Left + u, r.Top + v);
				case TabAlignment.Left:
					return new PointF(r.Right - 1 - v, r.Top + u);
				case TabAlignment.Right:
					return new PointF(r.Left + v, r.Top + u);
				default:
					return new PointF(r.Left + u, r.Bottom - 1 - v);
			}
		}

		/// <summary>
		/// The length of the tab along the strip and its depth away from the page, less one.
		/// </summary>
		protected SizeF GetExtent(RectangleF r)
		{
			if (TabAlignment == TabAlignment.Left || TabAlignment == TabAlignment.Right)
				return new SizeF(r.Height - 1, r.Width - 1);
			return new SizeF(r.Width - 1, r.Height - 1);
		}

		protected bool IsSelected(DrawTabEventArgs drawItemInfo)
		{
			return (drawItemInfo.State & DrawItemState.Selected) != 0;
		}

		protected override void DrawBackground(DrawTabEventArgs drawItemInfo)
		{
			using (SolidBrush brush = new SolidBrush(drawItemInfo.BackColor))
				drawItemInfo.Graphics.FillRectangle(brush, drawItemInfo.Bounds);
		}

		protected override void DrawBorders(DrawTabEventArgs drawItemInfo)
		{
			RectangleF r = drawItemInfo.Bounds;
			SizeF ext = GetExtent(r);
			if (IsSelected(drawItemInfo))
			{
				PointF[] points = new PointF[] { MapPoint(r, 0, 0), MapPoint(r, 0, ext.Height), MapPoint(r, ext.Width, ext.Height), MapPoint(r, ext.Width, 0) };
				drawItemInfo.Graphics.DrawLines(SystemPens.ControlDarkDark, points);
			}
			else
			{
				drawItemInfo.Graphics.DrawLine(SystemPens.ControlDark, MapPoint(r, ext.Width, 3), MapPoint(r, ext.Width, ext.Height - 2));
			}
		}

		protected override void DrawInterior(DrawTabEventArgs drawItemInfo)
		{
			Graphics g = drawItemInfo.Graphics;
			RectangleF itemRect = TabUtils.ApplyTransform(g, this.TabAlignment, drawItemInfo.BoundsInterior, true);
			this.ApplyTransform(g);
			using (SolidBrush brush = new SolidBrush(drawItemInfo.ForeColor))
				this.DrawTextAndImage(g, itemRect, drawItemInfo.Font, brush);
			if ((drawItemInfo.State & TabUIState.Focus) > 0)
				this.DrawFocusRect(g, this.Bounds, drawItemInfo.ForeColor, drawItemInfo.BackColor);
			g.ResetTransform();
		}
	}
}
