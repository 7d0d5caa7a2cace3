/*
 * Adds three text layout flags to a static screen piece, NoWrap, AlignCenter and AlignRight, each
 * stored as True or False text in a child element of the piece's XML node. All three read false
 * when the node or element is missing or empty. They also read false when Convert.ToBoolean fails,
 * after the error is reported through SIDLBrowser.Instance.OnSIDLErrorRaisedHandler. Writing any
 * of them first gives the piece its own element under the parent if it has none, then sets the
 * text and calls OnNodeValueChanged with action Change. The flags are independent, and nothing
 * here stops AlignCenter and AlignRight from both being true.
 */
using System;

namespace SIDL
{
	#region class StaticText
	[global::System.ComponentModel.TypeConverterAttribute( typeof(SIDL.ReferenceConverter))]
	public class StaticText : SIDL.StaticScreenPiece
	{
		#region Constructor
		public StaticText()
		{
		}
		#endregion

		#region CreateOnParent
		/// <summary>
		/// Appends a new element named elementName under the parent's node and adopts it as Node;
		/// Parent.Node must exist.
		/// </summary>
		public void CreateOnParent(string elementName)
		{
			this.Node = this.Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
		}
		#endregion

		#region NoWrap Property
		/// <summary>
		/// Shown under Behavior in a property grid. It is written through bool.ToString, so the
		/// stored text is True or False.
		/// </summary>
		[global::System.ComponentModel.CategoryAttribute("Behavior")]
    	public bool NoWrap
		{
			get
			{
				try
				{
					global::System.Xml.XmlNode xmlNode = null;
					if (Node != null)
					{
						xmlNode = Node.SelectSingleNode("NoWrap");
					}

					if (xmlNode == null || xmlNode.InnerText == string.Empty)
					{
						return Convert.ToBoolean(false);
					}
					return Convert.ToBoolean(xmlNode.InnerText);
				}
				catch (global::System.Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting NoWrap", error));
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

				// Captured before the element is created, so it is null on the first write.
				oldNode = Node.SelectSingleNode("NoWrap");
				if (oldNode == null)
				{
					global::System.Xml.XmlNode newElement = Node.OwnerDocument.CreateElement("NoWrap");
					Node.AppendChild(newElement);
				}


				// Set the value
				Node.SelectSingleNode("NoWrap").InnerText = value.ToString();

				OnNodeValueChanged(oldNode, typeof(bool), action);
			}
		}
		#endregion
		#region AlignCenter Property
		/// <summary>
		/// Kept in its own AlignCenter element; setting it leaves NoWrap and AlignRight untouched.
		/// </summary>
		[global::System.ComponentModel.CategoryAttribute("Behavior")]
    	public bool AlignCenter
		{
			get
			{
				try
				{
					global::System.Xml.XmlNode xmlNode = null;
					if (Node != null)
					{
						xmlNode = Node.SelectSingleNode("AlignCenter");
					}

					if (xmlNode == null || xmlNode.InnerText == string.Empty)
					{
						return Convert.ToBoolean(false);
					}
					return Convert.ToBoolean(xmlNode.InnerText);
				}
				catch (global::System.Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting AlignCenter", error));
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

				oldNode = Node.SelectSingleNode("AlignCenter");
				if (oldNode == null)
				{
					global::System.Xml.XmlNode newElement = Node.OwnerDocument.CreateElement("AlignCenter");
					Node.AppendChild(newElement);
				}


				// Set the value
				Node.SelectSingleNode("AlignCenter").InnerText = value.ToString();

				OnNodeValueChanged(oldNode, typeof(bool), action);
			}
		}
		#endregion
		#region AlignRight Property
		/// <summary>
		/// Stored in its own AlignRight element; setting it does not change AlignCenter.
		/// </summary>
		[global::System.ComponentModel.CategoryAttribute("Behavior")]
    	public bool AlignRight
		{
			get
			{
				try
				{
					global::System.Xml.XmlNode xmlNode = null;
					if (Node != null)
					{
						xmlNode = Node.SelectSingleNode("AlignRight");
					}

					if (xmlNode == null || xmlNode.InnerText == string.Empty)
					{
						return Convert.ToBoolean(false);
					}
					return Convert.ToBoolean(xmlNode.InnerText);
				}
				catch (global::System.Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting AlignRight", error));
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

				oldNode = Node.SelectSingleNode("AlignRight");
				if (oldNode == null)
				{
					global::System.Xml.XmlNode newElement = Node.OwnerDocument.CreateElement("AlignRight");
					Node.AppendChild(newElement);
				}


				// Set the value
				Node.SelectSingleNode("AlignRight").InnerText = value.ToString();

				// The action stays Change whether the AlignRight element was just added or already
				// present.
				OnNodeValueChanged(oldNode, typeof(bool), action);
			}
		}
		#endregion
	}
	#endregion
}
