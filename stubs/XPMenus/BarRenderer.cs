// Stand-in for the control library's base renderer of a bar, which this copy lacks.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.ComponentModel;
using Syncfusion.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	/// <summary>
	/// Lays out, paints and drives the items of one bar: one item renderer per item, mouse and
	/// keyboard routed to them, and the parent of the drop-down menus they open.
	/// </summary>
	public abstract class BarRenderer : IBarRenderer
	{
		private const int WM_KEYDOWN = 0x100;
		private const int WM_SYSKEYDOWN = 0x104;

		protected ArrayList barItemRenderers = new ArrayList();
		/// <summary>
		/// Items that should show but do not fit.
		/// </summary>
		protected IList invisibleBarItems = new ArrayList();
		protected float padX = 2;
		protected float padY = 2;
		protected float separatorAreaX = 6;
		protected RectangleF bounds = RectangleF.Empty;
		protected Bar bar;
		private IBarControl barControl;
		private CommandBarDockState alignment = CommandBarDockState.Top;
		private bool themesEnabled = false;
		private BarItem delayedPerformClickOnBarItem;
		private bool keyboardNavigation = false;
		private bool ignoreNextMouseUp = false;

		protected BarRenderer(IBarControl parent)
		{
			barControl = parent;
		}

		public virtual Bar Bar
		{
			get { return bar; }
			set
			{
				if (bar == value)
					return;
				Detach();
				bar = value;
				if (bar != null)
				{
					bar.Items.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler(ItemsChanged);
					bar.Items.ItemPropertyChanged += new SyncfusionPropertyChangedEventHandler(ItemPropertyChanged);
					bar.PropertyChanged += new SyncfusionPropertyChangedEventHandler(BarPropertyChanged);
				}
				UpdateRenderers();
			}
		}

		public CommandBarDockState Alignment
		{
			get { return alignment; }
			set { alignment = value; }
		}

		public RectangleF Bounds
		{
			get { return bounds; }
			set
			{
				if (bounds != value)
				{
					bounds = value;
					OnBoundsAffected();
				}
			}
		}

		public bool ThemesEnabled
		{
			get { return themesEnabled; }
			set
			{
				themesEnabled = value;
				foreach (IBarItemRenderer renderer in barItemRenderers)
					renderer.ThemesEnabled = value;
			}
		}

		public bool Customizing
		{
			get { return bar != null && bar.Manager != null && bar.Manager.Customizing; }
		}

		/// <summary>
		/// The item to click once the current mouse event has been handled.
		/// </summary>
		public BarItem DelayedPerformClickOnBarItem
		{
			get { return delayedPerformClickOnBarItem; }
			set { delayedPerformClickOnBarItem = value; }
		}

		protected virtual void OnBoundsAffected()
		{
		}

		public abstract void ComputeBarItemPositions(Graphics g);

		public void Layout(Graphics g)
		{
			ComputeBarItemPositions(g);
		}

		/// <summary>
		/// Width of the visible items in one line and the height of the tallest.
		/// </summary>
		public virtual void GetPreferredSize(Graphics g, ref SizeF size)
		{
			float width = padX;
			float height = 0;
			bool yetToSeparate = false;
			foreach (IBarItemRenderer renderer in barItemRenderers)
			{
				if (bar.IsGroupBeginning(renderer.BarItem) && !yetToSeparate)
				{
					yetToSeparate = true;
					width += separatorAreaX;
				}
				if (ShouldDrawVisible(renderer.BarItem, true))
				{
					SizeF itemSize = renderer.GetPreferredSize(g);
					width += itemSize.Width;
					height = Math.Max(height, itemSize.Height);
					yetToSeparate = false;
				}
			}
			size = new SizeF(width + padX, Math.Max(height + 2 * padY, 22));
		}

		/// <summary>
		/// Whether the item shows; inBar also applies the user's choice for this bar.
		/// </summary>
		public bool ShouldDrawVisible(BarItem item, bool inBar)
		{
			MainFrameBarManager main = bar.Manager != null ? bar.Manager.MainFrameBarManager : null;
			if (main == null)
				return Customizing || item.Visible;
			if (!main.ShouldDrawVisible(item))
				return false;
			return !inBar || Customizing || main.ShouldDrawVisibleInBar(item, bar);
		}

		/// <summary>
		/// Maps a rectangle between the bar's item space and the control (toItemSpace), which differ
		/// only when the bar is docked at the left or right and drawn rotated.
		/// </summary>
		public static RectangleF ApplyTransform(Graphics g, CommandBarDockState dockState, BarStyle barStyle, RectangleF rect, bool toItemSpace)
		{
			if (dockState != CommandBarDockState.Left && dockState != CommandBarDockState.Right)
				return rect;
			if (toItemSpace)
				return new RectangleF(rect.Y, -rect.X - rect.Width, rect.Height, rect.Width);
			return new RectangleF(-rect.Y - rect.Height, rect.X, rect.Height, rect.Width);
		}

		public virtual void OnPaint(Graphics g, Rectangle clipRect)
		{
			Control control = barControl.GetControl();
			if (!bar.OnDrawBackground(new PaintEventArgs(g, clipRect)))
			{
				using (SolidBrush brush = new SolidBrush(control.BackColor))
					g.FillRectangle(brush, control.ClientRectangle);
			}
			bool first = true;
			foreach (IBarItemRenderer renderer in barItemRenderers)
			{
				if (!renderer.Visible)
					continue;
				if (!first && bar.IsGroupBeginning(renderer.BarItem))
					renderer.DrawSeparator(g);
				renderer.OnPaint(g, clipRect);
				first = false;
			}
		}

		/// <summary>
		/// Builds one renderer per item of the bar, then lays the bar out again.
		/// </summary>
		public void UpdateRenderers()
		{
			foreach (IBarItemRenderer renderer in barItemRenderers)
				renderer.Dispose();
			barItemRenderers.Clear();
			if (bar != null)
			{
				foreach (BarItem item in bar.Items)
				{
					BarItemRenderer renderer = item is ParentBarItem || item is DropDownBarItem ? new DropDownBarItemRenderer(this) : new BarItemRenderer(this);
					renderer.BarItem = item;
					renderer.ThemesEnabled = themesEnabled;
					barItemRenderers.Add(renderer);
				}
			}
			Relayout();
		}

		private void Relayout()
		{
			barControl.OnBarBoundsAffected();
			Control control = barControl.GetControl();
			control.PerformLayout();
			control.Invalidate();
		}

		private void ItemsChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
		{
			UpdateRenderers();
		}

		private void ItemPropertyChanged(object sender, SyncfusionPropertyChangedEventArgs e)
		{
			foreach (IBarItemRenderer renderer in barItemRenderers)
			{
				if (renderer.BarItem == sender)
					renderer.BarItemPropertyChanged(e);
			}
			Relayout();
		}

		private void BarPropertyChanged(object sender, SyncfusionPropertyChangedEventArgs e)
		{
			Relayout();
		}

		public void RemoveRenderer(IBarItemRenderer renderer)
		{
			barItemRenderers.Remove(renderer);
			renderer.Dispose();
		}

		public void SetHotTrack(BarItemRenderer renderer, bool hotTrack)
		{
			renderer.HotTrack = hotTrack;
		}

		public IBarControl GetBarControl()
		{
			return barControl;
		}

		public int HitTestBarItems(PointF mousePosition)
		{
			for (int i = 0; i < barItemRenderers.Count; i++)
			{
				IBarItemRenderer renderer = (IBarItemRenderer)barItemRenderers[i];
				if (renderer.Visible && renderer.HitTest(mousePosition))
					return i;
			}
			return -1;
		}

		public Rectangle GetBarItemBounds(int i)
		{
			return Rectangle.Round(((IBarItemRenderer)barItemRenderers[i]).Bounds);
		}

		public bool IsShowingDropdown()
		{
			return ShowingRenderer() != null;
		}

		private IBarItemRenderer ShowingRenderer()
		{
			foreach (IBarItemRenderer renderer in barItemRenderers)
			{
				if (renderer.ShowingDropDown)
					return renderer;
			}
			return null;
		}

		/// <summary>
		/// The item renderer whose drop-down a popup belongs to: the one being opened when opening
		/// is true, else the one whose popup shows.
		/// </summary>
		private IDropDownItem DropDownOf(bool opening)
		{
			foreach (IBarItemRenderer renderer in barItemRenderers)
			{
				DropDownBarItemRenderer item = renderer as DropDownBarItemRenderer;
				if (item != null && item.ShowingDropDown && item.IsShowing() != opening)
					return item;
			}
			return null;
		}

		public void OnMouseMove(MouseEventArgs e)
		{
			PointF point = new PointF(e.X, e.Y);
			IBarItemRenderer showing = ShowingRenderer();
			foreach (IBarItemRenderer renderer in barItemRenderers)
			{
				if (showing != null && renderer != showing && renderer.Visible && renderer is IDropDownItem && renderer.BarItem.Enabled && renderer.HitTest(point))
				{
					renderer.DropDown(true, false);
					break;
				}
			}
			foreach (IBarItemRenderer renderer in barItemRenderers)
			{
				if (renderer.Visible)
					renderer.OnMouseMove(Point.Round(point));
			}
		}

		public void OnMouseLeave(EventArgs e)
		{
			foreach (IBarItemRenderer renderer in barItemRenderers)
			{
				if (!renderer.ShowingDropDown)
					renderer.HotTrack = false;
			}
		}

		/// <summary>
		/// Passes a left press to the item under the mouse; true when an item took it.
		/// </summary>
		public bool OnMouseDown(MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return false;
			int index = HitTestBarItems(new PointF(e.X, e.Y));
			if (index < 0)
				return false;
			IBarItemRenderer renderer = (IBarItemRenderer)barItemRenderers[index];
			bool wasShowing = renderer.ShowingDropDown;
			renderer.OnMouseDown(new Point(e.X, e.Y));
			// The release of the press that opened a drop-down must not close it again.
			ignoreNextMouseUp = !wasShowing && renderer.ShowingDropDown;
			return true;
		}

		public void OnMouseUp(MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;
			if (ignoreNextMouseUp)
			{
				ignoreNextMouseUp = false;
				return;
			}
			Point point = new Point(e.X, e.Y);
			foreach (IBarItemRenderer renderer in barItemRenderers)
			{
				if (renderer.Visible && (renderer.Active || renderer.HitTest(point)))
					renderer.OnMouseUp(point);
			}
			PerformDelayedClick();
		}

		private void PerformDelayedClick()
		{
			BarItem item = delayedPerformClickOnBarItem;
			delayedPerformClickOnBarItem = null;
			if (item != null)
				item.PerformClick();
		}

		public void OnDragOver(DragEventArgs drgevent)
		{
		}

		public void OnDragDrop(DragEventArgs e)
		{
		}

		public void OnDragLeave(EventArgs e)
		{
		}

		public void OnGiveFeedback(GiveFeedbackEventArgs gfbevent)
		{
		}

		public bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			return false;
		}

		/// <summary>
		/// Alt plus an item's hot key opens or clicks that item.
		/// </summary>
		public bool ProcessShortcut(Keys key)
		{
			Keys code = key & Keys.KeyCode;
			if ((key & Keys.Alt) == 0 || !(code >= Keys.A && code <= Keys.Z || code >= Keys.D0 && code <= Keys.D9))
				return false;
			return ProcessMnemonic((char)code);
		}

		public bool ProcessMnemonic(char charCode)
		{
			BarItem item = bar.Items.GetItemFromHotKey(char.ToLower(charCode));
			IBarItemRenderer renderer = RendererOf(item);
			if (renderer == null || !renderer.Visible || !item.Enabled)
				return false;
			Open(renderer, true);
			return true;
		}

		private IBarItemRenderer RendererOf(BarItem item)
		{
			foreach (IBarItemRenderer renderer in barItemRenderers)
			{
				if (renderer.BarItem == item)
					return renderer;
			}
			return null;
		}

		/// <summary>
		/// Drops the item's menu down, or clicks an item without one.
		/// </summary>
		private void Open(IBarItemRenderer renderer, bool setDefaultSelection)
		{
			if (renderer is IDropDownItem)
			{
				renderer.DropDown(true, setDefaultSelection);
				return;
			}
			StopKeyboardNavigation();
			renderer.BarItem.PerformClick();
		}

		#region Keyboard navigation

		/// <summary>
		/// Hot-tracks the first item and takes the keys until the user leaves the bar.
		/// </summary>
		public void StartKeyboardNavigation()
		{
			if (keyboardNavigation || IsShowingDropdown() || barItemRenderers.Count == 0)
				return;
			IBarItemRenderer first = Neighbour(-1, 1);
			if (first == null)
				return;
			keyboardNavigation = true;
			first.HotTrack = true;
			PopupManager.SetCurrentPopupClient(this, true, true);
		}

		public void StopKeyboardNavigation()
		{
			if (!keyboardNavigation)
				return;
			keyboardNavigation = false;
			foreach (IBarItemRenderer renderer in barItemRenderers)
			{
				if (!renderer.ShowingDropDown)
					renderer.HotTrack = false;
			}
			PopupManager.SetCurrentPopupClient(this, false, false);
		}

		public bool IsKeyboardNavigationOn()
		{
			return keyboardNavigation;
		}

		/// <summary>
		/// The next visible, enabled item from index in direction step, wrapping round.
		/// </summary>
		private IBarItemRenderer Neighbour(int index, int step)
		{
			int count = barItemRenderers.Count;
			for (int i = 1; i <= count; i++)
			{
				IBarItemRenderer renderer = (IBarItemRenderer)barItemRenderers[((index + step * i) % count + count) % count];
				if (renderer.Visible && renderer.BarItem.Enabled)
					return renderer;
			}
			return null;
		}

		private int CurrentIndex()
		{
			for (int i = 0; i < barItemRenderers.Count; i++)
			{
				IBarItemRenderer renderer = (IBarItemRenderer)barItemRenderers[i];
				if (renderer.ShowingDropDown || renderer.HotTrack)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Keys while navigating, and Left/Right passed on by an open drop-down menu.
		/// </summary>
		public bool KeyboardMessage(ref Message m)
		{
			if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
				return keyboardNavigation;
			Keys key = (Keys)(int)m.WParam & Keys.KeyCode;
			int index = CurrentIndex();
			bool dropped = IsShowingDropdown();
			if (key == Keys.Left || key == Keys.Right)
			{
				IBarItemRenderer next = Neighbour(index, key == Keys.Left ? -1 : 1);
				if (next == null)
					return true;
				if (dropped && next is IDropDownItem)
				{
					next.DropDown(true, true);
				}
				else if (index >= 0)
				{
					((IBarItemRenderer)barItemRenderers[index]).HotTrack = false;
					next.HotTrack = true;
				}
				return true;
			}
			if (!keyboardNavigation)
				return false;
			if (key == Keys.Escape || key == Keys.Menu || key == Keys.F10)
				StopKeyboardNavigation();
			else if ((key == Keys.Down || key == Keys.Enter) && index >= 0)
				Open((IBarItemRenderer)barItemRenderers[index], true);
			else if (key >= Keys.A && key <= Keys.Z || key >= Keys.D0 && key <= Keys.D9)
				ProcessMnemonic((char)key);
			return true;
		}

		#endregion

		#region Popup child and parent

		public bool IsShowing()
		{
			return keyboardNavigation;
		}

		public void HidePopup(PopupCloseType popupCloseType)
		{
			StopKeyboardNavigation();
		}

		public void ChildClosing(IPopupChild childUI, PopupCloseType popupCloseType)
		{
			IDropDownItem item = DropDownOf(false);
			if (item != null)
			{
				item.ChildClosing(childUI, popupCloseType);
				item.AfterChildClosing();
			}
		}

		public Point GetLocationForPopupAlignment(PopupRelativeAlignment prevAlign, out PopupRelativeAlignment newAlign)
		{
			IDropDownItem item = DropDownOf(true);
			if (item == null)
			{
				newAlign = PopupRelativeAlignment.TopLeft;
				return Point.Empty;
			}
			return item.GetLocationForPopupAlignment(prevAlign, out newAlign);
		}

		public Point[] GetBorderOverlapCue(PopupRelativeAlignment rAlign)
		{
			IDropDownItem item = DropDownOf(true);
			if (item == null)
				item = DropDownOf(false);
			return item != null ? item.GetBorderOverlapCue(rAlign) : new Point[0];
		}

		public Control GetPopupParentControl()
		{
			return barControl.GetControl();
		}

		#endregion

		/// <summary>
		/// Stops listening to the bar and drops the item renderers.
		/// </summary>
		public void Detach()
		{
			StopKeyboardNavigation();
			if (bar != null)
			{
				bar.Items.CollectionChanged -= new System.ComponentModel.CollectionChangeEventHandler(ItemsChanged);
				bar.Items.ItemPropertyChanged -= new SyncfusionPropertyChangedEventHandler(ItemPropertyChanged);
				bar.PropertyChanged -= new SyncfusionPropertyChangedEventHandler(BarPropertyChanged);
			}
			foreach (IBarItemRenderer renderer in barItemRenderers)
				renderer.Dispose();
			barItemRenderers.Clear();
		}

		public void Dispose()
		{
			Detach();
		}
	}
}
