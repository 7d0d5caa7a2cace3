// Stand-in for the control library's popup menu window (a grid in the library; a plain control here), which this copy lacks.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	/// <summary>
	/// The rows of a drop-down menu: row n (from 1) shows parentItem.Items[n - 1]; hidden items get
	/// empty rows.
	/// </summary>
	[ToolboxItem(false)]
	public class MenuGridControlBase : Control
	{
		protected ParentBarItem parentItem;
		protected Point mouseDownPoint = Point.Empty;
		protected int mouseDownItem = -1;
		/// <summary>
		/// Bounds of each row, by item index.
		/// </summary>
		protected ArrayList rowBounds = new ArrayList();
		private bool menuBound = false;
		private GridRangeInfo highlightRange = GridRangeInfo.Empty;
		/// <summary>
		/// In the library this grid model holds the rows and cells that the menu grid draws and
		/// hit-tests; in this stub the model only gets its RowCount set when the rows are laid out,
		/// and painting and hit-testing read the rectangles in rowBounds instead.
		/// </summary>
		private GridModel model = new GridModel();
		private GridCurrentCell currentCell = new GridCurrentCell();

		public MenuGridControlBase()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.Selectable, false);
		}

		/// <summary>
		/// Whether the grid shows a menu.
		/// </summary>
		protected virtual bool MenuBound
		{
			get { return menuBound; }
			set { menuBound = value; }
		}

		public GridModel Model
		{
			get { return model; }
		}

		public GridCurrentCell CurrentCell
		{
			get { return currentCell; }
		}

		public bool Customizing
		{
			get { return parentItem != null && parentItem.Manager != null && parentItem.Manager.Customizing; }
		}

		/// <summary>
		/// The highlighted row, or Empty.
		/// </summary>
		public GridRangeInfo HighlightRange
		{
			get { return highlightRange; }
			set
			{
				highlightRange = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Whether the item shows in a menu.
		/// </summary>
		public static bool ShouldDrawVisible(BarItem item, bool customizing)
		{
			return customizing || item.Visible;
		}

		public bool ShouldDrawEnabled(BarItem item)
		{
			return item.Enabled || Customizing;
		}

		/// <summary>
		/// Whether the row can be highlighted: a shown item that is no separator.
		/// </summary>
		public bool IsSelectable(int row)
		{
			if (parentItem == null || row < 1 || row > parentItem.Items.Count)
				return false;
			BarItem item = parentItem.Items[row - 1];
			return ShouldDrawVisible(item, Customizing) && !(item is SeparatorItem) && item.Text != "-";
		}

		/// <summary>
		/// The index of the item at the point, or -1.
		/// </summary>
		public int HitTestBarItemIndex(Point point)
		{
			for (int i = 0; i < rowBounds.Count; i++)
			{
				if (((Rectangle)rowBounds[i]).Contains(point))
					return i;
			}
			return -1;
		}

		/// <summary>
		/// This stub ignores hitTestFlags: a point inside a row's rectangle gives that row's cell
		/// in column 1, and any other point gives Empty, whereas the library grid's own hit test
		/// takes the flags into account.
		/// </summary>
		public GridRangeInfo PointToRangeInfo(Point point, int hitTestFlags)
		{
			int index = HitTestBarItemIndex(point);
			return index < 0 ? GridRangeInfo.Empty : GridRangeInfo.Cell(index + 1, 1);
		}

		public Rectangle RangeInfoToRectangle(GridRangeInfo range, GridRangeOptions options)
		{
			if (range.IsEmpty || range.Top < 1 || range.Top > rowBounds.Count)
				return Rectangle.Empty;
			return (Rectangle)rowBounds[range.Top - 1];
		}

		public void ResetDragging()
		{
			mouseDownPoint = Point.Empty;
			mouseDownItem = -1;
		}
	}

	/// <summary>
	/// The drop-down menu window: lists a ParentBarItem's items with image, check mark, text,
	/// shortcut and sub-menu arrow; clicks run items, nested ParentBarItems open their own menus.
	/// </summary>
	[ToolboxItem(false)]
	public class MenuGrid : MenuGridControlBase, IPopupChild, IPopupParent, INeedKeyboardMessages, IOwnedPopup
	{
		private const int WM_KEYDOWN = 0x100;
		private const int WM_SYSKEYDOWN = 0x104;
		private const int SeparatorHeight = 7;
		private const int ArrowWidth = 16;

		private PopupHostForm host;
		private IPopupParent popupParent;
		private bool showing = false;
		private MenuGrid childGrid;
		private int childRow = -1;
		private int imageColumnWidth = 24;

		public MenuGrid()
		{
			host = new PopupHostForm(this);
		}

		public IPopupParent PopupParent
		{
			get { return popupParent; }
		}

		/// <summary>
		/// The bar the menu drops from, which opens and closes its menus itself; null for other
		/// parents.
		/// </summary>
		public Control OwnerControl
		{
			get { return popupParent is IBarRenderer ? popupParent.GetPopupParentControl() : null; }
		}

		/// <summary>
		/// Shows the items of item at location (screen), or where the parent says for Point.Empty.
		/// </summary>
		public void Show(ParentBarItem item, Point location, IPopupParent parentUI, bool setDefaultSelection)
		{
			popupParent = parentUI;
			parentItem = item;
			PopupManager.SetCurrentPopupClient(this, true, !(parentUI is MenuGrid));
			item.OnPopup(EventArgs.Empty);
			item.Items.CollectionChanged += new CollectionChangeEventHandler(ItemsChanged);
			item.Items.ItemPropertyChanged += new Syncfusion.ComponentModel.SyncfusionPropertyChangedEventHandler(ItemPropertyChanged);
			MenuBound = true;
			showing = true;
			LayoutRows();
			if (location == Point.Empty)
				location = PopupUtils.GetPopupLocation(parentUI, Size);
			HighlightRange = GridRangeInfo.Empty;
			if (setDefaultSelection)
				MoveHighlight(1);
			host.ShowAt(location);
		}

		public bool IsShowing()
		{
			return showing;
		}

		/// <summary>
		/// Closes the sub-menus, then this menu, telling the item and the parent.
		/// </summary>
		public void HidePopup(PopupCloseType popupCloseType)
		{
			if (!showing)
				return;
			if (childGrid != null)
				childGrid.HidePopup(popupCloseType);
			host.Hide();
			parentItem.Items.CollectionChanged -= new CollectionChangeEventHandler(ItemsChanged);
			parentItem.Items.ItemPropertyChanged -= new Syncfusion.ComponentModel.SyncfusionPropertyChangedEventHandler(ItemPropertyChanged);
			parentItem.OnPopupClosed(EventArgs.Empty);
			if (popupParent != null)
				popupParent.ChildClosing(this, popupCloseType);
			showing = false;
			MenuBound = false;
			PopupManager.SetCurrentPopupClient(this, false, false);
			parentItem = null;
			popupParent = null;
			XPMenuGridFactory.ReleaseMenuGrid(this);
		}

		private void ItemsChanged(object sender, CollectionChangeEventArgs e)
		{
			LayoutRows();
			host.Size = Size;
		}

		private void ItemPropertyChanged(object sender, Syncfusion.ComponentModel.SyncfusionPropertyChangedEventArgs e)
		{
			ItemsChanged(sender, null);
		}

		/// <summary>
		/// Measures the rows and sizes the window to them.
		/// </summary>
		private void LayoutRows()
		{
			Font font = SystemInformation.MenuFont;
			ImageList images = parentItem.Manager != null ? parentItem.Manager.ImageList : null;
			Size imageSize = images != null ? images.ImageSize : new Size(16, 16);
			imageColumnWidth = Math.Max(imageSize.Width + 8, 24);
			int rowHeight = Math.Max(font.Height + 8, imageSize.Height + 6);
			int textWidth = 0;
			int shortcutWidth = 0;
			int y = 1;
			rowBounds.Clear();
			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				foreach (BarItem item in parentItem.Items)
				{
					int height = 0;
					if (ShouldDrawVisible(item, Customizing))
					{
						height = item is SeparatorItem || item.Text == "-" ? SeparatorHeight : rowHeight;
						textWidth = Math.Max(textWidth, (int)Math.Ceiling(g.MeasureString(item.Text, font).Width));
						if (item.Shortcut != Shortcut.None)
							shortcutWidth = Math.Max(shortcutWidth, (int)Math.Ceiling(g.MeasureString(ShortcutText(item.Shortcut), font).Width) + 24);
					}
					rowBounds.Add(new Rectangle(1, y, 0, height));
					y += height;
				}
			}
			int width = Math.Max(1 + imageColumnWidth + 8 + textWidth + shortcutWidth + 8 + ArrowWidth + 1, 80);
			for (int i = 0; i < rowBounds.Count; i++)
			{
				Rectangle row = (Rectangle)rowBounds[i];
				rowBounds[i] = new Rectangle(1, row.Y, width - 2, row.Height);
			}
			Model.RowCount = rowBounds.Count;
			Size = new Size(width, y + 1);
			Invalidate();
		}

		private static string ShortcutText(Shortcut shortcut)
		{
			return TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)shortcut);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (parentItem == null)
				return;
			Graphics g = e.Graphics;
			Rectangle highlight = RangeInfoToRectangle(HighlightRange, GridRangeOptions.None);
			if (!parentItem.OnDrawBackground(new SubMenuPaintEventArgs(e, ClientRectangle, highlight)))
			{
				using (SolidBrush brush = new SolidBrush(MenuColors.BGColor))
					g.FillRectangle(brush, ClientRectangle);
				using (SolidBrush brush = new SolidBrush(MenuColors.ImageColColor))
					g.FillRectangle(brush, 1, 1, imageColumnWidth, Height - 2);
			}
			using (Pen pen = new Pen(SystemColors.ControlDark))
				g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
			for (int i = 0; i < rowBounds.Count; i++)
			{
				if (((Rectangle)rowBounds[i]).Height > 0)
					DrawRow(g, i);
			}
		}

		private void DrawRow(Graphics g, int index)
		{
			BarItem item = parentItem.Items[index];
			Rectangle row = (Rectangle)rowBounds[index];
			if (item is SeparatorItem || item.Text == "-")
			{
				using (Pen pen = new Pen(SystemColors.ControlDark))
					g.DrawLine(pen, row.X + imageColumnWidth + 8, row.Y + row.Height / 2, row.Right - 1, row.Y + row.Height / 2);
				return;
			}
			bool enabled = ShouldDrawEnabled(item);
			if (HighlightRange.Top == index + 1 || childGrid != null && childRow == index + 1)
			{
				Rectangle selection = new Rectangle(row.X + 1, row.Y, row.Width - 3, row.Height - 1);
				if (enabled)
				{
					using (SolidBrush brush = new SolidBrush(MenuColors.SelColor))
						g.FillRectangle(brush, selection);
				}
				using (Pen pen = new Pen(MenuColors.SelBorderColor))
					g.DrawRectangle(pen, selection);
			}
			Rectangle imageArea = new Rectangle(row.X, row.Y, imageColumnWidth, row.Height);
			Color fore = enabled ? SystemColors.MenuText : SystemColors.GrayText;
			ImageList images = item.ImageList;
			bool hasImage = images != null && item.ImageIndex >= 0 && item.ImageIndex < images.Images.Count;
			if (item.Checked)
			{
				Rectangle box = new Rectangle(imageArea.X + 3, imageArea.Y + (row.Height - 18) / 2, imageColumnWidth - 6, 18);
				using (SolidBrush brush = new SolidBrush(MenuColors.CheckedSelColor))
					g.FillRectangle(brush, box);
				using (Pen pen = new Pen(MenuColors.SelBorderColor))
					g.DrawRectangle(pen, box);
				if (!hasImage)
				{
					int x = box.X + box.Width / 2 - 4;
					int y = box.Y + box.Height / 2;
					using (Pen pen = new Pen(fore, 2))
						g.DrawLines(pen, new Point[] { new Point(x, y - 1), new Point(x + 3, y + 2), new Point(x + 8, y - 4) });
				}
			}
			if (hasImage)
			{
				Image image = images.Images[item.ImageIndex];
				int x = imageArea.X + (imageColumnWidth - image.Width) / 2;
				int y = imageArea.Y + (row.Height - image.Height) / 2;
				if (enabled)
					g.DrawImage(image, x, y, image.Width, image.Height);
				else
					DrawingUtils.DrawGrayedImage(g, image, x, y, 0.5f);
				image.Dispose();
			}
			Font font = SystemInformation.MenuFont;
			StringFormat format = new StringFormat();
			format.LineAlignment = StringAlignment.Center;
			format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
			RectangleF textArea = new RectangleF(row.X + imageColumnWidth + 8, row.Y, row.Width - imageColumnWidth - 8 - ArrowWidth, row.Height);
			using (SolidBrush brush = new SolidBrush(fore))
			{
				g.DrawString(item.Text, font, brush, textArea, format);
				if (item.Shortcut != Shortcut.None)
				{
					format.Alignment = StringAlignment.Far;
					g.DrawString(ShortcutText(item.Shortcut), font, brush, textArea, format);
				}
				if (item is ParentBarItem)
				{
					int x = row.Right - ArrowWidth + 4;
					int y = row.Y + row.Height / 2;
					g.FillPolygon(brush, new Point[] { new Point(x, y - 4), new Point(x + 4, y), new Point(x, y + 4) });
				}
			}
			format.Dispose();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			int index = HitTestBarItemIndex(new Point(e.X, e.Y));
			if (index < 0 || !IsSelectable(index + 1) || HighlightRange.Top == index + 1)
				return;
			HighlightRange = GridRangeInfo.Rows(index + 1, index + 1);
			BarItem item = parentItem.Items[index];
			if (item is ParentBarItem && ShouldDrawEnabled(item))
				OpenChild(index + 1, false);
			else
				CloseChild();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (showing && childGrid == null)
				HighlightRange = GridRangeInfo.Empty;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			mouseDownPoint = new Point(e.X, e.Y);
			mouseDownItem = HitTestBarItemIndex(mouseDownPoint);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			ResetDragging();
			int index = HitTestBarItemIndex(new Point(e.X, e.Y));
			if (showing && (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right) && IsSelectable(index + 1))
				Choose(index + 1, false);
		}

		/// <summary>
		/// Opens the sub-menu of the row, or runs its item after closing the menus.
		/// </summary>
		private void Choose(int row, bool setDefaultSelection)
		{
			BarItem item = parentItem.Items[row - 1];
			if (!ShouldDrawEnabled(item))
				return;
			if (item is ParentBarItem)
			{
				OpenChild(row, setDefaultSelection);
				return;
			}
			if (parentItem.CloseOnClick)
			{
				MenuGrid root = this;
				while (root.popupParent is MenuGrid)
					root = (MenuGrid)root.popupParent;
				root.HidePopup(PopupCloseType.AcceptClose);
			}
			item.PerformClick();
		}

		private void OpenChild(int row, bool setDefaultSelection)
		{
			ParentBarItem item = (ParentBarItem)parentItem.Items[row - 1];
			if (childGrid != null && childRow == row)
				return;
			CloseChild();
			childRow = row;
			childGrid = XPMenuGridFactory.GetMenuGridToDeploy();
			childGrid.Show(item, Point.Empty, this, setDefaultSelection);
		}

		private void CloseChild()
		{
			if (childGrid != null)
				childGrid.HidePopup(PopupCloseType.Canceled);
		}

		/// <summary>
		/// Highlights the next selectable row in direction step, wrapping round.
		/// </summary>
		private void MoveHighlight(int step)
		{
			int count = parentItem.Items.Count;
			int row = HighlightRange.IsEmpty ? (step > 0 ? 0 : count + 1) : HighlightRange.Top;
			for (int i = 1; i <= count; i++)
			{
				int next = ((row - 1 + step * i) % count + count) % count + 1;
				if (IsSelectable(next))
				{
					HighlightRange = GridRangeInfo.Rows(next, next);
					return;
				}
			}
		}

		/// <summary>
		/// Arrows move through the menu and its sub-menus, Enter runs the highlighted item, Esc
		/// closes this menu, a hot key runs its item; Left and Right at the top level go to the
		/// parent.
		/// </summary>
		public bool KeyboardMessage(ref Message m)
		{
			if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
				return false;
			Keys key = (Keys)(int)m.WParam & Keys.KeyCode;
			int row = HighlightRange.IsEmpty ? -1 : HighlightRange.Top;
			INeedKeyboardMessages parentKeys = popupParent as INeedKeyboardMessages;
			if (key == Keys.Up || key == Keys.Down)
				MoveHighlight(key == Keys.Up ? -1 : 1);
			else if (key == Keys.Right && row > 0 && parentItem.Items[row - 1] is ParentBarItem)
				Choose(row, true);
			else if (key == Keys.Left && popupParent is MenuGrid || key == Keys.Escape)
				HidePopup(PopupCloseType.Canceled);
			else if ((key == Keys.Left || key == Keys.Right) && parentKeys != null)
				parentKeys.KeyboardMessage(ref m);
			else if (key == Keys.Enter && row > 0)
				Choose(row, true);
			else if (key == Keys.Menu || key == Keys.F10)
			{
				MenuGrid root = this;
				while (root.popupParent is MenuGrid)
					root = (MenuGrid)root.popupParent;
				root.HidePopup(PopupCloseType.Canceled);
			}
			else if (key >= Keys.A && key <= Keys.Z || key >= Keys.D0 && key <= Keys.D9)
			{
				int index = parentItem.Items.IndexOf(parentItem.Items.GetItemFromHotKey(char.ToLower((char)key)));
				if (IsSelectable(index + 1))
				{
					HighlightRange = GridRangeInfo.Rows(index + 1, index + 1);
					Choose(index + 1, true);
				}
			}
			return true;
		}

		#region Parent of sub-menus

		public void ChildClosing(IPopupChild childUI, PopupCloseType popupCloseType)
		{
			if (childUI == childGrid)
			{
				childGrid = null;
				childRow = -1;
			}
			Invalidate();
		}

		/// <summary>
		/// Sub-menus open beside their row: to the right, else to the left.
		/// </summary>
		public Point GetLocationForPopupAlignment(PopupRelativeAlignment prevAlign, out PopupRelativeAlignment newAlign)
		{
			Rectangle row = RectangleToScreen(RangeInfoToRectangle(GridRangeInfo.Row(childRow), GridRangeOptions.None));
			row = new Rectangle(row.X - 1, row.Y - 1, Width, row.Height);
			return PopupUtils.ComputeDefaultPopupAlignment(prevAlign, out newAlign, PopupRelativeAlignment.RightTop, PopupRelativeAlignment.LeftBottom, row);
		}

		public Point[] GetBorderOverlapCue(PopupRelativeAlignment rAlign)
		{
			return new Point[0];
		}

		public Control GetPopupParentControl()
		{
			return this;
		}

		#endregion
	}
}
