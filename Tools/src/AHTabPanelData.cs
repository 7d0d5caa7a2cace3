/*
 * Makes every tab the panel creates a group tab, so that tabs can hold grouped items.
 */
namespace Syncfusion.Windows.Forms.Tools
{
	using System.Windows.Forms;
	using Syncfusion.Windows.Forms;
	using Syncfusion.Documentation;
	using System.Drawing;

    [DocumentationExclude]
    public class AHTabPanelData : TabPanelData
    {
        public AHTabPanelData( Control parent ):base(parent)
        {
        }

        public override ITabData CreateNewTabData()
        {
            TabGroupData tgd = new TabGroupData();
            // Each new tab starts with a padding of 3 on both axes.
            tgd.Padding = new Point(3,3);
            return tgd;
        }
    }
}
