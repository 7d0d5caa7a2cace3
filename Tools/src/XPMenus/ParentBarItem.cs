namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	using System;
	using Syncfusion.ComponentModel;
	using System.Windows.Forms;
	using System.Collections;
	using Syncfusion.Collections;
	using System.Runtime.CompilerServices;
	using System.ComponentModel;
	using System.Drawing.Design;

	using Syncfusion.Documentation;
/// <summary>
/// Provides a MenuItem that acts as a container for child menu objects. 
/// It provides an implementation of an item with submenu.
/// </summary>
	public class ParentBarItem : BarItem, IBarItemContainer, IDesignable 
	{
		static ParentBarItem()
		{
			if(Type.GetType("Syncfusion.Windows.Forms.Tools.Design.BarManagerCollectionEditor")==null)
			{
				DesignTimeHelpers.LoadDesignerAssembly();
			}
		}

		private Hashtable separators;
		private VisuallyInheritableIntList separatorList;

		private bool partialMenus = true;
		private bool popupOn	  = false;
		private bool closeOnClick = true;

		private ParentBarItemStyle parentStyle = ParentBarItemStyle.Default ;

		#region Constructors
		/// <summary>
		/// Creates a Non-Visible representation of a ParentBarItem.
		/// </summary>
		public ParentBarItem() :
			this(MenuMerge.Add, 0, Shortcut.None, "", null, null)
		{}
		/// <summary>
		/// Creates a Non-Visible representation of a ParentBarItem with the specified Text.
		/// </summary>
		/// <param name="text">String specifying the text for the ParentBarItem.</param>
		public ParentBarItem(string text):
			this(MenuMerge.Add, 0, Shortcut.None, text, null, null)
		{}
		/// <summary>
		/// Creates a Non-Visible representation of a ParentBarItem with the specified Text and Shortcut.
		/// </summary>
		/// <param name="text">String specifying the text for the ParentBarItem.</param>
		/// <param name="shortcut">Shortcut representation to associate with the item.</param>
		public ParentBarItem(string text, Shortcut shortcut):
			this(MenuMerge.Add, 0, shortcut, text, null, null)
		{}
		/// <summary>
		/// Constructor used by all other constructors.
		/// </summary>
		/// <param name="mergeType"></param>
		/// <param name="mergeOrder"></param>
		/// <param name="shortcut"></param>
		/// <param name="text"></param>
		/// <param name="onPopup"></param>
		/// <param name="onSelect"></param>
		public ParentBarItem(MenuMerge mergeType, int mergeOrder, Shortcut shortcut, string text, EventHandler onPopup, EventHandler onSelect):
			base(mergeType, mergeOrder, shortcut, text, null, onPopup, onSelect)
		{
			barItems			= new BarItems(this);
			barItems.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler(ItemsCollectionChanged);

			separators = new Hashtable();
			separatorList		= new VisuallyInheritableIntList (this);
			separatorList.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler(SeparatorList_Changed);
		}
		#endregion

		#region Destructors
		/// <summary>
		/// Disposes the ParentBarItem.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing) 
		{
			if(barItems != null) 
			{
				barItems.CollectionChanged -= new System.ComponentModel.CollectionChangeEventHandler(ItemsCollectionChanged);
				barItems = null;
			}
			base.Dispose (disposing);
		}
		#endregion

		#region Events
		[Browsable(false),DocumentationExclude]
		/// <summary>
		/// Called just before drawing the submenu's background.
		/// </summary>
		public event SubMenuPaintEventHandler DrawBackground;

		[Browsable(false),DocumentationExclude]
		/// <summary>
		/// Raises the OnDrawBackground event.
		/// </summary>
		/// <param name="args">Argument that holds the event data.</param>
		/// <returns>True, if the event was raised succesfully.</returns>
		protected internal virtual bool OnDrawBackground(SubMenuPaintEventArgs args)
		{
			if(DrawBackground!=null)
			{
				DrawBackground(this, args);
				return true;
			}

			return false;
		}

		#endregion

		bool IDesignable.DesignMode 
		{
			get 
			{
				return DesignMode;
			}
		}

		/// <summary>
		/// Called when a new item is added or removed from the bar item.
		/// Dirties the designer.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ItemsCollectionChanged(object sender, CollectionChangeEventArgs e) {

			// Mark the host as dirty.
			if (DesignMode && Designer != null) {
				IAllowMakeDirty aim = Designer as IAllowMakeDirty;
				if (aim != null) {
					aim.SetDirty();
				}
			}

			//
			// If a popup is on & other items are present, remove the temp 
			// stand-alone item since we don't need it.
			//
			if ( this.popupOn && this.Items.Count > 1 )
			{
				// Remove dummy item.
				foreach ( BarItem bi in Items )
				{
					if ( bi is StandAloneBarItem && bi.Text == String.Empty )
					{
						Items.Remove( bi );
						break;
					}
				}	
			}
			// Tell all the items whether they are child items or not.		
			BarItem bii = e.Element as BarItem;		
			if(bii!=null){
				if(e.Action == CollectionChangeAction.Add) {
					bii.OnContainmentChanged(new ContainmentChangedEventArgs(this, true));
				} else {
					bii.OnContainmentChanged(new ContainmentChangedEventArgs(this, false));
				}
			}
		}
		private void SeparatorList_Changed(object sender, System.ComponentModel.CollectionChangeEventArgs e) 
		{
			separators.Clear ();

			foreach ( int index in this.separatorList)
			{
				if ( index < barItems.Count )
				{
					separators[barItems[index]] = (object)1;
				}
			}
		}

		/// <summary>
		/// Updates the separator index positions of the Items.
		/// </summary>
		protected virtual void UpdateSeparatorIndices()
		{
			separatorList.SuspendEvents();

			SeparatorIndices.Clear();
			int index = -1;
			foreach(BarItem bi in this.Items)
			{
				
				if(!(bi is SeparatorItem))
				{
					
					index++;

					if ( IsGroupBeginning(bi) )
					{
						SeparatorIndices.Add(index);
					}
				}
			}

			separatorList.ResumeEvents(false);
		}

		/// <summary>
		/// Get the indices at which Separators need to be shown in the ParentBarItem.
		/// </summary>
		[Localizable(true),DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor("Syncfusion.Windows.Forms.Tools.Design.BarManagerCollectionEditor, Syncfusion.Tools.Design, Version=1.0.2.4, Culture=neutral, PublicKeyToken=3d67ed1f87d44c89", typeof(System.Drawing.Design.UITypeEditor))]
		public Syncfusion.Collections.VisuallyInheritableIntList SeparatorIndices
		{
			get
			{
				return separatorList;
			}
		}

		/// <summary>
		/// Storage place for the design time changes of the separator positions.
		/// </summary>
		[DefaultValue(null)]
		[Browsable(false)]
		public Syncfusion.Collections.IntListDesignTime UpdatedSeparatorPositions
		{
			get
			{
				return separatorList.DesignTimeChanges;
			}
			set
			{
				separatorList.DesignTimeChanges = value;
			}
		}

		/// <summary>
		/// Storage place for the design time changes of the child item positions.
		/// </summary>
		[DefaultValue(null)]
		[Browsable(false)]
		public Syncfusion.Collections.IntListDesignTime UpdatedBarItemPositions
		{
			get
			{				
				return barItems.DesignTimeChanges;
			}
			set
			{
				Items.DesignTimeChanges = value;
			}
		}

		/// <summary>
		/// Stores child BarItems.
		/// </summary>
		protected BarItems barItems;
		/// <summary>
		/// Used to serialize Items collection.
		/// </summary>
		[MergableProperty(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BarItems Items 
		{
			get
			{
				return barItems;
			}
		}

		/// <summary>
		/// Bar Manager object. runTimeVirtualPaint Appearance mode will not work unless
		/// this is set.
		/// </summary>
		public override BarManager Manager
		{
			get
			{
				return base.Manager;
			}
			set
			{
				//Set the Manager of the item.
				base.Manager = value;
				//Set the Manager of all the child items.
				if ( this.DesignMode )
				{
					this.barItems.Manager = base.Manager;
				}
			}
		}

		/**************************
		* Properties
		***************************/

		/// <summary>
		/// Indicates the NavBar style.
		/// </summary>
		[Category("Behavior"),Localizable(true),Description("Indicates the ParentBarItemStyle in which the menu will be drawn."),DefaultValue(ParentBarItemStyle.Default)]
		public virtual ParentBarItemStyle ParentStyle 
		{
			get
			{
				return this.parentStyle;
			}
			set
			{
				if(this.parentStyle!=value)
				{
					this.parentStyle=value;
					OnPropertyChanged(  new SyncfusionPropertyChangedEventArgs( PropertyChangeEffect.Layout, "ParentStyle", null, null ) );
				}
			}
		}

		/// <summary>
		/// Indicates whether the menu will automatically Close when a item is selected.
		/// </summary>
		[Category("Appearance"), Localizable(true), Description("Indicates whether the menu should close when an item is selected."), DefaultValue(true)]		
		public virtual bool CloseOnClick
		{
			get
			{
				return closeOnClick;
			}

			set
			{
				closeOnClick = value;
			}
		}

		/// <summary>
		/// Indicates whether the partial menus feature is on.
		/// Partial Menus is a feature in which the ParentBarItems will first show a 
		/// list of Recently Used Items and a Expand button when dropped down.
		/// </summary>
		[Category("Behavior"),Localizable(true),Description("Indicates whether the ParentBarItem will first show a list of Recently Used Items and an Expand button when dropped down."), DefaultValue(true)]
		public virtual bool UsePartialMenus
		{
			get
			{
				return partialMenus;
			}
			set
			{
				partialMenus = value;
			}
		}

		/// <summary>
		/// Marks a item as beginning of a group.
		/// </summary>
		public void BeginGroupAt(BarItem barItem)
		{
			if ( separators[ barItem ] == null )
			{				
				separators[barItem] = (object)1;

				// If the menu is on, add the separator.
				if ( this.popupOn )
				{
					int index = this.Items.IndexOf( barItem );
					if ( index >= 0 )
					{
						BarItem newBi		=	new SeparatorItem();

						newBi.Text			=	"-";
						this.Items.Insert( index, newBi );
					}
				}
				
				OnPropertyChanged( new SyncfusionPropertyChangedEventArgs ( PropertyChangeEffect.Layout, "SeparatorIndices", null, null ) );
			}
            UpdateSeparatorIndices();
		}

		/// <summary>
		/// Removes the Group mark if any at the specified item
		/// </summary>
		public void  RemoveGroupAt(BarItem barItem)
		{
			if ( separators[barItem] != null )
			{
				separators.Remove( barItem );

				// If the menu is on, remove the separator.
				if ( this.popupOn )
				{
					int index = this.Items.IndexOf( barItem );
					index--;
					if ( index >= 0 )
					{
						BarItem Bi	=	this.Items[index];
						if ( Bi.Text == "-" )
						{
							this.Items.RemoveAt(index);
						}
					}
				}
				
				OnPropertyChanged( new SyncfusionPropertyChangedEventArgs ( PropertyChangeEffect.Layout, "SeparatorIndices", null, null ) );
			}
            UpdateSeparatorIndices();
		}

		/// <summary>
		/// Checks to see if an item is a separator at the correct position to see if the group begins at this item.
		/// </summary>
		public bool IsGroupBeginning(BarItem barItem)
		{
			if ( separators[barItem] != null  )
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Gets and sets the Checked State of a ParentBarItem. 
		/// The ParentBarItem never shows a Check.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool Checked
		{
			get
			{
				return false;
			}
			set
			{
			}
		}		
		
		/// <summary>
		/// Called by a ParentBarItem container when a BarItem has decided that it is removing 
		/// itself from the tree.  Overridden by classes that need to know such things
		/// like BarItems.
		/// </summary>
		public virtual void RemoveItem(BarItem item) {
			RemoveGroupAt(item);
			barItems.Remove(item);
			UpdateSeparatorIndices();
		}

		/// <summary>
		/// Overriden. Called when the ParentBarItem when the Popup is about to Close.
		/// </summary>
		public virtual void OnPopupClosed(EventArgs args)
		{
			// Remove all additional controls on the ParentBarItem when the Popup is closed.
			popupOn = false;
			for (int i = Items.Count - 1;i>=0;i--)
			{
				BarItem bi = Items[i] as BarItem;
				if ( bi is StandAloneBarItem )
				{
					Items.RemoveAt(i);
				}

				if ( bi is ListBarItem)
				{
					bi.Visible = true;
					((ListBarItem)bi).PopupClosed();
				}
			}
			if ( PopupClosed != null)
			{
				PopupClosed(this, args);
			}
		}

		//*****************************
		//* Item functions
		//*****************************

		/// <summary>
		/// Merges the ParentBarItem with with ParentBarItem to create one combined ParentBarItems.
		/// </summary>
		public virtual void MergeItems(ParentBarItem parentItemSrc)
		{
			if(parentItemSrc == this)
				throw new ArgumentException("Trying to Merge with Self","parentItemSrc");

			for (int i = 0; i < parentItemSrc.Items.Count; i++) {

				BarItem barItemSrc = parentItemSrc.Items[i];
				MenuMerge mergeType = barItemSrc.MergeType;
				bool inserted = false;

				switch (mergeType) 
				{
					case MenuMerge.Add:
						Items.Insert(Items.FindMergePosition(barItemSrc.MergeOrder), barItemSrc);
						inserted = true;
						break;

					case MenuMerge.MergeItems:
					case MenuMerge.Replace:
					{
						int mergeOrder = barItemSrc.MergeOrder;
						int pos = Items.FindMergePosition(mergeOrder - 1);

						while (pos < Items.Count) {
							BarItem barItemDst = Items[pos];

							if (barItemDst.MergeOrder != mergeOrder) 
							{
								Items.Insert(pos, barItemSrc);
								inserted = true;
								break;
							} 
							else if (barItemSrc.MergeType != MenuMerge.MergeItems || barItemDst.MergeType != MenuMerge.MergeItems) 
							{
								RemoveGroupAt(barItemDst);
								barItemDst.Dispose();
								Items[pos] = barItemSrc;
								inserted = true;
								break;
							} 
							else if (barItemDst is ParentBarItem && barItemSrc is ParentBarItem) 
							{
								((ParentBarItem)barItemDst).MergeItems(barItemSrc as ParentBarItem);
								break;
							}
							else
							{
								break;
							}
						}

						if (pos == Items.Count) {
							Items.Insert(pos, barItemSrc);
							inserted = true;
						}
						break;
					}

					case MenuMerge.Remove:
						// It's already been removed from the parent.
						break;
				}

				// Found insertion position, check whether the group begins at this spot?
				if (inserted && parentItemSrc.IsGroupBeginning(barItemSrc)) {
					BeginGroupAt(barItemSrc);
				}
			}
		}

		/// <summary>
		/// Called when the ParentBarItem is clicked. 
		/// Should only be used by the BarManager & derived classes.
		/// </summary>
		public virtual void OnPopup(EventArgs args) 
		{
			if (Popup != null) 
			{
				Popup(this, args);
			}

			// Insert items on the Popup.
			InsertItemsOnPopup();
			popupOn = true;
		}				

		/// <summary>
		/// Fires when the Popup is about to be shown.
		/// </summary>
		public event EventHandler Popup;

		/// <summary>
		/// Fires when the Popup is about to Close.
		/// </summary>
		public event EventHandler PopupClosed;

		/// <summary>
		/// Expands the ListBarItems
		/// </summary>
		private void ExpandListBarItems()
		{
			if ( this.DesignMode || ( this.Manager != null && this.Manager.Customizing ) )
			{
				return;
			}
			// Fill in the List Items with the correct Path data.
			for ( int i=0;i<Items.Count;i++ )
			{
				BarItem bi = Items[i] as BarItem;
				// Retrieve the actual path data to be displayed.
				if ( bi is ListBarItem )
				{
					bi.Visible = false;
					ListBarItem lbi = bi as ListBarItem;
					//Update the list
					lbi.OnBeforeExpand();
					int count = 0;
				
					BarItem first = null, last = null;
					//
					// Then we add the path data.
					//
					foreach ( string captionStr in lbi.ChildCaptions )
					{
						count++;
						// Create a new ExpandedListBarItem for every caption we have.
						ExpandedListBarItem nlbi = new ExpandedListBarItem(lbi,count-1);
						if ( lbi.UseNumberedList )
						{
							nlbi.Text = "&" + count.ToString() + " " + captionStr;
						}
						else
						{
							nlbi.Text = captionStr;
						}
						nlbi.IsRecentlyUsedItem = lbi.IsRecentlyUsedItem;
						// Get the Checked indices and descide whether to check the button or not.
						if ( lbi.CheckedIndices.Contains( (count-1) ) )
						{
							nlbi.Checked = true;
						}
						if ( count == 1 )
						{
							first = nlbi;
						}
						last = nlbi;
						// Add to the Parent items list so that it shows up when the ParentBarItem is clicked.
						Items.Insert(i+count,nlbi);
					}
					
					lbi.PostExpand( this, first, last );
				}
			}
		}

		/// <summary>
		/// Inserts items on the Popup.
		/// </summary>
		private void InsertItemsOnPopup()
		{
			//
			// Do not need to make a copy of items if no Childitems are there.
			//
			if ( Items.Count == 0 )
			{
				barItems.Add (new StandAloneBarItem());
				
				return;
			}

			//
			// Suspend the Items collection events.
			//
			Items.SuspendEvents();

			//
			// Fill in the ListItems with correct data.
			//
			ExpandListBarItems();		

			//
			// Add separators as required.
			//
			BarItem last = null;
			for (int i=Items.Count-1 ;i >=0; i--)
			{
				BarItem bi = Items[i] as BarItem;
				
				if ( MenuGridControlBase.ShouldDrawVisible( bi, this.Manager != null?this.Manager.Customizing:false) )
				{
					last = bi;
				}

				if ( separators[bi] != null )
				{
					if ( last != null )
					{
						if ( !(last is SeparatorItem) )
						{
							// Add a separator.
							SeparatorItem sep =  new SeparatorItem();
							sep.Text = "-";
							sep.IsRecentlyUsedItem = last.IsRecentlyUsedItem ;
							Items.Insert(i,sep);
							last = sep;
						}
					}
				}
			}

			if ( last is SeparatorItem )
			{
				Items.Remove(last);
			}

			Items.ResumeEvents(true);
		}
	}
}
