/*
 * Drop-down list that draws each entry as an icon from its ImageList followed by the entry's Text.
 * Items must be GComboBoxItem instances whose ImageIndex points into ImageList, and ImageList must
 * be set before the list is drawn.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SIDLControls
{
    public class GComboBox : System.Windows.Forms.ComboBox
    {
        private ImageList _myImageList;

        public ImageList ImageList
        {
            get { return _myImageList; }
            set { _myImageList = value; }
        }


        public GComboBox() : base()
        {
            // DropDownList blocks free typing, and OwnerDrawFixed makes DrawItem fire for each
            // entry at one fixed height.
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.DrawItem += new DrawItemEventHandler(GComboBox_DrawItem);
        }

        private void GComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index -1 arrives when there is no item to paint.
            if (e.Index == -1){return;}

            GComboBoxItem item = (GComboBoxItem)this.Items[e.Index];

            // An item without an image (index -1) draws no image, its text in line with the others.
            Image img = item.ImageIndex < 0 ? null : ImageList.Images[item.ImageIndex];
            int textX = (int)(ImageList.ImageSize.Width * 1.5);

            using (SolidBrush backBrush = new SolidBrush(this.BackColor))
            using (SolidBrush foreBrush = new SolidBrush(this.ForeColor))
            {
                // Highlight is drawn first and is then covered again below unless the entry has focus.
                e.Graphics.FillRectangle(backBrush, e.Bounds);
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                // The text x position is the image width times 1.5, so a 16-pixel icon puts the text
                // at x = 24.
                e.Graphics.DrawString(item.Text, this.Font, foreBrush, new Point(textX, e.Bounds.Y));
                if (img != null)
                    e.Graphics.DrawImage(img, new Point(e.Bounds.X, e.Bounds.Y));

                if ((e.State & DrawItemState.Focus) == 0)
                {
                    e.Graphics.FillRectangle(backBrush, e.Bounds);
                    e.Graphics.DrawString(item.Text, this.Font, foreBrush, new Point(textX, e.Bounds.Y));
                    if (img != null)
                        e.Graphics.DrawImage(img, new Point(e.Bounds.X, e.Bounds.Y));
                }
            }
        }
    }
}
