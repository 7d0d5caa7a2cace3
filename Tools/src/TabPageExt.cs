/*
 * Implements a panel used as one page of a tab control, and a list that keeps those pages in step
 * with a tab data collection. Each page stores its text, tooltip, image index, font and back
 * colour in an ITabData object rather than in its own fields. Font and back colour fall back to
 * the panel's default properties when the tab data holds none, and the ShouldSerialize methods
 * compare against those same defaults. The collection's Add and Insert give each page those
 * defaults, hide it, put its tab data at the same index in the TabDataCollection, and add the page
 * to the parent control. When the tab data collection reports a change, the page list is reordered
 * to match it.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using Syncfusion.Windows.Forms.Design;
using Syncfusion.Diagnostics;
using Syncfusion.Documentation;
using Syncfusion.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// TabPageExt enables developers to display a tab with content.
	/// This <b>public</b> class is meant to be used only as a child for a tab control.
	/// </summary>
	/// <remarks>
	/// TabPageExt supports the following: 
	/// <list type="bullet">
	/// <item>Image</item>
	/// <item>Text</item>
	/// <item>ToolTip</item>
	/// <item>Content</item>
	/// </list>
	/// </remarks>
	[ToolboxItem(false),DesignTimeVisible(false), Designer("Syncfusion.Windows.Forms.Tools.Design.TabPageExtDesigner, Syncfusion.Tools.Design, Version=1.0.2.4, Culture=neutral, PublicKeyToken=3d67ed1f87d44c89", typeof(System.ComponentModel.Design.IDesigner) ),
	DefaultProperty("Text"),
	DefaultEvent("Click")]
	public class TabPageExt : Panel
	{
        /// <summary>
        /// Runs once, before the type is first used. If the designer type cannot be found by name,
        /// the designer assembly is loaded so that the Designer attribute on this class can be
        /// resolved.
        /// </summary>
        static TabPageExt()
        {
            // To guarantee that the Syncfusion.Tools.Design.dll is resolved.
            if( Type.GetType( "Syncfusion.Windows.Forms.Tools.Design.TabPageExtDesigner" ) == null )
            {
                DesignTimeHelpers.LoadDesignerAssembly();
            }
        }
        /// <summary>
        /// The only store for this tab's display values: Text, ToolTipText, ImageIndex, TabFont and
        /// TabBackColor all read and write through it. While it is null, the getters return empty
        /// defaults and the setters do nothing.
        /// </summary>
        private ITabData					tabData;
        /// <summary>
        /// Source of the fallback font and colour. It is set by the two-argument constructor or by
        /// TabPageExtCollection.InitTabPage, and stays null for a page created on its own.
        /// </summary>
        private ITabPanelDefaultProperties	tabPanelDefaultProperties;

        /// <summary>
        /// This constructor will be used by data type to create tab page.
        /// </summary>
        /// <param name="tabData"></param>
        /// <param name="tabPanelDefaultProperties"></param>
        public TabPageExt(ITabData tabData, ITabPanelDefaultProperties tabPanelDefaultProperties):this()
        {
            // The :this() chain has already run Init, so the tab data created there is replaced by
            // the instance passed in.
            this.tabData  = tabData;
            this.tabPanelDefaultProperties = tabPanelDefaultProperties;
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="TabPageExt" /> class.
		/// </summary>
		public TabPageExt()
		{
			Init();
		}

		/// <summary>
		/// Initializes a new instance of <see cref="TabPageExt" /> with the 
		/// specified text.
		/// </summary>
		/// <param name="label"></param>
		public TabPageExt(string label):this()
		{			
			// The chained constructor has already created tabData, so this assignment reaches the
			// tab data and is not lost.
			this.Text = label;
		}
		
		#region Methods

        /// <summary>
        /// Function to create tab data instance.
        /// </summary>
        /// <returns></returns>
        protected virtual ITabData CreateDefaultTabData()
        {
            // This is called from the constructor through Init, so an override runs before the
            // derived class's constructor body and cannot rely on that class's fields being set.
            return new TabData();
        }

        /// <summary>
        /// Creates the default tab data of the page.
        /// </summary>
		private void Init()
		{
            tabData = CreateDefaultTabData();
        }

        protected override void Dispose(bool disposing)
        {
            // The tab data is disposed only on an explicit Dispose. It is then set to null so that
            // later property reads return empty defaults instead of reading a disposed object.
            if(disposing)
            {
                if(tabData != null)
                {
                    tabData.Dispose();
                    tabData = null;
                }                
            }
            base.Dispose (disposing);
        }

        /// <summary>
        /// Hide the anchor property use in property pane.
        /// </summary>
	    [ Browsable(false), EditorBrowsable(EditorBrowsableState.Never) ]
		public override AnchorStyles Anchor
		{
			// This override, and the four members after it, keep the base behaviour unchanged and
			// only hide the property from the property grid and IntelliSense.
			get{ return base.Anchor; }
			set{ base.Anchor = value; }
		}

        /// <summary>
        /// Hide the dock property use in property pane.
        /// </summary>
		[ Browsable(false), EditorBrowsable(EditorBrowsableState.Never) ]
		public override DockStyle Dock
		{
			get{ return base.Dock; }
			set{ base.Dock = value; }
		}

        /// <summary>
        /// Hide the enabled propery use in property pane.
        /// </summary>
		[ Browsable(false), EditorBrowsable(EditorBrowsableState.Never) ]
		public new	bool Enabled
		{
			// Declared with new rather than override, so code that holds the page as a Control
			// reaches base.Enabled directly; both paths read and write the same value.
			get{ return base.Enabled; }
			set{ base.Enabled = value; }
		}

        /// <summary>
        /// Hide the tab index property use in property pane.
        /// </summary>
		[ Browsable(false), EditorBrowsable(EditorBrowsableState.Never) ]
		public new int TabIndex
		{
			get{ return base.TabIndex; }
			set{ base.TabIndex = value; }
		}

        /// <summary>
        /// Hide the tab stop property use in property pane.
        /// </summary>
		[ Browsable(false), EditorBrowsable(EditorBrowsableState.Never) ]
		public new bool TabStop
		{
			get{ return base.TabStop; }
			set{ base.TabStop = value; }
		}

        /// <summary>
        /// This flag is to distingush between active tab and inactive tab.
        /// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Advanced)]
		public new	bool Visible
		{
			// Left out of designer serialization. InitTabPage sets this to false whenever a page
			// joins a TabPageExtCollection.
			get{ return base.Visible; }
			set{ base.Visible = value; }
		}
		
        /// <summary>
        /// Override to size the page to the client area of the tab control when size change. 
        /// Default size behavior are disabled.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="specified"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void SetBoundsCore(int x,int y,int width,int height,BoundsSpecified specified)
		{
			// Once the parent TabControlExt has a handle, every move or resize is replaced by the
			// parent's DisplayRectangle with BoundsSpecified.All, so a request for 10,10,50,50
			// still gives the full display area. Before the handle exists, or under any other kind
			// of parent, the requested bounds pass through unchanged.
			if( ( Parent as TabControlExt ) != null && ( Parent as TabControlExt ).IsHandleCreated)
			{
				Rectangle Rect = ((TabControlExt)Parent).DisplayRectangle;                
				base.SetBoundsCore(Rect.X, Rect.Y, Rect.Width, Rect.Height, BoundsSpecified.All);

			}
			else
			{	
				base.SetBoundsCore (x, y, width, height, specified);
			}
		}

        /// <summary>
        /// Override to create our own collection to support nested tab pane.
        /// </summary>
        /// <returns></returns>
		protected override Control.ControlCollection CreateControlsInstance()
		{
			// The nested ControlCollection rejects TabPageExt children in its Add method.
			return new ControlCollection(this);
		}

		public override string ToString()
		{
			// For example, a page whose Text is "General" gives TabPageExt: {General}.
			return "TabPageExt: {" + Text + "}";
		}

		[DocumentationExclude]
		public static TabPageExt GetTabPageExtOfComponent(object comp)
		{
			// Null and non-control arguments give null.
			if ( !(comp is Control) )
				return null;

			// Checks the parent of each control in turn, so the argument itself is never returned
			// even when it is a page. The first page found among its ancestors is returned, or
			// null if there is none.
			for (Control C=(Control)comp; C!=null; C = C.Parent)
			{
				if (C.Parent is TabPageExt)
					return (TabPageExt)C.Parent;
			}
			return null;
		}
		#endregion

        /// <summary>
        /// TabPageExtCollection compares these references to find pages and to put them in order.
        /// </summary>
        internal ITabData TabData
        {
            get
            {
                return this.tabData;
            }
        }

        internal ITabPanelDefaultProperties TabPanelDefaultProperties
        {
            get
            {
                return this.tabPanelDefaultProperties;
            }
            set
            {                
                this.tabPanelDefaultProperties = value;
            }
        }

        /// <summary>
        /// Gets or sets the ToolTip text for this tab.
        /// </summary>
        [DefaultValue(""),LocalizableAttribute(true), Description("Gets or sets the ToolTip text for this tab.")]
        public string ToolTipText
        {
            get
            {
                // When there is no tab data, reads give the empty default and writes are ignored.
                // ImageIndex and Text follow the same pattern.
                return (tabData != null) ? this.tabData.ToolTip : "";
            }
            set
            {
                if(this.tabData != null)
                {
                    this.tabData.ToolTip = value;                    
                }
            }
        }
			
        /// <summary>
        /// Gets or sets the index of the ImageList image associated with this TabPage.
        /// </summary>
        [DefaultValue(-1),Editor(typeof(ImageIndexEditor), typeof(UITypeEditor)), LocalizableAttribute(true), TypeConverter(typeof(ImageIndexConverter)),DescriptionAttribute("Points to the image in the associated imageList that is used for this tab.")]
        public virtual int ImageIndex
        {
            get
            {
                // A value of -1 means no image.
                return (tabData != null) ? this.tabData.ImageIndex : -1;
            }
            set
            {
                if(this.tabData != null)
                {
                    this.tabData.ImageIndex = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the text to display on the tab. Overrides the default Text property.
        /// </summary>
        [LocalizableAttribute(true),Browsable(true),Description("Overridden. Gets or sets the text to display on the tab.")]        
        public override string Text
        {
            get
            {
                // The text is never passed to base.Text, so the Control's own Text stays unset and
                // the tab data is the only place it is kept.
                return (tabData != null) ? this.tabData.Text : "";
            }
            set
            {
                if(this.tabData != null)
                {
                    this.tabData.Text = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the font of the tab.
        /// </summary>
		[LocalizableAttribute(true)]
		[Category("Appearance"),AmbientValue(null)]
		[Description("The font used to display text in this Tab.")]
        public virtual Font TabFont
		{
			get
			{
                // A font set on the tab data wins. Otherwise the panel's default font is used, and
                // if neither exists the result is null.
                Font ret = null;
                if(tabData != null)
                {
                    ret = tabData.Font;
                }

                if(ret == null && tabPanelDefaultProperties != null)
                {
                    ret = this.tabPanelDefaultProperties.DefaultTabPanelFont();
                }

				return  ret;
            }
			set
			{   
                if(tabData != null)
                {
                    // Setting null clears this tab's own font, so the getter falls back to the
                    // panel default again; ResetTabFont relies on this.
                    this.tabData.Font = value;
                }
            }
        }

        /// <summary>
        /// Checks if the TabFont needs to be serialized.
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		protected virtual bool ShouldSerializeTabFont()
		{
			// The font is written only when there is one and it differs from the panel default;
			// without panel defaults, any non-null font is written. Because the getter already
			// falls back to the default, a page with no font of its own compares the default with
			// itself and is not written.
			if(TabFont == null)
			{
				return false;
			}

            if(tabPanelDefaultProperties == null)
            {
                return true;
            }
			Font tabPanelFont = this.tabPanelDefaultProperties.DefaultTabPanelFont();

			if(TabFont.Equals(tabPanelFont))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Resets the TabFont value to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public virtual void ResetTabFont()
		{
			TabFont = null;
		}


        /// <summary>
        /// Gets or sets the color to display the background color of tab.
        /// This level color will overried the default tab color if specified
        /// </summary>        
        [Description("Background Color of this Tab. Will override the Active Tab and Inative Tab Colors.")]
		[Category("Appearance")]
		public virtual Color TabBackColor
		{
			get
			{
                // Color.Empty in the tab data means no colour of its own, and the default inactive
                // tab colour is used instead. For example, an empty tab colour with a default of
                // Control returns Control.
                Color ret = Color.Empty;
                if(tabData != null)
                {
                    ret = tabData.BackColor;
                }
                    
                if(ret == Color.Empty && tabPanelDefaultProperties != null)
                {                    
                    ret = this.tabPanelDefaultProperties.DefaultInactiveTabColor();
                }

				return ret;
			}
			set
			{
                if(tabData != null)
                {
                    this.tabData.BackColor = value;
                }
			}		
		}

		
		/// <summary>
		/// This method is used to serialize the TabBackColor value of the panel.
		/// </summary>
		/// <returns>
		/// Return true if TabBackColor is set and differs from the default inactive tab color; otherwise false.
		/// </returns>
		/// <seealso cref="Color" />
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		protected virtual bool ShouldSerializeTabBackColor()
		{
			// Follows the same pattern as ShouldSerializeTabFont. The == operator on Color also
			// compares whether a colour is named, so a named colour and an ARGB colour with the
			// same value count as different here.
			if(TabBackColor == Color.Empty )
			{
				return false;
			}

            if(tabPanelDefaultProperties == null)
            {
                return true;
            }
			
			Color tabPanelDefaultBackColor = this.tabPanelDefaultProperties.DefaultInactiveTabColor();
			
			return ( TabBackColor != tabPanelDefaultBackColor);
		}


		/// <summary>
		/// Resets the TabBackColor to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public virtual void ResetTabBackColor()
		{
			// Storing Color.Empty makes the getter fall back to the default inactive tab colour.
			TabBackColor = Color.Empty;
		}

		/// <summary>
		/// Use our own collection to support nested tab page.
		/// </summary>
		[DocumentationExclude]
		public class ControlCollection: Control.ControlCollection
		{
			/// <summary>
			/// The owner is passed to the base collection, which makes the page the parent of each
			/// added control.
			/// </summary>
			public ControlCollection(TabPageExt owner):base(owner)
			{				
			}

			public override void Add(Control value)
			{			
				// Stops a page from being added directly as a child of another page.
				if(value is TabPageExt)
				{
					throw new System.ArgumentException("Cannot add TabPageExt to TabPageExt as child.");	
				}
				base.Add (value);
			}
			
			public override void AddRange(Control[] controls)
			{			
				base.AddRange (controls);
			}
		}
	}

	/// <summary>
	/// TabPageExtCollection represents a collection of TabPageExt objects.	
	/// </summary>
	/// <seealso cref="Syncfusion.Windows.Forms.Tools.TabPageExt" />
	public class TabPageExtCollection : ArrayList
	{
		/// <summary>
		/// The tab data of the page at index i sits at index i in this collection. Add, Insert,
		/// RemoveAt and the indexer keep this by applying each change to both lists.
		/// </summary>
		private TabDataCollection			tabDataCollection;
        private TabPanelData                tabPanelData;
        /// <summary>
        /// Receives each added or inserted page as a child control, and loses it again in RemoveAt.
        /// </summary>
        private Control						parent;
        /// <summary>
        /// Passed to every page in InitTabPage so that page fonts and colours can fall back to it.
        /// </summary>
        private ITabPanelDefaultProperties  tabPanelDefaultProperties;

        /// <summary>
        /// This is internal constructor, which will be used by the TabPanelData instance
        /// for making TabPageExt collection instance.
        /// </summary>
        /// <param name="tabPanelData"></param>
        internal TabPageExtCollection(TabPanelData tabPanelData, 
                                        Control parent, 
                                        ITabPanelDefaultProperties tabPanelDefaultProperties)
        {
            this.tabPanelData   = tabPanelData;
            this.tabDataCollection = tabPanelData.TabsData;
            this.parent         = parent;
            this.tabPanelDefaultProperties = tabPanelDefaultProperties;
            // Any change reported by the tab data collection starts a pass that reorders the pages
            // to match it.
            this.tabDataCollection.CollectionAffected += new EventHandler(TabDataCollection_Changed);
        }

        /// <summary>
        /// Walks the tab data in order. Wherever page i does not hold data i, it finds the page
        /// that does and moves it to i. For example, pages [A,B,C] with data reordered to [c,a,b]:
        /// at i=0, C is found at 2 and moved, giving [C,A,B]; at i=1 and i=2 the pages already
        /// match. Data with no matching page is skipped.
        /// </summary>
        private void TabDataCollection_Changed(object sender, EventArgs e)
        {
            int index = -1;
            foreach(ITabData tabData in this.tabDataCollection)
            {
                index++;
                if(this[index].TabData != tabData)
                {
                    int pageIndex = GetTabPageIndexOfTabData(tabData);
                    if(pageIndex != -1)
                    {
                        MoveTabPage(pageIndex, index);
                    }
                }                
            }
        }

        private void MoveTabPage(int oldTabPos, int newTabPos)
        {
            // If either position is out of range, nothing moves.
            if( Count <= oldTabPos || Count <= newTabPos )
            {
                return;
            }

            TabPageExt tabPage = this[oldTabPos];
            // The base RemoveAt and Insert are used so that only this list changes; the tab data
            // is already in the target order and the parent's controls are left alone.
            base.RemoveAt(oldTabPos);
            base.Insert(newTabPos, tabPage);
        }

        private int GetTabPageIndexOfTabData(ITabData tabData)
        {            
            // A linear search by reference, returning the page's position or -1.
            int index = -1;
            foreach(TabPageExt tabPage in this)
            {
                index++;
                if(tabPage.TabData == tabData)
                {
                    return index;
                }
            }
            return -1;
        }

        internal void InitTabPage(TabPageExt tabPage)
        {
            // Runs before the page is stored or parented, so the page has its fallback defaults
            // and is hidden by the time the parent's Controls.Add makes it a child.
            tabPage.TabPanelDefaultProperties = this.tabPanelDefaultProperties;
            tabPage.Visible = false;
        }

        public static TabPageExt GetTabPageExtOfTabData(TabPageExtCollection collection, 
                                                        ITabData tabData)
        {
            // Matches by reference and returns the first page holding this tab data, or null.
            foreach(TabPageExt tpe in collection)
            {
                if(tpe.TabData == tabData)
                {
                    return tpe;
                }
            }
            return null;
        }

		/// <summary>
		/// Returns an enumerator over the TabPageExt elements of the collection.
		/// </summary>
		public override IEnumerator GetEnumerator()
		{
            // Enumerates a snapshot array, so changing the list during a foreach does not throw.
            // ToArray with a type throws InvalidCastException if any element is not a TabPageExt.
            TabPageExt[] pages = (TabPageExt[])ToArray(typeof(TabPageExt));
			
            if (pages != null)
			{
				return pages.GetEnumerator();
			}
			else
			{
				return new TabPageExt[0].GetEnumerator();
			}
		}

        /// <summary>
        /// Returns an enumerator over a range of TabPageExt elements.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="count"></param>
        /// <returns></returns>
		public override IEnumerator GetEnumerator(int index, int count)
		{
			// For example, with Count 5: index 3 and count 2 end at index 4 and pass, while count
			// 3 would end at 5 and throw.
			if (index < 0 || index >= Count)
			{
				throw new System.ArgumentOutOfRangeException("index");
			}
			if (index + count - 1 >= Count)
			{
				throw new System.ArgumentOutOfRangeException("count");
			}
			Array tpages = Array.CreateInstance(typeof(TabPageExt), count);
			// The returned enumerator runs over a copy of the range.
			CopyTo(index, tpages, 0, count);
			return tpages.GetEnumerator();
		}

        /// <summary>
        /// Removes the element at the specified index.
        /// </summary>
        /// <param name="index"></param>
		public override void RemoveAt(int index)
		{
			if (index < 0 || index >= Count)
				throw new System.ArgumentOutOfRangeException("index");
            
            // The page is taken before removal so it can also be removed from the parent's
            // controls.
            TabPageExt tabPage = this[index];
            base.RemoveAt(index);
            // The same index is removed from the tab data, which keeps the two lists aligned.
            this.tabDataCollection.RemoveAt(index);
            this.parent.Controls.Remove(tabPage);                        
		}

        /// <summary>
        /// Removes the specified value element from the array.
        /// </summary>
        /// <param name="obj"></param>
		public override void Remove(object obj)
		{
			if (!(obj is TabPageExt))
				throw new System.ArgumentException("Only objects of type TabPageExt can be removed from the list", "value");
			
            base.Remove (obj);
		}

        /// <summary>
        /// Inserts an element at the specified array location.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
		public override void Insert(int index, object value)
		{
			if (!(value is TabPageExt))
				throw new System.ArgumentException("Only objects of type TabPageExt can be Inserted from the list", "value");

            // The page is initialised first, then inserted into this list, into the tab data at
            // the same index, and finally into the parent's controls.
            InitTabPage((TabPageExt)value);
			base.Insert(index, value);
            this.tabDataCollection.Insert(index, ((TabPageExt)value).TabData);
            this.parent.Controls.Add((TabPageExt)value);
		}


		/// <summary>
		/// Removes all elements from the array.
		/// </summary>
		public override void Clear()
		{
			// Empties this list and the tab data list together, then removes the pages from the
			// parent's controls.
			TabPageExt[] pages = (TabPageExt[])ToArray(typeof(TabPageExt));
			base.Clear();
            this.tabDataCollection.Clear();
            foreach(TabPageExt tabPage in pages)
            {
                this.parent.Controls.Remove(tabPage);
            }
		}

        /// <summary>
        /// Adds an element to the end of the array.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
		public override int Add(object value)
		{
            // The cast throws InvalidCastException for an argument that is not a page, before
            // anything changes. The returned index is the page's position in this list.
            InitTabPage((TabPageExt)value);
			int retValue = base.Add(value);
            this.tabDataCollection.Add(((TabPageExt)value).TabData);
            this.parent.Controls.Add((TabPageExt)value);
			return retValue;
		}

		/// <summary>
		/// Not implemented
		/// </summary>
		/// <param name="index"></param>
		/// <param name="count"></param>
		/// <param name="comparer"></param>
		public override void Sort(int index, int count, IComparer comparer)
		{
			//not implemented
		}

		/// <summary>
		/// Not implemented.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="count"></param>
		public override void Reverse(int index, int count)
		{
			//not implemented
		}

		/// <summary>
		/// Not implemented.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="c"></param>
		public override void InsertRange(int index, ICollection c)
		{
			//not implemented
		}

		/// <summary>
		/// Not implemented.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="c"></param>
		public override void SetRange(int index, ICollection c)
		{
			//not implemented
		}

		/// <summary>
		/// Not implemented
		/// </summary>
		/// <param name="pages"></param>
		public override void AddRange(ICollection pages)
		{
			//not implemented
		}

        /// <summary>
        /// Gets the count of the element in the collection.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public override int Count
		{
			get
			{
				return base.Count;
			}
		}

        /// <summary>
        /// Gets or sets the TabPageExt element at the specified index.
        /// </summary>
		public TabPageExt this[int index] 
		{
			get 
			{
				return (TabPageExt)base[index];
			}
			set 
			{
				TabPageExt oldPage = (TabPageExt)base[index];
				InitTabPage(value);
				base[index] = value;
                // The new page's tab data goes in at the same index, so the two lists stay
                // aligned.
                tabDataCollection[index] = value.TabData;
                this.parent.Controls.Remove(oldPage);
                this.parent.Controls.Add(value);
			}
		}

        /// <summary>
        /// Strongly typed Add function.
        /// </summary>
        /// <param name="value"></param>
		public void Add(TabPageExt value)
		{
			// The cast to object makes this call the overriding Add(object) rather than this
			// overload again. Contains, IndexOf and Remove below do the same.
			this.Add ((object)value);
		}

        /// <summary>
        /// Strongly typed Conatins function.
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
		public bool Contains(TabPageExt page)
		{
			return this.Contains((object)page);
		}

        /// <summary>
        /// Strongly typed IndexOf function.
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
		public int IndexOf(TabPageExt page)
		{
			return this.IndexOf((object)page);
		}

        /// <summary>
        /// Strongly typed Remove function.
        /// </summary>
        /// <param name="value"></param>
		public void Remove(TabPageExt value)
		{
			this.Remove ((object)value);
		}
	}
}
