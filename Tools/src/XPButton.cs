/*
 * A push button that, on an operating system with visual themes, paints itself through
 * ThemedXPButtonDrawing and tracks its own hover and pushed state for that drawing. Mouse handlers
 * set Pushed for the left button and set Hover on enter and leave; each real change repaints and
 * calls the OnStateChanged hook. When the system theme changes, it raises ThemeChanged, refreshes
 * the theme handle and repaints. Otherwise, or with themes turned off, it paints as a standard
 * button.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Syncfusion.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Summary description for XPButton.
	/// </summary>
	internal class XPButton : System.Windows.Forms.Button, IThemedControl
	{
		#region Data members
		protected bool isPushed = false;
		protected bool isFocused = false;
		protected bool isHover = false;
		protected ThemedXPButtonDrawing themedDrawing = null;
		protected bool themesEnabled = true;
		#endregion

		#region Events
		/// <summary>
		/// Occurs when the system theme changes
		/// </summary>
		public event EventHandler ThemeChanged;
		#endregion

		#region Constructors
		public XPButton(): base()
		{
			//initialize the themed drawing object
			if(XPThemes.IsThemedOS)
			{
				// User painting with double buffering is switched on only here, together with
				// creating the drawing object. themedDrawing therefore stays null unless
				// IsThemedOS held at construction.
				this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
					| ControlStyles.DoubleBuffer, true);
				themedDrawing = new ThemedXPButtonDrawing(this, "BUTTON");
			}
		}
		#endregion

		#region Overrides
		protected override void WndProc (ref Message m)
		{
			//To handle the themes changed message
			if(m.Msg == (int) 0x31A && this.themedDrawing != null)
			{
				//firing themes changed event
				OnThemeChanged(System.EventArgs.Empty);

				//to refresh the theme drawing handle
				this.themedDrawing.RefreshThemeHandle();
				
				//To repaint the control to reflect the themes changed
				this.Invalidate();
			}
			// The base handler runs for every message, including the theme change, after the theme
			// work above.
			base.WndProc (ref m);
		}

		protected virtual void OnThemeChanged(EventArgs e)
		{
			if (this.ThemeChanged != null)
			{
				ThemeChanged(this, e);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			OnPaint3D(e);
		}

		#endregion

		#region Theming support

		/// <summary>
		/// Gets or sets a value indicating whether this control can be themed
		/// </summary>
		[Category("Appearance"), DefaultValue(true)]
		public bool ThemesEnabled
		{
			get
			{
				return this.themesEnabled;
			}
			set
			{
				this.themesEnabled = value;
				this.Invalidate();
			}
		}

		// Implements default drawing behaviour with the new 3D look
		protected virtual void OnPaint3D(PaintEventArgs e)
		{
			// All three conditions must hold. IsThemedOS also means themedDrawing was created in
			// the constructor. Otherwise standard Button painting is used.
			if (XPThemes.IsThemedOS && XPThemes.IsThemeActive && ThemesEnabled)
			{
				themedDrawing.DrawXPButton(e.Graphics, this.ClientRectangle);
			}
			else
			{
				base.OnPaint(e);
			}
		
		}

		#endregion

		#region Public Properties
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Hover
		{
			get { return isHover; }
			set
			{
				// Changes are ignored while the control is disabled or when the value is
				// unchanged. Repaint and OnStateChanged therefore run only on a real change.
				if (base.Enabled && value != this.Hover)
				{
					isHover = value;
					base.Invalidate();
					OnStateChanged();
				}
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Pushed
		{
			get { return this.isPushed; }
			set
			{
				if (base.Enabled && value != this.Pushed)
				{
					this.isPushed = value;
					this.Invalidate();
					OnStateChanged();
				}
			}
		}
		#endregion

		#region Virtual Functions
		/// <summary>
		/// Empty hook called after each Hover or Pushed change. Subclasses can override it to react
		/// to state changes.
		/// </summary>
		public virtual void OnStateChanged()
		{
		}
		#endregion

		#region Overrides
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			// Only the left mouse button shows the button as pressed; the matching release in
			// OnMouseUp clears it.
			if (e.Button == MouseButtons.Left)
				this.Pushed = true;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button == MouseButtons.Left)
				this.Pushed = false;
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter (e);

			this.Hover = true;
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);

			this.Hover = false;
		}
		#endregion
	}
}
