/*
 * Keeps one shared view of a SIDL XmlDocument and turns its nodes into SIDLBase objects. In the
 * document, XML elements hold file nodes, and the children of those file nodes are items named by
 * an item attribute. Setting Doc clears the item caches and hooks the document's change events, so
 * renaming an item attribute rewrites text references to the old name and rekeys the name cache.
 * ItemHash, ItemList and IndexedItemList are lazy caches over the items, and hash maps nodes to
 * their objects. Methods that add, copy, move, replace or remove nodes must keep these in step
 * through AddToCache, RemoveFromCache or UpdateCache.
 */
using System;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using BELTATRA.Utilities;

namespace SIDL {
  public class SIDLBrowser {
    private XmlDocument mDoc;
    private string mDirectory;
    private string mSkin;
    /// <summary>
    /// Created on first read of Instance; the constructor is protected, so other code goes through
    /// Instance.
    /// </summary>
    private static SIDLBrowser _instance;
    /// <summary>
    /// Value of an item attribute captured by HandleNodeChanging before an edit, then read and
    /// reset to empty by DoItemAttributeChanged after it.
    /// </summary>
    private string mOldAttributeValue = "";
		public event SIDLErrorRaisedHandler SIDLErrorRaised;
		public event ItemAttributeChangedHandler ItemAttributeChanged;
    public event XmlNodeChangedEventHandler NodeChanged;
		public event XmlNodeChangedEventHandler ItemNodeRemoved;
    public event XmlNodeChangedEventHandler ItemNodeInserted;
    /// <summary>
    /// Maps each XmlNode to the SIDLBase built for it, so CreateObject returns the same object for
    /// the same node.
    /// </summary>
    private Hashtable hash=new Hashtable(2000);
    /// <summary>
    /// Images loaded by GetTexture, keyed by texture file name.
    /// </summary>
    private Hashtable imageHash=new Hashtable(50);
    /// <summary>
    /// Item nodes grouped by element name into SortedLists keyed by item name; the cache update
    /// methods set it to null so IndexedItemList rebuilds it.
    /// </summary>
    private Hashtable mIndexItemList;
    /// <summary>
    /// Map from item name to item node; ItemHash rebuilds it when null.
    /// </summary>
    private Hashtable mItemHash;
    /// <summary>
    /// Item nodes in document order, built by ItemList when null.
    /// </summary>
    private ArrayList mItemList=null;

    protected SIDLBrowser() {
    }


    /// <summary>
    /// Each On* method raises its event only when a handler is attached.
    /// </summary>
    public virtual void OnSIDLErrorRaisedHandler(SIDLErrorEventArgs e) {
      if (SIDLErrorRaised != null) {
        SIDLErrorRaised(this, e);
      }
		}
    public virtual void OnItemAttributeChanged(XmlNodeChangedEventArgs e) {
			if (ItemAttributeChanged != null) {
				ItemAttributeChanged(this, e);
      }
    }
    public virtual void OnNodeChanged(XmlNodeChangedEventArgs e) {
      if (NodeChanged!=null) {
        NodeChanged(this,e);
      }
    }
    public virtual void OnItemNodeRemoved(XmlNodeChangedEventArgs e) {
      if (ItemNodeRemoved != null) {
        ItemNodeRemoved(this, e);
      }
		}
    public virtual void OnItemNodeInserted(XmlNodeChangedEventArgs e) {
      if (ItemNodeInserted != null) {
        ItemNodeInserted(this, e);
      }
		}
    /// <summary>
    /// The text node inside an attribute has that attribute as its parent, so this catches an item
    /// attribute's value just before it changes and saves it for the rename path.
    /// </summary>
    public void HandleNodeChanging(object sender,XmlNodeChangedEventArgs e) {
      if (e.Node.ParentNode != null && e.Node.ParentNode.NodeType==XmlNodeType.Attribute && 
        e.Node.ParentNode.Name=="item") {
        mOldAttributeValue=e.Node.ParentNode.Value;
      }
			return;
		}
    /// <summary>
    /// Runs for inserts, changes and removes on Doc. An inserted or removed element with a
    /// non-empty item attribute first raises ItemNodeInserted or ItemNodeRemoved. A change inside
    /// an attached item attribute then takes the rename path and skips NodeChanged. Every other
    /// event, including those item inserts and removes, also raises NodeChanged.
    /// </summary>
    public void HandleNodeChanged(object sender,XmlNodeChangedEventArgs e) {
      if (e.Node==null) {
        return;
      }
      if (e.Action==XmlNodeChangedAction.Insert) {
        if (e.Node.Attributes!=null && e.Node.Attributes["item"]!=null && e.Node.Attributes["item"].Value!=String.Empty) {
          OnItemNodeInserted(e);
        }
      } else if(e.Action==XmlNodeChangedAction.Remove) {
        if (e.Node.Attributes!=null && e.Node.Attributes["item"]!=null && e.Node.Attributes["item"].Value!=String.Empty) {
          OnItemNodeRemoved(e);
        }
      }
      // If the change was to the value of the attribute Item we need to account for that instead of normal node changes.
      if (e.Node.ParentNode!=null && e.Node.ParentNode.NodeType==XmlNodeType.Attribute && 
        e.Node.ParentNode.Name=="item" && ((XmlAttribute)e.Node.ParentNode).OwnerElement!=null) {
        // Requiring an OwnerElement means a text change in a detached item attribute falls through
        // to NodeChanged.
        DoItemAttributeChanged(e);
        return;
      }
      OnNodeChanged(e);
    }

    /// <summary>
    /// Handles an item rename. For example, renaming item "A" to "B" changes every element whose
    /// text is exactly "A" to "B" and rekeys ItemHash from A to B. The old name comes from
    /// HandleNodeChanging, so this relies on NodeChanging having fired for the same edit. An
    /// attribute whose owner has no parent with attributes is ignored.
    /// </summary>
    protected void DoItemAttributeChanged(XmlNodeChangedEventArgs e) {
      XmlAttribute xa=(XmlAttribute)e.Node.ParentNode;
      if (xa==null|| xa.OwnerElement==null || xa.OwnerElement.ParentNode==null || xa.OwnerElement.ParentNode.Attributes==null) {
        return;
      }
      string file=xa.OwnerElement.ParentNode.Attributes["UIFileName"].Value;
      UpdateDependantItemNames(mOldAttributeValue,xa.Value);
      UpdateItemNameCache(mOldAttributeValue,xa.Value);
      mOldAttributeValue="";
      OnItemAttributeChanged(e);
    }
    /// <summary>
    /// The first read creates the shared browser; later reads return the same one.
    /// </summary>
    public static SIDLBrowser Instance {
      get {
        if (_instance==null) {
          _instance=new SIDLBrowser();
        }
        return _instance;
      }
    }
    public XmlDocument Doc {
      get {
        return mDoc;
      }
      // Caches are cleared before the switch, and a null document stops there. For a real
      // document, NodeChanging is hooked to capture old item names, and insert, change and remove
      // are hooked to HandleNodeChanged.
      set {
        ClearCache();
        mDoc=value;
        if (mDoc==null) {
          return;
        }
        mDoc.NodeInserted+=new XmlNodeChangedEventHandler(HandleNodeChanged);
        mDoc.NodeChanged+=new XmlNodeChangedEventHandler(HandleNodeChanged);
        mDoc.NodeRemoved+=new XmlNodeChangedEventHandler(HandleNodeChanged);
        mDoc.NodeChanging+=new XmlNodeChangedEventHandler(HandleNodeChanging);
        mItemHash=null;
      }
    }    
    public string Skin {
      get {
        return mSkin;
      }
      set {
        mSkin=value;
      }
    }
    public string Directory {
      get {
        return mDirectory;
      }
      set {
        mDirectory=value;
      }
    }
    /// <summary>
    /// Finds the XML element whose UIFileName equals fileName anywhere in Doc, or null if there is
    /// none.
    /// </summary>
    public XmlNode GetFileNode(string fileName) {
      return Doc.SelectSingleNode("//XML[@UIFileName='"+fileName+"']");
    }
    /// <summary>
    /// The Doc parameter hides the Doc property, so this reads the document passed in. It lists
    /// UIFileName for the children of the first XML element, skipping the first child. With
    /// children n0, n1 and n2 the result holds the names of n1 and n2, and a child without the
    /// attribute gives an empty string.
    /// </summary>
    public string[] GetFileList(XmlDocument Doc) {
      XmlNodeList xnl=GetFiles(Doc);
      string [] list=new string[xnl.Count-1];
      for (int i=0;i<=list.GetUpperBound(0); i++) {
        if (xnl[i+1].Attributes["UIFileName"]!=null) 
        {
          list[ i ]=xnl[i+1].Attributes["UIFileName"].Value;
        } 
        else 
        {
          list[i]="";
        }
      }
      return list;
    }
    public XmlNodeList GetFiles(XmlDocument Doc) {
      return Doc.GetElementsByTagName("XML")[0].ChildNodes;
    }
    public string GetOwnerFileName(SIDLBase b) {
      return GetOwnerFileName(b.Node);
    }
    /// <summary>
    /// The owner file is the item's parent element, read from its UIFileName attribute. A null
    /// node, a missing parent or a missing attribute is reported through SIDLErrorRaised and gives
    /// an empty string.
    /// </summary>
    public string GetOwnerFileName(XmlNode n) {
      try {
        return n.ParentNode.Attributes["UIFileName"].Value;
      } catch (Exception e) {
        string err="Error trying to obtain ";
        if (n!=null) {
          err+=n.Name+"'s owner file";
        } else {
          err+="<Node was null>'s owner file";
        }
        this.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs(err,e));
        return "";
      }
    }
    /// <summary>
    /// Builds one object per node in order; CreateObject uses aType's name, not the node's, to
    /// choose the class.
    /// </summary>
    public SIDLArray CreateObjects(XmlNodeList nodes,Type aType) {
      if (aType==null) {
        aType=typeof(object);  
      }
      // Preallocated with null slots so entries can be set by index.
      SIDLArray sa=new SIDLArray(nodes.Count);
      for (int i=0;i<nodes.Count;i++) {
        sa[i]=CreateObject(nodes[i],aType);
      }
      return sa;
    }
    /// <summary>
    /// Each entry is a reference: its item attribute, or failing that its inner text, names the
    /// item to look up. The found node's element name picks the type. A name with no item leaves a
    /// null slot.
    /// </summary>
    public SIDLArray CreateObjects(ArrayList nodes) {
      Type t;
      SIDLArray sa=new SIDLArray(nodes.Count);
      XmlNode xn;
      XmlNode node=null;
      for (int i=0;i<nodes.Count;i++) {
        xn=(XmlNode)nodes[i];
        if (xn.Attributes!=null && xn.Attributes["item"]!=null) {
          node=FindNodeByItem(xn.Attributes["item"].Value);
        } else {
          node=FindNodeByItem(xn.InnerText); 
        }
        if (node!=null) {
          t=CreateType(node.Name);
          sa[i]=Instance.CreateObject(node,t);
        } else {
          sa[i]=null;
        }
      }
      return sa;
    }
    /// <summary>
    /// Same as the ArrayList overload, but it always takes the referenced name from inner text.
    /// </summary>
    public SIDLArray CreateObjects(XmlNodeList nodes) {
      Type t;
      SIDLArray sa=new SIDLArray(nodes.Count);
      XmlNode xn;
      XmlNode node=null;
      for (int i=0;i<nodes.Count;i++) {
        xn=nodes[i];
        node=FindNodeByItem(xn.InnerText);
        if (node!=null) {
          t=CreateType(node.Name);
          sa[i]=Instance.CreateObject(node,t);
        } else {
          sa[i]=null;
        }
      }
      return sa;
    }
    public SIDLBase CreateObject(XmlNode node) {
      return CreateObject(node,(Type)null);
    }
    /// <summary>
    /// Resolves a class in the SIDL namespace by name; Type.GetType returns null when it finds no
    /// such type.
    /// </summary>
    public Type CreateType(string className) {
      return Type.GetType("SIDL."+className);
    }

    /// <summary>
    /// Binds o to node unless node already has an object; in that case the cached object is
    /// returned and o is left untouched.
    /// </summary>
    public SIDLBase CreateObject(XmlNode node, SIDLBase o) {
      if (node==null) {
        throw(new NullReferenceException("Can't create object from a null node"));
      }
      if (hash.ContainsKey(node)){
        return (SIDLBase)hash[node];
      }
      o.Node=node;
      hash.Add(node,o);
      return o;
    }
    /// <summary>
    /// Checks the cache first, then creates SIDL.&lt;name&gt; from the SIDL assembly. The name is
    /// aType's name, or the element name when aType is null, so a &lt;Button&gt; node with no type
    /// builds SIDL.Button. Schema and comment nodes give null. A type that fails to load is
    /// reported through SIDLErrorRaised and gives null. The new object's Node property is set by
    /// reflection, and the pair is cached.
    /// </summary>
    public SIDLBase CreateObject(XmlNode node,Type aType) {
      if (node==null) {
        throw(new NullReferenceException("Can't create object from a null node"));
      }
      if (hash.ContainsKey(node)){
        return (SIDLBase)hash[node];
      }
      object o;
      string nodeTypeName;
      if (aType!=null) {
        nodeTypeName=aType.Name;
      } else {
        nodeTypeName=node.Name;
      }
      System.Reflection.PropertyInfo p;
      try {
        // "#comment" is the Name of an XmlComment, so comment nodes yield no object.
        if (nodeTypeName=="Schema" ||  nodeTypeName=="#comment") {
          return null;
        }
        // Activator.CreateInstance with an assembly name returns an ObjectHandle, hence Unwrap.
        o=System.Activator.CreateInstance("SIDL", "SIDL."+nodeTypeName).Unwrap();
      } catch (System.TypeLoadException tle) {
        this.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error creating object "+node.Name+" of type "+nodeTypeName+".",tle));
        return null;
      }
     
      p=o.GetType().GetProperty("Node");
      p.SetValue(o,node,null);
      hash.Add(node,o);
      return (SIDLBase)o;
    }
    /// <summary>
    /// Prefers the skin folder: with Skin "S" and file "a.bmp" it returns S\a.bmp when that file
    /// exists. Otherwise it returns Directory followed directly by fileName, so Directory must end
    /// with a separator.
    /// </summary>
    public string GetFile(string fileName) {
      if (Skin==null || Skin==String.Empty) {
        return Directory+fileName;
      }
      if (System.IO.File.Exists(Skin+"\\"+fileName)) {
        return Skin+"\\"+fileName;
      } 
      return Directory+fileName;
    }
    /// <summary>
    /// Loads each texture once through GetFile and keeps it in imageHash until ClearImageCache or
    /// ClearCache.
    /// </summary>
    public System.Drawing.Image GetTexture(string texture) {
      if (imageHash.Contains(texture)) {
        return (System.Drawing.Image)imageHash[texture];
      }
      System.Drawing.Image i=PaintX.LoadPicture(GetFile(texture));
      imageHash.Add(texture,i);
      return i;
    }
    /// <summary>
    /// Gives n's position among its siblings, counting only item-bearing nodes; j counts siblings
    /// without an item attribute up to n. For siblings x, A and B, where x has no item, B gives
    /// 2-1=1.
    /// </summary>
    public int IndexOfItemNode(XmlNode n) {
      XmlNodeList xnl=n.ParentNode.ChildNodes;
      int j=0;
      for (int i=0;i<xnl.Count;i++) {
        if (xnl[i].Attributes==null || xnl[i].Attributes["item"]==null) {
          j++;
        }
        if (xnl[i]==n) {
          return i-j;
        }
      }
      return -1;
    }
    /// <summary>
    /// Finds every element whose text equals oldName. With a new name, that text is replaced. With
    /// a null or empty new name, the reference element is removed from its parent. If that parent
    /// is an item, its object is then told with a Remove action. An error creating that object is
    /// reported, and the removal still happens.
    /// </summary>
    public void UpdateDependantItemNames(string oldName, string newName) {
      XmlNodeList xnl=Doc.SelectNodes("//*[text()='"+oldName+"']");
      SIDLBase o=null;
      foreach(XmlNode xn in xnl) {
        o=null;
        if (newName ==null || newName==String.Empty) {
          if (xn.ParentNode.Attributes!=null && xn.ParentNode.Attributes["item"]!=null) {
            try {
              o=CreateObject(xn.ParentNode);
            } catch (Exception e) {
              this.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error creating object while updating dependand items, some graphic items will not be updated properly till closed and reopened"  ,e));
            }
          }
          xn.ParentNode.RemoveChild(xn);
          if (o!=null) {
            o.OnNodeValueChanged(xn,null,XmlNodeChangedAction.Remove);
          }
        } else {
          xn.InnerText=newName;
        }
      }
    }
    /// <summary>
    /// Swaps an item's node only when both nodes carry the same non-empty item name and the new
    /// element name matches the object's class name; otherwise it throws ApplicationException. A
    /// node from another document is imported first. A failing ReplaceChild is reported and leaves
    /// the object and the caches untouched.
    /// </summary>
    public void ReplaceNode(SIDLBase originalObj,XmlNode newNode) {
      if (originalObj.Node.Attributes["item"]!=null && originalObj.Node.Attributes["item"].Value!=String.Empty && 
        newNode.Attributes["item"]!=null && newNode.Attributes["item"].Value!=String.Empty) {
        if (originalObj.item!=newNode.Attributes["item"].Value) {
          throw(new ApplicationException("Can not modify the item attribute here"));
        }
        if (originalObj.GetType().Name!=newNode.Name) {
          throw(new ApplicationException("Can not change the type of object"));
        }
        if (newNode.OwnerDocument!=this.Doc) {
          newNode=Doc.ImportNode(newNode,true);
        }
        XmlNode oldNode=originalObj.Node;

        XmlNode parent=originalObj.Node.ParentNode;
        try {
          parent.ReplaceChild(newNode,oldNode);
        } catch (Exception e) {
          OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error replacing node",e));
          return;
        }
        // The object must point at newNode before UpdateCache, which keys the caches by
        // newObj.Node.
        originalObj.Node=newNode;

        // Update the cache
        UpdateCache(oldNode,originalObj);
        // Listeners hear of the swap only after the caches hold the new node.
        originalObj.OnNodeValueChanged(new NodeValueChangedArgs(newNode,CreateType(newNode.Name),XmlNodeChangedAction.Change));
      } else {
        throw(new ApplicationException("Can not replace node with out an item name"));
      }
    }
    /// <summary>
    /// Drops the node from the caches and detaches it from its parent. It then removes every
    /// reference element whose text is its item name, and notifies the parent with the property's
    /// declared type.
    /// </summary>
    public void RemoveObject(SIDLBase parentObj,string propertyName,XmlNode nodeToRemove) {
      RemoveFromCache(nodeToRemove);
      parentObj.Node.RemoveChild(nodeToRemove);
      if (nodeToRemove.Attributes!=null && nodeToRemove.Attributes["item"]!=null) {
        UpdateDependantItemNames(nodeToRemove.Attributes["item"].Value,String.Empty);
      }
      parentObj.OnNodeValueChanged(new NodeValueChangedArgs(nodeToRemove,(parentObj.GetType().GetProperty(propertyName).PropertyType),XmlNodeChangedAction.Remove));
    }
    /// <summary>
    /// Removes the first child named propertyName whose text equals reference; the notification
    /// passes the SIDLArray type.
    /// </summary>
    public void RemoveReference(SIDLBase parentObj,string propertyName,string reference) {
      XmlNode node=parentObj.Node.SelectSingleNode(propertyName+"[text()='"+reference+"']");
      parentObj.Node.RemoveChild(node);
      parentObj.OnNodeValueChanged(node,typeof(SIDLArray),XmlNodeChangedAction.Remove);
    }
    /// <summary>
    /// Any child element whose text already equals itemName, whatever its name, makes this throw
    /// ApplicationException. Otherwise it appends &lt;propertyName&gt;itemName&lt;/propertyName&gt;
    /// and notifies with an Insert.
    /// </summary>
    public void AddReference(SIDLBase parentObj,string propertyName,string itemName) {
      XmlNodeList xnl=parentObj.Node.SelectNodes("*[text()='"+itemName+"']");
      if (xnl.Count>0) {
        throw(new ApplicationException("Can't add duplicate item"));
      }
      XmlNode node=parentObj.Node.OwnerDocument.CreateElement(propertyName);
        node=parentObj.Node.AppendChild(node);
      node.InnerText=itemName;
      parentObj.OnNodeValueChanged(node,typeof(SIDLArray),XmlNodeChangedAction.Insert);
    }
    /// <summary>
    /// Appends an empty element named propertyName, binds the object to it, and passes the type
    /// resolved from the element name to the notification.
    /// </summary>
    public SIDLBase AddObject(SIDLBase parentObj,string propertyName,SIDLBase objectToAdd) {
      XmlNode newNode=parentObj.Node.OwnerDocument.CreateElement(propertyName);
        newNode=parentObj.Node.AppendChild(newNode);
      objectToAdd.Node=newNode;
      parentObj.OnNodeValueChanged(newNode,CreateType(newNode.Name),XmlNodeChangedAction.Insert);
      return objectToAdd;
    }
    /// <summary>
    /// Adds the CopyOf prefix until the name is free: if A and CopyOfA exist, A gives
    /// CopyOfCopyOfA.
    /// </summary>
    private string FindNewNameForItem(string itemName) {
      itemName="CopyOf"+itemName;
      if (FindNodeByItem(itemName)!=null) {
        itemName=FindNewNameForItem(itemName);
      }
      return itemName;
    }
    /// <summary>
    /// Copies an item from one file to another. If the node to insert after isn't specified then the node is inserted after the
    /// first node.
    /// </summary>
    /// <param name="nodeToCopy">Node being copied.</param>
    /// <param name="destFileName">File to copy the node to.</param>
    /// <param name="nodeToInsertAfter">Node to insert it after, null by default.</param>
    /// <returns>The copied node.</returns>
    public XmlNode CopyItemNode(XmlNode nodeToCopy,string destFileName,XmlNode nodeToInsertAfter) {
      XmlNode newNode=null;
      XmlNode destfile=this.GetFileNode(destFileName);
      if (destfile==null) {
        throw(new ApplicationException("Couldn't find file"+destFileName));
      }
      newNode=nodeToCopy.CloneNode(true);
      if (newNode.OwnerDocument!=Doc) {
        newNode=Doc.ImportNode(newNode,true);
      }
      // The clone gets an unused item name so ItemHash keys stay unique; nodeToCopy must have an
      // item attribute.
      newNode.Attributes["item"].Value=FindNewNameForItem(newNode.Attributes["item"].Value);
      if (nodeToInsertAfter==null) {
        // ChildNodes[0] is the file's first child, so the copy lands second.
        newNode=destfile.InsertAfter(newNode,destfile.ChildNodes[0]);
      } else {
        newNode=destfile.InsertAfter(newNode,nodeToInsertAfter);
      }
      // AddToCache builds the object for the new node and registers its new name.
      AddToCache(newNode);
      return newNode;
    }
    /// <summary>
    /// Moves an item from one file to another. If the node to insert after isn't specified then the node is inserted after the
    /// first node.
    /// </summary>
    /// <param name="nodeToMove">Node being moved.</param>
    /// <param name="destFileName">File to move the node to.</param>
    /// <param name="nodeToInsertAfter">Node to insert it after, null by default.</param>
    /// <returns>The moved node.</returns>
    public XmlNode MoveItemNode(XmlNode nodeToMove,string destFileName,XmlNode nodeToInsertAfter) {
      XmlNode destfile=null;
      // Moving a node after itself is treated as no move.
      if (nodeToMove==nodeToInsertAfter) {
        return nodeToMove;
      }
      destfile=this.GetFileNode(destFileName);
      if (destfile==null) {
        throw(new ApplicationException("Couldn't find file"+destFileName));
      }
      // Cache entries are dropped before the node is detached and added back after insertion.
      // Because hash no longer holds the node, AddToCache builds a fresh object for it.
      RemoveFromCache(nodeToMove);
      nodeToMove.ParentNode.RemoveChild(nodeToMove);
      if (nodeToInsertAfter==null) {
        nodeToMove=destfile.InsertAfter(nodeToMove,destfile.ChildNodes[0]);
      } else {
        nodeToMove=destfile.InsertAfter(nodeToMove,nodeToInsertAfter);
      }
      AddToCache(nodeToMove);
      return nodeToMove;
    }
    public void SetObject(XmlNode node,SIDLBase newObj) {
      UpdateCache(node,newObj);
    }
    public void SetObject(SIDLBase oldObj,SIDLBase newObj) {
      UpdateCache(oldObj.Node,newObj);
    }
    /// <summary>
    /// Builds the choice list for a reference property: an empty first entry, then the sorted item
    /// names of that element type. Items A and B give ["", A, B]. An unknown type or a type with no
    /// items gives an empty array.
    /// </summary>
    public string[] GetReferenceChoices(string typeName) {
      if (typeName==null || typeName==String.Empty || this.IndexedItemList.ContainsKey(typeName)==false) {
        return new string[]{};
      }
      SortedList sl=(SortedList)this.IndexedItemList[typeName];
      if (sl.Count<1) {
        return new string[]{};
      }
      string [] strings=new string[sl.Count+1];
      strings[0]="";
      for (int i=1;i<sl.Count+1;i++) {
        strings[i]=(string)sl.GetKey(i-1); 
      }
      return strings;
    }
    /// <summary>
    /// Returns the item nodes of one element name, in item-name order.
    /// </summary>
    public ArrayList GetItemsByTypes(string typeName) {
      SortedList sl=(SortedList)IndexedItemList[typeName];
      ArrayList returnList=new ArrayList(40);
      for (int i=0;i<sl.Count;i++) {
        returnList.Add(sl.GetValueList()[i]);  
      }
      return returnList;
    }
    /// <summary>
    /// Built on first use from the children of every XML element that carry a non-empty item
    /// attribute. Hashtable.Add throws ArgumentException if two items share a name.
    /// </summary>
    public Hashtable ItemHash {
      get {
        if (mItemHash==null) {
          XmlNodeList xnl=Doc.SelectNodes("//XML");
          mItemHash=new Hashtable(500);
          for (int i=0;i<xnl.Count;i++) {
            XmlNodeList Items=null;
            Items=xnl[i].ChildNodes;
            if (Items!=null) {
              for (int x=0;x<Items.Count;x++) {
                XmlNode xn=Items[x];
                if (xn.Attributes!=null && xn.Attributes["item"]!=null && xn.Attributes["item"].Value!=String.Empty) {
                  mItemHash.Add(xn.Attributes["item"].Value,xn);
                }
              }
            }
          }
        }
        return mItemHash;
      }
    }
    /// <summary>
    /// Grouped from ItemList by element name into SortedLists keyed by item name; it stays null
    /// while Doc is null.
    /// </summary>
    public Hashtable IndexedItemList {
      get {
        if (mIndexItemList==null && Doc!=null) {
          mIndexItemList=new Hashtable(40);   
          ArrayList xnl=this.ItemList;
          foreach(XmlNode xn in xnl) { 
            if (!mIndexItemList.ContainsKey(xn.Name)) {
              mIndexItemList.Add(xn.Name,new SortedList());
            }
            ((SortedList)mIndexItemList[xn.Name]).Add(xn.Attributes["item"].Value,xn);
          }
        }
        return mIndexItemList;
      }
    }
    /// <summary>
    /// Built once in document order with the same filter as ItemHash. After that, AddToCache,
    /// RemoveFromCache and UpdateCache keep it in step, and ClearCache or a new Doc drops it.
    /// </summary>
    public ArrayList ItemList{
      get {
        if (mItemList!=null) {
          return mItemList;
        }
        ArrayList al=new ArrayList();
        XmlNodeList xnl=Doc.SelectNodes("//XML");
        for (int i=0;i<xnl.Count;i++) {
          XmlNodeList Items=null;
          Items=xnl[i].ChildNodes;
          if (Items!=null) {
            for (int x=0;x<Items.Count;x++) {
              XmlNode xn=Items[x];
              if (xn.Attributes!=null && xn.Attributes["item"]!=null && xn.Attributes["item"].Value!=String.Empty) {
                al.Add(xn);
              }
            }
          }
        }
        mItemList=al;
        return mItemList;
      }
    }
    /// <summary>
    /// An unknown item gives a null node, for which CreateObject throws NullReferenceException.
    /// </summary>
    public SIDLBase FindObjectByItem(string item) {
      return CreateObject(FindNodeByItem(item));
    }
    public XmlNode FindNodeByItem(string item) {
      if (ItemHash.ContainsKey(item)) {
        return (XmlNode)ItemHash[item];
      }
      return null;
    }
    /// <summary>
    /// Moves the node from oldName's key to newName's; an empty newName just drops the entry. The
    /// grouped index is cleared so it rebuilds under the new name.
    /// </summary>
    public void UpdateItemNameCache(string oldName, string newName) {
      XmlNode n=(XmlNode)ItemHash[oldName];
      mIndexItemList=null;
      ItemHash.Remove(oldName);
      if (newName!=null && newName!=String.Empty)  {
        ItemHash.Add(newName,n);
      }      
    }
    /// <summary>
    /// Fetches or builds the object for n, then registers it.
    /// </summary>
    public void AddToCache(XmlNode n) {
      if (n==null) {
        return;
      }
      SIDLBase b=CreateObject(n);
      AddToCache(b);
    }
    /// <summary>
    /// Registers the object under its node and its node under its item name, and appends the node
    /// to ItemList if that list is built. An item name already in ItemHash makes Hashtable.Add
    /// throw.
    /// </summary>
    public void AddToCache(SIDLBase b) {
      if (b==null || b.Node==null) {
        return;
      }
      mIndexItemList=null;
      if (!hash.Contains(b.Node)) {
        hash.Add(b.Node,b);
      }
      if (b.Node.Attributes!=null && b.Node.Attributes["item"]!=null) {
        string att=b.Node.Attributes["item"].Value;
        ItemHash.Add(att,b.Node);
        if (mItemList!=null) {
          mItemList.Add(b.Node);
        }
      }
    }
    /// <summary>
    /// Reverses AddToCache: it forgets the node's object, its item name and its ItemList entry, and
    /// skips any entry that is missing.
    /// </summary>
    public void RemoveFromCache(XmlNode node) {
      if (node==null) {
        return;
      }
      mIndexItemList=null;
      if (hash.Contains(node)) {
        hash.Remove(node);
      }
      if (node.Attributes!=null && node.Attributes["item"]!=null) {
        string att=node.Attributes["item"].Value;
        if (ItemHash.ContainsKey(att)) {
          ItemHash.Remove(att);
        }
        if (mItemList!=null && mItemList.Contains(node)) {
          mItemList.Remove(node);
        }
      }
    }
    public void ClearImageCache() {
      imageHash.Clear();
    }
    /// <summary>
    /// Resets the image cache and the three item caches so they rebuild from Doc; hash, the
    /// node-to-object map, is kept.
    /// </summary>
    public void ClearCache() {
      imageHash.Clear();
      mItemHash=null;
            
      mItemList=null;
      mIndexItemList=null;
    }
    /// <summary>
    /// Moves cache entries from node to newObj.Node, which may be the same node, as in SetObject,
    /// or a replacement, as in ReplaceNode. The item entry is removed and re-added under newObj's
    /// item name.
    /// </summary>
    public void UpdateCache(XmlNode node,SIDLBase newObj) {
      if (node==null || newObj==null) {
        return;
      }
      mIndexItemList=null;
      if (!hash.Contains(node)) {
        hash.Add(newObj.Node,newObj);
      } else {
        hash.Remove(node);
        hash.Add(newObj.Node,newObj);
      }
      if (newObj.Node.Attributes!=null && newObj.Node.Attributes["item"]!=null) {
        ItemHash.Remove(newObj.Node.Attributes["item"].Value);
        ItemHash.Add(newObj.Node.Attributes["item"].Value,newObj.Node);
        if (mItemList!=null) {
          // The new node takes the old node's index so ItemList keeps document order.
          int theIndex=mItemList.IndexOf(node);
          mItemList.Remove(node);
          mItemList.Insert(theIndex,newObj.Node);
        }
      }
    }
  }
}
