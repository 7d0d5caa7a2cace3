/*
 * Provides a menu grid that, while menus are being customized, lets the user drag items out of it
 * and optionally drop items onto it. A left-button drag that starts on the highlighted row packs
 * the item and its container into a DataObject and runs DoDragDrop. Drag-over, drop and leave are
 * passed to a CustomizationDndHelper only when allowDropOnSelf is set. The helper calls back
 * through the IDndTrackingControl members to hit-test rows, get row bounds and place the 7-pixel
 * cue bar where a drop would land. Grid row n maps to parentItem.Items[n - 1], because rows start
 * at 1.
 */
namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	#region Using NameSpace
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Grid;

	using Syncfusion.Windows.Forms;	
	using Syncfusion.Windows.Forms.Tools;
	using Syncfusion.Windows.Forms.Tools.XPMenus;

	using Syncfusion.Documentation;
	#endregion
	
	[DocumentationExcludeAttribute]
	[System.ComponentModel.ToolboxItem(false)]
	public class MenuGridControlCustomizable :  MenuGridControlBase, IDndTrackingControl
	{
		protected internal CustomizationDndHelper dndHelper;

		internal CustomizingPopupMenu customizationPopup;

		/// <summary>
		/// Move and Copy by default; handed to DoDragDrop through GetAllowedDragEffects, which
		/// subclasses may override.
		/// </summary>
		internal DragDropEffects allowedDragEffects;
		
		/// <summary>
		/// When false, drag events over this grid are ignored, so items can be dragged out of it
		/// but not dropped into it.
		/// </summary>
		internal bool allowDropOnSelf = false;

		public MenuGridControlCustomizable(bool allowDropOnSelf) : base()
		{			
			this.allowDropOnSelf = allowDropOnSelf;
						
			this.AllowDrop = true;
			
			customizationPopup = new CustomizingPopupMenu();
			allowedDragEffects = DragDropEffects.Move | DragDropEffects.Copy;			
			dndHelper = new CustomizationDndHelper(this);
		}

		protected virtual DragDropEffects GetAllowedDragEffects()
		{
			return allowedDragEffects;
		}

		protected override bool MenuBound 
		{ 
			get
			{
				return base.MenuBound;
			}
			set 
			{				
				if (base.MenuBound != value)
				{
					base.MenuBound = value;
					// On unbinding, the helper's container is cleared unless a drag is still
					// running, because the drag still needs the source container.
					if ( (!value) && dndHelper != null &&  (!dndHelper.Dragging))
						dndHelper.ParentItem = null;
					if (value)
					{
						// The popup manager's hooks are turned on only when the menu is bound
						// under a design-mode manager, and always turned off on unbinding.
						if (parentItem.Manager != null && parentItem.Manager.DesignMode)
						{
							customizationPopup.dummyManager.SetUseHooksForMenus(true);
						}
					}
					else 
					{
						customizationPopup.dummyManager.SetUseHooksForMenus(false);
					}
				}
			}
		}

		protected virtual void OnStartDragging() 
		{ 
		}

		protected virtual bool ShouldRemoveItemOnMove()
		{
			return false;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// A move reported at the exact mouse-down point is ignored; the first move anywhere
			// else clears mouseDownPoint.
			if (mouseDownPoint != Point.Empty && mouseDownPoint == new Point(e.X, e.Y))
				return;
			else
				mouseDownPoint = Point.Empty;
			// While customizing with the left button held, base.OnMouseMove is skipped even when
			// no drag starts.
			if (Customizing && e.Button == MouseButtons.Left && HighlightRange.Top > 0)
			{
				int index = HitTestBarItemIndex(new Point(e.X, e.Y));
				BarItem myItem = parentItem.Items[HighlightRange.Top - 1];
				// A drag starts only if the pointer is still over the row that was pressed and the
				// manager allows dragging that item.
				if (mouseDownItem != -1 && index == mouseDownItem && parentItem.Manager.CanStartDragging(myItem))
				{
					OnStartDragging();
					ValidateDndHelper();
					dndHelper.Dragging = true;
					BarItemDndData dndData = new BarItemDndData(myItem, parentItem);
					// DoDragDrop returns only after the drop or cancel, with the effect that was
					// used.
					DragDropEffects result = this.DoDragDrop(new DataObject(typeof(BarItem).FullName, dndData), GetAllowedDragEffects());
					if (dndHelper.Dragging)
					{            
						// The source item is removed only after a Move into another container, and
						// only when a subclass opts in through ShouldRemoveItemOnMove.
						if (result == DragDropEffects.Move && dndData.destination != dndData.itemParent && ShouldRemoveItemOnMove())
						{
							dndHelper.RemoveItem(myItem);
						}
						dndHelper.Dragging = false;
					}
					ResetDragging();
					return;
				}
			}
			else
			{
				base.OnMouseMove(e);
			}
		}

		protected virtual void ValidateDndHelper()
		{
			dndHelper.ParentItem = parentItem;
		}

		protected virtual void UpdateSelectionOnDragging(Point ptClMouse)
		{
			GridRangeInfo info = base.PointToRangeInfo(ptClMouse, -1);
			if (info.IsEmpty) return ;
			int nTop = info.Top, nLeft = info.Left;
			// During a drag, only enabled ParentBarItem rows are highlighted; every other row
			// clears the highlight.
			if (nTop > 0 && nTop <= Model.RowCount && parentItem.Items[nTop - 1] is ParentBarItem && ShouldDrawEnabled(parentItem.Items[nTop - 1]))
			{
				if (nTop <= Model.RowCount && nLeft <= Model.ColCount && IsSelectable(nTop))
				{
					HighlightRange = GridRangeInfo.Rows(nTop, nTop);
					return;
				}
				else
				{
					HighlightRange = GridRangeInfo.Empty;
					return;
				}
			}
			else
			{
				HighlightRange =GridRangeInfo.Empty;
			}
		}

		protected override void OnDragOver(DragEventArgs drgevent)
		{			
			if (Customizing && allowDropOnSelf)
			{
				// Drag coordinates are in screen space and are converted to client space before
				// hit-testing.
				UpdateSelectionOnDragging(PointToClient( new Point(drgevent.X, drgevent.Y)));
				ValidateDndHelper();
				dndHelper.OnDragOver(drgevent);
			}
		}

		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop(e);
			if (Customizing && allowDropOnSelf)
			{            
				ValidateDndHelper();
				dndHelper.OnDragDrop(e);
				// When the drag began on this same grid, clearing the flag here makes the code
				// after DoDragDrop skip its removal step.
				dndHelper.Dragging = false;
			}
		}

		protected override void OnDragLeave(System.EventArgs e)
		{
			base.OnDragLeave(e);
			
			if (Customizing && allowDropOnSelf && dndHelper != null)
			{
				dndHelper.Reset(); 
			}
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			if (dndHelper != null)
				dndHelper.PaintCueCursor(pe.Graphics);
		}

		protected override void OnGiveFeedback(GiveFeedbackEventArgs gfbevent)
		{
			// Any other effect, such as Link, keeps the default cursors.
			switch (gfbevent.Effect)
			{
				case DragDropEffects.Copy:
					Cursor.Current = DragCursors.CopyCursor;
					gfbevent.UseDefaultCursors = false;
					break;
				case DragDropEffects.Move:
					Cursor.Current = DragCursors.DragCursor;
					gfbevent.UseDefaultCursors = false;
					break;
				case DragDropEffects.None:
					Cursor.Current = DragCursors.NodropCursor;
					gfbevent.UseDefaultCursors = false;
					break;
			}
		}
	
		#region IDndTrackingControl Members

		public Control GetControl()
		{
			return this;
		}

		/// <summary>
		/// True only when the container and its manager exist and the manager is in design mode.
		/// </summary>
		public bool DesignMode
		{
			get
			{
				if (parentItem != null && parentItem.Manager != null && parentItem.Manager.DesignMode)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Accepts any item.
		/// </summary>
		public bool CanDropItem(BarItem item)
		{
			return true;
		}

		public BarItem HitTestBarItem(Point mousePosition, ref bool beforeOrAfter)
		{
			GridRangeInfo info = base.PointToRangeInfo(mousePosition, -1);
			if (info.IsEmpty) return null;
			int nTop = info.Top, nLeft = info.Left;
			if (nTop > 0 && nTop <= Model.RowCount)
			{
				if (nTop <= Model.RowCount && nLeft <= Model.ColCount && IsSelectable(nTop))
				{
					BarItem item = parentItem.Items[nTop - 1];
					Rectangle rect = GetBoundsOf(item);
					// Picks a side by the nearer edge. For a row from 40 to 60, Y 55 gives 15 > 5,
					// so the drop goes after the row; Y 50 ties and goes before it.
					if (mousePosition.Y - rect.Top > rect.Bottom - mousePosition.Y)
						beforeOrAfter = false;
					else
						beforeOrAfter = true;
					return item;
				}
				else
				{

					// A non-selectable "-" first row returns null with beforeOrAfter true, which
					// means a drop before every item.
					if (nTop == 1 && parentItem.Items[nTop - 1].Text == "-")
					{
						beforeOrAfter = true;
						return null;
					}
				}
			}
  
			return null;
		}

		public Rectangle GetBoundsOf(BarItem item)
		{
			// IndexOf returns -1 for an item not in the container, so i is 0 and the result is an
			// empty rectangle.
			int i = parentItem.Items.IndexOf(item) + 1;
			if (i != 0)
			{
				return RangeInfoToRectangle(GridRangeInfo.Row(i), GridRangeOptions.None);
			}

			return Rectangle.Empty;
		}

		public Rectangle GetCueRect(BarItem barItem, bool beforeOrAfter)
		{
			if (barItem == null)
			{
				// A null item with beforeOrAfter true gives a strip across the top of the grid;
				// with false it falls through to GetBoundsOf(null).
				if (beforeOrAfter)
					return new System.Drawing.Rectangle(0, 0, Width, 7);

			}

			Rectangle rect = GetBoundsOf(barItem);
			// The cue is a 7-pixel strip at the row's top for a drop before the row, or starting 8
			// pixels above its bottom for a drop after it. For a bottom of 60 that strip covers 52
			// to 58.
			if (beforeOrAfter)
				return new System.Drawing.Rectangle(rect.Left, rect.Top, rect.Width, 7);
			else
				return new System.Drawing.Rectangle(rect.Left, rect.Bottom - 8, rect.Width, 7);
		}

		#endregion
	}

}
