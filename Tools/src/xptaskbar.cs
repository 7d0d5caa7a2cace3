/*
 * Stacks collapsible task boxes top to bottom in a scrolling panel. A flow layout places the child
 * boxes, and each layout pass first sizes every box to the client width minus the horizontal
 * padding and to its own preferred height. Layout is deferred: OnLayout, theme changes and
 * scrollbar toggles only set a flag and invalidate, and WndProc runs the pending layout when a
 * vertical scroll message arrives while this flag or any box's flag is set. Two event-argument
 * classes carry a clicked item and a brush chosen for an item's bounds and path. A themed drawing
 * helper paints headers, item backgrounds, expand/collapse buttons and text through the current
 * visual theme.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Security.Permissions;

using Syncfusion.Runtime.InteropServices;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Design;

namespace Syncfusion.Windows.Forms.Tools	
{
	#region XPTaskBar
	[Designer("Syncfusion.Windows.Forms.Tools.Design.XPTaskBarDesigner, Syncfusion.Tools.Design, Version=1.0.2.4, Culture=neutral, PublicKeyToken=3d67ed1f87d44c89", typeof(System.ComponentModel.Design.IDesigner))]
	[System.ComponentModel.LicenseProvider("Syncfusion.Licensing.FusionLicenseProvider, _FusionLic, Version=1.0.0.0, Culture=neutral, PublicKeyToken=632609b4d040f6b4")]
	[ToolboxBitmap(typeof(XPTaskBar), "ToolboxIcons.XPTaskBar.ico")]
    [DefaultChildTypeAttribute(typeof(XPTaskBarBox))]
	public class XPTaskBar : System.Windows.Forms.Panel
	{
	    /// <summary>
	    /// The constructor turns this layout's automatic mode off, so Layout drives it explicitly
	    /// through CustomLayoutBounds and LayoutContainer.
	    /// </summary>
	    private FlowLayout flowLayout;
    
		/// <summary>
		/// Pending-layout flag for the bar itself; NeedLayout also ORs in every box's own flag.
		/// </summary>
		private bool needLayout = false;
        private bool themesEnabled = false;
		/// <summary>
		/// Vertical scrollbar visibility as last seen after a scroll message; a change means the
		/// usable width changed.
		/// </summary>
		private bool prevVScrollState = false;
		/// <summary>
		/// Display width at the last box-width pass. Starting at 0 means the first pass with a
		/// nonzero width resizes every box.
		/// </summary>
		private int lastWidth = 0;

		public XPTaskBar()
		{
			// The license check runs at run time only, not inside the designer.
			if( System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime )
				System.ComponentModel.LicenseManager.Validate(typeof(Syncfusion.Windows.Forms.Tools.ToolsComp));			
	        
			// The gaps start at zero and are replaced from DockPadding on every Layout call.
			flowLayout = new FlowLayout(this, FlowLayoutMode.Horizontal,FlowAlignment.Top, 0, 0);						
			this.flowLayout.AutoLayout=false;
			this.AutoScroll = true;			
		}

        /// <summary>
        /// Ensure that designer is always loaded
        /// </summary>
        static XPTaskBar()
        {
            if (Type.GetType("Syncfusion.Windows.Forms.Tools.Design.XPTaskBarDesigner") == null)
                DesignTimeHelpers.LoadDesignerAssembly();
            if (Type.GetType("Syncfusion.Licensing.FusionLicenseProvider") == null)
                DesignTimeHelpers.LoadLicenseAssembly();
        }

	    protected override void Dispose(bool disposing)
		{
			// Nulling the field keeps a second Dispose call from touching the flow layout again.
			if (flowLayout!=null)
			{
				flowLayout.Dispose();
				flowLayout=null;
			}
			base.Dispose (disposing);
		}

		protected override void WndProc(ref Message m)
		{
			// With layout pending, the bar is laid out before the scroll is processed. If a layout
			// is still pending afterwards, the message is dropped and base processing is skipped.
			if (m.Msg == DotNetInteropend.WM_VSCROLL && NeedLayout)
			{
				Layout(null);
				if (NeedLayout)
					return;
			}

			base.WndProc(ref m);

			// When the scroll toggled the vertical scrollbar, the client width changed, so a fresh
			// layout is requested.
			if (m.Msg == DotNetInteropend.WM_VSCROLL && prevVScrollState != VScroll)
			{
				prevVScrollState = VScroll;
				SetNeedLayout(true);
			}
		}

		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool NeedLayout
		{
			get
			{
				// Boxes are scanned only when the bar's own flag is clear, and the scan stops at
				// the first box that needs layout. Every child is cast to XPTaskBarBox, so a child
				// of another type raises an InvalidCastException here.
				bool layout = needLayout;
				if (!layout)
				{
					foreach (XPTaskBarBox box in Controls)
					{
						layout |= box.NeedLayout;
						if (layout)
							break;
					}
				}
				return layout;
			}
		}

		[Category("Appearance")]
		[DefaultValue(false)]
		public bool ThemesEnabled
		{
			get
			{
				return themesEnabled;
			}

			set
			{
				// Assigning the current value does nothing. A change flags every box and the bar
				// itself for layout.
				if (
					themesEnabled != value 
					)
				{
					themesEnabled = value;

					// iterate thru each box and force layout
					foreach (Control c in Controls)
					{
						if (c is XPTaskBarBox)
						{
							((XPTaskBarBox)c).SetNeedLayout(true);
						}
					}

					SetNeedLayout(true);
				}
			}
		}		
		protected void SetNeedLayout(bool needLayout)
		{
			this.needLayout = needLayout;
			// Only a true value invalidates; clearing the flag causes no repaint.
			if (this.needLayout)
			{
				Invalidate();
			}
		}

		protected virtual void Layout(Graphics g)
		{
			// The flag is cleared before the work, so a request raised during this pass is still
			// set when it ends.
			SetNeedLayout(false);

			LayoutTaskBarBoxes();

			// DockPadding.Left becomes the horizontal gap and DockPadding.Top the vertical gap
			// between boxes.
			flowLayout.HGap = DockPadding.Left;
			flowLayout.VGap = DockPadding.Top;

            Rectangle rect = ClientRectangle;
            // DisplayRectangle.Y is negative once scrolled, so the boxes are placed shifted up by
            // the scroll offset.
            rect.Y = DisplayRectangle.Y;            
            // The height is kept almost unbounded so the flow never runs out of room vertically.
            // For example, a VGap of 8 gives 2147483639, which leaves room to add the gap without
            // overflowing.
            rect.Height =Int32.MaxValue- flowLayout.VGap;                
			flowLayout.CustomLayoutBounds = rect;
			flowLayout.LayoutContainer();

			// take care of the scrollbars
			AdjustFormScrollbars(AutoScroll);
		}
        /// <summary>
        /// Called when the layout logic for this control should be executed.
        /// </summary>
        /// <param name="levent">Contains information about the control to layout and the property that changed that should be used in laying out the control.</param>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			// Only marks the layout as pending and invalidates; the boxes are not moved here.
			SetNeedLayout(true);
			base.OnLayout(levent);
		}

		protected virtual void LayoutTaskBarBoxes()
		{
			// Widths are refit only when the display width changes, keeping each box's current
			// height. The height pass below runs on every call.
			if (lastWidth != DisplayRectangle.Width)
			{
				lastWidth = DisplayRectangle.Width;

				// update taskbar box widths to fit within the taskbar boundaries
				foreach (XPTaskBarBox box in Controls)
				{
					Size tmp;
					// For example, a client width of 200 with left and right padding of 8 gives
					// 184. Padding wider than the client yields a negative width, which
					// OptimizeSize clips to 0.
					tmp = new Size(ClientRectangle.Width - DockPadding.Left - DockPadding.Right, box.Size.Height);
					tmp = OptimizeSize(tmp);
					// Size is assigned only when it differs, so unchanged boxes receive no resize.
					if (tmp != box.Size)
						box.Size = tmp;
				}
			}

			foreach (XPTaskBarBox box in Controls)
			{
    			// Each box lays out its own contents before its preferred height is read.
    			box.Layout(null);

    			Size size;				
    			size = new Size(ClientRectangle.Width - DockPadding.Left - DockPadding.Right,
					box.GetPreferredHeight());
				size = OptimizeSize(size);
				if (size != box.Size)
					box.Size = size;
			}			
		}
		
		//
		// Clip negative dimensions to zero.
		//
		
		private Size OptimizeSize(Size size)
		{
			// For example, (-5, 30) becomes (0, 30); positive values pass through unchanged.
			if (size.Width < 0)
				size.Width = 0;

			if (size.Height < 0)
				size.Height = 0;
			
			return size;
		}
	}
	#endregion
	#region XPTaskBarItemClickArgs
	/// <summary>
	/// Args which provide information of <see cref="Syncfusion.Windows.Forms.Tools.XPTaskBarBox"/> iteem cliks.
	/// </summary>
	public class XPTaskBarItemClickArgs : EventArgs
	{
		/// <summary>
		/// Stored as passed in; null is not rejected.
		/// </summary>
		XPTaskBarItem item;
		/// <summary>
		/// Gets <see cref="Syncfusion.Windows.Forms.Tools.XPTaskBarBox"/> item.
		/// </summary>
		public XPTaskBarItem XPTaskBarItem
		{
			get
			{
				return item;
			}
		}

		/// <summary>
		/// Initializes new instance of XPTaskBarItemClickArgs.
		/// </summary>
		/// <param name="item">Task bar item</param>
		public XPTaskBarItemClickArgs(XPTaskBarItem item)
		{
			this.item = item;
		}
	}
	#endregion
	/// <summary>
	/// Args which provide information of ProvideBrush event.
	/// </summary>
	public class ProvideBrushEventArgs : EventArgs
	{
		//To store the brush
		private Brush brush;
		//Rectange bounds
		private Rectangle itemBounds;
		//Graphics Path
		private System.Drawing.Drawing2D.GraphicsPath path;
		/// <summary>
		/// Initializes new instance of ProvideBrushEventsArgs.
		/// </summary>
		/// <param name="bounds">Item bounds.</param>
		/// <param name="path">Graphics path.</param>
		public ProvideBrushEventArgs(Rectangle bounds, System.Drawing.Drawing2D.GraphicsPath path)
		{
			this.itemBounds = bounds;
			this.path = path;
		}
		/// <summary>
		/// Gets the bounds of the item which is to be rendered.
		/// </summary>
		public Rectangle Bounds
		{
			get
			{
				return itemBounds;
			}
		}
		/// <summary>
		/// Gets the graphics path.
		/// </summary>
		public System.Drawing.Drawing2D.GraphicsPath Path
		{
			get
			{
				return path;
			}
		}
		/// <summary>
		/// Gets or sets the brush.
		/// </summary>
		public Brush Brush
		{
			// Null until a handler assigns a brush; the args only hold whatever was set.
			get{return brush;}
			set{brush = value;}
		}
	}
	#region ThemedXPTaskBarBoxDrawing
	/// <summary>
	/// Draws task-box parts through the visual theme supplied by the base class.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExcludeAttribute()]
    public class ThemedXPTaskBarBoxDrawing : Syncfusion.Windows.Forms.ThemedControlDrawing
    {
        /// <summary>
        /// Kept so DrawButton can read HeaderHit when picking the button state.
        /// </summary>
        private XPTaskBarBox taskBarBox = null;

        public ThemedXPTaskBarBoxDrawing(XPTaskBarBox control, string classList) : base(control, classList)
        {
            taskBarBox = control;
        }

        public void DrawHeader(Graphics g, Rectangle rect)
        {
            DrawThemeBackground(g, (int) THEMEPARTS.HEADER, 0, rect);
        }

        public void DrawItemsBG(Graphics g, Rectangle rect)
        {
            DrawThemeBackground(g, (int) THEMEPARTS.ITEMSBG, 0, rect);				
        }

        public void DrawButton(Graphics g, Rectangle rect, bool expand)
        {
            // Pressed overrides hot, which overrides normal. Control.MouseButtons is the global
            // button state, so any left-button press during painting selects the pressed look.
            int state = (int) STATE.NORMAL;                        
            if (taskBarBox.HeaderHit)
                state = (int) STATE.HOT;
            if (Control.MouseButtons == MouseButtons.Left)
                state = (int) STATE.PRESSED;

            // A true expand draws the expand-button part; false draws the collapse-button part.
            DrawThemeBackground(g, (int) (expand ? THEMEPARTS.EXPANDBUT : THEMEPARTS.COLLAPSEBUT), state, rect);
        }

        public Size GetHeaderButtonSize()
        {
            // Measures with a temporary Graphics created from the control and disposed right
            // after. The size is read for the hot state.
            Graphics g = Control.CreateGraphics();
            Size size = GetPartSize(g, (int) THEMEPARTS.EXPANDBUT, (int) STATE.HOT, THEMESIZE.TS_DRAW);
            g.Dispose();
            return size;
        }
			

        public Rectangle GetBarTextExtent(string text, Rectangle boundingRect, bool forheader)
        {
            Graphics g = Control.CreateGraphics();
            // DT_CALCRECT measures rather than draws, wrapping words within boundingRect's width.
            // The header part or the items part supplies the font metrics.
            Rectangle rt = GetTextExtent(g, forheader ? (int)THEMEPARTS.HEADER : (int)THEMEPARTS.ITEMSBG, 0,text,boundingRect, 
                (uint)(TEXTFORMAT.DT_CALCRECT | TEXTFORMAT.DT_WORDBREAK));
            g.Dispose();
            return rt;
        }

        public void DrawBarText(Graphics g, string text, Rectangle boundingRect, bool forheader, bool hot)
        {
            DrawThemeText(g, forheader ? (int)THEMEPARTS.HEADER : (int)THEMEPARTS.ITEMSBG, 0, text, boundingRect, 
                (uint) TEXTFORMAT.DT_WORDBREAK, 0);
        }

        public Color GetTextThemeColor(bool header, bool hot)
        {
            int part = header ? (int)THEMEPARTS.HEADER : (int)THEMEPARTS.ITEMSBG;
            int state = 0;
            ulong color = 0;
            // The color is always read for state 0. The returned COLORREF is converted and split
            // into red, green and blue, which gives an opaque Color.
            NativeMethods.GetThemeColor(this.HTheme, part, state, (int)THEMEINTPROPERTY.TMT_TEXTCOLOR, ref color);
            int rgbColor = NativeMethods.COLORREFToRGB((int) color);
            return Color.FromArgb(NativeMethods.GetRValue(rgbColor), NativeMethods.GetGValue(rgbColor), NativeMethods.GetBValue(rgbColor));
        }
    }
    #endregion
}
