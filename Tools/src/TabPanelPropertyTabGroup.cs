/*
 * Sets the property-page tab style defaults: the panel background is a lightened active tab
 * colour, inactive tabs use the active colour, tabs overlap only horizontally, and the style is
 * hidden in design mode.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Documentation;

namespace Syncfusion.Windows.Forms.Tools
{
	[DocumentationExclude()]
	public class TabPanelPropertyTabGroup : TabUIDefaultProperties  
	{
		public override System.Drawing.Color DefaultTabPanelBackgroundColor( ITabPanelData panelData, ITabControl tabControl )
		{
			Color activeTabColor = panelData.ActiveTabColor;

			// An unset ActiveTabColor falls back to the default active colour before it is
			// lightened.
			if ( activeTabColor == Color.Empty )
				activeTabColor = DefaultActiveTabColor ( panelData, tabControl );

			return ControlPaint.Light ( activeTabColor );			
		}

		public override SizeF GetOverlapSize()
		{
			// Vertical overlap is always zero.
			return new SizeF ( TabGroupRenderer.OVERLAPX, 0 );
		}

		public override Color DefaultInactiveTabColor ( ITabPanelData panelData, ITabControl tabControl )
		{
			return DefaultActiveTabColor ( panelData, tabControl );
		}
		
		public override bool ShowInDesignMode
		{
			get
			{
				return false;
			}
		}

	}
}
