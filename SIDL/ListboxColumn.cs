/*
 * Describes one list box column as properties over child elements of its XML node: a header frame
 * template held by reference, heading text, width, sortability and a data type string. Getters
 * read the matching child element and fall back to the empty string, 0, false or null when the
 * node or element is absent or empty. They report any exception through
 * SIDLBrowser.Instance.OnSIDLErrorRaisedHandler and return the same fallback. Setters create the
 * column's own node under its parent on the first write through CreateOnParent, then update the
 * child element and call OnNodeValueChanged. Unlike the screen pieces, this class derives from
 * SIDL.Class.
 */
using System;

namespace SIDL
{
	#region class ListboxColumn
	[global::System.ComponentModel.TypeConverterAttribute( typeof(SIDL.ReferenceConverter))]
	public class ListboxColumn : SIDL.Class
	{
		#region Constructor
		public ListboxColumn()
		{
		}
		#endregion

		#region CreateOnParent
		/// <summary>
		/// Appends a new element named elementName to the parent's node and makes it this column's
		/// Node. Parent and its Node must be set first.
		/// </summary>
		public void CreateOnParent(string elementName)
		{
			this.Node = this.Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
		}
		#endregion

		#region Header Property
    	/// <summary>
    	/// Holds the item key of a FrameTemplate. Each read resolves the key through
    	/// SIDLBrowser.Instance.FindNodeByItem and CreateObject instead of caching the result.
    	/// </summary>
    	public SIDL.FrameTemplate Header
		{
			get
			{
				try
				{
					global::System.Xml.XmlNode xmlNode = null;
					if (Node != null)
					{
						xmlNode = Node.SelectSingleNode("Header");
					}

					// Exactly one text child is required. Anything else, including an empty Header
					// element, reads as no header.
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
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Header", error));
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

				oldNode = Node.SelectSingleNode("Header");
				// Null removes an existing Header element and raises a Remove notification. With
				// no element present, the setter returns without notifying.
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
					// Overwrites the key in place, so the element keeps its position among its
					// siblings.
					oldNode.InnerText = value.item;
				}
				else
				{
					global::System.Xml.XmlNode newElement = Node.OwnerDocument.CreateElement("Header");
					Node.AppendChild(newElement);

					// Set the value
					Node.SelectSingleNode("Header").InnerText = value.item;
				}

				OnNodeValueChanged(oldNode, typeof(SIDL.FrameTemplate), action); 
			}
		}
		#endregion
		#region Heading Property
    	/// <summary>
    	/// Stored as plain text with no lookup. A missing or empty Heading reads as the empty
    	/// string.
    	/// </summary>
    	public string Heading
		{
			get
			{
				try
				{
					global::System.Xml.XmlNode xmlNode = null;
					if (Node != null)
					{
						xmlNode = Node.SelectSingleNode("Heading");
					}

					if (xmlNode == null || xmlNode.InnerText == string.Empty)
					{
						return "";
					}
					return Convert.ToString(xmlNode.InnerText);
				}
				catch (global::System.Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Heading", error));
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

				oldNode = Node.SelectSingleNode("Heading");
				if (oldNode == null)
				{
					global::System.Xml.XmlNode newElement = Node.OwnerDocument.CreateElement("Heading");
					Node.AppendChild(newElement);
				}

				// Set the value 
				if (value == null || value == string.Empty)
				{
					// Null or empty input ends with no Heading element: it is appended above when
					// absent and then removed here.
					Node.RemoveChild(Node.SelectSingleNode("Heading"));
				}
				else
				{
					Node.SelectSingleNode("Heading").InnerText = value.ToString();
				} 

				OnNodeValueChanged(oldNode, typeof(string), action);
			}
		}
		#endregion
		#region Width Property
    	/// <summary>
    	/// Stored as decimal text from int.ToString; for example, 120 is written as 120 and read
    	/// back by Convert.ToInt32. Missing or empty text reads 0. Non-numeric text or a number
    	/// outside the Int32 range makes Convert.ToInt32 throw; the error is reported and the
    	/// getter also returns 0.
    	/// </summary>
    	public int Width
		{
			get
			{
				try
				{
					global::System.Xml.XmlNode xmlNode = null;
					if (Node != null)
					{
						xmlNode = Node.SelectSingleNode("Width");
					}

					if (xmlNode == null || xmlNode.InnerText == string.Empty)
					{
						return 0;
					}
					return Convert.ToInt32(xmlNode.InnerText);
				}
				catch (global::System.Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Width", error));
					return 0;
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

				oldNode = Node.SelectSingleNode("Width");
				if (oldNode == null)
				{
					global::System.Xml.XmlNode newElement = Node.OwnerDocument.CreateElement("Width");
					Node.AppendChild(newElement);
				}


				// Set the value
				Node.SelectSingleNode("Width").InnerText = value.ToString();

				OnNodeValueChanged(oldNode, typeof(int), action);
			}
		}
		#endregion
		#region Sortable Property
    	/// <summary>
    	/// Defaults to false when the element is absent, empty or not parsable as a boolean.
    	/// </summary>
    	public bool Sortable
		{
			get
			{
				try
				{
					global::System.Xml.XmlNode xmlNode = null;
					if (Node != null)
					{
						xmlNode = Node.SelectSingleNode("Sortable");
					}

					if (xmlNode == null || xmlNode.InnerText == string.Empty)
					{
						return false;
					}
					return Convert.ToBoolean(xmlNode.InnerText);
				}
				catch (global::System.Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Sortable", error));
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

				oldNode = Node.SelectSingleNode("Sortable");
				if (oldNode == null)
				{
					global::System.Xml.XmlNode newElement = Node.OwnerDocument.CreateElement("Sortable");
					Node.AppendChild(newElement);
				}


				// Set the value
				Node.SelectSingleNode("Sortable").InnerText = value.ToString();

				OnNodeValueChanged(oldNode, typeof(bool), action);
			}
		}
		#endregion
		#region DataType Property
    	/// <summary>
    	/// Free text with no validation here. Null or empty removes the DataType element, and the
    	/// getter then returns the empty string.
    	/// </summary>
    	public string DataType
		{
			get
			{
				try
				{
					global::System.Xml.XmlNode xmlNode = null;
					if (Node != null)
					{
						xmlNode = Node.SelectSingleNode("DataType");
					}

					if (xmlNode == null || xmlNode.InnerText == string.Empty)
					{
						return "";
					}
					return Convert.ToString(xmlNode.InnerText);
				}
				catch (global::System.Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting DataType", error));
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

				oldNode = Node.SelectSingleNode("DataType");
				if (oldNode == null)
				{
					global::System.Xml.XmlNode newElement = Node.OwnerDocument.CreateElement("DataType");
					Node.AppendChild(newElement);
				}

				// Set the value 
				if (value == null || value == string.Empty)
				{
					Node.RemoveChild(Node.SelectSingleNode("DataType"));
				}
				else
				{
					Node.SelectSingleNode("DataType").InnerText = value.ToString();
				} 

				// oldNode is the element found before the write, or null if it was created in this
				// call. The action is Change even when the element was removed.
				OnNodeValueChanged(oldNode, typeof(string), action);
			}
		}
		#endregion
	}
	#endregion
}
