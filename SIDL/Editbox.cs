/*
 * Exposes an edit box's multiline setting as a bool stored in the Style_Multiline child of Node.
 * The getter converts the element's text and returns false when Node, the element or its text is
 * missing, reporting parse failures through SIDLBrowser.Instance instead of throwing; the setter
 * creates Node under the parent if needed, writes the value and calls OnNodeValueChanged.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;

namespace SIDL
{
///<summary>
///SIDL Editbox - used to allow user input
///</summary>
    [TypeConverter(typeof(ReferenceConverter))]
    public class Editbox : Control
    {
        public Editbox() : base()
        {
        }
        public void CreateOnParent(string elementName)
        {
            Node = Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
        }
        public bool Style_Multiline
        {
            get {
                try
                { 
                    XmlNode child = null;
                    if (Node != null)
                    {
                        child = Node.SelectSingleNode("Style_Multiline");
                    }                     
                    if (child != null && child.InnerText != string.Empty)
                    {
                        // Convert.ToBoolean accepts "True" or "false" in any case; text such as
                        // "1" or "yes" throws and ends in the catch, which returns false.
                        return Convert.ToBoolean(child.InnerText);
                    }
                    else
                    {
                        return false;
                    }
                }
                catch(Exception e)
                {
                    SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs(
                        "Error getting Style_Multiline", e));
                    return false;
                }
            }
            set
            {
                XmlNodeChangedAction action = XmlNodeChangedAction.Change;
                XmlNode existingNode = null;
                if (Node == null)
                {
                    CreateOnParent(ParentPropertyName);
                }
                existingNode = Node.SelectSingleNode("Style_Multiline");
                if (existingNode == null)
                {
                    XmlNode newNode = Node.OwnerDocument.CreateElement("Style_Multiline");
                    Node.AppendChild(newNode);
                }
                // bool.ToString writes "True" or "False", which the getter parses back.
                Node.SelectSingleNode("Style_Multiline").InnerText = value.ToString();
                OnNodeValueChanged(existingNode, typeof(bool), action);
            }
        }
    }
}
