/*
 * Declares the shared types the controls use to talk to each other: enums that name calculator
 * keys, docking sides, mouse actions and layout choices; delegates that fix event-handler
 * signatures; and interfaces that split each control into a host, a renderer and a data object.
 * For tabs, an ITabControl host exposes an ITabPanelRenderer, which reads an ITabPanelData whose
 * items are ITabData drawn by ITabRenderer instances. Bars follow the same pattern through
 * IBarControl, IBarRenderer and IBarItemRenderer. For calculators, buttons and engines share the
 * CalcActions values, and the engine reports back through ICalculatorEngineParent. Several enums
 * are serializable or flags, so their numbers are part of stored data and of bitwise tests.
 */
namespace Syncfusion.Windows.Forms.Tools
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Text;
	using System.Resources;
	using System.Drawing.Design;
	using System.ComponentModel.Design;
	using System.Security.Permissions;

	/// <summary>
	/// Each digit member carries its own digit as its value, so (CalcActions)7 is CalcDigit7, and
	/// (int)action gives the digit whenever action is at most 9. Operators take 10 to 23 and the
	/// special keys take 24 to 27. Because the type is serializable, stored actions keep these
	/// numbers, so renumbering would change what saved data means.
	/// </summary>
	[Serializable]
	public enum CalcActions
	{
		CalcDigit0 = 0, 
		CalcDigit1 = 1,	
		CalcDigit2 = 2,	
		CalcDigit3 = 3,	
		CalcDigit4 = 4,	
		CalcDigit5 = 5,	
		CalcDigit6 = 6,	
		CalcDigit7 = 7,	
		CalcDigit8 = 8,	
		CalcDigit9 = 9,	
		CalcOperatorNone = 10, 
		CalcOperatorMultiply = 11, 
		CalcOperatorPlus = 12,	
		CalcOperatorMinus = 13,	
		CalcOperatorDivide = 14,	
		CalcOperatorPercent = 15,	
		CalcOperatorEquals = 16,	
		CalcOperatorMemoryClear = 17,	
		CalcOperatorMemoryRecall = 18,	
		CalcOperatorMemoryStore = 19,	
		CalcOperatorMemoryPlus = 20,	
		CalcOperatorReciprocal = 21,	
		CalcOperatorSqrt = 22,	
		CalcOperatorSign = 23,	
		CalcSpecialClear = 24,	
		CalcSpecialClearEntry = 25,	
		CalcSpecialDecimal = 26,	
		CalcSpecialBackspace = 27	
	}

	/// <summary>
	/// ICalculatorButtonParent.ButtonAction and ICalculatorEngine.HandleAction take the same
	/// CalcActions type, so an action from a pressed button can be passed to an engine without any
	/// conversion.
	/// </summary>
	public delegate void CalculatorButtonEventHandler(object sender, CalculatorButtonEventArgs arg);

	/// <summary>
	/// Members carry the implicit values 0, 1 and 2. Done and Canceled match SplashCloseType by
	/// name and position, but the third member differs: Deactivated here, TimedOut there.
	/// </summary>
	public enum CalculatorCloseType
    {
        Done,
        Canceled,
        Deactivated
    }

	public delegate void CalculatorLayoutTypeChangedEventHandler(object sender, CalculatorLayoutTypeChangedEventArgs arg);

	/// <summary>
	/// Numbering starts at 1, so a field left at its default of zero matches neither layout. Being
	/// serializable, the values persist as numbers.
	/// </summary>
	[Serializable]
	public enum CalculatorLayoutTypes
	{
		WindowsStandard	= 1, 
		Financial = 2
	}

	/// <summary>
	/// Left is zero, so it is the value an unset field holds.
	/// </summary>
	public enum CalculatorPopupAlignment
	{
		Left	= 0,
		Right	= 1,
	}

	public delegate void CalculatorStyleChangedEventHandler(object sender, CalculatorStyleChangedEventArgs args);

	public delegate void CalculatorValueCalculatedEventHandler(object sender, CalculatorValueCalculatedEventArgs arg);

	/// <summary>
	/// changeToBoth is zero, so an unset field holds it; the other two choices are 1 and 2.
	/// </summary>
	public enum CasingNormalize
	{
		changeToBoth		= 0,
		changeToLowerOnly   = 1,
		changeToUpperOnly   = 2
	}

	/// <summary>
	/// Has the same member names and values as PassiveDisplayMode but is a separate type, so moving
	/// a value between the two needs an explicit cast through its number.
	/// </summary>
	public enum ClipModes
	{
		IncludeLiterals			= 0,
		ExcludeLiterals			= 1
	}

	/// <summary>
	/// Each side is one bit: Top 1, Bottom 2, Left 4, Right 8. All is 15, the sum of the four, so
	/// All &amp; Left gives Left. None has the implicit value 0 and matches no side. The Editor
	/// attribute registers the named type as the UITypeEditor used for this type at design time.
	/// </summary>
	[System.Flags]
	[Editor(typeof(Syncfusion.Windows.Forms.Design.EnumFlagsEditor), typeof(UITypeEditor))]
	public enum CommandBarDockBorder
	{
        None,
		Top		= 1,
		Bottom	= 2,
		Left	= 4,
		Right	= 8,
		All		= 15
	}

	/// <summary>
	/// Top, Bottom, Left and Right share their numbers with CommandBarDockBorder, so a docked side
	/// casts to the matching border bit; for example, Left 4 becomes border Left 4. Float is 32,
	/// above every border bit, and None 0 casts to border None.
	/// </summary>
	public enum CommandBarDockState
	{
		None   = 0,
		Top    = 1,
		Bottom = 2,
		Left   = 4,
		Right  = 8,
		Float  = 32
	}

	/// <summary>
	/// Numbered 0 to 4 in a different scheme from CommandBarDockState: Left is 2 here but 4 there.
	/// Map between the two by name, not by cast.
	/// </summary>
	public enum CommandBarResizeType
	{
		Top = 0,
		Bottom = 1,
		Left = 2,
		Right = 3,
		None = 4
	}

	public delegate void CommandBarStateChangingEventHandler(object obj, CommandBarStateChangingEventArgs arg);

	public delegate void CommandBarWrappingEventHandler(object obj, CommandBarWrappingEventArgs arg);

	[Syncfusion.Documentation.DocumentationExclude]
	public delegate void ControllerChangedEH(object obj, ControllerChangedEventArgs arg);

	/// <summary>
	/// Same two-value shape as ClipModes, with IncludeFormatting as zero and so the default of an
	/// unset field.
	/// </summary>
	public enum CurrencyClipModes
	{
		IncludeFormatting		= 0,
		ExcludeFormatting		= 1
	}

	public delegate void DockActivationChangedEventHandler(object sender, DockActivationChangedEventArgs arg);

	public delegate void DockAllowEventHandler(object sender, DockAllowEventArgs arg);

	public delegate void DockContextMenuEventHandler(object sender, DockContextMenuEventArgs arg);

	/// <summary>
	/// Tabbed is 3 here but 4 in DockingStyle, and None 4 here has no DockingStyle counterpart, so
	/// the two enums do not convert by number.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public enum DockPreference
	{
		All			= 0,
		Horizontal	= 1,
		Vertical	= 2,
		Tabbed		= 3,
		None		= 4
	}

	public delegate void DockStateChangeEventHandler(object sender, DockStateChangeEventArgs arg);

	public delegate void DockVisibilityChangedEventHandler(object sender, DockVisibilityChangedEventArgs arg);

	/// <summary>
	/// The sides take 0 to 3, then Tabbed 4 and Fill 5. Left is zero and so is the default of an
	/// unset field.
	/// </summary>
	public enum DockingStyle
	{
		Left	= 0,
		Right	= 1,
		Top		= 2,
		Bottom	= 3,
		Tabbed	= 4,
		Fill	= 5
	}

	/// <summary>
	/// XY is 3, the bitwise or of X 1 and Y 2, so (axis &amp; DragAxis.X) != 0 is true for both X
	/// and XY even without a Flags attribute. None 0 allows movement on neither axis.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public enum DragAxis
	{
		None = 0,
		X = 1,
		Y = 2,
		XY = 3
	}

	/// <summary>
	/// Its signature matches ITabControl.OnDrawItem, so a host's OnDrawItem method group converts
	/// to this type and can be assigned to ITabRenderer.DrawItemCallback. Unlike
	/// DrawTabEventHandler it has no sender and returns bool.
	/// </summary>
	public delegate bool DrawItemCallback(DrawTabEventArgs eventArgs);

	public delegate void DrawTabEventHandler(object sender, DrawTabEventArgs drawItemInfo);

	public delegate void GroupItemRenamedEventHandler(object obj, GroupItemRenamedEventArgs arg);

	#region GroupLayout
	/// <summary>
	/// Values start at 1, so zero, the default of an unset field, names no layout.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public enum GroupLayout
	{
		Vertical	= 1,
		Horizontal	= 2
	}
	#endregion GroupLayout

	#region IAllowMakeDirty
	/// <summary>
	/// IAllowMakeDirty, IBarManagerDesigner and IToolbarDesigners all declare SetDirty() with the
	/// same signature, so one public method on a class satisfies all three.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public interface IAllowMakeDirty
	{
		void SetDirty();
	}
	#endregion

	#region IBarManagerDesigner
	/// <summary>
	/// GetService has the shape of IServiceProvider.GetService, taking a Type and returning object.
	/// DesignerHost is the System.ComponentModel.Design host, and MdiClientWnd is a raw window
	/// handle returned as IntPtr.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public interface IBarManagerDesigner
	{
		void SetDirty();
		object GetService(Type type);
		IDesignerHost DesignerHost{ get; }
		IntPtr MdiClientWnd{ get; }
	}
	#endregion

	#region IButtonEditParent
	/// <summary>
	/// Each callback passes the child button together with its new size or alignment, so the parent
	/// receives the changed value as an argument rather than reading it back.
	/// </summary>
	public interface IButtonEditParent
	{
		void ChildButtonSizeChanged(ButtonEditChildButton btn, Size newSize);
		void ChildButtonAlignmentChanged(ButtonEditChildButton btn, ButtonAlignment newAlign);
	}
	#endregion

	#region ICBControllerDesignerInvoke
	[Syncfusion.Documentation.DocumentationExclude]
	public interface ICBControllerDesignerInvoke
	{
		CommandBarController.CommandBarsCollection GetCommandBarsList();
		CommandDockBar GetCommandDockBarL();
		CommandDockBar GetCommandDockBarT();
		CommandDockBar GetCommandDockBarR();
		CommandDockBar GetCommandDockBarB();
		void InitializeCBController();
	}
	#endregion

	#region ICalculatorButtonParent
	/// <summary>
	/// Carries a single CalcActions value, the same type ICalculatorEngine.HandleAction accepts.
	/// </summary>
	public interface
	ICalculatorButtonParent
	{
		void
		ButtonAction(CalcActions action);
	}
	#endregion ICalculatorButtonParent
	#region ICalculatorEngine
	/// <summary>
	/// Input arrives as one CalcActions value per HandleAction call, so typing 1 then 2 becomes two
	/// calls, CalcDigit1 and then CalcDigit2, each returning a bool. GetValue and SetValue exchange
	/// the current CalculatorValue, and Reset takes no arguments.
	/// </summary>
	public interface
	ICalculatorEngine
	{
		bool
		HandleAction(CalcActions action);

		CalculatorValue
		GetValue();

		void
		SetValue(CalculatorValue value);

		void
		Reset();

	}
	#endregion ICalculatorEngine
	#region ICalculatorEngineParent
	/// <summary>
	/// A single call carries the value, an error flag, a message string and the memory as a double,
	/// so a parent can refresh all of its display from these arguments alone.
	/// </summary>
	public interface
	ICalculatorEngineParent
	{
		void
		EngineValueChanged(CalculatorValue internalValue, bool errorCondition, string feedbackMessage, double memoryValue);
	}
	#endregion

	#region ICommandBarDesignerComponentInvoke
	[Syncfusion.Documentation.DocumentationExclude]
	public interface ICommandBarDesignerComponentInvoke
	{
		void RaiseComponentChanged();
	}
	#endregion

	#region ICommandBarDesignerInvoke
	[Syncfusion.Documentation.DocumentationExclude]
	public interface ICommandBarDesignerInvoke
	{
		void HandleMouseMove(Point ptclient);
		void SetChildControlBounds();
	}
	#endregion

	#region ICommandBarSerializer
	[Syncfusion.Documentation.DocumentationExclude]
	public interface ICommandBarSerializer
	{
		void GetCommandBarData(CommandBar cbar);
		void SetCommandBarData(CommandBar cbar);
	}
	#endregion

	#region IDataListViewOwner
	/// <summary>
	/// GetImageColumnIndex returns an index in the same int form that GetColumnWidth takes, so its
	/// result can be passed straight back to get that column's width.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public interface IDataListViewOwner
	{
		int GetImageColumnIndex();
		int GetColumnWidth(int columnIndex);
	}
	#endregion

	#region IDesignerMouseHook
	[Syncfusion.Documentation.DocumentationExclude]
	public interface IDesignerMouseHook
	{
		void HandleMouseDown(MouseButtons button, Point ptscreen);
		void HandleDoubleClick(Point ptscreen);
	}
	#endregion

	#region IDockingManagerDesignerComponentInvoke
	[Syncfusion.Documentation.DocumentationExclude]
	public interface IDockingManagerDesignerComponentInvoke
	{
		void UpdateFFHookStatus();
		void RaiseComponentChanged();
	}
	#endregion

	#region IDraggable
	/// <summary>
	/// DragDockInfo and DragRectangle have setters, so drag state is stored on the draggable object
	/// between calls. InitiateDrag receives the MouseAction and point of the mouse event, and
	/// AllowedDragAxis answers for each point with a DragAxis value.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public interface IDraggable
	{
		DockControllerBase InternalController{ get; }
		DockInfo DragDockInfo{ get; set; }
		Rectangle DragRectangle{ get; set; }

		bool IsSuitableDockTarget(DockControllerBase dc);
		bool InitiateDrag(MouseAction action, Point pt);
		DragAxis AllowedDragAxis(Point ptdrag);
		bool DrawHollow();
		void AbortDrag();
	}
	#endregion


	#region IGroupBarDesignerInvoke
	[Syncfusion.Documentation.DocumentationExclude]
	public interface IGroupBarDesignerInvoke
	{
		int GetGroupAtLocation(Point pt);
	}
	#endregion IGroupBarDesignerInvoke
	
	#region IGroupViewDesignerInvoke
	/// <summary>
	/// Both methods take MouseButtons and Point in the same order as
	/// IDesignerMouseHook.HandleMouseDown.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public interface IGroupViewDesignerInvoke
	{
		void HandleMouseDown(MouseButtons button, Point pt);
		void HandleMouseUp(MouseButtons button, Point pt);
	}
	#endregion IGroupViewDesignerInvoke

	#region IIntegratedScrollClient
	/// <summary>
	/// Methods come in up/down pairs: the Is...Enabled queries return bool, and the ...Pressed
	/// calls take no arguments. IIntegratedScrollContainer names the same two buttons in its
	/// Invalidate methods.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public interface
	IIntegratedScrollClient
	{
		bool
		IsUpScrollButtonEnabled();

		bool
		IsDownScrollButtonEnabled();

		void
		UpScrollButtonPressed();

		void
		DownScrollButtonPressed();
	}
	#endregion IIntegratedScrollClient

	#region IIntegratedScrollContainer
	/// <summary>
	/// The down and up handlers each take a point and return a bool per point, while the two
	/// Invalidate methods take no arguments.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public interface
	IIntegratedScrollContainer
	{
		void
		InvalidateUpScrollButton();

		void
		InvalidateDownScrollButton();

		bool
		HandleScrollButtonDown(Point pt);

		bool
		HandleScrollButtonUp(Point pt);
	}
	#endregion IIntegratedScrollContainer

	#region IListenForMainFormVisibilityChange
	[Syncfusion.Documentation.DocumentationExclude]
	public interface
	IListenForMainFormVisibilityChange
	{
		void
		OnChangedVisibility(bool visible);
	}
	#endregion IListenForMainFormVisibilityChange

	#region ISplashParent
	/// <summary>
	/// All three notifications pass the SplashPanel. Only the closing one adds a SplashCloseType,
	/// which is Done, Canceled or TimedOut.
	/// </summary>
	public interface
	ISplashParent
	{
		void SplashShowingNotify(SplashPanel splashPanelObject);

		void SplashDisplayedNotify(SplashPanel splashPanelObject);

		void SplashClosingNotify(SplashPanel splashPanelObject, SplashCloseType splashCloseType);
	}
	#endregion ISplashParent

	#region ISplashWrapperFormListener
	public interface
	ISplashWrapperFormListener
	{
		void
		SplashFormDisplayedNotify();

		void
		SplashFormClosedNotify();
	}
	#endregion

	/// <summary>
	/// This is the interface that any "parent" control must implement to
	/// be able to contain the tabbed panel.  It's a delegate class that
	/// the tabbed panel uses to communicate to the main control.
	/// </summary>
	public interface ITabControl
	{
		/// <summary>
		/// OnRepaint takes a RectangleF, while ITabPanelRenderer.OnPaint takes an integer Rectangle
		/// clip, so the two areas differ in type.
		/// </summary>
		void OnTabPanelBoundsAffected();
		void OnRepaint(RectangleF affectedRect);
		Graphics GetGraphics();
		Control GetControl();

		/// <summary>
		/// Same signature as the DrawItemCallback delegate.
		/// </summary>
		bool OnDrawItem(DrawTabEventArgs eventArgs);

		void OnScrollPositionChanged();

		bool IsDesignMode();

		/// <summary>
		/// Renderer, ThemedDrawing and ThemesEnabled are read-only, so the host decides which
		/// renderer and theme drawing the panel uses.
		/// </summary>
		ITabPanelRenderer Renderer { get; }
		ThemedTabDrawing ThemedDrawing { get; }
		bool ThemesEnabled { get; }
	}

	#region ITabControlExtDesigner
	[Syncfusion.Documentation.DocumentationExclude]
	public interface
	ITabControlExtDesigner
	{
		void InitTypeLoaderComponent();

		void RemoveUnserializableChildControls();
	}
	#endregion

	
	#region ITabData
	/// <summary>
	/// Extends IDisposable, so items such as those CreateNewTabData returns can be disposed through
	/// Dispose or a using block. BoundsAffected and PropertyChanged are separate plain EventHandler
	/// events, so a listener can tell a bounds change apart from other property changes.
	/// </summary>
	public interface ITabData : System.IDisposable
	{
		Font Font { get; set; }
		Color BackColor { get; set; }
		string Text { get; set; }
		string ToolTip { get; set; }
		int ImageIndex { get; set; }
		event EventHandler BoundsAffected;
		event EventHandler PropertyChanged;
	}
	#endregion
	#region ITabDefaultProperties
	/// <summary>
	/// Each default takes both the panel data and the tab control, whereas
	/// ITabPanelDefaultProperties offers the same six defaults with no arguments.
	/// </summary>
	public interface
		ITabDefaultProperties
	{
		Color DefaultTabPanelBackgroundColor(ITabPanelData panelData
			, ITabControl tabControl);
		Color DefaultActiveTabColor(ITabPanelData panelData, ITabControl tabControl);
		Color DefaultInactiveTabColor(ITabPanelData panelData, ITabControl tabControl);
		Font DefaultTabPanelFont(ITabPanelData panelData, ITabControl tabControl);
		Font DefaultActiveTabFont(ITabPanelData panelData, ITabControl tabControl);
		Font DefaultInactiveTabFont(ITabPanelData panelData, ITabControl tabControl);

		SizeF GetOverlapSize();

		bool DrawLeftToRight{ get; }
		bool ShowInDesignMode{ get; }
	}
	#endregion

	#region ITabFeedback
	[Syncfusion.Documentation.DocumentationExclude]
	public interface	ITabFeedback
	{
		bool ProvideTabFeedback(IDraggable idg, MouseAction action);
	}
	#endregion

	
	#region ITabPanelData
	/// <summary>
	/// Every property is read-only except SelectedIndex. OnSelectedIndexChanged receives the
	/// previous and current index; moving from tab 0 to tab 2, for example, passes (0, 2).
	/// PropertyChanged uses TabPanelPropertyChangedEventHandler, whose sender is typed as
	/// ITabPanelData rather than object.
	/// </summary>
	public interface
		ITabPanelData
	{
		string TabStyle{get;}
		TabAlignment Alignment{get;}
		SizeF TabSize{get;}
		int TabGap{get;}
		bool Multiline{get;}
		TabSizeMode SizeMode{get;}

		Color BackColor{get;}
		Font Font{get;}
		Font ActiveTabFont{get;}
		Color ActiveTabColor{get;}
		Color InactiveTabColor{get;}

		ImageList ImageList{get;}
		int SelectedIndex{get; set;}
		StringAlignment TextAlignment{get;}
		StringAlignment TextLineAlignment{get;}
		RelativeImageAlignment ImageAlignmentR{get;}
		bool RotateTextWhenVertical{get;}
		System.Drawing.Point Padding{get;}
		bool HotTrack{get;}
		bool ShowToolTips{get;}
		bool UserMoveTabs{get;}

		/// <summary>
		/// CreateNewTabData returns an ITabData, the same type ITabRenderer.TabData holds.
		/// </summary>
		TabDataCollection TabsData{get;}
		ITabData CreateNewTabData();
		event TabPanelPropertyChangedEventHandler PropertyChanged;

		void OnSelectedIndexChanged(int previousIndex, int curIndex);
	}
	#endregion
	#region ITabPanelDefaultProperties
	public interface
		ITabPanelDefaultProperties
	{
		Color DefaultActiveTabColor();
		Color DefaultInactiveTabColor();
		Color DefaultTabPanelBackgroundColor();
		Font DefaultTabPanelFont();
		Font DefaultActiveTabFont();
		Font DefaultInactiveTabFont();
	}

	#endregion 

	#region ITabPanelRenderer
	/// <summary>
	/// Layout and GetPreferredSize both take a Graphics. GetPreferredSize takes the size by ref, so
	/// the caller passes a starting SizeF and reads the result from the same variable.
	/// </summary>
	public interface ITabPanelRenderer
	{
		bool NeedMouseMove{get;}
		bool NeedLayout{get;}

		void
		Layout(Graphics g);

		ITabPanelData TabPanelData{ get; set; }

		RectangleF Bounds{ get; set; }

		/// <summary>
		/// CanScrollLeft and CanScrollRight answer for the two ScrollDirection values, Left 0 and
		/// Right 1. Scroll then takes one of those directions and a ScrollIncrement, Tab 0 or Page
		/// 1.
		/// </summary>
		bool
		ScrollingSupported{get;}


		bool
		CanScrollLeft{get;}

		bool
		CanScrollRight{get;}

		void
		Scroll(ScrollIncrement increment, ScrollDirection direction);

		void GetPreferredSize(Graphics g, ref SizeF size);
		Rectangle GetTabBounds(int i);

		void OnPaint(Graphics g, Rectangle clipRect);

		/// <summary>
		/// Returns a tab index as an int, the same kind of index GetTabBounds takes.
		/// </summary>
		int HitTestTabs(PointF mousePosition, bool inTransformedCoOrds);

		void OnMouseMove( MouseEventArgs	e );
		void OnMouseLeave( EventArgs	e );
		void OnMouseDown( MouseEventArgs	e );
		void OnMouseUp( MouseEventArgs	e );

		void OnGotFocus( EventArgs e );
		void OnLostFocus( EventArgs e );

		/// <summary>
		/// Has the shape of Windows Forms Control.ProcessCmdKey, taking a ref Message and Keys and
		/// returning bool, so a host control can forward the arguments of its own override
		/// unchanged.
		/// </summary>
		bool ProcessCmdKey(ref Message msg, Keys keyData);

		void CancelTabDrag();

		void ValidateScrollOffset(bool makeSelectedTabVisible, bool invalidate);
	}
	#endregion

	#region ITabRenderer
	/// <summary>
	/// This is the interface that any rendering class for a tabpage must implement.
	/// </summary>
	public interface ITabRenderer	// This is a single tab renderer
	{

		/*
		GetPreferredSize and OnPaint will called by TabControl
		to determine the size of all it's tab pages.  The easiest
		way to do custom tabs is to inherit from one of the default
		tab renderers and override these two functions.
		*/
		SizeF GetPreferredSize(Graphics g);	// return width = width occupied for Page header,
								// height = combined height of header and client area

		ITabData TabData{ get; set; }
		/// <summary>
		/// Bounds and HotTrack have setters, so the owner can place a tab and switch its hot-track
		/// state from outside.
		/// </summary>
		RectangleF Bounds{ get; set; }
		bool HotTrack{ get; set; }

		bool HitTest(PointF mousePosition);	// determine whether point is "hit" by this tab

		RectangleF GetRedrawBounds();	// returns the maximum redraw area, used for calculating whether
							// an area is dirty
		RectangleF GetCurrentBounds();	// returns the maximum redraw area, used for calculating whether
							// an area is dirty

		TabAlignment TabAlignment {get; set;}

		/// <summary>
		/// Same signature as ITabPanelRenderer.OnPaint.
		/// </summary>
		void OnPaint(Graphics g, Rectangle clipRect);

		void TabPropertyChanged();

		/// <summary>
		/// Holds a delegate of the DrawItemCallback type, which takes DrawTabEventArgs and returns
		/// bool.
		/// </summary>
		DrawItemCallback DrawItemCallback{ get; set; }

	}
	#endregion
	#region ITabbedMDIChildForm
	/// <summary>
	/// This is the interface used in TabbedMDIManager to communicate with Child Forms of type another than TabbedMDIChildForm.
	/// </summary>
	public interface ITabbedMDIChildForm
	{
		/// <summary>
		/// Attach and detach both pass the TabbedMDIManager. The context-menu calls pass a
		/// ParentBarItem from the XPMenus namespace.
		/// </summary>
		void OnAttachTabbedMDI(TabbedMDIManager manager);

		void OnDetachTabbedMDI(TabbedMDIManager manager);

		void OnTabContextMenuPopup(Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem contextMenuParentItem);

		void OnTabContextMenuClosed(Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem contextMenuParentItem);
	}
	#endregion
	

	#region IToolbarDesigners
	[Syncfusion.Documentation.DocumentationExclude]
	public interface IToolbarDesigners
	{
		void SetDirty();
	}
	#endregion

	#region MaskCharTypes
	/// <summary>
	/// Values run from 0 to 13 with no gaps, so an int v names a member exactly when 0 &lt;= v
	/// &lt;= 13.
	/// </summary>
	public enum MaskCharTypes
	{
		maskCharDigitRequired		= 0,
		maskCharDecimal				= 1,
		maskCharThousands			= 2,
		maskCharTimeSep				= 3,
		maskCharDateSep				= 4,
		maskCharEscape				= 5,
		maskCharCharacterRequired	= 6,
		maskCharUppercase			= 7,
		maskCharLowercase			= 8,			

		maskCharAplhaNumericRequired	= 9,
		maskCharAlphaNumericOptional	= 10,
		maskCharDigitOptional			= 11,
		maskCharCharacterOptional		= 12,
		maskCharLetterRequired			= 13
	}
	#endregion

	#region MaskedUsageMode
	/// <summary>
	/// Normal is zero, so it is the mode of an unset field.
	/// </summary>
	public enum MaskedUsageMode
	{
		Normal	= 0,
		Numeric = 1
	}
	#endregion

	/// <summary>
	/// MouseAction counts from 1 and MouseActions from 0, so their shared names differ by one:
	/// LBtnDown is 1 here and 0 there. A cast between the two therefore lands on the wrong member.
	/// Only this enum has LBtnDblClk, and only MouseActions has Drag and None.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public enum MouseAction
	{
		LBtnDown = 1,
		LBtnUp = 2,
		RBtnDown = 3,
		RBtnUp = 4,
		LBtnDblClk = 5,
		MouseMove = 6,
		MouseLeave = 7,
	}
	
	[Syncfusion.Documentation.DocumentationExclude]
	public enum MouseActions
	{
		LBtnDown = 0,
		LBtnUp = 1,
		RBtnDown = 2,
		RBtnUp = 3,
		Move = 4,
		Leave = 5,
		Drag = 6,
		None = 7
	}

	/// <summary>
	/// Same names and values as ClipModes, in a separate type.
	/// </summary>
	public enum PassiveDisplayMode
	{
		IncludeLiterals			= 0,
		ExcludeLiterals			= 1
	}

	public delegate void PopupCalculatorClosingEventHandler(object sender, CalculatorClosingEventArgs args);

	public delegate void ProvideBrushEventHandler(object sender, ProvideBrushEventArgs args);

	/// <summary>
	/// Serializable with explicit values 0 to 4, so stored alignments keep these numbers.
	/// </summary>
	[Serializable]
	public enum RelativeImageAlignment
	{
		LeftOfText		= 0,
		RightOfText		= 1,
		AboveText		= 2,
		BelowText		= 3,
		Overlap			= 4,
	}

	[Syncfusion.Documentation.DocumentationExclude]
	public delegate void RenameCompleteEventHandler(object obj, RenameCompleteEventArgs arg);

	/// <summary>
	/// Left 0 and Right 1 are the directions ITabPanelRenderer.Scroll accepts.
	/// </summary>
	public enum ScrollDirection
	{
		Left = 0,
		Right = 1,
	}

	/// <summary>
	/// Line is another name of Tab: both scroll by one tab.
	/// </summary>
	public enum ScrollIncrement
	{
		Tab = 0,
		Page = 1,
		Line = Tab,
	}

	#region SlideStyle
	public enum SlideStyle
	{
		Horizontal = 0,
		Vertical = 1
	}
	#endregion


	/// <summary>
	/// SystemTray is zero and so the default of an unset field; Custom is 6.
	/// </summary>
	public enum SplashAlignment
	{
		SystemTray	= 0,
		Center		= 1,
		LeftTop		= 2,
		LeftBottom	= 3,
		RightTop	= 4,
		RightBottom	= 5,
		Custom		= 6,
	}

	public enum SplashCloseType
	{
		Done,
		Canceled,
		TimedOut,
	}

	public delegate void SplashClosedEventHandler(object sender, SplashClosedEventArgs args);

	#region SplitterHostEventHandler
	[Syncfusion.Documentation.DocumentationExclude]
	public delegate void SplitterHostEventHandler(object sender, SplitterHostEventArgs e);
	#endregion

	#region TabPanelPropertyChangedEventHandler
	public delegate void TabPanelPropertyChangedEventHandler(ITabPanelData sender, TabPanelPropertyChangedEventArgs args);
	#endregion

	/// <summary>
	/// Normal is zero, so it is the size mode of an unset field. AutoSize is another name of
	/// Normal: both size each tab to its text and image.
	/// </summary>
	public enum TabSizeMode
	{
		Normal		= 0,
		FillToRight	= 1,
		Fixed		= 2,
		ShrinkToFit	= 3,
		AutoSize	= Normal
	}

	/// <summary>
	/// Runs Bottom, Left, Top, Right as 0 to 3, an order different from DockingStyle's Left 0 to
	/// Bottom 3.
	/// </summary>
	public enum TaskbarDockPosition
	{
		Bottom	= 0,
		Left	= 1,
		Top		= 2,
		Right	= 3
	}

	/// <summary>
	/// Values start at 1, so zero names no alignment.
	/// </summary>
	public enum TextAlignment
	{
		Left	= 1,
		Center	= 2,
		Right	= 3
	}

	public delegate void ValidationErrorEventHandler(object sender, ValidationErrorArgs e);

	public delegate void XPTaskBarItemClickHandler(object sender, XPTaskBarItemClickArgs e);
}



namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public delegate void BarItemClickedEventHandler(object sender, BarItemClickedEventArgs args);

	#region BarStyle
	/// <summary>
	/// Each option is one bit, from 0x0001 to 0x0100, with None as 0; MainMenu, HasMenu and MDISysMenu
	/// are other names of IsMainMenu. For example, IsMainMenu |
	/// Visible is 0x12, or 18, and (style &amp; BarStyle.Visible) != 0 tests a single option. Being
	/// serializable, stored styles keep these numbers.
	/// </summary>
	[
	Serializable,
	Flags
	]
	public enum BarStyle
	{
		None		= 0x0000,
		AllowQuickCustomizing	= 0x0001,
		IsMainMenu	= 0x0002,
		MultiLine	= 0x0004,
		RotateWhenVertical	= 0x0008,
		Visible		= 0x0010,
		UseWholeRow	= 0x0020,
		DrawDragBorder	= 0x0040,
		MainMenu	= IsMainMenu,
		HasMenu		= IsMainMenu,
		MDISysMenu	= IsMainMenu,
		PlatformDefault	= 0x0080,
		LargeIcons	= 0x0100
	}
	#endregion

	public delegate void CanDropEventHandler(object sender, CanDragDropEventArgs args);
	public delegate void ContainmentChangedEventHandler(object sender, ContainmentChangedEventArgs args);

	#region DockBarPaintEventHandler
	[Browsable(false)]
	[Syncfusion.Documentation.DocumentationExclude]
	public delegate void DockBarPaintEventHandler( object sender, DockBarPaintEventArgs args );
	#endregion

	#region DrawToolbarItemEventHandler
	[Syncfusion.Documentation.DocumentationExclude]
	public delegate void DrawToolbarItemEventHandler(object sender, DrawToolbarItemEventArgs drawItemInfo);
	#endregion

	#region IBarControl
	/// <summary>
	/// Mirrors ITabControl: OnRepaint, GetGraphics and GetControl have the same signatures,
	/// OnBarBoundsAffected matches OnTabPanelBoundsAffected, and a DesignMode property takes the
	/// place of IsDesignMode. It adds ThemedToolBarDrawing and extends IThemedControl.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public interface IBarControl : IThemedControl
	{
		void OnBarBoundsAffected();
		void OnRepaint(RectangleF affectedRect);
		Graphics GetGraphics();
		Control GetControl();
		bool DesignMode{ get; }

		ThemedToolBarDrawing ThemedDrawing { get; }
	}
	#endregion

	#region IBarHost
	[Syncfusion.Documentation.DocumentationExclude]
	public interface IBarHost
	{
		void OnBarBoundsChanged();
	}
	#endregion

	#region IBarItemContainer
	/// <summary>
	/// Group boundaries are marked, removed and queried by passing the BarItem where a group
	/// starts.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public interface IBarItemContainer
	{
		void BeginGroupAt(BarItem barItem);
		void RemoveGroupAt(BarItem barItem);
		bool IsGroupBeginning(BarItem barItem);
		void RemoveItem(BarItem item);

		BarItems Items{ get; }
		BarManager Manager { get; }
	}
	#endregion

	#region IBarItemRenderer
	/// <summary>
	/// Extends IDisposable, so renderers can be disposed. DropDown takes one bool to show or hide
	/// and another for setting the default selection.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public interface IBarItemRenderer : IDisposable
	{
		SizeF GetPreferredSize(Graphics g);
		BarItem BarItem{ get; set; }
		RectangleF Bounds{ get; set; }
		bool NeedCenterVAlign{ get; }
		bool HotTrack{ get; set; }
		bool Active{ get; set; }
		bool Visible { get; set; }
		bool ShowingDropDown{ get; }

		// ThemeSupport
		bool ThemesEnabled { get; set; }

		void
		DropDown( bool show, bool setDefaultSelection );

		bool HitTest(PointF mousePosition);
		bool ShouldDrawText();

		void OnMouseUp( Point pointMouseUp );
		void OnMouseDown( Point pointMouseDown );
		void OnMouseMove( Point pointMouseMove );
		void OnPaint(Graphics g, Rectangle clipRect);

		void DrawSeparator( Graphics g );

		void BarItemPropertyChanged(Syncfusion.ComponentModel.SyncfusionPropertyChangedEventArgs e);
	}
	#endregion

	#region IBarRenderer
	/// <summary>
	/// Combines popup, keyboard-message and mouse-move interfaces with its own members. Here
	/// OnMouseDown returns bool, while ITabPanelRenderer's returns void.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public interface IBarRenderer : IPopupChild, INeedKeyboardMessages, INeedMouseMoveMessages, IPopupParent, IPopupItem, IDisposable
	{
		void StartKeyboardNavigation();
		void StopKeyboardNavigation();
		CommandBarDockState Alignment{ get; set; }

		void Layout(Graphics g);

		Bar Bar{ get; set; }
		bool Customizing{ get; }
		RectangleF Bounds{ get; set; }
		bool ThemesEnabled{ get; set; }

		bool IsShowingDropdown();
		void GetPreferredSize(Graphics g, ref SizeF size);
		Rectangle GetBarItemBounds(int i);
		void OnPaint(Graphics g, Rectangle clipRect);
		int HitTestBarItems(PointF mousePosition);

		void OnMouseMove( MouseEventArgs e );
		void OnMouseLeave( EventArgs e );
		bool OnMouseDown( MouseEventArgs e );
		void OnMouseUp( MouseEventArgs e );

		bool ProcessMnemonic(char charCode);
		bool ProcessShortcut(Keys key);

		void OnDragOver(DragEventArgs drgevent);
		void OnDragDrop(DragEventArgs e);
		void OnDragLeave(EventArgs e);
		void OnGiveFeedback(GiveFeedbackEventArgs gfbevent);

		bool ProcessCmdKey(ref Message msg, Keys keyData);

		void ComputeBarItemPositions(Graphics g);
		IBarControl GetBarControl();
		void SetHotTrack(BarItemRenderer renderer, bool hotTrack);
		void RemoveRenderer(IBarItemRenderer renderer);
		void UpdateRenderers();

		/// <summary>
		/// Has both a getter and a setter, so the bar item is stored on the renderer until it is
		/// read back.
		/// </summary>
		BarItem DelayedPerformClickOnBarItem{ get; set; }
	}
	#endregion

	#region IDndTrackingControl
	/// <summary>
	/// HitTestBarItem fills beforeOrAfter by ref along with the item it returns, and GetCueRect
	/// takes that same pair, so the hit test comes first and its results feed the cue rectangle.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public interface IDndTrackingControl
	{
		Control GetControl();
		BarItem HitTestBarItem(Point mousePosition, ref bool beforeOrAfter);
		Rectangle GetCueRect(BarItem barItem, bool beforeOrAfter);
		bool DesignMode{ get; }
		bool	CanDropItem(BarItem item);
	}
	#endregion

	#region IDropDownItem
	[Syncfusion.Documentation.DocumentationExclude]
	public interface IDropDownItem
	{
		 void ChildClosing(IPopupChild childUI, PopupCloseType popupCloseType);
		 /// <summary>
		 /// Receives the previous alignment and reports the chosen one through out newAlign, so a
		 /// caller passes its current value and keeps the new one for the next call.
		 /// </summary>
		 Point GetLocationForPopupAlignment(PopupRelativeAlignment prevAlign, out PopupRelativeAlignment newAlign);
		 Point[]GetBorderOverlapCue(PopupRelativeAlignment rAlign);
		 Control GetPopupParentControl();
		 void AfterChildClosing();
	}
	#endregion IDropDownItem

	/// <summary>
	/// Internal, so only code in this assembly can implement or call it.
	/// </summary>
	internal interface IFocusableRenderer
	{
		bool IsRelatedControl(Control control);
	}
	internal interface IMouseLeaveHandler
	{
		void OnMouseLeave();
		void HandlerDisconnected();
	}

	#region IRequiresControl
	[Syncfusion.Documentation.DocumentationExclude]
	public interface IRequiresControl
	{
		/// <summary>
		/// Value is typed as object, so implementers must cast it back to their own type.
		/// </summary>
		object Value{ get; set; }
		int MinWidth{ get; }
	}
	#endregion

	/// <summary>
	/// Implicit values 0 to 3 in declaration order.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public enum MoveHint
	{
		moveNext,
		movePrevious,
		moveFirst,
		moveLast
	}

	#region PaintStyle
	/// <summary>
	/// Default is zero, so it is the style of an unset field.
	/// </summary>
	public enum PaintStyle
	{
		Default,
		TextOnly,
		TextOnlyInMenus,
		ImageAndText
	}
	
	#endregion

	#region ParentBarItemStyle
	public enum ParentBarItemStyle
	{
        Default,
        DropDown
	}
	#endregion

	/// <summary>
	/// Flags with no zero member, so a state combines bits: Up | Disabled is 5.
	/// </summary>
	[ Flags
	]
	[Syncfusion.Documentation.DocumentationExclude]
	public enum ScrollArrowState
	{
		Up = 0x0001,
		Down = 0x0002,
		Disabled = 0x0004
	}
    
	#region SubMenuPaintEventHandler
	[Syncfusion.Documentation.DocumentationExclude]
	public delegate void SubMenuPaintEventHandler( object sender, SubMenuPaintEventArgs args );
	#endregion

	#region UpdateType
	/// <summary>
	/// Values are implicit, in declaration order from InsertBefore 0 to LargeIcons 10. Since the
	/// type is serializable, inserting a member mid-list would renumber every member after it.
	/// </summary>
	[Serializable]
	[Syncfusion.Documentation.DocumentationExclude]
    public enum UpdateType
	{
        InsertBefore,
        InsertAfter,
        Remove,
        CustomParentItem,
        ModifiedPaintStyle,
        ModifiedGrouping,
        ModifiedText,
        RecentlyUsedItemClicked,
        CustomBarAdded,
        UsePartialMenus,
        LargeIcons
    }
	#endregion

}
