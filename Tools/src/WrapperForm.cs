/*
 * Hosts a panel in a borderless, top-most tool window and shows or hides it either at once or by
 * sliding it with timers. The constructor adds the panel inset by half the border gap, records its
 * size as the slide target and creates two 100 ms timers that stay disabled. ShowSplash sizes the
 * form to the panel plus the gap, places it from the panel's DesktopAlignment, and then either
 * shows it or starts the grow timer. HideSplash either hides it or starts the shrink timer, and
 * the panel doubles as the listener told when display finishes and when the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.Runtime.InteropServices;

using Syncfusion.Runtime;
using Syncfusion.Windows.Forms;
using Syncfusion.Runtime.InteropServices;
using Syncfusion.Documentation;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// WrapperForm is the base class for the SplashWindow2003 class
	/// </summary>
	public class WrapperForm : System.Windows.Forms.Form
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="Syncfusion.Windows.Forms.Tools.WrapperForm"/> class.
		/// </summary>
		/// <param name="splashPanel">The splashPanel.</param>
		public WrapperForm(SplashPanel splashPanel)
		{
			// Total gap in pixels: ComputeMySize adds it to the panel size, and
			// ComputeControlLocation insets the panel by half of it, leaving 2 pixels on every
			// side for the 3D border.
			borderGap = 4;

			SplashPanel = splashPanel;
			splashFormListener = splashPanel;

			// The slide animation grows toward this size, captured only here, so a panel resized
			// later still animates to its size at construction.
			preferredWidth = SplashPanel.Width;
			preferredHeight = SplashPanel.Height;

			AttachSplash();

			SetStyle(ControlStyles.StandardDoubleClick | ControlStyles.StandardClick, false);
			SetStyle(ControlStyles.Selectable, false);
			SetStyle(ControlStyles.ContainerControl, true);

			SetBorderStyle();
			
			this.BackColor = SplashPanel.BackColor;

			TabStop = false;
			HScroll = false;
			VScroll = false;
			ControlBox = false;
			// Parks the window off-screen until ShowSplash computes its real location; the manual
			// start position keeps that location in force when the form is shown.
			Location = new Point(-1000,-1000);
			ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			TopLevel = true;
			

			// initialize some timers; their handlers run on the form's thread
			animationTimer= new System.Timers.Timer();
			animationTimer.SynchronizingObject = this;
			animationTimer.Interval =100;
			animationTimer.AutoReset = true;
			animationTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.HandleAnimationTimer);

			hideAnimationTimer= new System.Timers.Timer();
			hideAnimationTimer.SynchronizingObject = this;
			hideAnimationTimer.Interval =100;
			hideAnimationTimer.AutoReset = true;
			hideAnimationTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.HandleHideAnimationTimer);

			animationTimer.Enabled = false;
			hideAnimationTimer.Enabled = false;

			// Force the form to go to TOP of TOPMOST zero order
			Syncfusion.Runtime.InteropServices.NativeMethods.SetWindowPos(Handle,
				HWND_TOPMOST,0,0,0,0, SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE);

			// hide it initially
			Visible = false;                                          
		}

		/// <summary>
		/// Sets the border style.
		/// </summary>
		protected virtual void SetBorderStyle()
		{
			this.FormBorderStyle = FormBorderStyle.None;
		}

		/// <summary>
		/// Gets the splash wrapper form listener.
		/// </summary>
		public ISplashWrapperFormListener SplashWrapperFormListener
		{
			get
			{
				return splashFormListener;
			}
		}

		#endregion

		#region Paint Handler
		/// <summary>
		/// Raises the Paint event.
		/// </summary>
		/// <param name="pe">A <see cref="T:System.Windows.Forms.PaintEventArgs"></see> that contains the event data.</param>
		[DocumentationExclude]
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			Draw3DBorder(pe.Graphics, SplashPanel.BorderStyle);
		}

		/// <summary>
		/// Draw3Ds the border.
		/// </summary>
		/// <param name="g">The g.</param>
		/// <param name="border3DStyleValue">The border3 D style value.</param>
		[DocumentationExclude]
		protected virtual void Draw3DBorder(Graphics g, Border3DStyle border3DStyleValue)
		{
			ControlPaint.DrawBorder3D(g, ClientRectangle, border3DStyleValue, Border3DSide.All);
		}

		#endregion

		/// <summary>
		/// Gets the create params.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;

				// Turn on WS_EX_TOOLWINDOW style bit to hide the window from Alt-Tab or Win4+D window list
				cp.ExStyle |= 0x80;
				
				// WS_EX_NOACTIVATE is added on non-NT platforms and on NT versions whose major
				// number is above 5; on NT 5.x and older only the tool-window bit is set.
				if((Environment.OSVersion.Platform != PlatformID.Win32NT) || Environment.OSVersion.Version.Major > 5)
				{
					cp.ExStyle |= 0x08000000; //WS_EX_NOACTIVATE
				}
				return cp;
			}
		}

		#region Private Fields

		private int borderGap;
		private ISplashWrapperFormListener splashFormListener;
		private int preferredWidth;
		private int preferredHeight;
		private System.Timers.Timer animationTimer;
		private System.Timers.Timer hideAnimationTimer;
		private SplashPanel splashPanel;
		/// <summary>
		/// Slide axis chosen when the show animation starts; the hide timer reads it too, so a hide
		/// slides along the same axis the show used.
		/// </summary>
		private SlideStyle slideStyle;
		/// <summary>
		/// The size the last hide step asked for; a form found at another size is kept larger by
		/// the platform (or a window manager), and the hide ends.
		/// </summary>
		private Size hideSize;

		/// <exclude/>
		[DocumentationExclude]
		public const int SWP_NOSIZE = 0x0001; 
		/// <exclude/>
		[DocumentationExclude]
		public const int SWP_NOMOVE = 0x0002; 
		/// <exclude/>
		[DocumentationExclude]
		public const int SWP_NOACTIVATE = 0x0010;

		private static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
		private const int ABM_GETTASKBARPOS = 5;
		private const int ABE_LEFT = 0;
		private const int ABE_TOP = 1;
		private const int ABE_RIGHT = 2;
		private const int ABE_BOTTOM = 3;

		#endregion

		#region Splash

		/// <summary>
		/// Setting the panel also sets the listener, so both always refer to the same object, and
		/// setting null clears both.
		/// </summary>
		private SplashPanel SplashPanel
		{
			get
			{
				return splashPanel;
			}
			set
			{
				splashPanel = value;
				splashFormListener = value;
			}
		}

		/// <summary>
		/// Shows the splash.
		/// </summary>
		/// <param name="isModal">if set to <c>true</c> [IS modal].</param>
		public virtual void ShowSplash(bool isModal)
		{
			// Must run before GetDisplayLocation, which uses the form's current Width and Height
			// to keep the window inside the working area.
			ComputeMySize();
			Location = GetDisplayLocation(SplashPanel.DesktopAlignment);
			SplashPanel.BringToFront();
			SplashPanel.Show();

			if(SplashPanel.ShowAnimation)
			{
				ShowWindowAnimated(isModal);
			}
			else
			{
				ShowWindow(isModal);
			}
		}

		/// <summary>
		/// Computes the control location.
		/// </summary>
		[DocumentationExclude]
		protected virtual void ComputeControlLocation()
		{
			// center the control
			SplashPanel.Location = new System.Drawing.Point(borderGap/2, borderGap/2);
		}

		/// <summary>
		/// Shows the window.
		/// </summary>
		/// <param name="isModal">if set to <c>true</c> [IS modal].</param>
		[DocumentationExclude]
		protected void ShowWindow(bool isModal)
		{
			SplashPanel.BringToFront();
			SplashPanel.Visible = true;
			// Show returns at once, so the listener is told after it; ShowDialog does not return
			// until the form closes, so in the modal case the listener has to be told before the
			// call.
			if(!isModal)
			{
				Show();                    
				SplashWrapperFormListener.SplashFormDisplayedNotify();
			}
			else
			{
				SplashWrapperFormListener.SplashFormDisplayedNotify();
				ShowDialog(this.Owner);
			}
		}

		/// <summary>
		/// Shows the window animated.
		/// </summary>
		/// <param name="isModal">if set to <c>true</c> [IS modal].</param>
		[DocumentationExclude]
		protected void ShowWindowAnimated(bool isModal)
		{
			// The form collapses to 1 pixel along the slide axis before the timer grows it back;
			// for a vertical slide, Top first moves down by the full height less 4 so the form can
			// grow upward from near its bottom edge.
			slideStyle = GetSlideStyle(SplashPanel.DesktopAlignment);

			switch (slideStyle)
			{
				case SlideStyle.Horizontal:
					Width = 1;
					break;
				
				case SlideStyle.Vertical:
					Top = Top + preferredHeight - 4;
					Height = 1;
					break;
				
				default:
					Width = 1;
					break;
			}

			animationTimer.Enabled = true;
			animationTimer.Start();

			if(isModal)
			{
				ShowDialog(this.Owner);
			}
			else
			{
				Show();
			}
		}

		/// <summary>
		/// Each tick grows the form by AnimationSpeed pixels until one more step would reach the
		/// target, then snaps to the full size plus the 4-pixel gap and stops the timer. For
		/// example, with preferredWidth 200 and speed 50 the width goes 1, 51, 101, 151, and since
		/// 151 + 50 is not below 200 it jumps to 204. Vertical slides move Top up by the same step
		/// so the bottom stays put, and the final step puts Top back at the display location.
		/// </summary>
		private void HandleAnimationTimer(object sender, System.Timers.ElapsedEventArgs e)
		{
			int increment = SplashPanel.AnimationSpeed;

			switch (slideStyle)
			{
				case SlideStyle.Horizontal:
					if(Width + increment < preferredWidth)
					{
						Width += increment;
					}
					else
					{
						Width = preferredWidth + 4;
						animationTimer.Enabled = false;
					}
					break;
				
				case SlideStyle.Vertical:
				default:
					if(Height + increment < preferredHeight)
					{
						Height += increment;
						Top -= increment;
					}
					else
					{
						Top = Top + Height + 3 - preferredHeight;
						Height = preferredHeight + 4;
						animationTimer.Enabled = false;
					}
					break;
			}

			this.Invalidate(ClientRectangle, false);

			if(animationTimer.Enabled == false)
			{
				SplashWrapperFormListener.SplashFormDisplayedNotify();
			}
		}

		/// <summary>
		/// Reverses the show along the same axis, moving Top down on vertical slides, until one
		/// more step would leave 1 pixel or less; then the form is hidden and the timer stops. For
		/// example, a width of 204 at speed 50 goes 154, 104, 54, 4, and since 4 - 50 is not above
		/// 1 the form hides. It hides as well once the form is not at the size the last step asked.
		/// </summary>
		private void HandleHideAnimationTimer(object sender, System.Timers.ElapsedEventArgs e)
		{
			int increment = SplashPanel.AnimationSpeed;

			switch (slideStyle)
			{
				case SlideStyle.Horizontal:
					if(Width - increment > 1 && Size == hideSize)
					{
						hideSize.Width -= increment;
						Width -= increment;
					}
					else
					{
						Visible = false;
						hideAnimationTimer.Enabled = false;
					}
					break;
				
				case SlideStyle.Vertical:
				default:
					if(Height - increment > 1 && Size == hideSize)
					{
						hideSize.Height -= increment;
						Height -= increment;
						Top += increment;
					}
					else
					{
						Visible = false;
						hideAnimationTimer.Enabled = false;
					}
					break;
			}

			this.Invalidate(ClientRectangle, false);
			
			// Runs only on the tick that finished hiding: the listener hears of the close once,
			// then the panel reference and with it the listener are cleared.
			if(hideAnimationTimer.Enabled == false)
			{
				DialogResult = DialogResult.OK;
				SplashWrapperFormListener.SplashFormClosedNotify();
				SplashPanel = null;
			}
		}

		/// <summary>
		/// Hides the window.
		/// </summary>
		[DocumentationExclude]
		protected void HideWindow()
		{
			Hide();                   
			SplashWrapperFormListener.SplashFormClosedNotify();

		}

		/// <summary>
		/// Corner alignments slide horizontally on the left and vertically on the right. SystemTray
		/// slides horizontally when the taskbar is on a side edge and vertically when it is on the
		/// top, on the bottom or unknown. Center, Custom and any other value slide horizontally.
		/// </summary>
		private SlideStyle GetSlideStyle(SplashAlignment desktopAlignment)
		{
			SlideStyle slideStyle = SlideStyle.Horizontal;

			switch (desktopAlignment)
			{
				case SplashAlignment.LeftBottom:
					slideStyle = SlideStyle.Horizontal;
					break;
				
				case SplashAlignment.LeftTop:
					slideStyle = SlideStyle.Horizontal;
					break;
				
				case SplashAlignment.RightBottom:
					slideStyle = SlideStyle.Vertical;
					break;
				
				case SplashAlignment.RightTop:
					slideStyle = SlideStyle.Vertical;
					break;
				
				case SplashAlignment.SystemTray:
					switch (GetAppbarPosition())
					{
						case ABE_LEFT:
							slideStyle = SlideStyle.Horizontal;
							break;
						
						case ABE_RIGHT:
							slideStyle = SlideStyle.Horizontal;
							break;
						
						case ABE_TOP:
							slideStyle = SlideStyle.Vertical;
							break;
						
						case ABE_BOTTOM:
							slideStyle = SlideStyle.Vertical;
							break;
						
						default:
							slideStyle = SlideStyle.Vertical;
							break;
					}
					break;
				
				default:
					slideStyle = SlideStyle.Horizontal;
					break;
			}

			return slideStyle;
		}

		/// <summary>
		/// Asks the shell for the taskbar edge; cbSize must hold the structure's size before the
		/// call, and a zero result falls back to the bottom edge.
		/// </summary>
		private int GetAppbarPosition()
		{
			NativeMethods.APPBARDATA abd = new NativeMethods.APPBARDATA();

			abd.cbSize = Marshal.SizeOf(abd);
			if (NativeMethods.SHAppBarMessage(ABM_GETTASKBARPOS, ref abd) > 0)
			{
				return (int)abd.uEdge;
			}
			// else return appbar position as ABE_BOTTOM
			return ABE_BOTTOM;
		}

		/// <summary>
		/// Returns the top-left point inside the working area of the form's screen, keeping a
		/// 10-pixel margin from the chosen edges. For example, with a working area at (0, 0) sized
		/// 1920 by 1040 and a 300 by 200 form, RightBottom gives (1920 - 300 - 10, 1040 - 200 - 10)
		/// = (1610, 830). SystemTray goes bottom-left for a left taskbar, top-right for a top one
		/// and bottom-right otherwise; Custom uses the panel's DiscreetLocation as is.
		/// </summary>
		private System.Drawing.Point GetDisplayLocation(SplashAlignment desktopAlignment)
		{
			System.Drawing.Point location = new System.Drawing.Point(10,10);
			System.Drawing.Rectangle workingArea = Screen.GetWorkingArea(this);
			int position;

			switch(desktopAlignment)
			{
				case SplashAlignment.Center:
                    location = new System.Drawing.Point(workingArea.X + (workingArea.Width - this.Width)/2, workingArea.Y + (workingArea.Height - this.Height)/2);
					break;

				case SplashAlignment.SystemTray:
					position = GetAppbarPosition();
					switch (position)
					{
						case ABE_LEFT:
							location = new Point(workingArea.X + 10, workingArea.Y  + workingArea.Height - this.Height - 10);
							break;
						
						case ABE_RIGHT:
							location = new Point(workingArea.X + workingArea.Width - this.Width - 10, workingArea.Y  + workingArea.Height - this.Height - 10);
							break;
						
						case ABE_TOP:
							location = new Point(workingArea.X + workingArea.Width - this.Width - 10, workingArea.Y + 10);
							break;
						
						case ABE_BOTTOM:
							location = new Point(workingArea.X + workingArea.Width - this.Width - 10, workingArea.Y  + workingArea.Height - this.Height - 10);
							break;
						
						default:
							location = new Point(workingArea.X + workingArea.Width - this.Width - 10, workingArea.Y  + workingArea.Height - this.Height - 10);
							break;
					}
					break;

				case SplashAlignment.LeftBottom:
					location = new System.Drawing.Point(workingArea.X + 10, workingArea.Y + workingArea.Height - this.Height - 10);
					break;

				case SplashAlignment.LeftTop:
					location = new System.Drawing.Point(workingArea.X + 10, workingArea.Y + 10);
					break;

				case SplashAlignment.RightBottom:
					location = new System.Drawing.Point(workingArea.X + workingArea.Width - this.Width - 10, workingArea.Y + workingArea.Height - this.Height - 10);
					break;

				case SplashAlignment.RightTop:
					location = new System.Drawing.Point(workingArea.X + workingArea.Width - this.Width - 10, workingArea.Y + 10);
					break;

				case SplashAlignment.Custom:
					location = SplashPanel.DiscreetLocation;
					break;

				default:
                    location = new System.Drawing.Point( (workingArea.Width - this.Width)/2, (workingArea.Height - this.Height)/2);
					break;
			}

			return location;
		}
		#endregion

		#region Attach Splash
		/// <summary>
		/// Attaches the splash.
		/// </summary>
		[DocumentationExclude]
		protected virtual void AttachSplash()
		{
			// Any exception while adding the panel is written to the console and swallowed, so
			// construction carries on.
			try
			{
				if(SplashPanel != null)
				{
					Controls.Add(SplashPanel);
					ComputeControlLocation();
				}
			}
			catch(Exception loadex)
			{
				System.Console.WriteLine(loadex);
			}
		}

		#endregion

		/// <summary>
		/// Computes the size of my.
		/// </summary>
		protected virtual void ComputeMySize()
		{
			// set splash size at least as large as the content region (plus the border gap) 
			Size preferredSize = SplashPanel.Size + new Size(borderGap, borderGap); 
			if(preferredSize != Size)
				Size = preferredSize; 
		}


		#region Hide/Close
		/// <summary>
		/// Hides the splash.
		/// </summary>
		public virtual void HideSplash()
		{
			if(SplashPanel.ShowAnimation)
			{
				HideWindowAnimated();
			}
			else
			{
				HideWindow();
			}
			// Setting DialogResult ends the ShowDialog loop when the form was shown modally; a
			// modeless form only records the value. The animated path sets it when the shrink ends.
			if(!SplashPanel.ShowAnimation)
				DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Only starts the shrink timer; hiding the form and notifying the listener happen in the
		/// timer handler when the shrink ends.
		/// </summary>
		private void HideWindowAnimated()
		{
			hideSize = Size;
			hideAnimationTimer.Enabled = true;
			hideAnimationTimer.Start();
		}

		#endregion
	}
}
