using System;
using Microsoft.Win32;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.ComponentModel;
using Syncfusion.Windows.Forms;
using Syncfusion.Documentation;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	/// <summary>
	/// Represents a control used for rendering a toolbar.
	/// </summary>
	/// <remarks><para>BarControlInternal is the actual control that is used by the Toolbar. A lot of Toolbar functioniality is handled by this control, 
	/// for example, key handling. The Toolbar passes the messages to BarControlInternal, which does the actual work, i.e, a call to Toolbar.OnMouseUp() 
	/// will call BarControlInternal.OnMouseUp(); You should not inherit from this control, any non-visual functionality, then there is Toolbar, and 
	/// visual functionality is styled by BarRenderers, therefore use Toolbar.</para></remarks>
	[ToolboxItem(false)]
	public class BarControlInternal : System.Windows.Forms.ContainerControl, IBarControl, Syncfusion.Windows.Forms.IThemedControl
	{
		#region Fields
		/// <summary>
		/// The BarRenderer of this control
		/// </summary>
		protected internal BarRenderer barRenderer;

		/// <summary>
		/// The Bar that this control will render
		/// </summary>
		protected Bar bar;

		/// <summary>
		/// The BarHost of this control.
		/// </summary>
		protected IBarHost barHost;

		/// <summary>
		/// The form on which this control is hosted
		/// </summary>
		protected System.Windows.Forms.Form hostedForm;

		/// <summary>
		/// event handler
		/// </summary>
		private System.EventHandler themeChanged;

		/// <summary>
		/// Provides functionality for MDI support
		/// </summary>
		private MdiSysMenuProvider smProvider=null;

		/// <summary>
		/// Determines if the renderer must use multiple lines
		/// </summary>
		protected internal bool forceMultiline=false;

		/// <summary>
		/// Determines if themes are to be used
		/// </summary>
		private ThemedToolBarDrawing themedDrawing=null;

		private bool themesEnabled=false;
		#endregion

		#region Constructor
		/// <summary>
		/// Creates an instance of <b>BarControlInternal</b>.
		/// </summary>
		public BarControlInternal()
		{
			this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
			this.AllowDrop=true;
			this.TabStop=false;
			if(XPThemes.IsThemedOS)
			{
				themedDrawing=new ThemedToolBarDrawing(this, "TOOLBAR");
			}
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Disposes the unmanaged and managed objects used by this control.
		/// </summary>
		/// <param name="disposing">True if managed resources are to be disposed.</param>
		protected override void Dispose(bool disposing )
		{
			if(disposing)
			{
				if(bar!=null)
					bar.PropertyChanged -= new SyncfusionPropertyChangedEventHandler(this.Bar_PropertyChanged);

				if(barRenderer!=null)
				{
					barRenderer.Dispose();
					barRenderer=null;
				}

				if(smProvider!=null)
				{
					smProvider.NeedMenuButtonsChanged-=new EventHandler(this.SysMenuProvider_NeedMenuButtonsChanged);
					smProvider=null;
				}

				if(hostedForm!=null)
				{
					if(hostedForm!=null)
						hostedForm.Deactivate-=new EventHandler(this.FormDeactivated);
					hostedForm=null;
				}

			}

			base.Dispose( disposing );
		}
		#endregion

		#region Properties
		
		/// <summary>
		/// Not for public use, available only for infrastructure purpose.
		/// </summary>
		/// <remarks>
		/// Gets or sets the BarHost which contains this BarControl.
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DocumentationExclude]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IBarHost BarHost
		{
			get{return barHost;}
			set{barHost=value;}
		}

		/// <summary>
		/// Meant for internal use and should not be used by end users. Determines if XP Themes are to be used to draw the controls' UI.
		/// </summary>
		/// <remarks>
		///  Used to determine if XP themed theme need to be drawn,the protected object themedDrawing
		///  is a wrapper around the core functionality for drawing toolbars, and in case it is not A null,
		/// then the control is redrawn with the core ThemedToolBarDrawing functionality, else managed
		///  rendering is done.
		/// </remarks>
		[DefaultValue(false),Category("Appearance")]
		public bool ThemesEnabled
		{
			get
			{
				return this.themesEnabled;
			}
			set
			{
				if(themesEnabled!=value)
				{
					themesEnabled=value;
					this.barRenderer.ThemesEnabled=value;
				}
			}
		}

		/// <summary>
		/// Fires when ThemesChanged is fired.
		/// </summary>
		protected virtual void OnThemeChanged(EventArgs e)
		{
			if(themeChanged!=null)
				themeChanged(this, e);
		}
        
		/// <summary>
		/// Occurs when an OS theme was changed.
		/// </summary>
		public event EventHandler ThemeChanged
		{
			add{themeChanged+=value;}
			remove{themeChanged-=value;}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Not for public use, only for infrastructure purpose.
		/// </summary>
		/// <remarks>Overridden from Control,  check for state of designer.</remarks>
		[DocumentationExclude]
		new public bool DesignMode
		{
			get {return base.DesignMode;}
		}

		/// <summary>
		/// Not for public use, only for infrastructure purpose.
		/// </summary>
		[DocumentationExclude]
		public virtual void GetPreferredSize(ref SizeF preferredSize)
		{
			using(Graphics g=GetGraphics())
			{
				this.barRenderer.GetPreferredSize(g, ref preferredSize);
			}
			if((bar.BarStyle & BarStyle.MDISysMenu)>0 && this.smProvider!=null && this.smProvider.NeedMenuButtons)
			{
				preferredSize.Width+=(21+55+1);
				if(preferredSize.Height<20)
					preferredSize.Height=20;
			}
		}

		/// <summary>
		/// Not for public use, only for infrastructure purpose.
		/// </summary>
		[DocumentationExclude]
		protected internal virtual void RendererChanged(BarRenderer rendererNew)
		{
			if(barRenderer!=null)
				barRenderer.Detach();

			if(rendererNew!=null)
				barRenderer=rendererNew;
			else
			{
				if((bar.BarStyle & BarStyle.MultiLine) == 0 && !forceMultiline)
					barRenderer=new SingleLineBarRenderer(this);
				else
					barRenderer=new MultilineBarRenderer(this);
			}

			barRenderer.Bar=bar;
			OnBarBoundsAffected();
		}

		/// <summary>
		/// Not for public use, only for infrastructure purpose.
		/// </summary>
		[DocumentationExclude]
		public void StartKeyboardBasedNavigation( )
		{
			barRenderer.StartKeyboardNavigation();
		}

		/// <summary>
		/// Not for public use, only for infrastructure purpose.
		/// </summary>
		[DocumentationExclude]
		public void StopKeyboardBasedNavigation( )
		{
			barRenderer.StopKeyboardNavigation();
		}

		/// <summary>
		/// Not for public use, only for infrastructure purpose.
		/// </summary>
		[DocumentationExclude]
		public bool IsKeyboardNavigationOn( )
		{
			return barRenderer.IsKeyboardNavigationOn();
		}

		/// <summary>
		/// Not for public use, only for infrastructure purpose.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DocumentationExclude]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CommandBarDockState Alignment
		{
			get{return barRenderer.Alignment;}
			set{barRenderer.Alignment=value;}
		}

		ThemedToolBarDrawing IBarControl.ThemedDrawing
		{
			get{return themedDrawing;}
		}

		/// <summary>
		/// Not for public use, only for infrastructure purpose.
		/// </summary>
		[DocumentationExclude]
		public virtual Bar Bar
		{
			get{return this.bar;}
			set
			{
				if(bar!=value)
				{
					if(bar!=null)
						bar.PropertyChanged -= new SyncfusionPropertyChangedEventHandler(this.Bar_PropertyChanged);
						
					bar=value;

					if(bar!=null)
						bar.PropertyChanged += new SyncfusionPropertyChangedEventHandler(this.Bar_PropertyChanged);
					
					RendererChanged(null);
				}
			}
		}

		/// <summary>
		/// Not for public use, only for infrastructure purpose.
		/// </summary>
		[DocumentationExclude]
		protected virtual void Bar_PropertyChanged(object sender, SyncfusionPropertyChangedEventArgs e)
		{
			if(e.PropertyName=="BarStyle")
			{
				bool multiline=(this.barRenderer is MultilineBarRenderer);
				if(((bar.BarStyle & BarStyle.MultiLine)>0 && !multiline) || ((bar.BarStyle & BarStyle.MultiLine)==0 && multiline!=false))
					RendererChanged(null);
			}
		}

		/// <summary>
		/// Not for public use, only for infrastructure purpose.
		/// </summary>
		[DocumentationExclude]
		public void OnBarBoundsAffected()
		{
			if(barHost!=null)
				barHost.OnBarBoundsChanged();
		}

		/// <summary>
		/// Not for public use, only for infrastructure purpose.
		/// </summary>
		[DocumentationExclude]
		public void OnRepaint(RectangleF affectedRect)
		{
			Invalidate(Rectangle.Ceiling(affectedRect), true);
		}

		/// <summary>
		/// Not for public use, only for infrastructure purpose.
		/// </summary>
		[DocumentationExclude]
		public Graphics GetGraphics()
		{
			return CreateGraphics();
		}

		/// <summary>
		/// Not for public use, only for infrastructure purpose.
		/// </summary>
		[DocumentationExclude]
		public Control GetControl()
		{
			return this;
		}

		/// <summary>
		/// <see cref="System.Windows.Forms.Control.OnLayout"/>
		/// </summary>
		/// <remarks>Relayout the toolbar contents.</remarks>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			if(barRenderer!=null && IsHandleCreated)
			{
				using(Graphics g=CreateGraphics())
				{
					Layout(g);
				}
			}
			base.OnLayout(levent);
		}

		/// <summary>
		/// <see cref="System.Windows.Forms.Control.OnSystemColorsChanged"/>
		/// </summary>
		protected override void OnSystemColorsChanged(System.EventArgs e)
		{
			base.OnSystemColorsChanged(e);
			MenuColors.SysColorsChanged(false);
			this.Refresh();
		}

		/// <summary>
		/// Not for public use, only for infrastructure purpose.
		/// </summary>
		[DocumentationExclude]
		virtual protected void Layout(Graphics g)
		{
			Rectangle rect=ClientRectangle;

			// Check whether MDISysMenu toolbar
			if(this.smProvider!=null && this.smProvider.NeedMenuButtons)
			{
				this.smProvider.SystemIconRect = new Rectangle(rect.Left + 1, rect.Top + 3, 20, 20);
				rect.X+=21;
				rect.Width-=21;

				this.smProvider.ControlBoxRect = new Rectangle(rect.Right - 55 - 1, rect.Top + 3, 55, 20);
				rect.Width-=55;
			}

			barRenderer.Bounds=rect;
			barRenderer.Layout(g);
			Invalidate(false);
		}

		/// <summary>
		/// <see cref="System.Windows.Forms.Control.OnPaint"/>
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			MenuColors.UpdateMenuColors();
			barRenderer.OnPaint(e.Graphics, e.ClipRectangle);
			if(smProvider!=null)
				smProvider.HandlePaint(e.Graphics);
		}
		#endregion

		#region Events

		#region ParentChanged
		/// <summary>
		/// <see cref="System.Windows.Forms.Control.OnParentChanged"/>
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged (e);

			HostedForm=FindForm();
		}

		/// <summary>
		/// Form that will host this bar control.
		/// </summary>
		/// <value>
		/// Set it to the form that hosts the BarHost which contains this bar control.
		/// </value>
		[DocumentationExclude]
		protected virtual System.Windows.Forms.Form HostedForm
		{
			get
			{
				return hostedForm;
			}
			set
			{
				if(hostedForm!=value)
				{
					if(hostedForm!=null)
						hostedForm.Deactivate -= new EventHandler(this.FormDeactivated);
					
					hostedForm=value;

					if(hostedForm!=null)
						hostedForm.Deactivate += new EventHandler(this.FormDeactivated);
				}
			}
		}

		private void FormDeactivated(object sender, EventArgs e)
		{
			if(this.Focused)
				barRenderer.StopKeyboardNavigation();
		}
		#endregion


		#region WndProc
		/// <summary>
		/// <see cref="System.Windows.Forms.Control.WndProc"/>
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if(m.Msg==WinMessages.WM_THEMECHANGED)
				OnThemeChanged(EventArgs.Empty);

			if(m.Msg==WinMessages.WM_MOUSEACTIVATE && this.bar!=null)
			{
				if(bar.Manager!=null && bar.Manager.MainFrameBarManager!=null)
				{
					if(!bar.Manager.DesignMode && bar.Manager.MainFrameBarManager.Form!=this.FindForm())
					{
						m.Result=(IntPtr)3;
						return;
					}
				}
				else
				{
					if(System.Windows.Forms.Form.ActiveForm!=this.FindForm())
					{
						if(System.Windows.Forms.Form.ActiveForm==null || System.Windows.Forms.Form.ActiveForm.ActiveMdiChild!=FindForm())
							m.Result=(IntPtr)3;
					}
					return;
				}
			}			
			
			base.WndProc(ref m);
		}
		#endregion

		#region Key events
		/// <summary>
		/// Not for public use, only for infrastructure purpose.
		/// </summary>
		[DocumentationExclude]
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if(barRenderer.ProcessCmdKey(ref msg, keyData))
				return true;
			
			return base.ProcessCmdKey (ref msg, keyData);
		}

		/// <summary>
		/// <see cref="System.Windows.Forms.Control.OnGotFocus"/>
		/// </summary>
		protected override void OnGotFocus(System.EventArgs e)
		{
			base.OnGotFocus (e);
		}
		#endregion

		#region Mouse events
		/// <summary>
		/// <see cref="System.Windows.Forms.Control.OnMouseUp"/>
		/// </summary>
		/// <remarks>On MouseUp the appropriate message is passed on the the current renderer.</remarks>
		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseUp (e);
			barRenderer.OnMouseUp(e);

			if(smProvider!=null)
				smProvider.HandleMouseUp(new Point(e.X, e.Y));
		}

		/// <summary>
		/// <see cref="System.Windows.Forms.Control.OnMouseMove"/>
		/// </summary>
		/// <remarks>On MouseMove the appropriate message is passed on the the current renderer.</remarks>
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseMove (e);
			barRenderer.OnMouseMove(e);

			if(smProvider!=null)
				smProvider.HandleMouseMove(new Point(e.X, e.Y));
		}

		/// <summary>
		/// <see cref="System.Windows.Forms.Control.OnMouseLeave"/>
		/// </summary>
		/// <remarks>On MouseLeave the appropriate message is passed on the the current renderer.</remarks>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
			barRenderer.OnMouseLeave(e);

			if(smProvider!=null)
				smProvider.HandleMouseLeave();
		}

		/// <summary>
		/// <see cref="System.Windows.Forms.Control.OnMouseDown"/>
		/// </summary>
		/// <remarks>On MouseDown the appropriate message is passed on the the current renderer.</remarks>
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			if(barRenderer.OnMouseDown(e))
				return;

			if(smProvider!=null)
				smProvider.HandleMouseDown(new Point(e.X, e.Y));

			base.OnMouseDown (e);
		}
		#endregion

		#region Drag-Drop
		/// <summary>
		/// Not for public use, only for infrastructure purpose.
		/// </summary>
		[DocumentationExclude]
		protected internal virtual void ProcessDragOver(System.Windows.Forms.DragEventArgs drgevent)
		{
			barRenderer.OnDragOver(drgevent);
		}

		/// <summary>
		/// <see cref="System.Windows.Forms.Control.OnDragOver"/>
		/// </summary>
		protected override void OnDragOver(System.Windows.Forms.DragEventArgs drgevent)
		{
			ProcessDragOver(drgevent);
			base.OnDragOver(drgevent);
		}

		/// <summary>
		/// Not for public use, only for infrastructure purpose.
		/// </summary>
		[DocumentationExclude]
		protected internal virtual void ProcessDragDrop(System.Windows.Forms.DragEventArgs e)
		{
			barRenderer.OnDragDrop(e);
		}

		/// <summary>
		/// <see cref="System.Windows.Forms.Control.OnDragDrop"/>
		/// </summary>
		protected override void OnDragDrop(System.Windows.Forms.DragEventArgs e)
		{
			ProcessDragDrop(e);
			base.OnDragDrop(e);
		}

		/// <summary>
		/// Not for public use, only for infrastructure purpose.
		/// </summary>
		[DocumentationExclude]
		protected internal virtual void ProcessDragLeave(System.EventArgs e)
		{
			barRenderer.OnDragLeave(e);
		}

		/// <summary>
		/// <see cref="System.Windows.Forms.Control.OnDragLeave"/>
		/// </summary>
		protected override void OnDragLeave(System.EventArgs e)
		{
			ProcessDragLeave(e);
			base.OnDragLeave(e);
		}

		/// <summary>
		/// Not for public use, only for infrastructure purpose.
		/// </summary>
		[DocumentationExclude]
		protected virtual void ProcessGiveFeedback(System.Windows.Forms.GiveFeedbackEventArgs gfbevent)
		{
			barRenderer.OnGiveFeedback(gfbevent);
		}

		/// <summary>
		/// <see cref="System.Windows.Forms.Control.OnGiveFeedback"/>
		/// </summary>
		protected override void OnGiveFeedback(System.Windows.Forms.GiveFeedbackEventArgs gfbevent)
		{
			ProcessGiveFeedback(gfbevent);
			base.OnGiveFeedback(gfbevent);
		}
		#endregion


		#region SysMenuProvider
		/// <summary>
		/// Not for public use, only for infrastructure purpose.
		/// </summary>
		[DocumentationExclude]
		public void ActLikeMainMenu(System.Windows.Forms.Form mdiParent, bool designTime)
		{
			if(mdiParent!=null)
			{
				if(mdiParent.IsMdiContainer && !designTime)		// design time handled by MDISysMenuControl
				{
					if(smProvider==null)
					{
						smProvider=new MdiSysMenuProvider();
						smProvider.NeedMenuButtonsChanged+=new EventHandler(this.SysMenuProvider_NeedMenuButtonsChanged);
					}
					smProvider.MainForm=mdiParent;
					smProvider.Canvas=this;
				}
			}
			else
			{
				if(smProvider!=null)
				{
					smProvider.UnInitializeProvider();
					smProvider=null;	// to allow garbage collection
				}
			}
		}

		private void SysMenuProvider_NeedMenuButtonsChanged(object sender, EventArgs e)
		{
			OnBarBoundsAffected();
		}
		#endregion

		#region Accelerators
		/// <summary>
		/// Not for public use, only for infrastructure purpose.
		/// </summary>
		[DocumentationExclude]
		public bool ProcessShortcut(System.Windows.Forms.Keys key)
		{
			return Visible && barRenderer.ProcessShortcut(key);
		}

		/// <summary>
		/// <see cref="System.Windows.Forms.Control.ProcessMnemonic"/>
		/// </summary>
		protected override bool ProcessMnemonic(char charCode)
		{
			return barRenderer.ProcessMnemonic(charCode);
		}
		#endregion

		#endregion
	}

}
