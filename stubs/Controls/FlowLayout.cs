// Stand-in for the control library's flow layout manager, which this copy lacks.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
	/// <summary>
	/// The direction a flow layout fills its rows.
	/// </summary>
	public enum FlowLayoutMode
	{
		Horizontal
	}

	/// <summary>
	/// How a flow layout aligns its children.
	/// </summary>
	public enum FlowAlignment
	{
		Top
	}

	/// <summary>
	/// Places the visible children of a container one per row, top to bottom, inside the
	/// layout bounds and the gaps.
	/// </summary>
	public class FlowLayout : IDisposable
	{
		private Control container;
		private int hGap;
		private int vGap;
		private bool autoLayout = true;
		private Rectangle customLayoutBounds = Rectangle.Empty;

		public FlowLayout(Control container, FlowLayoutMode mode, FlowAlignment alignment, int hGap, int vGap)
		{
			this.container = container;
			this.hGap = hGap;
			this.vGap = vGap;
		}

		public int HGap
		{
			get { return hGap; }
			set { hGap = value; }
		}

		public int VGap
		{
			get { return vGap; }
			set { vGap = value; }
		}

		public bool AutoLayout
		{
			get { return autoLayout; }
			set { autoLayout = value; }
		}

		public Rectangle CustomLayoutBounds
		{
			get { return customLayoutBounds; }
			set { customLayoutBounds = value; }
		}

		public void LayoutContainer()
		{
			int y = customLayoutBounds.Top + vGap;
			foreach (Control c in container.Controls)
			{
				if (!c.Visible)
					continue;
				c.Location = new Point(customLayoutBounds.Left + hGap, y);
				y += c.Height + vGap;
			}
		}

		public void Dispose()
		{
			container = null;
		}
	}
}
