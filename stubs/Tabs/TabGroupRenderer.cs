// Stand-in for the control library's renderer and data of tabs that hold grouped items, which this copy lacks.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Draws a tab of the auto-hide strip like a flat tab. Registers itself under the style
	/// name "TabGroup".
	/// </summary>
	public class TabGroupRenderer : TabRenderer2D
	{
		private static TabPanelPropertyTabGroup tabPanelPropertyExtender = new TabPanelPropertyTabGroup();

		static TabGroupRenderer()
		{
			TabRendererFactory.RegisterTabType(TabStyleName, typeof(TabGroupRenderer), tabPanelPropertyExtender);
		}

		public TabGroupRenderer(ITabControl parent, ITabPanelRenderer panelRenderer) : base(parent, panelRenderer)
		{
		}

		public static new string TabStyleName
		{
			get { return "TabGroup"; }
		}

		public override SizeF GetOverlapSize()
		{
			return tabPanelPropertyExtender.GetOverlapSize();
		}

		/// <summary>
		/// The bounds of one grouped item of the tab; the tab holds its items in one area.
		/// </summary>
		public RectangleF GetGroupItemBounds(int groupIndex)
		{
			return Bounds;
		}
	}

	/// <summary>
	/// The data of a tab of the auto-hide strip, with its own padding.
	/// </summary>
	public class TabGroupData : TabData
	{
		private Point padding = Point.Empty;

		public Point Padding
		{
			get { return padding; }
			set { padding = value; }
		}
	}
}
