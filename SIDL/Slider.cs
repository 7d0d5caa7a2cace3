/*
 * Gives a slider its SliderArt setting, stored in Node as a child element whose text names another
 * item. Reading resolves that name through SIDLBrowser.Instance.FindNodeByItem and builds a
 * SliderDrawTemplate from the found element with CreateObject; writing stores value.item, or
 * removes the element for null, creating Node under the parent first if needed, and then calls
 * OnNodeValueChanged.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;

namespace SIDL
{
///<summary>
///SIDL_Control_Slider
///</summary>
    [TypeConverter(typeof(ReferenceConverter))]
    public class Slider : Control
    {
        public Slider() : base()
        {
        }
        public void CreateOnParent(string elementName)
        {
            // Creates an element named elementName under Parent.Node and stores it as Node.
            Node = Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
        }
        public SliderDrawTemplate SliderArt
        {
            get {
                try
                { 
                    XmlNode child = null;
                    if (Node != null)
                    {
                        child = Node.SelectSingleNode("SliderArt");
                    }                     
                    // Resolves only when SliderArt holds exactly one text child; an empty element
                    // or mixed content returns null, as does a name FindNodeByItem cannot match.
                    if (child != null && child.HasChildNodes && child.ChildNodes.Count == 1 && child.ChildNodes[0].NodeType == XmlNodeType.Text)
                    {
                        child = SIDLBrowser.Instance.FindNodeByItem(child.InnerText);
                        if (child == null)
                        {
                            return null;
                        }
                        return (SliderDrawTemplate)(SIDLBrowser.Instance.CreateObject(child, typeof(SliderDrawTemplate)));
                    }
                    else
                    {
                        return null;
                    }
                }
                catch(Exception e)
                {
                    SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs(
                        "Error getting SliderArt", e));
                    return null;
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
                existingNode = Node.SelectSingleNode("SliderArt");
                // Null removes SliderArt and reports Remove; if there was no element, the setter
                // returns without any notification.
                if (value == null)
                {
                    if (existingNode != null)
                    {
                        Node.RemoveChild(existingNode);
                        OnNodeValueChanged(existingNode, typeof(SliderDrawTemplate), XmlNodeChangedAction.Remove);
                    }
                    return;
                }
                if (existingNode != null)
                {
                    existingNode.InnerText = value.item;
                }
                else
                {
                    XmlNode newNode = Node.OwnerDocument.CreateElement("SliderArt");
                    Node.AppendChild(newNode);
                    Node.SelectSingleNode("SliderArt").InnerText = value.item;
                }
                // Reported as Change even when the element was new; existingNode is then null.
                OnNodeValueChanged(existingNode, typeof(SliderDrawTemplate), action);
            }
        }
    }
}
