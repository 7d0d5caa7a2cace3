/*
 * Gives a static screen piece an Animation property that refers to a Ui2DAnimation by its item
 * key, stored as the text of an Animation child element. Reading resolves the key through
 * SIDLBrowser.Instance.FindNodeByItem and CreateObject. It returns null when the element, the key
 * or the target is missing, or when an error is caught and reported. Writing stores value.item, or
 * removes the element when given null.
 */
namespace SIDL
{
	#region class StaticAnimation
	[global::System.ComponentModel.TypeConverterAttribute( typeof(SIDL.ReferenceConverter))]
	public class StaticAnimation : SIDL.StaticScreenPiece
	{
		#region Constructor
		public StaticAnimation()
		{
		}
		#endregion

		#region CreateOnParent
		public void CreateOnParent(string elementName)
		{
			this.Node = this.Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
		}
		#endregion

		#region Animation Property
    	public SIDL.Ui2DAnimation Animation
		{
			get
			{
				try
				{
					global::System.Xml.XmlNode xmlNode = null;
					if (Node != null)
					{
						xmlNode = Node.SelectSingleNode("Animation");
					}

					// Only a single text child is treated as a key; any other content reads as
					// null.
					if (xmlNode != null && xmlNode.HasChildNodes && xmlNode.ChildNodes.Count == 1 && xmlNode.ChildNodes[0].NodeType == global::System.Xml.XmlNodeType.Text)
					{
						xmlNode = SIDLBrowser.Instance.FindNodeByItem(xmlNode.InnerText);

						if (xmlNode == null)
						{
							return null;
						}
						else
						{
							return (SIDL.Ui2DAnimation)SIDLBrowser.Instance.CreateObject(xmlNode, typeof(SIDL.Ui2DAnimation));
						}
					}

					return null;
				}
				catch (global::System.Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Animation", error));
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

				oldNode = Node.SelectSingleNode("Animation");
				// Null removes the element and raises a Remove notification only if an element
				// existed.
				if (value == null)
				{
					// Remove the value if it exists
					if (oldNode != null)
					{
						Node.RemoveChild(oldNode);
						OnNodeValueChanged(oldNode, typeof(SIDL.Ui2DAnimation), global::System.Xml.XmlNodeChangedAction.Remove);
					}

					return;
				}

				if (oldNode != null)
				{
					oldNode.InnerText = value.item;
				}
				else
				{
					global::System.Xml.XmlNode newElement = Node.OwnerDocument.CreateElement("Animation");
					Node.AppendChild(newElement);

					// Set the value
					Node.SelectSingleNode("Animation").InnerText = value.item;
				}

				// Change is reported with the previous element, which is null when the element was
				// created in this call.
				OnNodeValueChanged(oldNode, typeof(SIDL.Ui2DAnimation), action); 
			}
		}
		#endregion
	}
	#endregion
}
