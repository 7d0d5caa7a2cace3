/*
 * Finds the bounds of one group item within a tab, or returns an empty rectangle when that tab has
 * no group renderer to ask.
 */
namespace Syncfusion.Windows.Forms.Tools
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Syncfusion.Documentation;

    [DocumentationExclude]
    public class AHTabRenderer : SingleLineTabPanelRenderer
    {
        public AHTabRenderer(ITabControl parent): base(parent) 
        {
        }

        public RectangleF GetGroupItemRect(int tabIndex, int groupIndex)
        {
            // An index at or past the renderer count yields RectangleF.Empty rather than an
            // exception.
            if (tabIndex >= this.tabRenderers.Count)
            {
                return RectangleF.Empty;
            }

            TabGroupRenderer gr = this.tabRenderers[tabIndex] as TabGroupRenderer;

            if (gr == null )
                return RectangleF.Empty;

            return gr.GetGroupItemBounds(groupIndex);
        }

    }
}
