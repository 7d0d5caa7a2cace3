namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Collections;
	using System.Security.Permissions;
	using System.ComponentModel.Design;
	using System.Text;
	using System.Drawing.Design;
	using System.Reflection;
	using System.Resources;
	using System.Runtime.InteropServices;

	using Syncfusion.Runtime.Serialization;
	using Syncfusion.Windows.Forms;
	using Syncfusion.Windows.Forms.Tools;
	using Syncfusion.ComponentModel;
	using Syncfusion.Documentation;

	///<summary>
	///<p>The MainFrameBarManager is a specialized BarManager designed to add menu and toolbar support for a Form.
	///You can without difficulty convert the BarManager on your form into a MainFrameBarManager by right-clicking the BarManager and selecting the Convert To MainFrameBarManager context menu item.</p>
	///<p> The MainFrameBarManager acts largely as a BarManager for the Form, however, it
	///can handle Bars that have the BarStyle set to not MainMenu or Docked.</p>
	///<p> In addition, it provides methods to handle the display and customization of
	///the Forms menus and toolbars. This includes the possible display of the
	///child forms of a MDI form's BarItems in the MDI parent form menus (RegisterMdiChildTypes) and saving
	///user changes to the BarItems contained in the menus and toolbars. This
	///also allows the preservation of all user changes including custom BarItems
	///and menu levels and BarItem placement in separate, logically grouped locations to save space.
	///For example, if you
	///have a lightly used menu item be maintained in a separate menu level rather
	///than clutter a frequently used top level menu or if you move a portion of the
	///menus or toolbars so that they do not overlap each other or your business area.</p>
	///	<p> In addition, you can maintain a separate "Most Used" menu or custom
	///menus that contain user selected BarItems that can be accessed at any time.</p>
	///	</summary>
	[TypeConverter("Syncfusion.Windows.Forms.Tools.Design.BarManagerConverter, Syncfusion.Tools.Design, Version=1.0.2.4, Culture=neutral, PublicKeyToken=3d67ed1f87d44c89")]
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(TabControlExt), "ToolboxIcons.MainFrameBarManager.ico")]
	public class MainFrameBarManager : BarManager, IMessageFilter
	{
		protected bool largeIcs = false;
		private Bar mainMenuBar = null;
		private Bar	replacedMainMenuBar	= null;
		private bool dndCustomizing	= false;
		private MainFormWndSubclass mainWndSubclass = null;

		private bool autoLoadToolBarPositions = true;
		private bool cachedCustomizingState	= false;
		private bool themesEnabled = false;
		private bool autoPersistCustomization = true;

		private new const string CustomizedBarSettingsLabel	= "CustomizedBarSettings";
		private new const string BarItemsVisibilityInBarLabel = "BarItemsVisibilityInBar";

		private const int WM_KEYFIRST = 0x0100;
		private const int WM_KEYLAST = 0x0108;
		private const int WM_SYSKEYUP = 0x0105;
		private const int WM_MOUSEFIRST = 0x0200;
		private const int WM_MOUSELAST = 0x020D;

		private CustomizationPanel custPanel;

		private ArrayList updateInfoList;
		private Hashtable formsByTypeName;
		private Hashtable activatedForms;
		private Hashtable barItemVisibilityInBars;
		
		[Browsable(false), DefaultValue(null)]
		public CustomizationPanel CustomizationPanel
		{
			get
			{
				return this.custPanel;
			}
			set
			{
				this.custPanel = value;
				if(this.customizationDlg != null)
					this.customizationDlg.SetCustomizationPanel(this.custPanel);
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		protected internal override void InitCustomizationDialog()
		{
			if(customizationDlg == null)
			{
				customizationDlg = new BarCustomizationDialog(this);
				if(custPanel != null)
					customizationDlg.SetCustomizationPanel(this.custPanel);
			}
		}

		[DocumentationExclude()]
		public bool IsBarItemVisibilityPrefAvailable(BarItem item, Bar bar)
		{
			Form barItemOwnerForm = bar.Manager.Form;
			if(barItemOwnerForm == null)
				return false;

			BarID barID = new BarID(bar.BarName, barItemOwnerForm.GetType().FullName);
			string barKey = barID.ToString();

			BarItemID barItemID = new BarItemID(item.Text, item.CategoryIndex, barItemOwnerForm.GetType().FullName);
			string barItemKey = barItemID.ToString();

			Hashtable itemDisplayPrefs = barItemVisibilityInBars[barKey] as Hashtable;
			return itemDisplayPrefs != null ? itemDisplayPrefs[barItemKey] != null  : false;
		}

		[DocumentationExclude()]
		public bool ShouldDrawVisibleInBar(BarItem item, Bar bar)
		{
			Form barItemOwnerForm = bar.Manager.Form;

			BarID barID = new BarID(bar.BarName, barItemOwnerForm.GetType().FullName);
			string barKey = barID.ToString();

			BarItemID barItemID = new BarItemID(item.Text, item.CategoryIndex, barItemOwnerForm.GetType().FullName);
			string barItemKey = barItemID.ToString();

			Hashtable itemDisplayPrefs = barItemVisibilityInBars[barKey] as Hashtable;
			if(itemDisplayPrefs != null && itemDisplayPrefs[barItemKey] != null)
				return (bool)itemDisplayPrefs[barItemKey];

			return item.Visible;
		}

		[DocumentationExclude()]
		public void SetUserVisibilityPreferenceInBar(BarItem barItem, Bar bar, bool forceVisible)
		{
			Form barItemOwnerForm = bar.Manager.Form;

			BarID barID = new BarID(bar.BarName, barItemOwnerForm.GetType().FullName);
			string barKey = barID.ToString();

			BarItemID barItemID = new BarItemID(barItem.Text, barItem.CategoryIndex, barItemOwnerForm.GetType().FullName);
			string barItemKey = barItemID.ToString();

			Hashtable itemDisplayPrefs = barItemVisibilityInBars[barKey] as Hashtable;

			if(forceVisible)
			{
				if (itemDisplayPrefs != null && itemDisplayPrefs[barItemKey] != null)
				{
					if(!((bool)itemDisplayPrefs[barItemKey]))
						itemDisplayPrefs.Remove(barItemKey);
				}
				else if(!barItem.Visible)
				{
					if(itemDisplayPrefs == null)
						barItemVisibilityInBars[barKey] = itemDisplayPrefs = new Hashtable();
					itemDisplayPrefs[barItemKey] = true;
				}
			}
			else
			{
				if(itemDisplayPrefs != null && itemDisplayPrefs[barItemKey] != null)
				{
					if((bool)itemDisplayPrefs[barItemKey])
						itemDisplayPrefs.Remove(barItemKey);
				}
				else if(barItem.Visible)
				{
					if(itemDisplayPrefs == null)
						barItemVisibilityInBars[barKey] = itemDisplayPrefs = new Hashtable();
					itemDisplayPrefs[barItemKey] = false;
				}
			}
		}

		Form LatestActiveMdiChild
		{
			get
			{
				return latestActiveMdiChild;
			}
			set
			{
				if(latestActiveMdiChild != value)
				{
					if (latestActiveMdiChild != null)
						OnFormDeactivated(latestActiveMdiChild);
					latestActiveMdiChild = value;
					if(latestActiveMdiChild != null)
						OnFormActivated(latestActiveMdiChild);
				}
			}
		}

		Form latestActiveMdiChild = null;

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
	    public bool ignoreNextAltKeyUp = false;

		/// <summary>
		/// Initializes a new instance of MainFrameBarManager class.
		/// </summary>
		public MainFrameBarManager()
		{
		}

		/// <summary>
		/// Initializes a new instance of the MainFrameBarManager class with specified form.
		/// </summary>
		/// <param name="form">Represents the parent form.</param>
		public MainFrameBarManager(Form form) : base(form)
		{
		}

		/// <summary>
		/// Initializes a new instance of the MainFrameBarManager class with specified container and form.
		/// </summary>
		/// <param name="container">Represents the container.</param>
		/// <param name="form">Represents the parent form.</param>
		public MainFrameBarManager(IContainer container, Form form) : this(form)
		{
			if(container != null)
				container.Add(this);
		}

		protected override void Init()
		{
			base.Init();
			updateInfoList = new ArrayList();
			formsByTypeName = new Hashtable();
			activatedForms = new Hashtable();
			barItemVisibilityInBars = new Hashtable();
			mainWndSubclass = new MainFormWndSubclass();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				MessageFilterEntryHelper.RemoveMessageFilter(this);
                
				foreach(ArrayList formBase in formsByTypeName.Values)
				{
					foreach(Form form in formBase)
					{
						if(form.Text == "Dummy Form")
							form.Dispose();
					}
				}
			}
			base.Dispose(disposing);
		}

		[DefaultValue(false)]
		[Category("Appearance")]
		[Description("Specifies whether or not to use themes to draw certain portions of the menus and toolbars.")]
		public bool ThemesEnabled
		{
			get
			{
				return themesEnabled;
			}
			set
			{
				if(themesEnabled != value)
				{
					bool oldValue = themesEnabled;
					themesEnabled = value;
					foreach(Bar bar in Bars)
					{
						if(!((bar.BarStyle & BarStyle.RotateWhenVertical) > 0))
							bar.BarStyle |= BarStyle.RotateWhenVertical;
					}
					OnPropertyChanged(new SyncfusionPropertyChangedEventArgs(PropertyChangeEffect.ForceRepaint,"ThemesEnabled", oldValue, themesEnabled));
				}
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool Customizing
		{
			get
			{
				if(dndCustomizing)
					return dndCustomizing;
				return base.Customizing;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DocumentationExclude()]
		public bool DndCustomizng
		{
			get
			{
				return dndCustomizing;
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		public void StartDragAndDropCustomizing(IPopupChild popupChild)
		{
			if(!EnableCustomizing && !DesignMode)
				return;
			if((Control.ModifierKeys & Keys.Alt) > 0)
				ignoreNextAltKeyUp = true;
			dndCustomizing = true;
			Syncfusion.Windows.Forms.PopupManager.SetCurrentPopupClient(popupChild, true, false);
			OnBeginCustomization(EventArgs.Empty);
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		public void EndDragAndDropCustomizing()
		{
			if(dndCustomizing)
			{
				dndCustomizing = false;
				OnCustomizationDone(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether or not the BarManager will display the
		/// Bars in large or standard sized icon mode for default MenuItems and ToolBarButtons.
		/// </summary>
		[Browsable(true), DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override bool LargeIcons 
		{
			get
			{
				return largeIcs;
			}
			set
			{
				if(largeIcs != value)
				{
					bool oldValue = largeIcs;
					if(!DesignMode)
						RecordCommon(null,null,null,UpdateType.LargeIcons, value);
					else
						largeIcs = value;
					OnPropertyChanged(new SyncfusionPropertyChangedEventArgs(PropertyChangeEffect.ForceRepaint,"LargeIcons", oldValue, largeIcs));
				}
			}
		}

		/// <summary>
		/// Gets the DetachedCommandBars collection that contains Bar objects that are detached.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ArrayList DetachedCommandBars
		{
			get
			{
				if(commandBarManager == null)
					CreateCommandBarManager();
				if(commandBarManager != null)
					return commandBarManager.DetachedCommandBars;
				return null;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether or not to automatically load the persisted
		/// toolbar positions when the application is restarted.
		/// </summary>
		[Category("Persistance")]
		[Description("Specifies whether or not to automatically load the persisted toolbar positions when the application is restarted.")]
		[DefaultValue(true)]
		public virtual bool AutoLoadToolBarPositions
		{
			get
			{
				return autoLoadToolBarPositions;
			}
			set
			{
				if(autoLoadToolBarPositions != value)
				{
					autoLoadToolBarPositions = value;
					if(commandBarManager != null)
						commandBarManager.LoadCommandBarState_Changed();
				}
			}
		}

		/// <summary>
		/// Specifies whether or not to restore the user changes to the Form's Bars 
		/// when the application is restarted.
		/// </summary>
		[Category("Persistance")]
		[DefaultValue(true)]
		public virtual bool AutoPersistCustomization
		{
			get
			{
				return autoPersistCustomization;
			}
			set
			{
				if(autoPersistCustomization != value)
				{
					autoPersistCustomization = value;

                    // Clear previous app state for this mainframe if the designer 
					// setting is to not apply the settings
					if(!autoPersistCustomization && !DesignMode)
					{
						AppStateSerializer barStateSerializer = AppStateSerializer.GetInstance();
						barStateSerializer.SerializeObject(MainFrameBarManager.CustomizedBarSettingsLabel, null);
						barStateSerializer.SerializeObject(MainFrameBarManager.BarItemsVisibilityInBarLabel, null);
					}
				}
			}
		}

        /// <summary>
		/// Specifies whether or not to use partially hidden menus in the Forms parent 
		/// and child menu's.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(true)]
		public override bool UsePartialMenus
		{
			get
			{
				return partialMenusMode;
			}
			set
			{
				if(partialMenusMode != value)
				{
					if(!DesignMode)
						RecordCommon(null,null,null,UpdateType.UsePartialMenus, value);
					else
						partialMenusMode = value;
				}
			}
		}

		/// <summary>
		/// Gets a ArrayList containing the child menu managers of the parent managers form.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ArrayList ChildManagers
		{
			get
			{
				ArrayList childManagers = new ArrayList();

				foreach(ArrayList forms in formsByTypeName.Values)
				{
					if(forms[0] != Form)
					{
						BarManager mgr = GetManagerFrom(forms[0] as Form);
						if(mgr != null)
							childManagers.Add(mgr);
					}
				}

				return childManagers;
			}
		}

		/// <summary>
		/// Gets or sets the main menu's Bar.  This will create a MergedBar if you use the
		/// RegisterMdiChildTypes() method and the children have one or more Bars
		/// with main menus assigned to them.
		/// Say you have the following Forms with the BarStyle:
		/// ParentForm barstyle = mainmenu | standard
		/// childForm1  barstyle = mainmenu
		/// childForm2  barstyle = mainmenu | imageandtext
		/// Calling register ChildForm1 and Form2 will create a menu that includes
		/// the BarItems of both child Forms as well as the parent Form. 
		/// Note: A child that is registered with a main menu and has the
		/// BarStyle docked or standard or toolwindow, however, will display the
		/// menu items in a drop down palette not in the main menu bar.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Bar MainMenuBar
		{
			get
			{
				if(mainMenuBar != null)
					return mainMenuBar;

				foreach(Bar bar in Bars)
				{
					if((bar.BarStyle & BarStyle.MainMenu) > 0)
						return bar;
				}

				return null;
			}
		}

		[DocumentationExclude(), Browsable(false)]
		public event DockBarPaintEventHandler DrawDockBarBackground;

		[DocumentationExclude(), Browsable(false)]
		protected internal virtual bool OnDrawDockBarBackground(DockBarPaintEventArgs args)
		{
			if(DrawDockBarBackground != null)
			{
				DrawDockBarBackground(this, args);
				return true;
			}
			return false;
		}

		ArrayList GetLoadedFormsOfType(Type formType)
		{
			ArrayList forms = formsByTypeName[formType.FullName] as ArrayList;
			if(forms == null)
			{
				forms = new ArrayList();
				formsByTypeName[formType.FullName] = forms;
			}
			return forms;
		}

		Form GetDummyFormOfType(Type formType)
		{
			ArrayList forms = formsByTypeName[formType.FullName] as ArrayList;
			foreach(Form frm in forms)
			{
				if(frm.Text == "Dummy Form")
					return frm;
			}
			return null;
		}

		private void InitDummyForm(Form form)
		{
			ArrayList loadedForms = GetLoadedFormsOfType(form.GetType());
			loadedForms.Add(form);
			form.Text = "Dummy Form";
			BarManager barManager = GetManagerFrom(form);
			barManager.mainBarManager = this;
			form.Visible = false;

			foreach(BarItem barItem in barManager.Items)
				barItem.Enabled = false;
		}

		void DummyVisibleChanged(object sender, EventArgs e)
		{
			Form dummyForm = sender as Form;
			if(dummyForm.Visible)
				dummyForm.Visible = false;
		}

		Form GetFormFromType(Type formType)
		{
            ConstructorInfo	constr = formType.GetConstructor(
							BindingFlags.NonPublic|
							BindingFlags.Public|
							BindingFlags.Instance,
							null,
							System.Type.EmptyTypes,
							null);

			if (constr != null)
				return constr.Invoke(new object[0]) as Form;

			return null;
		}

		Form GetActiveFormOfType(Type formType)
		{
			ArrayList forms = formsByTypeName[formType.FullName] as ArrayList;
			if(forms.Count > 0)
				return forms[0] as Form;
			return null;
		}

		/// <overload>
		/// Determines whether a BarItem should be drawn as visible on Bars not in the customization mode.
		/// </overload>
		[DocumentationExclude()]
		public bool ShouldDrawVisible(BarItem item)
		{
			if(item.Manager == null)
				throw new ApplicationException("A BarItem that is not part of a BarManager is not allowed to be added to the Main-Menu or toolbar. Please add the BarItem to the BarManager's Items list, first.");
			
			if(Customizing)
				return true;

			if(item.Manager.Form == null || item.Manager.Form.Text == "Dummy Form")
				return false;

			return item.Visible;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		public override bool ProcessShortcut(Keys key)
		{
			if(base.ProcessShortcut(key))
				return true;

			return (key & Keys.Alt) > 0 && Form.ActiveForm == Form && commandBarManager.ProcessShortcut(key);
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		public override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// for processing shortcuts
			if (Customizing || (keyData & BarManager.ShortcutMask) == Keys.None)
				return false;
			
			foreach(ArrayList forms in formsByTypeName.Values)
			{
				Form currForm = forms[0] as Form;
				BarManager formBarManager = GetManagerFrom(currForm);
				if(formBarManager.ProcessShortcut(keyData))
					return true;
			}
			return false;
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		public virtual bool PreFilterMessage(ref Message m)
		{
			int msg = m.Msg;
	
			if(!DesignMode && cachedCustomizingState)
			{
				if((msg >= WM_KEYFIRST && msg <= WM_KEYLAST) ||(msg >= WM_MOUSEFIRST && msg <= WM_MOUSELAST))
				{
					Control ctrl = Control.FromHandle(m.HWnd);
					if(ctrl != null)
					{
						if(ctrl is MenuGrid || ctrl.FindForm() is IAmACustomizationForm || 
							((ctrl is BarControlInternal && !(ctrl is XPToolBar)) ||
							ctrl is CommandBarExt) ||
							ctrl.Parent is MenuGrid)
						{
						return false;
					}
					}
					return true;
				}
			}
			if(msg == WM_SYSKEYUP)
			{
				Keys key = (Keys) m.WParam.ToInt32();
				if(key == Keys.Menu || key == Keys.F10)
				{
					if(commandBarManager != null)
					{
						if(ignoreNextAltKeyUp)
							ignoreNextAltKeyUp = false;
						else if(!Customizing && Form.ActiveForm == Form)
							commandBarManager.StartKeyboardNavigationInMainMenu();
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		protected override void OnDetachForm()
		{
			base.OnDetachForm();
			Form.MdiChildActivate -=new EventHandler(MdiChildActivated
				);
			Form.Activated -=new EventHandler(FormActivated);
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		protected override void CreateCommandBarManager()
		{
			if(Form != null)
				commandBarManager = new CommandBarManager(Form, this);
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <remarks>
		///  DO NOT call this method from your code.
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void EndInit()
		{
			if(!DesignMode)
			{
				if(AutoPersistCustomization)
					LoadBarState();
				
				EnsureCenterScreen();
				AttachCommandBarsOfForm(Form, true, true);	
			}
		}

		void EnsureCenterScreen()
		{
			if(Form != null && Form.IsHandleCreated && Form.StartPosition == FormStartPosition.CenterScreen)
			{
				// for the desing mode load, for the menu's etc. to be loaded early, the form needs the handle early
				// if the form's start position is not CenterScreen and if is set to that position, we do the repositioning here
				Type t = typeof(Form);
				try
				{
					t.InvokeMember("CenterToScreen", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.NonPublic, null, Form, new object[0]);
				}
				catch{}
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		protected override void OnAttachForm()
		{
			base.OnAttachForm();
			Form.MdiChildActivate +=new EventHandler(MdiChildActivated
				);
			Form.Activated +=new EventHandler(FormActivated);
			
			BringFormToFront(Form);

			if(!DesignMode)
				MessageFilterEntryHelper.AddMessageFilter(this, false);
			else
				FormLoaded(null, EventArgs.Empty);
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		protected virtual void InitNewMenuCategory()
		{
			if(!DesignMode)
			{
				int catIndex = Categories.Add(SR.GetString("CustomMenu"));

				NewMenuItem item = new NewMenuItem();
				item.CategoryIndex = catIndex;	
				item.Text = SR.GetString("NewMenu");
				item.Manager = this;
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		public override void FormLoaded(object sender, EventArgs e)
		{
			if(Form == null)
				return;
			InitNewMenuCategory();
			base.FormLoaded(sender, e);
		}

		void FormActivated(object sender, EventArgs e)
		{
			if(Form == null)
				return;
				
			OnFormActivated(Form);
		}

		void MdiChildActivated(object sender, EventArgs e)
		{
			if(Form == null)
				return;
			
			if(Syncfusion.Windows.Forms.PopupManager.ActivePopupClient != null)
				Syncfusion.Windows.Forms.PopupManager.ActivePopupClient.HidePopup(PopupCloseType.ByMessageFilter);
			// use the latest active mdi child
			// so that the mainframe menu/toolbar retains the previous values
			LatestActiveMdiChild = Form.ActiveMdiChild;
		}

		/// <summary>
		/// Specifies the child forms of the MdiParent Form, which will
		/// dynamically add Bars and BarItems to the MdiParent's Bars.
		/// </summary>
		public void RegisterMdiChildTypes(Type[] formTypes)
		{
			if(!Form.IsMdiContainer)
				throw new ArgumentException("MdiChild Types can be registered only if the MainFrameBarManager's Form is an MdiParent.");

			Form[] forms = new Form[formTypes.Length];
			int i = -1;
			foreach(Type formType in formTypes)
			{
				++i;
				if(formsByTypeName[formType.FullName] == null)
				{
					if (!formType.IsSubclassOf(typeof(Form)))
						throw new ArgumentException("The registered Form Type has to be a subclass of type System.Windows.Form.");

					Form form = GetFormFromType(formType);
					forms[i] = form;
					if(form == null)
						throw new ArgumentException("Cannot find a default constructor in the form type: "  + formType.ToString());
					BarManager barManager = GetManagerFrom(form);
					if(barManager == null)
						throw new ArgumentException("Cannot find a public BarManager property in the form type: "  + formType.ToString());
					InitDummyForm(form);
				}
			}
			foreach(Form form in forms)
				UpdateUserChangesIn(form);
			if(!(MainMenuBar is MergedBar))
				InitMainMenuBar();
			foreach(Form form in forms)
				AttachCommandBarsOfForm(form, false, true);
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		protected virtual void InitMainMenuBar()
		{
			ArrayList mainMenus = new ArrayList();
			foreach(Bar bar in Bars)
			{
				if((bar.BarStyle & BarStyle.MainMenu) > 0)
				{
					mainMenus.Add(bar);
					break;
				}
			}
			
			if(Form.IsMdiContainer)
			{
				foreach(ArrayList forms in formsByTypeName.Values)
				{
					Form form = forms[0] as Form;
					if(form != Form)
					{
						BarManager manager = GetManagerFrom(form);
						foreach(Bar bar in manager.Bars)
						{
							if((bar.BarStyle & BarStyle.MainMenu) > 0)
							{
								mainMenus.Add(bar);
								break;
							}
						}
					}
				}

				if(mainMenus.Count > 0)
				{
					Bar[] mainMenuArray = new Bar[mainMenus.Count];
					for(int i = 0; i < mainMenus.Count; i++)
						mainMenuArray[i] = mainMenus[i] as Bar;
					mainMenuBar = new MergedBar(mainMenuArray, this);
	
					// when a bar becomes a merged bar, towork with the other mdi children
					// bars should be disconnected from each other
					// hence better to remove it from the Bars collection and later add
					// the merged bar to it's place
					// temporarily suspend events - remember we have to resume events!!
					int index = -1;
					// without a main menu bar of its own, the merged bar goes last
					int barToRemove = Bars.Count;
					Bars.SuspendEvents();
					foreach(Bar bar in Bars)
					{
						++index;
						if((bar.BarStyle & BarStyle.MainMenu) > 0)
						{
							barToRemove = index;
							// store for later retrieval if required
							replacedMainMenuBar = bar;
							// once removed the event wouldn't be called
							// still the index to remove from is available in the eventargs
							Bars.Remove(bar);
							break;
						}
					}
					Bars.Insert(barToRemove, mainMenuBar);
					Bars.ResumeEvents(false);
				}
			}
			else
			{
				if(mainMenus.Count > 0)
					mainMenuBar = mainMenus[0] as Bar;
			}
	
			if(mainMenuBar != null)
				commandBarManager.AttachMainMenuBar(mainMenuBar);
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		protected virtual void LoadBarState()
		{
			if(DesignMode || Application.ExecutablePath.IndexOf("devenv.exe") >= 0)
				return;

			try
			{
				AppStateSerializer appSerializer = AppStateSerializer.GetInstance();

				object dummy = null;
				if(AutoPersistCustomization)
				{
					dummy = appSerializer.DeserializeObject(MainFrameBarManager.CustomizedBarSettingsLabel);
					if (dummy != null)
						updateInfoList = dummy as ArrayList;
				}
				else
					updateInfoList = new ArrayList();

				if(AutoPersistCustomization)
				{
					dummy = appSerializer.DeserializeObject(MainFrameBarManager.BarItemsVisibilityInBarLabel);
					if (dummy != null)
						barItemVisibilityInBars = dummy as Hashtable;
				}
				else
					barItemVisibilityInBars = new Hashtable();
				
				if(commandBarManager != null)
					commandBarManager.InitUpdatesFromRegistry();
			}
			catch
			{
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		protected virtual void SaveBarState()
		{
			if(DesignMode)
				return;

			AppStateSerializer appSerializer = AppStateSerializer.GetInstance();

			if((EnableCustomizing || DesignMode) && AutoPersistCustomization)
			{
				appSerializer.SerializeObject(MainFrameBarManager.CustomizedBarSettingsLabel, updateInfoList);
				appSerializer.SerializeObject(MainFrameBarManager.BarItemsVisibilityInBarLabel, barItemVisibilityInBars);
			}

			if(commandBarManager != null)
				commandBarManager.PersistStateInRegistry();
		}

		/// <summary>
		/// Removes all most recently used menu BarItem records from the MenuManager.
		/// </summary>
		public void ResetRecentlyUsedItemsList()
		{
			for(int i = updateInfoList.Count - 1; i >= 0; i--)
			{
				if(((BarUpdateInfo)updateInfoList[i]).updateType == UpdateType.RecentlyUsedItemClicked)
					updateInfoList.RemoveAt(i);
			}
		}

		/// <summary>
		/// Resets the collection of BarItems in the MainFrameBarManager's BarItem collection.
		/// </summary>
		[DocumentationExclude()]
		public void ResetContainer(IBarItemContainer container)
		{
			if(!(container is Bar))
				return;

			Bar bar = container as Bar;
			BarID barID = new BarID(bar.BarName, bar.Manager.Form.GetType().FullName);
			for(int i = updateInfoList.Count - 1; i >= 0; i--)
			{
				BarUpdateInfo updateInfo = (BarUpdateInfo)updateInfoList[i];
				if(updateInfo.destination is BarID)
				{
					BarID destinationBarID = (BarID)updateInfo.destination;
					if(destinationBarID.containerName == barID.containerName && destinationBarID.formTypeName == barID.formTypeName)
						updateInfoList.RemoveAt(i);
				}
			}
			foreach(BarItem barItem in container.Items)
				ResetBarItem(barItem);
		}

		/// <summary>
		/// Resets the BarItem's records in the MainFrameBarManager's BarItem collection.
		/// </summary>
		public void ResetBarItem(BarItem barItem)
		{
			if(barItem is CustomParentMenuItem)
			{
				RemoveCustomParentMenu(barItem as CustomParentMenuItem);
				return;
			}
			BarItemID barItemID = new BarItemID(barItem.Text, barItem.CategoryIndex, barItem.Manager.Form.GetType().FullName);
			for(int i = updateInfoList.Count - 1; i >= 0; i--)
			{
				BarUpdateInfo updateInfo = (BarUpdateInfo)updateInfoList[i];
				if(updateInfo.updateType == UpdateType.ModifiedPaintStyle)
				{
					BarItemID destinationBarItemID = (BarItemID)updateInfo.destination;
					if(destinationBarItemID.categoryIndex == barItemID.categoryIndex && destinationBarItemID.barItemName == barItemID.barItemName && destinationBarItemID.formTypeName == barItemID.formTypeName)
						updateInfoList.RemoveAt(i);
				}
				else if(updateInfo.updateType == UpdateType.ModifiedText)
				{
					BarItemID sourceBarItemID = (BarItemID)updateInfo.destination;
					string changedText = (string)updateInfo.updateData;
					if(sourceBarItemID.categoryIndex == barItemID.categoryIndex && changedText == barItemID.barItemName && sourceBarItemID.formTypeName == barItemID.formTypeName)
					{
						updateInfoList.RemoveAt(i);
						barItemID.barItemName = sourceBarItemID.barItemName;
					}
				}
			}
		}

        /// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		public void RecordInsert(BarItem sourceItem, BarItem adjacentItem, IBarItemContainer destinationItem, bool beforeOrAfter)
		{
			UpdateType updateType = beforeOrAfter ? UpdateType.InsertBefore : UpdateType.InsertAfter;
			RecordCommon(sourceItem, adjacentItem, destinationItem, updateType, null);
		}

        /// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		public void RecordRemove(BarItem sourceItem, IBarItemContainer destinationItem)
		{
			RecordCommon(sourceItem, null, destinationItem, UpdateType.Remove, null);
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		public void RecordModifiedPaintStyle(BarItem sourceItem, PaintStyle newStyle)
		{
			RecordCommon(null, null, sourceItem, UpdateType.ModifiedPaintStyle, newStyle);
		}

        /// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		public void RecordModifiedCaption(BarItem sourceItem, string newCaption)
		{
			RecordCommon(null, null, sourceItem, UpdateType.ModifiedText, newCaption);
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		public void RecordModifiedGrouping(BarItem sourceItem, bool isGroupBeginner, IBarItemContainer parentItem)
		{
			RecordCommon(sourceItem, null, parentItem, UpdateType.ModifiedGrouping, isGroupBeginner);
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		public void RecordRecentlyUsedItemClicked(BarItem sourceItem)
		{
			RecordCommon(null, null, sourceItem, UpdateType.RecentlyUsedItemClicked, DateTime.Now);
		}

        /// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		public void RecordAddCustomParentMenu(string name, int catIndex)
		{
			RecordCommon(null,null,null,UpdateType.CustomParentItem, new BarItemID(name, catIndex, ""));
		}

        /// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		public void RemoveCustomParentMenu(CustomParentMenuItem item)
		{
			foreach(BarUpdateInfo info in updateInfoList)
			{
				if(info.updateType == UpdateType.CustomParentItem)
				{
					BarItemID id = (BarItemID) info.updateData;
					if(id.barItemName == item.Text && id.categoryIndex == item.CategoryIndex)
					{
						updateInfoList.Remove(info);
						break;
					}
				}
			}
            
			Items.Remove(item);
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		public void RecordAddCustomBar(string barName)
		{
			RecordCommon(null,null,null,UpdateType.CustomBarAdded, barName);
		}

	    /// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		public void RemoveCustomBar(Bar bar)
		{
			foreach(BarUpdateInfo info in updateInfoList)
			{
				if(info.updateType == UpdateType.CustomBarAdded)
				{
					string name = info.updateData as string;
					if(name == bar.BarName)
					{
						updateInfoList.Remove(info);
						break;
					}
				}
			}

			Bars.Remove(bar);
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		public bool IsBarUserDeletable(Bar bar)
		{
			foreach(BarUpdateInfo info in updateInfoList)
			{
				if(info.updateType == UpdateType.CustomBarAdded)
				{
					string name = info.updateData as string;
					if(name == bar.BarName)
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		protected virtual void RecordCommon(BarItem sourceItem, BarItem adjacentItem, object destinationItem, UpdateType updateType, object updateData)
		{
			OnBeforeRecording(sourceItem, adjacentItem, destinationItem, updateType, updateData);

			BarItemID sourceBarItemID = BarItemID.Empty;
			if(sourceItem != null)
				sourceBarItemID = new BarItemID(sourceItem.Text, sourceItem.CategoryIndex, sourceItem.Manager.Form.GetType().FullName);

			BarItemID adjacentBarItemID = BarItemID.Empty;
			if(adjacentItem != null && !(adjacentItem is StandAloneBarItem))
				adjacentBarItemID = new BarItemID(adjacentItem.Text, adjacentItem.CategoryIndex, adjacentItem.Manager.Form.GetType().FullName);

			object destination  = null;
			if(destinationItem is Bar)
			{
				Bar bar = destinationItem as Bar;
				BarID destinationBarID = new BarID(bar.BarName, bar.Manager.Form.GetType().FullName);
				destination = destinationBarID;
			}
			else if(destinationItem is BarItem)
			{
				BarItem item = destinationItem as BarItem;
				destination = new BarItemID(item.Text, item.CategoryIndex, item.Manager.Form.GetType().FullName);
			}
			StoreUpdateInfo(new BarUpdateInfo(sourceBarItemID, adjacentBarItemID, destination, updateType, updateData));
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		protected virtual void OnBeforeRecording(BarItem sourceItem, BarItem adjacentItem, object destinationItem, UpdateType updateType, object updateData)
		{
			if(updateType == UpdateType.UsePartialMenus || updateType == UpdateType.LargeIcons)
			{
				foreach(BarUpdateInfo info in updateInfoList)
				{
					if(info.updateType == updateType)
					{
						updateInfoList.Remove(info);
						break;
					}
				}
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		protected virtual void StoreUpdateInfo(BarUpdateInfo updateInfo)
		{
			if(updateInfo.updateType == UpdateType.RecentlyUsedItemClicked)
				updateInfoList.Insert(0, updateInfo);
			else
				updateInfoList.Add(updateInfo);

			foreach(ArrayList formBase in formsByTypeName.Values)
			{
				foreach(Form form in formBase)
				{
					BarManager manager = GetManagerFrom(form);
					bool keepUpdateInfo = true;
					UpdateUserChangeIn(manager, updateInfo, ref keepUpdateInfo);
				}
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		public virtual void OnFormClosed(Form form)
		{
			if(form == Form)
				SaveBarState();
			if(LatestActiveMdiChild == form )
				LatestActiveMdiChild = null;
			GetLoadedFormsOfType(form.GetType()).Remove(form);
			activatedForms.Remove(form);
		}

		void BringFormToFront(Form form)
		{
			ArrayList loadedForms = GetLoadedFormsOfType(form.GetType());
			loadedForms.Remove(form);
			loadedForms.Insert(0, form);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		public virtual void OnFormActivated(Form form)
		{
			bool neverUpdated = (activatedForms[form] == null);

			if(!form.Visible && !neverUpdated)
				return;

			if(mainMenuBar == null)
				InitMainMenuBar();

			BarManager barManager = GetManagerFrom(form);
			if(barManager != null)
			{
				activatedForms[form] = 1;
				BringFormToFront(form);

				if(neverUpdated)
					UpdateUserChangesIn(form);

				if(form != Form || neverUpdated)
					UpdateBars();

				if(form != Form || Form.ActiveMdiChild == null)
					UpdateMainMenuBar(form);

				AttachCommandBarsOfForm(form, true, false);
				if(mainMenuBar != null)
					commandBarManager.RedrawBar(mainMenuBar);
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		public virtual void OnFormDeactivated(Form form)
		{
			if(Form != form)
			{
				BarManager barManager = GetManagerFrom(form);
				if(barManager != null)
				{
					ArrayList loadedForms = GetLoadedFormsOfType(form.GetType());
					Form dummyForm = GetDummyFormOfType(form.GetType());
					loadedForms.Remove(dummyForm);
					loadedForms.Insert(0, dummyForm);

					UpdateBars();
					UpdateMainMenuBar(Form);
					commandBarManager.HideBars(barManager, false);
					AttachCommandBarsOfForm(dummyForm, false, false);
				}
			}
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		protected internal override void OnBeginCustomization(EventArgs args)
		{
			cachedCustomizingState = true;
			if(!DesignMode)
				mainWndSubclass.AssignHandleCustom(Form.Handle);
			base.OnBeginCustomization (args);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		protected internal override void OnCustomizationDone(EventArgs args)
		{ 
			cachedCustomizingState = false;
			if(!DesignMode)
				mainWndSubclass.ReleaseHandleCustom(); 
			base.OnCustomizationDone (args);
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		protected virtual void RefreshContainer(IBarItemContainer container)
		{
			for(int i = 0; i < container.Items.Count; i++)
			{
				BarItem item = container.Items[i];
				if(item.Manager == null)
					throw new NullReferenceException("A BarItem that is not part of a BarManager is found in the menus or toolbars. Make sure to add the BarItem to a BarManager before adding it to the menus or toolbars.");
				if(!(item is StandAloneBarItem) && item.Manager.Form != null)
				{
					Form activeForm = GetActiveFormOfType(item.Manager.Form.GetType());
					if(item.Manager.Form != activeForm)
					{
						BarItemID itemID = new BarItemID(item.Text, item.CategoryIndex, item.Manager.Form.GetType().FullName);
						BarItem newItem = GetManagerFrom(activeForm).GetBarItemFromBarItemID(itemID);

						helper.ParentItem = container;
						BarItem previousBarItem = container.Items[i];
						bool previousBarGroupStart = container.IsGroupBeginning(previousBarItem);
						if(previousBarGroupStart)
							container.RemoveGroupAt(previousBarItem);

						container.Items[i] = newItem;
                        
						if(previousBarGroupStart)
							container.BeginGroupAt(newItem);
					}
				}
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		protected virtual void UpdateMainMenuBar(Form activeForm)
		{
			if(mainMenuBar != null)
			{
				BarManager activeManager = GetManagerFrom(activeForm);
				foreach(BarItem item in mainMenuBar.Items)
				{
					if(item is MergedParentBarItem)
						UpdateMergedItems(item as MergedParentBarItem, activeManager);
				}
			}
		}

		void UpdateMergedItems(MergedParentBarItem mergedItem, BarManager activeManager)
		{
			mergedItem.ActiveManagerChanged(activeManager);
			foreach(BarItem item in mergedItem.Items)
			{
				if(item is MergedParentBarItem)
					UpdateMergedItems(item as MergedParentBarItem, activeManager);
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		protected virtual void UpdateBars()
		{
			foreach(object formBases in formsByTypeName.Values)
			{
				ArrayList formBase = formBases as ArrayList;
				if(formBase != null)
				{
					Form activeForm = formBase[0] as Form;
					BarManager barManager = GetManagerFrom(activeForm);
					if(barManager != null && barManager.Bars != null)
					{
						foreach(Bar bar in barManager.Bars)
							RefreshContainer(bar);
						for(int i = 0; i < barManager.Items.Count; i++)
						{
							BarItem item = barManager.Items[i];
							if(item is ParentBarItem || item is MergedParentBarItem)
							{
								ParentBarItem parentBarItem = item as ParentBarItem;
								RefreshContainer(parentBarItem);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		protected virtual void AddCustomBar(BarUpdateInfo updateInfo)
		{
			string name = (string)updateInfo.updateData;
			Bar bar = new Bar(this, name);
			Bars.Add(bar);
		}

	    /// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		protected virtual void UpdateUserChangeIn(BarManager manager, BarUpdateInfo updateInfo, ref bool keepUpdateInfo)
		{
			if(updateInfo.updateType == UpdateType.CustomBarAdded)
			{
				if(manager == this)
					AddCustomBar(updateInfo);
				return;
			}
			else if(updateInfo.updateType == UpdateType.CustomParentItem)
			{
				if(manager == this)
				{
					BarItemID id = (BarItemID)updateInfo.updateData;
					CustomParentMenuItem item = new CustomParentMenuItem();
					item.Text = id.barItemName;
					item.CategoryIndex= id.categoryIndex;
					item.Manager = this;
				}
				return;
			}
			else if(updateInfo.updateType == UpdateType.UsePartialMenus)
			{
				if(manager == this)
					this.partialMenusMode = (bool)updateInfo.updateData;
				return;
			}
			else if(updateInfo.updateType == UpdateType.LargeIcons)
			{
				if(manager == this)
				{
					bool oldValue = largeIcs;
					largeIcs = (bool)updateInfo.updateData;
					OnPropertyChanged(new SyncfusionPropertyChangedEventArgs(PropertyChangeEffect.ForceRepaint,"LargeIcons", oldValue, largeIcs));
				}
				return;
			}
                                           
			BarItem sourceItem = manager.GetBarItemFromBarItemID(updateInfo.source);
			if(sourceItem == null)
				sourceItem = SearchBarItem(updateInfo.source);

			BarItem adjacentItem = manager.GetBarItemFromBarItemID(updateInfo.adjacentItem);
			if(adjacentItem == null)
				adjacentItem = SearchBarItem(updateInfo.adjacentItem);

			IBarItemContainer destination  = null;
			BarItem destinationBarItem  = null;
			if(updateInfo.destination is BarID)
			{
				Bar bar = manager.GetBarFromBarID((BarID)updateInfo.destination);
				destination = bar;
			}
			else if(updateInfo.destination is BarItemID)
			{
				BarItem item = manager.GetBarItemFromBarItemID((BarItemID)updateInfo.destination);
				destination = item as ParentBarItem;
				if(destination == null || IsUpdateTypeForItemProperty(updateInfo.updateType))
				{
					destinationBarItem = item;
					destination = null;
				}
			}
			if(destination != null)
				manager.UpdateContainer(destination, sourceItem, adjacentItem, updateInfo.updateType, updateInfo.updateData, ref keepUpdateInfo);
			else if(destinationBarItem != null)
				manager.UpdateItem(destinationBarItem, updateInfo.updateType, updateInfo.updateData, ref keepUpdateInfo);
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		protected virtual void UpdateUserChangesIn(Form form)
		{
			if(!EnableCustomizing && !DesignMode)
				return;

            try
			{
				BarManager manager = GetManagerFrom(form);
				
				bool keepUpdateInfo = true;
				int count = updateInfoList.Count;

				for(int i = 0; i < count; i++)
				{
					BarUpdateInfo updateInfo  = (BarUpdateInfo)updateInfoList[i];
					keepUpdateInfo = true;
					UpdateUserChangeIn(manager, updateInfo, ref keepUpdateInfo);
					if(!keepUpdateInfo)
					{
						updateInfoList.RemoveAt(i);
						count--;
						i--;
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[DocumentationExclude()]
		protected BarItem SearchBarItem(BarItemID barItemID)
		{
			if(barItemID.barItemName == String.Empty)
				return null;
			BarItem item = null;
			foreach(ArrayList formBases in formsByTypeName.Values)
			{
				Form form = formBases[0] as Form;
				BarManager barManager = GetManagerFrom(form);
				item = barManager.GetBarItemFromBarItemID(barItemID);
				if(item != null)
					break;
			}
			return item;
		}
		
	}

}
