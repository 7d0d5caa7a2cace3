using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using Syncfusion.Runtime.Serialization;
using Syncfusion.Runtime.InteropServices;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Syncfusion.Documentation;

namespace Syncfusion.Windows.Forms.Tools
{
	[DesignerAttribute( "Syncfusion.Windows.Forms.Tools.Design.DockingManagerDesigner, Syncfusion.Tools.Design, Version=1.0.2.4, Culture=neutral, PublicKeyToken=3d67ed1f87d44c89", typeof(IDesigner) )]
	[DesignerSerializer("Syncfusion.Windows.Forms.Tools.Design.DockingManagerCDS, Syncfusion.Tools.Design, Version=1.0.2.4, Culture=neutral, PublicKeyToken=3d67ed1f87d44c89", typeof(System.ComponentModel.Design.Serialization.CodeDomSerializer))]
	[ToolboxBitmap(typeof(DockingManager), "ToolboxIcons.docking.ico")]
	[ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow)]
	[LicenseProvider("Syncfusion.Licensing.FusionLicenseProvider, _FusionLic, Version=1.0.0.0, Culture=neutral, PublicKeyToken=632609b4d040f6b4")]
	[ProvideProperty("EnableDocking", typeof(Control))]
	public class DockingManager : Component, IExtenderProvider, ISupportInitialize, IDockingManagerDesignerInvoke
	{
		#region DockManager Public Events

		/// <summary>
		/// Occurs when the ImageList is changed.
		/// </summary>
		[Category("Property Changed")]
		[Description("Occurs when the ImageList is changed.")]
		public event EventHandler ImageListChanged;

		/// <summary>
		/// Occurs when a docking window is dragged over a potential dock target.
		/// </summary>
		[Category("Behavior")]
		[Description("Occurs when a docking window is dragged over a potential dock target.")]
		public event DockAllowEventHandler DockAllow;

		/// <summary>
		/// Occurs just before a dock operation.
		/// </summary>
		[Category("Dock State")]
		[Description("Occurs just before a dock operation.")]
		public event DockStateChangeEventHandler DockStateChanging;

		/// <summary>
		/// Occurs immediately after a dock operation.
		/// </summary>
		[Category("Dock State")]
		[Description("Occurs immediately after a dock operation.")]
		public event DockStateChangeEventHandler DockStateChanged;

		/// <summary>
		/// Occurs after a control's DockVisibility state has changed.
		/// </summary>
		[Category("Dock State")]
		[Description("Occurs after a control's DockVisibility state has changed.")]
		public event DockVisibilityChangedEventHandler DockVisibilityChanged;

		/// <summary>
		/// Occurs when a dockable control gets activated.
		/// </summary>
		[Category("Dock State")]
		[Description("Occurs when a dockable control gets activated.")]
		public event DockActivationChangedEventHandler DockControlActivated;

		/// <summary>
		/// Occurs when a dockable control gets deactivated.
		/// </summary>
		[Category("Dock State")]
		[Description("Occurs when a dockable control gets deactivated.")]
		public event DockActivationChangedEventHandler DockControlDeactivated;

		/// <summary>
		/// Occurs when the right mouse button is clicked over a docking window caption.
		/// </summary>
		[Category("Behavior")]
		[Description("Occurs when the right mouse button is clicked over a docking window caption.")]
		public event DockContextMenuEventHandler DockContextMenu;

		/// <summary>
		/// Occurs just before a new dock state is loaded.
		/// </summary>
		[Category("Dock State")]
		[Description("Occurs just before a new dock state is loaded.")]
		public event EventHandler NewDockStateBeginLoad;

		/// <summary>
		/// Occurs immediately after a new dock state has been loaded.
		/// </summary>
		[Category("Dock State")]
		[Description("Occurs immediately after a new dock state has been loaded.")]
		public event EventHandler NewDockStateEndLoad;

		#endregion

		#region DockManager Protected Variables

		/// <summary>
		/// Holds the key for persisting the DockState.
		/// </summary>
		[DocumentationExclude]
		protected const string strPersistKey = "DockStateInfo";
		/// <summary>
		/// A reference to the <see cref="ManagerMessageFilter"/> object.
		/// </summary>
		protected ManagerMessageFilter mfDockingManager = null;

		/// <summary>
		/// Holds the <see cref="DockHostController"/> that is last in focus.
		/// </summary>
		protected DockHostController dhcInFocus = null;

		/// <summary>
		/// Holds the control that is last active.
		/// </summary>
		protected Control ctrlLastActive = null;

		/// <summary>
		/// Determines the <see cref="AHTabControl"/> that currently is "in view".
		/// </summary>
		protected AHTabControl ahInViewTab = null;

		/// <summary>
		/// An <see cref="ArrayList"/> containing a list of all the registered
		/// controllers. This is used to transalte docking/undocking commands.
		/// </summary>
		protected internal ArrayList alControllers = new ArrayList();

		/// <summary>
		/// An <see cref="ArrayList"/> containing a list of all the registered
		/// <see cref="FloatingFormController"/> objects.
		/// </summary>
		protected internal ArrayList alFFControllers = new ArrayList();

		/// <summary>
		/// Enables/Disables the autohide feature.
		/// </summary>
		protected bool bAutoHideEnabled = true;

		/// <summary>
		/// Enables/Disables the close button in docking windows.
		/// </summary>
		protected bool bCloseEnabled = true;

		/// <summary>
		/// Controls whether a border is drawn around the host form's 
		/// client rect.
		/// </summary>
		protected bool bFormClientBorder = true;

		/// <summary>
		/// Enables/disables docking and floating persistence. If set, the restore will occur
		/// when the host form is loaded followed by a save when the form is closed.
		/// </summary>
		protected bool bPersistState = false;

		/// <summary>
		/// Setting this to true will display a context menu when the right
		/// mouse button is clicked over a docking window caption.
		/// </summary>
		protected bool bEnableContextMenu = false;

		/// <summary>
		/// Contains a list of mappings between controls enabled for docking and
		/// the image index associated with their captions.
		/// </summary>
		protected Hashtable htIcon = new Hashtable();

		/// <summary>
		/// Contains a list of mappings between controls enabled for docking and
		/// the text associated with their captions.
		/// </summary>
		protected Hashtable htText = new Hashtable();

		/// <summary>
		/// Contains a list of mappings between controls enabled for docking and 
		/// a boolean state indicating whether the control is employing to "float-only" mode.
		/// </summary>
		protected Hashtable htFloatOnly = new Hashtable();

		/// <summary>
		/// Contains a list of mappings between controls enabled for docking and a boolean
		/// state indicating whether the control is in autohide mode on load.
		/// </summary>
		protected Hashtable htAHOnLoad = new Hashtable();

		/// <summary>
		/// Contains a list of mappings between controls enabled for docking and a boolean
		/// state indicating whether the control is hidden on load.
		/// </summary>
		protected Hashtable htHiddenOnLoad = new Hashtable();

		/// <summary>
		/// List of inherited control, i.e not to be removed from the host's control list.
		/// </summary>
		protected ArrayList alInheritedControls = new ArrayList();

		/// <summary>
		/// Maintains the DockState stream if one has been set by the visual designer.
		/// </summary>
		protected MemoryStream stmLayout = new MemoryStream();

		/// <summary>
		/// Controls the visibility sequence during layout load.
		/// </summary>
		protected internal bool bLoadVisibility = true;

		/// <summary>
		/// This holds the list of all controls docking is enabled.
		/// </summary>
		protected ArrayList alEnableDocking = new ArrayList();

		/// <summary>
		/// True, if the DockingManager is in BeginInit/EndInit cycle.
		/// </summary>
		protected bool bInBeginEndInit = false;
		
		/// <summary>
		/// True, if the events should not be fired.
		/// </summary>
		protected bool bHoldEvents = false;

		/// <summary>
		/// The imagelist associated with the <see cref="DockingManager"/>.
		/// </summary>
		protected ImageList ilDockTabs;

		/// <summary>
		/// The <see cref="DragFBProvider"/> instance associated with the <see cref="DockingManager"/>.
		/// </summary>
		protected DragFBProvider dragFBProvider;

		/// <summary>
		/// <see cref="MainFormController"/> reference.
		/// </summary>
		protected internal MainFormController dcHostForm;
		#endregion

		/// <summary>
		/// Static constructor.
		/// </summary>
		static DockingManager()
		{
			AppStateSerializer.SetBindingInfo("Syncfusion.Tools", typeof(DockingManager).Assembly);

			if (Type.GetType("Syncfusion.Windows.Forms.Tools.Design.DockingManagerDesigner") == null)
				DesignTimeHelpers.LoadDesignerAssembly();

			if (Type.GetType("Syncfusion.Licensing.FusionLicenseProvider") == null)
				DesignTimeHelpers.LoadLicenseAssembly();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DockingManager"/> class.
		/// </summary>
		public DockingManager()
		{
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				LicenseManager.Validate(typeof(ToolsComp));

			dragFBProvider = new DragFBProvider(this);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DockingManager"/> class and adds it to the given container.
		/// </summary>
		/// <param name="container">The container that will hold the component.</param>
		public DockingManager(IContainer container)
		{
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				LicenseManager.Validate(typeof(ToolsComp));

			container.Add(this);
			dragFBProvider = new DragFBProvider(this);
		}

		#region DockManager Public Properties

		/// <summary>
		/// Determines the <see cref="DockHostController"/> that is currently in focus.
		/// </summary>
		protected internal DockHostController DHCInFocus
		{
			get
			{
				return dhcInFocus;
			}
			set
			{
				if (dhcInFocus != value)
				{
					DockHostController dhc = dhcInFocus;

					if (dhcInFocus != null && value != null) 
					{
						// Label with title of window in focus will be in bold font.
						DockHost dh = dhcInFocus.HostControl as DockHost;
						dh.Invalidate(dh.TitleBar.CaptionRect);
					}

					dhcInFocus = value;

					// Remember the last active control
					if (dhcInFocus != null && dhcInFocus.HostControl.Controls.Count > 0) 
					{
						Control c = dhcInFocus.HostControl.Controls[0];
						if (c != ctrlLastActive)
						{
							ctrlLastActive = c;
						}
					}

					if (!bHoldEvents)
					{
						if(dhc != null)
						{
							if(dhc.HostControl.Controls.Count > 0)
								OnDockControlDeactivated(new DockActivationChangedEventArgs(dhc.HostControl.Controls[0]));
						}

						if(dhcInFocus != null)
						{
							if (dhcInFocus.HostControl.Controls.Count > 0)
								OnDockControlActivated(new DockActivationChangedEventArgs(dhcInFocus.HostControl.Controls[0]));
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Determines the <see cref="AHTabControl"/> that is currently "in view".
		/// </summary>
		protected internal AHTabControl AHInViewTab
		{
			get
			{
				return ahInViewTab;
			}
			set
			{
				if(ahInViewTab != value)
				{
					if (value != null && ahInViewTab != null) 
					{
						ahInViewTab.HideController(null, false);
					}

					ahInViewTab = value;
				}
			}
		}

		/// <summary>
		/// Gets and sets a stream containing the dockstate configured by the designers.
		/// </summary>
		[DocumentationExclude]
		[Browsable(false)]
		[DefaultValue(null)]
		[Description("The stream containing the dockstate data set by the visual designer.")]
		public MemoryStream DockLayoutStream
		{
			get
			{
				return stmLayout;
			}
			set
			{
				stmLayout = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the application's docking windows state should
		/// be persisted.
		/// </summary>
		[DefaultValue(false)]
		[Description("Gets or sets a value indicating whether the application's docking windows state should be persisted.")]
		public bool PersistState
		{
			get
			{
				return bPersistState;
			}
			set
			{
				bPersistState = value;
			}
		}

		/// <summary>
		/// The key to persist the dock state in the <see cref="AppStateSerializer"/>.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		protected virtual string PersistKey
		{
			get
			{
				return HostForm.GetType().ToString() + strPersistKey;
			}
		}

		/// <summary>
		/// Gets or sets the form that will host the <see cref="DockingManager"/>.
		/// </summary>
		[Browsable(false)]
		[Description("Gets or sets the form that will host the DockingManager.")]
		public Form HostForm
		{
			get
			{
				if (dcHostForm == null)
					return null;

				return dcHostForm.HostControl as Form;
			}
			set
			{

				if (dcHostForm == null || (dcHostForm != null && dcHostForm.HostControl != value))
				{
					InitializeDocking(value);
				}

				if (!DesignMode)
				{
					value.Load += new EventHandler(HostForm_Load);
					value.Closing += new CancelEventHandler(HostForm_Closing);
					value.SystemColorsChanged +=new EventHandler(HostForm_SystemColorsChanged);
				}
			}
		}

		/// <summary>
		/// Represents the <see cref="DragFBProvider"/> instance.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		[DocumentationExclude]
		protected internal DragFBProvider DragProvider
		{
			get
			{
				return dragFBProvider;
			}
		}

		/// <summary>
		/// The imagelist associated with the <see cref="DockingManager"/>.
		/// This is used to display the icons in docking window captions.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(null)]
		[Description("The imagelist associated with the DockingManager.")]
		public ImageList ImageList
		{
			get
			{
				return ilDockTabs;
			}
			set
			{
				ilDockTabs = value;
				OnImageListChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the autohide feature is enabled.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(true)]
		[Description("Gets or sets a value indicating whether the autohide feature is enabled.")]
		public bool AutoHideEnabled
		{
			get
			{
				return bAutoHideEnabled;
			}
			set
			{
				if(bAutoHideEnabled != value)
				{
					if(!DesignMode)
					{
						if (bAutoHideEnabled && !value)
						{
							Array ctl = alControllers.ToArray(typeof(DockControllerBase));
							foreach(DockControllerBase ctlr in ctl)
							{
								if (ctlr is DockHostController)
								{
									DockHostController dhc = ctlr as DockHostController;
									if (dhc.AutoHideMode)
										dhc.ToggleAutoHideMode();
								}
							}
						}
					}
					else
						htAHOnLoad.Clear();

					bAutoHideEnabled = value;

					foreach(DockControllerBase dcb in alControllers)
					{
						if (dcb is DockHostController && !dcb.Floating)
						{
							DockHost dh = dcb.HostControl as DockHost;
							dh.Invalidate(dh.TitleBar.CaptionRect);
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the close button is present in docking windows.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(true)]
		[Description("Gets or sets a value indicating whether the close button is present in docking windows.")]
		public bool CloseEnabled
		{
			get
			{
				return bCloseEnabled;
			}
			set
			{
				if(bCloseEnabled != value)
				{
					bCloseEnabled = value;
					foreach(DockControllerBase dcb in alControllers)
					{
						if(dcb is DockHostController)
						{
							DockHost dh = (DockHost)dcb.HostControl;
							dh.Invalidate(dh.TitleBar.CaptionRect);
						}
						else if(dcb is FloatingFormController)
						{
							FloatingForm ff = (FloatingForm)dcb.HostControl;
							if(!bCloseEnabled)
							{
								if(ff.ControlBox)
									ff.ControlBox = false;
							}
							else
							{
								if(!ff.ControlBox)
									ff.ControlBox = true;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether a context menu is displayed.
		/// </summary>
		[DefaultValue(false)]
		[Category("Behavior")]
		[Description("Gets or sets a value indicating whether a context menu is displayed.")]
		public bool EnableContextMenu
		{
			get
			{
				return bEnableContextMenu;
			}
			set
			{
				bEnableContextMenu = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether a border is drawn around the 
		/// host form's client rectangle.
		/// </summary>
		[DefaultValue(true)]
		[Category("Appearance")]
		[Description("Gets or sets a value indicating whether a border is drawn around the host form's client rectangle.")]
		public bool HostFormClientBorder
		{
			get
			{
				return bFormClientBorder;
			}
			set
			{
				if(bFormClientBorder != value)
				{
					bFormClientBorder = value;
					if(HostForm != null)
						HostForm.Invalidate();
				}
			}
		}

		/// <summary>
		/// Returns an enumerator that can iterate through the list of dockable controls.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Returns an enumerator that can iterate through the list of dockable controls.")]
		public IEnumerator Controls
		{
			get
			{
				return alEnableDocking.GetEnumerator();
			}
		}

		/// <summary>
		/// Returns the last active docking window.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Returns the last active docking window.")]
		public Control ActiveControl
		{
			get
			{
				return this.ctrlLastActive;
			}
		}

		#endregion

		#region DockManager Public Methods

		// Has to wrap the protected DesignMode to get around the security issue - ASP.NET
		// Since the internal methods of this Object are invoked by the designer, hidden from the public.
		internal bool DesignMode
		{
			get
			{
				return base.DesignMode;
			}
		}

		internal void UpdateDesigner()
		{
			bool bDesignMode = true;

			Trace.Assert(this.DesignMode == bDesignMode);
			
			if(stmLayout != null)
			{
				stmLayout.Seek(0, System.IO.SeekOrigin.Begin);
				SaveToStream(stmLayout);

				IDesignerHost idh = GetService(typeof(IDesignerHost)) as IDesignerHost; 

				System.ComponentModel.Design.IDesigner id = idh.GetDesigner(this);
				if (id != null)
				{
					// It is critical to raise the component change event on the designer
					// here, since the code dom does not do it.
					IDockingManagerDesignerComponentInvoke inv = id as IDockingManagerDesignerComponentInvoke;
					Trace.Assert(inv != null);
					inv.RaiseComponentChanged();
				}
			}
		}

		internal object GetPrimarySelection()
		{
			bool bDesignMode = true;

			Trace.Assert(this.DesignMode == bDesignMode);

			ISelectionService iss = GetService(typeof(ISelectionService)) as ISelectionService;
			return iss.PrimarySelection;
		}

		internal void SetSelectedComponents(System.Collections.ICollection clln, SelectionTypes seltype)
		{
			bool bDesignMode = true;

			Trace.Assert(this.DesignMode == bDesignMode);

			ISelectionService iss = GetService(typeof(ISelectionService)) as ISelectionService;
			iss.SetSelectedComponents(clln, seltype);
		}

		internal object GetServiceFromMgr(Type service)
		{
			bool bDesignMode = true;
			Trace.Assert(this.DesignMode == bDesignMode);

			return GetService(service);
		}

		internal void AddController(DockControllerBase dc)
		{
			if(!alControllers.Contains(dc))
				alControllers.Add(dc);
		}

		internal void RemoveController(DockControllerBase dc)
		{
			try
			{
				if(alControllers.Contains(dc))
					alControllers.Remove(dc);
			}
			catch(ArgumentException ae)
			{
				Trace.Write(ae.Message);
			}
		}

		internal void AddFFController(FloatingFormController ffc)
		{
			if(!alFFControllers.Contains(ffc))
			{
				alFFControllers.Add(ffc);
				alControllers.Add(ffc);

				if (DesignMode)
				{
					IDesigner id = (GetService(typeof(IDesignerHost)) as IDesignerHost).GetDesigner(this);
					if (id != null)
					{
						IDockingManagerDesignerComponentInvoke inv = id as IDockingManagerDesignerComponentInvoke;
						Trace.Assert(inv != null);
						inv.UpdateFFHookStatus();
					}
				}
			}
		}
		
		internal void RemoveFFController(FloatingFormController ffc)
		{
			try
			{
				if(alFFControllers.Contains(ffc))
				{
					alFFControllers.Remove(ffc);
					alControllers.Remove(ffc);

					if (DesignMode)
					{
						IDesigner id = (GetService(typeof(IDesignerHost)) as IDesignerHost).GetDesigner(this);
						if (id != null)
						{
							IDockingManagerDesignerComponentInvoke inv = id as IDockingManagerDesignerComponentInvoke;
							Trace.Assert(inv != null);
							inv.UpdateFFHookStatus();
						}
					}
				}
			}
			catch(ArgumentException ae)
			{
				Trace.Write(ae.Message);
			}
		}

		internal DockControllerBase GetDockController(Point pt)
		{
			IntPtr h = NativeMethods.WindowFromPoint(pt.X, pt.Y);
			Control c = Control.FromHandle(h);

			if (c == null)
				return null;
				
			ContainerControl cc = c.GetContainerControl() as ContainerControl;

			if (cc == null)
				return null;

			Form f = cc.ParentForm;

			// To check if we are dealing with a inheritable form.
			if (f == null)
				f = cc as Form;

			if (f == null)
				return null;
			
			foreach(DockControllerBase dc in alControllers)
			{
				// Only visible controllers must be considered.
				if (dc.HostControl.Visible == true)
				{
					ContainerControl hc = dc.HostControl.GetContainerControl() as ContainerControl;
					Form hcf = hc.ParentForm;

					// To check if we are dealing with a inheritable form.
					if (hcf == null)
						hcf = hc as Form;
					
					Trace.Assert(hcf != null, "Invalid Cast.\n");

					if (hcf == f && dc.IsTargetController(pt))
					{
						// Look for child controllers
						DockControllerBase dcb = RecurseChildController(dc, pt);
						return dcb == null? dc : dcb;
					}
				}
			}

			return null;
		}
		/// <summary>
		/// Recursively checks for child controllers that could be docked directly.
		/// </summary>
		/// <param name="dc">Target controller.</param>
		/// <param name="pt">Screen coordinates of the window at the point.</param>
		/// <returns>The innermost target controller under the point, or null.</returns>
		[DocumentationExclude]
		protected DockControllerBase RecurseChildController(DockControllerBase dc, Point pt)
		{
			if (dc == null)
				return null;

			// 1. Start at the mainform controller, which has no child
			// 2. Find other controllers (with no child) under the cursor
			if(dc.ChildCount <= 0)
			{
				if (dc.IsTargetController(pt))
				{
					return dc;
				}
			}
			else
			{
				if (dc.IsTargetController(pt))
				{
					for(int i = 0; i < dc.ChildCount; i++)
					{
						DockControllerBase ctlr = RecurseChildController(dc.GetChildAt(i), pt);
						if(ctlr != null)
							return ctlr;
					}
				}
			}

			return null;
		}

		internal DockControllerBase GetDockController(ContainerControl ctrl)
		{
			foreach(DockControllerBase dc in alControllers)
			{
				if (dc.IsTargetController(ctrl))
					return dc;
			}

			return null;
		}

		[DocumentationExclude]
		protected internal DockHostController GetDockHostController(Control ctrl)
		{
			foreach(DockControllerBase dc in alControllers)
			{
				if(dc is DockHostController)
				{
					DockHostController dhc = dc as DockHostController;
					if((dhc.HostControl.Controls.Count > 0 && dhc.HostControl.Controls[0].Equals(ctrl)) || dhc.ctrlReference == ctrl)
						return dhc;
				}
			}

			return null;
		}

		internal void ApplyDHCInitialSettings()
		{
			foreach(DockControllerBase dc in alControllers)
			{
				if(dc is DockHostController)
				{
					DockHostController dhc = dc as DockHostController;
					Control ctrl = dhc.HostControl.Controls[0];
					if(htText.Contains(ctrl))
						SetDockLabel(ctrl, (string)htText[ctrl]);
					if(htIcon.Contains(ctrl))
						SetDockIcon(ctrl, (int)htIcon[ctrl]);
				}
			}
		}

		internal void ApplyDHCAHSettings()
		{
			if (!bAutoHideEnabled)
				return;

			foreach(Control ctrl in htAHOnLoad.Keys)
			{
				if((bool)htAHOnLoad[ctrl])
				{
					DockHostController dhc = GetDockHostController(ctrl);
					Trace.Assert(dhc != null);

					if(!dhc.AutoHideMode && !dhc.Floating)
					{
						dhc.AutoHideMode = true;
						AHTabControl aht = dcHostForm.GetAHTabControl(dhc.DINew.dStyle);
						aht.HideController(dhc, false);
					}
				}
			}
		}

		[DocumentationExclude]
		protected void ApplyDHCFloatOnlySettings()
		{
			foreach(Control ctrl in htFloatOnly.Keys)
			{
				if((bool)htFloatOnly[ctrl])
				{
					DockHostController dhc = GetDockHostController(ctrl);
					Trace.Assert(dhc != null);
					dhc.FloatOnly = true;
				}
			}
		}

		internal void ApplyDHCHiddenOnLoadSettings()
		{
			foreach(Control ctrl in htHiddenOnLoad.Keys)
			{
				if((bool)htHiddenOnLoad[ctrl])
				{
					DockHostController dhc = GetDockHostController(ctrl);
					Trace.Assert(dhc != null);
					dhc.DockVisibility = false;
				}
			}
		}

		public virtual void DockControl(Control ctrl, Control parent, DockingStyle dockstyle, int nsize)
		{
			if(parent is Form)
			{
				if(parent != this.HostForm)
				{
					Trace.Assert(false, "Parent form has not been enabled for docking.\n");
					return;
				}

				Trace.Assert(dockstyle != DockingStyle.Tabbed, "Tabbed style is not supported for mainform docking.\n");

				InternalDockControl(ctrl, dcHostForm, dockstyle, nsize);
				return;
			}

			DockHostController pdhc = this.GetDockHostController(parent);
			if(pdhc == null)
			{
				Trace.Assert(false, "Parent control has not been enabled for docking.\n");
				return;
			}

			InternalDockControl(ctrl, pdhc, dockstyle, nsize);
		}
	

		[DocumentationExclude]
		protected virtual void InternalDockControl(Control ctrl, DockControllerBase dcbparent, DockingStyle dockstyle, int nsize)
		{
			DockHostController dhc = GetDockHostController(ctrl);
			// If the control has not been enabled for docking - enable it in accordance to the parameters given.
			if(dhc == null)
			{
				DockHost dh = new DockHost(this, ctrl);
				dhc = dh.InternalController as DockHostController;
				InitializeDHCNew(dhc, dcbparent, dockstyle, nsize);

				dhc.DINew.dController.InvokeDocking(dhc);
			}		
			else
			{
				if(!dhc.DockVisibility)
					return;

				if(dhc.AutoHideMode)
				{
					dhc.AutoHideMode = false;
				}

				if(dhc.ParentController != null && dhc.ParentController is DockTabController)
				{
					(dhc.ParentController as DockTabController).RemoveDockHostFromTab(dhc, false);
				}

				InitializeDHCNew(dhc, dcbparent, dockstyle, nsize);

				if(dhc.Floating)
				{
					if(dhc.DINew.dController.Floating)
						dhc.TransitFloatToDockInFloat();
					else
						dhc.TransitFloatToDock();
				}
				else
				{
					if(dhc.DINew.dController.Floating)
						dhc.TransitDockToDockInFloat();
					else
						dhc.TransitDockToDock();
				}
			}
		}


		[DocumentationExclude]
		protected void InitializeDHCNew(DockHostController dhc, DockControllerBase dcbparent, DockingStyle dockstyle, int nsize)
		{
			Control ctrl = dhc.HostControl.Controls[0];
			Rectangle rc = Rectangle.Empty;
			DockPreference dp = DockPreference.None;

			// Determine a rectangle based on the preference.
			if(dockstyle == DockingStyle.Left || dockstyle == DockingStyle.Right)
			{
				rc = new Rectangle(0, 0, nsize, ctrl.Height);
				dp = DockPreference.Horizontal;
			}
			else if(dockstyle == DockingStyle.Top || dockstyle == DockingStyle.Bottom)
			{
				rc = new Rectangle(0, 0, ctrl.Width, nsize);
				dp = DockPreference.Vertical;
			}
			else if(dockstyle == DockingStyle.Tabbed)
			{
				rc = new Rectangle(0, 0, ctrl.Width, ctrl.Height);
				dp = DockPreference.Tabbed;
			}

			dhc.DINew = new DockInfo(dcbparent, dockstyle, -1, 0, dp, rc);
		}

		public virtual void FloatControl(Control ctrl, Rectangle rcscreen)
		{
			DockHostController dhc = GetDockHostController(ctrl);
			// If the control has not been enabled for docking - enable it in accordance to the parameters given.
			if(dhc == null)
			{
				DockHost dh = new DockHost(this, ctrl);
				dhc = dh.InternalController as DockHostController;
				dhc.DINew = new DockInfo(null, DockingStyle.Fill, -1, 0, DockPreference.None, rcscreen);
				dh.DragRectangle = rcscreen;

				dhc.CreateFloatingFrame(rcscreen.Location);
				dhc.Floating = true;
			}		
			else
			{
				if(!dhc.DockVisibility)
					return;

				if(dhc.AutoHideMode)
				{
					dhc.AutoHideMode = false;
				}

				if(dhc.ParentController != null && dhc.ParentController is DockTabController)
				{
					(dhc.ParentController as DockTabController).RemoveDockHostFromTab(dhc, false);
				}
				
				dhc.DINew = new DockInfo(null, DockingStyle.Fill, -1, 0, DockPreference.None, rcscreen);
				(dhc.HostControl as DockHost).DragRectangle = rcscreen;

				dhc.TransitDockToFloat();
			}
		}

		public void SetAutoHideMode(Control ctrl, bool bautohide)
		{
			if(!bAutoHideEnabled)
			{
				Trace.Assert(false, "The AutoHide feature has been disabled.\n");
				return;
			}

			DockHostController dhc = GetDockHostController(ctrl);
			// if the control has not been enabled for docking - return.
			if(dhc == null)
			{
				Trace.Assert(false, "Error: Control has not been enabled for docking.\n");
				return;
			}

			// if the current dock mode is floating, this feature is turned off.
			if(!dhc.Floating)
				dhc.AutoHideMode = bautohide;
		}

		public bool GetAutoHideMode(Control ctrl)
		{
			if (!bAutoHideEnabled)
				return false;

			DockHostController dhc = GetDockHostController(ctrl);
			// if the control has not been enabled for docking - return.
			if(dhc == null)
			{
				Trace.Assert(false, "Error: Control has not been enabled for docking.\n");
				return false;
			}

			return dhc.AutoHideMode;
		}

		public bool IsFloating(Control ctrl)
		{
			DockHostController dhc = GetDockHostController(ctrl);
			// If the control has not been enabled for docking - return.
			if(dhc == null)
			{
				Trace.Assert(false, "Error: Control has not been enabled for docking.\n");
				return false;
			}
			
			return dhc.Floating;
		}

		public void RecalcHostFormLayout()
		{
			dcHostForm.AdjustLayout();
		}

		#endregion

		#region DockManager Persistance Methods

		/// <summary>
		/// Saves the <see cref="DockingManager"/> state in the <see cref="AppStateSerializer"/>.
		/// </summary>
		public void SaveDockState()
		{
			SaveDockState(SerializeMode.Registry , null);
		}

		/// <summary>
		/// Saves the state of <see cref="DockingManager"/> to an IsolatedStorage.
		/// </summary>
		/// <param name="mode">Respresents the <see cref="SerializeMode"/> to serialize or deserialize the <see cref="DockingManager"/> state.</param>
		/// <param name="persistpath">Represents the Persist Path to save the serialized data.</param>
		public virtual void SaveDockState(SerializeMode mode, object persistpath)
		{
			try
			{
				DockingMgrSerializationWrapper dmgrserializer = 
					new DockingMgrSerializationWrapper(this);

				string strDockStateKey = string.Empty;
				// To persist a different docking layout in the IDE: if we are running
				// within the IDE, the host form uses a fixed persist key.
				if(Application.ExecutablePath.IndexOf("devenv.exe") < 0)
				{
					strDockStateKey = this.PersistKey;
				}
				else
				{
					strDockStateKey = strPersistKey;
				}

				if(mode == SerializeMode.Registry && persistpath == null)
				{
					AppStateSerializer apsSerializer = AppStateSerializer.GetInstance();
					apsSerializer.SerializeObject(strDockStateKey, dmgrserializer);
				}
				else
				{
					AppStateSerializer.SerializeIsolatedObject(mode, persistpath, strDockStateKey, dmgrserializer);
				}


			}
			catch(Exception e)
			{	
				Trace.Assert(false, "SaveDockState Failed.", e.Message);
			}

		}

		// Used by the visual designer to save the DockState to a stream.
		internal void SaveToStream(System.IO.Stream file)
		{
			try
			{
				BinaryFormatter dmf = new BinaryFormatter();
				dmf.AssemblyFormat = FormatterAssemblyStyle.Simple;
				dmf.Serialize(file, new DockingMgrSerializationWrapper(this));
			}
			catch(Exception e)
			{	
				Trace.Assert(false, "Failed to save the DockState.", e.Message);
			}
		}

		
		/// <summary>
		/// Loads the <see cref="DockingManager"/> state from the <see cref="AppStateSerializer"/>.
		/// </summary>
		/// <returns>True, if the state was loaded.</returns>
		public bool LoadDockState()
		{
			return LoadDockState(SerializeMode.Registry , null);
		}

		/// <summary>
		/// Loads the  <see cref="DockingManager"/> state from an IsolatedStorage.
		/// </summary>
		/// <param name="mode">Respresents the <see cref="SerializeMode"/> to serialize or deserialize the <see cref="DockingManager"/> state.</param>
		/// <param name="persistpath">Represents the Persist Path to save the serialized data.</param>
		/// <returns>True, if the state was loaded.</returns>
		public virtual bool LoadDockState(SerializeMode mode, object persistpath)
		{
			bool bSuccess = false;

			try
			{
				OnNewDockStateBeginLoad(EventArgs.Empty);

				string strDockStateKey = string.Empty;
				// To persist a different docking layout in the IDE: if we are running
				// within the IDE, the host form uses a fixed persist key.
				if(Application.ExecutablePath.IndexOf("devenv.exe") < 0)
				{
					strDockStateKey = this.PersistKey;
				}
				else
				{
					strDockStateKey = strPersistKey; 
				}

				DockingMgrSerializationWrapper dmgrserializer = null;
				if(mode == SerializeMode.Registry && persistpath == null)
				{
					AppStateSerializer apsSerializer = AppStateSerializer.GetInstance();
					dmgrserializer = apsSerializer.DeserializeObject(strDockStateKey) as DockingMgrSerializationWrapper;
				}
				else
				{
					dmgrserializer = AppStateSerializer.DeserializeIsolatedObject(mode, persistpath , strDockStateKey) as DockingMgrSerializationWrapper;
				}

				if(dmgrserializer != null)
				{
					ApplyDeserializedState(dmgrserializer);

					bSuccess = true;
				}
			}
			catch(Exception e)
			{
				Trace.Assert(false, "LoadDockState Failed.", e.Message);
			}

			OnNewDockStateEndLoad(EventArgs.Empty);

			return bSuccess;
		}

		[DocumentationExclude]
		protected bool LoadFromStream(System.IO.Stream file)
		{
			try
			{
				DockingMgrSerializationWrapper dmgrserializer = null;
				
				BinaryFormatter dmf = new BinaryFormatter();
				dmf.AssemblyFormat = FormatterAssemblyStyle.Simple;

				try
				{
					object dmgrobj = dmf.Deserialize(file);
					dmgrserializer = dmgrobj as DockingMgrSerializationWrapper;
					if (dmgrserializer == null &&
						dmgrobj != null)
					{
						dmgrserializer = DockingMgrSerializationWrapper.CloneByReflection(dmgrobj);
					}
				}
				catch(Exception)
				{	
					return false;
				}

				if(dmgrserializer == null)
				{
					return false;
				}

				ApplyDeserializedState(dmgrserializer);
			}
			catch(Exception e)
			{
				Trace.Assert(false, "Failed to load the DockState.", e.Message);
				return false;
			}

			return true;
		}

		[DocumentationExclude]
		protected virtual void ApplyDeserializedState(DockingMgrSerializationWrapper dmgrserializer)
		{
			// Some accuracy problems are avoided by
			// not displaying the Autohide child at the time of load.
			bLoadVisibility = false;

			// Hide the window, or move it to their initial positions
			Array alClone = alControllers.ToArray(typeof(DockControllerBase));
			foreach(DockControllerBase dcb in alClone)
			{
				if (dcb is DockHostController)
				{
					DockHostController dhc = dcb as DockHostController;
					DHCSerializationWrapper wrap = dmgrserializer.GetDHCSerializationWrapper(dhc);
					
					if (wrap != null)
					{
						// Make sure MDIChildren are closed. so that they may be visible as float only mode.
						if (dhc.bInMDIMode)
						{
							if (dhc.ctrlReference != null)
								this.SetAsMDIChild(dhc.ctrlReference, false);
							else
								dhc.bInMDIMode = false;
						}

						if (dhc.FloatOnly)
							dhc.FloatOnly = false;

						if (dhc.AutoHideMode)
							dhc.ToggleAutoHideMode();

						if (!dhc.DockVisibility)
							dhc.DockVisibility = true;

						if (dhc.ParentController is DockTabController)
							(dhc.ParentController as DockTabController).RemoveDockHostFromTab(dhc, false);

						// Clear the DCR list so that we make sure there are no dock/undock 
						// operations in progress.
						dhc.FloatDCRList.Clear();
						dhc.DockDCRList.Clear();

						if(!this.DesignMode)
						{
							if (dhc.Floating)
								dhc.HostControl.Parent.Visible = false;
							else
								dhc.HostControl.Visible = false;
						}
					}
				}
			}
			
			// Loop through and retrieve the state which neglects some accuracy problems.
			{
				Hashtable ht = new Hashtable();

				foreach(DockControllerBase dcb in alClone)
				{
					if (dcb is DockHostController)
					{
						DockHostController dhc = dcb as DockHostController;
						DHCSerializationWrapper wrap = dmgrserializer.GetDHCSerializationWrapper(dhc);
					
						if (wrap != null)
						{
							if (!dhc.Floating)
							{
								if (wrap.diCurrent.DP != DockPreference.None)
									dhc.InvokePrevDockFloatTransition();
							}
							else
							{
								if (wrap.diCurrent.DP == DockPreference.None)
									dhc.InvokePrevDockFloatTransition();
							}

							// Load the Dock and float lists.
							dhc.DockDCRList = wrap.alDockDCR;
							dhc.FloatDCRList = wrap.alFloatDCR;

							// Restore the DIs
							if (wrap.diCurrent.DP != DockPreference.None)
								wrap.diCurrent.dController = this.dcHostForm;
							else
								(dhc.HostControl as DockHost).DragRectangle = wrap.diCurrent.rcDockArea;

							if (wrap.diPrevious.DP != DockPreference.None)
								wrap.diPrevious.dController = this.dcHostForm;

							dhc.DIPrevious = new DockInfo(wrap.diCurrent);
							dhc.InvokePrevDockFloatTransition();

							// To load controllers that are visible, the dock-sequence 
							// must be set up first.
							dhc.DIPrevious = new DockInfo(wrap.diPrevious);
							dhc.DockVisibility = wrap.bDockVisibility;
							
							// Autohide state will be a problem while applying
							// intermediary links, so we must wait till wire up is complete.
							ht.Add(dhc, wrap.bAutoHideMode);

							// Enable/Disable floatonly after Docking and Visibility;
							// Otherwise some accuracy problem persists in reloaded docking windows.
							dhc.FloatOnly = wrap.bFloatOnly;

							// Restore the MDI Mode states.
							dhc.bInMDIMode = wrap.bInMDIMode;
						}
					}
				}
				
				// Handle visibility.
				this.bLoadVisibility = true;
				foreach(DockControllerBase dcb in alClone)
				{
					if (dcb is DockHostController)
					{
						DockHostController dhc = dcb as DockHostController;
						DHCSerializationWrapper wrap = dmgrserializer.GetDHCSerializationWrapper(dhc);
					
						if (wrap != null)
						{
							if (!dhc.Floating)
							{
								// The drag area for Dock controllers are not important
								// So, we could just avoid these.
								dhc.DIPrevious.rcDockArea = Rectangle.Empty;
								(dhc.HostControl as DockHost).DragRectangle = Rectangle.Empty;
							}

							if (dhc.DockVisibility)
							{
								// so long as atleast this docking window has a parent.
								if (dhc.DockVisibility)
								{
									if (dhc.ParentController is DockTabController)
									{
										if(dhc.DockTab == null)
											continue;
									}

									if(dhc.Floating)
									{
										if(this.DesignMode || this.HostForm.Visible == true)
											dhc.HostControl.Parent.Visible = true;
									}

									dhc.HostControl.Visible = true;
								}
							}
						}
					}
				}

				// Handle autohide.
				foreach(DockHostController dhc in ht.Keys)
				{
					bool bAutoHideMode = (bool)ht[dhc];
					if (bAutoHideMode)
					{
						if (!dhc.AutoHideMode)
						{
							dhc.ToggleAutoHideMode();
							AHTabControl aht = dcHostForm.GetAHTabControl(dhc.DINew.dStyle);
							aht.HideController(dhc, false);
						}
					}
				}

				// Restore MDI Mode of Docking Windows appropriately.
				foreach(DockControllerBase dcb in alClone)
				{
					if (dcb is DockHostController)
					{
						DockHostController dhc = dcb as DockHostController;
						if (dhc.bInMDIMode && dhc.DockVisibility && !dhc.FloatOnly)
						{
							this.SetAsMDIChild(dhc.HostControl.Controls[0], true);
						}
					}
				}

				// Setting it back to the first tab, so that we are back to the original default layout.
				foreach(DockControllerBase dcb in alClone)
				{
					if (dcb is DockHostController)
					{
						DockHostController dhc = dcb as DockHostController;
						if(dhc.DockTab != null && dhc.DockTab.SelectedIndex != 0)
							dhc.DockTab.SelectedIndex = 0;
					}
				}
			}
		}

		/// <summary>
		/// User interface to load up a <see cref="DockingManager"/> state configured by the VisualDesigners.
		/// </summary>
		/// <returns>True, if the state was loaded.</returns>
		public bool LoadDesignerDockState()
		{
			if(stmLayout == null || stmLayout.Length <= 0) 
			{
				Trace.Assert(false, "Error - Designer Default DockState is not available.\n");
				ApplyDHCInitialSettings();
				return false;
			}

			bool bSuccess = false;

			stmLayout.Seek(0, System.IO.SeekOrigin.Begin);

			OnNewDockStateBeginLoad(EventArgs.Empty);
			if (LoadFromStream(stmLayout))
			{
				ApplyDHCAHSettings();
				ApplyDHCFloatOnlySettings();
				ApplyDHCHiddenOnLoadSettings();
				bSuccess = true;
			}

			OnNewDockStateEndLoad(EventArgs.Empty);

			return bSuccess;
		}

		#endregion 

		#region DockManager Public Attribute Methods

		public bool GetDockVisibility(Control ctrl)
		{			
			DockHostController dhc = GetDockHostController(ctrl);
			return dhc != null ? dhc.DockVisibility : false;

		}

		public void SetDockVisibility(Control ctrl, bool bvisible)
		{
			DockHostController dhc = GetDockHostController(ctrl);
			if(dhc != null)
				dhc.DockVisibility = bvisible;
		}

		public void SetAsMDIChild(Control ctrl, bool bsetmdi)
		{
			if(!this.HostForm.IsMdiContainer)
			{
				Trace.Assert(false, "The DockingManager's HostForm has to be an MDIContainer for this functionality.\n");
				return;
			}

			DockHostController dhc = GetDockHostController(ctrl);
			// if the control has not been enabled for docking - return.
			if(dhc == null)
			{
				Trace.Assert(false, "Error: Control has not been enabled for docking.\n");
				return;
			}

			Control[] ctrls = { ctrl };
			
			FireDockStateChangeEvent("DockStateChanging", new DockStateChangeEventArgs(ctrls));

			// Hold the DockStateChanged events while these operations run.
			this.bHoldEvents = true;

			if(bsetmdi)
			{
				this.HostForm.Activate();

				this.SetDockVisibility(ctrl, false);
				dhc.bInMDIMode = true;
				dhc.ctrlReference = ctrl;

				// To use the tab strip ui under mdimode.
				DockingWrapperForm dwf = new DockingWrapperForm(this);
				dwf.MdiParent = this.HostForm;
				dwf.Text = dhc.HostControl.Text;

				ctrl.Dock = DockStyle.Fill;
				dwf.Controls.Add(ctrl);
				dwf.Show();
				dwf.Activate();

				dwf.dockable.Click += new EventHandler(MDIFormDockableItem_Click);
				dwf.hide.Click += new EventHandler(MDIFormHideItem_Click);
				dwf.floating.Click += new EventHandler(MDIFormFloatingItem_Click);
			}
			else
			{
				DockingWrapperForm dwf = ctrl.Parent as DockingWrapperForm;
				if(dwf != null)
				{
					dwf.Hide();
					dwf.MdiParent = null;

					dhc.bInMDIMode = false;
					dhc.ctrlReference = null;

					dhc.HostControl.Controls.Add(ctrl);
					ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Left;
					ctrl.Dock = DockStyle.None;
					this.SetDockVisibility(ctrl, true);

					NativeMethods.SetFocus(ctrl.Handle);
					ctrl.Focus();
				
					dwf.dockable.Click -= new EventHandler(MDIFormDockableItem_Click);
					dwf.hide.Click -= new EventHandler(MDIFormHideItem_Click);
					dwf.floating.Click -= new EventHandler(MDIFormFloatingItem_Click);
					
					if(dwf.ctrlChildRef == null)
						dwf.Close();
				}
			}

			bHoldEvents = false;

			FireDockStateChangeEvent("DockStateChanged", new DockStateChangeEventArgs(ctrls));
		}
		#endregion

		#region DockManager Transit Methods

		[DocumentationExclude]
		protected internal void DockToFormController(DockStateControllerBase ctrl)
		{
			// Get the state info
			DockInfo di = ctrl.DINew;
			
			// Validate and Create new controllers.
			MainFormController mdc = di.dController as MainFormController;
			if(mdc == null)
			{
				Trace.Assert(false, "Invalid Cast.\n");
				return;
			}

			// Avoid flicker - Set the control not visible
			ctrl.HostControl.Visible = false;

			// Add it to the host form control collection
			if(!mdc.HostControl.Controls.Contains(ctrl.HostControl))
				mdc.HostControl.Controls.Add(ctrl.HostControl);
			
			ctrl.LayoutRect = di.rcDockArea;
			
			SizingController sc = new SizingController(this,  mdc.HostControl, di.DP);
			sc.LayoutRect = di.rcDockArea;
			// The child control must carry the DockInfo that will enable Adjust-Layout calls to correctly treat
			// it as an element in the priority hierarchy. Eg: MainForm - SizingController - TabController.
			sc.DICurrent = new DockInfo(di);

			if(di.nPriority == -1)
				mdc.AddChild(sc, di.dStyle);
			else
				mdc.InsertChild(sc, di.nPriority, di.dStyle);
			
			sc.AddChild(ctrl, di.dStyle);

			// Adjust the layout to accommodate the newly added controller.
			mdc.AdjustLayout();

			// Display the control.
			ctrl.HostControl.Visible = true;
		}

		[DocumentationExclude]
		protected internal void DockToNewSizingController(DockStateControllerBase ctrl)
		{
			// Get the state info
			DockInfo di = ctrl.DINew;

			// Our new siblings will inherit the relationships of their ParentController
			DockInfo diparent = di.dController.DICurrent;

			// Avoid flicker - Set the control not visible
			ctrl.HostControl.Visible = false;

			// Add it to the host form control collection
			ContainerControl cnt = di.dController.HostControl.GetContainerControl() as ContainerControl;
			Form frm = cnt as Form;
			if (frm == null)
				frm = cnt.ParentForm;
			if(!frm.Controls.Contains(ctrl.HostControl))
				frm.Controls.Add(ctrl.HostControl);

			ctrl.LayoutRect = new Rectangle(0, 0, di.rcDockArea.Width, di.rcDockArea.Height);

			DockControllerBase dcbParent = di.dController.ParentController;

			// Clear out di.dController, since it is going to be newly parented now.
			dcbParent.RemoveChild(di.dController);

			// Create new SizingController.
			DockPreference dp = (di.dStyle == DockingStyle.Left || di.dStyle == DockingStyle.Right) ? DockPreference.Horizontal: DockPreference.Vertical;
			SizingController sc = new SizingController(this, dcbParent.HostControl, dp);
			sc.LayoutRect = di.dController.LayoutRect;			
			sc.DICurrent = new DockInfo(dcbParent, diparent.dStyle, 0, diparent.nDockIndex, dp, sc.LayoutRect);
			dcbParent.InsertChild(sc, diparent.nDockIndex, diparent.dStyle);
			
			// Add di.dController to the newly created SizingController.
			sc.AddChild(di.dController, DockingStyle.Fill);
			// The dock preference at the DockController level does not get set
			// otherwise, so we set the diparent.dStyle into the DockInfo.dStyle of
			// DockInfo.dController.
			di.dController.DICurrent.dStyle = diparent.dStyle;

			// Add the newly docked control as directed by the DockInfo.
			int nTargetIndex = 0;
			if (di.dStyle == DockingStyle.Right || di.dStyle == DockingStyle.Bottom)
				nTargetIndex = 1;

			sc.InsertChild(ctrl, nTargetIndex, di.dStyle);
			ctrl.DICurrent.dStyle = diparent.dStyle;

			// Mark this controller as priority, so that it is laid out properly
			// from within the AdjustLayout hierarchy and does not flicker.
			sc.PriorityController = ctrl;
			// Now adjust the layout.
			dcbParent.AdjustLayout();
			sc.PriorityController = null;

			// Display the control.
			ctrl.HostControl.Visible = true;
		}

		[DocumentationExclude]
		protected internal void DockToSizingController(DockStateControllerBase ctrl)
		{
			// Get the state info
			DockInfo di = ctrl.DINew;
			int nTargetIndex = di.nDockIndex;

			// Avoid flicker - Set the control not visible
			ctrl.HostControl.Visible = false;

			// Add it to the host form control collection
			ContainerControl cnt = di.dController.HostControl as ContainerControl;
			Form frm = cnt as Form;
			if (frm == null)
				frm = cnt.ParentForm;
			if(!frm.Controls.Contains(ctrl.HostControl))
				frm.Controls.Add(ctrl.HostControl);

			
			// Allocate space.
			SizingController sc = di.dController as SizingController;
			if(sc.ParentController.MainFormController)
			{
				// Left-Right (or Right-Left) gets Horizontal dock preference 
				// to allow for proper controller sizing.
				// Top-bottom (or Bottom-Top) gets Vertical.
				if (sc.DICurrent.DP == DockPreference.Horizontal)
				{
					sc.LayoutRect = new Rectangle(sc.LayoutRect.Left, sc.LayoutRect.Top, sc.LayoutRect.Width + di.rcDockArea.Width, sc.LayoutRect.Height);
				}
				else // Vertical
				{
					sc.LayoutRect = new Rectangle(sc.LayoutRect.Left, sc.LayoutRect.Top, sc.LayoutRect.Width, sc.LayoutRect.Height + di.rcDockArea.Height);
				}
			}

			// Add the newly docked control as directed by the DockInfo.
			sc.InsertChild(ctrl, nTargetIndex, sc.DICurrent.dStyle);

			ctrl.LayoutRect = di.rcDockArea;
			// Mark this controller as priority, so that it is laid out properly
			// from within the AdjustLayout hierarchy and does not flicker.
			sc.PriorityController = ctrl;
			// Now adjust the layout.
			sc.ParentController.AdjustLayout();
			sc.PriorityController = null;

			// Display the control.
			ctrl.HostControl.Visible = true;
		}

		[DocumentationExclude]
		protected internal void UndockFromController(DockControllerBase ctrl)
		{
			SizingController sc = ctrl.ParentController as SizingController;
			if (sc != null) 
			{
				DockControllerBase dcParent = sc.ParentController;

				if(!sc.ParentController.MainFormController)
				{
					// Construct new Dock relationship.
					DockInfo di = new DockInfo(ctrl.ParentController, ctrl.DICurrent.dStyle, ctrl.DICurrent.nPriority, -1, ctrl.DICurrent.DP, ctrl.HostControl.RectangleToScreen(ctrl.HostControl.ClientRectangle));
					DCRelationship dcr = new DCRelationship(sc.DCRCurrent.nRelation, true, sc.DICurrent.DP, sc.GetChildHostIndex(ctrl));
					ctrl.FireControllerChanged(di, dcr);

					// Get the sibling controller.
					int nindex = ctrl.DICurrent.nDockIndex;
					DockControllerBase dcbSiblingHost = null;
					if (nindex == sc.ChildCount - 1)
					{
						dcbSiblingHost = sc.GetChildAt(nindex - 2);
					}
					else
					{
						dcbSiblingHost = sc.GetChildAt(nindex + 2);
					}

					Trace.Assert(dcbSiblingHost != null, "Error: Valid sibling controller should be returned.\n");

					// Remove the Controller.
					sc.RemoveChild(ctrl);
		
					// If there is only 1 child left, collapse this sizingcontroller.
					if(sc.ChildCount == 1)
					{
						// Remove the Child(s)
						sc.RemoveChild(dcbSiblingHost);

						// Remove this sizingcontroller
						dcParent.RemoveChild(sc);

						// reinsert the last child in place of removed sizecontroller.
						int nSCIndex = sc.DICurrent.nDockIndex;
						dcParent.InsertChild(dcbSiblingHost, nSCIndex, sc.DICurrent.dStyle);
						dcbSiblingHost.LayoutRect = sc.LayoutRect;
				
						if(dcParent.DCRCurrent != null)
							dcbSiblingHost.AddToDCR(new DCRelationship(dcParent.DCRCurrent.nRelation, true, dcParent.DCRCurrent.DP, dcParent.GetChildHostIndex(dcbSiblingHost)));

						if(!(dcbSiblingHost is DockTabController))
							di = new DockInfo(dcbSiblingHost, ctrl.DICurrent.dStyle, dcbSiblingHost.DICurrent.nPriority, -1, ctrl.DICurrent.DP, ctrl.HostControl.RectangleToScreen(ctrl.HostControl.ClientRectangle));
						else
							di = new DockInfo(dcbSiblingHost.ParentController, ctrl.DICurrent.dStyle, dcbSiblingHost.DICurrent.nPriority, -1, ctrl.DICurrent.DP, ctrl.HostControl.RectangleToScreen(ctrl.HostControl.ClientRectangle));

						sc.FireControllerChanged(di, null);
					}

					dcParent.AdjustLayout();
				}
				else
				{
					DockInfo di = new DockInfo(ctrl.ParentController, ctrl.DICurrent.dStyle, ctrl.DICurrent.nPriority, -1, ctrl.DICurrent.DP, ctrl.HostControl.RectangleToScreen(ctrl.HostControl.ClientRectangle));
					DCRelationship dcr = null;
					if (sc.DCRCurrent != null)
						dcr = new DCRelationship(sc.DCRCurrent.nRelation, true, sc.DICurrent.DP, sc.GetChildHostIndex(ctrl));
					ctrl.FireControllerChanged(di, dcr);

					// Remove the Controller.
					sc.RemoveChild(ctrl);
		
					// Take back the space.
					if (sc.ChildCount == 0)
					{

						di = new DockInfo(dcParent, sc.DICurrent.dStyle, sc.ParentController.GetChildHostIndex(sc), -1, sc.DICurrent.DP, new Rectangle(0, 0, sc.LayoutRect.Width, sc.LayoutRect.Height));
		
						// Remove this sizingcontroller
						dcParent.RemoveChild(sc);
						sc.FireControllerChanged(di, null);
					}
					else if (sc.DICurrent.dStyle == DockingStyle.Left || sc.DICurrent.dStyle == DockingStyle.Right)
					{
						sc.LayoutRect = new Rectangle(sc.LayoutRect.Left, sc.LayoutRect.Top, sc.LayoutRect.Width - ctrl.LayoutRect.Width, sc.LayoutRect.Height);
					}
					else // Top or Bottom
					{
						sc.LayoutRect = new Rectangle(sc.LayoutRect.Left, sc.LayoutRect.Top, sc.LayoutRect.Width, sc.LayoutRect.Height - ctrl.LayoutRect.Height);
					}

					dcParent.AdjustLayout();
				}
			}
			else if (ctrl.ParentController != null && ctrl.ParentController is FloatingFormController) 
			{
				Control cmain = ctrl.ToplevelController.HostControl;
				DockInfo di = new DockInfo(null, DockingStyle.Fill, 0, -1, DockPreference.All, cmain.Bounds);
 				ctrl.FireControllerChanged(di, null);

				DockControllerBase dcbParent = ctrl.ParentController;
				dcbParent.RemoveChild(ctrl);
				dcbParent.FireControllerChanged(di, null);
			}

			// Hide Tabs and their TabPages.
			ContainerControl ccrl = ctrl.HostControl as ContainerControl;
			if (ccrl != null && 
				ccrl.Parent != null && 
				ccrl.Parent.Controls.Contains(ccrl))
				{
					ccrl.ParentForm.Controls.Remove(ccrl);
				}
		}
		
		/// <summary>
		/// Handle undocking from floating forms.
		/// Get Last visited DCR, Reverse it and traverse it in reverse order
		/// </summary>
		/// <param name="ctrl">Target controller</param>
		/// <param name="iedcr">Enumerator over the DCR lists to try.</param>
		/// <returns>True, if succesfully docked</returns>
		[DocumentationExclude]
		protected internal bool AttemptFloatingFormDCRDocking(DockHostController ctrl, System.Collections.IEnumerator iedcr)
		{
			while(iedcr.MoveNext())
			{
				// Call to the FloatingForms to see if the reverse DCR documentation helps 
				// in docking to their hierarchy.
				IEnumerator enumdcr = new IEnumWrapper(iedcr.Current);
				foreach(FloatingFormController ffc in alFFControllers)
				{
					if(ffc.AttemptDCRDocking(ctrl, enumdcr))
						return true;
				}
			}

			return false;
		}

		[DocumentationExclude]
		protected virtual void InitializeDocking(Form frmcntr)
		{
			dcHostForm = new MainFormController(this, frmcntr);
			// Must have a reference.
			AddController(dcHostForm);

			dcHostForm.AdjustLayoutDockArea();
		}

		#endregion

		#region DockManager Control Events

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void BeginInit()
		{
			// Deregister events, so that we do not have  AdjustLayout called per property.
			Form frm = this.HostForm;
			if (frm != null)
				frm.Layout -= new LayoutEventHandler(HostForm_Layout);

			bInBeginEndInit = true;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void EndInit()
		{
			// Reregister events.
			if(!this.DesignMode)
				this.HostForm.Layout += new LayoutEventHandler(HostForm_Layout);

			bInBeginEndInit = false;
		}

		[DocumentationExclude]
		protected void HostForm_Load(object sender, EventArgs e)
		{
			// Visibility of floating forms are effected by the DockManager's HostForm.
			foreach(FloatingFormController ffc in alFFControllers)
				ffc.HostControl.Visible = true;

			// Install a message filter
			mfDockingManager = new ManagerMessageFilter(this);
			Application.AddMessageFilter(mfDockingManager);
		}

		[DocumentationExclude]
		protected void HostForm_Closing(object sender, CancelEventArgs e)
		{
			// Persist the hosted controls state.
			if (!this.DesignMode)
			{
				if (this.bPersistState)
					this.SaveDockState();
			}

			// Remove the message filter
			Application.RemoveMessageFilter(mfDockingManager);
		}

		[DocumentationExclude]
		protected void HostForm_Layout(object sender, LayoutEventArgs levent)
		{
			this.HostForm.Layout -= new LayoutEventHandler(HostForm_Layout);
			NativeMethods.LockWindowUpdate(this.HostForm.Handle);

			// When a floating container control is run in the MDI mode, the standard form
			// would look for a border rect of the mdiclient. We remove the border space here.
			dcHostForm.UpdateFormClientSetting();

			dcHostForm.AdjustLayoutDockArea();

			// To handle the bug with Nextcontrol stuff not working when controls are in
			// different parent containers.
			foreach(Control ctrl in this.alEnableDocking)
				this.SetEnableDocking(ctrl, true);

			this.ApplyDHCInitialSettings();

			{
				bool bSuccess = bPersistState;
				{
					bool bFoster = false;
					if (bPersistState)
					{
						if(Application.ExecutablePath.IndexOf("devenv.exe") < 0)
							bSuccess = LoadDockState();
						else // Make sure HostForm.Load and HostForm layout still works.
						{
							bSuccess = false;
							bFoster = true;
						}
					}

					if(!bSuccess)
					{
						if(stmLayout != null && stmLayout.Length > 0) 
						{
							OnNewDockStateBeginLoad(EventArgs.Empty);

							// Seek to beginning
							stmLayout.Seek(0, System.IO.SeekOrigin.Begin);
							// Load the layout
							LoadFromStream(stmLayout);

							// Hide controls that will be in autohide mode on load.
							if (!bFoster)
							{
								ApplyDHCAHSettings();
							}

							ApplyDHCFloatOnlySettings();
						
							// Setting DockVisibility to false causes the Visible property
							// of the HostControl to be false also in the Form's Load event handler.
							if (!bFoster)
							{
								this.ApplyDHCHiddenOnLoadSettings();
							}

							OnNewDockStateEndLoad(EventArgs.Empty);
						}
					}

					NativeMethods.LockWindowUpdate(IntPtr.Zero);

					// Forcefully set the tab index of the enabled lock after
					// adjusting layout in the Load method.
					foreach(Control ctrl in this.alEnableDocking)
					{
						if(ctrl.Parent != null)
							ctrl.Parent.TabIndex = ctrl.TabIndex;
					}
				}
			}
		}


		[DocumentationExclude]
		protected void HostForm_SystemColorsChanged(object sender, EventArgs e)
		{
			//Update Font Info.
			CaptionPainter.InitializeFloatCaptionFonts();
		}
		#endregion

		#region DockManager Events

		protected virtual void OnImageListChanged(EventArgs arg)
		{
			if(this.ImageListChanged != null)
				ImageListChanged(this, arg);
		}

		internal void FireDockAllowEvent(DockAllowEventArgs arg)
		{
			if(bHoldEvents)
				return;

			OnDockAllow(arg);
		}

		protected virtual void OnDockAllow(DockAllowEventArgs arg)
		{
			if(this.DockAllow != null)
				DockAllow(this, arg);
		}

		internal void FireDockStateChangeEvent(string strevent, DockStateChangeEventArgs arg)
		{
			if(bHoldEvents)
				return;

			if(strevent == "DockStateChanging")
				OnDockStateChanging(arg);
			else if(strevent == "DockStateChanged")
				OnDockStateChanged(arg);
		}

		protected virtual void OnDockStateChanging(DockStateChangeEventArgs arg)
		{
			if(this.DockStateChanging != null)
				DockStateChanging(this, arg);
		}

		protected virtual void OnDockStateChanged(DockStateChangeEventArgs arg)
		{
			if(this.DockStateChanged != null)
				DockStateChanged(this, arg);
		}

		internal void FireDockVisibilityChangedEvent(DockVisibilityChangedEventArgs arg)
		{
			if(bHoldEvents)
				return;

			OnDockVisibilityChanged(arg);
		}
		
		protected virtual void OnDockVisibilityChanged(DockVisibilityChangedEventArgs arg)
		{
			if(this.DockVisibilityChanged != null)
				DockVisibilityChanged(this, arg);
		}

		protected virtual void OnDockControlActivated(DockActivationChangedEventArgs arg)
		{
			if(this.DockControlActivated != null)
				DockControlActivated(this, arg);
		}

		protected virtual void OnDockControlDeactivated(DockActivationChangedEventArgs arg)
		{
			if(this.DockControlDeactivated != null)
				DockControlDeactivated(this, arg);
		}

		protected virtual void OnNewDockStateBeginLoad(EventArgs arg)
		{
			if(NewDockStateBeginLoad != null)
				NewDockStateBeginLoad(this, arg);
		}

		protected virtual void OnNewDockStateEndLoad(EventArgs arg)
		{
			if(NewDockStateEndLoad != null)
				NewDockStateEndLoad(this, arg);
		}
		#endregion

		#region DockManager Custom PopupMenu support
		internal void ShowMenu(DockHostController dhc, Point pt)
		{
			Control ctrlHost = dhc.HostControl.Controls[0];

			if(bEnableContextMenu)
			{
				PopupMenu menu = new PopupMenu();
				menu.ParentBarItem = new ParentBarItem();
				InitializeDefaultMenu(dhc, menu);

				OnDockContextMenu(new DockContextMenuEventArgs(ctrlHost, menu));

				menu.Show(ctrlHost, ctrlHost.PointToClient(pt));
			}
			else
				OnDockContextMenu(new DockContextMenuEventArgs(ctrlHost, null));
		}

		[DocumentationExclude]
		protected virtual void InitializeDefaultMenu(DockHostController dhc, PopupMenu menu)
		{
			BarItem dockableItem = null;

			if(HostForm.IsMdiContainer)
			{
				dockableItem = new BarItem(SR.GetString("DockableMenuItemText"), new System.EventHandler(this.OnMenuDockable_Click));

				dockableItem.Tag = dhc.HostControl.Controls[0];
				dockableItem.Checked = !dhc.bInMDIMode;
				menu.ParentBarItem.Items.Add(dockableItem);
			}


			BarItem hideItem = new BarItem(SR.GetString("HideMenuItemText"), new System.EventHandler(this.OnMenuHide_Click));
			hideItem.Tag = dhc.HostControl.Controls[0];
			menu.ParentBarItem.Items.Add(hideItem);

			BarItem floatingItem = new BarItem(SR.GetString("FloatingMenuItemText"), new System.EventHandler(this.OnMenuFloat_Click));
			floatingItem.Tag = dhc.HostControl.Controls[0];
			if(dhc.FloatOnly)
				floatingItem.Checked = true;
			menu.ParentBarItem.Items.Add(floatingItem);

			if(!dhc.Floating)
			{
				BarItem ahItem = new BarItem(SR.GetString("AutoHideMenuItemText"), new System.EventHandler(this.OnMenuAutoHide_Click));
				ahItem.Tag = dhc.HostControl.Controls[0];
				if(dhc.AutoHideMode)
				{					
					if(dockableItem != null)
					{
						dockableItem.Checked = false;
						dockableItem.Enabled = false;
					}
					hideItem.Enabled = false;
					floatingItem.Enabled = false;
					ahItem.Checked = true;
				}
				menu.ParentBarItem.Items.Add(ahItem);
			}
		}

		protected virtual void OnDockContextMenu(DockContextMenuEventArgs arg)
		{
			if(this.DockContextMenu != null)
				DockContextMenu(this, arg);
		}


		[DocumentationExclude]
		protected void OnMenuDockable_Click(object sender, EventArgs arg)
		{
			BarItem bi = sender as BarItem;

			if (bi.Tag is Control)
			{
				Control ctrl = bi.Tag as Control;
				DockHostController dhc = GetDockHostController(ctrl);
				if(!dhc.bInMDIMode)
					this.SetAsMDIChild(ctrl, true);
				else
					dhc.bInMDIMode = false;
			}
		}
		
		[DocumentationExclude]
		protected void OnMenuHide_Click(object sender, EventArgs arg)
		{
			BarItem bi = sender as BarItem;

			if(bi.Tag is Control)
			{
				Control ctrl = bi.Tag as Control;
				if(!bi.Checked)
					this.SetDockVisibility(ctrl, false);
			}
		}
		
		[DocumentationExclude]
		protected void OnMenuFloat_Click(object sender, EventArgs arg)
		{
			BarItem bi = sender as BarItem;

			if(bi.Tag is Control)
			{
				Control ctrl = bi.Tag as Control;
				if(!bi.Checked)
					this.SetFloatOnly(ctrl, true);
				else
					this.SetFloatOnly(ctrl, false);

				bi.Checked = !bi.Checked;
			}
		}
		
		[DocumentationExclude]
		protected void OnMenuAutoHide_Click(object sender, EventArgs arg)
		{
			BarItem bi = sender as BarItem;

			if(bi.Tag is Control)
			{
				Control ctrl = bi.Tag as Control;
				if(!bi.Checked)
					this.SetAutoHideMode(ctrl, true);
				else
					this.SetAutoHideMode(ctrl, false);

				bi.Checked = !bi.Checked;
			}
		}
		#endregion


		#region MDIForm
		
		[DocumentationExclude]
		protected void MDIFormDockableItem_Click(object sender, EventArgs e)
		{
			BarItem bi = sender as BarItem;
			DockingWrapperForm dwf = bi.Tag as DockingWrapperForm;

			this.SetAsMDIChild(dwf.Controls[0], false);
		}
		
		[DocumentationExclude]
		protected void MDIFormHideItem_Click(object sender, EventArgs e)
		{
			BarItem bi = sender as BarItem;
			DockingWrapperForm dwf = bi.Tag as DockingWrapperForm;
			Control ctrl = dwf.Controls[0];

			// Avoid flicker underneath the MDITab when the ctrl is hidden.
			ctrl.Visible = false;
			this.SetAsMDIChild(ctrl, false);

			this.SetDockVisibility(ctrl, false);
			ctrl.Visible = true;

			DockHostController dhc = GetDockHostController(ctrl);
			dhc.bInMDIMode = true;
		}
		
		[DocumentationExclude]
		protected void MDIFormFloatingItem_Click(object sender, EventArgs e)
		{
			BarItem bi = sender as BarItem;
			DockingWrapperForm dwf = bi.Tag as DockingWrapperForm;
			Control ctrl = dwf.Controls[0];

			// Avoid flicker underneath the MDITab when the ctrl is hidden.
			ctrl.Visible = false;
			this.SetAsMDIChild(ctrl, false);
			this.SetFloatOnly(ctrl, true);
			ctrl.Visible = true;

			DockHostController dhc = GetDockHostController(ctrl);
			dhc.bInMDIMode = true;
		}
		#endregion


		protected override void Dispose(bool bdisposing)
		{
			if(bdisposing && dcHostForm != null)
			{
				dcHostForm.Dispose();

				Array alFFCtrl = alFFControllers.ToArray(typeof(FloatingFormController));
				foreach(FloatingFormController ffc in alFFCtrl)
				{
					ffc.Dispose();
				}
				alFFControllers.Clear();
				alControllers.Clear();
				alEnableDocking.Clear();
				htText.Clear();
				htIcon.Clear();
				htAHOnLoad.Clear();
				htFloatOnly.Clear();
				htHiddenOnLoad.Clear();
				
				alInheritedControls.Clear();

				if(!this.DesignMode)
				{
					if( this.HostForm != null )
					{
						this.HostForm.Load -= new EventHandler(HostForm_Load);
						this.HostForm.Closing -= new CancelEventHandler(HostForm_Closing);
						this.HostForm.SystemColorsChanged -= new EventHandler(HostForm_SystemColorsChanged);
					}
				}

                if (stmLayout != null)
				    stmLayout.Close();

				dcHostForm = null;
			}

			base.Dispose( bdisposing );
		}

		#region IExtenderProvider Members

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DocumentationExclude]
		public bool CanExtend(object target)
		{
			if(target is Form || target is MdiClient || target is DockingClientPanel)
				return false;

			Control ctrl = target as Control;
			if(ctrl != null)
			{
				Control ctrlparent = ctrl.Parent;
				if(ctrlparent is Form || ctrlparent is DockHost)
					return true;
			}

			return false;
		}

		#endregion

		#region Autodetect Properties

		[Description("Enables/disables the control as a docking window.")]
		[Category("Syncfusion Docking")]
		[DefaultValue(false)]
		public bool GetEnableDocking(Control ctrl)
		{
			return alEnableDocking.Contains(ctrl);
		} 

		[Description("Enables/disables the control as a docking window.")]
		[Category("Syncfusion Docking")]
		[DefaultValue(false)]
		public void SetEnableDocking(Control ctrl, bool value)
		{
			bool bCh = false;
			if(value)
			{
				if(!alEnableDocking.Contains(ctrl))
				{
					bCh = true;
					alEnableDocking.Add(ctrl);
				}

				// For the new EnableDocking support - bypass this method at design time.
				if(dcHostForm == null || dcHostForm.HostControl == null || bInBeginEndInit)
					return;
				DockHostController dhc = GetDockHostController(ctrl);

				// If the control is already initialized then there is no operation!
				if(dhc != null)
					return;
				
				// Use the default docking side (left).
				this.InternalEnableDocking(ctrl, DockingStyle.Left, -1);
			}
			else
			{
				if(this.DesignMode)
				{
					IDesignerHost idh = GetService(typeof(IDesignerHost)) as IDesignerHost;
					if(idh != null && !idh.Loading)
					{
						if (alInheritedControls.Contains(ctrl))
						{
							MessageBox.Show("This is an inherited control. Docking can be disabled only in the base form.", "Syncfusion - Essential Tools", MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}
					}
				}

				// Remove autodetect controls from the list.
				if(alEnableDocking.Contains(ctrl))
				{
					bCh = true;
					alEnableDocking.Remove(ctrl);
				}

				// If the control is already initialized
				DockHostController dhc = GetDockHostController(ctrl);
                if (dhc == null)
                {
                    return;
                }

				if(ctrlLastActive == ctrl)
					ctrlLastActive = null;

				if(dhc.bInMDIMode)
				{
					if(dhc.ctrlReference != null)
						this.SetAsMDIChild(ctrl, false);
					else
						dhc.bInMDIMode = false;
				}

				if(dhc.AutoHideMode)
					dhc.AutoHideMode = false;	
				
				if(dhc.ParentController is DockTabController)
					(dhc.ParentController as DockTabController).RemoveDockHostFromTab(dhc, false);

				if(dhc.FloatOnly)
					dhc.FloatOnly = false;

				if(dhc.Floating)
					dhc.TransitToPrevDock();
				
				// Gracefully move the windows when unplugged in the visual designer mode.
				Rectangle rcCtrlScreen = dhc.HostControl.RectangleToScreen(dhc.HostControl.Controls[0].Bounds);

				UndockFromController(dhc);
				RemoveController(dhc);
				if(dhcInFocus == dhc)
					dhcInFocus = null;
				(dhc.HostControl as DockHost).RecSubscribeChildControlEvents(ctrl, false);

				if(this.DesignMode)
				{
					this.dcHostForm.HostControl.Controls.Add(ctrl); // To rollback gracefully
					ctrl.Bounds = this.dcHostForm.HostControl.RectangleToClient(rcCtrlScreen);
				}
				else
                    dhc.HostControl.Controls.Remove(ctrl);
                dhc.Dispose();

				if(this.DesignMode)
				{
					// Remove the text and icon info.
					if(!alInheritedControls.Contains(ctrl))
					{
						if(htText.Contains(ctrl))
							htText.Remove(ctrl);
						if(htIcon.Contains(ctrl))
							htIcon.Remove(ctrl);
					}
					// This is fine to remove, since the visual designer uses the FloatOnly,
					// AutoHideOnLoad & HiddenOnLoad  only at the load time - during which
					// these are checked and acted upon.
					if(htFloatOnly.Contains(ctrl))
						htFloatOnly.Remove(ctrl);
					if(htAHOnLoad.Contains(ctrl))
						htAHOnLoad.Remove(ctrl);
					if(htHiddenOnLoad.Contains(ctrl))
						htHiddenOnLoad.Remove(ctrl);
				}
			}

			// Refresh the properties grid.
			if(this.DesignMode)
			{
				TypeDescriptor.Refresh(ctrl);
				if(bCh)
					this.UpdateDesigner();
			}
		}


		[DocumentationExclude]
		protected virtual DockHostController InternalEnableDocking(Control ctrl, DockingStyle border, int npriority)
		{
			DockHost dh = new DockHost(this, ctrl);
			DockHostController dhc = dh.InternalController as DockHostController;

			// The initial width of the control does not exceed 
			// half the width of the host form.
			int nWidth = (ctrl.Size.Width >= dcHostForm.HostControl.Width / 2)? dcHostForm.HostControl.Width / 2: ctrl.Size.Width;
			DockPreference dp = (border == DockingStyle.Left || border == DockingStyle.Right) ? DockPreference.Horizontal : DockPreference.Vertical;
			dhc.DINew = new DockInfo(dcHostForm, border, npriority, 0, dp, new Rectangle(0, 0, nWidth, ctrl.Size.Height));
			dhc.DICurrent = new DockInfo(dhc.DINew);

			dhc.DINew.dController.InvokeDocking(dhc);

			return dhc;
		}


		[Description("The text displayed by the docking window caption.")]
		[RefreshProperties(RefreshProperties.All), Category("Syncfusion Docking")]
		public void SetDockLabel(Control ctrl, string strtext)
		{
			DockHostController dhc = GetDockHostController(ctrl);
			if(dhc != null)
			{
				dhc.DockLabel = strtext;
				if(this.DesignMode)
				{
					if(htText.Contains(ctrl))
						htText.Remove(ctrl);
					htText.Add(ctrl, strtext);
				}
			}
			else
			{
				if(htText.Contains(ctrl))
					htText.Remove(ctrl);
				htText.Add(ctrl, strtext);
			}
		}

		[Description("The text displayed by the docking window caption.")]
		[RefreshProperties(RefreshProperties.All), Category("Syncfusion Docking")]
		public string GetDockLabel(Control ctrl)
		{
			DockHostController dhc = GetDockHostController(ctrl);
			if(dhc != null)
				return dhc.DockLabel;

			if(htText.Contains(ctrl))
				return htText[ctrl] as string;

			return string.Empty;
		}

		[Description("The index of the image associated with this docking window.")]
		[RefreshProperties(RefreshProperties.All), Category("Syncfusion Docking")]
		public void SetDockIcon(Control ctrl, int index)
		{
			DockHostController dhc = GetDockHostController(ctrl);
			if(dhc != null)
			{
				dhc.ImageIndex = index;
				if(this.DesignMode)
				{
					if(htIcon.Contains(ctrl))
						htIcon.Remove(ctrl);
					htIcon.Add(ctrl, index);
				}
			}
			else
			{
				if(htIcon.Contains(ctrl))
					htIcon.Remove(ctrl);
				htIcon.Add(ctrl, index);
			}
		}

		[Description("The index of the image associated with this docking window.")]
		[RefreshProperties(RefreshProperties.All), Category("Syncfusion Docking")]
		public int GetDockIcon(Control ctrl)
		{
			DockHostController dhc = GetDockHostController(ctrl);
			if (dhc != null)
				return dhc.ImageIndex;

			if(htIcon.Contains(ctrl))
				return (int)htIcon[ctrl];

			return -1;
		}

		[Description("Indicates whether the docking window is set for the float-only mode.")]
		[RefreshProperties(RefreshProperties.All), Category("Syncfusion Docking")]
		public void SetFloatOnly(Control ctrl, bool bfloating)
		{
			DockHostController dhc = GetDockHostController(ctrl);
			if(dhc != null)
			{
				dhc.FloatOnly =bfloating;
				if(this.DesignMode)
				{
					if(htFloatOnly.Contains(ctrl))
						htFloatOnly.Remove(ctrl);
					htFloatOnly.Add(ctrl, bfloating);
				}
			}
			else
			{
				if(htFloatOnly.Contains(ctrl))
					htFloatOnly.Remove(ctrl);
				htFloatOnly.Add(ctrl, bfloating);
			}
		}

		[Description("Indicates whether the docking window is set for the float-only mode.")]
		[RefreshProperties(RefreshProperties.All), Category("Syncfusion Docking")]
		public bool GetFloatOnly(Control ctrl)
		{
			DockHostController dhc = GetDockHostController(ctrl);
			if(dhc != null)
				return dhc.FloatOnly;

			return ( htFloatOnly.Contains(ctrl) && (bool)htFloatOnly[ctrl] );
		}

		[Description("Specifies whether the docking window should be in the autohide mode on application startup."),
		DocumentationExclude, EditorBrowsable(EditorBrowsableState.Never)]
		[RefreshProperties(RefreshProperties.All), Category("Syncfusion Docking")]
		public void SetAutoHideOnLoad(Control ctrl, bool bautohide)
		{
			if(this.DesignMode && !bAutoHideEnabled)
			{
				MessageBox.Show("The AutoHide feature has been disabled for the DockingManager.","DockingManager");
				return;
			}

			if(htAHOnLoad.Contains(ctrl))
				htAHOnLoad.Remove(ctrl);
			htAHOnLoad.Add(ctrl, bautohide);

			if (bautohide && htHiddenOnLoad.Contains(ctrl))
			{
				htHiddenOnLoad.Remove(ctrl);
				htHiddenOnLoad.Add(ctrl, false);
			}
		}

		[Description("Specifies whether the docking window should be in the autohide mode on application startup."),
		DocumentationExclude, EditorBrowsable(EditorBrowsableState.Never)]
		[RefreshProperties(RefreshProperties.All), Category("Syncfusion Docking")]
		public bool GetAutoHideOnLoad(Control ctrl)
		{
			return htAHOnLoad.Contains(ctrl) && (bool)htAHOnLoad[ctrl];
		}

		[Description("Specifies whether the docking window should be hidden on application startup."),
		DocumentationExclude, EditorBrowsable(EditorBrowsableState.Never)]
		[RefreshProperties(RefreshProperties.All), Category("Syncfusion Docking")]
		public void SetHiddenOnLoad(Control ctrl, bool bhidden)
		{
			if(htHiddenOnLoad.Contains(ctrl))
				htHiddenOnLoad.Remove(ctrl);
			htHiddenOnLoad.Add(ctrl, bhidden);

			if (bhidden && htAHOnLoad.Contains(ctrl))
			{
				htAHOnLoad.Remove(ctrl);
				htAHOnLoad.Add(ctrl, false);
			}
		}

		[Description("Specifies whether the docking window should be hidden on application startup."),
		DocumentationExclude, EditorBrowsable(EditorBrowsableState.Never)]
		[RefreshProperties(RefreshProperties.All), Category("Syncfusion Docking")]
		public bool GetHiddenOnLoad(Control ctrl)
		{
			return htHiddenOnLoad.Contains(ctrl) && (bool)htHiddenOnLoad[ctrl];
		}

		#endregion

		#region IDockingManagerDesignerInvoke Members

		MainFormController IDockingManagerDesignerInvoke.GetHostFormController()
		{
			return this.dcHostForm;
		}

		ArrayList IDockingManagerDesignerInvoke.GetEnableDockingList()
		{
			return this.alEnableDocking;
		}

		ArrayList IDockingManagerDesignerInvoke.GetFFControllerList()
		{
			return this.alFFControllers;
		}

		ArrayList IDockingManagerDesignerInvoke.GetControllerList()
		{
			return this.alControllers;
		}

		Hashtable IDockingManagerDesignerInvoke.GetTextTable()
		{
			return this.htText;
		}

		Hashtable IDockingManagerDesignerInvoke.GetIconTable()
		{
			return this.htIcon;
		}
		
		ArrayList IDockingManagerDesignerInvoke.GetInheritedControlsList()
		{
			return this.alInheritedControls;
		}


		DockHostController IDockingManagerDesignerInvoke.GetDHCInFocus()
		{
			return this.dhcInFocus;
		}

		void IDockingManagerDesignerInvoke.SetDHCInFocus(DockHostController dhc)
		{
			this.DHCInFocus = dhc;
		}

		bool IDockingManagerDesignerInvoke.LoadFromStream(Stream file)
		{
			return this.LoadFromStream(file);
		}

		void IDockingManagerDesignerInvoke.ApplyDHCFloatOnlySettings()
		{
			this.ApplyDHCFloatOnlySettings();
		}

		object IDockingManagerDesignerInvoke.GetPrimarySelection()
		{
			bool bDesignMode = true;

			Trace.Assert(this.DesignMode == bDesignMode);

			ISelectionService iss = GetService(typeof(ISelectionService)) as ISelectionService;
			return iss.PrimarySelection;
		}

		void IDockingManagerDesignerInvoke.SetSelectedComponents(System.Collections.ICollection clln, SelectionTypes seltype)
		{
			bool bDesignMode = true;

			Trace.Assert(this.DesignMode == bDesignMode);

			ISelectionService iss = GetService(typeof(ISelectionService)) as ISelectionService;
			iss.SetSelectedComponents(clln, seltype);
		}

		#endregion

		/// <summary>
		/// To handle hovering over the parents of docking windows.
		/// </summary>
		protected class ManagerMessageFilter : IMessageFilter
		{
			internal DockingManager dockingMgr = null;
			
			internal ManagerMessageFilter(DockingManager dmgr)
			{
				dockingMgr = dmgr;
			}

			#region IMessageFilter Members

			public bool PreFilterMessage(ref Message m)
			{
				if(dockingMgr.AHInViewTab != null)
				{
					if(m.Msg >= 0x200 && m.Msg <= 0x209)
					{
    					int dwPos = (int)m.LParam;
						Point pt = new Point(NativeMethods.LOWORD(dwPos), NativeMethods.HIWORD(dwPos));
						NativeMethods.POINT pTmp = default(NativeMethods.POINT);
						pTmp.X = pt.X;
						pTmp.Y = pt.Y;
						Syncfusion.Runtime.InteropServices.NativeMethods.ClientToScreen(m.HWnd, ref pTmp);
						dockingMgr.AHInViewTab.MFMouseMessageHandler(new Point(pTmp.X, pTmp.Y));
					}
					else if(m.Msg == 0x2a2 || m.Msg == 0x2a3)
						dockingMgr.AHInViewTab.MFMouseMessageHandler(Point.Empty);
				}

				// Repaint the caption of the focused docking window when a click lands outside it.
				if(dockingMgr.dhcInFocus != null)
				{
					if (m.Msg == 0x201 || m.Msg == 0x204 || m.Msg == 0x207)
					{
						if(!NativeMethods.IsChild(dockingMgr.dhcInFocus.HostControl.Handle, m.HWnd))
						{
							DockHost dh = dockingMgr.dhcInFocus.HostControl as DockHost;
							dh.Invalidate(dh.TitleBar.CaptionRect);
						}
					}
				}

				return false;
			}

			#endregion
		}		
	}
}
