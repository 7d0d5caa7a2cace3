// Stand-in for the control library's context menu component and its manager, which this copy lacks.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	/// <summary>
	/// A context menu: shows the items of its ParentBarItem at a point of a control.
	/// </summary>
	[ToolboxItem(true)]
	public class PopupMenu : Component, IPopupParent
	{
		private ParentBarItem parentBarItem;
		private Control parentControl;
		private Point location;
		/// <summary>
		/// The menu window while it shows.
		/// </summary>
		protected Control childMenuUI;

		public PopupMenu()
		{
		}

		public PopupMenu(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		[Browsable(false), DefaultValue(null)]
		public ParentBarItem ParentBarItem
		{
			get { return parentBarItem; }
			set { parentBarItem = value; }
		}

		/// <summary>
		/// Shows the menu at point, given in the control's client coordinates.
		/// </summary>
		public void Show(Control control, Point point)
		{
			parentControl = control;
			location = control.PointToScreen(point);
			MenuGrid grid = XPMenuGridFactory.GetMenuGridToDeploy();
			childMenuUI = grid;
			grid.Show(parentBarItem, Point.Empty, this, false);
		}

		public Control GetPopupParentControl()
		{
			return parentControl;
		}

		public virtual void ChildClosing(IPopupChild childUI, PopupCloseType popupCloseType)
		{
			if (childUI == childMenuUI)
				childMenuUI = null;
		}

		public Point GetLocationForPopupAlignment(PopupRelativeAlignment prevAlign, out PopupRelativeAlignment newAlign)
		{
			newAlign = PopupRelativeAlignment.TopLeft;
			return location;
		}

		public Point[] GetBorderOverlapCue(PopupRelativeAlignment rAlign)
		{
			return new Point[0];
		}
	}

	/// <summary>
	/// Gives controls a PopupMenu as their context menu, shown on a right click.
	/// </summary>
	[ToolboxItem(true)]
	public class PopupMenusManager : Component
	{
		private Hashtable menus = new Hashtable();

		public PopupMenusManager(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		/// <summary>
		/// Sets the control's context menu; null removes it.
		/// </summary>
		public void SetXPContextMenu(Control control, PopupMenu popupMenu)
		{
			if (menus.Contains(control))
				control.MouseUp -= new MouseEventHandler(ControlMouseUp);
			menus.Remove(control);
			if (popupMenu == null)
				return;
			menus[control] = popupMenu;
			control.MouseUp += new MouseEventHandler(ControlMouseUp);
		}

		private void ControlMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				((PopupMenu)menus[sender]).Show((Control)sender, new Point(e.X, e.Y));
		}
	}
}
