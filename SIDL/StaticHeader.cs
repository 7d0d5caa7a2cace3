/*
 * Extends a static screen piece with a frame template reference, a text reference and a text
 * colour, all stored under this header's XML node. FrameTemplate keeps only the template's item
 * key and resolves it through SIDLBrowser.Instance on each read, while TextReference is plain
 * text. TextColor differs: the colour is an RGB object whose own node is placed under this header.
 * While no TextColor element exists, the getter hands out a cached RGB in mTextColor that is
 * linked back to this header. The setter moves the given RGB's node into place first and only then
 * reads the property back and passes it to SIDLBrowser.Instance.SetObject.
 */
using System;
using System.Xml;

namespace SIDL
{
	#region class StaticHeader
	[global::System.ComponentModel.TypeConverterAttribute( typeof(SIDL.ReferenceConverter))]
	public class StaticHeader : SIDL.StaticScreenPiece
	{
		#region Constructor
		public StaticHeader()
		{
		}
		#endregion

        /// <summary>
        /// Cached RGB that the getter returns while the TextColor element is absent, and passes to
        /// CreateObject once the element exists. The getter creates it on first use.
        /// </summary>
        private RGB mTextColor;

		#region CreateOnParent
		public void CreateOnParent(string elementName)
		{
			this.Node = this.Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
		}
		#endregion

		#region FrameTemplate Property
		[global::System.ComponentModel.CategoryAttribute("Templates")]
    	public SIDL.FrameTemplate FrameTemplate
		{
			get
			{
				try
				{
					global::System.Xml.XmlNode xmlNode = null;
					if (Node != null)
					{
						xmlNode = Node.SelectSingleNode("FrameTemplate");
					}

					// Exactly one text child is read as an item key; any other content means no
					// template.
					if (xmlNode != null && xmlNode.HasChildNodes && xmlNode.ChildNodes.Count == 1 && xmlNode.ChildNodes[0].NodeType == global::System.Xml.XmlNodeType.Text)
					{
						xmlNode = SIDLBrowser.Instance.FindNodeByItem(xmlNode.InnerText);

						if (xmlNode == null)
						{
							return null;
						}
						else
						{
							return (SIDL.FrameTemplate)SIDLBrowser.Instance.CreateObject(xmlNode, typeof(SIDL.FrameTemplate));
						}
					}

					return null;
				}
				catch (global::System.Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting FrameTemplate", error));
					return null;
				}
			}
			set
			{
				global::System.Xml.XmlNodeChangedAction action = global::System.Xml.XmlNodeChangedAction.Change;
				global::System.Xml.XmlNode oldNode = null;
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);
				}

				oldNode = Node.SelectSingleNode("FrameTemplate");
				if (value == null)
				{
					// Remove the value if it exists
					if (oldNode != null)
					{
						Node.RemoveChild(oldNode);
						OnNodeValueChanged(oldNode, typeof(SIDL.FrameTemplate), global::System.Xml.XmlNodeChangedAction.Remove);
					}

					return;
				}

				if (oldNode != null)
				{
					oldNode.InnerText = value.item;
				}
				else
				{
					global::System.Xml.XmlNode newElement = Node.OwnerDocument.CreateElement("FrameTemplate");
					Node.AppendChild(newElement);

					// Set the value
					Node.SelectSingleNode("FrameTemplate").InnerText = value.item;
				}

				OnNodeValueChanged(oldNode, typeof(SIDL.FrameTemplate), action); 
			}
		}
		#endregion
		#region TextReference Property
    	public string TextReference
		{
			get
			{
				try
				{
					global::System.Xml.XmlNode xmlNode = null;
					if (Node != null)
					{
						xmlNode = Node.SelectSingleNode("TextReference");
					}

					if (xmlNode == null || xmlNode.InnerText == string.Empty)
					{
						return "";
					}
					return Convert.ToString(xmlNode.InnerText);
				}
				catch (global::System.Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting TextReference", error));
					return "";
				}
			}
			set
			{
				global::System.Xml.XmlNodeChangedAction action = global::System.Xml.XmlNodeChangedAction.Change;
				global::System.Xml.XmlNode oldNode = null;
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);
				}

				oldNode = Node.SelectSingleNode("TextReference");
				if (oldNode == null)
				{
					global::System.Xml.XmlNode newElement = Node.OwnerDocument.CreateElement("TextReference");
					Node.AppendChild(newElement);
				}

				// Set the value 
				if (value == null || value == string.Empty)
				{
					// Null or empty clears TextReference: the element, appended above if it was
					// missing, is removed again.
					Node.RemoveChild(Node.SelectSingleNode("TextReference"));
				}
				else
				{
					Node.SelectSingleNode("TextReference").InnerText = value.ToString();
				} 

				OnNodeValueChanged(oldNode, typeof(string), action);
			}
		}
		#endregion
		#region TextColor Property
		[global::System.ComponentModel.CategoryAttribute("Appearance")]
    	public RGB TextColor
		{
			get
			{
				try
				{
					global::System.Xml.XmlNode xmlNode = null;
					if (Node != null)
					{
						xmlNode = Node.SelectSingleNode("TextColor");
					}

					// With no TextColor element, the getter returns the cached RGB instead of
					// null. On first use it creates that RGB with this header as Parent and
					// TextColor as ParentPropertyName.
					if (xmlNode == null)
					{
						if (this.mTextColor == null)
						{
							this.mTextColor = new RGB();
							this.mTextColor.Parent = this;
							this.mTextColor.ParentPropertyName = "TextColor";
						}

						return this.mTextColor;
					}

					if (this.mTextColor != null)
					{
						// Once the element exists, the cached instance is passed to CreateObject
						// instead of a type.
						return (RGB) SIDLBrowser.Instance.CreateObject(xmlNode, this.mTextColor);
					}

					return (RGB) SIDLBrowser.Instance.CreateObject(xmlNode, typeof(RGB));
					}
				catch (global::System.Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting TextColor", error));
					// The error path returns null, unlike the missing-element path, which returns
					// the cached RGB.
					return null;
				}
			}
			set
			{
				global::System.Xml.XmlNodeChangedAction action = global::System.Xml.XmlNodeChangedAction.Change;
				global::System.Xml.XmlNode oldNode = null;
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);
				}

				oldNode = Node.SelectSingleNode("TextColor");
				// The action is set by three outcomes: Remove when null clears an existing
				// element, Change when the element is replaced, and Insert when the colour is
				// appended for the first time. Null with no element leaves the action at Change.
				if (value == null)
				{
					// Remove the value if it exists
					if (oldNode != null)
					{
						Node.RemoveChild(oldNode);
						action = global::System.Xml.XmlNodeChangedAction.Remove;
					}
				}
				else if (oldNode != null) // Set the value
				{
					// value.Node itself takes the old element's place, so it must belong to the
					// same XmlDocument as this header, or XmlNode.ReplaceChild throws. If that
					// node already sits elsewhere in the tree, it is moved here. AppendChild below
					// has the same document requirement.
					Node.ReplaceChild(value.Node, oldNode);
					action = global::System.Xml.XmlNodeChangedAction.Change;
				}
				else // Set new value
				{
					Node.AppendChild(value.Node);
					action = global::System.Xml.XmlNodeChangedAction.Insert;
				}

				if (value != null)
				{
					// Runs after the node swap, so this.TextColor finds the newly placed element
					// and returns the object built over it. That object is then passed to
					// SetObject together with value.
					SIDLBrowser.Instance.SetObject(this.TextColor, value);
				}

				// oldNode is the element that was replaced or removed, or null on the first
				// insert.
				OnNodeValueChanged(oldNode, typeof(SIDL.RGB), action);
			}
		}
		#endregion
	}
	#endregion
}
