using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Collections;
using System.Windows.Forms;
using System.IO;


using Syncfusion.Collections;

using Syncfusion.Runtime.Serialization;
using Syncfusion.ComponentModel;
using Syncfusion.Serialization;
using Syncfusion.Diagnostics;
using Syncfusion.Documentation;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	/// <summary>
	/// Represents a manager of ToolBars, MenuBars, ShortCutMenus and MoreButtons (GenericBarItemControl) that appear in an application.
	/// </summary>
	/// <remarks>
	/// 	<para>
	///         To add a toolbar to your form, you need to define a BarManager, and associate it with your Form class. To do this, you need to add a singleton property of type BarManager to your form, where the name of the property should be "BarManager".
	///         </para>
	/// </remarks>
	[LicenseProvider("Syncfusion.Licensing.FusionLicenseProvider, _FusionLic, Version=1.0.0.0, Culture=neutral, PublicKeyToken=632609b4d040f6b4"),DesignerAttribute(
	"Syncfusion.Windows.Forms.Tools.Design.BarManagerDesigner, Syncfusion.Tools.Design, Version=1.0.2.4, Culture=neutral, PublicKeyToken=3d67ed1f87d44c89")]
	[ToolboxItem(false)]
	public class BarManager : Component,ISupportInitialize
	{
		#region Fields
		private Bars barList;
		private ArrayList categories;
		private ImageList imageList;
		private ImageList largeImageList;
		private BarItems barItems;
		/// <summary>
		/// The customization dialog of this BarManager.
		/// </summary>
		protected internal BarCustomizationDialog customizationDlg;
		/// <summary>
		/// The helper used to insert and remove items in containers.
		/// </summary>
		protected CustomizationDndHelper helper;
		/// <summary>
		/// The BarItems keyed by their shortcuts.
		/// </summary>
		protected Hashtable shortcuts;
		/// <summary>
		/// The CommandBarManager associated with this BarManager.
		/// </summary>
		protected internal CommandBarManager commandBarManager;
		/// <summary>
		/// The mask of keys which can make up a shortcut.
		/// </summary>
		protected static Keys ShortcutMask;
		private HighPriorityFilter highPriorityFilter;
		private IntList categoriesToIgnoreInCustDialog;
		/// <summary>
		/// Determines whether partial menus expand into full menus after a delay.
		/// </summary>
		protected bool expandSubMenusAfterDelay = true;
		internal MainFrameBarManager mainBarManager = null;
		/// <summary>
		/// Determines whether or not changes to the BarManager object should be reflected in the Designer if we have a designer for this BarManager.
		/// </summary>
		protected internal IBarManagerDesigner designer = null;
		#endregion

		static BarManager()
		{
			ShortcutMask = Keys.Shift | Keys.Control | Keys.Alt | Keys.F16;
			if(Type.GetType("Syncfusion.Windows.Forms.Tools.Design.BarManagerDesigner") == null)
			{
				DesignTimeHelpers.LoadDesignerAssembly();
			}
			if(Type.GetType("Syncfusion.Licensing.FusionLicenseProvider") == null)
			{
				DesignTimeHelpers.LoadLicenseAssembly();
			}
			AppStateSerializer.SetBindingInfo("Syncfusion.Tools", typeof(BarManager).Assembly);
		}

		#region Constructor

		/// <summary>
		/// Default Ctor.
		/// </summary>
		public BarManager()
		{
			if(LicenseManager.UsageMode==LicenseUsageMode.Designtime)
			{
				LicenseManager.Validate(typeof(ToolsComp));
			}
			this.Init();
		}

		/// <summary>
		/// This Ctor attaches the specified Form with this BarManager.
		/// </summary>
		/// <param name="form">The target form.</param>
		public BarManager(Form form):this()
		{
			this.Form = form;
		}

		/// <summary>
		/// This Ctor attaches the specified <see cref="Form"/> with this BarManager and adds it to the specified <see cref="IContainer"/>.
		/// </summary>
		/// <param name="container">Holds the <see cref="Form"/> assigned to this BarManager.</param>
		/// <param name="form">Assigned to this BarManager</param>
		public BarManager(IContainer container, Form form)
			:this(form)
		{
			if(container!= null)
			{
				container.Add(this);
			}

		}
		#endregion

		/// <summary>
		/// This is the sink for the Initialization of the members of this class.
		/// </summary>
		[DocumentationExclude]
		protected virtual void Init()
		{
			this.shortcuts=new Hashtable();
            this.barList=new Bars();
			this.barList.manager = this;
			this.barList.CollectionChanged += new CollectionChangeEventHandler(BarListCollectionChanged);
			this.barList.ItemPropertyChanged += new SyncfusionPropertyChangedEventHandler(BarPropertyChanged);
			this.barItems=new BarItems(this);
			this.barItems.CollectionChanged += new CollectionChangeEventHandler(BarItemsCollectionChanged);
			this.barItems.ItemPropertyChanged += new SyncfusionPropertyChangedEventHandler(BarItemPropertyChanged);
			this.categories=new ArrayList();
			this.helper = new CustomizationDndHelper(null);
			this.categoriesToIgnoreInCustDialog = new IntList();
			XPMenuGridFactory.ReleaseMenuGrid(null);
			if(!this.DesignMode)
			{
				this.highPriorityFilter=new HighPriorityFilter(this);
			}
		}

		#region ISupportInitialize Members

		/// <summary>
		/// Not implemented.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void BeginInit()
		{
			// Not Implemented
		}

		/// <summary>
		/// Not Implemented.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void EndInit()
		{
			// Not Implemented
		}
		#endregion

		/// <summary>
		/// Gets a service implementation from the parent container.
		/// </summary>
		/// <param name="serviceType">The type of service.</param>
		/// <returns>A service defined for serviceType.</returns>
		protected internal new object GetService(Type serviceType)
		{
			return base.GetService (serviceType);
		}

		/// <summary>
		/// Initializes the customization dialog.
		/// </summary>
		[DocumentationExclude]
		protected internal virtual void InitCustomizationDialog()
		{
			if(this.customizationDlg==null)
			{
				this.customizationDlg = new BarCustomizationDialog(this);
			}
		}

		/// <summary>
		/// Disposes of the resources, other than memory, used by the BarManager.
		/// </summary>
		/// <param name="disposing">bool instance specifying whether to dispose off resources associated with the components added to the container</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(this.customizationDlg!=null)
				{
					this.customizationDlg.Dispose();
					this.customizationDlg=null;
				}
				if(this.commandBarManager!=null)
				{
					this.commandBarManager.Dispose();
					this.commandBarManager=null;
				}
				this.Form = null;
				if(barList!=null)
				{
					foreach(Bar bar in barList)
					{
						bar.Dispose();
					}
					this.barList.CollectionChanged -= new CollectionChangeEventHandler(BarListCollectionChanged);
					this.barList.ItemPropertyChanged -= new SyncfusionPropertyChangedEventHandler(BarPropertyChanged);
					this.barList=null;
				}
				if(barItems!=null)
				{
					foreach(BarItem item in barItems)
					{
						item.Dispose();
					}
					this.barItems.CollectionChanged -= new CollectionChangeEventHandler(BarItemsCollectionChanged);
					this.barItems.ItemPropertyChanged -= new SyncfusionPropertyChangedEventHandler(BarItemPropertyChanged);
					this.barItems=null;
				}
				if(this.highPriorityFilter!=null)
				{
					this.highPriorityFilter.Dispose();
					this.highPriorityFilter=null;
				}
			}
			base.Dispose(disposing);
		}

		#region Properties
		private bool enableCustomizing = true;
		internal bool useHooksForMenus = false;
		string formName = string.Empty;
		internal string formFullName = string.Empty;

		/// <summary>
		/// Gets and sets whether or not the user can do run-time customization of the BarManager.
		/// </summary>
		/// <remarks>
		///	Customization by the user refers to allowing movement of Bars, adding and removing BarItems from the toolbar, etc.
		/// </remarks>
		[DefaultValue(true)]
		[Category("Persistance")]
		[Description("Specifies whether or not customization by the user is allowed during run-time.")]
		[Localizable(true)]
		public bool EnableCustomizing
		{
			get
			{
				return enableCustomizing;
			}
			set
			{
				enableCustomizing = value;
			}
		}

		/// <summary>
		/// For internal use only - to allow the use of Hooks to manage menu messages.
		/// </summary>
		/// <param name="useHooks">To use hooks to manage menu messages or not.</param>
		[Browsable(false)]
		internal void SetUseHooksForMenus(bool useHooks)
		{
			this.useHooksForMenus = useHooks;
		}

		/// <summary>
		/// Initializes design time, and links the Designer with this object.
		/// </summary>
		[DocumentationExclude]
		public void InitFromDesigner()
		{
			this.SetUseHooksForMenus (true);
			this.InitCustomizationDialog();
			this.customizationDlg.DesignerHost = this.GetService( typeof (IDesignerHost)) as IDesignerHost;
		}

		/// <summary>
		/// Enable automatic expansion of the partial menus into full menus after a delay.
		/// </summary>
		[DefaultValue(true)]
		[Description("Enable automatic expansion of the partial menus into full menus after a delay.")]
		[Category("Behavior")]
		[Localizable(true)]
		public bool ExpandPartialMenusAfterDelay
		{
			get
			{
				return expandSubMenusAfterDelay;
			}
			
			set
			{
				if ( expandSubMenusAfterDelay != value )
				{		
					expandSubMenusAfterDelay = value;
				}
			}
		}
		
		/// <summary>
		/// Gets and sets the Position Information of the BarManager.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(null)]
		public MemoryStream BarPositionInfo
		{
			get
			{
				if(this.commandBarManager==null)
				{
					return null;
				}
				return this.commandBarManager.GetBarPositionInfo();
			}
			set
			{
				if(this.barPosInfo!=null)
				{
					this.barPosInfo.Close();
				}
				this.barPosInfo=value;
			}
		}

		internal MemoryStream barPosInfo = null;

		/// <summary>
		/// Gets and sets a user-friendly name that will be used to refer to a Form type in the customization dialog. By default, the form name will be the name of the form containing this BarManager instance.
		/// </summary>
		/// <value>The name of the form assigned to this BarManager.</value>
		[Description("A user-friendly name that will be used to refer to a Form type in the customization dialog.")]
		[Category("Data")]
		[Localizable(true)]
		public string FormName
		{
			get
			{
				if(this.formName != string.Empty)
				{
					return formName;
				}
				else if(this.Form != null)
				{
					return this.Form.Name;
				}
				else
				{
					return string.Empty;
				}
			}

			set
			{
				this.formName = value;
			}
		}

		/// <summary>
		/// Determines whether or not the FormName property is to be serialized or not.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFormName()
		{
			if(this.Form != null && this.FormName == this.Form.Name)
			{
			        return false;
			}
			else
			{
				return this.formName != string.Empty;
			}
		}

		/// <summary>
		/// Resets the value of the FormName property to the Form's name.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void ResetFormName()
		{
			this.formName = string.Empty;
		}

		/// <summary>
		/// Gets the <see cref="BarCustomizationDialog"/> object assigned to this control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[DocumentationExclude]
		public BarCustomizationDialog CustomizationDialog
		{
			get
			{
				if(!DesignMode && !(this is MainFrameBarManager) && this.MainFrameBarManager != null)
				{
					return this.MainFrameBarManager.CustomizationDialog;
				}
				else
				{
					return this.customizationDlg;
				}
			}
		}

		/// <summary>
		/// Gets whether or not the BarManager is currently in design mode.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[DocumentationExclude]
		protected internal new bool DesignMode 
		{
			get
			{
				return base.DesignMode;
			}
		}

		/// <summary>
		/// Gets whether or not customization is going on currently at run-time.
		/// </summary>
		/// <remarks>
		///	Customization by the user refers to allowing movement of Bars, adding and removing BarItems from the toolbar, etc.
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool Customizing
		{
			
			get
			{
				if(!DesignMode && !(this is MainFrameBarManager) && this.MainFrameBarManager != null)
				{
					return this.MainFrameBarManager.Customizing;
				}
				else 
				{
					if(DesignMode || (this.customizationDlg!=null && this.customizationDlg.Visible))
					{
						return true;
					}
					else
					{
						return false;
					}
				}
			}
		}

		BarItem customizingItem = null;
		/// <summary>
		/// Gets and sets the BarItem which is currently being customized.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual BarItem CustomizingItem
		{
			get
			{
				MainFrameBarManager mainBarManager = this.MainFrameBarManager;
				if(mainBarManager!=null && mainBarManager!=this)
				{
					return mainBarManager.CustomizingItem;
				}
				return customizingItem;
			}
			set
			{
				if(this.CustomizingItem != value)
				{
					MainFrameBarManager mainBarManager = this.MainFrameBarManager;
					if(mainBarManager!=null && mainBarManager!=this)
					{
						mainBarManager.CustomizingItem = value;
					}
					else
					{
						customizingItem = value;
						OnCustomizingItemChanged(EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Gets the list of Bars associated with this BarManager.
		/// </summary>
		/// <remarks>
		/// A Bar is used to represent a Toolbar, menubar, shortcut bar, etc.
		/// </remarks>
		[Description("Collection of Bars, representing the toolbars for the corresponding form.")]
		[Category("Data")]
		[Editor(typeof(CustDlgEditor),typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Bars Bars
		{
			get
			{
				return this.barList;
			}
		}

		/// <summary>
		/// Gets the list of categories associated with this BarManager.
		/// </summary>
		/// <remarks>
		/// These are a set of category names that will be used to group items in the Customization dialog.
		/// </remarks>
		[Description("The list of categories defined in this BarManager, under which the BarItems will be grouped.")]
		[Category("Data")]
		[Editor(typeof(CustDlgEditor),typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Localizable(true)]
		public ArrayList Categories
		{
			get
			{
				return categories;
			}
		}

		/// <summary>
		/// Gets the list of <see cref="BarItem"/>s associated with this BarManager.
		/// </summary>
		[Description("The list of BarItems associated with this BarManager.")]
		[Category("Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BarItems Items
		{
			get
			{
				return barItems;
			}
		}
		
		/// <summary>
		/// Gets and sets the <see cref="ImageList"/> to which the <see cref="BarItem.ImageIndex"/> refer to in small icons mode.
		/// </summary>
		[Description("The ImageList that the BarItems refer to when in small icons mode.")]
		[Category("Appearance")]
		public ImageList ImageList
		{
			get
			{
				return imageList;
			}
			set
			{
				imageList = value;
			}
		}

		/// <summary>
		/// Gets and sets the <see cref="ImageList"/> to which the <see cref="BarItem.ImageIndex"/> refer to in large icons mode.
		/// </summary>
		[Description("The ImageList to which the BarItems refer to when in large icons mode.")]
		[Category("Appearance")]
		public ImageList LargeImageList
		{
			get
			{
				return largeImageList;
			}
			set
			{
				largeImageList = value;
			}
		}

		/// <summary>
		/// Gets a list of the categories which should not appear in the Customization dialog..
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Localizable(true)]
		[Description("Specifies the categories that should not be shown in the Customization Dialog.")]
		[Browsable(false)]
		[Category("Behavior")]
		public IntList CategoriesToIgnoreInCustDialog
		{
			get
			{
				return this.categoriesToIgnoreInCustDialog;
			}
		}
		
		/// <summary>
		/// Gets and sets whether or not LargeIcons mode is on for the ToolBars associated with this form.
		/// </summary>
		[Browsable(false)]
		[Localizable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Enables or disables LargIcons mode for items in the tool bar.")]
		[DefaultValue(false)]
		[Category("Appearance")]
		public virtual bool LargeIcons
		{
			get
			{
				return this.MainFrameBarManager != null && this.MainFrameBarManager != this && this.MainFrameBarManager.LargeIcons;
			}
			set
			{			
				if(this.MainFrameBarManager != null && this.MainFrameBarManager != this)
				{
					this.MainFrameBarManager.LargeIcons = value;
				}
			}
		}

		Form parentForm;

		/// <summary>
		/// Gets And sets the Form associated with this Form's BarManager.
		/// </summary>
		/// <remarks>
		/// The associated Form only really needs to be set once, and hence can be done in the Forms designer-generated-code or in the Component's constructor.
		/// </remarks>
		[Category("Data")]
		[Browsable(false)]
		[Description("The Form to which this BarManager is associated with.")]
		public virtual Form Form
		{
			get
			{
				return this.parentForm;
			}
			set
			{
				if(this.parentForm != value)
				{
					if(parentForm!=null)
					{
						OnDetachForm();
					}
					parentForm = value;
					if(parentForm!=null)
					{
						OnAttachForm();
					}
				}
			}
		}

		/// <summary>
		/// Gets the <see cref="MainFrameBarManager"/> to which this BarManager is a Child.
		/// </summary>
		/// <remarks>
		/// This will return a MainFrameBarManager instance when this BarManager's Form is an MDI-Child. Otherwise, it will return null.
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public MainFrameBarManager MainFrameBarManager
		{
			get
			{
				if(this.mainBarManager!=null)
				{
					return this.mainBarManager;
				}
				if(this is MainFrameBarManager)
				{
					return this as MainFrameBarManager;
				}
				if(this.Form != null && this.Form.MdiParent != null)
				{
					return GetManagerFrom(this.Form.MdiParent) as MainFrameBarManager;
				}
				return null;
			}
		}
		#endregion

		/// <summary>
		/// Gets and sets whether or not the BarItems in this BarManager should appear in the Customization dialog that the user invokes.
		/// </summary>
		/// <remarks>
		/// The default is true.
		/// </remarks>
		[DefaultValue(true)]
		[Localizable(true)]
		[Description("Specifies whether or not the BarItems in this BarManager should appear in the Customization dialog that the user invokes.")]
		[Category("Behavior")]
		public bool ShowItemsInCustomizationDialog
		{
			get
			{
				return this.showItemsInCustomizationDialog;
			}
			set
			{
				this.showItemsInCustomizationDialog = value;
			}
		}

		private int recentlyUsedItemResetDelay = 100;

		/// <summary>
		/// Gets and sets the time (in days) after which an item marked as recently-used for partial-menus to remain will be unmarked automatically.
		/// </summary>
		[Description("Specifies the delay in days after which an item's recently used setting will be reset.")]
		[Browsable(true)]
		[Localizable(true)]
		[DefaultValue(100)]
		[Category("Behavior")]
		public virtual int PartialMenusResetDelay
		{
			get
			{
				return this.recentlyUsedItemResetDelay;
			}
			set
			{
				this.recentlyUsedItemResetDelay = value;
			}
		}

		/// <summary>
		/// Gets and sets whether or not the MenuBar uses partial-menus and customizing mode.
		/// </summary>
		/// <remarks>
		/// Partial-menus just show the most-used items in a given menu (actually, the strategy is to show the most recently-used items in a menu) by default, and a small down-arrow which when clicked expands into the full menu. This mode is a little like the Office XP menubar behaviour.
		/// </remarks>
		[Localizable(true)]
		[Category("Behavior")]
		[Description("Enables or disables Partial Menus mode in submenus.")]
		[DefaultValue(true)]
		public virtual bool UsePartialMenus
		{
			get
			{
				return this.partialMenusMode;
			}
			set
			{
				this.partialMenusMode = value;
			}
		}

		/// <summary>
		/// Determines whether or not the MenuBar uses partial-menus.
		/// </summary>
		protected bool partialMenusMode = true;
		private bool showItemsInCustomizationDialog = true;
		/// <summary>
		/// Determines whether the insertion of a container control should be on for serializing BarItems.
		/// </summary>
		protected bool insertContainerWhileSerializing = true;

		private void BarListCollectionChanged(object sender, CollectionChangeEventArgs args)
		{
			this.SetDirtyOnDesigner();
		}

        private void BarItemsCollectionChanged(object sender, CollectionChangeEventArgs args)
		{
			if(!(args.Element is BarItem))
			{
				return;
			}
			if(args.Action == CollectionChangeAction.Add)
			{
				BarItem barItem = args.Element as BarItem;
				if(barItem.Shortcut != Shortcut.None)
				{
					shortcuts[(int)barItem.Shortcut] = barItem;
				}
			}
			else if(args.Action == CollectionChangeAction.Remove)
			{
				BarItem barItem = args.Element as BarItem;
				if(barItem.Shortcut != Shortcut.None)
				{
					shortcuts.Remove((int)barItem.Shortcut);
				}
			}
		}

		private void BarPropertyChanged(object sender, SyncfusionPropertyChangedEventArgs e)
		{
			this.SetDirtyOnDesigner();
		}

		private void BarItemPropertyChanged(object sender, SyncfusionPropertyChangedEventArgs e)
		{
			if(e.PropertyName=="Shortcut")
			{
				ArrayList oldKeys = new ArrayList();
				foreach(DictionaryEntry entry in shortcuts)
				{
					if(entry.Value == sender)
					{
						oldKeys.Add(entry.Key);
					}
				}
				foreach(object oldKey in oldKeys)
				{
					shortcuts.Remove(oldKey);
				}
				BarItemsCollectionChanged(this.barItems,new CollectionChangeEventArgs(CollectionChangeAction.Add,sender));
			}
			this.SetDirtyOnDesigner();
		}

		private void SetDirtyOnDesigner()
		{
			if(DesignMode)
			{
				if(this.Designer!=null)
				{
					this.Designer.SetDirty();
				}
			}
		}

		internal IBarManagerDesigner Designer
		{
			get
			{
				IDesignerHost designerHost = GetService( typeof (IDesignerHost)) as IDesignerHost;

				if( designerHost != null )
				{
					return designerHost.GetDesigner( this ) as IBarManagerDesigner;
				}

				return null;
			}
		}

		/// <summary>
		/// For internal use only - used to retrieve the Bar on the BarManager form corresponding to the specified BarID.
		/// </summary>
		/// <param name="barID">The <see cref="BarID"/> corresponding to a <see cref="Bar"/>.</param>
		[DocumentationExclude]
		public Bar GetBarFromBarID(BarID barID)
		{
			if(barID.formTypeName != this.Form.GetType().FullName)
			{
				return null;
			}
			foreach(Bar bar in this.Bars)
			{
				if(bar.BarName == barID.containerName)
				{
					return bar;
				}
			}
			return null;
		}

		/// <summary>
		/// For internal use only - used to retrieve the BarItem on the BarManager form corresponding to the specified BarItemID.
		/// </summary>
		/// <param name="barItemID">The BarItemID corresponding to a BarItem.</param>
		[DocumentationExclude]
		public BarItem GetBarItemFromBarItemID(BarItemID barItemID)
		{
			if(barItemID.formTypeName != this.Form.GetType().FullName)
			{
				return null;
			}
			foreach(BarItem barItem in this.Items)
			{
				if(barItem.Text == barItemID.barItemName && barItem.CategoryIndex == barItemID.categoryIndex)
				{
					return barItem;
				}
			}
			return null;
		}

		/// <summary>
		/// For internal use only - The execution sink for updating a BarItemContainer and simulating the selective-serialization available in VS.
		/// </summary>
		/// <param name="parentItem"><see cref="IBarItemContainer"/> to update.</param>
		/// <param name="source"><see cref="BarItem"/> to use while performing update.</param>
		/// <param name="adjacentItem"></param>
		/// <param name="updateType"><see cref="UpdateType"/> enumeration value indicating which type of modification is to be done to the container control.</param>
		/// <param name="updateData"></param>
		/// <param name="keepUpdateInfo"></param>
		[DocumentationExclude]
		public void UpdateContainer( IBarItemContainer parentItem, BarItem source, BarItem adjacentItem, UpdateType updateType, object updateData, ref bool keepUpdateInfo )
		{
            if( source == null )
			{
				keepUpdateInfo = false;
				return;
			}

			helper.ParentItem = parentItem;

			switch( updateType )
			{
				case UpdateType.InsertAfter:
					
					this.helper.InsertItem( adjacentItem, source , false, false );
					break;

				case UpdateType.InsertBefore:
					this.helper.InsertItem( adjacentItem, source , true, false );
					break;
 
				case UpdateType.Remove:

					this.helper.RemoveItem( source, false );
					break;

				case UpdateType.ModifiedGrouping:
					bool beginGroup = (bool) updateData;
					if( beginGroup )
					{
						parentItem.BeginGroupAt( source );
					}
					else
					{
						parentItem.RemoveGroupAt( source );
					}
					break;
			}
		}

		internal bool IsUpdateTypeForItemProperty(UpdateType updateType)
		{
			switch(updateType)
			{
				case UpdateType.ModifiedPaintStyle:
				case UpdateType.ModifiedText:
				case UpdateType.RecentlyUsedItemClicked:
						return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// For internal use only - The execution sink for updating a BarItem and simulating the selective-serialization available in VS.
		/// </summary>
		/// <param name="item"><see cref="BarItem"/> to update.</param>
		/// <param name="updateType"><see cref="UpdateType"/> enumeration value indicating what kind of property of the BarItem is to be changed.</param>
		/// <param name="updateData"></param>
		/// <param name="keepUpdateInfo"></param>
		[DocumentationExclude]
		public void UpdateItem( BarItem item, UpdateType updateType, object updateData, ref bool keepUpdateInfo )
		{
			switch( updateType )
			{
				case UpdateType.ModifiedPaintStyle:
					item.PaintStyle = (PaintStyle) updateData;
					break;

				case UpdateType.ModifiedText:
					item.Text = (string) updateData;
					break;
			
				case UpdateType.RecentlyUsedItemClicked:

					if( item.IsRecentlyUsedItem || ((DateTime) updateData) < DateTime.Now - TimeSpan.FromDays(this.MainFrameBarManager.PartialMenusResetDelay))
					{
						keepUpdateInfo = false;
						break;
					}
					item.IsRecentlyUsedItem = true;
					break;

				case UpdateType.ModifiedGrouping:
					break;
			}
		}

		/// <summary>
		/// This method is the sink for the detachment of a Form to a BarManager.
		/// </summary>
		protected virtual void OnDetachForm()
		{
			this.Form.Load -= new EventHandler(FormLoaded);
			this.Form.Closed -= new EventHandler(FormClosed);
			this.Form.Disposed -= new EventHandler(FormDisposed);

			if(this.commandBarManager != null)
			{
				this.commandBarManager.Dispose();
				this.commandBarManager = null;
			}
		}

		/// <summary>
		/// This method is the sink for the association of a Form to a BarManager.
		/// </summary>
		/// <exception cref="ArgumentException">This exception is thrown when you attempt to attach a form that does not have a BarManager property to the current object.</exception>
		protected virtual void OnAttachForm()
		{
			if(!DesignMode)
			{
				PropertyDescriptor barManagerPropertyDescriptor = TypeDescriptor.GetProperties(this.Form)["BarManager"];			

			    // The attached form must have the "BarManager" property.
			    if(barManagerPropertyDescriptor==null)
			    {
				    throw new ArgumentException("A \"BarManager\" property of type BarManager could not be found in the attached Form. Make sure to implement such a property in your Form.");
			    }
			}
			this.Form.Load += new EventHandler(FormLoaded);
			this.Form.Closed += new EventHandler(FormClosed);
			this.Form.Disposed += new EventHandler(FormDisposed);
			this.formFullName = this.Form.GetType().FullName;
			if(commandBarManager == null)
			{
				CreateCommandBarManager();
			}
		}
		
		/// <summary>
		/// Creates the command bar manager.
		/// </summary>
		[DocumentationExclude]
		protected virtual void CreateCommandBarManager()
		{
			if(this.DesignMode && this.Form != null)
			{
				this.commandBarManager = new CommandBarManager(this.Form, this);
			}
		}

		/// <summary>
		/// For internal use only, please use the IDE instead. Method used to return the hidden CommandBarManager object associated with this Form's BarManager.
		/// </summary>
		[DocumentationExclude]
		public CommandBarManager GetCommandBarManager()
		{
			if(this.commandBarManager == null)
			{
				this.CreateCommandBarManager();
			}
			return this.commandBarManager;
		}

		/// <summary>
		/// For internal use only, please use the IDE instead.
		/// </summary>
		[Browsable(false)]
		[DocumentationExclude]
		public virtual void RefreshCommandBarsAfterDesignerLoad()
		{
			commandBarManager.RemoveBars(this);
			this.AttachCommandBarsOfForm(this.Form,true,false);
		}

		/// <summary>
		/// For internal use only, please use the IDE instead.
		/// </summary>
		[DocumentationExclude]
		public virtual void AttachCommandBarsOfForm(Form form,bool show,bool hideImmediately)
		{
			commandBarManager.AttachBars(this.GetManagerFrom(form));
			if(show)
			{
				commandBarManager.ShowBars(this.GetManagerFrom(form));
			}
			else
			{
				commandBarManager.HideBars(this.GetManagerFrom(form),hideImmediately);
			}
		}
		/// <summary>
		/// This is the execution point for Customization Item property changing in the MainFrameBarManager.
		/// </summary>
		/// <param name="sender">Sender object of this event.</param>
		/// <param name="args">The arguments of this event.</param>
		void MainBarManager_CustomizingItemChanged(object sender, EventArgs args)
		{
			OnCustomizingItemChanged(args);
		}

		/// <summary>
		/// This is the execution point for property changes in the MainFrameBarManager.
		/// </summary>
		/// <param name="sender">Sender object of this event.</param>
		/// <param name="args">The arguments of this event.</param>
		void MainBarManager_PropertyChanged(object sender, SyncfusionPropertyChangedEventArgs args)
		{
			OnPropertyChanged(args);
		}

		/// <summary>
		/// This is the execution sink for the FormLoaded event.
		/// </summary>
		/// <param name="sender">The Form object.</param>
		/// <param name="e">Event arguments.</param>
		[DocumentationExclude]
		public virtual void FormLoaded(object sender, System.EventArgs e)
		{
			if(this.Form == null)
			{
				return;
			}	

			if(!this.DesignMode && this.MainFrameBarManager != this && this.MainFrameBarManager != null)
			{
				this.MainFrameBarManager.CustomizingItemChanged += new EventHandler(this.MainBarManager_CustomizingItemChanged);
				this.MainFrameBarManager.PropertyChanged += new SyncfusionPropertyChangedEventHandler(this.MainBarManager_PropertyChanged);
			}
			if(this.commandBarManager == null)
			{
				this.CreateCommandBarManager();
			}
			if(this.commandBarManager != null)
			{
				this.commandBarManager.ShowMainMenusAutomatically = (DesignMode || !this.Form.IsMdiContainer);
			}
		}

		/// <summary>
		/// This is the execution sink for the FormClosed event.
		/// </summary>
		/// <param name="sender">The Form object.</param>
		/// <param name="e">Event arguments.</param>
		[DocumentationExclude]
		protected void FormClosed(object sender, System.EventArgs e)
		{
			if(this.Form == null || this.MainFrameBarManager == null)
			{
				return;
			}
			if(this.MainFrameBarManager != this)
			{
				this.MainFrameBarManager.CustomizingItemChanged -= new EventHandler(this.MainBarManager_CustomizingItemChanged);
				this.MainFrameBarManager.PropertyChanged -= new SyncfusionPropertyChangedEventHandler(this.MainBarManager_PropertyChanged);
			}
			this.MainFrameBarManager.OnFormClosed(sender as Form);
		}

		/// <summary>
		/// This is the execution sink for the FormDisposed event.
		/// </summary>
		/// <param name="sender">The Form object.</param>
		/// <param name="e">Event arguments.</param>
		[DocumentationExclude]
		protected void FormDisposed(object sender, System.EventArgs e)
		{
            base.Dispose();
		}

		/// <summary>
		/// Used to return the Bar Manager of a given Form. If the specified Form is the same as the Form having this BarManager, then return this BarManager.
		/// </summary>
		/// <param name="form">The Form whose BarManager is requested.</param>
		/// <remarks>
		/// This method is very useful for MdiChild forms, which usually need to refer to the BarManager of the MdiParent.
		/// </remarks>
		[DocumentationExclude]
		protected BarManager GetManagerFrom(Form form)
		{
			if(this.Form == form)
				return this;
			else 
				return BarManager.GetManagerFromForm(form);
		}

		/// <summary>
		/// Used to return the Bar Manager of a Form.
		/// </summary>
		/// <param name="form">Form whose BarManager is requested.</param>
		/// <returns>A BarManager instance.</returns>
		/// <remarks>
		/// This method is very useful for MdiChild forms, which usually need to refer to the BarManager of the MdiParent.
		/// </remarks>
		public static BarManager GetManagerFromForm(Form form)
		{
			BarManager manager = null;

			PropertyDescriptor pd = TypeDescriptor.GetProperties(form)["BarManager"];
			if(pd!=null)
			{
				manager = (BarManager) pd.GetValue(form);
			}
			return manager;
		}

		/// <summary>
		/// This method is the sink for all Command-Key to owner-form message dispatching from the underlying mechanism to the component.
		/// </summary>
		/// <param name="msg">Current <see cref="Message"/>.</param>
		/// <param name="keyData">Key combination processed by the sink.</param>
		/// <returns><b>True</b> if processed <b>false</b> otherwise.</returns>
		[DocumentationExclude]
		public virtual bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if(this.Customizing || (keyData & ShortcutMask) == Keys.None)
			{
				return false;
			}

			return this.ProcessShortcut(keyData);
		}


		/// <summary>
		/// This method is the sink for all Command-Key to owner-form message dispatching from the underlying mechanism to the component.
		/// </summary>
		/// <param name="key">The Key combination processed by the sink.</param>
		/// <returns><b>True</b> if processed, <b>false</b> otherwise.</returns>
		[DocumentationExclude]
		public virtual bool ProcessShortcut(Keys key)
		{
			if(shortcuts[(int)key] != null && this.Form != null)
			{
				if(Form.ActiveForm == this.Form || 
					(Form.ActiveForm != null && Form.ActiveForm.IsMdiContainer && 
					Form.ActiveForm.ActiveMdiChild == this.Form))
				{
					BarItem item = shortcuts[(int)key] as BarItem;
					if(item.Enabled)
					{
						item.PerformClick();
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Used to start and stop the customization at runtime.
		/// </summary>
		/// <param name="start">true to start customization, false to stop.</param>
		public void Customize(bool start)
		{
			if(start && !(this.EnableCustomizing || this.DesignMode))
			{
				return;
			}

			if(start)
			{
				if(!this.Customizing)
				{
					this.Customize(null);
				}
			}
			else
			{
				if (this.Customizing && this.customizationDlg != null && this.customizationDlg.Visible)
				{
					this.customizationDlg.Close();
				}
				this.HidePopups();
			}
		}
		
		/// <summary>
		/// Used to start the customization from designer. Called from the designer.
		/// </summary>
		/// <param name="designerHost">The designerHost which is being used.</param>
		[DocumentationExclude]
		public void Customize(IDesignerHost designerHost)
		{
			if(!(this.EnableCustomizing || this.DesignMode))
			{
				return;
			}
			if (this.customizationDlg == null)
				this.InitCustomizationDialog();

			if (this.customizationDlg.Visible)
				return;

			this.customizationDlg.DesignerHost = designerHost;

			this.customizationDlg.Owner=Form;
			this.customizationDlg.Show();
			this.OnBeginCustomization(EventArgs.Empty);
		}

		internal void HidePopups()
		{
			if ( PopupManager.ActivePopupClient != null )
			{           
				PopupManager.ActivePopupClient.HidePopup(PopupCloseType.DeActivate);
			}
		}

		/// <summary>
		/// Used to determine if customization should be activated for a given button (it generally should, unless your user shouldn't be able to drag the invoking toolbar for this control).
		/// </summary>
		/// <param name="item">BarItem in question.</param>
		/// <returns>To start or not.</returns>
		[DocumentationExclude]
		public bool CanStartDragging( BarItem item )
		{
			return true;
		}

		/// <summary>
		/// Gets the items associated with a given category.
		/// </summary>
		/// <param name="categoryIndex">The index of the category to get the BarItems for.</param>
		/// <returns>All BarItems in the specified category.</returns>
		/// <remarks>
		/// The return value can be directly set as the list of items in any <see cref="IBarItemContainer"/>.
		/// </remarks>
		public BarItems GetItemsInCategory(int categoryIndex)
		{
			BarItems items = new BarItems();
			foreach(BarItem barItem in this.Items)
			{
				if(barItem.CategoryIndex == categoryIndex)
				{
					items.Add(barItem);
				}
			}
			return items;
		}

		#region Events
		/// <summary>
		/// This method is called when the customization item property changed.
		/// </summary>
		/// <param name="args"></param>
		protected virtual void OnCustomizingItemChanged(EventArgs args)
		{
			if(CustomizingItemChanged != null)
			{
				CustomizingItemChanged(this,args);
			}
		}

		/// <summary>
		/// This method is called when an associated BarItem's property changed.
		/// </summary>
		/// <param name="args"></param>
		protected virtual void OnPropertyChanged(SyncfusionPropertyChangedEventArgs args)
		{
			if(PropertyChanged != null)
			{
				PropertyChanged(this,args);
			}
		}

		/// <summary>
		/// This method is called when the customization of any of the BarItems begins.
		/// </summary>
		/// <param name="args"></param>
		protected internal virtual void OnBeginCustomization(EventArgs args)
		{
			if(CustomizationBegin != null)
			{
				CustomizationBegin(this,args);
			}
		}

		/// <summary>
		/// This method is called when the customization of any of the BarItems ends.
		/// </summary>
		/// <param name="args"></param>
		protected internal virtual void OnCustomizationDone(EventArgs args)
		{
			HidePopups();
			if(CustomizationDone != null)
			{
				CustomizationDone(this,args);
			}
		}

		/// <summary>
		/// This method is called when any of the BarItems is clicked.
		/// </summary>
		/// <param name="args"></param>
		protected internal virtual void OnItemClicked(BarItemClickedEventArgs args)
		{
			if(ItemClicked != null)
			{
				ItemClicked(this,args);
			}
		}

		/// <summary>
		/// Occurs when the item being customized in this BarManager changes.
		/// </summary>
		public event EventHandler CustomizingItemChanged;

		/// <summary>
		/// Occurs when the properties of the BarItems associated with this control change.
		/// </summary>
		public event SyncfusionPropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Occurs when customization (using the customization dialog box) starts.
		/// </summary>
		public event EventHandler CustomizationBegin;

		/// <summary>
		/// Occurs when customization (using the customization dialog box) ends.
		/// </summary>
		public event EventHandler CustomizationDone;

		/// <summary>
		/// Occurs when any of the BarItems is clicked in any of the Bars associated with this BarManager.
		/// </summary>
		public event BarItemClickedEventHandler ItemClicked;
		#endregion
	}
}
