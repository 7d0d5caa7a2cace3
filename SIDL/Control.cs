/*
 * Exposes a screen control's appearance flags and its tooltip and draw-template references as
 * properties backed by child elements of the control's XML node. Each getter looks up its child
 * element and converts the text. A missing or empty element gives a default. Any exception is
 * caught, reported through SIDLBrowser.Instance.OnSIDLErrorRaisedHandler and answered with that
 * same default. Each setter first makes sure the control has a node, creating one under the parent
 * through CreateOnParent with ParentPropertyName, then writes or removes the child element and
 * finishes with OnNodeValueChanged. DrawTemplate stores only the referenced template's item key
 * and resolves it back to an object on every read.
 */
using System;

namespace SIDL
{
	#region class Control
	/// <summary>
	/// Property grids and other TypeDescriptor users convert instances of this class through
	/// SIDL.ReferenceConverter.
	/// </summary>
	[global::System.ComponentModel.TypeConverterAttribute( typeof(SIDL.ReferenceConverter))]
	public class Control : SIDL.ScreenPiece
	{
		#region Constructor
		public Control()
		{
		}
		#endregion

		#region CreateOnParent
		/// <summary>
		/// Creates an element named elementName, appends it to the parent's node and adopts it as
		/// this control's Node. Parent and Parent.Node must already be set, or the call throws.
		/// Calling it while Node is already set appends a second element and points Node at the new
		/// one.
		/// </summary>
		public void CreateOnParent(string elementName)
		{
			this.Node = this.Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
		}
		#endregion

		#region Style_VScroll Property
		/// <summary>
		/// Stored as the text True or False, as written by bool.ToString. Convert.ToBoolean parses
		/// it without regard to case, so a hand-written true also reads back. A missing node, a
		/// missing element or empty text gives false.
		/// </summary>
		[global::System.ComponentModel.CategoryAttribute("Appearance")]
    	public bool Style_VScroll
		{
			get
			{
				try
				{
					global::System.Xml.XmlNode xmlNode = null;
					if (Node != null)
					{
						xmlNode = Node.SelectSingleNode("Style_VScroll");
					}

					// Empty text counts as unset and returns the default before reaching
					// Convert.ToBoolean, which would throw FormatException on an empty string.
					if (xmlNode == null || xmlNode.InnerText == string.Empty)
					{
						return Convert.ToBoolean(false);
					}
					return Convert.ToBoolean(xmlNode.InnerText);
				}
				catch (global::System.Exception error)
				{
					// Text such as yes or 1 makes Convert.ToBoolean throw FormatException. The
					// error is reported to the browser and the getter still returns false, so the
					// caller never sees the exception.
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Style_VScroll", error));
					return Convert.ToBoolean(false);
				}
			}
			set
			{
				global::System.Xml.XmlNodeChangedAction action = global::System.Xml.XmlNodeChangedAction.Change;
				global::System.Xml.XmlNode oldNode = null;
				// Setting a value on a control that has no node yet creates its element under the
				// parent, named by ParentPropertyName. No catch wraps the setter, so a missing
				// Parent surfaces to the caller.
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);
				}

				// oldNode is captured before the element is created, so it stays null on the first
				// write and the change notification then receives null.
				oldNode = Node.SelectSingleNode("Style_VScroll");
				if (oldNode == null)
				{
					global::System.Xml.XmlNode newElement = Node.OwnerDocument.CreateElement("Style_VScroll");
					Node.AppendChild(newElement);
				}


				// Set the value
				Node.SelectSingleNode("Style_VScroll").InnerText = value.ToString();

				// The action is Change here even when the element was only just added.
				OnNodeValueChanged(oldNode, typeof(bool), action);
			}
		}
		#endregion
		#region Style_HScroll Property
		/// <summary>
		/// Same storage and defaults as Style_VScroll, under the element Style_HScroll: missing or
		/// empty text reads false, and unparsable text is reported and reads false.
		/// </summary>
		[global::System.ComponentModel.CategoryAttribute("Appearance")]
    	public bool Style_HScroll
		{
			get
			{
				try
				{
					global::System.Xml.XmlNode xmlNode = null;
					if (Node != null)
					{
						xmlNode = Node.SelectSingleNode("Style_HScroll");
					}

					if (xmlNode == null || xmlNode.InnerText == string.Empty)
					{
						return Convert.ToBoolean(false);
					}
					return Convert.ToBoolean(xmlNode.InnerText);
				}
				catch (global::System.Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Style_HScroll", error));
					return Convert.ToBoolean(false);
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

				oldNode = Node.SelectSingleNode("Style_HScroll");
				if (oldNode == null)
				{
					global::System.Xml.XmlNode newElement = Node.OwnerDocument.CreateElement("Style_HScroll");
					Node.AppendChild(newElement);
				}


				// Set the value
				Node.SelectSingleNode("Style_HScroll").InnerText = value.ToString();

				OnNodeValueChanged(oldNode, typeof(bool), action);
			}
		}
		#endregion
		#region Style_Transparent Property
		/// <summary>
		/// Kept in its own Style_Transparent element with the same True or False text and the same
		/// false fallback on missing, empty or unparsable text.
		/// </summary>
		[global::System.ComponentModel.CategoryAttribute("Appearance")]
    	public bool Style_Transparent
		{
			get
			{
				try
				{
					global::System.Xml.XmlNode xmlNode = null;
					if (Node != null)
					{
						xmlNode = Node.SelectSingleNode("Style_Transparent");
					}

					if (xmlNode == null || xmlNode.InnerText == string.Empty)
					{
						return Convert.ToBoolean(false);
					}
					return Convert.ToBoolean(xmlNode.InnerText);
				}
				catch (global::System.Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Style_Transparent", error));
					return Convert.ToBoolean(false);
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

				oldNode = Node.SelectSingleNode("Style_Transparent");
				if (oldNode == null)
				{
					global::System.Xml.XmlNode newElement = Node.OwnerDocument.CreateElement("Style_Transparent");
					Node.AppendChild(newElement);
				}


				// Set the value
				Node.SelectSingleNode("Style_Transparent").InnerText = value.ToString();

				OnNodeValueChanged(oldNode, typeof(bool), action);
			}
		}
		#endregion
		#region Style_Border Property
		[global::System.ComponentModel.CategoryAttribute("Appearance")]
    	public bool Style_Border
		{
			get
			{
				try
				{
					global::System.Xml.XmlNode xmlNode = null;
					if (Node != null)
					{
						xmlNode = Node.SelectSingleNode("Style_Border");
					}

					if (xmlNode == null || xmlNode.InnerText == string.Empty)
					{
						// Returns the literal false where the sibling flags use
						// Convert.ToBoolean(false); the result is identical.
						return false;
					}
					return Convert.ToBoolean(xmlNode.InnerText);
				}
				catch (global::System.Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Style_Border", error));
					return false;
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

				oldNode = Node.SelectSingleNode("Style_Border");
				if (oldNode == null)
				{
					global::System.Xml.XmlNode newElement = Node.OwnerDocument.CreateElement("Style_Border");
					Node.AppendChild(newElement);
				}


				// Set the value
				Node.SelectSingleNode("Style_Border").InnerText = value.ToString();

				OnNodeValueChanged(oldNode, typeof(bool), action);
			}
		}
		#endregion
		#region TooltipReference Property
    	/// <summary>
    	/// Plain text that is not resolved through the browser. Null and empty are treated alike,
    	/// and both read back as the empty string.
    	/// </summary>
    	public string TooltipReference
		{
			get
			{
				try
				{
					global::System.Xml.XmlNode xmlNode = null;
					if (Node != null)
					{
						xmlNode = Node.SelectSingleNode("TooltipReference");
					}

					if (xmlNode == null || xmlNode.InnerText == string.Empty)
					{
						return "";
					}
					return Convert.ToString(xmlNode.InnerText);
				}
				catch (global::System.Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting TooltipReference", error));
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

				oldNode = Node.SelectSingleNode("TooltipReference");
				if (oldNode == null)
				{
					global::System.Xml.XmlNode newElement = Node.OwnerDocument.CreateElement("TooltipReference");
					Node.AppendChild(newElement);
				}

				// Set the value 
				if (value == null || value == string.Empty)
				{
					// For null or empty input the element is created above if absent and then
					// removed here, so the control ends with no TooltipReference child. The
					// notification still reports Change with the earlier element, or null.
					Node.RemoveChild(Node.SelectSingleNode("TooltipReference"));
				}
				else
				{
					Node.SelectSingleNode("TooltipReference").InnerText = value.ToString();
				} 

				OnNodeValueChanged(oldNode, typeof(string), action);
			}
		}
		#endregion
		#region DrawTemplate Property
    	/// <summary>
    	/// Reference property: the DrawTemplate element holds only the item key of a
    	/// WindowDrawTemplate. Every get looks that key up again through
    	/// SIDLBrowser.Instance.FindNodeByItem and builds the object with CreateObject; nothing is
    	/// cached.
    	/// </summary>
    	public SIDL.WindowDrawTemplate DrawTemplate
		{
			get
			{
				try
				{
					global::System.Xml.XmlNode xmlNode = null;
					if (Node != null)
					{
						xmlNode = Node.SelectSingleNode("DrawTemplate");
					}

					// Only an element whose sole child is a text node counts as a reference. An
					// empty element, nested elements or mixed content fall through to null. For
					// example, a single text child abc is looked up as item abc.
					if (xmlNode != null && xmlNode.HasChildNodes && xmlNode.ChildNodes.Count == 1 && xmlNode.ChildNodes[0].NodeType == global::System.Xml.XmlNodeType.Text)
					{
						xmlNode = SIDLBrowser.Instance.FindNodeByItem(xmlNode.InnerText);

						// A key with no matching item yields null rather than an error.
						if (xmlNode == null)
						{
							return null;
						}
						else
						{
							return (SIDL.WindowDrawTemplate)SIDLBrowser.Instance.CreateObject(xmlNode, typeof(SIDL.WindowDrawTemplate));
						}
					}

					return null;
				}
				catch (global::System.Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting DrawTemplate", error));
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

				oldNode = Node.SelectSingleNode("DrawTemplate");
				// Null clears the reference: an existing element is removed and a Remove
				// notification is raised. If there was no element, nothing changes and no
				// notification fires.
				if (value == null)
				{
					// Remove the value if it exists
					if (oldNode != null)
					{
						Node.RemoveChild(oldNode);
						OnNodeValueChanged(oldNode, typeof(SIDL.WindowDrawTemplate), global::System.Xml.XmlNodeChangedAction.Remove);
					}

					return;
				}

				if (oldNode != null)
				{
					// Only value.item is written, as text. The template's own element stays where
					// it is.
					oldNode.InnerText = value.item;
				}
				else
				{
					global::System.Xml.XmlNode newElement = Node.OwnerDocument.CreateElement("DrawTemplate");
					Node.AppendChild(newElement);

					// Set the value
					Node.SelectSingleNode("DrawTemplate").InnerText = value.item;
				}

				// Passes the element that existed before, or null when it was created in this
				// call, with action Change in both cases.
				OnNodeValueChanged(oldNode, typeof(SIDL.WindowDrawTemplate), action); 
			}
		}
		#endregion
	}
	#endregion
}
