// Stand-in for the control library's gradient brush description and painter, which this copy lacks.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Syncfusion.Drawing
{
	/// <summary>
	/// The direction of a gradient.
	/// </summary>
	public enum GradientStyle
	{
		Vertical
	}

	/// <summary>
	/// A gradient from one color to another.
	/// </summary>
	public class BrushInfo
	{
		private GradientStyle style;
		private Color foreColor;
		private Color backColor;

		public BrushInfo(GradientStyle style, Color foreColor, Color backColor)
		{
			this.style = style;
			this.foreColor = foreColor;
			this.backColor = backColor;
		}

		public GradientStyle GradientStyle
		{
			get { return style; }
		}

		/// <summary>
		/// The color the gradient starts with, at the top.
		/// </summary>
		public Color ForeColor
		{
			get { return foreColor; }
		}

		/// <summary>
		/// The color the gradient ends with, at the bottom.
		/// </summary>
		public Color BackColor
		{
			get { return backColor; }
		}
	}

	/// <summary>
	/// Paints areas with a BrushInfo.
	/// </summary>
	public class BrushPaint
	{
		public static void FillRectangle(Graphics g, Rectangle rect, BrushInfo brushInfo)
		{
			if (rect.Width <= 0 || rect.Height <= 0)
				return;
			using (LinearGradientBrush brush = new LinearGradientBrush(rect, brushInfo.ForeColor, brushInfo.BackColor, LinearGradientMode.Vertical))
			{
				g.FillRectangle(brush, rect);
			}
		}
	}
}
