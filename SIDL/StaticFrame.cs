/*
 * Adds a FrameTemplate reference to a static screen piece, kept as the template's item key in a
 * FrameTemplate child element of this piece's XML node. The getter turns the key back into a
 * FrameTemplate through SIDLBrowser.Instance on each read. It yields null for a missing element,
 * an unknown key, non-text content or a caught error. The setter writes value.item, removes the
 * element when given null, and then calls OnNodeValueChanged.
 */
namespace SIDL
{
	#region class StaticFrame
	[global::System.ComponentModel.TypeConverterAttribute( typeof(SIDL.ReferenceConverter))]
	public class StaticFrame : SIDL.StaticScreenPiece
	{
		#region Constructor
		public StaticFrame()
		{
		}
		#endregion

		#region CreateOnParent
		/// <summary>
		/// Creates this frame's own element under the parent's node. The setter calls it with
		/// ParentPropertyName when Node is still null.
		/// </summary>
		public void CreateOnParent(string elementName)
		{
			this.Node = this.Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
		}
		#endregion

		#region FrameTemplate Property
		/// <summary>
		/// Listed under Templates in a property grid.
		/// </summary>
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

					// A key is read only when the element's sole child is a text node.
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
				// A null value with no existing element returns without any notification.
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
	}
	#endregion
}
