/*
 * Exposes a combobox's settings as typed properties kept in child elements of the XML element held
 * in Node. Getters read a child's text and fall back to null, 0 or an empty result, reporting any
 * exception through SIDLBrowser.Instance.OnSIDLErrorRaisedHandler instead of throwing. Setters
 * create Node under the parent's element through CreateOnParent when needed, edit the child and
 * call OnNodeValueChanged. Button stores only the name of another item, while Choices is stored as
 * one repeated element per string.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;

namespace SIDL
{
///<summary>
///SIDL Combobox - can support list  of choices
///</summary>
    [TypeConverter(typeof(ReferenceConverter))]
    public class Combobox : Control
    {
        public Combobox() : base()
        {
        }
        /// <summary>
        /// Appends a new element named elementName under Parent.Node and makes it this control's
        /// Node; Parent and Parent.Node must be set, and each call adds another element.
        /// </summary>
        public void CreateOnParent(string elementName)
        {
            Node = Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
        }
        public ButtonDrawTemplate Button
        {
            get {
                try
                { 
                    XmlNode child = null;
                    if (Node != null)
                    {
                        child = Node.SelectSingleNode("Button");
                    }                     
                    // Reads only when the Button element holds exactly one child and it is text
                    // naming the referenced item; an empty element, or one with nested elements or
                    // comments, yields null.
                    if (child != null && child.HasChildNodes && child.ChildNodes.Count == 1 && child.ChildNodes[0].NodeType == XmlNodeType.Text)
                    {
                        // Swaps the reference element for the element of the named item; an
                        // unknown name leaves null and the property returns null.
                        child = SIDLBrowser.Instance.FindNodeByItem(child.InnerText);
                        if (child == null)
                        {
                            return null;
                        }
                        return (ButtonDrawTemplate)(SIDLBrowser.Instance.CreateObject(child, typeof(ButtonDrawTemplate)));
                    }
                    else
                    {
                        return null;
                    }
                }
                catch(Exception e)
                {
                    SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs(
                        "Error getting Button", e));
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
                existingNode = Node.SelectSingleNode("Button");
                // A null value deletes the Button element and reports a Remove; with no element
                // present nothing is changed or reported.
                if (value == null)
                {
                    if (existingNode != null)
                    {
                        Node.RemoveChild(existingNode);
                        OnNodeValueChanged(existingNode, typeof(ButtonDrawTemplate), XmlNodeChangedAction.Remove);
                    }
                    return;
                }
                if (existingNode != null)
                {
                    existingNode.InnerText = value.item;
                }
                else
                {
                    XmlNode newNode = Node.OwnerDocument.CreateElement("Button");
                    Node.AppendChild(newNode);
                    Node.SelectSingleNode("Button").InnerText = value.item;
                }
                // existingNode is still the element found before the change, which is null when
                // the element was just appended.
                OnNodeValueChanged(existingNode, typeof(ButtonDrawTemplate), action);
            }
        }
        public int ListHeight
        {
            get {
                try
                { 
                    XmlNode child = null;
                    if (Node != null)
                    {
                        child = Node.SelectSingleNode("ListHeight");
                    }                     
                    // Empty text counts as unset and gives 0 with no error; text such as "120"
                    // gives 120, while text that is not an integer makes Convert.ToInt32 throw, so
                    // the catch reports it and returns 0.
                    if (child != null && child.InnerText != string.Empty)
                    {
                        return Convert.ToInt32(child.InnerText);
                    }
                    else
                    {
                        return 0;
                    }
                }
                catch(Exception e)
                {
                    SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs(
                        "Error getting ListHeight", e));
                    return 0;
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
                existingNode = Node.SelectSingleNode("ListHeight");
                if (existingNode == null)
                {
                    XmlNode newNode = Node.OwnerDocument.CreateElement("ListHeight");
                    Node.AppendChild(newNode);
                }
                // Looked up again because newNode exists only inside the branch above;
                // value.ToString() writes the form the getter parses back.
                Node.SelectSingleNode("ListHeight").InnerText = value.ToString();
                OnNodeValueChanged(existingNode, typeof(int), action);
            }
        }
        public string[] Choices
        {
            get {
                try
                { 
                    // No Node check precedes this, so a missing Node throws inside the try and the
                    // getter reports it and returns null; with no Choices elements it returns an
                    // empty array.
                    XmlNodeList nodeList = Node.SelectNodes("Choices");
                    string[] result = new string[nodeList.Count];
                    for (int i = 0; i < nodeList.Count; i++)
                    {
                        result[i] = Convert.ToString(nodeList[i].InnerText);
                    }
                    return result;
                }
                catch(Exception e)
                {
                    SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs(
                        "Error getting Choices", e));
                    return null;
                }
            }
            set
            {
                XmlNodeChangedAction action = XmlNodeChangedAction.Change;
                // Unlike the other setters this one does not call CreateOnParent, so Node must
                // already be set.
                XmlNodeList nodeList = Node.SelectNodes("Choices");
                if(nodeList != null)
                {
                    for(int i=0;i<nodeList.Count;i++)
                    {
                        // All old Choices elements are removed first, so the stored list matches
                        // value instead of growing with each assignment.
                        Node.RemoveChild(nodeList[i]);
                    }
                }
                // A null or empty array leaves no Choices elements; otherwise three strings
                // produce three Choices elements appended after the element's other children, in
                // array order.
                if (value != null && value.Length > 0)
                {
                    for (int i = 0; i < value.Length; i++)
                    {
                        XmlNode choicesNode = Node.OwnerDocument.CreateElement("Choices");
                        choicesNode.InnerText = value[i];
                        Node.AppendChild(choicesNode);
                    }
                }
                OnNodeValueChanged(Node, typeof(string[]), action);
            }
        }
    }
}
