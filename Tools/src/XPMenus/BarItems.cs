namespace Syncfusion.Windows.Forms.Tools.XPMenus {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Windows.Forms;

	using Syncfusion.Collections;
	using Syncfusion.ComponentModel;
	using Syncfusion.Documentation;

/// <summary>
/// Holds a collection of BarItems. Has one per Form, and one per toplevel MenuList (e.g. each toolbar and the main menu).
/// </summary>
	[Editor("Syncfusion.Windows.Forms.Tools.Design.BarItemsCollectionEditor, Syncfusion.Tools.Design, Version=1.0.2.4, Culture=neutral, PublicKeyToken=3d67ed1f87d44c89", typeof(UITypeEditor))]
	public class BarItems: VisuallyInheritableList {
	
		static BarItems()
		{
			if(Type.GetType("Syncfusion.Windows.Forms.Tools.Design.BarItemsCollectionEditor")==null)
			{
				DesignTimeHelpers.LoadDesignerAssembly();
			}
		}

		private BarManager barManager;

		/// <summary>
		/// Gets and sets the BarManger.
		/// </summary>
		public BarManager Manager
		{
			get
			{
				return barManager;
			}
			set
			{
				if ( barManager != value)
				{
					barManager = value;

					if (barManager != null)
					{
						foreach ( BarItem bi in this )
						{
							bi.Manager = barManager;
						}
					}
				}
			}
		}

		private Hashtable itemsByHotKey = new Hashtable();

		/// <summary>
		/// Creates a new ArrayList instance.
		/// </summary>
		public BarItems()
		{
		}

		/// <summary>
		/// Creates an instance of this class, populating it with items.
		/// </summary>
		/// <param name="barItems">An array of BarItems to begin populating the collection with.</param>
		public BarItems(BarItem[] barItems) : base(barItems)
		{
		}
				

		/// <summary>
		/// Creates an instance of this class.
		/// </summary>
		/// <param name="manager">parent BarManager.</param>
		public BarItems(BarManager manager):base(manager as IDesignable)
		{
			barManager = manager;

		}
				

		internal BarItems( IDesignable parent ) : base (parent) 
		{
		}

		/// <summary>
		/// Array assessor member for BarItem
		/// </summary>
		public new BarItem this[int index]
		{
			get
			{
				return (BarItem)base[index];
			}

			set
			{
				base[index] = value;
			}
		}


		/// <summary>
		/// Adds a range of BarItems to the BarItems collection.
		/// </summary>
		/// <param name="items">Array of BarItems to add.</param>
		public void AddRange ( BarItem [] items )
		{
			base.AddRange(items);
		}

		/// <summary>
		/// Gets or adds a BarItem to the list.
		/// </summary>
		/// <param name="value">New BarItem to add or get.</param>
		/// <returns>Index of the added or found BarItem</returns>
		public override int Add(object value)
		{
			return base.Add (value);
		}

		/// <summary>
		/// Checks if a string text change can be merged 
		/// with a previously added item on the menu manager.
		/// </summary>
		public bool IsValidItemText(BarItem itemToValidate, string newText, int targetCategory)
		{
			// -1 means the category wasn't set yet,
			// and is supposed to be set later.
			if(targetCategory == -1)
				return true;
			
			foreach(BarItem pbi in this)
			{
				// valid:
				// item is in another category
				// items are the same
				// item is in the same category but has another name
		
				if (pbi.CategoryIndex == targetCategory 
					&& itemToValidate != pbi
					&& newText == pbi.Text)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Called when a new item is added to the list; adds event handlers to the item.
		/// </summary>
		/// <param name="item">New BarItem to add.</param>
		protected override void AddHandlers(object item)
		{
			if (!(item is BarItem)) 
				throw new ArrayTypeMismatchException();

			BarItem barItem = (BarItem)item;
			
			if (barManager != null) 
			{
				if(!IsValidItemText(barItem, barItem.Text, barItem.CategoryIndex))
				{
					string [] str = new string[5];
					str[0]="Mulitple BarItem entries of the same name ";
					str[1]=barItem.Text;
					str[2]=" found in Category " ;
					str[3]=barItem.CategoryIndex.ToString();
					str[4]=".";
					throw new Exception(string.Concat(str));
				}

				StoreHotKeyForItem(barItem);
				if (barItem.Manager != barManager) 
				{
					barItem.Manager = barManager;
				}
			} 
			else // Probably planning to add to the BarManager later.
				StoreHotKeyForItem(barItem);
			
			base.AddHandlers (item);
		}

		/// <summary>
		/// Called when a new item is released from the list, gets rid of the event handlers on the item.
		/// </summary>
		/// <param name="item">BarItem to remove.</param>
		protected override void ReleaseHandler(object item)
		{	
			base.ReleaseHandler (item);
			if (item is BarItem && barManager != null && !barManager.DesignMode) 
			{
				BarItem barItem = (BarItem)item;
				barItem.Manager = null;
			}

			if (item is BarItem)
				RemoveHotKeyForItem((BarItem)item);
		}

		/// <summary>
		/// Stores the hotkey for the item for future use.
		/// </summary>
		/// <param name="item">BarItem whose Hotkey needs to be cached.</param>
		[DocumentationExclude]
		protected void StoreHotKeyForItem(BarItem item)
		{			
			RemoveHotKeyForItem(item);

			string s = item.Text;
			int pos = s.IndexOf('&');
			if(pos!=-1 && pos+1!=s.Length)
			{
				char hotkey=s[pos+1];
				itemsByHotKey[char.ToLower(hotkey)]=item;
			}
		}

		/// <summary>
		/// Stores the hotkey for the item for future use.
		/// </summary>
		/// <param name="barItem">BarItem whose Hotkey needs to be cached.</param>
		[DocumentationExclude]
		protected void RemoveHotKeyForItem(BarItem barItem)
		{
			foreach (char c in itemsByHotKey.Keys) 
			{
				if (itemsByHotKey[c] == barItem) 
				{
					itemsByHotKey.Remove(c);
					break;
				}
			}
		}

		//*****************************
		//* Item Functions
		//*****************************

		/// <summary>
		/// Gets a MenuItem matching the Hotkey.
		/// </summary>
		public BarItem GetItemFromHotKey(char hotkey)
		{
			return itemsByHotKey[hotkey] as BarItem;
		}

		/// <summary>
		/// Called when a BarItem has had a property change.
		/// Changes the title hotkey if there was any.
		/// </summary>
		/// <param name="sender">Sender of the change.</param>
		/// <param name="e">Argument Describing the Change.</param>
		protected override void OnItemPropertyChanged(object sender, SyncfusionPropertyChangedEventArgs e)
		{			
			BarItem barItem = sender as BarItem;

			if(!IsValidItemText(barItem, barItem.Text, barItem.CategoryIndex))
			{
				string [] str = new string[5];
				str[0]="Mulitple BarItem entries of the same name ";
				str[1]=barItem.Text;
				str[2]=" found in Category " ;
				str[3]=barItem.CategoryIndex.ToString();
				str[4]=".";
				throw new Exception(string.Concat(str));
			}

			if ( e.PropertyName == "Text" ) {
				StoreHotKeyForItem(barItem);
			}

			base.OnItemPropertyChanged (sender, e);
		}		

		/// <summary>
		/// Updates the Item Positions.
		/// </summary>
		/// <param name="updatedItem"></param>
		[DocumentationExclude]
		protected virtual void UpdateItemPositions(BarItem updatedItem)
		{
			if ( updatedItem != null )
			{
				int iOldIndex = this.IndexOf( updatedItem );
				if ( iOldIndex != -1 )
				{
					int iNewIndex = FindMergePosition( updatedItem.MergeOrder);
					if ( iNewIndex == iOldIndex + 1)
					{
						// Nothing to move
						return;
					}
					else
					{
						// Move the item.
						this.Move(iOldIndex,iNewIndex,1);
					}
				}
			}
		}

		/// <summary>
		/// Find the position where the BarItem can be merged into the collection.
		/// </summary>
		/// <param name="mergeOrder">The merge position to consider</param>
		[DocumentationExclude]
		public virtual int FindMergePosition(int mergeOrder)
		{		
			int pos1 = 0, pos2 = Count-1;
			while (pos1 < pos2) 
			{
				int posi = (pos1 + pos2)/2;
				if (this[posi].MergeOrder > mergeOrder) 
				{
					pos2 = posi;
				} 
				else 
				{
					pos1 = posi + 1;				
				}
			}

			if (pos1 < Count && this[pos1].MergeOrder <= mergeOrder) {
				pos1++;	
			}

			return pos1;
		}
	}

/// <summary>
/// Design time dynamic collection of BarItems.
/// </summary>
	[TypeConverter("Syncfusion.Windows.Forms.Tools.Design.BarItemsConverter, Syncfusion.Tools.Design, Version=1.0.2.4, Culture=neutral, PublicKeyToken=3d67ed1f87d44c89")]
	[DocumentationExclude]
	public class BarItemsDesignTime : BarItems
	{
		static BarItemsDesignTime()
		{
			if(Type.GetType("Syncfusion.Windows.Forms.Tools.Design.BarItemsConverter")==null)
			{
				DesignTimeHelpers.LoadDesignerAssembly();
			}
		}

		/// <summary>
		/// Creates an instance of this class.
		/// </summary>
		public BarItemsDesignTime()
		{
		}

		/// <summary>
		/// Creates and instance of this class, populating it with BarItems.
		/// </summary>
		/// <param name="barItems">Array of BarItems.</param>
		public BarItemsDesignTime(BarItem[] barItems) : base(barItems)
		{
		}

	}
}
