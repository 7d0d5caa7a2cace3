/*
 * Exposes a spell gem's draw template and the integer offsets SpellIconOffsetX and
 * SpellIconOffsetY, all stored as child elements of the XML element in Node. Unlike the name-only
 * references on other controls, the draw template is a whole nested element that
 * SIDLBrowser.Instance turns into an object when read. While no such element exists the getter
 * hands back one cached template tied to this control, and the setter inserts or replaces the
 * element from value.Node and then calls SetObject on the getter's result. Read errors are
 * reported through OnSIDLErrorRaisedHandler and give null or 0.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;

namespace SIDL
{
///<summary>
///SIDL_Control_SpellGem
///</summary>
    [TypeConverter(typeof(ReferenceConverter))]
    public class SpellGem : Control
    {
        /// <summary>
        /// Cached template returned while Node has no SpellGemDrawTemplate element; created on the
        /// first such read and kept for later reads.
        /// </summary>
        private SpellGemDrawTemplate mSpellGemDrawTemplate = null;
        public SpellGem() : base()
        {
        }
        public void CreateOnParent(string elementName)
        {
            Node = Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
        }
        public SpellGemDrawTemplate SpellGemDrawTemplate
        {
            get
            {
                try { 
                    XmlNode child = null;
                    if (Node != null)
                    {
                        child = Node.SelectSingleNode("SpellGemDrawTemplate");
                    }
                    if (child == null)
                    {
                        if (mSpellGemDrawTemplate == null)
                        {
                            mSpellGemDrawTemplate = new SIDL.SpellGemDrawTemplate();
                            // Sets Parent to this control and ParentPropertyName to the element
                            // name this getter looks for.
                            mSpellGemDrawTemplate.Parent = this;
                            mSpellGemDrawTemplate.ParentPropertyName = "SpellGemDrawTemplate";
                        }
                        // Each read without an element returns this same instance, not a new one.
                        return mSpellGemDrawTemplate;
                    }
                    else
                    {
                        if (mSpellGemDrawTemplate != null)
                        {
                            // When an element exists and a cached instance was made earlier, that
                            // instance is passed to CreateObject instead of a type.
                            return (SpellGemDrawTemplate)(SIDLBrowser.Instance.CreateObject(
                                child, mSpellGemDrawTemplate));
                        }
                        else
                        {
                            return (SpellGemDrawTemplate)(SIDLBrowser.Instance.CreateObject(
                                child, typeof(SpellGemDrawTemplate)));
                        }                        
                    }
                }
                catch(Exception e)
                {
                    SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs(
                        "Error getting SpellGemDrawTemplate", e));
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
                existingNode = Node.SelectSingleNode("SpellGemDrawTemplate");
                if (value == null)
                {
                    if (existingNode != null)
                    {
                        Node.RemoveChild(existingNode);
                        action = XmlNodeChangedAction.Remove;
                    }
                }
                else
                {
                    if (existingNode != null)
                    {
                        // value.Node takes the old element's place; it must belong to this
                        // document, since XmlNode.ReplaceChild throws for a node from another
                        // document, and a node that already has a parent is moved.
                        Node.ReplaceChild(value.Node, existingNode);
                        action = XmlNodeChangedAction.Change;
                    }
                    else
                    {
                        Node.AppendChild(value.Node);
                        // Recorded as Insert because no element existed; a null value with no
                        // element leaves the action at Change.
                        action = XmlNodeChangedAction.Insert;
                    }
                }

                if (value != null)
                {
                    // Runs after the node is placed, so the getter finds the new element and goes
                    // through CreateObject before SetObject receives value.
                    SIDLBrowser.Instance.SetObject(this.SpellGemDrawTemplate, value);
                }

                // existingNode is the element that was removed or replaced, or null when
                // value.Node was appended.
                OnNodeValueChanged(existingNode, typeof(SpellGemDrawTemplate), action);
            }
        }
        public int SpellIconOffsetX
        {
            get {
                try
                { 
                    XmlNode child = null;
                    if (Node != null)
                    {
                        child = Node.SelectSingleNode("SpellIconOffsetX");
                    }                     
                    if (child != null && child.InnerText != string.Empty)
                    {
                        // Empty or missing text gives 0 with no error; text like "x" makes
                        // Convert.ToInt32 throw, reported by the catch, which also returns 0.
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
                        "Error getting SpellIconOffsetX", e));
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
                existingNode = Node.SelectSingleNode("SpellIconOffsetX");
                if (existingNode == null)
                {
                    XmlNode newNode = Node.OwnerDocument.CreateElement("SpellIconOffsetX");
                    Node.AppendChild(newNode);
                }
                // Finds the element again after the optional append and writes value.ToString(),
                // e.g. "-3", which the getter reads back as -3.
                Node.SelectSingleNode("SpellIconOffsetX").InnerText = value.ToString();
                OnNodeValueChanged(existingNode, typeof(int), action);
            }
        }
        public int SpellIconOffsetY
        {
            get {
                try
                { 
                    XmlNode child = null;
                    if (Node != null)
                    {
                        child = Node.SelectSingleNode("SpellIconOffsetY");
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
                        "Error getting SpellIconOffsetY", e));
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
                existingNode = Node.SelectSingleNode("SpellIconOffsetY");
                if (existingNode == null)
                {
                    XmlNode newNode = Node.OwnerDocument.CreateElement("SpellIconOffsetY");
                    Node.AppendChild(newNode);
                }
                Node.SelectSingleNode("SpellIconOffsetY").InnerText = value.ToString();
                // existingNode is null here when SpellIconOffsetY was created during this call.
                OnNodeValueChanged(existingNode, typeof(int), action);
            }
        }
    }
}
