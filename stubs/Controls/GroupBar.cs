// Stand-in for the half of GroupBar that this copy lacks: the layout of the selected item's client area.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	public partial class GroupBar
	{
		/// <summary>
		/// Sets rcClient to the area between the selected bar and the bars below it, one pixel
		/// inside the bars' sides. With integrated scrolling and the last bar selected, a bar's
		/// height is left free below for the down scroll button.
		/// </summary>
		protected void CalcNewClientBounds()
		{
			if (GroupBarItems.Count == 0 || nSelectedItem < 0 || nSelectedItem >= GroupBarItems.Count)
			{
				rcClient = Rectangle.Empty;
				return;
			}
			Rectangle rc = ClientRectangle;
			int top = rc.Top + 1 + (nSelectedItem + 1) * nItemHeight;
			int bottom = rc.Bottom - 1 - (GroupBarItems.Count - nSelectedItem - 1) * nItemHeight;
			if (bIntegratedScrolling && nSelectedItem == GroupBarItems.Count - 1)
				bottom -= nItemHeight;
			if (bottom < top)
				bottom = top;
			rcClient = Rectangle.FromLTRB(rc.Left + 2, top, rc.Right - 2, bottom);
		}
	}
}
