/*
 * Exposes three image slots of a spell gem drawing, Holder, Background and Highlight, as
 * Ui2DAnimation references kept in XML child elements. Reads resolve each element's text key
 * through SIDLBrowser.Instance and return null when the reference is missing, malformed or fails
 * to resolve. Writes store value.item as the element's text, first creating this template's node
 * under its parent if needed, and report the edit through OnNodeValueChanged.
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
	public class SpellGemDrawTemplate : Class
	{
		public SpellGemDrawTemplate() : base()
		{
		}
	
		/// <summary>
		/// Adopts a newly appended child of the parent's node as this Node; it needs Parent.Node
		/// set and appends again on every call.
		/// </summary>
		public void CreateOnParent(string elementName)
		{
			this.Node = this.Parent.Node.AppendChild(this.Parent.Node.OwnerDocument.CreateElement(elementName));
		}
	
		/// <summary>
		/// Holder and the two properties after it share one pattern and differ only in the element
		/// name.
		/// </summary>
		public Ui2DAnimation Holder
		{
			get
			{
				try
				{
					XmlNode refItem = null;
					if(Node != null)
						refItem = Node.SelectSingleNode("Holder");
					// The reference must be a single text child; an empty element, CDATA or mixed
					// content returns null.
					if(refItem != null && refItem.HasChildNodes && refItem.ChildNodes.Count == 1 && refItem.ChildNodes[0].NodeType == XmlNodeType.Text)
					{
						 // An unknown key returns null rather than throwing.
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
					// Exceptions become an error event and a null result.
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Holder", exception));
					return null;
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode oldNode = null;
				
				// The template element is created before the null check, so clearing a slot can
				// still add an empty template element.
				if(base.Node == null)
					this.CreateOnParent(ParentPropertyName);
				oldNode = this.Node.SelectSingleNode("Holder");

				if(value == null)
				{
					// Removing a slot that is already absent raises no event.
					if(oldNode != null)
					{
						//special case -- just remove the node
						this.Node.RemoveChild(oldNode);
						this.OnNodeValueChanged(oldNode, typeof(Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
					return;
				}
			
				// Setting InnerText replaces the element's children with one text node and keeps
				// the element in place.
				if(oldNode != null)
					oldNode.InnerText = value.item;
				else
				{
					XmlNode newNode = this.Node.OwnerDocument.CreateElement("Holder");
					this.Node.AppendChild(newNode);
					newNode = this.Node.SelectSingleNode("Holder");
					newNode.InnerText = value.item;
				}
				// oldNode is null after an append, and the action is Change both for an append and
				// for an update.
				this.OnNodeValueChanged(oldNode, typeof(Ui2DAnimation), action);
			}
		}
	
		/// <summary>
		/// Works as Holder does, through the Background element.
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
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Background", exception));
					return null;
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode oldNode = null;
				
				if(base.Node == null)
					this.CreateOnParent(ParentPropertyName);
				oldNode = this.Node.SelectSingleNode("Background");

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
					XmlNode newNode = this.Node.OwnerDocument.CreateElement("Background");
					this.Node.AppendChild(newNode);
					newNode = this.Node.SelectSingleNode("Background");
					newNode.InnerText = value.item;
				}
				this.OnNodeValueChanged(oldNode, typeof(Ui2DAnimation), action);
			}
		}
	
		/// <summary>
		/// Works as Holder does, through the Highlight element.
		/// </summary>
		public Ui2DAnimation Highlight
		{
			get
			{
				try
				{
					XmlNode refItem = null;
					if(Node != null)
						refItem = Node.SelectSingleNode("Highlight");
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
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Highlight", exception));
					return null;
				}
			}
			set
			{
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode oldNode = null;
				
				if(base.Node == null)
					this.CreateOnParent(ParentPropertyName);
				oldNode = this.Node.SelectSingleNode("Highlight");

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
					XmlNode newNode = this.Node.OwnerDocument.CreateElement("Highlight");
					this.Node.AppendChild(newNode);
					// Selecting again finds the element just added, since none existed before it.
					newNode = this.Node.SelectSingleNode("Highlight");
					newNode.InnerText = value.item;
				}
				this.OnNodeValueChanged(oldNode, typeof(Ui2DAnimation), action);
			}
		}
	}
}
