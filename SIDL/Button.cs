/*
 * Exposes a button's settings as properties stored in child elements of an XML node, so reading or
 * writing a property edits the document in place. Getters look up the named child of Node and fall
 * back to a default when Node, the child or its text is missing. Any exception is reported to
 * SIDLBrowser.Instance and the same default is returned. Setters first make sure Node exists
 * through CreateOnParent, then create, update, replace or remove the child and report the change
 * through OnNodeValueChanged. The draw template and the decal point and size are built from their
 * elements by SIDLBrowser, or come from a cached default when no element exists.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using BELTATRA.Utilities;

namespace SIDL
{
	/// <summary>
	/// Button control whose values are read from and written to Node. The three fields below only
	/// hold default nested objects for use while the document has no element for them.
	/// </summary>
	[TypeConverter(typeof(ReferenceConverter))]
	public class Button : Control
	{		
		/// <summary>
		/// Default template handed out while Node has no ButtonDrawTemplate child. It is made on
		/// the first such read and reused for later ones.
		/// </summary>
		private ButtonDrawTemplate mButtonDrawTemplate = null;
		/// <summary>
		/// Default decal offset returned while no DecalOffset element exists. It is made lazily by
		/// the getter.
		/// </summary>
		private Point	mDecalOffset = null;
		/// <summary>
		/// Default decal size returned while no DecalSize element exists. It is made lazily by the
		/// getter.
		/// </summary>
		private Size	mDecalSize = null;

		public Button()
		{
		}

		/// <summary>
		/// Creates an element named elementName, appends it under Parent.Node and adopts it as
		/// Node. Parent and Parent.Node must already be set. Each call appends another element, so
		/// the setters call it only while Node is still null.
		/// </summary>
		public void CreateOnParent(string elementName)
		{
			Node = Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
		}

		/// <summary>
		/// Reads the Style_Checkbox child as a bool. A missing Node, a missing element or empty
		/// text gives false. Text that Convert.ToBoolean rejects, such as "1", throws inside the
		/// try; the error is reported and the result is also false.
		/// </summary>
		public bool Style_Checkbox
		{
			get
			{
				try
				{
					XmlNode tempNode = null;
					if (Node != null) 
					{
						tempNode = Node.SelectSingleNode("Style_Checkbox");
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
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Style_Checkbox",error));
					return false;
				}
			}
			// The setter has no try/catch, so a failure such as Node and Parent both being null
			// reaches the caller. The element is created if it is missing and then gets the text
			// of bool.ToString, "True" or "False", which the getter parses back.
			set
			{
				XmlNodeChangedAction nodeAction = XmlNodeChangedAction.Change;
				XmlNode tempNode = null;
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);				
				}
				// tempNode keeps this lookup, made before any element is added. OnNodeValueChanged
				// therefore receives null when the element was just created and the existing
				// element otherwise; the action passed on stays Change in both cases.
				tempNode = Node.SelectSingleNode("Style_Checkbox");
				if (tempNode == null)
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("Style_Checkbox");
					Node.AppendChild(newNode);
				}
				Node.SelectSingleNode("Style_Checkbox").InnerText = value.ToString();
				OnNodeValueChanged(tempNode, typeof(bool), nodeAction);
			}
		}

		/// <summary>
		/// A missing or empty RadioGroup element reads as an empty string, never as null.
		/// </summary>
		public string RadioGroup
		{
			get
			{
				try
				{
					XmlNode tempNode = null;
					if (Node != null) 
					{
						tempNode = Node.SelectSingleNode("RadioGroup");
					}
					if ((tempNode == null) || (tempNode.InnerText == string.Empty)) 
					{
						return "";
					}
					else 
					{
						return Convert.ToString(tempNode.InnerText);
					}
				}
				catch (Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting RadioGroup",error));
					return "";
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
				tempNode = Node.SelectSingleNode("RadioGroup");
				if (tempNode == null)
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("RadioGroup");
					Node.AppendChild(newNode);
				}
				// A null or empty value removes the element, which may have been created just
				// above. Clearing RadioGroup therefore leaves no element rather than an empty one,
				// and the getter reads both cases as "".
				if ((value == null) || (value == string.Empty))
				{
					Node.RemoveChild(Node.SelectSingleNode("RadioGroup"));
				}
				else
				{
					Node.SelectSingleNode("RadioGroup").InnerText = value.ToString();
				}
				OnNodeValueChanged(tempNode, typeof(string), nodeAction);
			}
		}

		/// <summary>
		/// Follows the same storage rule as RadioGroup: setting null or "" deletes the Text
		/// element, and reading a missing element yields "".
		/// </summary>
		public string Text
		{
			get
			{
				try
				{
					XmlNode tempNode = null;
					if (Node != null) 
					{
						tempNode = Node.SelectSingleNode("Text");
					}
					if ((tempNode == null) || (tempNode.InnerText == string.Empty)) 
					{
						return "";
					}
					else 
					{
						return Convert.ToString(tempNode.InnerText);
					}
				}
				catch (Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Text",error));
					return "";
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
				tempNode = Node.SelectSingleNode("Text");
				if (tempNode == null)
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("Text");
					Node.AppendChild(newNode);
				}
				if ((value == null) || (value == string.Empty))
				{
					Node.RemoveChild(Node.SelectSingleNode("Text"));
				}
				else
				{
					Node.SelectSingleNode("Text").InnerText = value.ToString();
				}
				OnNodeValueChanged(tempNode, typeof(string), nodeAction);
			}
		}

		/// <summary>
		/// With no ButtonDrawTemplate element, returns a cached default whose Parent is this button
		/// and whose ParentPropertyName names the element it belongs in. The same instance comes
		/// back on every such read. Once the element exists, SIDLBrowser.CreateObject builds the
		/// result from it, given the cached instance if one was made and otherwise the type.
		/// </summary>
		public ButtonDrawTemplate ButtonDrawTemplate
		{
			get
			{
				try
				{
					XmlNode tempNode = null;
					if (Node != null) 
					{
						tempNode = Node.SelectSingleNode("ButtonDrawTemplate");
					}
					if (tempNode == null) 
					{
						if (mButtonDrawTemplate == null) 
						{
							mButtonDrawTemplate = new ButtonDrawTemplate();
							mButtonDrawTemplate.Parent = this;
							mButtonDrawTemplate.ParentPropertyName = "ButtonDrawTemplate";
						}
						return mButtonDrawTemplate;
					}
					else
					{
						if (mButtonDrawTemplate != null) 
						{
							return (ButtonDrawTemplate)SIDLBrowser.Instance.CreateObject(tempNode, mButtonDrawTemplate);
						}
						else
						{
							return (ButtonDrawTemplate)SIDLBrowser.Instance.CreateObject(tempNode, typeof(ButtonDrawTemplate));
						}
					}
				}
				catch (Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting ButtonDrawTemplate",error));
					// An error gives null here, unlike a merely absent element, which gives the
					// non-null cached default.
					return null;
				}
			}
			// Null removes an existing element with action Remove, and does nothing to the
			// document if there is none. A non-null value puts value.Node in place of the old
			// element (Change) or appends it (Insert). value.Node must belong to the same
			// XmlDocument as Node, because XmlNode.ReplaceChild and AppendChild reject nodes from
			// another document.
			set
			{
				XmlNodeChangedAction nodeAction = XmlNodeChangedAction.Change;
				XmlNode tempNode = null;
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);				
				}
				tempNode = Node.SelectSingleNode("ButtonDrawTemplate");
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
					// Reading ButtonDrawTemplate here runs the getter after the document change,
					// so it already finds value.Node in place. SetObject then receives that result
					// along with the assigned value.
					SIDLBrowser.Instance.SetObject(ButtonDrawTemplate,value);
				}
				// tempNode is the element that was removed or replaced, or null after an Insert.
				OnNodeValueChanged(tempNode, typeof(ButtonDrawTemplate), nodeAction);
			}
		}

		/// <summary>
		/// Uses the same string pattern as Text: null or "" deletes the SoundPressed element, and a
		/// missing element reads as "".
		/// </summary>
		public string SoundPressed
		{
			get
			{
				try
				{
					XmlNode tempNode = null;
					if (Node != null) 
					{
						tempNode = Node.SelectSingleNode("SoundPressed");
					}
					if ((tempNode == null) || (tempNode.InnerText == string.Empty)) 
					{
						return "";
					}
					else 
					{
						return Convert.ToString(tempNode.InnerText);
					}
				}
				catch (Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting SoundPressed",error));
					return "";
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
				tempNode = Node.SelectSingleNode("SoundPressed");
				if (tempNode == null)
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("SoundPressed");
					Node.AppendChild(newNode);
				}
				if ((value == null) || (value == string.Empty))
				{
					Node.RemoveChild(Node.SelectSingleNode("SoundPressed"));
				}
				else
				{
					Node.SelectSingleNode("SoundPressed").InnerText = value.ToString();
				}
				OnNodeValueChanged(tempNode, typeof(string), nodeAction);
			}
		}

		/// <summary>
		/// Uses the same string pattern: an empty value removes SoundUp instead of storing empty
		/// text.
		/// </summary>
		public string SoundUp
		{
			get
			{
				try
				{
					XmlNode tempNode = null;
					if (Node != null) 
					{
						tempNode = Node.SelectSingleNode("SoundUp");
					}
					if ((tempNode == null) || (tempNode.InnerText == string.Empty)) 
					{
						return "";
					}
					else 
					{
						return Convert.ToString(tempNode.InnerText);
					}
				}
				catch (Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting SoundUp",error));
					return "";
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
				tempNode = Node.SelectSingleNode("SoundUp");
				if (tempNode == null)
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("SoundUp");
					Node.AppendChild(newNode);
				}
				if ((value == null) || (value == string.Empty))
				{
					Node.RemoveChild(Node.SelectSingleNode("SoundUp"));
				}
				else
				{
					Node.SelectSingleNode("SoundUp").InnerText = value.ToString();
				}
				OnNodeValueChanged(tempNode, typeof(string), nodeAction);
			}
		}

		/// <summary>
		/// Uses the same string pattern: an empty value removes SoundFlyby instead of storing empty
		/// text.
		/// </summary>
		public string SoundFlyby
		{
			get
			{
				try
				{
					XmlNode tempNode = null;
					if (Node != null) 
					{
						tempNode = Node.SelectSingleNode("SoundFlyby");
					}
					if ((tempNode == null) || (tempNode.InnerText == string.Empty)) 
					{
						return "";
					}
					else 
					{
						return Convert.ToString(tempNode.InnerText);
					}
				}
				catch (Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting SoundFlyby",error));
					return "";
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
				tempNode = Node.SelectSingleNode("SoundFlyby");
				if (tempNode == null)
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("SoundFlyby");
					Node.AppendChild(newNode);
				}
				if ((value == null) || (value == string.Empty))
				{
					Node.RemoveChild(Node.SelectSingleNode("SoundFlyby"));
				}
				else
				{
					Node.SelectSingleNode("SoundFlyby").InnerText = value.ToString();
				}
				OnNodeValueChanged(tempNode, typeof(string), nodeAction);
			}
		}

		/// <summary>
		/// The Category attribute groups this property under Layout in a property grid. It follows
		/// the ButtonDrawTemplate pattern: a cached default Point while no DecalOffset element
		/// exists, and otherwise one built by CreateObject from the element.
		/// </summary>
		[Category("Layout")]
		public Point DecalOffset
		{
			get
			{
				try
				{
					XmlNode tempNode = null;
					if (Node != null) 
					{
						tempNode = Node.SelectSingleNode("DecalOffset");
					}
					if (tempNode == null) 
					{
						if (mDecalOffset == null) 
						{
							mDecalOffset = new Point();
							mDecalOffset.Parent = this;
							mDecalOffset.ParentPropertyName = "DecalOffset";
						}
						return mDecalOffset;
					}
					else 
					{
						if (mDecalOffset != null) 
						{
							return (Point)SIDLBrowser.Instance.CreateObject(tempNode, mDecalOffset);
						}
						else 
						{
							return (Point)SIDLBrowser.Instance.CreateObject(tempNode, typeof(Point));
						}
					}
				}
				catch (Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting DecalOffset",error));
					return null;
				}
			}
			// Null deletes the element. Otherwise value.Node replaces the old element or is
			// appended. The cached mDecalOffset is not changed by this setter.
			set
			{
				XmlNodeChangedAction nodeAction = XmlNodeChangedAction.Change;
				XmlNode tempNode = null;
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);				
				}
				tempNode = Node.SelectSingleNode("DecalOffset");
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
					SIDLBrowser.Instance.SetObject(DecalOffset,value);
				}
				OnNodeValueChanged(tempNode, typeof(Point), nodeAction);
			}
		}
		/// <summary>
		/// Works like DecalOffset: a cached default Size while no DecalSize element exists, and
		/// otherwise one built from the element by CreateObject.
		/// </summary>
		[Category("Layout")]
		public Size DecalSize
		{
			get
			{
				try
				{
					XmlNode tempNode = null;
					if (Node != null) 
					{
						tempNode = Node.SelectSingleNode("DecalSize");
					}
					if (tempNode == null) 
					{
						if (mDecalSize == null) 
						{
							mDecalSize = new Size();
							mDecalSize.Parent = this;
							mDecalSize.ParentPropertyName = "DecalSize";
						}
						return mDecalSize;
					}
					else 
					{
						if (mDecalSize != null) 
						{
							return (Size)SIDLBrowser.Instance.CreateObject(tempNode, mDecalSize);
						}
						else 
						{
							return (Size)SIDLBrowser.Instance.CreateObject(tempNode, typeof(Size));
						}
					}
				}
				catch (Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting DecalSize",error));
					return null;
				}
			}
			// Null removes DecalSize (Remove). A value's Node replaces the old element (Change) or
			// is appended (Insert), and the getter then re-reads it for SetObject.
			set
			{
				XmlNodeChangedAction nodeAction = XmlNodeChangedAction.Change;
				XmlNode tempNode = null;
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);				
				}
				tempNode = Node.SelectSingleNode("DecalSize");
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
					SIDLBrowser.Instance.SetObject(DecalSize,value);
				}
				OnNodeValueChanged(tempNode, typeof(Size), nodeAction);
			}
		}
	}
}
