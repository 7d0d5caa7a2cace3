/*
 * Thin subclass of the themed control drawing class that keeps the bar control it was built for.
 * DrawButton passes a theme part and state straight to DrawThemeBackground for the given
 * rectangle.
 */
namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
    using Syncfusion.Drawing;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using Hashtable=System.Collections.Hashtable;
    using Syncfusion.Windows.Forms;
    using Syncfusion.Windows.Forms.Tools;
    using Syncfusion.Documentation;

    [DocumentationExcludeAttribute]
    public class ThemedToolBarDrawing : Syncfusion.Windows.Forms.ThemedControlDrawing
    {
        private BarControlInternal barControl;

        public ThemedToolBarDrawing(BarControlInternal control, string classNames) : base(control, classNames)
        {
            this.barControl = control;
        }

        public void DrawButton(Graphics g, int part, int state, Rectangle rect)
        {
            this.DrawThemeBackground(g, part, state, rect);
        }
    }
}
