namespace Syncfusion.Windows.Forms.Tools
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
    using Syncfusion.Windows.Forms.Design;
    using Syncfusion.Windows.Forms.Tools.Design;
    using System.Collections;
	

    /// <summary>
	/// Represents a container for a set of TabPageExts.
	/// </summary>
    [DefaultProperty("TabPages")]
    [Designer("Syncfusion.Windows.Forms.Tools.Design.TabControlExtDesigner, Syncfusion.Tools.Design, Version=1.0.2.4, Culture=neutral, PublicKeyToken=3d67ed1f87d44c89", typeof(System.ComponentModel.Design.IDesigner))]
    [DefaultChildType(typeof(TabPageExt))]
    [ToolboxBitmap(typeof(TabControlExt), "ToolboxIcons.TabControlExt.ico")]
    [DefaultEvent("SelectedIndexChanged")] [LicenseProvider("Syncfusion.Licensing.FusionLicenseProvider, _FusionLic, Version=1.0.0.0, Culture=neutral, PublicKeyToken=632609b4d040f6b4")]
	public class TabControlExt : System.Windows.Forms.Control, ITabControl
	{
        /// <summary>
        /// Event that is fired whenever a tab needs to be painted.
        /// </summary>
        [Category("Behavior")]
        [Description("Occurs whenever a particular item/area needs to be painted.")]
        public event DrawTabEventHandler DrawItem;

        /// <summary>
        /// Event that is fired whenever the 'SelectedIndex' property for this control changes.
        /// </summary>
        [Category("Behavior")]
        [Description("Occurs whenever the 'SelectedIndex' property for this control changes.")]
        public event EventHandler SelectedIndexChanged;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected virtual bool NeedLayout
        {
            get
            {
                bool retVal = this.needLayout;
                if (this.tabPanelRenderer != null)
                {
                    retVal |= this.tabPanelRenderer.NeedLayout;
                }                
                return retVal;
            }
        }

        /// <summary>
        /// Gets the TabPanelRenderer in use.
        /// </summary>
        /// <seealso cref="TabPanelRenderer"/>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ITabPanelRenderer Renderer
        {
            get
            {
                return this.tabPanelRenderer;
            }
        }

        private ThemedTabDrawing themedDrawing;

        private TabPanelData tabPanelData;

        protected virtual TabPanelData TabPanelData
        {
            get
            {
                return this.tabPanelData;
            }
            set
            {
                if (this.tabPanelData != value)
                {
                    if (this.tabPanelData != null)
                    {
                        this.tabPanelData.PropertyChanged -=
                            new TabPanelPropertyChangedEventHandler(TabPanel_PropertyChanged);
                    }
                    this.tabPanelData = value;

                    if (this.tabPanelData != null)
                    {
                        this.tabPanelData.PropertyChanged +=
                            new TabPanelPropertyChangedEventHandler(TabPanel_PropertyChanged);
                    }
                }
            }
        }

        private ITabPanelRenderer tabPanelRenderer;

        private TabPanelDefaultPropertiesReflected tabPanelDefaultProperties;

        private RectangleF internalTabPanelBounds;

        private TabPageExtCollection tabPagesCollection;

        private Syncfusion.Windows.Forms.ScrollButtons scrollButtons;

        private Size scrollButtonSize;        

        private bool needLayout;

        protected void SetNeedLayout(bool value)
        {
            this.needLayout = value;
        }

        private Graphics currentGraphics;

        private TabPageExt currentTabPage;

        /// <summary>
        /// Gets the tab pages contained in this TabControlExt.
        /// </summary>
        /// <value>
        /// A TabPageCollection that represents the tab pages contained by this TabControlExt.
        /// </value>          
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(null)]
        [Description("The TabPages in the TabControl.")]
        [MergableProperty(false)]
        public virtual TabPageExtCollection TabPages
        {
            get
            {
                return this.tabPagesCollection;
            }
        }

        /// <summary>
        /// Gets the number of tabs in the tab strip.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Gets the number of tabs in the tab strip.")]
        public int TabCount
        {
            get
            {
                return this.tabPanelData.TabsData.Count;
            }
        }

        #region Overrides

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WinMessages.WM_THEMECHANGED)
            {
                if(this.themedDrawing != null)
                {
                    this.themedDrawing.RefreshThemeHandle();
                    this.SetNeedLayout(true);
                }  
                
            }
            base.WndProc (ref m);
        }

        #endregion Overrides
        
        /// <summary>
        /// Initializes a new instance of the TabControlExt class through Init.
        /// </summary>
        public TabControlExt()
        {
            this.Init();
        }

        /// <summary>
        /// Initialize the TabPanel.
        /// </summary>
		protected virtual void Init()
		{
            if (this.TabPanelData == null)
            {
                this.TabPanelData = new TabPanelData(this);
            }

            this.SetStyle( ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);

            if(this.tabPanelDefaultProperties == null)
                this.tabPanelDefaultProperties = new TabPanelDefaultPropertiesReflected();
            
            this.RendererChanged(null);
            this.tabPagesCollection = new TabPageExtCollection(this.tabPanelData, this, this.tabPanelDefaultProperties);
            this.Size = new Size(200,100);

            if (XPThemes.IsThemedOS)
            {
                this.themedDrawing = new ThemedTabDrawing(this, "TAB");
            }
            this.SetNeedLayout(true);
		}
        
        /// <summary>
        /// Removes all tab from the TabControl.
        /// </summary>
        /// <remarks>
        /// Derived Classes can also override TabPages.Clear and take appropriate action
        /// to remove the TabPages.
        /// </remarks>
        public void RemoveAll()
        {
            this.tabPanelData.TabsData.Clear();
        }

        /// <summary>
        /// Focuses the selected tab if it is not visible.
        /// </summary>
        public void BringSelectedTabToView()
        {
            if (this.tabPanelRenderer != null)
            {
                this.tabPanelRenderer.ValidateScrollOffset(true, false);
            }
            
        }

        protected ITabPanelDefaultProperties CurDefaultTabPanelProperties
        {
            get
            {
                return this.tabPanelDefaultProperties;
            }
        }

        #region Tab appearance related properties

        private bool vsLikeScrollButton = false;

        /// <summary>
        /// Specifies whether the scroll buttons should be drawn in the visual studio MDI child tabs like flat look.
        /// </summary>
        /// <value>
        /// <code>True </code> if scroll buttons should be drawn with visual studio look, <code>false </code> if not.
        /// </value>
        [Category("Appearance")]
        [Description("Specifies whether the scroll buttons should be drawn in the Visual Studio MDI child tabs like flat look.")]
        [DefaultValue(false), Localizable(true)]
        public bool VSLikeScrollButton
        {
            get
            {
                return this.vsLikeScrollButton;
            }
            set
            {
                if (vsLikeScrollButton != value)
                {
                    this.vsLikeScrollButton = value;
                    if (this.scrollButtons != null)
                        this.scrollButtons.VSLikeButton = this.vsLikeScrollButton;
                }
            }
        }

        private bool showScroll = true;

        /// <summary>
        /// Gets or sets a value that indicates whether the tab control shows scroll buttons when there is
        /// not enough space for the tabs. This property is not applicable for the ShrinkToFit size mode
        /// and for Multiline tabs.
        /// </summary>
        /// <value>
        /// Set to <see langword="true"/> to show scroll buttons when the tabs do not fit.
        /// </value>
        [Category("Appearance")]
        [DefaultValue(true), Localizable(true)]
        [Description("Show or Hide Scroll Buttons when there is not enough space for the tabs in Single Line mode.")]
        public virtual bool ShowScroll
        {
            get
            {
                return this.showScroll;
            }
            set
            {
                if (this.showScroll != value)
                {
                    this.showScroll = value;
                    this.SetNeedLayout(true);
                    this.Invalidate(false);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the tabs have a 2D or 3D look.
        /// </summary>
        /// <value>
        /// A <see cref="TabStyle"/> that represents the tab style of the control(Either TabStyle2D or TabStyle3D
        /// or TabStyleWorkbook).
        /// </value>
        [Category("Behavior"), DefaultValue(typeof(TabRenderer3D))]
        [Description("Indicates whether the tabs are painted as 2D, 3D(regular), WorkbookMode or other registered tab types.")]
        [TypeConverter(typeof(TabStyleConverter))]
        [Editor(typeof(TabStyleEditor), typeof(UITypeEditor))]
        public virtual Type TabStyle
        {
            get
            {
                return ReflectionHelper.GetTabTypeFromName(this.tabPanelData.TabStyle);
            }
            set
            {
                this.tabPanelData.TabStyle = ReflectionHelper.GetTabNameFromType(value);
            }
        }

        /// <summary>
        /// Gets or sets a value specifying the alignment of the tab strip.
        /// </summary>
        /// <value>
        /// The tab strip may be positioned at the bottom, left, right, or
        /// top of the tab control.
        /// </value>
        [Category("Behavior")]
        [DefaultValue(TabAlignment.Top), Localizable(true)]
        [Description("Determines whether the tabs appear on the top, bottom, left, or right side of the Control.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public virtual TabAlignment Alignment
        {
            get
            {
                return this.tabPanelData.Alignment;
            }
            set
            {
                this.tabPanelData.Alignment = value;
                if (this.Alignment != TabAlignment.Top)
                {
                    this.ThemesEnabled = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets the image displayed on the background of the TabControlAdv.
        /// </summary>
        /// <value>
        /// An <see cref="System.Drawing.Image"/> that represents the background image of the TabControlAdv.
        /// </value>
        /// <remarks>
        /// As the TabControl is completely owner-drawn, the image if set will be drawn inside the tab panel.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced), Browsable(false)]
        public override Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }
            set
            {
                // currently not supported
                base.BackgroundImage = value;
            }
        }

        /// <summary>
        /// Gets or sets the foreground color of the TabControlAdv.
        /// </summary>
        /// <value>
        /// A <see cref="Color"/> that represents the foreground color of the TabControlAdv.
        /// </value>
        /// <remarks>
        /// This property is not supported in this version of the TabControlAdv.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced), Browsable(false)]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                // currently not supported
                base.ForeColor = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the default size of tabs in a TabControlAdv control.
        /// </summary>
        /// <value>
        /// A Size that represents the size of tabs in pixels. Set to 
        /// <code>Size(0,0)</code> to use the default algorithm to determine the size
        /// of tabs. Default value is <code>Size(0,0)</code>.
        /// </value>
        [Category("Behavior")]
        [Localizable(true), Description("Gets or sets the size of the control's tabs.")]
        public virtual Size ItemSize
        {
            get
            {
                return Size.Round(this.tabPanelData.TabSize);
            }
            set
            {
                if (value.Width <0 || value.Height < 0)
                {
                    throw new ArgumentException("Value cannot be negative.");
                }
                this.tabPanelData.TabSize = value;
            }
        }

        /// <summary>
        /// Gets the <see cref="ThemedTabDrawing">ThemedTabDrawing</see> of TabControlAdv.
        /// </summary>
        /// <value>
        /// An <see cref="ThemedTabDrawing"/> that represents the current ThemedTabDrawing object.
        /// </value>
        ThemedTabDrawing ITabControl.ThemedDrawing
        {
            get
            {
                return this.themedDrawing;
            }
        }

        
        /// <summary>
        /// Determines whether the ItemSize property needs to be serialized.
        /// </summary>
        /// <remarks>
        /// Derived class can override this method and provide custom logic for serializing.
        /// </remarks>
        protected virtual bool ShouldSerializeItemSize()
        {
            return (this.ItemSize != Size.Empty);
        }
        
        /// <summary>
        /// Resets the ItemSize property for this object.
        /// </summary>
        /// <remarks>
        /// Resets the ItemSize to its default size.
        /// Derived class can override this method and provide custom logic for serializing.
        /// </remarks>
        public virtual void ResetItemSize()
        {
            this.ItemSize = Size.Empty;
        }

        /// <summary>
        /// Gets or sets a value specifying the space between tabs in a TabPanel control.
        /// </summary>
        /// <value>An integer that represents the space between tabs in pixels.</value>
        [Category("Behavior")]
        [DefaultValue(0), Localizable(true), Description("Specifies the space between tabs in Single Line Mode.")]
        public virtual int TabGap
        {
            get
            {
                return this.tabPanelData.TabGap;
            }
            set
            {
                this.tabPanelData.TabGap = value;
            }
        }


        /// <summary>
        /// Gets or sets a value indicating if the control can display more than one row of tabs.
        /// </summary>
        /// <value>
        /// A <see langword="true"/> to rows of tab can be displayed.
        /// </value>
        /// <remarks>
        /// If Multiline is set, the scroll buttons are not displayed.
        /// </remarks>
        [Category("Behavior")]
        [DefaultValue(false), Localizable(true), Description("Indicates if more than one row of tabs is allowed.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public virtual bool Multiline
        {
            get
            {
                return this.tabPanelData.Multiline;
            }
            set
            {
                this.tabPanelData.Multiline = value;
                
                if (this.tabPanelData.Multiline == true && SizeMode == TabSizeMode.ShrinkToFit)
                {
                    //Force SizeMode to be Normal
                    if (this.DesignMode)
                        MessageBox.Show("TabSizeMode will now be set to TabSizeMode.Normal.", 
                                            "Auto Property Reset");
                    this.SizeMode = TabSizeMode.Normal;
                }                
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a tab can be resized as needed to display its
        /// images and strings.
        /// </summary>
        /// <value>
        /// A <see cref="TabSizeMode"/> that represents the sizing of the tabs.
        /// </value>
        /// <remarks>
        /// Default value is TabSizeMode.Normal.
        /// </remarks>
        [Category("Behavior")]
        [DefaultValue(TabSizeMode.Normal), Description("Indicates how tabs are sized."), RefreshProperties(RefreshProperties.Repaint)]
        public virtual TabSizeMode SizeMode
        {
            get
            {
                return tabPanelData.SizeMode;
            }            
            set
            {
                //Set Multiline to false if SizeMode is ShrinkToFit
                if (value == TabSizeMode.ShrinkToFit && this.Multiline == true)
                {
                    if (this.DesignMode)
                        MessageBox.Show("The Multiline Property will now be set to false.",
                                          "Auto Property Reset");
                    this.Multiline = false;
                }
                tabPanelData.SizeMode = value;
            }
        }
        

        /// <summary>
        /// Gets or sets a value indicating how much extra space should be added around the text/image
        /// in the tab.
        /// </summary>
        /// <remarks>
        /// This property should not be set to Point(0,0), it may 
        /// cause the text or the image to be not displayed.
        /// </remarks>
        [Category("Behavior")]
        [Localizable(true), Description("Indicates how much extra space should be added around the text/image in the tab.")]
        public virtual Point Padding
        {
            get
            {
                return this.tabPanelData.Padding;
            }
            set
            {
                if (value.X <0 || value.Y < 0)
                {
                    throw new ArgumentException("Value cannot be negative.");
                }
                this.tabPanelData.Padding = value;
            }
        }


        /// <summary>
        /// Determines whether the Padding property needs to be serialized.
        /// </summary>
        /// <remarks>
        /// Derived class can override this method and provide custom logic for serializing.
        /// </remarks>
        protected virtual bool ShouldSerializePadding()
        {
            return !this.Padding.Equals(DEFAULT_PADDING);
        }

        /// <summary>
        /// Gets or sets the background color of the TabControlAdv.
        /// </summary>
        /// <value>
        /// A <see cref="Color"/> that represents the background color of the TabControlAdv.
        /// Default value is <see cref="ITabPanelDefaultProperties.DefaultTabPanelBackgroundColor()"/>.
        /// </value>
        [Category("Appearance")]
        [Description("Background Color of the tab panel and tabs. The tab's Color will be overriden by individual Tab BackColor, if any.")]
        public virtual Color TabPanelBackColor
        {
            get
            {
                Color color = this.tabPanelData.BackColor;

                if (color == Color.Empty)
                {
                    return this.tabPanelDefaultProperties.DefaultTabPanelBackgroundColor();
                }
                return color;
            }
            set
            {
                this.tabPanelData.BackColor = value;
            }
        }

        /// <summary>
        /// Determines whether the BackColor property needs to be serialized.
        /// </summary>
        /// <remarks>
        /// Derived class can override this method and provide custom logic for serializing.
        /// </remarks>
        protected virtual bool ShouldSerializeTabPanelBackColor()
        {
            return (this.TabPanelBackColor != this.tabPanelDefaultProperties.DefaultTabPanelBackgroundColor());
        }

        /// <summary>
        /// Resets the BackColor property for this object.
        /// </summary>
        /// <remarks>
        /// Derived class can override this method and provide custom logic for serializing.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetTabPanelBackColor()
        {
            this.tabPanelData.BackColor = Color.Empty;
        }

        /// <summary>
        /// Gets or sets the font to be used in the tab panel.
        /// </summary>
        /// <value>
        /// A <see cref="Font"/> that represents the colors.
        /// Default is the Font of the TabControlAdv control.
        /// </value>
		public override Font Font
		{
            get
            {
                return base.Font;
            }
            set
            {
                this.tabPanelData.Font = value;
                base.Font = value;
            }
		}


        /// <summary>
        /// Resets the Font property for this object.
        /// </summary>
        /// <remarks>
        /// Resets it to default font. Derived class can override this method 
        /// and provide custom logic for serializing.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ResetFont()
        {
            this.tabPanelData.Font = null;
            base.ResetFont();
        }

        /// <summary>
        /// Gets or sets the font of the currently active tab.
        /// </summary>
        /// <value>
        /// A font representing the font to use on the currently active tab.
        /// </value>
        /// <remarks>
        /// this affects the tabs to their right as the tabs
        /// overlap each other to some extent.
        /// </remarks>
        [Category("Appearance")]
        [Localizable(true)]
        [AmbientValue(null)]
        [Description("The font used to display text in the Active Tabs. Will be overriden by individual Tab's Fonts.")]
        public virtual Font ActiveTabFont
        {
            get
            {
                Font font = this.tabPanelData.ActiveTabFont;

                if(font == null)
                {
                    font = this.tabPanelDefaultProperties.DefaultActiveTabFont();
                }
                return font;
            }
            set
            {
                this.tabPanelData.ActiveTabFont = value;
            }
        }

        private bool themesEnabled = false;

        [Category("Appearance")]
        [DefaultValue(false)]
        public bool ThemesEnabled
        {
            get
            {
                return this.themesEnabled;
            }
            set
            {
                if(this.themesEnabled != value)
                {
                    this.themesEnabled = value;
                    if(themesEnabled == true)
                    {
                        this.Alignment = TabAlignment.Top;
                    }
                    if(this.scrollButtons != null)
                    {
                        this.scrollButtons.ThemesEnabled = this.themesEnabled;
                    }
                    this.SetNeedLayout(true);
                }
            }
        }
        

        /// <summary>
        /// Determines whether the ActiveTabFont property needs to be serialized.
        /// </summary>
        /// <remarks>
        /// Derived class can override this method and provide custom logic for serializing.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeActiveTabFont()
        {
            Font fDefault = this.tabPanelDefaultProperties.DefaultActiveTabFont();
            if (this.ActiveTabFont.Equals(fDefault))
            {
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Resets the ActiveTabFont property for this object.
        /// </summary>
        /// <remarks>
        /// Derived classes can override this method to reset it to a different
        /// default value. Derived class can override this method and provide custom 
        /// logic for serializing.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetActiveTabFont()
        {
            this.tabPanelData.ActiveTabFont = null;
        }

        /// <summary>
        /// Gets or sets a value indicating the color of the active tabs.
        /// </summary>
        [Category("Appearance")]
        [Description("Color of the active Tabs. Will be overriden by any individual Tab BackColor.")]
        public virtual Color ActiveTabColor
        {
            get
            {
                Color color = this.tabPanelData.ActiveTabColor;
                if (color == Color.Empty)
                {
                    return this.tabPanelDefaultProperties.DefaultActiveTabColor();
                }
                else
                {
                    return color;
                }
            }
            set
            {
                this.tabPanelData.ActiveTabColor = value;
            }
        }

        /// <summary>
        /// Determines whether the ActiveTabColor property needs to be serialized.
        /// </summary>
        /// <remarks>
        /// Derived class can override this method and provide custom logic for serializing.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeActiveTabColor()
        {
            return (this.ActiveTabColor != this.tabPanelDefaultProperties.DefaultActiveTabColor());            
        }
        
        /// <summary>
        /// Resets the ActiveTabColor property for this object.
        /// </summary>
        /// <remarks>
        /// Derived class can override this method and provide custom logic for serializing.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetActiveTabColor()
        {
            this.tabPanelData.ActiveTabColor = Color.Empty;
        }

        /// <summary>
        /// Gets or sets a value indicating the color of the inactive tabs.
        /// </summary>
        [Category("Appearance")]
        [Description("Color of the inactive Tabs. Will be overriden by any individual Tab BackColor.")]
        public virtual Color InactiveTabColor
        {
            get
            {
                Color color = this.tabPanelData.InactiveTabColor;
                if (color == Color.Empty)
                {
                    return this.tabPanelDefaultProperties.DefaultInactiveTabColor();
                }
                else
                {
                    return color;
                }
            }
            set
            {
                this.tabPanelData.InactiveTabColor = value;
            }
        }

        /// <summary>
        /// Determines whether the InactiveTabColor property needs to be serialized.
        /// </summary>
        /// <remarks>
        /// Derived class can override this method and provide custom logic for serializing.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeInactiveTabColor()
        {
            return (this.InactiveTabColor != this.tabPanelDefaultProperties.DefaultInactiveTabColor());            
        }

        /// <summary>
        /// Resets the InactiveTabColor property for this object.
        /// </summary>
        /// <remarks>
        /// Derived class can override this method and provide custom logic for serializing.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetInactiveTabColor()
        {
            this.tabPanelData.InactiveTabColor = Color.Empty;
        }

        /// <summary>
        /// Gets or sets the Image List from which the TabPage picks its images.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(null)]
        [Description("The ImageList object from which this tab takes its images.")]
        public virtual System.Windows.Forms.ImageList ImageList
        {
            get
            {
                return tabPanelData.ImageList;
            }
            set
            {
                tabPanelData.ImageList = value;
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets a value indicating the currently selected tab index.
        /// </summary>
        [Browsable(false), DefaultValue(-1)]
        [Category("Behavior"), Description("The zero based index of the currently selected item. Returns -1 if no tabs are available.")]
        public virtual int SelectedIndex
        {
            get
            {
                return this.tabPanelData.SelectedIndex;
            }
            set
            {
                this.tabPanelData.SelectedIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the currently selected tab page.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DefaultValue(null)]
        [Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("The currently selected tab page.")]
        public virtual TabPageExt SelectedTab
        {
            get 
            {
                if (this.SelectedIndex == -1)
                {
                    return null;
                }
                else
                {
                    return TabPageExtCollection.GetTabPageExtOfTabData(this.tabPagesCollection, 
                        (ITabData) this.tabPanelData.TabsData[this.SelectedIndex]);                    
                }                
            }
            set
            {
                int index = this.tabPanelData.TabsData.IndexOf(value.TabData);
                if(index != -1)
                {
                    this.SelectedIndex = index;
                }
            }            
        }

        /// <summary>
        /// Gets or sets a value indicating where in the tab the string is aligned.
        /// </summary>
        [Category("Behavior")]
        [Localizable(true)]
        [Description("Determines the horizontal text alignment of the Tab within the layout rectangle.")]
        [DefaultValue(StringAlignment.Center)]
        public virtual StringAlignment TextAlignment
        {
            get
            {
                return this.tabPanelData.TextAlignment;
            }
            set
            {
                this.tabPanelData.TextAlignment = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating where in the tab the string is aligned.
        /// </summary>
        [Category("Behavior")]
        [Localizable(true)]
        [Description("Determines the vertical line alignment of the Text in the Tab in the layout rectangle.")]
        [DefaultValue(StringAlignment.Center)]
        public virtual StringAlignment TextLineAlignment
        {
            get
            {
                return this.tabPanelData.TextLineAlignment;
            }
            set
            {
                this.tabPanelData.TextLineAlignment = value;
            }
        }

        /// <summary>
        /// Gets a value indicating where in the tab the image and the text are aligned.
        /// </summary>
        /// <value>
        /// The relative alignment of the Image with respect to the text.
        /// </value>
        [Category("Behavior")]
        [Description("The relative alignment of the Image with respect to the text.")]
        [DefaultValue(RelativeImageAlignment.LeftOfText)]
        [Localizable(true)]
        public virtual RelativeImageAlignment ImageAlignmentR
        {
            get
            {
                return this.tabPanelData.ImageAlignmentR;
            }
            set
            {
                this.tabPanelData.ImageAlignmentR = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the tab text is rotated along with the tabs
        /// when the tab control is moved to the top, right or bottom.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false), Description("Rotates the text in the tabs when the tab strip is aligned to the left of right so that the text is always drawn horizontal.")]
        public virtual bool RotateTextWhenVertical
        {
            get
            {
                return TabPanelData.RotateTextWhenVertical;
            }
            set
            {
                this.tabPanelData.RotateTextWhenVertical = value;
            }
        }

        /// <summary>
        /// Gets or sets a values indicating whether the tabs changes its appearance when the mouse passes over them.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false), Description("Indicates whether the tabs change in appearance when the mouse passes over them.")]
        public virtual bool HotTrack
        {
            get
            {
                return this.tabPanelData.HotTrack;
            }
            set
            {
                this.tabPanelData.HotTrack = value;
            }
        }

        private bool focusOnTabClick = true;

        /// <summary>
        /// Gets or sets a value indicating whether the tab control should take focus when a tab is clicked.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true), Description("Specifies whether or not the tab control takes focus when a tab is clicked.")]
        public virtual bool FocusOnTabClick
        {
            get
            {
                return this.focusOnTabClick;
            }
            set
            {
                this.focusOnTabClick = value;
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether tool tips for the tabs should be shown or not.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false), Localizable(true)]
        [Description("Specifies whether tooltips should be shown for tabs that have their tooltips set.")]
        public virtual bool ShowToolTips
        {
            get
            {
                return this.tabPanelData.ShowToolTips;
            }
            set
            {
                this.tabPanelData.ShowToolTips = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether user can move tabs with in the Tabcontrol by drag and drop or not.
        /// </summary>
        /// <value>
        /// <code>true</code> if user can move tabs with in the Tabcontrol by drag and drop, <code>false</code> if not.
        /// </value>
        [Category("Behavior"), Description("Specifies whether users can change tab position within the tab control by drag and drop.")]
        [DefaultValue(false)]
        public virtual bool UserMoveTabs
        {
            get
            {
                return this.tabPanelData.UserMoveTabs;
            }
            set
            {
                this.tabPanelData.UserMoveTabs = value;
            }
        }

        private ScrollIncrement scrollIncrement = ScrollIncrement.Tab;

        /// <summary>
        /// Specify whether to Scroll in tabs or pages.
        /// </summary>
        [DefaultValue(ScrollIncrement.Tab), Category("Behavior"), Description("Specify whether to Scroll in tabs or pages.")]
        public virtual ScrollIncrement ScrollIncrement
		{
			get
			{
                return this.scrollIncrement;
			}
			set
			{
				this.scrollIncrement = value;
			}
		}

        protected Syncfusion.Windows.Forms.ScrollButtons ScrollButtons
        {
            get
            {
                return this.scrollButtons;
            }
        }
        #region Hide Properties

        #region Text
        /// <summary>
        /// Gets or sets the text to be displayed in the tab.
        /// </summary>
        /// <value>
        /// A <see cref="string"/> that represents the text to be displayed on the TabPageExt header.
        /// </value>
        /// <remarks>
        /// As this property is hidden from the usage, the user cannot change the property and hence
        /// no validation is done.
        /// </remarks>
        [Browsable(false), BindableAttribute(false), EditorBrowsable(EditorBrowsableState.Advanced)]
        [Description("Background Color of the tab panel and tabs. The tab's Color will be overriden by individual Tab BackColor, if any.")]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
        #endregion

        #endregion Hide Properties

        /// <summary>
        /// Handles events raised in the TabPanelData.
        /// </summary>
        private void TabPanel_PropertyChanged(ITabPanelData sender, TabPanelPropertyChangedEventArgs e)
        {
            if(e.PropertyName == "Multiline")
            {
                this.RendererChanged(null);
                return;
            }
            if(e.PropertyName == "SelectedIndex")
            {
                // we need to fire the selected index changed
                // event if the SelectedIndex Changed because its the easiest
                // way to find out if we are switching tabs or reselecting the same tab.
                this.OnSelectedIndexChanged(EventArgs.Empty);
            }
        }

        
        /// <summary>
		/// Raises the <see cref="SelectedIndexChanged"/> event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            this.SetNeedLayout(true);
            if(this.IsHandleCreated)
            {
                using (Graphics g = this.CreateGraphics())
                    this.Layout(g);
            }

            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, e);
            }
        }        
        
        /// <summary>
        /// Updates the <see cref="SelectedTab"/> and makes it visible.
        /// </summary>
        /// <remarks>
        /// This changes the visibility and the current selected tab.
        /// </remarks>
        protected virtual void UpdateSelectedTabPage()
        {
            int index = -1;
            if (this.currentTabPage != null)
            {
                index = this.tabPagesCollection.IndexOf(this.currentTabPage);

                if (index == -1)
                {
                    TabPageExt tmpPage = this.currentTabPage;
                    this.currentTabPage = null;
                    tmpPage.Visible = false;

                }
            }

            if (this.currentTabPage == null || 
                tabPanelData.SelectedIndex != index)
            {
                if (index != -1)
                {
                    TabPageExt tmpPage = this.currentTabPage;
                    this.currentTabPage = null;
                    tmpPage.Visible = false;
                }                
                if (tabPanelData.SelectedIndex != -1)
                {
                    TabPageExt newTabPage = this.tabPagesCollection[tabPanelData.SelectedIndex];
                    newTabPage.Visible = true;
                    newTabPage.Bounds = this.DisplayRectangle;
                    this.currentTabPage = newTabPage;
                }
            }
            else
            {
                
                this.currentTabPage.Visible = true;
                this.currentTabPage.Bounds = this.DisplayRectangle;
            }            
        }

        /// <summary>
        /// Changes the TabPanelRenderer.
        /// </summary>
        /// <param name="rendererNew">The <see cref="TabPanelRenderer"/> object to be used.</param>
        /// <remarks>
        /// If <paramref name="rendererNew"/> is non-null, that renderer is used for rendering. If it is null,
        /// then based on whether the mode is mult-line or not <see cref="MultilineTabPanelRenderer"/> or
        /// <see cref="SingleLineTabPanelRenderer"/> is used respectively.
        /// </remarks>
        protected virtual void RendererChanged(TabPanelRenderer rendererNew)
        {
            if (this.tabPanelRenderer != null)
            {
                this.tabPanelRenderer.TabPanelData = null;                
            }
            if (rendererNew != null)
            {
                this.tabPanelRenderer = rendererNew;
            }
            else if(!this.tabPanelData.Multiline)
            {
                this.tabPanelRenderer =
                    new SingleLineTabPanelRenderer(this);
            }
            else
            {
                this.DestroyScrollButtons(true);
                this.tabPanelRenderer =
                    new MultilineTabPanelRenderer(this);
            }
                   
            if(this.tabPanelDefaultProperties != null)
                this.tabPanelDefaultProperties.TabPanelDefaultProperties = this.tabPanelRenderer as ITabPanelDefaultProperties;

            this.tabPanelRenderer.TabPanelData = tabPanelData;

            this.OnTabPanelBoundsAffected();
        }
        
        /// <summary>Releases the unmanaged resources used by the
        /// <see cref="TabControlExt"/> and optionally releases the
        /// managed resources.</summary>
        /// <param name="disposing">true to release both managed and unmanaged resources;
        /// false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DestroyScrollButtons(false);
                if (tabPanelData != null)
                {
                    tabPanelData.PropertyChanged -=
                        new TabPanelPropertyChangedEventHandler(TabPanel_PropertyChanged);
                    this.tabPanelData = null;
                }
                if (tabPanelRenderer != null)
                {
                    tabPanelRenderer.TabPanelData = null;
                    this.tabPanelRenderer = null;
                }                
            }
            base.Dispose (disposing);
        }

        public virtual void OnTabPanelBoundsAffected()
        {
            this.SetNeedLayout(true);
            this.Invalidate(false);
        }

        void ITabControl.OnRepaint(RectangleF affectedRect)
        {
            this.Invalidate(Rectangle.Ceiling(affectedRect), false);
        }
        
        Graphics ITabControl.GetGraphics()
        {
            if (this.currentGraphics != null)
            {
                return this.currentGraphics;
            }
            return this.CreateGraphics();
        }

        Control ITabControl.GetControl()
        {
            return (Control) this;
        }

        bool ITabControl.IsDesignMode()
        {
            return this.DesignMode;
        }

        public Rectangle GetTabRect(int index)
        {
            return this.tabPanelRenderer.GetTabBounds(index);
        }
        
        /// <summary>
        /// Determines which tab is under the specified point.
        /// </summary>
        /// <param name="mousePos">
        /// A <see cref="Point"/> that represents the coordinates of the point to be hit tested.
        /// </param>
        /// <returns>
        /// An <see cref="Int32"/> that represents the index of the tab which the point is over
        /// otherwise -1.
        /// </returns>
        /// <remarks>
        /// Note that as the normal tabs may be overlapping, only the topmost
        /// tab is hittested. If you want to iterate through all
        /// the tabs, you can use this method repeatedly starting with the selected
        /// tab first.
        /// </remarks>
        public virtual int HitTestTabs(Point mousePos)
        {
            return this.HitTestTabs(mousePos, false);
        }


        /// <summary>
        /// Provided for derived classes to access the HitTestTabs method
        /// in the transformed co-ordinate space.
        /// </summary>
        [Syncfusion.Documentation.DocumentationExclude]
        protected internal virtual int HitTestTabs(Point mousePos, bool inTransformedCoOrds)
        {
            return this.tabPanelRenderer.HitTestTabs(mousePos, inTransformedCoOrds);
        }

        #region Event handling

        #region IHTTabControl members
        /// <summary>
        /// Method that sends the drawing notification to  the Tab object.
        /// </summary>
        /// <param name="eventArgs">
        /// argument that specifies the notification parameters.
        /// </param>
        /// <returns>
        /// Boolean value indicating whether  custom drawing has been done or not.
        /// </returns>
         public virtual bool OnDrawItem(DrawTabEventArgs eventArgs)
         {
            if (DrawItem != null)
                {
                DrawItem(this, eventArgs);
                return true;
				}
            return false;
        }
        #endregion

        void ITabControl.OnScrollPositionChanged()
        {
            if (this.scrollButtons == null && !this.Multiline)
            {
                this.InitScrollButtons();
            }
            if (this.scrollButtons == null)
            {
                // return if still not available
                return;
            }
            if (this.tabPanelRenderer.CanScrollLeft)
            {
                this.scrollButtons.MinButtonActive = true;
            }
            else
            {
                this.scrollButtons.MinButtonActive = false;
            }
            if (this.tabPanelRenderer.CanScrollRight)
            {
                this.scrollButtons.MaxButtonActive = true;
            }
            else
            {
                this.scrollButtons.MaxButtonActive = false;
            }
        }
        #endregion

        #region Mouse Events
        /// <summary>
        /// Raises the <see cref="Control.MouseMove"/> event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            this.tabPanelRenderer.OnMouseMove(e);
            base.OnMouseMove (e);
        }

        /// <summary>
        /// Raises the <see cref="Control.MouseLeave"/> event.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            this.tabPanelRenderer.OnMouseLeave(e);
            base.OnMouseLeave (e);
        }


        /// <summary>
        /// Raises the <see cref="Control.MouseUp"/> event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.tabPanelRenderer.OnMouseUp(e);
            base.OnMouseUp(e);
        }
        
        /// <summary>
        /// Raises the <see cref="Control.MouseDown"/> event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (this.focusOnTabClick && 
                this.tabPanelRenderer.HitTestTabs(new PointF(e.X, e.Y), false) != -1 &&
                !this.Focused)
            {
                this.Focus();
            }

            this.tabPanelRenderer.OnMouseDown(e);
            base.OnMouseDown(e);
        }

        #endregion

        #region Focus handling

        protected override void OnGotFocus(EventArgs e)
        {
            this.tabPanelRenderer.OnGotFocus(e);
            
            base.OnGotFocus (e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (this.Visible && this.tabPanelRenderer != null)
            {
                using (Graphics g = this.CreateGraphics())
                    this.Layout(g);
            }
            base.OnVisibleChanged(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            this.tabPanelRenderer.OnLostFocus(e);
            base.OnLostFocus (e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (this.tabPanelRenderer.ProcessCmdKey(ref msg, keyData))
            {
                return true;
            }
            if (this.Focused)
            {
                if ((keyData == (Keys.Control | Keys.Tab)) ||
                    (keyData == (Keys.Control | Keys.Shift | Keys.Tab)))
                {
                    // Control TAB selects the next tab, with 'Shift' the previous one
                    bool shiftPressed = ((keyData & Keys.Shift) == Keys.Shift);
                    int curSel = this.SelectedIndex;
                    if (curSel != -1)
                    {
                        int totalTabs = this.tabPanelData.TabsData.Count;
                        if (!shiftPressed)
                            curSel = (curSel + 1) % totalTabs;
                        else
                            curSel = (curSel + totalTabs - 1) % totalTabs;
                        SelectedIndex = curSel;
                        return true;
                    }
                }
                if (this.TabCount > 0)
                {
                    if (((keyData == Keys.Left || keyData == Keys.Right) &&
                         (this.Alignment == TabAlignment.Bottom ||
                          this.Alignment == TabAlignment.Top)) ||
                        ((keyData == Keys.Up || keyData == Keys.Down) &&
                         (this.Alignment == TabAlignment.Left ||
                          this.Alignment == TabAlignment.Right)))
                    {
                        // handle arrow keys.
                        int curSel = this.SelectedIndex;
                        bool isRight = (keyData == Keys.Right || keyData == Keys.Down);
                        if (!isRight && curSel > 0)
                        {
                            curSel--;
                        }
                        else if (isRight && curSel < tabPanelData.TabsData.Count - 1)
                        {
                            curSel++;
                        }
                        this.SelectedIndex = curSel;
                        return true;
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion
        public override Rectangle DisplayRectangle
		{
			get
			{
				if (!this.IsHandleCreated || this.ClientRectangle == Rectangle.Empty)
				{
					return Rectangle.Empty;
				}

				Rectangle retVal = Rectangle.Round(this.GetBorderRect());
				retVal.Inflate(-1, -1);
				retVal.Height -= 1;
				retVal.Width -= 1;
                
				if(XPThemes.IsThemedOS && XPThemes.IsThemeActive && this.ThemesEnabled)
				{
					retVal.Inflate(-2,-2);
				}
				if (retVal.Height < 0)
				{
					retVal.Height = 0;
				}
                if (retVal.Width < 0)
                {
                    retVal.Width = 0;
                }
                return retVal;
            }		
		}        
        /// <summary>
        /// computes the 3D colors depending on the system color.
        /// </summary>
        /// <seealso cref="GetRightBottomBorderShadeColor()"/>
        /// <seealso cref="GetRightBottomBorderColor()"/>
        protected virtual Color GetTopLeftBorderColor()
        {
            return SystemColors.ControlLightLight;
        }
        
        /// <summary>
        /// computes the 3D colors depending on the system color.
        /// </summary>
        /// <seealso cref="GetRightBottomBorderShadeColor()"/>
        /// <seealso cref="GetTopLeftBorderColor()"/>
        protected virtual Color GetRightBottomBorderColor()
        {
            return SystemColors.ControlDarkDark;
        }

        /// <summary>
        /// computes the 3D colors depending on the system color.
        /// </summary>
        /// <seealso cref="GetRightBottomBorderColor()"/>
        /// <seealso cref="GetTopLeftBorderColor()"/>
        protected virtual Color GetRightBottomBorderShadeColor()
        {
            return SystemColors.ControlDark;
        }
        
		/// <summary>
		/// Draws the tab panel border.
		/// </summary>
		/// <param name="g">The graphics context to be used in drawing.</param>
		/// <param name="borderBounds">
		/// A rectangle in to which the 3D border needs to be painted.
		/// </param>
        protected virtual void Draw3DBorder(Graphics g, RectangleF borderBounds)
        {
            if (borderBounds.Height == 0f || borderBounds.Width == 0f)
                return;
            if (XPThemes.IsThemedOS && XPThemes.IsThemeActive && this.ThemesEnabled)
            {
                this.themedDrawing.DrawTabPane(g, Rectangle.Ceiling(borderBounds));
            }
            else
            {
                PointF[] topLeft = {
                                       new PointF(borderBounds.Left, borderBounds.Bottom),
                                       new PointF(borderBounds.Left, borderBounds.Top),
                                       new PointF(borderBounds.Right - 1, borderBounds.Top)
                                   };

                PointF[] rightBottom = {
                                           new PointF(borderBounds.Right - 1, borderBounds.Top),
                                           new PointF(borderBounds.Right - 1, borderBounds.Bottom - 1),
                                           new PointF(borderBounds.Left, borderBounds.Bottom - 1)
                                       };
                using (Pen topLeftPen = new Pen(GetTopLeftBorderColor()))
                    g.DrawLines(topLeftPen, topLeft);
                using (Pen rightBottomPen = new Pen(GetRightBottomBorderColor()))
                    g.DrawLines(rightBottomPen, rightBottom);
                rightBottom[0].X -= 1;
                rightBottom[1].X -= 1;
                rightBottom[1].Y -= 1;
                rightBottom[2].X += 1;
                rightBottom[2].Y -= 1;
                using (Pen shadePen = new Pen(GetRightBottomBorderShadeColor()))
                    g.DrawLines(shadePen, rightBottom);

            }
        }

		/// <summary>
		/// Overriden. Called to draw the control.
		/// </summary>
		/// <param name="e">A <see cref="PaintEventArgs"/> that contains the event data.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
            if(this.NeedLayout)
            {
                this.Layout(e.Graphics);
            }

            this.ResetChildControls();            
			using (SolidBrush backBrush = new SolidBrush(BackColor))
				e.Graphics.FillRectangle(backBrush, ClientRectangle);
            this.DrawPanelBackground(e.Graphics);            
            this.Draw3DBorder(e.Graphics, Rectangle.Round(this.GetBorderRect()));
            this.tabPanelRenderer.OnPaint(e.Graphics, e.ClipRectangle);            
		}

        ArrayList childControls;
        [Syncfusion.Documentation.DocumentationExclude]
        [Browsable(false)]
        public void ChildControlsRemovedByDesigner(ArrayList childControls)
        {
            this.childControls = childControls;
            this.Invalidate(false);
        }

        private void ResetChildControls()
        {
            if (this.childControls != null)
            {
                if (this.childControls.Count > 0)
                {
                    foreach (Control ct in this.childControls)
                    {
                        // add child control again
                        this.Controls.Add(ct);
                    }                   
                }
                childControls.Clear();
            }
        }

		/// <summary>
		/// Draws the background of the tab panel.
		/// </summary>
		/// <param name="g">The graphics context to use in drawing.</param>
		protected virtual void DrawPanelBackground(Graphics g)
		{
			RectangleF r = RectangleF.Empty;
            if(this.Alignment == TabAlignment.Bottom || this.Alignment == TabAlignment.Top)
            {
                r = new RectangleF(this.ClientRectangle.Left, 
                    this.internalTabPanelBounds.Top, 
                    this.ClientRectangle.Width, 
                    this.internalTabPanelBounds.Height);
            }
            else
            {
                r = new RectangleF(this.internalTabPanelBounds.Left,
                    this.ClientRectangle.Top,
                    this.internalTabPanelBounds.Width,
                    this.ClientRectangle.Height);
            }

			using (SolidBrush panelBrush = new SolidBrush(this.TabPanelBackColor))
				g.FillRectangle(panelBrush, r);
			if (this.scrollButtons != null)
			{
                this.scrollButtons.BackColor = this.TabPanelBackColor;
			}
		}
        

        /// <summary>
        /// Gets the rectangle which has to be drawn as border.
        /// </summary>
        /// <remarks>
        /// Based on the <see cref="TabPanelData.Alignment"/> the border is drawn so that the tab
        /// panel is attached and the border rectangle is computed accordingly.
        /// </remarks>
        protected virtual RectangleF GetBorderRect()
        {
            RectangleF borderRect = RectangleF.Empty;
            RectangleF clientArea = this.ClientRectangle;
            
            if(this.internalTabPanelBounds.Width == 0 || this.internalTabPanelBounds.Height == 0)
            {
                // tab panel does not have any area. so return the complete client area.
                return clientArea;
            }
            switch(this.tabPanelData.Alignment)
            {
                case TabAlignment.Top:
                    float Y = internalTabPanelBounds.Bottom - 1;
                    borderRect = new RectangleF(clientArea.Left, Y, clientArea.Width, clientArea.Bottom - Y);
                    break;
                case TabAlignment.Bottom:
                    float tabPageBorderY = internalTabPanelBounds.Top;
                    borderRect = new RectangleF(clientArea.Left, clientArea.Top, clientArea.Width, tabPageBorderY - clientArea.Top + 1);
                    break;
                case TabAlignment.Left:
                    float X = internalTabPanelBounds.Right - 1;
                    borderRect = new RectangleF(X, clientArea.Top, clientArea.Right - X, clientArea.Height);
                    break;
                case TabAlignment.Right:
                    float tabPageBorderX = internalTabPanelBounds.Left;
                    borderRect = new RectangleF(clientArea.Left, clientArea.Top, tabPageBorderX - clientArea.Left + 1, clientArea.Height);
                    break;
            }
            
            if(this.tabPanelData.Alignment == TabAlignment.Bottom)
            {
                borderRect.Height++;
            }
            else if(this.tabPanelData.Alignment == TabAlignment.Right)
            {
                borderRect.Width++;
            }
            return borderRect;
        }

        protected virtual void Layout(Graphics g)
        {
            this.SetNeedLayout(false);
            this.tabPanelRenderer.Layout(g);
            this.ComputeTabPanelBounds();
            this.UpdateSelectedTabPage();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            this.SetNeedLayout(true);
            this.Invalidate(false);
            base.OnLayout (levent);
        }
                
        protected virtual void ComputeTabPanelBounds()
        {
            RectangleF newBounds = RectangleF.Empty;
           
            if(!this.IsHandleCreated || this.ClientRectangle == Rectangle.Empty)
            {
                this.SetNeedLayout(true);
                this.internalTabPanelBounds = RectangleF.Empty;
                return;
            }

            SizeF availableSize = SizeF.Empty;
            RectangleF bounds = this.ClientRectangle;

            switch(this.tabPanelData.Alignment)
            {
                case TabAlignment.Bottom:
                case TabAlignment.Top:
                    availableSize = new SizeF(this.ClientRectangle.Width, this.ClientRectangle.Height);
                    break;
                case TabAlignment.Left:
                case TabAlignment.Right:
                    availableSize = new SizeF(this.ClientRectangle.Height, this.ClientRectangle.Width);
                    break;
            }

            using (Graphics g = this.CreateGraphics())
                this.tabPanelRenderer.GetPreferredSize(g, ref availableSize);

            switch(this.tabPanelData.Alignment)
            {
                case TabAlignment.Bottom:
                    newBounds = new RectangleF(new PointF(bounds.Left, bounds.Bottom - availableSize.Height), availableSize);
                    newBounds.Width = this.ClientRectangle.Width;
                    break;
                
                case TabAlignment.Top:
                    newBounds = new RectangleF(new PointF(bounds.Left, bounds.Top), availableSize);
                    newBounds.Width = this.ClientRectangle.Width;
                    break;
                case TabAlignment.Left:
                    newBounds = new RectangleF(new PointF(bounds.Left, bounds.Top),
                        new SizeF(availableSize.Height, availableSize.Width));
                    newBounds.Height = this.ClientRectangle.Height;
                    break;
                case TabAlignment.Right:
                    newBounds = new RectangleF(new PointF(bounds.Right - availableSize.Height, bounds.Top),
                        new SizeF(availableSize.Height, availableSize.Width));
                    newBounds.Height = this.ClientRectangle.Height;
                    break;
            }

            newBounds = this.AdjustTabPanelBounds(newBounds);
            
            if(newBounds.Height < 0)
            {
                newBounds.Height = 0;
            }
            if(newBounds.Width < 0)
            {
                newBounds.Width = 0;
            }

            if(newBounds != this.tabPanelRenderer.Bounds)
            {
                this.SetTabPanelBounds(newBounds);

                if(this.scrollButtons != null)
                    this.scrollButtons.Invalidate(false);
            }
        }

        protected virtual void SetTabPanelBounds(RectangleF tabPanelBounds)
        {            
            using (Region invalid = new Region(RectangleF.Union(tabPanelBounds, this.tabPanelRenderer.Bounds)))
                this.Invalidate(invalid, false);
            this.tabPanelRenderer.Bounds = tabPanelBounds;
            this.internalTabPanelBounds = tabPanelBounds;
        }
        
        protected RectangleF GetTabPanelBounds()
        {
            return this.internalTabPanelBounds;
        }

        protected virtual RectangleF AdjustTabPanelBounds(RectangleF tabPanelBounds)
        {
            SizeF sizeNeeded = SizeF.Empty;
            using (Graphics g = this.CreateGraphics())
                this.tabPanelRenderer.GetPreferredSize(g, ref sizeNeeded);

            if (this.tabPanelData.SizeMode != TabSizeMode.ShrinkToFit && this.showScroll)
            {
                if
                    ((this.tabPanelData.Alignment == TabAlignment.Bottom ||
                    this.tabPanelData.Alignment == TabAlignment.Top) && tabPanelBounds.Width < sizeNeeded.Width ||
                    (this.tabPanelData.Alignment == TabAlignment.Left ||
                    this.tabPanelData.Alignment == TabAlignment.Right) && tabPanelBounds.Height < sizeNeeded.Width)
                {
                    if (this.scrollButtons == null && !this.Multiline)
                    {
                        this.InitScrollButtons();
                    }
                    
                    // add space for the scroll buttons
                    this.AdjustScrollButtonDimensions(ref tabPanelBounds, true);
                }
                else
                {
                    this.AdjustScrollButtonDimensions(ref tabPanelBounds, false);
                }
            }
            else
            {
                this.AdjustScrollButtonDimensions(ref tabPanelBounds, false);
            }
            return tabPanelBounds;
        }

        protected virtual void AdjustScrollButtonDimensions(ref RectangleF tabPanelBounds, 
                                                                bool scrollNeeded)
        {
            if(this.scrollButtons == null)
            {
                return;
            }

            if(scrollNeeded)
            {
                if (this.tabPanelData.Alignment == TabAlignment.Bottom ||
                    this.tabPanelData.Alignment == TabAlignment.Top)
                {
                    this.scrollButtons.Size = new Size(30, 15);
                    this.scrollButtons.ScrollButtonAppearance = ScrollButtonAppearance.VSLike;
                    float y = tabPanelBounds.Top + (tabPanelBounds.Height / 2f) - (this.scrollButtons.Height / 2);
                    this.scrollButtons.Location = 
                        new Point((int) tabPanelBounds.Right - 30, (int) y);

                    tabPanelBounds.Width = tabPanelBounds.Width
                        - 30 - 4;
                }
                else
                {
                    this.scrollButtons.Size = new Size(15, 30);
                    this.scrollButtons.ScrollButtonAppearance = ScrollButtonAppearance.Horizontal;   
                    float x = tabPanelBounds.Left + (tabPanelBounds.Width / 2f) - (this.scrollButtons.Width / 2);
                    this.scrollButtons.Location =
                            new Point((int)x, (int) tabPanelBounds.Bottom - 30 - 2);
                    
                    tabPanelBounds.Height = tabPanelBounds.Height
                        - 30 - 4;
                }
                 
                this.scrollButtons.Visible = true;
                this.scrollButtons.MinButtonActive
                  = this.tabPanelRenderer.CanScrollLeft;
                this.scrollButtons.MaxButtonActive
                    = this.tabPanelRenderer.CanScrollRight;
                this.UpdateScrollButtonState();
            }
            else
            {
                if(this.scrollButtons != null)
                    this.scrollButtons.Visible = false;
            }            
        }

        protected virtual void InitScrollButtons()
        {
            this.scrollButtons = new Syncfusion.Windows.Forms.ScrollButtons();
            this.scrollButtons.TabStop = false;
            
            this.UpdateScrollButtonState();
            
            this.Controls.Add(this.scrollButtons);

            scrollButtons.UpDown +=
                new UpDownEventHandler(this.UpDownEventHandler);

            this.scrollButtons.VSLikeButton = this.VSLikeScrollButton;
            this.scrollButtons.ThemesEnabled = this.ThemesEnabled;
        }

        private void UpdateScrollButtonState()
        {
            if(this.scrollButtons == null)
                return;

            if (this.tabPanelData.TabStyle == TabRenderer2D.TabStyleName ||
                (XPThemes.IsThemedOS && XPThemes.IsThemeActive && this.ThemesEnabled && this.ThemesEnabled))
            {
                this.scrollButtons.ButtonState = ButtonState.Flat;
            }
            else
            {
                this.scrollButtons.ButtonState = ButtonState.Normal;
            }
        }

        protected virtual void DestroyScrollButtons(bool multilineChanged)
        {          
            if(this.scrollButtons != null)
            {
                this.scrollButtons.UpDown -=
                    new UpDownEventHandler(this.UpDownEventHandler);
                            
                this.Controls.Remove(scrollButtons);                
                this.scrollButtons.Dispose();
                this.scrollButtons = null;
            }
        }

        protected virtual bool ProcessKeyDown(Keys keyCode, Keys keyData)
        {
            return false;
        }

        #region Overrides

        protected override void OnKeyDown(KeyEventArgs ke)
        {
            ke.Handled = this.ProcessKeyDown(ke.KeyCode, ke.KeyData);
            base.OnKeyDown(ke);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged (e);
            this.SetNeedLayout(true);
        }
        
        #endregion

        public override string ToString()
        {
            string retVal = base.ToString();
            if(this.TabPages.Count > 0)
            {
                retVal += ", TabPages.Count: " + this.TabPages.Count.ToString(System.Globalization.CultureInfo.CurrentCulture);
                if(this.TabPages.Count > 0)
                {
                    retVal += ", TabPages[0]: " + this.TabPages[0].ToString();
                }
            }
            return retVal;
        }

		private void UpDownEventHandler(	object source,  UpDownEventArgs e)
		{
            ScrollDirection direction = ScrollDirection.Left;
            if (e.ButtonID == 1)
                direction = ScrollDirection.Left;
            else if (e.ButtonID == 2)
                direction = ScrollDirection.Right;
            this.tabPanelRenderer.Scroll(this.ScrollIncrement, direction);
        }

        [Syncfusion.Documentation.DocumentationExclude]
        public class ControlCollection : Control.ControlCollection
        {
            private TabControlExt tabControl;

            public ControlCollection(TabControlExt tabControl) : base(tabControl)
            {
                this.tabControl = tabControl;
            }

            public override void Remove(Control value)
            {
                base.Remove (value);
                if (value is TabPageExt && ((ArrayList) this.tabControl.TabPages).IndexOf(value) != -1)
                {
                    ((ArrayList) this.tabControl.TabPages).Remove(value);
                }                
            }
            
            public override void Add(Control value)
            {
                if (!((value is TabPageExt) || (value is ScrollButtons)))
                {
                    throw new ArgumentException("Invalid TabPageExt Type:" + value.GetType().Name);
                }

                if (value is TabPageExt && ((ArrayList) this.tabControl.TabPages).IndexOf(value) == -1)
                {
                    this.tabControl.TabPages.Add((TabPageExt) value);
                }

                base.Add (value);
            }

            public override void AddRange(Control[] controls)
            {
                base.AddRange (controls);
            }
        }
		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected override Control.ControlCollection CreateControlsInstance()
		{
			return new ControlCollection(this);
		}                        

        internal class TabPanelDefaultPropertiesReflected : ITabPanelDefaultProperties
        {
            private ITabPanelDefaultProperties tabPanelDefaultProperties;

            internal ITabPanelDefaultProperties TabPanelDefaultProperties
            {
                set
                {
                    this.tabPanelDefaultProperties = value;
                }
            }
            public Color DefaultActiveTabColor()
            {
                if (this.tabPanelDefaultProperties != null)
                {
                    return this.tabPanelDefaultProperties.DefaultActiveTabColor();
                }
                return Color.Empty;
            }

            public Font DefaultActiveTabFont()
            {
                if (this.tabPanelDefaultProperties != null)
                {
                    return this.tabPanelDefaultProperties.DefaultActiveTabFont();
                }
                return TabControlExt.DefaultFont;
            }

            public Color DefaultInactiveTabColor()
            {
                if (this.tabPanelDefaultProperties != null)
                {
                    return this.tabPanelDefaultProperties.DefaultInactiveTabColor();
                }
                return Color.Empty;
            }


            public Font DefaultInactiveTabFont()
            {
                if (this.tabPanelDefaultProperties != null)
                {
                    return this.tabPanelDefaultProperties.DefaultInactiveTabFont();
                }
                return TabControlExt.DefaultFont;
            }

            public Color DefaultTabPanelBackgroundColor()
            {
                if (this.tabPanelDefaultProperties != null)
                {
                    return this.tabPanelDefaultProperties.DefaultTabPanelBackgroundColor();
                }
                return Color.Empty;
            }

            public Font DefaultTabPanelFont()
            {
                if (this.tabPanelDefaultProperties != null)
                {
                    return this.tabPanelDefaultProperties.DefaultTabPanelFont();
                }
                return TabControlExt.DefaultFont;
            }
        }

        internal static readonly Point DEFAULT_PADDING = new Point(5, 1);
        
	}

}
