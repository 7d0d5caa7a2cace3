/*
 * Holds a label's settings as child elements of the XML element in Node: the integer EQType and
 * the flags NoWrap, AlignCenter and AlignRight. Each getter reads a child's text and converts it,
 * returning 0 or false for a missing Node, element or text, and reporting conversion errors
 * through SIDLBrowser.Instance.OnSIDLErrorRaisedHandler before returning the same default. Each
 * setter creates Node under Parent.Node via CreateOnParent if needed, adds the child element when
 * absent, writes value.ToString() and calls OnNodeValueChanged.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;

namespace SIDL
{
///<summary>
///SIDL_Control_Label
///</summary>
    [TypeConverter(typeof(ReferenceConverter))]
    public class Label : Control
    {
        public Label() : base()
        {
        }
        /// <summary>
        /// Appends a new element named elementName under Parent.Node and keeps it as Node; Parent
        /// and its Node must be set.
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
                    // Empty text counts as unset and returns 0 with no error; "12" returns 12, and
                    // text that is not an integer throws and is reported by the catch.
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
                // Finds the element again so the text goes to the one just appended or the one
                // already there.
                Node.SelectSingleNode("EQType").InnerText = value.ToString();
                // existingNode is the pre-append lookup, null when EQType was absent before this
                // call.
                OnNodeValueChanged(existingNode, typeof(int), action);
            }
        }
        public bool NoWrap
        {
            get {
                try
                { 
                    XmlNode child = null;
                    if (Node != null)
                    {
                        child = Node.SelectSingleNode("NoWrap");
                    }                     
                    if (child != null && child.InnerText != string.Empty)
                    {
                        // Convert.ToBoolean accepts only "True" or "False" in any case, trimmed of
                        // whitespace; other text such as "1" throws and the catch returns false.
                        return Convert.ToBoolean(child.InnerText);
                    }
                    else
                    {
                        return Convert.ToBoolean(false);
                    }
                }
                catch(Exception e)
                {
                    SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs(
                        "Error getting NoWrap", e));
                    return Convert.ToBoolean(false);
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
                // Setting false still writes a NoWrap element holding "False" rather than removing
                // it, so a stored false and a missing element read the same.
                existingNode = Node.SelectSingleNode("NoWrap");
                if (existingNode == null)
                {
                    XmlNode newNode = Node.OwnerDocument.CreateElement("NoWrap");
                    Node.AppendChild(newNode);
                }
                // bool.ToString gives "True" or "False", the form the getter parses.
                Node.SelectSingleNode("NoWrap").InnerText = value.ToString();
                OnNodeValueChanged(existingNode, typeof(bool), action);
            }
        }
        public bool AlignCenter
        {
            get {
                try
                { 
                    XmlNode child = null;
                    if (Node != null)
                    {
                        child = Node.SelectSingleNode("AlignCenter");
                    }                     
                    if (child != null && child.InnerText != string.Empty)
                    {
                        // Parsed like NoWrap; a missing element means false.
                        return Convert.ToBoolean(child.InnerText);
                    }
                    else
                    {
                        return Convert.ToBoolean(false);
                    }
                }
                catch(Exception e)
                {
                    SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs(
                        "Error getting AlignCenter", e));
                    return Convert.ToBoolean(false);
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
                // A missing element is appended at the end of Node's children before its text is
                // set.
                existingNode = Node.SelectSingleNode("AlignCenter");
                if (existingNode == null)
                {
                    XmlNode newNode = Node.OwnerDocument.CreateElement("AlignCenter");
                    Node.AppendChild(newNode);
                }
                Node.SelectSingleNode("AlignCenter").InnerText = value.ToString();
                OnNodeValueChanged(existingNode, typeof(bool), action);
            }
        }
        public bool AlignRight
        {
            get {
                try
                { 
                    XmlNode child = null;
                    if (Node != null)
                    {
                        child = Node.SelectSingleNode("AlignRight");
                    }                     
                    if (child != null && child.InnerText != string.Empty)
                    {
                        // Independent of AlignCenter: both elements can hold True at once, as
                        // neither setter touches the other.
                        return Convert.ToBoolean(child.InnerText);
                    }
                    else
                    {
                        return Convert.ToBoolean(false);
                    }
                }
                catch(Exception e)
                {
                    SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs(
                        "Error getting AlignRight", e));
                    return Convert.ToBoolean(false);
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
                existingNode = Node.SelectSingleNode("AlignRight");
                if (existingNode == null)
                {
                    XmlNode newNode = Node.OwnerDocument.CreateElement("AlignRight");
                    Node.AppendChild(newNode);
                }
                // Writes "True" or "False" into the element, creating it on first use.
                Node.SelectSingleNode("AlignRight").InnerText = value.ToString();
                OnNodeValueChanged(existingNode, typeof(bool), action);
            }
        }
    }
}
