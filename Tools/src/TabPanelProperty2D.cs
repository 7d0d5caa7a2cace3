/*
 * Sets panel defaults for flat 2D tabs. The pane background matches the inactive tab colour, which
 * is a lightened version of the active colour: the panel's own ActiveTabColor, or the default
 * active colour when that is Color.Empty. Active tabs use a bold copy of the inactive font, and
 * tabs overlap only horizontally.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public class TabPanelProperty2D : TabUIDefaultProperties
    {
        public override Color DefaultTabPanelBackgroundColor(ITabPanelData panelData, ITabControl tabControl)
        {
            return this.DefaultInactiveTabColor(panelData, tabControl);
        }

        public override SizeF GetOverlapSize()
        {
            return new SizeF(TabRenderer2D.OVERLAPX, 0);
        }

        public override Color DefaultInactiveTabColor(ITabPanelData panelData, ITabControl tabControl)
        {
            Color activeBackColor = panelData.ActiveTabColor;
            if(activeBackColor == Color.Empty)
            {
                activeBackColor = DefaultActiveTabColor(panelData, tabControl);
            }
            // ControlPaint.Light returns a lighter shade of the chosen active colour.
            return ControlPaint.Light(activeBackColor);
        }

        public override Font DefaultActiveTabFont(ITabPanelData panelData, ITabControl tabControl)
        {
            return new Font(DefaultInactiveTabFont(panelData, tabControl), FontStyle.Bold);
        }
    }
}
