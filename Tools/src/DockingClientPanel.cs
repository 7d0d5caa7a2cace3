/*
 * Draws its own one-pixel border in a shade of its back colour, and keeps that border repainted
 * while the control resizes or scrolls by invalidating a two-pixel edge strip before and after
 * each change. The BorderStyle property chooses the path: Fixed3D is handed to the base panel's
 * native frame, and every other value lives only in the local field that OnPaint, SetBoundsCore
 * and WndProc check. OnParentChanged sets the size-to-fit flag whenever the control lands on a
 * form outside design mode, and rejects multi-document container forms in design mode. The Dock
 * setter discards every value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Syncfusion.Documentation;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Windows Forms Panel that can be docked to the fill the client area of a form.
	/// </summary>
	[ToolboxBitmap(typeof(DockingClientPanel), "ToolboxIcons.dockingpanel.ico")]
	public class DockingClientPanel : Panel
	{
		/// <summary>
		/// Internal variable for SizeToFit
		/// </summary>
		bool bSizeToFit = false;

		/// <summary>
		/// Gets or sets a value indicating whether the control is sized to fill the form's client area.
		/// </summary>
		[DefaultValue(false) , Category("Syncfusion Docking"), Description("Gets or sets a value indicating whether the control is sized to fill the form's client area.")]
		public bool SizeToFit
		{
			get
			{
                
                return bSizeToFit;
		}
			set
			{
				// Only design-time changes are stored. At run time assignments are ignored, and
				// the flag is set by OnParentChanged instead.
				if(DesignMode && bSizeToFit != value)
				{
					bSizeToFit = value;
					if(value && Parent != null)
					{
						// Shrinking and then restoring the parent width leaves its size unchanged
						// but puts the parent through two resizes. For example, a width of 500
						// goes to 499 and back to 500.
						Parent.Width -= 1;
						Parent.Width += 1;
					}
				}
			}
		}

		BorderStyle borderStyle = BorderStyle.FixedSingle;

		/// <summary>
		/// Gets or sets the border style of the control.
		/// </summary>
		[Category("Syncfusion Docking"), DefaultValue(BorderStyle.FixedSingle), Description("The border style of the control.")]
		public new BorderStyle BorderStyle
		{
			get
			{
				return borderStyle;
			}
			set
			{
				// Assigning the current value skips validation and redrawing.
				if(BorderStyle != value)
				{
					if(!Enum.IsDefined(typeof(BorderStyle), value))
					{
						throw new InvalidEnumArgumentException("value", (int) value, typeof(BorderStyle));
					}
					if(value == BorderStyle.Fixed3D)
					{
						borderStyle = value;
						// UpdateStyles reapplies the window styles so the native three-dimensional
						// frame appears.
						base.BorderStyle = BorderStyle.Fixed3D;
						UpdateStyles();
					}
					else if(borderStyle == BorderStyle.Fixed3D)
					{
						// Leaving Fixed3D also reapplies window styles, since the previous value
						// was a native frame rather than one drawn in OnPaint.
						borderStyle = value;
						base.BorderStyle = BorderStyle.None;
						UpdateStyles();
					}
					else
					{
						borderStyle = value;
						// Switching between None and FixedSingle only changes what OnPaint draws,
						// so a repaint is enough; false leaves child controls unpainted.
						Invalidate(false);
					}
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DockingClientPanel"/> class.
		/// </summary>
		public DockingClientPanel()
			: base()
		{
			// These writes go through base because the overridden Dock setter discards values.
			base.Dock = System.Windows.Forms.DockStyle.None;
			base.Anchor = AnchorStyles.Top | AnchorStyles.Left;
		}

		/// <summary>
		/// Raises the <see cref="Control.ParentChanged"/>  event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);

			if(Parent != null && Parent is Form)
			{
				if(DesignMode)
				{
					if((Parent as Form).IsMdiContainer)
					{
						throw new ApplicationException("Error - A DockingClientPanel control should not be added to an MDIContainer form.");
					}
				}
				else
				{
					// The field is set directly because the SizeToFit setter accepts changes only
					// in design mode.
					bSizeToFit = true;
				}
			}
		}

		/// <summary>
		/// Performs the work of setting the specified bounds of this control.
		/// </summary>
		/// <param name="x">The bounds' new Left edge.</param>
		/// <param name="y">The bounds' new Top edge.</param>
		/// <param name="width">The bounds' new width.</param>
		/// <param name="height">The bounds' new height.</param>
		/// <param name="specified">A bitwise combination of the <see cref="System.Windows.Forms.BoundsSpecified"/> values.</param>
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			if (borderStyle == BorderStyle.FixedSingle)
			{
				// The region is the client rectangle minus itself inset by two pixels on every
				// side. For a 100x50 client area, the excluded inner rectangle is 96x46 at (2,2),
				// which leaves a two-pixel frame.
				Region borderRegion = new Region(ClientRectangle);
				borderRegion.Exclude(Rectangle.Inflate(ClientRectangle, -2, -2));
				Invalidate(borderRegion, false);
				borderRegion.Dispose();
				base.SetBoundsCore(x, y, width, height, specified);

				// The region is built again after the base call because ClientRectangle now has
				// the new size, so the border strips at both the old size and the new size are
				// repainted.
				borderRegion = new Region(ClientRectangle);
				borderRegion.Exclude(Rectangle.Inflate(ClientRectangle, -2, -2));
				Invalidate(borderRegion, false);
				borderRegion.Dispose();
			}
			else
			{
				base.SetBoundsCore(x, y, width, height, specified);
			}
		}

		/// <summary>
		/// Paints the control.
		/// </summary>
		/// <param name="e">A <see cref="PaintEventArgs"/> that contains the event data.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			if (borderStyle == BorderStyle.FixedSingle)
			{
				// The system ControlDark colour is kept for the default back colour; any other
				// back colour gets a darker version of itself.
				Color shadowColor = SystemColors.ControlDark;

				if(BackColor != SystemColors.Control)
				{
					shadowColor = ControlPaint.Dark(BackColor);
				}
				Pen shadowPen = new Pen(shadowColor, 1);
				Graphics graphics = e.Graphics;
				Rectangle rect = ClientRectangle;

				graphics.DrawLine(shadowPen, new Point(rect.Left, rect.Bottom), new Point(rect.Left, rect.Top));
				graphics.DrawLine(shadowPen, new Point(rect.Left, rect.Top), new Point(rect.Right - 1, rect.Top));
				// The right and bottom lines sit at Right-1 and Bottom-1, the last visible column
				// and row. For a 100-pixel-wide area, the right line is at x=99.
				graphics.DrawLine(shadowPen, new Point(rect.Right - 1, rect.Top), new Point(rect.Right  - 1, rect.Bottom  - 1));
				graphics.DrawLine(shadowPen, new Point(rect.Left, rect.Bottom - 1), new Point(rect.Right -1 , rect.Bottom  - 1));
				shadowPen.Dispose();
			}
		}

		/// <summary>
		/// Handles the WM_HSCROLL and WM_VSCROLL messages to repaint the border when BorderStyle is FixedSingle.
		/// </summary>
		/// <param name="m">The Windows <see cref="Message"/> to process.</param>
		protected override void WndProc(ref Message m)
		{
			// When the BorderStyle is set to FixedSingle, refresh 
			// the border area around scrolling.
			if (m.Msg == 0x0114 || m.Msg == 0x0115 /*WM_HSCROLL and WM_VSCROLL*/)
			{
				// Scrolling moves painted content, so the border strip is invalidated around the
				// base handling just as in SetBoundsCore; the early return keeps base.WndProc from
				// running twice.
				if (borderStyle == BorderStyle.FixedSingle)
				{
					Region borderRegion = new Region(ClientRectangle);
					borderRegion.Exclude(Rectangle.Inflate(ClientRectangle, -2, -2));
					Invalidate(borderRegion, false);
					borderRegion.Dispose();
					base.WndProc(ref m);

					borderRegion = new Region(ClientRectangle);
					borderRegion.Exclude(Rectangle.Inflate(ClientRectangle, -2, -2));
					Invalidate(borderRegion, false);
					borderRegion.Dispose();
					return;
				}
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// This property is not compatible with DockingClientPanel. Use the SizeToFit property instead to indicate that the control should fill its container. 
		/// This property is not relevant for this class.
		/// </summary>
		/// <returns>One of the <see cref="DockStyle"/> values. The default is <see cref="DockStyle.None"/>.</returns>
		[Browsable(false), DocumentationExcludeAttribute(), EditorBrowsable(EditorBrowsableState.Never)]
		public override DockStyle Dock
		{
			get
			{
				return base.Dock;
			}
			// Values are silently discarded, so the shown code only ever sets Dock through base in
			// the constructor.
			set
			{
				//Don't throw any errors
			}
		}

		/// <summary>
		/// This property is not relevant for this class.
		/// </summary>
		/// <returns>One of the <see cref="AnchorStyles"/> values.</returns>
		[DocumentationExcludeAttribute(), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public override AnchorStyles Anchor
		{
			get
			{
				return base.Anchor;
			}
			set
			{
				// Unlike Dock, Anchor values are passed through to the base.
				base.Anchor = value;
			}
		}
	}
}
