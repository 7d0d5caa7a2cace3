// Stand-in for the control library's menu and toolbar item, which this copy lacks.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Syncfusion.ComponentModel;
using Syncfusion.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	/// <summary>
	/// A command of a menu or toolbar: text, image, shortcut and state, raising Click when chosen.
	/// </summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public class BarItem : Component, IChangeNotifyingItem
	{
		/// <summary>
		/// The manager whose Items hold this item.
		/// </summary>
		protected BarManager barManager;
		private string text = "";
		private bool enabled = true;
		private bool visible = true;
		private bool isChecked = false;
		private int imageIndex = -1;
		private int categoryIndex = -1;
		private bool isRecentlyUsedItem = true;
		private int mergeOrder;
		private MenuMerge mergeType;
		private PaintStyle paintStyle = PaintStyle.Default;
		private Shortcut shortcut;
		private object tag;

		public event EventHandler Click;
		public event SyncfusionPropertyChangedEventHandler PropertyChanged;
		public event ContainmentChangedEventHandler ContainmentChanged;
		public event DrawToolbarItemEventHandler DrawToolbarItem;

		public BarItem() : this(MenuMerge.Add, 0, Shortcut.None, "", null, null, null)
		{
		}

		public BarItem(string text) : this(MenuMerge.Add, 0, Shortcut.None, text, null, null, null)
		{
		}

		public BarItem(string text, EventHandler onClick) : this(MenuMerge.Add, 0, Shortcut.None, text, onClick, null, null)
		{
		}

		public BarItem(string text, EventHandler onClick, Shortcut shortcut) : this(MenuMerge.Add, 0, shortcut, text, onClick, null, null)
		{
		}

		/// <summary>
		/// onPopup and onSelect are not used for bar items.
		/// </summary>
		public BarItem(MenuMerge mergeType, int mergeOrder, Shortcut shortcut, string text, EventHandler onClick, EventHandler onPopup, EventHandler onSelect)
		{
			this.mergeType = mergeType;
			this.mergeOrder = mergeOrder;
			this.shortcut = shortcut;
			this.text = text;
			if (onClick != null)
				Click += onClick;
		}

		/// <summary>
		/// The manager of this item; setting it adds the item to the manager's Items.
		/// </summary>
		[Browsable(false)]
		public virtual BarManager Manager
		{
			get { return barManager; }
			set
			{
				barManager = value;
				if (value != null && !value.Items.Contains(this))
					value.Items.Add(this);
			}
		}

		[Localizable(true), DefaultValue("")]
		public virtual string Text
		{
			get { return text; }
			set
			{
				if (text != value)
				{
					string old = text;
					text = value;
					OnPropertyChanged(new SyncfusionPropertyChangedEventArgs(PropertyChangeEffect.Layout, "Text", old, value));
				}
			}
		}

		[DefaultValue(true)]
		public bool Enabled
		{
			get { return enabled; }
			set
			{
				if (enabled != value)
				{
					enabled = value;
					OnPropertyChanged(new SyncfusionPropertyChangedEventArgs(PropertyChangeEffect.Visual, "Enabled", !value, value));
				}
			}
		}

		[DefaultValue(true)]
		public bool Visible
		{
			get { return visible; }
			set
			{
				if (visible != value)
				{
					visible = value;
					OnPropertyChanged(new SyncfusionPropertyChangedEventArgs(PropertyChangeEffect.Layout, "Visible", !value, value));
				}
			}
		}

		[DefaultValue(false)]
		public virtual bool Checked
		{
			get { return isChecked; }
			set
			{
				if (isChecked != value)
				{
					isChecked = value;
					OnPropertyChanged(new SyncfusionPropertyChangedEventArgs(PropertyChangeEffect.Visual, "Checked", !value, value));
				}
			}
		}

		[DefaultValue(-1)]
		public int ImageIndex
		{
			get { return imageIndex; }
			set
			{
				if (imageIndex != value)
				{
					int old = imageIndex;
					imageIndex = value;
					OnPropertyChanged(new SyncfusionPropertyChangedEventArgs(PropertyChangeEffect.Layout, "ImageIndex", old, value));
				}
			}
		}

		/// <summary>
		/// The manager's small images, which ImageIndex refers to.
		/// </summary>
		[Browsable(false)]
		public ImageList ImageList
		{
			get { return Manager != null ? Manager.ImageList : null; }
		}

		/// <summary>
		/// The manager's large images, which ImageIndex refers to in large icons mode.
		/// </summary>
		[Browsable(false)]
		public ImageList LargeImageList
		{
			get { return Manager != null ? Manager.LargeImageList : null; }
		}

		/// <summary>
		/// The manager's category of the item; -1 when unset.
		/// </summary>
		[DefaultValue(-1)]
		public int CategoryIndex
		{
			get { return categoryIndex; }
			set { categoryIndex = value; }
		}

		[DefaultValue(true)]
		public bool IsRecentlyUsedItem
		{
			get { return isRecentlyUsedItem; }
			set { isRecentlyUsedItem = value; }
		}

		[DefaultValue(0)]
		public int MergeOrder
		{
			get { return mergeOrder; }
			set { mergeOrder = value; }
		}

		[DefaultValue(MenuMerge.Add)]
		public MenuMerge MergeType
		{
			get { return mergeType; }
			set { mergeType = value; }
		}

		[DefaultValue(PaintStyle.Default)]
		public PaintStyle PaintStyle
		{
			get { return paintStyle; }
			set
			{
				if (paintStyle != value)
				{
					PaintStyle old = paintStyle;
					paintStyle = value;
					OnPropertyChanged(new SyncfusionPropertyChangedEventArgs(PropertyChangeEffect.Layout, "PaintStyle", old, value));
				}
			}
		}

		[DefaultValue(Shortcut.None)]
		public Shortcut Shortcut
		{
			get { return shortcut; }
			set
			{
				if (shortcut != value)
				{
					Shortcut old = shortcut;
					shortcut = value;
					OnPropertyChanged(new SyncfusionPropertyChangedEventArgs(PropertyChangeEffect.Layout, "Shortcut", old, value));
				}
			}
		}

		[Browsable(false), DefaultValue(null)]
		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		/// <summary>
		/// The designer of this item while it is being designed, else null.
		/// </summary>
		[Browsable(false)]
		public IDesigner Designer
		{
			get
			{
				IDesignerHost host = Site != null ? Site.GetService(typeof(IDesignerHost)) as IDesignerHost : null;
				return host != null ? host.GetDesigner(this) : null;
			}
		}

		/// <summary>
		/// Runs the item's command as if the user had chosen it.
		/// </summary>
		public void PerformClick()
		{
			OnItemClicked(EventArgs.Empty);
		}

		/// <summary>
		/// Raises Click and tells the manager.
		/// </summary>
		protected virtual void OnItemClicked(EventArgs args)
		{
			if (Click != null)
				Click(this, args);
			if (Manager != null)
				Manager.OnItemClicked(new BarItemClickedEventArgs(this));
		}

		protected virtual void OnPropertyChanged(SyncfusionPropertyChangedEventArgs args)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, args);
		}

		/// <summary>
		/// Called when the item is put into or taken out of a container.
		/// </summary>
		protected internal virtual void OnContainmentChanged(ContainmentChangedEventArgs args)
		{
			if (ContainmentChanged != null)
				ContainmentChanged(this, args);
		}

		/// <summary>
		/// Lets handlers draw the item on a toolbar; true when a handler took the drawing over.
		/// </summary>
		protected internal virtual bool OnDrawToolbarItem(DrawToolbarItemEventArgs args)
		{
			if (DrawToolbarItem == null)
				return false;
			DrawToolbarItem(this, args);
			return true;
		}
	}
}
