/*
 * Stores an inventory slot's settings as child elements of the XML element in Node: the integers
 * EQType, ItemOffsetX and ItemOffsetY, and Background, which holds only the name of another item.
 * Getters read a child's text, convert it, and on a missing Node, element or text fall back to 0
 * or null; any exception is reported through SIDLBrowser.Instance.OnSIDLErrorRaisedHandler and the
 * same default is returned. Setters create Node under Parent.Node through CreateOnParent when it
 * is absent, add the child element if needed, write its text and then call OnNodeValueChanged.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;

namespace SIDL
{
///<summary>
///SIDL_Control_InvSlot
///</summary>
    [TypeConverter(typeof(ReferenceConverter))]
    public class InvSlot : Control
    {
        public InvSlot() : base()
        {
        }
        /// <summary>
        /// Makes a new element named elementName, appends it to Parent.Node and keeps it as Node;
        /// each call appends one more element.
        /// </summary>
        public void CreateOnParent(string elementName)
        {
            Node = Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
        }
        public int EQType
        {
            get {
                try
                { 
                    XmlNode child = null;
                    if (Node != null)
                    {
                        child = Node.SelectSingleNode("EQType");
                    }                     
                    // An empty or missing element gives 0 without an error; "abc" or a value past
                    // int range makes Convert.ToInt32 throw, so the catch reports it and also
                    // returns 0.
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
                        "Error getting EQType", e));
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
                existingNode = Node.SelectSingleNode("EQType");
                if (existingNode == null)
                {
                    XmlNode newNode = Node.OwnerDocument.CreateElement("EQType");
                    Node.AppendChild(newNode);
                }
                // Looked up again after the optional append, so it finds either the old element or
                // the new one.
                Node.SelectSingleNode("EQType").InnerText = value.ToString();
                // existingNode holds the element found before any append, so it is null on the
                // first write of EQType.
                OnNodeValueChanged(existingNode, typeof(int), action);
            }
        }
        public Ui2DAnimation Background
        {
            get {
                try
                { 
                    XmlNode child = null;
                    if (Node != null)
                    {
                        child = Node.SelectSingleNode("Background");
                    }                     
                    // Background is read only when its element holds a single text node, the name
                    // of the referenced item; nested elements or an empty element give null.
                    if (child != null && child.HasChildNodes && child.ChildNodes.Count == 1 && child.ChildNodes[0].NodeType == XmlNodeType.Text)
                    {
                        // Resolves that name to the item's own element; if none matches, the
                        // getter returns null.
                        child = SIDLBrowser.Instance.FindNodeByItem(child.InnerText);
                        if (child == null)
                        {
                            return null;
                        }
                        // CreateObject builds a Ui2DAnimation from the resolved element; a result
                        // of another type makes the cast throw, which the catch reports.
                        return (Ui2DAnimation)(SIDLBrowser.Instance.CreateObject(child, typeof(Ui2DAnimation)));
                    }
                    else
                    {
                        return null;
                    }
                }
                catch(Exception e)
                {
                    SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs(
                        "Error getting Background", e));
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
                existingNode = Node.SelectSingleNode("Background");
                // Assigning null removes the Background element and reports a Remove, or does
                // nothing if no element exists.
                if (value == null)
                {
                    if (existingNode != null)
                    {
                        Node.RemoveChild(existingNode);
                        OnNodeValueChanged(existingNode, typeof(Ui2DAnimation), XmlNodeChangedAction.Remove);
                    }
                    return;
                }
                if (existingNode != null)
                {
                    // Only value.item is written, so the stored element refers to the item by name
                    // instead of holding its settings.
                    existingNode.InnerText = value.item;
                }
                else
                {
                    XmlNode newNode = Node.OwnerDocument.CreateElement("Background");
                    Node.AppendChild(newNode);
                    Node.SelectSingleNode("Background").InnerText = value.item;
                }
                OnNodeValueChanged(existingNode, typeof(Ui2DAnimation), action);
            }
        }
        public int ItemOffsetX
        {
            get {
                try
                { 
                    XmlNode child = null;
                    if (Node != null)
                    {
                        child = Node.SelectSingleNode("ItemOffsetX");
                    }                     
                    if (child != null && child.InnerText != string.Empty)
                    {
                        // Same rule as EQType: empty or missing text gives 0, unparsable text is
                        // reported and gives 0.
                        return Convert.ToInt32(child.InnerText);
                    }
                    else
                    {
                        return Convert.ToInt32(0);
                    }
                }
                catch(Exception e)
                {
                    SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs(
                        "Error getting ItemOffsetX", e));
                    return Convert.ToInt32(0);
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
                existingNode = Node.SelectSingleNode("ItemOffsetX");
                if (existingNode == null)
                {
                    XmlNode newNode = Node.OwnerDocument.CreateElement("ItemOffsetX");
                    Node.AppendChild(newNode);
                }
                // value.ToString() writes a plain integer such as "-4" that the getter parses back
                // to -4.
                Node.SelectSingleNode("ItemOffsetX").InnerText = value.ToString();
                OnNodeValueChanged(existingNode, typeof(int), action);
            }
        }
        public int ItemOffsetY
        {
            get {
                try
                { 
                    XmlNode child = null;
                    if (Node != null)
                    {
                        child = Node.SelectSingleNode("ItemOffsetY");
                    }                     
                    if (child != null && child.InnerText != string.Empty)
                    {
                        return Convert.ToInt32(child.InnerText);
                    }
                    else
                    {
                        return Convert.ToInt32(0);
                    }
                }
                catch(Exception e)
                {
                    SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs(
                        "Error getting ItemOffsetY", e));
                    return Convert.ToInt32(0);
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
                existingNode = Node.SelectSingleNode("ItemOffsetY");
                if (existingNode == null)
                {
                    XmlNode newNode = Node.OwnerDocument.CreateElement("ItemOffsetY");
                    Node.AppendChild(newNode);
                }
                Node.SelectSingleNode("ItemOffsetY").InnerText = value.ToString();
                // As in the other setters, existingNode is null when ItemOffsetY was just created.
                OnNodeValueChanged(existingNode, typeof(int), action);
            }
        }
    }
}
