/*
 * Holds the font, text colour and flat look shared by calculator buttons and announces changes
 * through StyleChanged. Buttons copy these values onto themselves and subscribe to the event, so
 * one style object can restyle every button that uses it. Only the FlatStyle setter raises the
 * event; the Font and ForeColor setters only store the value.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Summary description for CalculatorButtonStyle.
	/// </summary>
	public class CalculatorButtonStyle
	{
		#region Private Members
		private Font font;
		private Color foreColor;
		private FlatStyle flatStyle;
		#endregion
		
		#region Events
		public event System.EventHandler StyleChanged;
		#endregion

		#region Constructor
		public CalculatorButtonStyle()
		{
			// Uses the default control font's family at 8 points. flatStyle is left at the enum's
			// zero value, FlatStyle.Flat.
			font = new Font( Control.DefaultFont.Name, 8);
			foreColor = Control.DefaultForeColor;
		}

		public CalculatorButtonStyle( Color foreColor, Font font, 
			FlatStyle flatStyle)
		{
			this.foreColor = foreColor;
			this.font = font;
			this.flatStyle = flatStyle;
		}


		public CalculatorButtonStyle (CalculatorButtonStyle btnStyle)
		{
			// The Font reference is shared with the source style, not cloned.
			font = btnStyle.Font;
			foreColor = btnStyle.ForeColor;
			flatStyle = btnStyle.FlatStyle;
		}


		#endregion

		#region Properties

		public Font Font
		{
			get
			{
				return font;
			}
			set
			{
				font = value;
			}
		}

		public Color ForeColor
		{
			get
			{
				return foreColor;
			}
			set
			{
				foreColor = value;
			}

		}

		public FlatStyle FlatStyle
		{
			get
			{
				return flatStyle;
			}
			set
			{
				flatStyle = value;
				RaiseStyleChangedEvent();
			}
		}
		#endregion

		#region Helper functions
		protected void RaiseStyleChangedEvent()
		{
			OnStyleChanged(new EventArgs());
		}

		protected virtual void OnStyleChanged( EventArgs args)
		{
			if ( this.StyleChanged != null)
			{
				StyleChanged (this, args);
			}
		}


		#endregion
		
	}
}
