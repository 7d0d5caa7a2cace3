/*
 * Drop-down list that draws each entry as an icon from its ImageList followed by the string form
 * of the entry's SIDL object. Every item must be a GComboBoxSIDLItem whose ImageIndex points into
 * ImageList, and ImageList must be set before the list is drawn.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SIDL;
using Point = System.Drawing.Point;

namespace SIDLControls
{
    public class SIDLComboBox : System.Windows.Forms.ComboBox
    {
        private ImageList _myImageList;

        public ImageList ImageList
        {
            get { return _myImageList; }
            set { _myImageList = value; }
        }


        public SIDLComboBox() : base()
        {
            // DropDownList blocks free typing, and OwnerDrawFixed makes DrawItem fire for every
            // entry at one fixed height.
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.DrawItem += new DrawItemEventHandler(GComboBox_DrawItem);
        }

        private void GComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index -1 arrives when there is no item to paint, such as an empty selection box.
            if (e.Index == -1){return;}

            GComboBoxSIDLItem item = (GComboBoxSIDLItem)this.Items[e.Index];

            // An item without an image (index -1) draws no image, its text in line with the others.
            Image img = item.ImageIndex < 0 ? null : ImageList.Images[item.ImageIndex];
            int textX = (int)(ImageList.ImageSize.Width * 1.5);

            using (SolidBrush backBrush = new SolidBrush(this.BackColor))
            using (SolidBrush foreBrush = new SolidBrush(this.ForeColor))
            {
                // Each entry is first painted highlighted; the focus test below repaints it plain, so
                // only the focused entry keeps the highlight.
                e.Graphics.FillRectangle(backBrush, e.Bounds);
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                // The text starts one and a half image widths from the left: a 16-pixel icon puts it
                // at x = 24, leaving an 8-pixel gap after the icon.
                e.Graphics.DrawString(item.SIDLObject.ToString(), this.Font, foreBrush, new Point(textX, e.Bounds.Y));
                if (img != null)
                    e.Graphics.DrawImage(img, new Point(e.Bounds.X, e.Bounds.Y));

                if ((e.State & DrawItemState.Focus) == 0)
                {
                    e.Graphics.FillRectangle(backBrush, e.Bounds);
                    e.Graphics.DrawString(item.SIDLObject.ToString(), this.Font, foreBrush, new Point(textX, e.Bounds.Y));
                    if (img != null)
                        e.Graphics.DrawImage(img, new Point(e.Bounds.X, e.Bounds.Y));
                }
            }
        }
    }
}
