/*
 * Base class for the static screen pieces. It adds to SIDL.ScreenPiece an AutoDraw flag stored as
 * True or False text in an AutoDraw child element. Unlike the other flags, AutoDraw defaults to
 * true. A missing node, a missing or empty element, and text that Convert.ToBoolean rejects all
 * read as true; in the last case the error is first reported through SIDLBrowser.Instance.
 */
using System;

namespace SIDL
{
	#region class StaticScreenPiece
	[global::System.ComponentModel.TypeConverterAttribute( typeof(SIDL.ReferenceConverter))]
	public class StaticScreenPiece : SIDL.ScreenPiece
	{
		#region Constructor
		public StaticScreenPiece()
		{
		}
		#endregion

		#region CreateOnParent
		/// <summary>
		/// Appends an element named elementName under the parent's node and makes it this piece's
		/// Node; Parent.Node must exist.
		/// </summary>
		public void CreateOnParent(string elementName)
		{
			this.Node = this.Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
		}
		#endregion

		#region AutoDraw Property
    	public bool AutoDraw
		{
			get
			{
				try
				{
					global::System.Xml.XmlNode xmlNode = null;
					if (Node != null)
					{
						xmlNode = Node.SelectSingleNode("AutoDraw");
					}

					if (xmlNode == null || xmlNode.InnerText == string.Empty)
					{
						return Convert.ToBoolean(true);
					}
					return Convert.ToBoolean(xmlNode.InnerText);
				}
				catch (global::System.Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting AutoDraw", error));
					return Convert.ToBoolean(true);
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

				oldNode = Node.SelectSingleNode("AutoDraw");
				if (oldNode == null)
				{
					global::System.Xml.XmlNode newElement = Node.OwnerDocument.CreateElement("AutoDraw");
					Node.AppendChild(newElement);
				}


				// Set the value
				Node.SelectSingleNode("AutoDraw").InnerText = value.ToString();

				// The notification always carries action Change and the element found before the
				// write, which is null on the first set.
				OnNodeValueChanged(oldNode, typeof(bool), action);
			}
		}
		#endregion
	}
	#endregion
}
