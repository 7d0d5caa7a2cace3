/*
 * Builds and runs the right-click menu shown for one item while menus are being customized. The
 * constructor creates a private BarManager and fills a ParentBarItem with reset, delete, a name
 * editor, four paint style choices and a begin-a-group toggle. Show must be given the item, its
 * container and the drag helper before any handler runs, because every handler reads those fields.
 * When the menu pops up it copies the item's state into the entries with events muted. Clicks and
 * name edits then either change the item directly in design mode or record the change with the
 * main frame manager at run time.
 */
namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	#region Using NameSpace
	using System;
	using Syncfusion.Windows.Forms.Tools;
	using ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	#endregion
	
	internal class CustomizingPopupMenu :  PopupMenu
	{
		protected ParentBarItem customizationMenu;
		protected IBarItemContainer parentItem;
		protected BarItem selectedItem;
		private TextBoxBarItem nameEditorItem;
		private BarItem deleteItem;
		private BarItem defaultPaintStyle;
		private BarItem textOnlyAlways;
		private BarItem textOnlyInMenus;
		private BarItem imageAndText;
		private BarItem beginAGroup;
		private BarItem resetItem;
		protected CustomizationDndHelper helper;
		/// <summary>
		/// Owns the customization ParentBarItem; the grid turns this manager's menu hooks on and
		/// off as its menu is bound and unbound.
		/// </summary>
		internal BarManager dummyManager;
		/// <summary>
		/// Set while CustomizeMenuPopup loads the item's state, so that writing TextBoxValue and
		/// Checked is not taken as an edit by the handlers.
		/// </summary>
		private bool ignoreEvents = false;

		public CustomizingPopupMenu() : base()
		{
			dummyManager = new BarManager();
			InitCustomizationMenu();
		}

		protected virtual void InitCustomizationMenu()
		{			
			customizationMenu = new ParentBarItem();

			dummyManager.Items.Add(customizationMenu);

			this.ParentBarItem = customizationMenu;

			deleteItem = new BarItem(SR.GetString("DeleteMenuItemText"));

			defaultPaintStyle = new BarItem(SR.GetString("DefaultMenuItemText"));

			textOnlyAlways = new BarItem(SR.GetString("TextOnlyAlways"));

			textOnlyInMenus = new BarItem(SR.GetString("TextOnlyInMenus"));
			
			imageAndText = new BarItem(SR.GetString("ImageAndText"));

			nameEditorItem = new TextBoxBarItem(SR.GetString("NameCaption"));

			beginAGroup = new BarItem(SR.GetString("BeginAGroup"));

			resetItem = new BarItem(SR.GetString("ResetBarItem"));			
			
			nameEditorItem.MinWidth = 100;

			resetItem.Click += new EventHandler(CustomizingMenuItemClicked);

			deleteItem.Click += new EventHandler(CustomizingMenuItemClicked);

			nameEditorItem.PropertyChanged += new Syncfusion.ComponentModel.SyncfusionPropertyChangedEventHandler(NameEditorValueChanged);
			
			defaultPaintStyle.Click += new EventHandler(CustomizingMenuItemClicked);

			textOnlyAlways.Click += new EventHandler(CustomizingMenuItemClicked);

			textOnlyInMenus.Click += new EventHandler(CustomizingMenuItemClicked);

			imageAndText.Click += new EventHandler(CustomizingMenuItemClicked);

			beginAGroup.Click += new EventHandler(CustomizingMenuItemClicked);

			customizationMenu.Items.AddRange(new BarItem[]{resetItem, deleteItem, nameEditorItem, 
															  defaultPaintStyle, textOnlyAlways, 
															  textOnlyInMenus,imageAndText, beginAGroup
														  });

			// Separators go before the name editor, the paint styles and the group toggle, giving
			// four sections.
			customizationMenu.BeginGroupAt(nameEditorItem);

			customizationMenu.BeginGroupAt(defaultPaintStyle);

			customizationMenu.BeginGroupAt(beginAGroup);

			customizationMenu.Popup += new EventHandler(CustomizeMenuPopup);
		}

		protected virtual void CustomizingMenuItemClicked(object sender, EventArgs e)
		{

			if (ignoreEvents)
				return;

			// Starts from the current style, so delete, reset and group clicks leave it unchanged
			// and the paint style step below is skipped.
			PaintStyle newPaintStyle = selectedItem.PaintStyle;

			if (sender == deleteItem)
			{
				helper.RemoveItem(selectedItem);
			}
			else if (sender == resetItem)
			{
				helper.ResetItem(selectedItem);
			}
			else if (sender == defaultPaintStyle)
			{
				newPaintStyle  = PaintStyle.Default;
			}
			else if (sender == textOnlyAlways)
			{
				newPaintStyle = PaintStyle.TextOnly;
			}
			else if (sender == textOnlyInMenus)
			{
				newPaintStyle = PaintStyle.TextOnlyInMenus;
			}
			else if (sender == imageAndText)
			{
				newPaintStyle = PaintStyle.ImageAndText;
			}
			else if (sender == beginAGroup)
			{
				// toggle is true when the item does not yet begin a group, so the click adds a
				// separator; otherwise it removes one.
				bool toggle = false;
				if (!parentItem.IsGroupBeginning(selectedItem))
					toggle = true;
				// At run time the change is only recorded through the main frame manager; in
				// design mode the container is changed at once. Captions and paint styles follow
				// the same split.
				if (!parentItem.Manager.DesignMode)
					selectedItem.Manager.MainFrameBarManager.RecordModifiedGrouping(selectedItem, toggle, parentItem);
				else
				{
					if (toggle)
						parentItem.BeginGroupAt(selectedItem);
					else
						parentItem.RemoveGroupAt(selectedItem);
				}
			}

			// Only a style entry can make this differ, and picking the style already in use does
			// nothing.
			if (newPaintStyle != selectedItem.PaintStyle)
			{
				if (!parentItem.Manager.DesignMode)
					selectedItem.Manager.MainFrameBarManager.RecordModifiedPaintStyle(selectedItem, newPaintStyle);
				else
				{
					selectedItem.PaintStyle = newPaintStyle;
				}
			}
		}

		private void NameEditorValueChanged(object sender, Syncfusion.ComponentModel.SyncfusionPropertyChangedEventArgs e)
		{
			if (ignoreEvents)
				return;
			// Only changes to TextBoxValue count as a rename.
			if (e.PropertyName == "TextBoxValue")
			{
				string newName = nameEditorItem.TextBoxValue;
				if (!parentItem.Manager.DesignMode)
					selectedItem.Manager.MainFrameBarManager.RecordModifiedCaption(selectedItem, newName);
				else
				{
					selectedItem.Text = newName;
				}
			}
		}

		private void CustomizeMenuPopup(object sender, EventArgs e)
		{
			ignoreEvents = true;
			if (parentItem.Manager.DesignMode)
			{
				// Reset is offered only outside design mode.
				resetItem.Visible = false;
			}
			else
			{
				resetItem.Visible = true;
			}

			nameEditorItem.TextBoxValue = selectedItem.Text;

			defaultPaintStyle.Checked = false;
			textOnlyAlways.Checked = false;
			textOnlyInMenus.Checked = false;
			imageAndText.Checked = false;
			beginAGroup.Checked = false;

			// For example, an item in TextOnlyInMenus ends with only textOnlyInMenus checked. A
			// style outside these four leaves every style entry unchecked.
			switch(selectedItem.PaintStyle)
			{
			case PaintStyle.Default:
				defaultPaintStyle .Checked = true;
				break;
			case PaintStyle.TextOnly:
				textOnlyAlways.Checked = true;
				break;
			case PaintStyle.TextOnlyInMenus:
				textOnlyInMenus.Checked = true;
				break;
			case PaintStyle.ImageAndText:
				imageAndText.Checked = true;
				break;
			}
			if (parentItem.IsGroupBeginning(selectedItem))
				beginAGroup.Checked = true;

			ignoreEvents = false;
		}

		/// <summary>
		/// Stores the context that the handlers read, then opens the menu at pos over control.
		/// </summary>
		public void Show(Control control, Point pos, BarItem selectedItem, IBarItemContainer parent, CustomizationDndHelper helper)
		{
			this.selectedItem = selectedItem;
			this.parentItem = parent;
			this.helper = helper;
			this.Show(control, pos);
		
		}

		/// <summary>
		/// Returns false when no child menu is open.
		/// </summary>
		public bool IsPopupUI(Control control)
		{
			return childMenuUI != null && control == childMenuUI;
		}

        /// <summary>
        /// When the popup's parent is a MenuGrid that is still showing, it becomes the current
        /// popup client again before the base closing logic runs.
        /// </summary>
        public override void ChildClosing(Syncfusion.Windows.Forms.IPopupChild childUI, Syncfusion.Windows.Forms.PopupCloseType popupCloseType)
        {
            if (GetPopupParentControl() is MenuGrid)
            {
                MenuGrid me=GetPopupParentControl() as MenuGrid;
                if (me.IsShowing())
                    Syncfusion.Windows.Forms.PopupManager.SetCurrentPopupClient(me, true,false);
            }
			base.ChildClosing(childUI, popupCloseType);
        }
    }
}
