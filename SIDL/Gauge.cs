/*
 * Exposes a gauge's settings as properties backed by child elements of Node, read with defaults
 * and written in place. Integer and bool getters parse the element text with Convert and return a
 * default when Node, the element or its text is missing. Any parse failure is reported to
 * SIDLBrowser.Instance before the same default is returned. The draw template and the two tints
 * come from SIDLBrowser.CreateObject when their element exists and from a lazily made cached
 * instance otherwise. Every setter first ensures Node through CreateOnParent, then edits the child
 * and calls OnNodeValueChanged.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;
using System.Drawing.Design;
using BELTATRA.Utilities;

namespace SIDL
{
	/// <summary>
	/// Unlike Button's string properties, no int or bool value deletes its element when set; those
	/// setters leave text in place. Only null removes the element of a nested object.
	/// </summary>
	[TypeConverter(typeof(ReferenceConverter))]
	public class Gauge : Control
	{
		/// <summary>
		/// Default draw template returned while Node has no GaugeDrawTemplate child.
		/// </summary>
		private GaugeDrawTemplate mGaugeDrawTemplate=null;
		/// <summary>
		/// Default tint returned while no FillTint element exists.
		/// </summary>
		private RGB mFillTint=null;
		/// <summary>
		/// Default tint returned while no LinesFillTint element exists.
		/// </summary>
		private RGB mLinesFillTint=null;

		public Gauge()
		{
		}

		/// <summary>
		/// Appends a new element named elementName under Parent.Node and makes it Node. Parent.Node
		/// must exist, and a second call would add a duplicate element, so it is used only when
		/// Node is null.
		/// </summary>
		public void CreateOnParent(string elementName)
		{
			Node = Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
		}

		/// <summary>
		/// Without a GaugeDrawTemplate element, returns one cached instance linked back to this
		/// gauge through Parent and ParentPropertyName. With the element present, CreateObject
		/// builds the result from it, given the cached instance or else the type. Errors give null.
		/// </summary>
		public GaugeDrawTemplate GaugeDrawTemplate
		{
			get
			{
				try
				{
					XmlNode tempNode = null;
					if (Node != null) 
					{
						tempNode = Node.SelectSingleNode("GaugeDrawTemplate");
					}
					if (tempNode == null) 
					{
						if (mGaugeDrawTemplate == null) 
						{
							mGaugeDrawTemplate = new GaugeDrawTemplate();
							mGaugeDrawTemplate.Parent = this;
							mGaugeDrawTemplate.ParentPropertyName = "GaugeDrawTemplate";
						}
						return mGaugeDrawTemplate;
					}
					else
					{
						if (mGaugeDrawTemplate != null) 
						{
							return (GaugeDrawTemplate)SIDLBrowser.Instance.CreateObject(tempNode, mGaugeDrawTemplate);
						}
						else
						{
							return (GaugeDrawTemplate)SIDLBrowser.Instance.CreateObject(tempNode, typeof(GaugeDrawTemplate));
						}
					}
				}
				catch (Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting GaugeDrawTemplate",error));
					return null;
				}
			}
			// Null removes an existing element (Remove). Otherwise value.Node replaces the old
			// element (Change) or is appended (Insert), so it must come from the same XmlDocument
			// as Node.
			set
			{
				XmlNodeChangedAction nodeAction = XmlNodeChangedAction.Change;
				XmlNode tempNode = null;
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);				
				}
				tempNode = Node.SelectSingleNode("GaugeDrawTemplate");
				if (value == null) 
				{
					if (tempNode != null) 
					{
						Node.RemoveChild(tempNode);
						nodeAction=XmlNodeChangedAction.Remove;
					}
				}
				else 
				{
					if (tempNode != null) 
					{
						Node.ReplaceChild(value.Node, tempNode);
						nodeAction=XmlNodeChangedAction.Change;
					}
					else 
					{
						Node.AppendChild(value.Node);
						nodeAction=XmlNodeChangedAction.Insert;
					}
				}
				if (value!=null) 
				{
					// The getter runs after the document edit, so SetObject receives the object
					// read back from the newly placed element.
					SIDLBrowser.Instance.SetObject(GaugeDrawTemplate,value);
				}
				OnNodeValueChanged(tempNode, typeof(GaugeDrawTemplate), nodeAction);
			}
		}

		/// <summary>
		/// EQType is stored as decimal text, and a missing or empty element gives 0. Text outside
		/// the Int32 range, such as "3000000000", makes Convert.ToInt32 throw OverflowException;
		/// this is reported and also gives 0.
		/// </summary>
		public int EQType
		{
			get
			{
				try
				{
					XmlNode tempNode = null;
					if (Node != null) 
					{
						tempNode = Node.SelectSingleNode("EQType");
					}
					if ((tempNode == null) || (tempNode.InnerText == string.Empty)) 
					{
						return 0;
					}
					else 
					{
						return Convert.ToInt32(tempNode.InnerText);
					}
				}
				catch (Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting EQType",error));
					return 0;
				}
			}
			// value.ToString() writes the int as text. As in the other scalar setters, tempNode is
			// null when the element had to be created here, and the action passed on is Change.
			set
			{
				XmlNodeChangedAction nodeAction = XmlNodeChangedAction.Change;
				XmlNode tempNode = null;
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);				
				}
				tempNode = Node.SelectSingleNode("EQType");
				if (tempNode == null)
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("EQType");
					Node.AppendChild(newNode);
				}
				Node.SelectSingleNode("EQType").InnerText = value.ToString();
				OnNodeValueChanged(tempNode, typeof(int), nodeAction);
			}
		}

		/// <summary>
		/// Works like GaugeDrawTemplate: a cached default RGB while no FillTint element exists, and
		/// otherwise one built by CreateObject from the element.
		/// </summary>
		public RGB FillTint
		{
			get
			{
				try
				{
					XmlNode tempNode = null;
					if (Node != null) 
					{
						tempNode = Node.SelectSingleNode("FillTint");
					}
					if (tempNode == null) 
					{
						if (mFillTint == null) 
						{
							mFillTint = new RGB();
							mFillTint.Parent = this;
							mFillTint.ParentPropertyName = "FillTint";
						}
						return mFillTint;
					}
					else 
					{
						if (mFillTint != null) 
						{
							return (RGB)SIDLBrowser.Instance.CreateObject(tempNode, mFillTint);
						}
						else 
						{
							return (RGB)SIDLBrowser.Instance.CreateObject(tempNode, typeof(RGB));
						}
					}
				}
				catch (Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting FillTint",error));
					return null;
				}
			}
			// Null deletes the FillTint element. A value's Node replaces the old element or is
			// appended, and the old element or null is passed to OnNodeValueChanged.
			set
			{
				XmlNodeChangedAction nodeAction = XmlNodeChangedAction.Change;
				XmlNode tempNode = null;
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);				
				}
				tempNode = Node.SelectSingleNode("FillTint");
				if (value == null) 
				{
					if (tempNode != null) 
					{
						Node.RemoveChild(tempNode);
						nodeAction=XmlNodeChangedAction.Remove;
					}
				}
				else 
				{
					if (tempNode != null) 
					{
						Node.ReplaceChild(value.Node, tempNode);
						nodeAction=XmlNodeChangedAction.Change;
					}
					else 
					{
						Node.AppendChild(value.Node);
						nodeAction=XmlNodeChangedAction.Insert;
					}
				}
				if (value!=null) 
				{
					SIDLBrowser.Instance.SetObject(FillTint,value);
				}
				OnNodeValueChanged(tempNode, typeof(RGB), nodeAction);
			}
		}

		/// <summary>
		/// A missing or empty element, or text Convert.ToBoolean rejects, reads as false. The
		/// setter stores "True" or "False".
		/// </summary>
		public bool DrawLinesFill
		{
			get
			{
				try
				{
					XmlNode tempNode = null;
					if (Node != null) 
					{
						tempNode = Node.SelectSingleNode("DrawLinesFill");
					}
					if ((tempNode == null) || (tempNode.InnerText == string.Empty)) 
					{
						return false;
					}
					else 
					{
						return Convert.ToBoolean(tempNode.InnerText);
					}
				}
				catch (Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting DrawLinesFill",error));
					return false;
				}
			}
			set
			{
				XmlNodeChangedAction nodeAction = XmlNodeChangedAction.Change;
				XmlNode tempNode = null;
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);				
				}
				tempNode = Node.SelectSingleNode("DrawLinesFill");
				if (tempNode == null)
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("DrawLinesFill");
					Node.AppendChild(newNode);
				}
				Node.SelectSingleNode("DrawLinesFill").InnerText = value.ToString();
				OnNodeValueChanged(tempNode, typeof(bool), nodeAction);
			}
		}

		/// <summary>
		/// Works like FillTint, with its own cached default RGB for when no LinesFillTint element
		/// exists.
		/// </summary>
		public RGB LinesFillTint
		{
			get
			{
				try
				{
					XmlNode tempNode = null;
					if (Node != null) 
					{
						tempNode = Node.SelectSingleNode("LinesFillTint");
					}
					if (tempNode == null) 
					{
						if (mLinesFillTint == null) 
						{
							mLinesFillTint = new RGB();
							mLinesFillTint.Parent = this;
							mLinesFillTint.ParentPropertyName = "LinesFillTint";
						}
						return mLinesFillTint;
					}
					else 
					{
						if (mLinesFillTint != null) 
						{
							return (RGB)SIDLBrowser.Instance.CreateObject(tempNode, mLinesFillTint);
						}
						else 
						{
							return (RGB)SIDLBrowser.Instance.CreateObject(tempNode, typeof(RGB));
						}
					}
				}
				catch (Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting LinesFillTint",error));
					return null;
				}
			}
			// Null removes LinesFillTint (Remove). Otherwise the value's Node replaces the element
			// (Change) or is appended (Insert).
			set
			{
				XmlNodeChangedAction nodeAction = XmlNodeChangedAction.Change;
				XmlNode tempNode = null;
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);				
				}
				tempNode = Node.SelectSingleNode("LinesFillTint");
				if (value == null) 
				{
					if (tempNode != null) 
					{
						Node.RemoveChild(tempNode);
						nodeAction=XmlNodeChangedAction.Remove;
					}
				}
				else 
				{
					if (tempNode != null) 
					{
						Node.ReplaceChild(value.Node, tempNode);
						nodeAction=XmlNodeChangedAction.Change;
					}
					else 
					{
						Node.AppendChild(value.Node);
						nodeAction=XmlNodeChangedAction.Insert;
					}
				}
				if (value!=null) 
				{
					SIDLBrowser.Instance.SetObject(LinesFillTint,value);
				}
				OnNodeValueChanged(tempNode, typeof(RGB), nodeAction);
			}
		}

		/// <summary>
		/// Convert.ToInt32("0") is simply 0, so missing, empty and unparseable text all yield 0.
		/// </summary>
		public int TextOffsetX
		{
			get
			{
				try
				{
					XmlNode tempNode = null;
					if (Node != null) 
					{
						tempNode = Node.SelectSingleNode("TextOffsetX");
					}
					if ((tempNode == null) || (tempNode.InnerText == string.Empty)) 
					{
						return Convert.ToInt32("0");
					}
					else 
					{
						return Convert.ToInt32(tempNode.InnerText);
					}
				}
				catch (Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting TextOffsetX",error));
					return Convert.ToInt32("0");
				}
			}
			set
			{
				XmlNodeChangedAction nodeAction = XmlNodeChangedAction.Change;
				XmlNode tempNode = null;
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);				
				}
				tempNode = Node.SelectSingleNode("TextOffsetX");
				if (tempNode == null)
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("TextOffsetX");
					Node.AppendChild(newNode);
				}
				Node.SelectSingleNode("TextOffsetX").InnerText = value.ToString();
				OnNodeValueChanged(tempNode, typeof(int), nodeAction);
			}
		}

		/// <summary>
		/// Defaults to 0 in the same way as TextOffsetX.
		/// </summary>
		public int TextOffsetY
		{
			get
			{
				try
				{
					XmlNode tempNode = null;
					if (Node != null) 
					{
						tempNode = Node.SelectSingleNode("TextOffsetY");
					}
					if ((tempNode == null) || (tempNode.InnerText == string.Empty)) 
					{
						return Convert.ToInt32("0");
					}
					else 
					{
						return Convert.ToInt32(tempNode.InnerText);
					}
				}
				catch (Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting TextOffsetY",error));
					return Convert.ToInt32("0");
				}
			}
			set
			{
				XmlNodeChangedAction nodeAction = XmlNodeChangedAction.Change;
				XmlNode tempNode = null;
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);				
				}
				tempNode = Node.SelectSingleNode("TextOffsetY");
				if (tempNode == null)
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("TextOffsetY");
					Node.AppendChild(newNode);
				}
				Node.SelectSingleNode("TextOffsetY").InnerText = value.ToString();
				OnNodeValueChanged(tempNode, typeof(int), nodeAction);
			}
		}

		/// <summary>
		/// Defaults to 0; any stored int is written back as its decimal text.
		/// </summary>
		public int GaugeOffsetX
		{
			get
			{
				try
				{
					XmlNode tempNode = null;
					if (Node != null) 
					{
						tempNode = Node.SelectSingleNode("GaugeOffsetX");
					}
					if ((tempNode == null) || (tempNode.InnerText == string.Empty)) 
					{
						return Convert.ToInt32("0");
					}
					else 
					{
						return Convert.ToInt32(tempNode.InnerText);
					}
				}
				catch (Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting GaugeOffsetX",error));
					return Convert.ToInt32("0");
				}
			}
			set
			{
				XmlNodeChangedAction nodeAction = XmlNodeChangedAction.Change;
				XmlNode tempNode = null;
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);				
				}
				tempNode = Node.SelectSingleNode("GaugeOffsetX");
				if (tempNode == null)
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("GaugeOffsetX");
					Node.AppendChild(newNode);
				}
				Node.SelectSingleNode("GaugeOffsetX").InnerText = value.ToString();
				OnNodeValueChanged(tempNode, typeof(int), nodeAction);
			}
		}

		/// <summary>
		/// Unlike the other offsets, this defaults to 16. A missing or empty element, or text that
		/// fails to parse, reads as 16, while an explicit "0" reads as 0.
		/// </summary>
		public int GaugeOffsetY
		{
			get
			{
				try
				{
					XmlNode tempNode = null;
					if (Node != null) 
					{
						tempNode = Node.SelectSingleNode("GaugeOffsetY");
					}
					if ((tempNode == null) || (tempNode.InnerText == string.Empty)) 
					{
						return Convert.ToInt32("16");
					}
					else 
					{
						return Convert.ToInt32(tempNode.InnerText);
					}
				}
				catch (Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting GaugeOffsetY",error));
					return Convert.ToInt32("16");
				}
			}
			// Writing 16 stores the element explicitly, even though reads without it already give
			// 16.
			set
			{
				XmlNodeChangedAction nodeAction = XmlNodeChangedAction.Change;
				XmlNode tempNode = null;
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);				
				}
				tempNode = Node.SelectSingleNode("GaugeOffsetY");
				if (tempNode == null)
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("GaugeOffsetY");
					Node.AppendChild(newNode);
				}
				Node.SelectSingleNode("GaugeOffsetY").InnerText = value.ToString();
				OnNodeValueChanged(tempNode, typeof(int), nodeAction);
			}
		}
	}
}
