/*
 * Draws tab-control parts through the base class's DrawThemeBackground, using the class list given
 * when the object is constructed. The whole pane is drawn as TAB_PART.Tabpane in state 0; a single
 * tab is drawn as TAB_PART.Tabitem in a state chosen from whether it is selected and from the
 * renderer's HotTrack flag.
 */
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.Base;
using Syncfusion.Diagnostics;
using Syncfusion.Documentation;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Draws the tab pane and tab items of a tab control using the active visual theme.
	/// </summary>
	[DocumentationExclude]
	public class ThemedTabDrawing : ThemedControlDrawing
	{
		#region Definitions

		// theme states of a tab item
		private const int TabItemNormalState = 1;
		private const int TabItemHotState = 2;
		private const int TabItemSelectedState = 3;

		// classes
		private TabControlExt tabControl = null;

		#endregion Definitions

		#region Constructors and Initialization


		public ThemedTabDrawing(TabControlExt tabControl, string classList) : base(tabControl, classList)
		{
			// Initialize class references
			this.tabControl = tabControl;
		}

		#endregion

		#region Public Methods

		// Drawing Methods
		public void DrawTabPane(Graphics g, Rectangle rect)
		{
			this.DrawThemeBackground(g, (int)TAB_PART.Tabpane, 0, rect);
		}

		public void DrawTabBackground(Graphics g, ITabRenderer renderer, bool selectedTab, Rectangle rect)
		{
			// Selection takes priority: a selected tab with HotTrack true still gets state 3, an
			// unselected tab with HotTrack true gets 2, and any other tab gets 1.
			int state = TabItemNormalState;
			if(selectedTab)
			{
				state = TabItemSelectedState;
			}
			else if(renderer.HotTrack)
			{
				state = TabItemHotState;
			}			
			this.DrawThemeBackground(g, (int)TAB_PART.Tabitem, state, rect);
		}

		#endregion
	}
}
