/*
 * Implements a panel whose contents are shown as a splash window inside a WrapperForm. ShowSplash
 * builds or reuses the wrapper and raises the cancelable BeforeSplash event, then asks the wrapper
 * to show. When the wrapper-listener notifications arrive, the displayed call starts the close
 * timer and raises SplashDisplayed. A timer elapse or HideSplash records a close type and hides
 * the wrapper. The closed notification then raises SplashClosing with that type and drops the
 * wrapper. Every event is also forwarded to the optional SplashParent. The background is filled
 * with a BrushInfo gradient.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Timers;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// The structure used to store information about events of the Splash window
	/// </summary>

	public class SplashClosedEventArgs
	{
		/// <summary>
		/// Reports why the splash closed, taken from the type HideSplash recorded just before
		/// hiding.
		/// </summary>
		private SplashCloseType splashCloseType;
		public SplashClosedEventArgs (SplashCloseType splashCloseType)
		{
			this.splashCloseType = splashCloseType;
		}
		public SplashCloseType SplashCloseType 
		{
			get 
			{
				return splashCloseType;
			}
		}

	}
	
	/// <summary>
	/// Maintains a panel that can be used as a splash window.
	/// </summary>

	[LicenseProvider("Syncfusion.Licensing.FusionLicenseProvider, _FusionLic, Version=1.0.0.0, Culture=neutral, PublicKeyToken=632609b4d040f6b4"), ToolboxBitmap(typeof(SplashPanel), "ToolboxIcons.SplashPanel.ico"), ToolboxItem( true)]	
	public class SplashPanel : System.Windows.Forms.Panel, ISplashWrapperFormListener
	{
		 /// <summary>
		 /// Optional observer; each event is forwarded to it after the panel's own subscribers have
		 /// run.
		 /// </summary>
		 private ISplashParent				splashParentObject		;
		 /// <summary>
		 /// Set from the first ShowSplash until the closed notification clears it; IsShowing needs
		 /// it to be set and visible.
		 /// </summary>
		 private WrapperForm				splashWrapperFormObject	;
		 /// <summary>
		 /// Every ShowSplash call overwrites this field with its location argument, replacing any
		 /// value set through DiscreetLocation.
		 /// </summary>
		 private System.Drawing.Point		 discreetLocationValue	;
		 private bool						 showAnimationValue		;
		 private SplashAlignment			 desktopAlignmentValue	;
		 /// <summary>
		 /// Created on demand: StopTimer closes the timer and nulls this field, and the next
		 /// StartTimer builds a new one.
		 /// </summary>
		 private System.Timers.Timer		 timerObject				;
		 private System.Windows.Forms.Border3DStyle border3dStyleValue;
		 /// <summary>
		 /// In milliseconds; -1 means the splash never closes on its own, because StartTimer then
		 /// skips the timer.
		 /// </summary>
		 private int							 timerIntervalValue		;
		 private Syncfusion.Drawing.BrushInfo backgroundColorValue	;
		 private int						 animationSpeed			;
		 /// <summary>
		 /// HideSplash writes this before hiding and the closed notification reads it, so
		 /// SplashClosing reports the cause of the most recent hide.
		 /// </summary>
		 private SplashCloseType			 splashCloseType			;

		/// <summary>
		/// The default constructor for the spash panel.
		/// </summary>
		
		public SplashPanel()
		{
            // The license is checked only when the panel is created in the designer, not at run
            // time.
            if (System.ComponentModel.LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                System.ComponentModel.LicenseManager.Validate(typeof(ToolsComp));
            }

            // The default interval is 5000 ms, so the splash closes about five seconds after it is
            // displayed.
            timerIntervalValue = 5000;

			animationSpeed =10;
			
			showAnimationValue = true;

			desktopAlignmentValue = SplashAlignment.Center;
				
			timerObject = new System.Timers.Timer();
				
			border3dStyleValue = System.Windows.Forms.Border3DStyle.Bump;
			// The panel's own BorderStyle property hides the base one and holds a 3D style
			// instead, so the base border is switched off here through base.
			base.BorderStyle = System.Windows.Forms.BorderStyle.None;
			// The default brush is a vertical gradient from the system highlight colour to the
			// highlight text colour. A non-null brush makes OnPaintBackground draw it instead of
			// the plain back colour.
			backgroundColorValue  = new Syncfusion.Drawing.BrushInfo(GradientStyle.Vertical, SystemColors.Highlight, SystemColors.HighlightText);
		}

		/// <summary>
		/// Event that is fired when the splash screen is closing
		/// </summary>

		public new event SplashClosedEventHandler SplashClosing;

		/// <summary>
		/// Event that is fired before the splash screen is displayed
		/// </summary>
			
		public new event CancelEventHandler BeforeSplash;

		
		/// <summary>
		/// Event that is fired when the splash screen has been displayed
		/// </summary>
			
		public new event System.EventHandler SplashDisplayed;
			

		/// <summary>
		/// Invokes the event handler for before deciding if the splash
		/// window will be shown or not
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected bool RaiseBeforeSplashEvent()
		{
			// Starts uncancelled and returns true when a BeforeSplash handler set Cancel;
			// ShowSplash then returns without showing.
			CancelEventArgs cancelEventArgs = new CancelEventArgs(false);
			OnBeforeSplash(cancelEventArgs);
			return cancelEventArgs.Cancel;
		}


		/// <summary>
		/// Method to raise the before splash event
		/// </summary>
		
		protected virtual void OnBeforeSplash(CancelEventArgs args)
		{
			if(BeforeSplash != null)
				BeforeSplash(this, args);
			// Subscribers run first; the parent is notified afterwards.
			if(SplashParent != null)
				SplashParent.SplashShowingNotify(this);
		}


		/// <summary>
		/// Method to raise the splash closed event
		/// </summary>
		
		protected virtual void OnSplashClosing(SplashClosedEventArgs args)
		{
			if(SplashClosing != null)
				SplashClosing(this, args);
			// Passes the close type on, so the parent learns whether the splash timed out or was
			// cancelled.
			if(SplashParent != null)
				SplashParent.SplashClosingNotify(this, args.SplashCloseType);
		}


		/// <summary>
		/// Method to raise the splash displayed event
		/// </summary>
			
		protected virtual void OnSplashDisplayed(System.EventArgs args)
		{
			if(SplashDisplayed != null)
				SplashDisplayed(this, args);
			if(SplashParent != null)
				SplashParent.SplashDisplayedNotify(this);
		}


		/// <summary>
		/// Property to optionally designate a background brush for the SplashPanel
		/// </summary>
		
		[
		Category("Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Description("The background gradient and other styles can be set.")
		]
		public Syncfusion.Drawing.BrushInfo BackgroundColor
		{
			get
			{
				return backgroundColorValue;
			}
			set
			{
				backgroundColorValue = value;
				// Repaints so the new brush shows at once; assigning null makes the panel fall
				// back to the standard background painting.
				Invalidate();
			}
		}
		
		/// <summary>
		/// Property to optionally set 3D border for the SplashPanel
		/// </summary>
		
		[
		Category("Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Description("The 3D border for the splash panel.")
		]
		public Border3DStyle BorderStyle
		{
			get
			{
				return border3dStyleValue;
			}
			set
			{
				border3dStyleValue = value;
			}
		}
		

		/// <summary>
		/// Property to set the animation speed -- how fast the window comes up on the screen
		/// </summary>
		
		[
		Category("Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Description("The speed at which the animation unfolds on the screen and the SplashPanel becomes visible.")
		]
		public int AnimationSpeed
		{
			get
			{
				return animationSpeed;
			}
			set
			{
				// Only values from 6 to 49 are accepted: 20 is stored, while 5 or 50 leave the
				// current speed unchanged.
				if(value > 5 && value < 50)
					animationSpeed = value;
			}
		}
		
		/// <summary>
		/// Property to specify whether the window display is animated
		/// </summary>
		
		[
		Category("Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Browsable(true),
		Description("Specifies if the window display should be animated.")
		]
		public bool ShowAnimation
		{
			get
			{
				return showAnimationValue;
			}
			set
			{
				showAnimationValue = value;
			}
		}
		
		/// <summary>
		/// Property to set the desktop positioning of the window.
		/// </summary>
		
		[
		Category("Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Browsable(true)
		]
		public SplashAlignment DesktopAlignment
		{
			get
			{
				return this.desktopAlignmentValue;
			}
			set
			{
				desktopAlignmentValue = value;
			}
		}

		
		/// <summary>
		/// Property to set how long the splash screen exists on the desktop before closing
		/// </summary>
		
		[
		Category("Behavior"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Browsable(true)
		]
		public int TimerInterval
		{
			get
			{
				return timerIntervalValue;
			}
			set
			{
				// The interval is read when the timer starts, so a change applies to the next
				// display, not to a countdown already running.
				timerIntervalValue = value;
			}
		}

		
		/// <summary>
		/// Returns a reference to the spashForm currently displayed
		/// </summary>
		
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DefaultValue(null)
		]
		public WrapperForm SplashWrapperForm 
		{
			get
			{
				return splashWrapperFormObject;				
			}
			set
			{
				splashWrapperFormObject = value;
			}
		}

		/// <summary>
		/// Returns a reference to the parent object of this panel
		/// </summary>
		
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DefaultValue(null)
		]
		public ISplashParent SplashParent
		{
			get
			{
				return splashParentObject;
			}
			set
			{
				splashParentObject = value;
			}
		}

		
		/// <summary>
		/// Property to set the location when desktopLocation is set to discreet
		/// </summary>
		
		[
		Category("Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Browsable(true)
		]
		public System.Drawing.Point DiscreetLocation
		{
			get
			{
				return discreetLocationValue;
			}
			set
			{
				discreetLocationValue = value;
			}
		}
		
		/// <summary>
		/// Documentation exclude attribute.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		#region ISplashWrapperFormListener Impl.
		public void SplashFormDisplayedNotify()
		{
			
			// The countdown begins when the wrapper reports that the window is displayed, and only
			// after that does SplashDisplayed fire.
			StartTimer();
			OnSplashDisplayed(EventArgs.Empty);
		}
		
		/// <summary>
		/// Documentation exclude attribute.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		public void SplashFormClosedNotify()
		{
			
			StopTimer();
			OnSplashClosing(new SplashClosedEventArgs(splashCloseType));
			// Clearing the wrapper makes IsShowing return false and forces the next ShowSplash to
			// build a new wrapper form.
			SplashWrapperForm = null;
		}
		#endregion
		
		/// <summary>
		/// Documentation exclude attribute.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		#region Timer methods
		public void HandleTimerEvent(object sender, ElapsedEventArgs e)
		{			
			// A System.Timers.Timer repeats by default, so it is stopped and released first; the
			// hide is then recorded as TimedOut.
			StopTimer();
			HideSplash(SplashCloseType.TimedOut);
		}
		#endregion
		
		/// <summary>
		/// Documentation exclude attribute.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		#region paint override
		protected override void OnPaintBackground(PaintEventArgs pe)
		{
			// A non-null brush replaces the default background entirely, and base painting is
			// skipped.
			if(BackgroundColor != null)
			{
				DrawBackground(pe.Graphics);
				return;
			}
			base.OnPaintBackground(pe);
		}		
		#endregion
		
		/// <summary>
		/// Documentation exclude attribute.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		#region painting internals
		protected virtual void DrawBackground(System.Drawing.Graphics g)
		{
			try
			{
				// The fill covers the whole panel from its origin to its current width and height.
				// Any exception while filling is caught and ignored.
				Rectangle rectangle = new Rectangle(0, 0, base.Width, base.Height);
                BrushPaint.FillRectangle(g, rectangle, BackgroundColor);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Documentation exclude attribute.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		#endregion

		#region protected utility methods
		protected void StartTimer() 
		{
			// A value of -1 turns off automatic closing; any other value becomes the timer
			// interval in milliseconds.
			if (TimerInterval != -1) 
			{
				if (timerObject == null)
				{
					timerObject = new System.Timers.Timer();					
				}

				// The handler is subscribed each time the timer starts, and StopTimer unsubscribes
				// it before discarding the timer. It runs on the panel's thread, as it hides the form.
				timerObject.SynchronizingObject = this;
				timerObject.Elapsed  += new ElapsedEventHandler(HandleTimerEvent);
				timerObject.Interval = timerIntervalValue;
				timerObject.Enabled = true;
			}
		}
		
		/// <summary>
		/// Documentation exclude attribute.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		
		protected void StopTimer() 
		{
			// Does nothing when there is no timer. Otherwise it
			// detaches the handler, closes the timer and clears the field, so StartTimer later
			// builds a new one.
			if (timerObject != null)
			{
				timerObject.Elapsed -= new ElapsedEventHandler(HandleTimerEvent);
				timerObject.Close();
				timerObject = null;
			}
		}
		#endregion
		
		/// <summary>
		/// Method to show the splash screen window
		/// </summary>
		
		public virtual void ShowSplash(Point location, System.Windows.Forms.Form ownerForm,  bool isModal) 
		{
			// A second call while the splash is visible is ignored.
			if (IsShowing())
				return;
			if (SplashWrapperForm == null)
				SplashWrapperForm = new WrapperForm(this);
			// The owner is assigned before BeforeSplash runs, so a cancelled call still leaves a
			// created, owned wrapper that is not shown.
			SplashWrapperForm.Owner = ownerForm;
			
			if (RaiseBeforeSplashEvent()) 
				return;		
			// The passed location replaces DiscreetLocation just before the wrapper is shown.
			discreetLocationValue = location;			
			SplashWrapperForm.ShowSplash(isModal);	
		}
		
		/// <summary>
		/// Method to hide the splash screen window
		/// </summary>
		
		public virtual void HideSplash() 
		{
			// A hide requested through this overload is reported as Canceled.
			HideSplash(SplashCloseType.Canceled);
		}
		
		/// <summary>
		/// Method to hide the splash screen window
		/// </summary>
		
		public virtual void HideSplash(SplashCloseType splashCloseType) 
		{	
			// When nothing is visible this does nothing, and the previously recorded close type
			// stays in place.
			if (IsShowing())
			{
				this.splashCloseType = splashCloseType;
				SplashWrapperForm.HideSplash();
			}
		}
		
		/// <summary>
		/// Method to return true if the splash screen is currently showing
		/// </summary>
		
		public bool IsShowing() 
		{
			// Needs both a wrapper and a visible window. A wrapper created but never shown, as
			// after a cancelled BeforeSplash, counts as not showing.
			return SplashWrapperForm != null && SplashWrapperForm.Visible;
		}
	}
}
