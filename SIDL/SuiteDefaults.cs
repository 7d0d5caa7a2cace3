/*
 * Exposes one window draw template and six cursor animations as properties, each backed by a named
 * child element of this object's XML node. Each element stores only a text key. A getter resolves
 * that key through the SIDLBrowser singleton's FindNodeByItem and builds a typed object with
 * CreateObject; if anything throws, it reports the error through OnSIDLErrorRaisedHandler and
 * returns null. A setter first creates this object's own node under the parent if it has none yet.
 * It then adds, overwrites or removes the named child element and reports the change through the
 * inherited OnNodeValueChanged. All seven properties follow this pattern and differ only in
 * element name and result type.
 */
namespace SIDL
{
    using System;
    using System.Xml;
    using System.ComponentModel;


	/// <summary>
	/// SuiteDefaults which is a SIDL type of object.
	/// </summary>
    [TypeConverter(typeof(ReferenceConverter))]
    public class SuiteDefaults : Class {

	        /// <summary>
	        /// Leaves Node unset. A getter on a node-less instance returns null; the first setter
	        /// call builds the node through CreateOnParent.
	        /// </summary>
	        public SuiteDefaults()
            {
            }

        /// <summary>
        /// creates a node if there is none
        /// </summary>
        /// <param name="elementName">Property name with the Parent entitly (ie EntityParent.Property).  Most of
        /// the time this will be the use of ParentPropertyName passed up from the PropertyGrid (CollectionEditor) subcomponent.</param>
        public void CreateOnParent(string elementName)
        {
            // Appends a new empty element under the parent's node and adopts it as Node, so Parent
            // and Parent.Node must already be set. Each call appends another element, which is why
            // the setters call this only while Node is null.
            Node = Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
        }
      
        /// <summary>
        /// Reference to a WindowDrawTemplate, kept as the text of the DefaultWindowDrawTemplate
        /// child element. The cursor properties below repeat this pattern with Ui2DAnimation.
        /// </summary>
        public WindowDrawTemplate DefaultWindowDrawTemplate
        {
            get
            {
                try
                {
                    XmlNode subnode = null;
                    // With no backing node yet there is nothing to read, so the getter falls
                    // through to null instead of creating one.
                    if (Node != null)
                    {
                        // SelectSingleNode with a bare name matches child elements only and
                        // returns the first, so if several DefaultWindowDrawTemplate elements
                        // exist only the first is read.
                        subnode = Node.SelectSingleNode("DefaultWindowDrawTemplate");
                    }

                    // Accepts only an element whose single child is a text node. For example,
                    // <DefaultWindowDrawTemplate>Main</DefaultWindowDrawTemplate> passes and Main
                    // becomes the lookup key. An empty element has zero children and one holding
                    // text plus a comment has two, so both yield null.
                    if (subnode != null &&
                                        subnode.HasChildNodes &&
                                        subnode.ChildNodes.Count == 1 &&
                                        subnode.ChildNodes[0].NodeType == XmlNodeType.Text)
                    {
                        // The stored text is a key, not the object itself: FindNodeByItem maps it
                        // to the node that defines the template. A key with no match yields null
                        // rather than an error.
                        subnode = SIDLBrowser.Instance.FindNodeByItem(subnode.InnerText);
                        if (subnode == null)
                        {
                            return null;
                        }
                        // CreateObject builds the typed object from the resolved definition node;
                        // the cast expects it to return the requested type.
                        return (WindowDrawTemplate)SIDLBrowser.Instance.CreateObject(
                                            subnode, typeof(WindowDrawTemplate));
                    }
                    return null;
                }
                catch (Exception ex)
                {
                    // Any exception from the lookup or construction goes to the browser's error
                    // handler with a label naming this property. The getter then returns null, so
                    // the caller sees an empty value instead of an exception.
                    SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(
                        new SIDLErrorEventArgs("Error getting DefaultWindowDrawTemplate", ex));
                    return null;
                }
            }
            set
            {
                // Stays Change for both the overwrite and the create branch; the null branch sends
                // Remove itself.
                XmlNodeChangedAction action = XmlNodeChangedAction.Change;
                XmlNode subnode = null;

                // Setters are the only place the backing node is created, under the name the
                // parent knows this object by. Unlike the getter, the setter has no try/catch, so
                // failures here reach the caller.
                if (Node == null)
                {
                    CreateOnParent(ParentPropertyName);
                }

                subnode = Node.SelectSingleNode("DefaultWindowDrawTemplate");

                // Null clears the reference by removing the element. When the element is already
                // absent, nothing changes and no notification is sent.
                if (value == null)
                {
                    if (subnode != null)
                    {
                        Node.RemoveChild(subnode);
                        // The notification comes after removal, with the detached element as its
                        // subject.
                        OnNodeValueChanged(subnode, typeof(WindowDrawTemplate), XmlNodeChangedAction.Remove);
                    }
                    return;
                }

                // Assigning InnerText replaces all existing children of the element with one text
                // node, so after this write the getter's single-text-child test sees the new key.
                if (subnode != null)
                {
                    subnode.InnerText = value.item;
                }
                else
                {
                    // First write: create the element, attach it, then fill in its text. No
                    // matching element existed before, so the re-query two lines down finds the
                    // one just appended.
                    XmlNode newSubNode = Node.OwnerDocument.CreateElement("DefaultWindowDrawTemplate");
                    Node.AppendChild(newSubNode);
                    Node.SelectSingleNode("DefaultWindowDrawTemplate").InnerText = value.item;
                    
                }

                // One notification per non-null write, sent after the XML is updated. Its subject
                // is the element found before the write.
                OnNodeValueChanged(subnode, typeof(WindowDrawTemplate), action);
            }
        }

        /// <summary>
        /// Resolves the text key in the CursorDefault element to a Ui2DAnimation, by the same steps
        /// DefaultWindowDrawTemplate uses for a template.
        /// </summary>
        public Ui2DAnimation CursorDefault
        {
            get
            {
                try
                {
                    XmlNode subnode = null;
                    if (Node != null)
                    {
                        subnode = Node.SelectSingleNode("CursorDefault");
                    }

                    // A CursorDefault element that holds child elements instead of plain text
                    // counts as unset and reads as null.
                    if (subnode != null &&
                                        subnode.HasChildNodes &&
                                        subnode.ChildNodes.Count == 1 &&
                                        subnode.ChildNodes[0].NodeType == XmlNodeType.Text)
                    {
                        // To callers, an unknown key and an unset cursor look the same: both
                        // return null.
                        subnode = SIDLBrowser.Instance.FindNodeByItem(subnode.InnerText);
                        if (subnode == null)
                        {
                            return null;
                        }
                        return (Ui2DAnimation)SIDLBrowser.Instance.CreateObject(
                                            subnode, typeof(Ui2DAnimation));
                    }
                    return null;
                }
                catch (Exception ex)
                {
                    // The label passed here puts CursorDefault at the head of the handler's
                    // CompleteMessage, before the exception text and stack trace.
                    SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(
                        new SIDLErrorEventArgs("Error getting CursorDefault", ex));
                    return null;
                }
            }
            set
            {
                XmlNodeChangedAction action = XmlNodeChangedAction.Change;
                XmlNode subnode = null;

                if (Node == null)
                {
                    // Writing any one property creates the shared backing node if needed. Later
                    // writes to other properties reuse it and add their own elements beside this
                    // one.
                    CreateOnParent(ParentPropertyName);
                }

                subnode = Node.SelectSingleNode("CursorDefault");

                if (value == null)
                {
                    if (subnode != null)
                    {
                        // Only the first CursorDefault element is removed; any further elements
                        // with the same name stay in place.
                        Node.RemoveChild(subnode);
                        OnNodeValueChanged(subnode, typeof(Ui2DAnimation), XmlNodeChangedAction.Remove);
                    }
                    return;
                }

                if (subnode != null)
                {
                    // This setter writes only value.item; nothing else from the passed object is
                    // stored in this element.
                    subnode.InnerText = value.item;
                }
                else
                {
                    XmlNode newSubNode = Node.OwnerDocument.CreateElement("CursorDefault");
                    Node.AppendChild(newSubNode);
                    Node.SelectSingleNode("CursorDefault").InnerText = value.item;
                    
                }

                OnNodeValueChanged(subnode, typeof(Ui2DAnimation), action);
            }
        }

        /// <summary>
        /// Cursor reference stored under the CursorResizeNS element. Reading and writing follow the
        /// same steps as CursorDefault.
        /// </summary>
        public Ui2DAnimation CursorResizeNS
        {
            get
            {
                try
                {
                    XmlNode subnode = null;
                    if (Node != null)
                    {
                        subnode = Node.SelectSingleNode("CursorResizeNS");
                    }

                    // The element must hold exactly one text child; whitespace-only formatting
                    // around a nested element would make the count differ and return null.
                    if (subnode != null &&
                                        subnode.HasChildNodes &&
                                        subnode.ChildNodes.Count == 1 &&
                                        subnode.ChildNodes[0].NodeType == XmlNodeType.Text)
                    {
                        subnode = SIDLBrowser.Instance.FindNodeByItem(subnode.InnerText);
                        if (subnode == null)
                        {
                            return null;
                        }
                        return (Ui2DAnimation)SIDLBrowser.Instance.CreateObject(
                                            subnode, typeof(Ui2DAnimation));
                    }
                    return null;
                }
                catch (Exception ex)
                {
                    // Errors are reported rather than thrown, so a missing or bad CursorResizeNS
                    // definition never stops reading the other properties.
                    SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(
                        new SIDLErrorEventArgs("Error getting CursorResizeNS", ex));
                    return null;
                }
            }
            set
            {
                XmlNodeChangedAction action = XmlNodeChangedAction.Change;
                XmlNode subnode = null;

                if (Node == null)
                {
                    CreateOnParent(ParentPropertyName);
                }

                // The node is guaranteed here, either already present or just created by
                // CreateOnParent, so the query cannot run on a null node.
                subnode = Node.SelectSingleNode("CursorResizeNS");

                if (value == null)
                {
                    if (subnode != null)
                    {
                        Node.RemoveChild(subnode);
                        OnNodeValueChanged(subnode, typeof(Ui2DAnimation), XmlNodeChangedAction.Remove);
                    }
                    return;
                }

                if (subnode != null)
                {
                    // Overwriting keeps the element's position among its siblings; only its text
                    // changes.
                    subnode.InnerText = value.item;
                }
                else
                {
                    XmlNode newSubNode = Node.OwnerDocument.CreateElement("CursorResizeNS");
                    Node.AppendChild(newSubNode);
                    Node.SelectSingleNode("CursorResizeNS").InnerText = value.item;
                    
                }

                OnNodeValueChanged(subnode, typeof(Ui2DAnimation), action);
            }
        }

        /// <summary>
        /// Cursor reference stored under the CursorResizeEW element, independent of the other
        /// cursor elements.
        /// </summary>
        public Ui2DAnimation CursorResizeEW
        {
            get
            {
                try
                {
                    XmlNode subnode = null;
                    if (Node != null)
                    {
                        subnode = Node.SelectSingleNode("CursorResizeEW");
                    }

                    if (subnode != null &&
                                        subnode.HasChildNodes &&
                                        subnode.ChildNodes.Count == 1 &&
                                        subnode.ChildNodes[0].NodeType == XmlNodeType.Text)
                    {
                        // Lookup goes through the browser singleton, so SIDLBrowser.Instance must
                        // be available whenever this getter runs.
                        subnode = SIDLBrowser.Instance.FindNodeByItem(subnode.InnerText);
                        if (subnode == null)
                        {
                            return null;
                        }
                        return (Ui2DAnimation)SIDLBrowser.Instance.CreateObject(
                                            subnode, typeof(Ui2DAnimation));
                    }
                    return null;
                }
                catch (Exception ex)
                {
                    SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(
                        new SIDLErrorEventArgs("Error getting CursorResizeEW", ex));
                    return null;
                }
            }
            set
            {
                XmlNodeChangedAction action = XmlNodeChangedAction.Change;
                XmlNode subnode = null;

                if (Node == null)
                {
                    CreateOnParent(ParentPropertyName);
                }

                // Only the first CursorResizeEW child is read or changed if duplicates exist.
                subnode = Node.SelectSingleNode("CursorResizeEW");

                if (value == null)
                {
                    if (subnode != null)
                    {
                        Node.RemoveChild(subnode);
                        OnNodeValueChanged(subnode, typeof(Ui2DAnimation), XmlNodeChangedAction.Remove);
                    }
                    return;
                }

                if (subnode != null)
                {
                    subnode.InnerText = value.item;
                }
                else
                {
                    XmlNode newSubNode = Node.OwnerDocument.CreateElement("CursorResizeEW");
                    Node.AppendChild(newSubNode);
                    Node.SelectSingleNode("CursorResizeEW").InnerText = value.item;
                    
                }

                // Listeners receive Ui2DAnimation as the value type for every cursor property, so
                // the type alone does not tell them which cursor changed.
                OnNodeValueChanged(subnode, typeof(Ui2DAnimation), action);
            }
        }

        /// <summary>
        /// Cursor reference stored under the CursorResizeNESW element; an absent element and an
        /// unresolved key both read as null.
        /// </summary>
        public Ui2DAnimation CursorResizeNESW
        {
            get
            {
                try
                {
                    XmlNode subnode = null;
                    if (Node != null)
                    {
                        subnode = Node.SelectSingleNode("CursorResizeNESW");
                    }

                    if (subnode != null &&
                                        subnode.HasChildNodes &&
                                        subnode.ChildNodes.Count == 1 &&
                                        subnode.ChildNodes[0].NodeType == XmlNodeType.Text)
                    {
                        // The lookup replaces subnode with the resolved definition node; from here
                        // on it no longer refers to the CursorResizeNESW element.
                        subnode = SIDLBrowser.Instance.FindNodeByItem(subnode.InnerText);
                        if (subnode == null)
                        {
                            return null;
                        }
                        return (Ui2DAnimation)SIDLBrowser.Instance.CreateObject(
                                            subnode, typeof(Ui2DAnimation));
                    }
                    return null;
                }
                catch (Exception ex)
                {
                    SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(
                        new SIDLErrorEventArgs("Error getting CursorResizeNESW", ex));
                    return null;
                }
            }
            set
            {
                XmlNodeChangedAction action = XmlNodeChangedAction.Change;
                XmlNode subnode = null;

                if (Node == null)
                {
                    CreateOnParent(ParentPropertyName);
                }

                subnode = Node.SelectSingleNode("CursorResizeNESW");

                // Assigning null is how a caller clears this cursor; an empty Ui2DAnimation object
                // is not treated as clearing.
                if (value == null)
                {
                    if (subnode != null)
                    {
                        Node.RemoveChild(subnode);
                        OnNodeValueChanged(subnode, typeof(Ui2DAnimation), XmlNodeChangedAction.Remove);
                    }
                    return;
                }

                if (subnode != null)
                {
                    subnode.InnerText = value.item;
                }
                else
                {
                    // The new element is appended last among the node's children, after any
                    // elements already present.
                    XmlNode newSubNode = Node.OwnerDocument.CreateElement("CursorResizeNESW");
                    Node.AppendChild(newSubNode);
                    Node.SelectSingleNode("CursorResizeNESW").InnerText = value.item;
                    
                }

                OnNodeValueChanged(subnode, typeof(Ui2DAnimation), action);
            }
        }

        /// <summary>
        /// Cursor reference stored under the CursorResizeNWSE element, read and written by the same
        /// steps as the other cursors.
        /// </summary>
        public Ui2DAnimation CursorResizeNWSE
        {
            get
            {
                try
                {
                    XmlNode subnode = null;
                    if (Node != null)
                    {
                        subnode = Node.SelectSingleNode("CursorResizeNWSE");
                    }

                    if (subnode != null &&
                                        subnode.HasChildNodes &&
                                        subnode.ChildNodes.Count == 1 &&
                                        subnode.ChildNodes[0].NodeType == XmlNodeType.Text)
                    {
                        // Each read resolves the key afresh, so a change to the definition that
                        // the key points at shows up on the next read.
                        subnode = SIDLBrowser.Instance.FindNodeByItem(subnode.InnerText);
                        if (subnode == null)
                        {
                            return null;
                        }
                        return (Ui2DAnimation)SIDLBrowser.Instance.CreateObject(
                                            subnode, typeof(Ui2DAnimation));
                    }
                    return null;
                }
                catch (Exception ex)
                {
                    SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(
                        new SIDLErrorEventArgs("Error getting CursorResizeNWSE", ex));
                    return null;
                }
            }
            set
            {
                XmlNodeChangedAction action = XmlNodeChangedAction.Change;
                XmlNode subnode = null;

                if (Node == null)
                {
                    // ParentPropertyName supplies the element name for the backing node, so it
                    // must be set before the first write to a node-less instance.
                    CreateOnParent(ParentPropertyName);
                }

                subnode = Node.SelectSingleNode("CursorResizeNWSE");

                if (value == null)
                {
                    if (subnode != null)
                    {
                        // Removal detaches the element from this node; the detached element is
                        // then passed to listeners as the subject.
                        Node.RemoveChild(subnode);
                        OnNodeValueChanged(subnode, typeof(Ui2DAnimation), XmlNodeChangedAction.Remove);
                    }
                    return;
                }

                if (subnode != null)
                {
                    subnode.InnerText = value.item;
                }
                else
                {
                    XmlNode newSubNode = Node.OwnerDocument.CreateElement("CursorResizeNWSE");
                    Node.AppendChild(newSubNode);
                    Node.SelectSingleNode("CursorResizeNWSE").InnerText = value.item;
                    
                }

                OnNodeValueChanged(subnode, typeof(Ui2DAnimation), action);
            }
        }

        /// <summary>
        /// Cursor reference stored under the CursorDrag element, the last of the six cursor
        /// properties.
        /// </summary>
        public Ui2DAnimation CursorDrag
        {
            get
            {
                try
                {
                    XmlNode subnode = null;
                    if (Node != null)
                    {
                        subnode = Node.SelectSingleNode("CursorDrag");
                    }

                    // An element holding a lone CDATA section has a single child of another node
                    // type, so it fails this check and reads as null.
                    if (subnode != null &&
                                        subnode.HasChildNodes &&
                                        subnode.ChildNodes.Count == 1 &&
                                        subnode.ChildNodes[0].NodeType == XmlNodeType.Text)
                    {
                        subnode = SIDLBrowser.Instance.FindNodeByItem(subnode.InnerText);
                        if (subnode == null)
                        {
                            return null;
                        }
                        return (Ui2DAnimation)SIDLBrowser.Instance.CreateObject(
                                            subnode, typeof(Ui2DAnimation));
                    }
                    return null;
                }
                catch (Exception ex)
                {
                    // The getter swallows the exception after reporting it, so the return value
                    // alone cannot tell a failure from an unset cursor.
                    SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(
                        new SIDLErrorEventArgs("Error getting CursorDrag", ex));
                    return null;
                }
            }
            set
            {
                XmlNodeChangedAction action = XmlNodeChangedAction.Change;
                XmlNode subnode = null;

                if (Node == null)
                {
                    CreateOnParent(ParentPropertyName);
                }

                subnode = Node.SelectSingleNode("CursorDrag");

                if (value == null)
                {
                    if (subnode != null)
                    {
                        // Removal comes before the notification, so listeners already see the node
                        // without CursorDrag.
                        Node.RemoveChild(subnode);
                        OnNodeValueChanged(subnode, typeof(Ui2DAnimation), XmlNodeChangedAction.Remove);
                    }
                    return;
                }

                if (subnode != null)
                {
                    subnode.InnerText = value.item;
                }
                else
                {
                    XmlNode newSubNode = Node.OwnerDocument.CreateElement("CursorDrag");
                    Node.AppendChild(newSubNode);
                    // The text is set after attaching, on the element the re-query finds.
                    Node.SelectSingleNode("CursorDrag").InnerText = value.item;
                    
                }

                // The action value is Change here too, matching the other properties' non-null
                // writes.
                OnNodeValueChanged(subnode, typeof(Ui2DAnimation), action);
            }
        }
    }
}
