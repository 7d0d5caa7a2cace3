namespace Syncfusion.Windows.Forms.Tools
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;
	using Syncfusion.ComponentModel;

	/// <summary>
	/// Represents the item displayed in <see cref="XPTaskBarBox"/>.
	/// </summary>
	[Serializable]
	[TypeConverter("Syncfusion.Windows.Forms.Tools.Design.XPTaskBarItemConverter, Syncfusion.Tools.Design, Version=1.0.2.4, Culture=neutral, PublicKeyToken=3d67ed1f87d44c89")]
	public class XPTaskBarItem : IChangeNotifyingItem, ISerializable
	{
		[NonSerialized()] private object parent;

		private string text = String.Empty;
		private int imageIndex = -1;
		private Color foreColor = Color.Empty;

		private object tag = null;

		private SyncfusionPropertyChangedEventHandler m_PropertyChanged;
		private Rectangle bounds;

		/// <summary>
		/// Occurs when a property of a <see cref="XPTaskBarItem"/> value has changed.
		/// </summary>
		public event SyncfusionPropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.m_PropertyChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.m_PropertyChanged -= value;
			}
		}
		/// <summary>
		/// Sends out an event notification to clients when a property has changed.
		/// </summary>
		/// <param name="args">A <see cref="SyncfusionPropertyChangedEventArgs"/> that contains the event data.
		/// </param>
		protected void OnPropertyChanged(SyncfusionPropertyChangedEventArgs args)
		{
			if (this.m_PropertyChanged != null)
				this.m_PropertyChanged(this, args);
		}

		static XPTaskBarItem()
		{
			if(Type.GetType("Syncfusion.Windows.Forms.Tools.Design.XPTaskBarItemConverter") == null)
			{
				DesignTimeHelpers.LoadDesignerAssembly();							
			}
		}

		/// <summary>
		/// Initializes a new instance of a <see cref="XPTaskBarItem"/> class.
		/// </summary>
		public XPTaskBarItem()
		{			
		}

		#region Serialization
		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>		
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Text", this.Text);
			info.AddValue("ImageIndex", this.ImageIndex);
			info.AddValue("ForeColor", this.ForeColor);		
			info.AddValue("Tag", this.Tag);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XPTaskBarItem"/> class from a serialized data.
		/// </summary>
		/// <param name="info">The SerializationInfo with data.</param>
		/// <param name="context">The source for this Serialization.</param>
		[Browsable(false)]		
		protected XPTaskBarItem(SerializationInfo info, StreamingContext context)
		{
			this.text = info.GetString("Text");
			this.imageIndex = info.GetInt32("ImageIndex");
			this.foreColor = (Color)info.GetValue("ForeColor", typeof(Color));
			this.tag = info.GetValue("Tag", typeof(object));		
		}
		#endregion Serialization

		/// <summary>
		/// Creates an instance of XPTaskBarItem with the specifed text, ForeColor, ImageIndex
		/// and Tag.
		/// </summary>
		public XPTaskBarItem(string text, Color foreColor, int imageIndex, object tag)
		{
			this.text = text;
			this.foreColor = foreColor;
			this.imageIndex = imageIndex;
			this.tag = tag;
		}

		/// <summary>
		/// Specifies the item's text.
		/// </summary>
		[
		DefaultValue(""),		
		Description("Specifies the item's text.")
		]		
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				if (this.text != value)
				{					
					string oldValue = this.text;
					this.text = value;
					OnPropertyChanged(new SyncfusionPropertyChangedEventArgs(PropertyChangeEffect.Layout, "Text", oldValue, this.text));
				}
			}
		}

		/// <summary>
		/// Specifies an index into the <see cref="Syncfusion.Windows.Forms.Tools.XPTaskBarBox.ImageList"/> 
		/// in the corresponding <see cref="XPTaskBarBox"/>.
		/// </summary>
		[
		DefaultValue(-1),		
		Description("Specifies an index into the ImageList in the corresponding XPTaskBarBox."),
		Editor(typeof(Syncfusion.Windows.Forms.Design.ImageIndexEditor), typeof(System.Drawing.Design.UITypeEditor)),
		TypeConverter(typeof(System.Windows.Forms.ImageIndexConverter))
		]		
		public int ImageIndex
		{
			get
			{
				return this.imageIndex;
			}
			set
			{
				if (this.imageIndex != value)
				{					
					int oldValue = this.imageIndex;
					this.imageIndex = value;
					OnPropertyChanged(new SyncfusionPropertyChangedEventArgs(PropertyChangeEffect.Layout, "ImageIndex", oldValue, this.imageIndex));
				}
			}
		}

		/// <summary>
		/// Gets the Parent object 
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Parent
		{
			get
			{
				return this.parent;
			}
			set
			{
				this.parent = value;
			}
		}

		/// <summary>
		/// Gets or sets the foreground color (typically the color of the text) property of the <see cref="XPTaskBarItem"/>.
		/// </summary>				
		[
		Description("Gets or sets the foreground color (typically the color of the text) property of the XPTaskBarItem.")
		]
		public Color ForeColor 
		{
			get
			{
				return this.foreColor;
			}
			set
			{				
				if (this.foreColor != value)
				{					
					Color oldValue = this.foreColor;
					this.foreColor = value;
					OnPropertyChanged(new SyncfusionPropertyChangedEventArgs(PropertyChangeEffect.Layout, "Forecolor", oldValue, this.foreColor));
				}
			}
		}

		private bool ShouldSerializeForeColor()
		{
			if (this.foreColor == Color.Empty)
				return false;
			return true;
		}

		private void ResetForeColor()
		{
			this.foreColor = Color.Empty;
		}

		/// <summary>
		/// Gets or sets the object that contains data about the item.
		/// </summary>
		/// <remarks>
		///	Default value for this property is null.
		/// </remarks>
		[
		DefaultValue(null),		
		Description("Gets or sets the object that contains data about the item."),
		TypeConverter(typeof(StringConverter))
		]	
		public object Tag
		{
			get
			{
				return this.tag;
			}
			set
			{
				this.tag = value;
			}
		}

		internal Rectangle Bounds
		{
			get
			{
				return this.bounds;
			}
			set
			{
				if (this.bounds != value)
				{
					this.bounds = value;
					OnPropertyChanged(new SyncfusionPropertyChangedEventArgs(PropertyChangeEffect.Layout, "Bounds", null, null));
				}
			}
		}
	}
}
