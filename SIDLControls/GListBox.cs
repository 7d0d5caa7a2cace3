using System;
using System.Windows.Forms;
using System.Drawing;

namespace SIDLControls
{
    /// <summary>
    /// List box that draws each GListBoxItem as an icon from its ImageList followed by its text.
    /// Any item that cannot be drawn that way falls back to its plain ToString output.
    /// </summary>
    public class GListBox : System.Windows.Forms.ListBox
    {
        private ImageList _myImageList;

        public ImageList ImageList
        {
            get { return _myImageList; }
            set { _myImageList = value; }
        }

        public GListBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        /// <summary>
        /// Background and focus rectangle go down first, so the icon and text paint over them. The
        /// base call at the end raises DrawItem afterwards, so outside handlers draw on top.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
    		e.DrawBackground();
			e.DrawFocusRectangle();
			GListBoxItem item;
            Rectangle bounds = e.Bounds;
            Size imgSize = _myImageList.ImageSize;
            SolidBrush brush = new SolidBrush(e.ForeColor);
			try
			{
				item = (GListBoxItem)Items[e.Index];				
				// With an icon, the text is shifted right by the list's image width: 16-pixel
				// images and bounds.Left = 0 put the text at x = 16.
				if (item.ImageIndex != -1)
				{
					
					ImageList.Draw(e.Graphics, bounds.Left, bounds.Top, item.ImageIndex);
					e.Graphics.DrawString(item.Text, e.Font, brush, bounds.Left + imgSize.Width, bounds.Top);
				}
				else
				{
					e.Graphics.DrawString(item.Text, e.Font, brush,bounds.Left, bounds.Top);
				}
			}
			catch
			{
				// Reached when the cast or the drawing throws; with no index it draws the
				// control's Text instead of an item.
				if (e.Index != -1)
				e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font, brush, bounds.Left, bounds.Top);
				else
				e.Graphics.DrawString(this.Text, e.Font, brush, bounds.Left, bounds.Top);				
			}
			finally
			{
				brush.Dispose();
			}
			base.OnDrawItem(e);
        }
    }
}
