/*
 * Paints an XPButton with the visual-style theme classes passed in. It fills the button's back
 * colour first, then draws the themed background for the button's current state, then draws the
 * text centred in the rectangle.
 */
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Summary description for ThemedXPButtonDrawing.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExcludeAttribute]
	public class ThemedXPButtonDrawing : Syncfusion.Windows.Forms.ThemedControlDrawing
	{
		public ThemedXPButtonDrawing(Control control, string classList) : base(control, classList)
		{
		}

		public void DrawXPButton(Graphics g, Rectangle rect)
		{
			int partID = 1;
			int stateID = 0;

			// The drawn control must be an XPButton, since its Hover, Pushed, colours and text are
			// read.
			XPButton xpBtn = base.Control as XPButton;

			Brush foreBrush = new SolidBrush(xpBtn.ForeColor);
			Brush backBrush = new SolidBrush(xpBtn.BackColor);

			//Normal
			stateID = 1;
			// Later checks override earlier ones, so disabled beats pushed, and pushed beats
			// hover. For example, a hovered, pushed, enabled button gets state 3.
			if(xpBtn.Hover)
				stateID = 2;
			if(xpBtn.Pushed)
				stateID = 3;
			if(!xpBtn.Enabled)
				stateID = 4;

			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;			
			sf.LineAlignment = StringAlignment.Center;

            g.FillRectangle(backBrush, rect);
			DrawThemeBackground(g, partID, stateID, rect);
			g.DrawString(xpBtn.Text, xpBtn.Font, foreBrush, rect, sf);
			foreBrush.Dispose();
			backBrush.Dispose();
			sf.Dispose();

		}
	}
}
