using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing;
using Syncfusion.Runtime.InteropServices;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Represents an item in within a GroupBar.
	/// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
	[DefaultProperty("Client")]
	public class GroupBarItem : Component
	{
		// Private/Protected
		protected Control  			wndClient  = null;
		protected bool     			bDisabled = false;
		protected string   			szText = string.Empty;
		protected Icon				iItemIcon = null;
		protected GroupBar			gbHostControl = null;

		protected Font      		ftText = null;
		protected bool      		bFontSet = false;

		protected Color     		clrForeGround = SystemColors.ControlText;
		protected bool      		bForeColorSet = false;

		protected Brush     		brBackground = new SolidBrush( SystemColors.Control );
		protected bool      		bBackColorSet = false;

		protected BorderColors  	bdrColors = BorderColors.Default;
		protected bool      		bBorderColorsSet = false;

		protected object    		tag = null;

		/// <summary>
		/// Constructs a GroupBarItem item.
		/// </summary>
		public GroupBarItem()
		{
		}

		/// <summary>
		/// Called when this GroupBarItem is added to a GroupBar control
		/// so font, color, etc., properties can be initialized.
		/// </summary>
        [Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected internal GroupBar HostGroupBar
		{
			get{ return gbHostControl; }
			set
			{
				if ( gbHostControl != value )
				{
					if( gbHostControl != null )
					{
						gbHostControl.FontChanged -= new EventHandler( GroupBarItem_FontChanged );
						gbHostControl.ForeColorChanged -= new EventHandler( GroupBarItem_ForeColorChanged );
						gbHostControl.BackColorChanged -= new EventHandler( GroupBarItem_BackColorChanged );
					}
					gbHostControl = value;
					if( gbHostControl != null )
					{
						// Copy over parent's up values
						if( !bFontSet ) 
							ftText = gbHostControl.Font ;
						if( !bForeColorSet ) 
							clrForeGround = gbHostControl.ForeColor;
						if( !bBackColorSet ) 
							BackColor= gbHostControl.BackColor ;
	
						// Get notifications
						gbHostControl.FontChanged += new EventHandler( GroupBarItem_FontChanged );
						gbHostControl.ForeColorChanged += new EventHandler( GroupBarItem_ForeColorChanged );
						gbHostControl.BackColorChanged += new EventHandler( GroupBarItem_BackColorChanged );
					}
				}
			}
		}

		//
		// This property notifications from the parent control GroupBar so
		// we can save the appropriate defaults, etc.
		//
		protected void GroupBarItem_FontChanged( object sender, EventArgs e )
		{
			Trace.Assert( sender == gbHostControl );
			if( !bFontSet ) 
				ResetFont();
		}

		protected void GroupBarItem_ForeColorChanged( object sender, EventArgs e )
		{
			Trace.Assert( sender == gbHostControl );
			if( !bForeColorSet ) 
				ResetForeColor();
		}

		protected void GroupBarItem_BackColorChanged( object sender, EventArgs e )
		{
			Trace.Assert( sender == gbHostControl );

			if( !bBackColorSet ) 
				ResetBackColor();
			if( !bBorderColorsSet ) 
				ResetClientBorderColors();
		}

		/// <summary>
		/// Gets and sets the text to be displayed inside the GroupBarItem.
		/// </summary>
		[Category("Appearance")]
		[Description("The text displayed in the GroupBarItem.")]
		public string Text
		{
			get{ return szText; }
			set
			{
				if ( szText != value )
				{
					szText = value;
					OnPropertyChanged( new PropertyChangedEventArgs("Text") );
				}
			}
		}

		/// <summary>
		/// Gets and sets the control to be displayed within the GroupBarItem.
		/// </summary>
		[Category("Behavior")]
		[Description("The client control associated with this item.")]
		public Control Client
		{
			get{ return wndClient; }
			set 
			{
				if ( wndClient != value )
				{
					if( value != null )
					{
						// adding or replacing a client window
						if( gbHostControl == null )
						{
							value.Visible = false;
							wndClient = value;
						}
						else 
						{
							// adding or replacing a client window
							if( !NativeMethods.IsChild( value.Handle, gbHostControl.Handle ) &&
								value != gbHostControl )
							{
								if( !value.IsHandleCreated )
									value.CreateControl();
							
								value.Visible = false;
								if( wndClient != null )
									gbHostControl.Controls.Remove( wndClient );
								wndClient = value;

								if( !gbHostControl.Controls.Contains( value ) )
									gbHostControl.Controls.Add( value );
							}
						}
					}
					else
					{
						if( gbHostControl != null )
							gbHostControl.Controls.Remove( wndClient );
						wndClient = null;
					}

					OnPropertyChanged( new PropertyChangedEventArgs("Client") );
				}
			}
		}

		/// <summary>
		/// Gets or sets the icon that will be displayed with the GroupBarItem.
		/// </summary>
		[DefaultValue(null),Category("Appearance"), Description("The icon displayed on the GroupBarItem.")]
		public Icon Icon
		{
			get{ return iItemIcon; }
			set
			{
				if ( iItemIcon != value )
				{
					iItemIcon = value;
					OnPropertyChanged( new PropertyChangedEventArgs("Icon") );
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the item is disabled.
		/// </summary>
		[DefaultValue(false), Category("Behavior"), Description("Indicates whether the item is enabled/disabled.")]
		public bool Disabled
		{
			get{ return bDisabled; }
			set
			{
				if ( bDisabled != value )
				{
					bDisabled = value;
					OnPropertyChanged( new PropertyChangedEventArgs("Disabled") );
				}
			}
		}

		/// <summary>
		/// Gets or sets the font mode used for text in the GroupBarItem.
		/// </summary>
		[Category("Appearance"), Description("The font used to display the text in the GroupBarItem.")]
		public Font Font
		{
			get{ return ftText; }
			set
			{
				if ( ftText != value )
				{
					ftText = value;
					bFontSet = true;
					OnPropertyChanged( new PropertyChangedEventArgs("Font") );
				}
			}
		}

		protected bool ShouldSerializeFont()
		{
			return bFontSet;
		}

		/// <summary>
		/// Eliminates ambient font value for GroupBarItem.
		/// </summary>
		public void ResetFont()
		{
			Font= gbHostControl.Font ;
			bFontSet= false ;
		}

		/// <summary>
		/// Gets or sets the color mode used for text.
		/// </summary>
		[Category("Appearance"), Description("The foreground color used to paint the text in the GroupBarItem.")]
		public Color ForeColor
		{
			get{ return clrForeGround; }
			set
			{ 
				if ( clrForeGround != value )
				{
					clrForeGround = value;
					bForeColorSet = true;
					OnPropertyChanged( new PropertyChangedEventArgs("ForeColor") );
				}
			}
		}

		protected bool ShouldSerializeForeColor()
		{
			return bForeColorSet;
		}

		/// <summary>
		/// Eliminates ambient value for foreground color.
		/// </summary>
		public void ResetForeColor()
		{
			ForeColor= gbHostControl.ForeColor ;
			bForeColorSet= false ;
		}

		/// <summary>
		/// Gets and sets the background color for the item.
		/// </summary>
		[Category("Appearance"), Description("The background color used to fill the GroupBarItem.")]
		public Color BackColor
		{
			get
			{
				if ( brBackground is SolidBrush )
					return ((SolidBrush)brBackground).Color;
				return gbHostControl.BackColor;
			}
			set 
			{ 
				if ( brBackground is SolidBrush )
				{
					if ( ((SolidBrush)brBackground).Color != value )
					{
						brBackground = new SolidBrush( value );
						bBackColorSet = true;
						OnPropertyChanged( new PropertyChangedEventArgs("BackColor") );
					}
				}
				else
				{
					brBackground = new SolidBrush( value );
					bBackColorSet = true;
					OnPropertyChanged( new PropertyChangedEventArgs("BackColor") );
				}
			}
		}
		
		protected bool ShouldSerializeBackColor()
		{
			return bBackColorSet;
		}

		/// <summary>
		/// Eliminates ambient values for the background color.
		/// </summary>
		public void ResetBackColor()
		{
			BackColor= gbHostControl.BackColor ;
			bBackColorSet= false ;
		}

		/// <summary>
		/// Gets and sets the brush used to paint the background of the client portion of 
		/// the GroupBarItem.
		/// </summary>
		[Browsable(false)]
		public Brush BackgroundBrush
		{
			get{ return brBackground; }
			set
			{
				if ( brBackground != value )
				{
					brBackground = value;
					bBackColorSet = true;
					OnPropertyChanged( new PropertyChangedEventArgs("BackgroundBrush") );
				}
			}
		}

		/// <summary>
		/// Gets and sets the client border colors.
		/// </summary>
		[Category("Appearance"), Description("The colors used to draw the borders around the client control.")]
		public BorderColors ClientBorderColors
		{
			get{ return bdrColors; }
			set
			{ 
				if( bdrColors.Left != value.Left ||
					bdrColors.Top != value.Top ||
					bdrColors.Right != value.Right ||
					bdrColors.Bottom != value.Bottom )
				{
					bdrColors = value;
					bBorderColorsSet = true;
					OnPropertyChanged( new PropertyChangedEventArgs("ClientBorderColors") );
				}
			}
		}

		protected bool ShouldSerializeClientBorderColors()
		{
			return bBorderColorsSet;
		}

		/// <summary>
		/// Eliminates the ambient values for the border colors.
		/// </summary>
		public void ResetClientBorderColors()
		{
			Color c= gbHostControl.BackColor ;
			Color dd= ControlPaint.DarkDark( gbHostControl.BackColor ) ;
			ClientBorderColors = new BorderColors(dd, dd, c, c );
			bBorderColorsSet= false ;
		}

		/// <summary>
		/// Gets or sets a tag object.
		/// </summary>
		[DefaultValue(null), Category("Data"),Description("Gets or sets the object that contains data about the item."), TypeConverter(typeof(StringConverter))]
		public object Tag
		{
			get{ return tag; }
			set{ tag= value ; }
		}

		protected void OnPropertyChanged( PropertyChangedEventArgs args )
		{
			if ( propertyChanged != null )
				propertyChanged( this, args );
		}


		private PropertyChangedEventHandler propertyChanged;

		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		[Browsable(false)]
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				propertyChanged += value;
			}

			remove
			{
				propertyChanged -= value;
			}
		}

		protected override void Dispose( bool bDispose )
		{
			if( bDispose )
			{
				this.wndClient = null;
				this.HostGroupBar = null;
			}

			base.Dispose( bDispose );
		}
	}
}
