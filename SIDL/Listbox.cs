/*
 * Exposes a listbox's OwnerDraw flag and its column list as properties stored in child elements of
 * Node, in the same read-with-default, write-in-place way as the other controls.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;
using BELTATRA.Utilities;

namespace SIDL
{
	[TypeConverter(typeof(ReferenceConverter))]
	public class Listbox : Control
	{
		private SIDLArray mColumns=null;

		public Listbox()
		{
		}

		public void CreateOnParent(string elementName)
		{
			Node = Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
		}

		/// <summary>
		/// Every Columns child, in document order, becomes a ListboxColumn via
		/// SIDLBrowser.CreateObjects. If Node is null, SelectNodes throws; the error is reported
		/// and the result is null.
		/// </summary>
		public SIDLArray Columns
		{
			get
			{
				try
				{
					XmlNodeList tempList = Node.SelectNodes("Columns");
					return SIDLBrowser.Instance.CreateObjects(tempList, typeof(ListboxColumn));
				}
				catch (Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Columns",error));
					return null;
				}
			}
			// Unlike the other setters, this one doesn't call CreateOnParent, so Node must already
			// exist. Existing Columns children are removed first, then each item's Node is
			// appended in array order. A null or empty value clears the list.
			set
			{
				XmlNodeChangedAction nodeAction = XmlNodeChangedAction.Change;
				XmlNodeList tempNodeList = Node.SelectNodes("Columns");
				if (tempNodeList!=null) 
				{
					for (int tempIndex=0; tempIndex<tempNodeList.Count; tempIndex++) 
					{
						Node.RemoveChild(tempNodeList[tempIndex]);
					}
				}
				if ((value != null) && (value.Count > 0)) 
				{ 
					for (int tempIndex=0; tempIndex<value.Count; tempIndex++) 
					{
						Node.AppendChild(value[tempIndex].Node);
					}
				}	
				// Passes the listbox's own Node rather than a single child element.
				OnNodeValueChanged(Node,typeof(SIDLArray),nodeAction);
			}
		}

		/// <summary>
		/// Reads as false when the element is absent, empty or unparseable. The setter writes
		/// "True" or "False".
		/// </summary>
		public bool OwnerDraw
		{
			get
			{
				try
				{
					XmlNode tempNode = null;
					if (Node != null) 
					{
						tempNode = Node.SelectSingleNode("OwnerDraw");
					}
					if ((tempNode == null) || (tempNode.InnerText == string.Empty)) 
					{
						return false;
					}
					else 
					{
						return Convert.ToBoolean(tempNode.InnerText);
					}
				}
				catch (Exception error)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting OwnerDraw",error));
					return false;
				}
			}
			set
			{
				XmlNodeChangedAction nodeAction = XmlNodeChangedAction.Change;
				XmlNode tempNode = null;
				if (Node == null)
				{
					CreateOnParent(ParentPropertyName);				
				}
				tempNode = Node.SelectSingleNode("OwnerDraw");
				if (tempNode == null)
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("OwnerDraw");
					Node.AppendChild(newNode);
				}
				Node.SelectSingleNode("OwnerDraw").InnerText = value.ToString();
				OnNodeValueChanged(tempNode, typeof(bool), nodeAction);
			}
		}
	}
}
