/*
 * Defines three Control types, Page, TabBox and Screen, whose properties read and write child
 * elements of the object's XML node, Node, instead of fields. Getters find a child element by
 * name, turn its text or subtree into a value, and on any exception report through
 * SIDLBrowser.Instance.OnSIDLErrorRaisedHandler and return a default. Most single-value setters
 * first give an object without a Node its own element under Parent, named by ParentPropertyName,
 * then add, replace or remove the child element and call OnNodeValueChanged. Reference properties
 * store an item key as element text and resolve it with FindNodeByItem and CreateObject, RGB
 * properties embed the value's own node, and array properties keep one repeated element per entry.
 */
using SIDL;
using System;
using System.Xml;

namespace SIDL
{
	//Xml Class
	[System.ComponentModel.TypeConverter(typeof(ReferenceConverter))]
	public class Page : Control
	{
		//Member Variables
		RGB mTabTextColor;
		/// <summary>
		/// Cached RGB objects returned while the matching child element is absent, so repeated
		/// reads of an unset color give the same instance instead of a new one each time.
		/// </summary>
		RGB mTabTextActiveColor;

		//Constructor
		public Page()
		{
		}

		//Methods
		public void CreateOnParent(string elementName)
		{
			// Appends a new empty element named elementName under the parent's node and makes it
			// this object's Node. Parent and Parent.Node must already be set, and each call
			// appends another element, so setters call it only while Node is null.
			this.Node = this.Parent.Node.AppendChild(this.Parent.Node.OwnerDocument.CreateElement(elementName));
		}
		//Properties

		public string TabText
		{
			get
			{
				// A missing element and one with empty text both read as "", so an unset value and
				// a cleared one look the same to callers.
				try
				{
					XmlNode node = null;
					if (Node != null)
						node = Node.SelectSingleNode("TabText");
					if (node != null && node.InnerText != string.Empty)
					{
						return Convert.ToString(node.InnerText);
					}
					else
						return "";
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting TabText",  e));
					return "";
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;
				// A setter can run before the object has any XML, so its own element is created on
				// the parent first, named by ParentPropertyName.
				if(Node == null)
					CreateOnParent(ParentPropertyName);
				node = Node.SelectSingleNode("TabText");
				// Making sure the element exists before branching lets the removal below always
				// find a child to remove.
				if(node == null)
				{
					XmlNode enode = Node.OwnerDocument.CreateElement("TabText");
					Node.AppendChild(enode);
				}
				// Null or empty text removes the element instead of storing an empty one, which
				// reads back as "" through the getter.
				if (value == null || value == string.Empty)
				{
					Node.RemoveChild(Node.SelectSingleNode("TabText"));
				}
				else
					Node.SelectSingleNode("TabText").InnerText = value.ToString();
				// node holds the lookup made before the element was created, so it is null on a
				// first write, and action stays Change on every path.
				OnNodeValueChanged(node, typeof(string), action);
			}
		}

		public RGB TabTextColor
		{
			get
			{
				try
				{
					XmlNode node = null;
					if (Node!=null)
						node = Node.SelectSingleNode("TabTextColor");
					// With no TabTextColor element, a detached RGB is built once and cached; it
					// records this object as Parent and "TabTextColor" as ParentPropertyName so
					// that it carries the link and element name it needs later.
					if(node == null)
					{
						if(mTabTextColor == null)
						{
							mTabTextColor = new RGB();
							mTabTextColor.Parent = this;
							mTabTextColor.ParentPropertyName = "TabTextColor";
						}
						return mTabTextColor;
					}
					else
					{
						// When the element exists, CreateObject is handed the cached instance if
						// one was ever built, and otherwise only the type to build from the node.
						if(mTabTextColor != null)
							return (RGB)SIDLBrowser.Instance.CreateObject(node, mTabTextColor);
						else
							return (RGB)SIDLBrowser.Instance.CreateObject(node, typeof(RGB));
					}
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting TabTextColor",  e));
					return null;
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;
				if(Node == null)
					CreateOnParent(ParentPropertyName);
				node = Node.SelectSingleNode("TabTextColor");
				// Three cases: null removes an existing element (Remove), a value with an existing
				// element swaps in value.Node (Change), and otherwise value.Node is appended
				// (Insert). XmlNode.AppendChild and ReplaceChild throw if value.Node belongs to
				// another XmlDocument.
				if (value == null)
				{
					if(node != null)
					{
						Node.RemoveChild(node);
						action = XmlNodeChangedAction.Remove;
					}
				}
				else if(node != null)
				{
					Node.ReplaceChild(value.Node, node);
					action = XmlNodeChangedAction.Change;
				}
				else
				{
					Node.AppendChild(value.Node);
					action = XmlNodeChangedAction.Insert;
				}
				// Reading this.TabTextColor here happens after value.Node is in the tree, so the
				// getter resolves through the element that now holds the new value.
				if(value != null)
					SIDLBrowser.Instance.SetObject(this.TabTextColor, value);
				// node is the element that was there before, so it is null for an Insert.
				OnNodeValueChanged(node, typeof(RGB), action);
			}
		}

		/// <summary>
		/// Same three-case pattern as TabTextColor, with its own cache field and element name.
		/// </summary>
		public RGB TabTextActiveColor
		{
			get
			{
				try
				{
					XmlNode node = null;
					if (Node!=null)
						node = Node.SelectSingleNode("TabTextActiveColor");
					if(node == null)
					{
						if(mTabTextActiveColor == null)
						{
							mTabTextActiveColor = new RGB();
							mTabTextActiveColor.Parent = this;
							mTabTextActiveColor.ParentPropertyName = "TabTextActiveColor";
						}
						return mTabTextActiveColor;
					}
					else
					{
						if(mTabTextActiveColor != null)
							return (RGB)SIDLBrowser.Instance.CreateObject(node, mTabTextActiveColor);
						else
							return (RGB)SIDLBrowser.Instance.CreateObject(node, typeof(RGB));
					}
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting TabTextActiveColor",  e));
					return null;
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;
				if(Node == null)
					CreateOnParent(ParentPropertyName);
				node = Node.SelectSingleNode("TabTextActiveColor");
				if (value == null)
				{
					if(node != null)
					{
						Node.RemoveChild(node);
						action = XmlNodeChangedAction.Remove;
					}
				}
				else if(node != null)
				{
					Node.ReplaceChild(value.Node, node);
					action = XmlNodeChangedAction.Change;
				}
				else
				{
					Node.AppendChild(value.Node);
					action = XmlNodeChangedAction.Insert;
				}
				if(value != null)
					SIDLBrowser.Instance.SetObject(this.TabTextActiveColor, value);
				OnNodeValueChanged(node, typeof(RGB), action);
			}
		}

		public Ui2DAnimation TabIcon
		{
			get
			{
				try
				{
					XmlNode node = null;
					if (Node!=null)
						node = Node.SelectSingleNode("TabIcon");
					// Only an element whose single child is a text node counts as a reference; its
					// text is an item key looked up with FindNodeByItem. An empty element, child
					// elements, or a key that finds nothing all give null.
					if (node != null && node.HasChildNodes && node.ChildNodes.Count == 1 && node.ChildNodes[0].NodeType == XmlNodeType.Text)
					{
						node = SIDLBrowser.Instance.FindNodeByItem(node.InnerText);
						if(node == null)
							return null;
						return (Ui2DAnimation)SIDLBrowser.Instance.CreateObject(node, typeof(Ui2DAnimation));
					}
					else
						return null;
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting TabIcon",  e));
					return null;
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;
				if(Node == null)
					CreateOnParent(ParentPropertyName);
				node = Node.SelectSingleNode("TabIcon");
				// Setting null removes the element and raises Remove; if there was no element
				// nothing changes and no event is raised.
				if(value == null)
				{
					if(node != null)
					{
						Node.RemoveChild(node);
						OnNodeValueChanged(node, typeof(Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
				}
				else
				{
					if(value != null)
					{
						// The reference is stored as the value's item key, not as a copy of its
						// node, so the getter must look it up again on each read.
						if(node != null)
							node.InnerText = (string)value.item;
						else
						{
							XmlNode enode = Node.OwnerDocument.CreateElement("TabIcon");
							Node.AppendChild(enode);
							Node.SelectSingleNode("TabIcon").InnerText = (string)value.item;
						}
						// node is null when the element was just created, yet the action reported
						// is Change, not Insert.
						OnNodeValueChanged(node, typeof(Ui2DAnimation), action);
					}
				}
			}
		}

		/// <summary>
		/// Same reference pattern as TabIcon, kept in a TabIconActive element.
		/// </summary>
		public Ui2DAnimation TabIconActive
		{
			get
			{
				try
				{
					XmlNode node = null;
					if (Node!=null)
						node = Node.SelectSingleNode("TabIconActive");
					if (node != null && node.HasChildNodes && node.ChildNodes.Count == 1 && node.ChildNodes[0].NodeType == XmlNodeType.Text)
					{
						node = SIDLBrowser.Instance.FindNodeByItem(node.InnerText);
						if(node == null)
							return null;
						return (Ui2DAnimation)SIDLBrowser.Instance.CreateObject(node, typeof(Ui2DAnimation));
					}
					else
						return null;
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting TabIconActive",  e));
					return null;
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;
				if(Node == null)
					CreateOnParent(ParentPropertyName);
				node = Node.SelectSingleNode("TabIconActive");
				if(value == null)
				{
					if(node != null)
					{
						Node.RemoveChild(node);
						OnNodeValueChanged(node, typeof(Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
				}
				else
				{
					if(value != null)
					{
						if(node != null)
							node.InnerText = (string)value.item;
						else
						{
							XmlNode enode = Node.OwnerDocument.CreateElement("TabIconActive");
							Node.AppendChild(enode);
							Node.SelectSingleNode("TabIconActive").InnerText = (string)value.item;
						}
						OnNodeValueChanged(node, typeof(Ui2DAnimation), action);
					}
				}
			}
		}

		/// <summary>
		/// Each Pieces child element is one array entry. No such elements gives a new empty
		/// SIDLArray, so null comes back only when an exception was reported.
		/// </summary>
		public SIDLArray Pieces
		{
			get
			{
				try
				{
					XmlNodeList nodeArray = Node.SelectNodes("Pieces");
					if (nodeArray == null || nodeArray.Count < 1)
						return new SIDLArray();
					else
						return SIDLBrowser.Instance.CreateObjects(nodeArray);
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Pieces",  e));
					return null;
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				//Remove all old nodes
				XmlNodeList nodeArray = Node.SelectNodes("Pieces");
				// Replaces the whole list: every existing Pieces element is removed, then one
				// element per entry is appended in array order holding that entry's item text.
				// Null or an empty array just clears. Node must already exist, since this setter
				// does not call CreateOnParent.
				if (nodeArray!=null)
					for(int i=0; i< nodeArray.Count; i++)
						Node.RemoveChild(nodeArray[i]);
				//Set all new nodes
				if (value != null && value.Count > 0)
					for(int i=0; i< value.Count; i++)
					{
						XmlNode enode = Node.OwnerDocument.CreateElement("Pieces");
						enode.InnerText = value[i].item;
						Node.AppendChild(enode);
					}
				// The owning node is passed, not a child, because the change covers the whole set
				// of Pieces elements.
				OnNodeValueChanged(Node, typeof(SIDLArray), action);
			}
		}

	}
	//Xml Class
	[System.ComponentModel.TypeConverter(typeof(ReferenceConverter))]
	public class TabBox : Control
	{
		//Constructor
		public TabBox()
		{
		}

		//Methods
		public void CreateOnParent(string elementName)
		{
			// Same as Page.CreateOnParent: appends a new element under the parent's node and
			// adopts it as Node.
			this.Node = this.Parent.Node.AppendChild(this.Parent.Node.OwnerDocument.CreateElement(elementName));
		}
		//Properties

		public FrameTemplate TabBorderTemplate
		{
			// Resolves the TabBorderTemplate key through FindNodeByItem, with the same
			// single-text-child rule and null results as Page.TabIcon.
			get
			{
				try
				{
					XmlNode node = null;
					if (Node!=null)
						node = Node.SelectSingleNode("TabBorderTemplate");
					if (node != null && node.HasChildNodes && node.ChildNodes.Count == 1 && node.ChildNodes[0].NodeType == XmlNodeType.Text)
					{
						node = SIDLBrowser.Instance.FindNodeByItem(node.InnerText);
						if(node == null)
							return null;
						return (FrameTemplate)SIDLBrowser.Instance.CreateObject(node, typeof(FrameTemplate));
					}
					else
						return null;
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting TabBorderTemplate",  e));
					return null;
				}
			}
			// Null removes the element and raises Remove; otherwise the value's item key is
			// written, creating the element if needed, and Change is raised.
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;
				if(Node == null)
					CreateOnParent(ParentPropertyName);
				node = Node.SelectSingleNode("TabBorderTemplate");
				if(value == null)
				{
					if(node != null)
					{
						Node.RemoveChild(node);
						OnNodeValueChanged(node, typeof(FrameTemplate), XmlNodeChangedAction.Remove);
					}
				}
				else
				{
					if(value != null)
					{
						if(node != null)
							node.InnerText = (string)value.item;
						else
						{
							XmlNode enode = Node.OwnerDocument.CreateElement("TabBorderTemplate");
							Node.AppendChild(enode);
							Node.SelectSingleNode("TabBorderTemplate").InnerText = (string)value.item;
						}
						OnNodeValueChanged(node, typeof(FrameTemplate), action);
					}
				}
			}
		}

		/// <summary>
		/// Same reference pattern as TabBorderTemplate, stored in a PageBorderTemplate element.
		/// </summary>
		public FrameTemplate PageBorderTemplate
		{
			get
			{
				try
				{
					XmlNode node = null;
					if (Node!=null)
						node = Node.SelectSingleNode("PageBorderTemplate");
					if (node != null && node.HasChildNodes && node.ChildNodes.Count == 1 && node.ChildNodes[0].NodeType == XmlNodeType.Text)
					{
						node = SIDLBrowser.Instance.FindNodeByItem(node.InnerText);
						if(node == null)
							return null;
						return (FrameTemplate)SIDLBrowser.Instance.CreateObject(node, typeof(FrameTemplate));
					}
					else
						return null;
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting PageBorderTemplate",  e));
					return null;
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;
				if(Node == null)
					CreateOnParent(ParentPropertyName);
				node = Node.SelectSingleNode("PageBorderTemplate");
				if(value == null)
				{
					if(node != null)
					{
						Node.RemoveChild(node);
						OnNodeValueChanged(node, typeof(FrameTemplate), XmlNodeChangedAction.Remove);
					}
				}
				else
				{
					if(value != null)
					{
						if(node != null)
							node.InnerText = (string)value.item;
						else
						{
							XmlNode enode = Node.OwnerDocument.CreateElement("PageBorderTemplate");
							Node.AppendChild(enode);
							Node.SelectSingleNode("PageBorderTemplate").InnerText = (string)value.item;
						}
						OnNodeValueChanged(node, typeof(FrameTemplate), action);
					}
				}
			}
		}

		/// <summary>
		/// Pages are stored as repeated Pages elements; none gives an empty SIDLArray.
		/// </summary>
		public SIDLArray Pages
		{
			get
			{
				try
				{
					XmlNodeList nodeArray = Node.SelectNodes("Pages");
					if (nodeArray == null || nodeArray.Count < 1)
						return new SIDLArray();
					else
						return SIDLBrowser.Instance.CreateObjects(nodeArray);
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Pages",  e));
					return null;
				}
			}
			// Removes all Pages elements and writes one per entry in order; Node must already
			// exist here.
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				//Remove all old nodes
				XmlNodeList nodeArray = Node.SelectNodes("Pages");
				if (nodeArray!=null)
					for(int i=0; i< nodeArray.Count; i++)
						Node.RemoveChild(nodeArray[i]);
				//Set all new nodes
				if (value != null && value.Count > 0)
					for(int i=0; i< value.Count; i++)
					{
						XmlNode enode = Node.OwnerDocument.CreateElement("Pages");
						enode.InnerText = value[i].item;
						Node.AppendChild(enode);
					}
				OnNodeValueChanged(Node, typeof(SIDLArray), action);
			}
		}

	}
	//Xml Class
	[System.ComponentModel.TypeConverter(typeof(ReferenceConverter))]
	public class Screen : Control
	{
		//Constructor
		public Screen()
		{
		}

		//Methods
		public void CreateOnParent(string elementName)
		{
			// Appends a new element under the parent's node and makes it this Screen's Node.
			this.Node = this.Parent.Node.AppendChild(this.Parent.Node.OwnerDocument.CreateElement(elementName));
		}
		//Properties

		public bool Style_Titlebar
		{
			// A missing or empty element reads as false. Convert.ToBoolean accepts "True" or
			// "False" in any letter case; any other text throws, which is reported and also
			// returns false.
			get
			{
				try
				{
					XmlNode node = null;
					if (Node!=null)
						node = Node.SelectSingleNode("Style_Titlebar");
					if (node != null && node.InnerText != string.Empty)
					{
						return Convert.ToBoolean(node.InnerText);
					}
					else
						return false;
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Style_Titlebar",  e));
					return false;
				}
			}
			// Writes value.ToString(), which is "True" or "False", so the getter parses it back
			// unchanged.
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;
				if(Node == null)
					CreateOnParent(ParentPropertyName);
				node = Node.SelectSingleNode("Style_Titlebar");
				if(node == null)
				{
					XmlNode enode = Node.OwnerDocument.CreateElement("Style_Titlebar");
					Node.AppendChild(enode);
				}
				Node.SelectSingleNode("Style_Titlebar").InnerText = value.ToString();
				// node is null when the element was just created; the action is Change either way.
				OnNodeValueChanged(node, typeof(bool), action);
			}
		}

		/// <summary>
		/// Same stored-boolean pattern as Style_Titlebar, kept in a Style_Closebox element.
		/// </summary>
		public bool Style_Closebox
		{
			get
			{
				try
				{
					XmlNode node = null;
					if (Node!=null)
						node = Node.SelectSingleNode("Style_Closebox");
					if (node != null && node.InnerText != string.Empty)
					{
						return Convert.ToBoolean(node.InnerText);
					}
					else
						return false;
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Style_Closebox",  e));
					return false;
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;
				if(Node == null)
					CreateOnParent(ParentPropertyName);
				node = Node.SelectSingleNode("Style_Closebox");
				if(node == null)
				{
					XmlNode enode = Node.OwnerDocument.CreateElement("Style_Closebox");
					Node.AppendChild(enode);
				}
				Node.SelectSingleNode("Style_Closebox").InnerText = value.ToString();
				OnNodeValueChanged(node, typeof(bool), action);
			}
		}

		/// <summary>
		/// Same stored-boolean pattern, in a Style_Minimizebox element.
		/// </summary>
		public bool Style_Minimizebox
		{
			get
			{
				try
				{
					XmlNode node = null;
					if (Node!=null)
						node = Node.SelectSingleNode("Style_Minimizebox");
					if (node != null && node.InnerText != string.Empty)
					{
						return Convert.ToBoolean(node.InnerText);
					}
					else
						return false;
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Style_Minimizebox",  e));
					return false;
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;
				if(Node == null)
					CreateOnParent(ParentPropertyName);
				node = Node.SelectSingleNode("Style_Minimizebox");
				if(node == null)
				{
					XmlNode enode = Node.OwnerDocument.CreateElement("Style_Minimizebox");
					Node.AppendChild(enode);
				}
				Node.SelectSingleNode("Style_Minimizebox").InnerText = value.ToString();
				OnNodeValueChanged(node, typeof(bool), action);
			}
		}

		/// <summary>
		/// Same stored-boolean pattern, in a Style_Sizable element.
		/// </summary>
		public bool Style_Sizable
		{
			get
			{
				try
				{
					XmlNode node = null;
					if (Node!=null)
						node = Node.SelectSingleNode("Style_Sizable");
					if (node != null && node.InnerText != string.Empty)
					{
						return Convert.ToBoolean(node.InnerText);
					}
					else
						return false;
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Style_Sizable",  e));
					return false;
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;
				if(Node == null)
					CreateOnParent(ParentPropertyName);
				node = Node.SelectSingleNode("Style_Sizable");
				if(node == null)
				{
					XmlNode enode = Node.OwnerDocument.CreateElement("Style_Sizable");
					Node.AppendChild(enode);
				}
				Node.SelectSingleNode("Style_Sizable").InnerText = value.ToString();
				OnNodeValueChanged(node, typeof(bool), action);
			}
		}

		/// <summary>
		/// Same repeated-element list as Page.Pieces; no elements gives an empty SIDLArray.
		/// </summary>
		public SIDLArray Pieces
		{
			get
			{
				try
				{
					XmlNodeList nodeArray = Node.SelectNodes("Pieces");
					if (nodeArray == null || nodeArray.Count < 1)
						return new SIDLArray();
					else
						return SIDLBrowser.Instance.CreateObjects(nodeArray);
				}
				catch(Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Pieces",  e));
					return null;
				}
			}
			// Clears every Pieces element, then appends one per entry holding its item text; Node
			// must already exist.
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				//Remove all old nodes
				XmlNodeList nodeArray = Node.SelectNodes("Pieces");
				if (nodeArray!=null)
					for(int i=0; i< nodeArray.Count; i++)
						Node.RemoveChild(nodeArray[i]);
				//Set all new nodes
				if (value != null && value.Count > 0)
					for(int i=0; i< value.Count; i++)
					{
						XmlNode enode = Node.OwnerDocument.CreateElement("Pieces");
						enode.InnerText = value[i].item;
						Node.AppendChild(enode);
					}
				OnNodeValueChanged(Node, typeof(SIDLArray), action);
			}
		}

	}

}
