/*
 * Wraps XML elements as typed objects for property-grid editing: each class holds an XmlNode in
 * Node and exposes that node's child elements as properties. Scalar getters read a child's
 * InnerText and fall back to a default when the node, the child or its text is missing, reporting
 * any exception through SIDLBrowser.Instance instead of throwing. Setters first bind the object to
 * a new element on its parent through CreateOnParent(ParentPropertyName) when Node is null, then
 * create or update the child and call OnNodeValueChanged. Nested Point and Size properties hand
 * out a cached, unattached instance until their element exists, and after that build the result
 * with SIDLBrowser.Instance.CreateObject.
 */
using System;
using System.ComponentModel;
using System.Drawing; 
using System.Drawing.Design; 
using System.Windows.Forms; 
using System.Xml;
using System.Xml.Serialization; 

namespace SIDL
{
	/// <summary>
	/// Builds the array of schema type names on the first read of List and caches it; every later
	/// read returns that same array instance, so a caller that changes an entry changes it for all
	/// callers.
	/// </summary>
	public struct SchemaObjects
	{
		/// <summary>
		/// Null until List is first read.
		/// </summary>
		private static string[] mList;
		public static string[] List { get {
																			if(mList==null)
																			{
																				mList=new string[]{
			"Class", 
			"RGB", 
			"Point", 
			"Size", 
			"TextureInfo", 
			"Frame", 
			"Ui2DAnimation", 
			"ButtonDrawTemplate", 
			"GaugeDrawTemplate", 
			"SpellGemDrawTemplate", 
			"FrameTemplate", 
			"ScrollbarDrawTemplate", 
			"WindowDrawTemplate", 
			"SliderDrawTemplate", 
			"ScreenPiece", 
			"StaticScreenPiece", 
			"StaticAnimation", 
			"StaticText", 
			"StaticFrame", 
			"StaticHeader", 
			"Control", 
			"ListboxColumn", 
			"Listbox", 
			"Button", 
			"Gauge", 
			"SpellGem", 
			"InvSlot", 
			"Editbox", 
			"Slider", 
			"Label", 
			"STMLbox", 
			"Combobox", 
			"Page", 
			"TabBox", 
			"Screen", 
			"SuiteDefaults", 
																																				};
																		}
																		return(mList);
																	} }
	}

	/// <summary>
	/// Base for named schema objects: the name lives in the inherited item field, not in an XML
	/// child element.
	/// </summary>
	public class Class : SIDLBase
	{
		public Class()
		{
		}

		/// <summary>
		/// Appends a new empty element with the given name under the parent's node and binds it as
		/// Node; Parent and Parent.Node must be set, and each call adds another element. Because it
		/// is declared with new, a call made through an SIDLBase reference runs the base method
		/// instead.
		/// </summary>
		public new void CreateOnParent(string elementName)
		{
			Node = Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
		}

		/// <summary>
		/// Shows the stored name only when a node is attached and the name is non-null; otherwise
		/// the base text is returned.
		/// </summary>
		public override string ToString()
		{
			if(Node!=null && item!=null)
				return(item);
			return(base.ToString());
		}

		/// <summary>
		/// Reads and writes item directly, so a rename changes no XML.
		/// </summary>
		[RuntimeBrowsableFilter(1)]
		[Category("Design")]
		public virtual string Name{get{return item;} set{item = value;}}
	}

	
	/// <summary>
	/// Colour whose four channels are each stored as their own child element: Alpha, R, G and B.
	/// </summary>
	[TypeConverter(typeof(SIDLRGBConverter)), Editor(typeof(RGBEditor), typeof(UITypeEditor))]
	public class RGB : Class
	{
		public RGB()
		{
		}

		/// <summary>
		/// Called by the channel setters below when Node is still null.
		/// </summary>
		public new void CreateOnParent(string elementName)
		{
			Node = Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
		}

		/// <summary>
		/// Always reads as empty, yet a set still writes item, and the inherited ToString returns
		/// item, so an assigned name can still appear there.
		/// </summary>
		[Browsable(false)]
		public override string Name{get{return "";} set{item = value;}}

		/// <summary>
		/// Reading parses all four channel elements and combines them with Color.FromArgb, which
		/// throws ArgumentException for a channel outside 0 to 255. Setting writes Alpha, R, G and
		/// B in that order, each creating its element if needed and raising its own change
		/// notification. Example: stored Alpha 128, R 255, G 0, B 0 reads as half-transparent red.
		/// </summary>
		[Browsable(false)]
		public System.Drawing.Color Color 
		{ 
			get 
			{
				return System.Drawing.Color.FromArgb(Alpha, R, G, B);
			} 
			set 
			{
				Alpha = value.A;
				R = value.R;
				G = value.G;
				B = value.B;
			}
		}

		/// <summary>
		/// A missing node, element or text reads as 255, fully opaque; text that fails to convert
		/// is reported and also reads as 255.
		/// </summary>
		[RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
		public int Alpha
		{
			get
			{
				try
				{
					XmlNode xmlData = null;
					if(Node!=null)
						xmlData = Node.SelectSingleNode("Alpha");
					if(xmlData==null || xmlData.InnerText==string.Empty)
						return(System.Convert.ToInt32(255));
					else
						return(System.Convert.ToInt32(xmlData.InnerText));
				}
				catch(Exception e)
				{
					// Reporting instead of rethrowing lets a malformed file still load, with the
					// default shown.
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Alpha",e));   
					return(System.Convert.ToInt32(255));
				}
			}
			set
			{
				// The first lookup is kept for the notification, so it is null when the Alpha
				// element was only just created; the value is then stored as decimal text.
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				if(Node==null)
					CreateOnParent(ParentPropertyName);
				XmlNode xmlData = Node.SelectSingleNode("Alpha");
				if(xmlData==null)
				{
					XmlElement el = Node.OwnerDocument.CreateElement("Alpha");
					Node.AppendChild(el);
				}
				Node.SelectSingleNode("Alpha").InnerText = value.ToString();
				OnNodeValueChanged(xmlData, typeof(System.Int32), action);
			}
		}

		/// <summary>
		/// Same read and write scheme as Alpha, except a missing or unreadable value reads as 0.
		/// </summary>
		[RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
		public int R
		{
			get
			{
				try
				{
					XmlNode xmlData = null;
					if(Node!=null)
						xmlData = Node.SelectSingleNode("R");
					if(xmlData==null || xmlData.InnerText==string.Empty)
						return(System.Convert.ToInt32(0));
					else
						return(System.Convert.ToInt32(xmlData.InnerText));
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting R",e));   
					return(System.Convert.ToInt32(0));
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				if(Node==null)
					CreateOnParent(ParentPropertyName);
				XmlNode xmlData = Node.SelectSingleNode("R");
				if(xmlData==null)
				{
					XmlElement el = Node.OwnerDocument.CreateElement("R");
					Node.AppendChild(el);
				}
				Node.SelectSingleNode("R").InnerText = value.ToString();
				OnNodeValueChanged(xmlData, typeof(System.Int32), action);
			}
		}

		/// <summary>
		/// Like R: defaults to 0.
		/// </summary>
		[RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
		public int G
		{
			get
			{
				try
				{
					XmlNode xmlData = null;
					if(Node!=null)
						xmlData = Node.SelectSingleNode("G");
					if(xmlData==null || xmlData.InnerText==string.Empty)
						return(System.Convert.ToInt32(0));
					else
						return(System.Convert.ToInt32(xmlData.InnerText));
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting G",e));   
					return(System.Convert.ToInt32(0));
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				if(Node==null)
					CreateOnParent(ParentPropertyName);
				XmlNode xmlData = Node.SelectSingleNode("G");
				if(xmlData==null)
				{
					XmlElement el = Node.OwnerDocument.CreateElement("G");
					Node.AppendChild(el);
				}
				Node.SelectSingleNode("G").InnerText = value.ToString();
				OnNodeValueChanged(xmlData, typeof(System.Int32), action);
			}
		}

		/// <summary>
		/// Like R: defaults to 0.
		/// </summary>
		[RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
		public int B
		{
			get
			{
				try
				{
					XmlNode xmlData = null;
					if(Node!=null)
						xmlData = Node.SelectSingleNode("B");
					if(xmlData==null || xmlData.InnerText==string.Empty)
						return(System.Convert.ToInt32(0));
					else
						return(System.Convert.ToInt32(xmlData.InnerText));
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting B",e));   
					return(System.Convert.ToInt32(0));
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				if(Node==null)
					CreateOnParent(ParentPropertyName);
				XmlNode xmlData = Node.SelectSingleNode("B");
				if(xmlData==null)
				{
					XmlElement el = Node.OwnerDocument.CreateElement("B");
					Node.AppendChild(el);
				}
				Node.SelectSingleNode("B").InnerText = value.ToString();
				OnNodeValueChanged(xmlData, typeof(System.Int32), action);
			}
		}
	}

	
	/// <summary>
	/// Position stored as X and Y child elements; it derives from SIDLBase directly rather than
	/// from Class.
	/// </summary>
	[TypeConverter(typeof(SIDLPointConverter))]
	public class Point : SIDLBase
	{
		public Point()
		{
		}

		public new void CreateOnParent(string elementName)
		{
			Node = Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
		}

		/// <summary>
		/// Bridges to System.Drawing.Point and is hidden from the grid, so X and Y are edited on
		/// their own. Setting writes X then Y, creating the node and each child as needed.
		/// </summary>
		[Browsable(false)]
		[Category("Layout")]
		public System.Drawing.Point SystemPoint 
		{ 
			get 
			{
				return new System.Drawing.Point(X, Y);
			} 
			set 
			{
				X = value.X;
				Y = value.Y;
			}
		}

		/// <summary>
		/// Missing node, element or text reads as 0; text that fails to convert is reported first
		/// and then reads as 0. Example: text 12 reads as 12, while text abc raises a
		/// FormatException, is reported, and reads as 0.
		/// </summary>
		[RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
		public int X
		{
			get
			{
				try
				{
					XmlNode xmlData = null;
					if(Node!=null)
						xmlData = Node.SelectSingleNode("X");
					if(xmlData==null || xmlData.InnerText==string.Empty)
						return(System.Convert.ToInt32(0));
					else
						return(System.Convert.ToInt32(xmlData.InnerText));
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting X",e));   
					return(System.Convert.ToInt32(0));
				}
			}
			set
			{
				// Stores value.ToString(), so a negative number keeps its minus sign and reads
				// back unchanged.
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				if(Node==null)
					CreateOnParent(ParentPropertyName);
				XmlNode xmlData = Node.SelectSingleNode("X");
				if(xmlData==null)
				{
					XmlElement el = Node.OwnerDocument.CreateElement("X");
					Node.AppendChild(el);
				}
				Node.SelectSingleNode("X").InnerText = value.ToString();
				OnNodeValueChanged(xmlData, typeof(System.Int32), action);
			}
		}

		/// <summary>
		/// Unlike X, Y carries the Layout category.
		/// </summary>
		[Category("Layout")]
		[RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
		public int Y
		{
			get
			{
				try
				{
					XmlNode xmlData = null;
					if(Node!=null)
						xmlData = Node.SelectSingleNode("Y");
					if(xmlData==null || xmlData.InnerText==string.Empty)
						return(System.Convert.ToInt32(0));
					else
						return(System.Convert.ToInt32(xmlData.InnerText));
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Y",e));   
					return(System.Convert.ToInt32(0));
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				if(Node==null)
					CreateOnParent(ParentPropertyName);
				XmlNode xmlData = Node.SelectSingleNode("Y");
				if(xmlData==null)
				{
					XmlElement el = Node.OwnerDocument.CreateElement("Y");
					Node.AppendChild(el);
				}
				Node.SelectSingleNode("Y").InnerText = value.ToString();
				OnNodeValueChanged(xmlData, typeof(System.Int32), action);
			}
		}
	}

	
	/// <summary>
	/// Width and height stored as CX and CY child elements, in the same way Point stores X and Y.
	/// </summary>
	[TypeConverter(typeof(SIDLSizeConverter))]
	public class Size : SIDLBase
	{
		public Size()
		{
		}

		public new void CreateOnParent(string elementName)
		{
			Node = Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
		}

		/// <summary>
		/// Maps Width to CX and Height to CY in both directions; hidden from the grid.
		/// </summary>
		[Browsable(false)]
		[Category("Layout")]
		public System.Drawing.Size SystemSize 
		{ 
			get 
			{
				return new System.Drawing.Size(CX, CY);
			} 
			set 
			{
				CX = value.Width;
				CY = value.Height;
			}
		}

		/// <summary>
		/// Reads 0 when absent or unreadable; its setter creates the element if needed, then writes
		/// the value as text.
		/// </summary>
		[RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
		public int CX
		{
			get
			{
				try
				{
					XmlNode xmlData = null;
					if(Node!=null)
						xmlData = Node.SelectSingleNode("CX");
					if(xmlData==null || xmlData.InnerText==string.Empty)
						return(0);
					else
						return(System.Convert.ToInt32(xmlData.InnerText));
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting CX",e));   
					return(0);
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				if(Node==null)
					CreateOnParent(ParentPropertyName);
				XmlNode xmlData = Node.SelectSingleNode("CX");
				if(xmlData==null)
				{
					XmlElement el = Node.OwnerDocument.CreateElement("CX");
					Node.AppendChild(el);
				}
				Node.SelectSingleNode("CX").InnerText = value.ToString();
				OnNodeValueChanged(xmlData, typeof(System.Int32), action);
			}
		}

		/// <summary>
		/// Same scheme as CX.
		/// </summary>
		[RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
		[Category("Layout")]
		public int CY
		{
			get
			{
				try
				{
					XmlNode xmlData = null;
					if(Node!=null)
						xmlData = Node.SelectSingleNode("CY");
					if(xmlData==null || xmlData.InnerText==string.Empty)
						return(0);
					else
						return(System.Convert.ToInt32(xmlData.InnerText));
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting CY",e));   
					return(0);
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				if(Node==null)
					CreateOnParent(ParentPropertyName);
				XmlNode xmlData = Node.SelectSingleNode("CY");
				if(xmlData==null)
				{
					XmlElement el = Node.OwnerDocument.CreateElement("CY");
					Node.AppendChild(el);
				}
				Node.SelectSingleNode("CY").InnerText = value.ToString();
				OnNodeValueChanged(xmlData, typeof(System.Int32), action);
			}
		}
	}

	
	[TypeConverter(typeof(ReferenceConverter))]
	public class TextureInfo : Class
	{
		/// <summary>
		/// Unattached Size handed out while no Size element exists; caching it makes repeated reads
		/// return one object that stays bound to this object.
		/// </summary>
		private Size mSize;

		public TextureInfo()
		{
		}

		public new void CreateOnParent(string elementName)
		{
			Node = Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
		}

		/// <summary>
		/// With no Size element, returns mSize, created on first use with this object as Parent and
		/// Size as ParentPropertyName, so a later write to its CX or CY appends a Size element here
		/// through its own CreateOnParent, which requires this object's Node to exist. Once the
		/// element exists, CreateObject builds the result from it, given mSize when cached and the
		/// Size type otherwise; an exception is reported and yields null.
		/// </summary>
		[Category("Layout")]
		public Size Size
		{
			get
			{
				try
				{
					XmlNode xmlData = null;
					if(Node!=null)
						xmlData = Node.SelectSingleNode("Size");
					if(xmlData==null)
					{
						if(mSize==null)
						{
							mSize = new Size();
							mSize.Parent = this;
							mSize.ParentPropertyName = "Size";
						}
						return(mSize);
					}
					if(mSize!=null)
						return((Size)SIDLBrowser.Instance.CreateObject(xmlData, mSize));
					return((Size)SIDLBrowser.Instance.CreateObject(xmlData, typeof(Size)));
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Size",e));   
					return(null);
				}
			}
			set
			{
				// Three cases set the action: a null value removes an existing Size element
				// (Remove), a value replaces an existing element with value.Node (Change), or it
				// is appended when there is none (Insert). A null value with no element leaves the
				// XML as it is but still notifies with Change.
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				if(Node==null)
					CreateOnParent(ParentPropertyName);
				XmlNode xmlData = Node.SelectSingleNode("Size");
				if(value==null)
				{
					if(xmlData!=null)
					{
						Node.RemoveChild(xmlData);
						action = XmlNodeChangedAction.Remove;
					}
				}
				else if(xmlData!=null)
				{
					Node.ReplaceChild(value.Node, xmlData);
					action = XmlNodeChangedAction.Change;
				}
				else
				{
					Node.AppendChild(value.Node);
					action = XmlNodeChangedAction.Insert;
				}
				// Runs after the XML has changed, so the getter reads the new element before its
				// result is passed to SetObject together with value.
				if(value!=null)
					SIDLBrowser.Instance.SetObject(this.Size, value);
				OnNodeValueChanged(xmlData, typeof(Size), action);
			}
		}
	}

	
	/// <summary>
	/// Image region stored as child elements: a Texture name, a Location, a Size and a Hotspot, a
	/// Duration, and repeated Shading and Specular colour entries.
	/// </summary>
	[TypeConverter(typeof(ReferenceConverter))]
	public class Frame : Class
	{
		/// <summary>
		/// Unattached placeholders for Location, Size and Hotspot, handed out until their elements
		/// exist, as in TextureInfo.
		/// </summary>
		private Point mLocation;
		private Size mSize;
		private Point mHotspot;
		private SIDLArray mShading;
		private SIDLArray mSpecular;

		public Frame()
		{
		}

		public new void CreateOnParent(string elementName)
		{
			Node = Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
		}

		/// <summary>
		/// Reads an empty string when the node or the element is missing.
		/// </summary>
		public string Texture
		{
			get
			{
				try
				{
					XmlNode xmlData = null;
					if(Node!=null)
						xmlData = Node.SelectSingleNode("Texture");
					if(xmlData==null || xmlData.InnerText==string.Empty)
						return("");
					else
						return(System.Convert.ToString(xmlData.InnerText));
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Texture",e));   
					return("");
				}
			}
			set
			{
				// The element is created before the value is checked, so a null or empty value
				// first makes sure Texture exists and then removes it; either way no Texture
				// element remains, and the getter reads an empty string.
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				if(Node==null)
					CreateOnParent(ParentPropertyName);
				XmlNode xmlData = Node.SelectSingleNode("Texture");
				if(xmlData==null)
				{
					XmlElement el = Node.OwnerDocument.CreateElement("Texture");
					Node.AppendChild(el);
				}
				if(value==null || value==string.Empty)
				{
					Node.RemoveChild(Node.SelectSingleNode("Texture"));
				}
				else
				{
					Node.SelectSingleNode("Texture").InnerText = value.ToString();
				}
				OnNodeValueChanged(xmlData, typeof(System.String), action);
			}
		}

		/// <summary>
		/// Uses the same cached-placeholder read as TextureInfo.Size, with mLocation bound under
		/// the name Location.
		/// </summary>
		[Category("Layout")]
		public Point Location
		{
			get
			{
				try
				{
					XmlNode xmlData = null;
					if(Node!=null)
						xmlData = Node.SelectSingleNode("Location");
					if(xmlData==null)
					{
						if(mLocation==null)
						{
							mLocation = new Point();
							mLocation.Parent = this;
							mLocation.ParentPropertyName = "Location";
						}
						return(mLocation);
					}
					if(mLocation!=null)
						return((Point)SIDLBrowser.Instance.CreateObject(xmlData, mLocation));
					return((Point)SIDLBrowser.Instance.CreateObject(xmlData, typeof(Point)));
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Location",e));   
					return(null);
				}
			}
			set
			{
				// Same remove, replace or append cases as TextureInfo.Size, then SetObject is
				// passed the re-read Location.
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				if(Node==null)
					CreateOnParent(ParentPropertyName);
				XmlNode xmlData = Node.SelectSingleNode("Location");
				if(value==null)
				{
					if(xmlData!=null)
					{
						Node.RemoveChild(xmlData);
						action = XmlNodeChangedAction.Remove;
					}
				}
				else if(xmlData!=null)
				{
					Node.ReplaceChild(value.Node, xmlData);
					action = XmlNodeChangedAction.Change;
				}
				else
				{
					Node.AppendChild(value.Node);
					action = XmlNodeChangedAction.Insert;
				}
				if(value!=null)
					SIDLBrowser.Instance.SetObject(Location, value);
				OnNodeValueChanged(xmlData, typeof(Point), action);
			}
		}

		/// <summary>
		/// Same read and write scheme as TextureInfo.Size, using this Frame's own mSize.
		/// </summary>
		[Category("Layout")]
		public Size Size
		{
			get
			{
				try
				{
					XmlNode xmlData = null;
					if(Node!=null)
						xmlData = Node.SelectSingleNode("Size");
					if(xmlData==null)
					{
						if(mSize==null)
						{
							mSize = new Size();
							mSize.Parent = this;
							mSize.ParentPropertyName = "Size";
						}
						return(mSize);
					}
					if(mSize!=null)
						return((Size)SIDLBrowser.Instance.CreateObject(xmlData, mSize));
					return((Size)SIDLBrowser.Instance.CreateObject(xmlData, typeof(Size)));
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Size",e));   
					return(null);
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				if(Node==null)
					CreateOnParent(ParentPropertyName);
				XmlNode xmlData = Node.SelectSingleNode("Size");
				if(value==null)
				{
					if(xmlData!=null)
					{
						Node.RemoveChild(xmlData);
						action = XmlNodeChangedAction.Remove;
					}
				}
				else if(xmlData!=null)
				{
					Node.ReplaceChild(value.Node, xmlData);
					action = XmlNodeChangedAction.Change;
				}
				else
				{
					Node.AppendChild(value.Node);
					action = XmlNodeChangedAction.Insert;
				}
				if(value!=null)
					SIDLBrowser.Instance.SetObject(this.Size, value);
				OnNodeValueChanged(xmlData, typeof(Size), action);
			}
		}

		/// <summary>
		/// Same as Location, with mHotspot bound under the name Hotspot.
		/// </summary>
		[Category("Layout")]
		public Point Hotspot
		{
			get
			{
				try
				{
					XmlNode xmlData = null;
					if(Node!=null)
						xmlData = Node.SelectSingleNode("Hotspot");
					if(xmlData==null)
					{
						if(mHotspot==null)
						{
							mHotspot = new Point();
							mHotspot.Parent = this;
							mHotspot.ParentPropertyName = "Hotspot";
						}
						return(mHotspot);
					}
					if(mHotspot!=null)
						return((Point)SIDLBrowser.Instance.CreateObject(xmlData, mHotspot));
					return((Point)SIDLBrowser.Instance.CreateObject(xmlData, typeof(Point)));
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Hotspot",e));   
					return(null);
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				if(Node==null)
					CreateOnParent(ParentPropertyName);
				XmlNode xmlData = Node.SelectSingleNode("Hotspot");
				if(value==null)
				{
					if(xmlData!=null)
					{
						Node.RemoveChild(xmlData);
						action = XmlNodeChangedAction.Remove;
					}
				}
				else if(xmlData!=null)
				{
					Node.ReplaceChild(value.Node, xmlData);
					action = XmlNodeChangedAction.Change;
				}
				else
				{
					Node.AppendChild(value.Node);
					action = XmlNodeChangedAction.Insert;
				}
				if(value!=null)
					SIDLBrowser.Instance.SetObject(Hotspot, value);
				OnNodeValueChanged(xmlData, typeof(Point), action);
			}
		}

		/// <summary>
		/// Defaults to 1000 when the element is missing, empty or unreadable.
		/// </summary>
		public int Duration
		{
			get
			{
				try
				{
					XmlNode xmlData = null;
					if(Node!=null)
						xmlData = Node.SelectSingleNode("Duration");
					if(xmlData==null || xmlData.InnerText==string.Empty)
						return(System.Convert.ToInt32(1000));
					else
						return(System.Convert.ToInt32(xmlData.InnerText));
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Duration",e));   
					return(System.Convert.ToInt32(1000));
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				if(Node==null)
					CreateOnParent(ParentPropertyName);
				XmlNode xmlData = Node.SelectSingleNode("Duration");
				if(xmlData==null)
				{
					XmlElement el = Node.OwnerDocument.CreateElement("Duration");
					Node.AppendChild(el);
				}
				Node.SelectSingleNode("Duration").InnerText = value.ToString();
				OnNodeValueChanged(xmlData, typeof(System.Int32), action);
			}
		}

		/// <summary>
		/// Each Shading child element becomes one RGB entry, in document order, through
		/// CreateObjects. With no Node, the lookup throws; the error is reported and null is
		/// returned.
		/// </summary>
		[Category("Appearance")]
		public SIDLArray Shading
		{
			get
			{
				try
				{
					XmlNodeList xmlData = Node.SelectNodes("Shading");
					return SIDLBrowser.Instance.CreateObjects(xmlData, typeof(RGB));
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Shading",e));   
					return null;
				}
			}
			set
			{
				// Unlike the other setters, this one never calls CreateOnParent, so Node must
				// already be set. It removes the Shading elements SelectNodes finds, then appends
				// each entry's node in array order, and a null or empty array only clears the
				// list. Appended nodes are found again by the getter only if their element is
				// named Shading. The notification passes the Frame's own node and always reports
				// Change.
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNodeList xmlData = Node.SelectNodes("Shading");
				if(xmlData!=null)
				{
					for(int i=0; i<xmlData.Count; i++)
					{
						Node.RemoveChild(xmlData[i]);
					}
				}
				if(value!=null && value.Count>0)
				{
					for(int i=0; i<value.Count; i++)
					{
						Node.AppendChild(value[i].Node);
					}
				}
				OnNodeValueChanged(Node, typeof(SIDLArray), action);
			}
		}

		/// <summary>
		/// Same scheme as Shading, over Specular child elements.
		/// </summary>
		[Category("Appearance")]
		public SIDLArray Specular
		{
			get
			{
				try
				{
					XmlNodeList xmlData = Node.SelectNodes("Specular");
					return SIDLBrowser.Instance.CreateObjects(xmlData, typeof(RGB));
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Specular",e));   
					return null;
				}
			}
			set
			{
				// Same removal and append order as the Shading setter; entries must be elements
				// named Specular to be read back.
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNodeList xmlData = Node.SelectNodes("Specular");
				if(xmlData!=null)
				{
					for(int i=0; i<xmlData.Count; i++)
					{
						Node.RemoveChild(xmlData[i]);
					}
				}
				if(value!=null && value.Count>0)
				{
					for(int i=0; i<value.Count; i++)
					{
						Node.AppendChild(value[i].Node);
					}
				}
				OnNodeValueChanged(Node, typeof(SIDLArray), action);
			}
		}
	}

}
