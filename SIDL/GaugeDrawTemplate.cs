/*
 * Exposes six image slots of a gauge drawing as Ui2DAnimation references stored in an XML node.
 * Each slot is a child element whose only content is a text key. Getters resolve that key through
 * SIDLBrowser.Instance.FindNodeByItem and build the object with CreateObject. Setters write
 * value.item into the element. The backing node may not exist yet, so the first setter call
 * creates it under the parent's node via CreateOnParent, named by ParentPropertyName. Setters
 * report edits through OnNodeValueChanged, and getter failures go to OnSIDLErrorRaisedHandler
 * instead of being thrown.
 */
using System;
using System.Xml;
using System.ComponentModel;

namespace SIDL
{
	/// <summary>
	/// ReferenceConverter and the Templates category control how property grids list and group this
	/// type.
	/// </summary>
	[TypeConverter(typeof(ReferenceConverter)),Category("Templates")]
	public class GaugeDrawTemplate : Class
	{
		public GaugeDrawTemplate() : base()
		{
		}
	
		/// <summary>
		/// Appends a new empty element named elementName to the parent's node and makes it this
		/// object's Node. Parent and Parent.Node must both be set, or this throws. Each call
		/// appends another element, so the setters call it only while Node is null.
		/// </summary>
		public void CreateOnParent(string elementName)
		{
			this.Node = this.Parent.Node.AppendChild(this.Parent.Node.OwnerDocument.CreateElement(elementName));
		}
	
		/// <summary>
		/// Background and the five properties after it share one pattern and differ only in the
		/// name of the child element they read and write.
		/// </summary>
		public Ui2DAnimation Background
		{
			get
			{
				try
				{
					XmlNode refItem = null;
					if(Node != null)
						refItem = Node.SelectSingleNode("Background");
					// Only an element holding exactly one text node counts as a reference, as in
					// <Background>abc</Background>, which gives the key abc. A missing or empty
					// element, a CDATA section, or extra children such as comments all make the
					// getter return null.
					if(refItem != null && refItem.HasChildNodes && refItem.ChildNodes.Count == 1 && refItem.ChildNodes[0].NodeType == XmlNodeType.Text)
					{
						 // The text is a lookup key, not the data itself; a key that
						 // FindNodeByItem cannot resolve gives null rather than an exception.
						 refItem = SIDLBrowser.Instance.FindNodeByItem(refItem.InnerText);
						 if(refItem == null)
						 	return null;
						 // The cast assumes CreateObject returns a Ui2DAnimation for the type it
						 // is asked for; any exception here is caught below.
						 return (Ui2DAnimation)SIDLBrowser.Instance.CreateObject(refItem, typeof(Ui2DAnimation));
					}
					else
						return null;
				}
				catch(Exception exception)
				{
					// The failure is raised as an error event and the getter returns null, so a
					// bad reference reads as an empty slot instead of breaking the caller.
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Background", exception));
					return null;
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode oldNode = null;
				
				// This runs before the null check, so even clearing a slot creates the template's
				// own element if it was absent. The setter has no try block, so a missing Parent
				// throws to the caller.
				if(base.Node == null)
					this.CreateOnParent(ParentPropertyName);
				oldNode = this.Node.SelectSingleNode("Background");

				if(value == null)
				{
					// Clearing a slot that has no element changes nothing and raises no notice.
					if(oldNode != null)
					{
						//special case -- just remove the node
						this.Node.RemoveChild(oldNode);
						this.OnNodeValueChanged(oldNode, typeof(Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
					return;
				}
			
				// An existing element keeps its place among its siblings; assigning InnerText
				// replaces all of its children with one text node holding the new key.
				if(oldNode != null)
					oldNode.InnerText = value.item;
				else
				{
					XmlNode newNode = this.Node.OwnerDocument.CreateElement("Background");
					this.Node.AppendChild(newNode);
					// Selecting again returns the element just appended, because no Background
					// child existed before it.
					newNode = this.Node.SelectSingleNode("Background");
					newNode.InnerText = value.item;
				}
				// Here oldNode is null when the element was newly appended, and the action passed
				// is Change in both the update and the append case.
				this.OnNodeValueChanged(oldNode, typeof(Ui2DAnimation), action);
			}
		}
	
		/// <summary>
		/// Works as Background does, through the Fill element.
		/// </summary>
		public Ui2DAnimation Fill
		{
			get
			{
				try
				{
					XmlNode refItem = null;
					if(Node != null)
						refItem = Node.SelectSingleNode("Fill");
					if(refItem != null && refItem.HasChildNodes && refItem.ChildNodes.Count == 1 && refItem.ChildNodes[0].NodeType == XmlNodeType.Text)
					{
						 refItem = SIDLBrowser.Instance.FindNodeByItem(refItem.InnerText);
						 if(refItem == null)
						 	return null;
						 return (Ui2DAnimation)SIDLBrowser.Instance.CreateObject(refItem, typeof(Ui2DAnimation));
					}
					else
						return null;
				}
				catch(Exception exception)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Fill", exception));
					return null;
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode oldNode = null;
				
				if(base.Node == null)
					this.CreateOnParent(ParentPropertyName);
				// If the template element was created just above, it has no children yet, so this
				// is null and the else branch appends a new Fill element.
				oldNode = this.Node.SelectSingleNode("Fill");

				if(value == null)
				{
					if(oldNode != null)
					{
						//special case -- just remove the node
						this.Node.RemoveChild(oldNode);
						this.OnNodeValueChanged(oldNode, typeof(Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
					return;
				}
			
				if(oldNode != null)
					oldNode.InnerText = value.item;
				else
				{
					XmlNode newNode = this.Node.OwnerDocument.CreateElement("Fill");
					this.Node.AppendChild(newNode);
					newNode = this.Node.SelectSingleNode("Fill");
					newNode.InnerText = value.item;
				}
				this.OnNodeValueChanged(oldNode, typeof(Ui2DAnimation), action);
			}
		}
	
		/// <summary>
		/// Works as Background does, through the Lines element.
		/// </summary>
		public Ui2DAnimation Lines
		{
			get
			{
				try
				{
					XmlNode refItem = null;
					if(Node != null)
						refItem = Node.SelectSingleNode("Lines");
					// Text with surrounding whitespace is passed to FindNodeByItem unchanged, so
					// the key must match exactly as stored.
					if(refItem != null && refItem.HasChildNodes && refItem.ChildNodes.Count == 1 && refItem.ChildNodes[0].NodeType == XmlNodeType.Text)
					{
						 refItem = SIDLBrowser.Instance.FindNodeByItem(refItem.InnerText);
						 if(refItem == null)
						 	return null;
						 return (Ui2DAnimation)SIDLBrowser.Instance.CreateObject(refItem, typeof(Ui2DAnimation));
					}
					else
						return null;
				}
				catch(Exception exception)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Lines", exception));
					return null;
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode oldNode = null;
				
				if(base.Node == null)
					this.CreateOnParent(ParentPropertyName);
				oldNode = this.Node.SelectSingleNode("Lines");

				if(value == null)
				{
					if(oldNode != null)
					{
						//special case -- just remove the node
						this.Node.RemoveChild(oldNode);
						this.OnNodeValueChanged(oldNode, typeof(Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
					return;
				}
			
				if(oldNode != null)
					oldNode.InnerText = value.item;
				else
				{
					XmlNode newNode = this.Node.OwnerDocument.CreateElement("Lines");
					this.Node.AppendChild(newNode);
					newNode = this.Node.SelectSingleNode("Lines");
					newNode.InnerText = value.item;
				}
				this.OnNodeValueChanged(oldNode, typeof(Ui2DAnimation), action);
			}
		}
	
		/// <summary>
		/// Works as Background does, through the LinesFill element; XPath matches the element name
		/// exactly, so LinesFill and Lines never select each other.
		/// </summary>
		public Ui2DAnimation LinesFill
		{
			get
			{
				try
				{
					XmlNode refItem = null;
					if(Node != null)
						refItem = Node.SelectSingleNode("LinesFill");
					if(refItem != null && refItem.HasChildNodes && refItem.ChildNodes.Count == 1 && refItem.ChildNodes[0].NodeType == XmlNodeType.Text)
					{
						 refItem = SIDLBrowser.Instance.FindNodeByItem(refItem.InnerText);
						 if(refItem == null)
						 	return null;
						 return (Ui2DAnimation)SIDLBrowser.Instance.CreateObject(refItem, typeof(Ui2DAnimation));
					}
					else
						return null;
				}
				catch(Exception exception)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting LinesFill", exception));
					return null;
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode oldNode = null;
				
				if(base.Node == null)
					this.CreateOnParent(ParentPropertyName);
				oldNode = this.Node.SelectSingleNode("LinesFill");

				if(value == null)
				{
					if(oldNode != null)
					{
						//special case -- just remove the node
						this.Node.RemoveChild(oldNode);
						// The removed node is passed as the old node, so listeners can still read
						// the key it held.
						this.OnNodeValueChanged(oldNode, typeof(Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
					return;
				}
			
				if(oldNode != null)
					oldNode.InnerText = value.item;
				else
				{
					XmlNode newNode = this.Node.OwnerDocument.CreateElement("LinesFill");
					this.Node.AppendChild(newNode);
					newNode = this.Node.SelectSingleNode("LinesFill");
					newNode.InnerText = value.item;
				}
				this.OnNodeValueChanged(oldNode, typeof(Ui2DAnimation), action);
			}
		}
	
		/// <summary>
		/// Works as Background does, through the EndCapRight element.
		/// </summary>
		public Ui2DAnimation EndCapRight
		{
			get
			{
				try
				{
					XmlNode refItem = null;
					if(Node != null)
						refItem = Node.SelectSingleNode("EndCapRight");
					// If the template holds several EndCapRight elements, SelectSingleNode reads
					// only the first, and the setter likewise updates or removes only that one.
					if(refItem != null && refItem.HasChildNodes && refItem.ChildNodes.Count == 1 && refItem.ChildNodes[0].NodeType == XmlNodeType.Text)
					{
						 refItem = SIDLBrowser.Instance.FindNodeByItem(refItem.InnerText);
						 if(refItem == null)
						 	return null;
						 return (Ui2DAnimation)SIDLBrowser.Instance.CreateObject(refItem, typeof(Ui2DAnimation));
					}
					else
						return null;
				}
				catch(Exception exception)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting EndCapRight", exception));
					return null;
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode oldNode = null;
				
				if(base.Node == null)
					this.CreateOnParent(ParentPropertyName);
				oldNode = this.Node.SelectSingleNode("EndCapRight");

				if(value == null)
				{
					if(oldNode != null)
					{
						//special case -- just remove the node
						this.Node.RemoveChild(oldNode);
						this.OnNodeValueChanged(oldNode, typeof(Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
					return;
				}
			
				if(oldNode != null)
					oldNode.InnerText = value.item;
				else
				{
					XmlNode newNode = this.Node.OwnerDocument.CreateElement("EndCapRight");
					this.Node.AppendChild(newNode);
					newNode = this.Node.SelectSingleNode("EndCapRight");
					newNode.InnerText = value.item;
				}
				this.OnNodeValueChanged(oldNode, typeof(Ui2DAnimation), action);
			}
		}
	
		/// <summary>
		/// Works as Background does, through the EndCapLeft element.
		/// </summary>
		public Ui2DAnimation EndCapLeft
		{
			get
			{
				try
				{
					XmlNode refItem = null;
					if(Node != null)
						refItem = Node.SelectSingleNode("EndCapLeft");
					if(refItem != null && refItem.HasChildNodes && refItem.ChildNodes.Count == 1 && refItem.ChildNodes[0].NodeType == XmlNodeType.Text)
					{
						 refItem = SIDLBrowser.Instance.FindNodeByItem(refItem.InnerText);
						 if(refItem == null)
						 	return null;
						 return (Ui2DAnimation)SIDLBrowser.Instance.CreateObject(refItem, typeof(Ui2DAnimation));
					}
					else
						return null;
				}
				catch(Exception exception)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting EndCapLeft", exception));
					return null;
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode oldNode = null;
				
				if(base.Node == null)
					this.CreateOnParent(ParentPropertyName);
				oldNode = this.Node.SelectSingleNode("EndCapLeft");

				if(value == null)
				{
					if(oldNode != null)
					{
						//special case -- just remove the node
						this.Node.RemoveChild(oldNode);
						this.OnNodeValueChanged(oldNode, typeof(Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
					return;
				}
			
				// Only value.item is stored, so the reference survives as long as a node with that
				// key can still be found later.
				if(oldNode != null)
					oldNode.InnerText = value.item;
				else
				{
					XmlNode newNode = this.Node.OwnerDocument.CreateElement("EndCapLeft");
					this.Node.AppendChild(newNode);
					newNode = this.Node.SelectSingleNode("EndCapLeft");
					newNode.InnerText = value.item;
				}
				// Notifies after the document has changed, so listeners see the new text when they
				// handle the event.
				this.OnNodeValueChanged(oldNode, typeof(Ui2DAnimation), action);
			}
		}
	}
}
