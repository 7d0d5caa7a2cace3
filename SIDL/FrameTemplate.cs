/*
 * Maps a frame template onto an XML element. Thirteen animation slots, named for edges, corners
 * and the middle, and four integer overlap values are each stored as a child element of Node. An
 * animation getter treats the child's text as an item key, asks the shared SIDLBrowser instance
 * for the node with that key, and builds a Ui2DAnimation from it; an integer getter parses the
 * text. Setters first create this object's own element under Parent.Node through CreateOnParent if
 * Node is still null, then add, change or remove the child element and raise OnNodeValueChanged.
 * Getters catch every exception, report it to SIDLBrowser's error handler and return null or 0,
 * while setters let exceptions reach the caller.
 */
namespace SIDL
{
	using System;
	using System.Xml;

	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;

	/// <summary>
	/// Design-time metadata read through TypeDescriptor: values of this type convert with
	/// ReferenceConverter, and the type is grouped under the Templates category.
	/// </summary>
	[TypeConverter(typeof(ReferenceConverter))]
	[CategoryAttribute("Templates")]
	public class FrameTemplate : Class
	{
		/// <summary>
		/// Adds no setup of its own beyond the implicit base constructor call, so Node stays unset
		/// until assigned elsewhere or by CreateOnParent.
		/// </summary>
		public FrameTemplate()
		{
		}

		/// <summary>
		/// Creates an element named elementName in the parent's owning document, appends it as the
		/// last child of Parent.Node and makes it this object's Node. Parent and Parent.Node must
		/// already exist or a NullReferenceException results. It never looks for an existing
		/// element with that name, so each call appends another one; the setters below call it only
		/// while Node is null.
		/// </summary>
		public void CreateOnParent(string elementName)
		{
				Node = Parent.Node.AppendChild(
						this.Parent.Node.OwnerDocument.CreateElement(elementName));
		}
					
		/// <summary>
		/// Animation slot stored as the TopLeft child element, whose text is an item key rather
		/// than the animation itself. The getter resolves that key through SIDLBrowser on every
		/// read, so it returns a new object each time and never changes the document. The setter
		/// stores only value.item.
		/// </summary>
		public Ui2DAnimation TopLeft
		{
			get
			{
				try
				{
					XmlNode node = null;
					
					if (Node != null)
					{
						node = Node.SelectSingleNode("TopLeft");
					}
		
					// The key is used only when the element holds exactly one text node: an empty
					// <TopLeft/> has no children, and an element that also contains whitespace,
					// comments or child elements has more than one, so both return null without a
					// lookup.
					if (node != null && node.HasChildNodes && node.ChildNodes.Count == 1 && node.ChildNodes[0].NodeType == System.Xml.XmlNodeType.Text)
					{	
						// Swaps the slot element for the node the browser finds for the key; from
						// here on, node refers to the animation's definition, not to TopLeft.
						node = SIDLBrowser.Instance.FindNodeByItem(node.InnerText);
						
						if (node == null)
						{
							return null;		
						}
						else
						{
							return (SIDL.Ui2DAnimation) SIDLBrowser.Instance.CreateObject(node, typeof(SIDL.Ui2DAnimation));
						}
					}
					else
					{
						return null;
					}
				}
				catch(Exception exc)
				{
					// Any failure in the lookup or object creation is reported with the property
					// name and turned into null, so callers cannot tell an error from an empty
					// slot.
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting TopLeft", exc));
					return null;
				}

			}

			set
			{
				XmlNodeChangedAction nodeAction = System.Xml.XmlNodeChangedAction.Change;
				XmlNode node = null;			
				if (Node == null)
				{
					// Lazy creation: the first write on an object without an element appends one
					// named ParentPropertyName under the parent, and later writes reuse it.
					CreateOnParent(ParentPropertyName);
				}
				
				node = Node.SelectSingleNode("TopLeft");	
				
				if (value == null)
				{
					if (node != null)
					{
						// Clearing the slot deletes the child element outright instead of leaving
						// it empty, and raises a Remove notification with the detached element.
						this.Node.RemoveChild(node);
						this.OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
					return;

				}
				else if (node != null)
				{
					// An existing element keeps its position; assigning InnerText replaces all of
					// its children with the key text.
					node.InnerText = value.item;
				}
				else
				{
					// No TopLeft element yet, so a new one is appended as the last child of Node
					// and then looked up again to receive the key.
					XmlNode ownerNode = Node.OwnerDocument.CreateElement("TopLeft");
					
					Node.AppendChild(ownerNode);				
					Node.SelectSingleNode("TopLeft").InnerText = value.item;
				}
				
				// Reached only on the non-null paths, always with the Change action; the node
				// argument is the element found before the write.
				OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), nodeAction);
			}
		}

		/// <summary>
		/// Same storage and lookup pattern as TopLeft, against the child element Top. For example,
		/// &lt;Top&gt;k&lt;/Top&gt; resolves key k through the browser, while
		/// &lt;Top&gt;&lt;A/&gt;&lt;/Top&gt; holds an element rather than text and reads as null.
		/// </summary>
		public Ui2DAnimation Top
		{
			get
			{
				try
				{
					XmlNode node = null;
					
					if (Node != null)
					{
						node = Node.SelectSingleNode("Top");
					}
		
					if (node != null && node.HasChildNodes && node.ChildNodes.Count == 1 && node.ChildNodes[0].NodeType == System.Xml.XmlNodeType.Text)
					{	
						node = SIDLBrowser.Instance.FindNodeByItem(node.InnerText);
						
						if (node == null)
						{
							return null;		
						}
						else
						{
							return (SIDL.Ui2DAnimation) SIDLBrowser.Instance.CreateObject(node, typeof(SIDL.Ui2DAnimation));
						}
					}
					else
					{
						return null;
					}
				}
				catch(Exception exc)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Top", exc));
					return null;
				}

			}

			set
			{
				XmlNodeChangedAction nodeAction = System.Xml.XmlNodeChangedAction.Change;
				XmlNode node = null;			
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);
				}
				
				node = Node.SelectSingleNode("Top");	
				
				if (value == null)
				{
					if (node != null)
					{
						this.Node.RemoveChild(node);
						this.OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
					return;

				}
				else if (node != null)
				{
					node.InnerText = value.item;
				}
				else
				{
					XmlNode ownerNode = Node.OwnerDocument.CreateElement("Top");
					
					Node.AppendChild(ownerNode);				
					Node.SelectSingleNode("Top").InnerText = value.item;
				}
				
				OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), nodeAction);
			}
		}

		/// <summary>
		/// Same pattern for TopRight. Trace of a first write on a fresh object with Node null and
		/// value.item "k": CreateOnParent appends an element named ParentPropertyName,
		/// SelectSingleNode finds no TopRight, a new TopRight element holding "k" is appended, and
		/// Change is raised with a null node.
		/// </summary>
		public Ui2DAnimation TopRight
		{
			get
			{
				try
				{
					XmlNode node = null;
					
					if (Node != null)
					{
						node = Node.SelectSingleNode("TopRight");
					}
		
					if (node != null && node.HasChildNodes && node.ChildNodes.Count == 1 && node.ChildNodes[0].NodeType == System.Xml.XmlNodeType.Text)
					{	
						node = SIDLBrowser.Instance.FindNodeByItem(node.InnerText);
						
						if (node == null)
						{
							return null;		
						}
						else
						{
							return (SIDL.Ui2DAnimation) SIDLBrowser.Instance.CreateObject(node, typeof(SIDL.Ui2DAnimation));
						}
					}
					else
					{
						return null;
					}
				}
				catch(Exception exc)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting TopRight", exc));
					return null;
				}

			}

			set
			{
				XmlNodeChangedAction nodeAction = System.Xml.XmlNodeChangedAction.Change;
				XmlNode node = null;			
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);
				}
				
				node = Node.SelectSingleNode("TopRight");	
				
				if (value == null)
				{
					if (node != null)
					{
						this.Node.RemoveChild(node);
						this.OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
					return;

				}
				else if (node != null)
				{
					node.InnerText = value.item;
				}
				else
				{
					XmlNode ownerNode = Node.OwnerDocument.CreateElement("TopRight");
					
					Node.AppendChild(ownerNode);				
					Node.SelectSingleNode("TopRight").InnerText = value.item;
				}
				
				OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), nodeAction);
			}
		}

		/// <summary>
		/// Same pattern for RightTop.
		/// </summary>
		public Ui2DAnimation RightTop
		{
			get
			{
				try
				{
					XmlNode node = null;
					
					if (Node != null)
					{
						node = Node.SelectSingleNode("RightTop");
					}
		
					if (node != null && node.HasChildNodes && node.ChildNodes.Count == 1 && node.ChildNodes[0].NodeType == System.Xml.XmlNodeType.Text)
					{	
						node = SIDLBrowser.Instance.FindNodeByItem(node.InnerText);
						
						if (node == null)
						{
							return null;		
						}
						else
						{
							return (SIDL.Ui2DAnimation) SIDLBrowser.Instance.CreateObject(node, typeof(SIDL.Ui2DAnimation));
						}
					}
					else
					{
						return null;
					}
				}
				catch(Exception exc)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting RightTop", exc));
					return null;
				}

			}

			set
			{
				XmlNodeChangedAction nodeAction = System.Xml.XmlNodeChangedAction.Change;
				XmlNode node = null;			
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);
				}
				
				node = Node.SelectSingleNode("RightTop");	
				
				// Setting null when no RightTop element exists removes nothing, raises no
				// notification and returns, though the earlier step may already have created this
				// object's own element.
				if (value == null)
				{
					if (node != null)
					{
						this.Node.RemoveChild(node);
						this.OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
					return;

				}
				else if (node != null)
				{
					node.InnerText = value.item;
				}
				else
				{
					XmlNode ownerNode = Node.OwnerDocument.CreateElement("RightTop");
					
					Node.AppendChild(ownerNode);				
					Node.SelectSingleNode("RightTop").InnerText = value.item;
				}
				
				OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), nodeAction);
			}
		}

		/// <summary>
		/// Same pattern for Right.
		/// </summary>
		public Ui2DAnimation Right
		{
			get
			{
				try
				{
					XmlNode node = null;
					
					if (Node != null)
					{
						node = Node.SelectSingleNode("Right");
					}
		
					if (node != null && node.HasChildNodes && node.ChildNodes.Count == 1 && node.ChildNodes[0].NodeType == System.Xml.XmlNodeType.Text)
					{	
						node = SIDLBrowser.Instance.FindNodeByItem(node.InnerText);
						
						// A key that no longer matches any node, for example after the referenced
						// animation is deleted, reads as null here with no error raised.
						if (node == null)
						{
							return null;		
						}
						else
						{
							return (SIDL.Ui2DAnimation) SIDLBrowser.Instance.CreateObject(node, typeof(SIDL.Ui2DAnimation));
						}
					}
					else
					{
						return null;
					}
				}
				catch(Exception exc)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Right", exc));
					return null;
				}

			}

			set
			{
				XmlNodeChangedAction nodeAction = System.Xml.XmlNodeChangedAction.Change;
				XmlNode node = null;			
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);
				}
				
				node = Node.SelectSingleNode("Right");	
				
				if (value == null)
				{
					if (node != null)
					{
						this.Node.RemoveChild(node);
						this.OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
					return;

				}
				else if (node != null)
				{
					node.InnerText = value.item;
				}
				else
				{
					XmlNode ownerNode = Node.OwnerDocument.CreateElement("Right");
					
					Node.AppendChild(ownerNode);				
					Node.SelectSingleNode("Right").InnerText = value.item;
				}
				
				OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), nodeAction);
			}
		}

		/// <summary>
		/// Same pattern for RightBottom.
		/// </summary>
		public Ui2DAnimation RightBottom
		{
			get
			{
				try
				{
					XmlNode node = null;
					
					if (Node != null)
					{
						node = Node.SelectSingleNode("RightBottom");
					}
		
					if (node != null && node.HasChildNodes && node.ChildNodes.Count == 1 && node.ChildNodes[0].NodeType == System.Xml.XmlNodeType.Text)
					{	
						node = SIDLBrowser.Instance.FindNodeByItem(node.InnerText);
						
						if (node == null)
						{
							return null;		
						}
						else
						{
							// The cast sits inside the try, so if CreateObject returns something
							// other than a Ui2DAnimation, the InvalidCastException is reported and
							// null is returned.
							return (SIDL.Ui2DAnimation) SIDLBrowser.Instance.CreateObject(node, typeof(SIDL.Ui2DAnimation));
						}
					}
					else
					{
						return null;
					}
				}
				catch(Exception exc)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting RightBottom", exc));
					return null;
				}

			}

			set
			{
				XmlNodeChangedAction nodeAction = System.Xml.XmlNodeChangedAction.Change;
				XmlNode node = null;			
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);
				}
				
				node = Node.SelectSingleNode("RightBottom");	
				
				if (value == null)
				{
					if (node != null)
					{
						this.Node.RemoveChild(node);
						this.OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
					return;

				}
				else if (node != null)
				{
					node.InnerText = value.item;
				}
				else
				{
					XmlNode ownerNode = Node.OwnerDocument.CreateElement("RightBottom");
					
					Node.AppendChild(ownerNode);				
					Node.SelectSingleNode("RightBottom").InnerText = value.item;
				}
				
				OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), nodeAction);
			}
		}

		/// <summary>
		/// Same pattern for BottomRight. SelectSingleNode with a bare name looks only at direct
		/// child elements; if two BottomRight children exist, both the getter and setter use the
		/// first in document order.
		/// </summary>
		public Ui2DAnimation BottomRight
		{
			get
			{
				try
				{
					XmlNode node = null;
					
					if (Node != null)
					{
						node = Node.SelectSingleNode("BottomRight");
					}
		
					if (node != null && node.HasChildNodes && node.ChildNodes.Count == 1 && node.ChildNodes[0].NodeType == System.Xml.XmlNodeType.Text)
					{	
						node = SIDLBrowser.Instance.FindNodeByItem(node.InnerText);
						
						if (node == null)
						{
							return null;		
						}
						else
						{
							return (SIDL.Ui2DAnimation) SIDLBrowser.Instance.CreateObject(node, typeof(SIDL.Ui2DAnimation));
						}
					}
					else
					{
						return null;
					}
				}
				catch(Exception exc)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting BottomRight", exc));
					return null;
				}

			}

			set
			{
				XmlNodeChangedAction nodeAction = System.Xml.XmlNodeChangedAction.Change;
				XmlNode node = null;			
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);
				}
				
				node = Node.SelectSingleNode("BottomRight");	
				
				if (value == null)
				{
					if (node != null)
					{
						this.Node.RemoveChild(node);
						this.OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
					return;

				}
				else if (node != null)
				{
					node.InnerText = value.item;
				}
				else
				{
					XmlNode ownerNode = Node.OwnerDocument.CreateElement("BottomRight");
					
					Node.AppendChild(ownerNode);				
					Node.SelectSingleNode("BottomRight").InnerText = value.item;
				}
				
				OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), nodeAction);
			}
		}

		/// <summary>
		/// Same pattern for Bottom.
		/// </summary>
		public Ui2DAnimation Bottom
		{
			get
			{
				try
				{
					XmlNode node = null;
					
					if (Node != null)
					{
						node = Node.SelectSingleNode("Bottom");
					}
		
					if (node != null && node.HasChildNodes && node.ChildNodes.Count == 1 && node.ChildNodes[0].NodeType == System.Xml.XmlNodeType.Text)
					{	
						node = SIDLBrowser.Instance.FindNodeByItem(node.InnerText);
						
						if (node == null)
						{
							return null;		
						}
						else
						{
							return (SIDL.Ui2DAnimation) SIDLBrowser.Instance.CreateObject(node, typeof(SIDL.Ui2DAnimation));
						}
					}
					else
					{
						return null;
					}
				}
				catch(Exception exc)
				{
					// The message names the property so that reports from these near-identical
					// getters can be told apart.
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Bottom", exc));
					return null;
				}

			}

			set
			{
				XmlNodeChangedAction nodeAction = System.Xml.XmlNodeChangedAction.Change;
				XmlNode node = null;			
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);
				}
				
				node = Node.SelectSingleNode("Bottom");	
				
				if (value == null)
				{
					if (node != null)
					{
						this.Node.RemoveChild(node);
						this.OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
					return;

				}
				else if (node != null)
				{
					node.InnerText = value.item;
				}
				else
				{
					XmlNode ownerNode = Node.OwnerDocument.CreateElement("Bottom");
					
					Node.AppendChild(ownerNode);				
					Node.SelectSingleNode("Bottom").InnerText = value.item;
				}
				
				OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), nodeAction);
			}
		}

		/// <summary>
		/// Same pattern for BottomLeft.
		/// </summary>
		public Ui2DAnimation BottomLeft
		{
			get
			{
				try
				{
					XmlNode node = null;
					
					if (Node != null)
					{
						node = Node.SelectSingleNode("BottomLeft");
					}
		
					if (node != null && node.HasChildNodes && node.ChildNodes.Count == 1 && node.ChildNodes[0].NodeType == System.Xml.XmlNodeType.Text)
					{	
						node = SIDLBrowser.Instance.FindNodeByItem(node.InnerText);
						
						if (node == null)
						{
							return null;		
						}
						else
						{
							return (SIDL.Ui2DAnimation) SIDLBrowser.Instance.CreateObject(node, typeof(SIDL.Ui2DAnimation));
						}
					}
					else
					{
						return null;
					}
				}
				catch(Exception exc)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting BottomLeft", exc));
					return null;
				}

			}

			set
			{
				XmlNodeChangedAction nodeAction = System.Xml.XmlNodeChangedAction.Change;
				XmlNode node = null;			
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);
				}
				
				node = Node.SelectSingleNode("BottomLeft");	
				
				if (value == null)
				{
					if (node != null)
					{
						this.Node.RemoveChild(node);
						this.OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
					return;

				}
				else if (node != null)
				{
					// Because the write replaces every child with a single text node, an element
					// the getter skipped for having mixed content becomes readable again after any
					// non-null assignment.
					node.InnerText = value.item;
				}
				else
				{
					XmlNode ownerNode = Node.OwnerDocument.CreateElement("BottomLeft");
					
					Node.AppendChild(ownerNode);				
					Node.SelectSingleNode("BottomLeft").InnerText = value.item;
				}
				
				OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), nodeAction);
			}
		}

		/// <summary>
		/// Same pattern for LeftTop.
		/// </summary>
		public Ui2DAnimation LeftTop
		{
			get
			{
				try
				{
					XmlNode node = null;
					
					if (Node != null)
					{
						node = Node.SelectSingleNode("LeftTop");
					}
		
					if (node != null && node.HasChildNodes && node.ChildNodes.Count == 1 && node.ChildNodes[0].NodeType == System.Xml.XmlNodeType.Text)
					{	
						node = SIDLBrowser.Instance.FindNodeByItem(node.InnerText);
						
						if (node == null)
						{
							return null;		
						}
						else
						{
							return (SIDL.Ui2DAnimation) SIDLBrowser.Instance.CreateObject(node, typeof(SIDL.Ui2DAnimation));
						}
					}
					else
					{
						return null;
					}
				}
				catch(Exception exc)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting LeftTop", exc));
					return null;
				}

			}

			set
			{
				XmlNodeChangedAction nodeAction = System.Xml.XmlNodeChangedAction.Change;
				XmlNode node = null;			
				// The setter has no try block: if Node and Parent are both null, CreateOnParent
				// throws and the exception reaches the caller instead of the error handler.
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);
				}
				
				node = Node.SelectSingleNode("LeftTop");	
				
				if (value == null)
				{
					if (node != null)
					{
						this.Node.RemoveChild(node);
						this.OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
					return;

				}
				else if (node != null)
				{
					node.InnerText = value.item;
				}
				else
				{
					XmlNode ownerNode = Node.OwnerDocument.CreateElement("LeftTop");
					
					Node.AppendChild(ownerNode);				
					Node.SelectSingleNode("LeftTop").InnerText = value.item;
				}
				
				OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), nodeAction);
			}
		}

		/// <summary>
		/// Same pattern for Left.
		/// </summary>
		public Ui2DAnimation Left
		{
			get
			{
				try
				{
					XmlNode node = null;
					
					if (Node != null)
					{
						node = Node.SelectSingleNode("Left");
					}
		
					if (node != null && node.HasChildNodes && node.ChildNodes.Count == 1 && node.ChildNodes[0].NodeType == System.Xml.XmlNodeType.Text)
					{	
						node = SIDLBrowser.Instance.FindNodeByItem(node.InnerText);
						
						if (node == null)
						{
							return null;		
						}
						else
						{
							return (SIDL.Ui2DAnimation) SIDLBrowser.Instance.CreateObject(node, typeof(SIDL.Ui2DAnimation));
						}
					}
					else
					{
						return null;
					}
				}
				catch(Exception exc)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Left", exc));
					return null;
				}

			}

			set
			{
				XmlNodeChangedAction nodeAction = System.Xml.XmlNodeChangedAction.Change;
				XmlNode node = null;			
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);
				}
				
				node = Node.SelectSingleNode("Left");	
				
				if (value == null)
				{
					if (node != null)
					{
						this.Node.RemoveChild(node);
						this.OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
					return;

				}
				else if (node != null)
				{
					node.InnerText = value.item;
				}
				else
				{
					XmlNode ownerNode = Node.OwnerDocument.CreateElement("Left");
					
					Node.AppendChild(ownerNode);				
					// The fresh element is last among the children and none existed before, so the
					// first match found here is the one just appended.
					Node.SelectSingleNode("Left").InnerText = value.item;
				}
				
				OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), nodeAction);
			}
		}

		/// <summary>
		/// Same pattern for LeftBottom.
		/// </summary>
		public Ui2DAnimation LeftBottom
		{
			get
			{
				try
				{
					XmlNode node = null;
					
					if (Node != null)
					{
						node = Node.SelectSingleNode("LeftBottom");
					}
		
					if (node != null && node.HasChildNodes && node.ChildNodes.Count == 1 && node.ChildNodes[0].NodeType == System.Xml.XmlNodeType.Text)
					{	
						node = SIDLBrowser.Instance.FindNodeByItem(node.InnerText);
						
						if (node == null)
						{
							return null;		
						}
						else
						{
							return (SIDL.Ui2DAnimation) SIDLBrowser.Instance.CreateObject(node, typeof(SIDL.Ui2DAnimation));
						}
					}
					else
					{
						return null;
					}
				}
				catch(Exception exc)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting LeftBottom", exc));
					return null;
				}

			}

			set
			{
				XmlNodeChangedAction nodeAction = System.Xml.XmlNodeChangedAction.Change;
				XmlNode node = null;			
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);
				}
				
				node = Node.SelectSingleNode("LeftBottom");	
				
				if (value == null)
				{
					if (node != null)
					{
						this.Node.RemoveChild(node);
						this.OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
					return;

				}
				else if (node != null)
				{
					node.InnerText = value.item;
				}
				else
				{
					XmlNode ownerNode = Node.OwnerDocument.CreateElement("LeftBottom");
					
					Node.AppendChild(ownerNode);				
					Node.SelectSingleNode("LeftBottom").InnerText = value.item;
				}
				
				// Listeners receive the declared slot type rather than the value's runtime type,
				// and a null node whenever the element was just created.
				OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), nodeAction);
			}
		}

		/// <summary>
		/// Same pattern for Middle. Reading an unset slot on an object whose Node is null returns
		/// null without creating any element.
		/// </summary>
		public Ui2DAnimation Middle
		{
			get
			{
				try
				{
					XmlNode node = null;
					
					if (Node != null)
					{
						node = Node.SelectSingleNode("Middle");
					}
		
					if (node != null && node.HasChildNodes && node.ChildNodes.Count == 1 && node.ChildNodes[0].NodeType == System.Xml.XmlNodeType.Text)
					{	
						node = SIDLBrowser.Instance.FindNodeByItem(node.InnerText);
						
						if (node == null)
						{
							return null;		
						}
						else
						{
							return (SIDL.Ui2DAnimation) SIDLBrowser.Instance.CreateObject(node, typeof(SIDL.Ui2DAnimation));
						}
					}
					else
					{
						return null;
					}
				}
				catch(Exception exc)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Middle", exc));
					return null;
				}

			}

			set
			{
				XmlNodeChangedAction nodeAction = System.Xml.XmlNodeChangedAction.Change;
				XmlNode node = null;			
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);
				}
				
				node = Node.SelectSingleNode("Middle");	
				
				if (value == null)
				{
					if (node != null)
					{
						this.Node.RemoveChild(node);
						this.OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
					return;

				}
				else if (node != null)
				{
					node.InnerText = value.item;
				}
				else
				{
					XmlNode ownerNode = Node.OwnerDocument.CreateElement("Middle");
					
					Node.AppendChild(ownerNode);				
					Node.SelectSingleNode("Middle").InnerText = value.item;
				}
				
				OnNodeValueChanged(node, typeof(SIDL.Ui2DAnimation), nodeAction);
			}
		}

		/// <summary>
		/// Integer stored as the text of the OverlapLeft child element. A missing element or empty
		/// text reads as 0; "12" reads as 12; " 7 " reads as 7, since surrounding whitespace is
		/// allowed; "abc" raises a FormatException that is reported and read as 0.
		/// </summary>
		public int OverlapLeft
		{
			get
			{
				try
				{
					XmlNode node = null;
					
					if (Node != null)
					{
						node = Node.SelectSingleNode("OverlapLeft");
					}
		
					// Only exactly empty text takes the default path; whitespace-only text such as
					// "  " goes to Convert.ToInt32, fails, and is reported as an error before
					// yielding 0.
					if (node == null || node.InnerText == string.Empty)
					{
						return System.Convert.ToInt32(0);
					}
					else
					{
						return System.Convert.ToInt32(node.InnerText);
					}
				}
				catch(Exception exc)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting OverlapLeft", exc));
					return System.Convert.ToInt32(0);
				}

			}

			// Unlike the animation setters, no value removes the element: an int cannot be null,
			// so every write ensures the element exists and overwrites its text.
			set
			{
				XmlNodeChangedAction nodeAction = System.Xml.XmlNodeChangedAction.Change;
				XmlNode node = null;			
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);
				}
				
				node = Node.SelectSingleNode("OverlapLeft");	
				
				if (node == null)
				{
					XmlNode ownerNode = Node.OwnerDocument.CreateElement("OverlapLeft");
					
					Node.AppendChild(ownerNode);				
				}
				
				// Looked up again because node is still null when the element was just appended.
				Node.SelectSingleNode("OverlapLeft").InnerText = value.ToString();
					
				OnNodeValueChanged(node, typeof(int), nodeAction);
			}
		}

		/// <summary>
		/// Same integer pattern for OverlapTop. Text beyond the Int32 range, such as "3000000000",
		/// throws an OverflowException that is reported and read as 0.
		/// </summary>
		public int OverlapTop
		{
			get
			{
				try
				{
					XmlNode node = null;
					
					if (Node != null)
					{
						node = Node.SelectSingleNode("OverlapTop");
					}
		
					if (node == null || node.InnerText == string.Empty)
					{
						return System.Convert.ToInt32(0);
					}
					else
					{
						return System.Convert.ToInt32(node.InnerText);
					}
				}
				catch(Exception exc)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting OverlapTop", exc));
					return System.Convert.ToInt32(0);
				}

			}

			set
			{
				XmlNodeChangedAction nodeAction = System.Xml.XmlNodeChangedAction.Change;
				XmlNode node = null;			
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);
				}
				
				node = Node.SelectSingleNode("OverlapTop");	
				
				if (node == null)
				{
					XmlNode ownerNode = Node.OwnerDocument.CreateElement("OverlapTop");
					
					Node.AppendChild(ownerNode);				
				}
				
				// Writing 0 stores "0", which reads back the same as a missing element but keeps
				// the element in the document.
				Node.SelectSingleNode("OverlapTop").InnerText = value.ToString();
					
				OnNodeValueChanged(node, typeof(int), nodeAction);
			}
		}

		/// <summary>
		/// Same integer pattern for OverlapRight. Both value.ToString() and Convert.ToInt32 use the
		/// current culture's number format, so a value such as -3 is written and read back with the
		/// same sign symbol.
		/// </summary>
		public int OverlapRight
		{
			get
			{
				try
				{
					XmlNode node = null;
					
					if (Node != null)
					{
						node = Node.SelectSingleNode("OverlapRight");
					}
		
					if (node == null || node.InnerText == string.Empty)
					{
						return System.Convert.ToInt32(0);
					}
					else
					{
						return System.Convert.ToInt32(node.InnerText);
					}
				}
				catch(Exception exc)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting OverlapRight", exc));
					return System.Convert.ToInt32(0);
				}

			}

			set
			{
				XmlNodeChangedAction nodeAction = System.Xml.XmlNodeChangedAction.Change;
				XmlNode node = null;			
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);
				}
				
				node = Node.SelectSingleNode("OverlapRight");	
				
				if (node == null)
				{
					XmlNode ownerNode = Node.OwnerDocument.CreateElement("OverlapRight");
					
					Node.AppendChild(ownerNode);				
				}
				
				Node.SelectSingleNode("OverlapRight").InnerText = value.ToString();
					
				OnNodeValueChanged(node, typeof(int), nodeAction);
			}
		}

		/// <summary>
		/// Same integer pattern for OverlapBottom.
		/// </summary>
		public int OverlapBottom
		{
			get
			{
				try
				{
					XmlNode node = null;
					
					if (Node != null)
					{
						node = Node.SelectSingleNode("OverlapBottom");
					}
		
					if (node == null || node.InnerText == string.Empty)
					{
						return System.Convert.ToInt32(0);
					}
					else
					{
						return System.Convert.ToInt32(node.InnerText);
					}
				}
				catch(Exception exc)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting OverlapBottom", exc));
					return System.Convert.ToInt32(0);
				}

			}

			set
			{
				XmlNodeChangedAction nodeAction = System.Xml.XmlNodeChangedAction.Change;
				XmlNode node = null;			
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);
				}
				
				node = Node.SelectSingleNode("OverlapBottom");	
				
				if (node == null)
				{
					XmlNode ownerNode = Node.OwnerDocument.CreateElement("OverlapBottom");
					
					Node.AppendChild(ownerNode);				
				}
				
				Node.SelectSingleNode("OverlapBottom").InnerText = value.ToString();
					
				// The notification carries typeof(int) and the element found before the write,
				// which is null on the first assignment that creates the element.
				OnNodeValueChanged(node, typeof(int), nodeAction);
			}
		}
	}
}
