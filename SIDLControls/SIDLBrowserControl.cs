namespace SIDLControls
{
   using System;
   using System.Drawing;
   using System.Collections;
   using System.Windows.Forms;
   using System.Xml;
   using System.Runtime.InteropServices;

   public class SIDLBrowserControl : System.Windows.Forms.UserControl, BELTATRA.Command.ICommandManagerHolder
   {
      private BELTATRA.Command.ICommandManager mCommandManager;
      public BELTATRA.Command.ICommandManager CommandManager
      {
         get
         {
            if (mCommandManager == null)
            {
               InitCommandManager();
            }
            return mCommandManager;
         }
      }
      private void InitCommandManager()
      {
         mCommandManager = new BELTATRA.Command.ConcreteCommandManager();
      }

      private System.Windows.Forms.TabControl tabControl1;
      private System.Windows.Forms.TabPage tpFiles;
      private System.Windows.Forms.TreeView tvFiles;
      private System.Windows.Forms.Panel panel1;
      private GComboBox gcbItems;
      private event SelectionChangedHandler mSelectionChanged;
      public event SelectionChangedHandler SelectionChanged
      {
         add
         {
            lock(this)
            {
               mSelectionChanged+=value;
            }
            
         }
         remove
         {
            lock(this)
            {
               mSelectionChanged-=value;
            }
         }
      }  
      public virtual void OnSelectionChanged(SelectionChangedEventArgs e)
      {
         if(mSelectionChanged!=null)
         {
            mSelectionChanged(this,e);
         }
      }
      
      public SIDLBrowserControl()
      {
         InitializeComponent();

         this.gcbItems = new GComboBox();
         gcbItems.Location = new Point(5, 0);
         gcbItems.Size = new Size(Width - 9, gcbItems.Height);
         gcbItems.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
         gcbItems.ImageList = SIDLIcons.ImageList;
         gcbItems.Items.Add(new GComboBoxItem("Files", 2));
         SuspendLayout();
         this.Controls.Add(gcbItems);
         ResumeLayout();
         gcbItems.BringToFront();
         gcbItems.SelectedIndex = 0;
         gcbItems.SelectedIndexChanged += new EventHandler(gcbItems_SelectedIndexChanged);
         tvFiles.ImageList = SIDLIcons.ImageList;
         tvFiles.SelectedImageIndex = 2;

      }

      [DllImport("user32.dll", CharSet = CharSet.Auto)]
      private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

      protected void gcbItems_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         tabControl1.SelectedIndex = gcbItems.SelectedIndex;
         this.OnSelectionChanged(new SelectionChangedEventArgs(SelectedObject));
      }
      private void InitializeComponent()
      {
         this.tabControl1 = new System.Windows.Forms.TabControl();
         this.tpFiles = new System.Windows.Forms.TabPage();
         this.tvFiles = new System.Windows.Forms.TreeView();
         this.panel1 = new System.Windows.Forms.Panel();
         this.tabControl1.SuspendLayout();
         this.tpFiles.SuspendLayout();
         this.SuspendLayout();
         // 
         // tabControl1
         // 
         this.tabControl1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
         this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
         this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                  this.tpFiles});
         this.tabControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
         this.tabControl1.ItemSize = new System.Drawing.Size(1, 1);
         this.tabControl1.Location = new System.Drawing.Point(1, 15);
         this.tabControl1.Name = "tabControl1";
         this.tabControl1.Padding = new System.Drawing.Point(0, 0);
         this.tabControl1.SelectedIndex = 0;
         this.tabControl1.Size = new System.Drawing.Size(378, 394);
         this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
         this.tabControl1.TabIndex = 0;
         // 
         // tpFiles
         // 
         this.tpFiles.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                              this.tvFiles});
         this.tpFiles.ImageIndex = 2;
         this.tpFiles.Location = new System.Drawing.Point(4, 5);
         this.tpFiles.Name = "tpFiles";
         this.tpFiles.Size = new System.Drawing.Size(370, 385);
         this.tpFiles.TabIndex = 0;
         this.tpFiles.Text = "Files";
         // 
         // tvFiles
         // 
         this.tvFiles.AllowDrop = true;
         this.tvFiles.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tvFiles.HideSelection = false;
         this.tvFiles.ImageIndex = -1;
         this.tvFiles.Name = "tvFiles";
         this.tvFiles.SelectedImageIndex = -1;
         this.tvFiles.ShowLines = false;
         this.tvFiles.Size = new System.Drawing.Size(370, 385);
         this.tvFiles.TabIndex = 0;
         this.tvFiles.Click += new System.EventHandler(this.tvFiles_Click);
         this.tvFiles.DragOver += new System.Windows.Forms.DragEventHandler(this.tvFiles_DragOver);
         this.tvFiles.DoubleClick += new System.EventHandler(this.tvFiles_DoubleClick);
         this.tvFiles.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvFiles_AfterSelect);
         this.tvFiles.Leave += new System.EventHandler(this.this_Leave);
         this.tvFiles.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvFiles_DragEnter);
         this.tvFiles.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvFiles_ItemDrag);
         this.tvFiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvFiles_DragDrop);
         this.tvFiles.Enter += new System.EventHandler(this.this_Enter);
         // 
         // panel1
         // 
         this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
         this.panel1.Location = new System.Drawing.Point(-9, -5);
         this.panel1.Name = "panel1";
         this.panel1.Size = new System.Drawing.Size(450, 25);
         this.panel1.TabIndex = 1;
         // 
         // SIDLBrowserControl
         // 
         this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                      this.panel1,
                                                                      this.tabControl1});
         this.Name = "SIDLBrowserControl";
         this.Size = new System.Drawing.Size(379, 409);
         this.tabControl1.ResumeLayout(false);
         this.tpFiles.ResumeLayout(false);
         this.ResumeLayout(false);

      }

      #region SIDLBrowser Code
      /// <summary>
      /// The lastNodeHitOnDrag, when dragging an item, we need
      /// to keep track of what nodes the drag item has hit
      /// </summary>
      System.Windows.Forms.TreeNode lastNodeHitOnDrag = null;

      /// <summary>
      /// lastNodeHitOnDragTime - keep track when the dragged item 
      /// entered this node. 
      /// </summary>
      System.DateTime lastNodeHitOnDragTime = System.DateTime.MinValue;

      /// <summary>
      /// lastScroll the last time we did a scroll. When doing drag
      /// and drop, we scroll the tree (by doing a continuous scroll
      /// even if the mouse is still over the same tree area. 
      /// </summary>
      System.DateTime lastScroll = System.DateTime.MinValue;

      /// <summary>
      /// dragBox the area around a press in a list that the mouse leaves to start a drag.
      /// </summary>
      Rectangle dragBox = Rectangle.Empty;

      /// <summary>
      ///  Find the specific file node under the Files branch in the tree
      /// </summary>
      protected TreeNode FindFileNode(string parentName)
      {
         TreeNode parentNode = null;
         foreach(TreeNode tn in tvFiles.Nodes)
         {
            if (tn.Text == parentName) parentNode = tn;
         }
         if (parentNode == null)
         {
            throw new ApplicationException("Couldn't update Browser control, unable to find "+parentName+" in the file list");
         }
         return parentNode;
      }

      /// <summary>
      /// FindTreeNode finds the tree node object that corresponds to the passed xml node
      /// If the node isn't found then it returns null (this is the case when we are inserting
      /// a node see HandleItemNodeInserted)
      /// </summary>
      protected TreeNode FindTreeNode(System.Xml.XmlNode n, TreeNodeCollection theNodes)
      {
         System.Xml.XmlNode tag;
         string itemName = n.Attributes["item"].Value;
         foreach(TreeNode tn in theNodes)
         {
            tag = (System.Xml.XmlNode) tn.Tag;
            string tnItem = tag.Attributes["item"].Value;
            if (tnItem == itemName) return tn;
         }
         return null;
      }

      /// <summary>
      /// Attempts to find the TreeNode by the item name
      /// Note that this will miss if you don't pass in an item name only (not including the object type) 
      /// </summary>
      protected TreeNode FindTreeNode(string itemName, TreeNodeCollection theNodes)
      {
         foreach(TreeNode tn in theNodes)
         {
            string tnTxt = tn.Text;
            string tnItemName = (tnTxt.Split(new char[] {']'}, 2))[1].Trim();
            if (tnItemName == itemName) return tn;
         }
         return null;
      }

      /// <summary>
      /// Similar to the CheckForListInvalidation except that changes
      /// to this control are a little easier
      /// If the id changes then we need to change the Tag, and the Text
      /// </summary>
      public void DoItemAttributeChanged(object sender, System.Xml.XmlNodeChangedEventArgs e)
      {
         System.Xml.XmlAttribute itemAttribute = (System.Xml.XmlAttribute) e.Node.ParentNode;
         
         string filename = itemAttribute.OwnerElement.ParentNode.Attributes["UIFileName"].Value;
         TreeNode itemFileNode = FindFileNode(filename);

         ListBox parentList = null;

         string oldItemName = "";

         TreeNode changedItem = FindTreeNode(itemAttribute.OwnerElement, itemFileNode.Nodes);
         oldItemName = (changedItem.Text.Split(']'))[1].Trim();
         // Update the display string
         // Find the parent listbox that has this item in it
         changedItem.Text = "[" + itemAttribute.OwnerElement.Name + "] " + itemAttribute.Value;
         parentList = FindListBox(itemAttribute.OwnerElement.Name);
         for(int indx=0;indx<parentList.Items.Count;indx++)
         {
            if (parentList.Items[indx].ToString() == oldItemName)
            {
               parentList.Items[indx] = itemAttribute.Value;
               break;
            }
         }
         return;
      }

      protected ListBox FindListBox(string tabPageType)
      {
         foreach (TabPage tp in tabControl1.TabPages)
         {
            if (tp.Text == tabPageType) return  (ListBox) tp.Controls[0];
         }
         return null;
      }

      public void HandleItemNodeInserted(object sender, System.Xml.XmlNodeChangedEventArgs e)
      {
         // Get the item name
         string itemName = e.Node.Attributes["item"].Value;
         string filename = e.Node.ParentNode.Attributes["UIFileName"].Value;
         TreeNode itemFileNode = FindFileNode(filename);
         ListBox theList = FindListBox(e.Node.Name);
         if (theList == null) theList = AddListBox(e.Node.Name);

         // find the item in the sidl list
         int tempIndx = SIDL.SIDLBrowser.Instance.IndexOfItemNode(e.Node);

         TreeNode newNode = null;
         if (tempIndx<0)
         {
            theList.Items.Insert(0,itemName);
            newNode = CreateTreeNode(e.Node, itemName);
            itemFileNode.Nodes.Insert(0,newNode);
         }
         else
         {
            // insert in it's place
            theList.Items.Insert(0, itemName);
            newNode = CreateTreeNode(e.Node, itemName);
            itemFileNode.Nodes.Insert(tempIndx, newNode);
         }
         this.tvFiles.SelectedNode = newNode;
         lastRemovedName = "";
      }

      public void HandleItemNodeRemoved(object sender, System.Xml.XmlNodeChangedEventArgs e)
      {
         //Remove from the tree
         string itemName = e.Node.Attributes["item"].Value;
         string filename = e.OldParent.Attributes["UIFileName"].Value;
         TreeNode itemFileNode = FindFileNode(filename);
         
         TreeNode deleteTarget = FindTreeNode(e.Node,itemFileNode.Nodes);
         if (deleteTarget == null)
         {
            // You get a message sent twice when deleting a node (InnerText is set to "" and then
            // ChildNode is delete  - so we'll get removed String twice.
            return;
         }
         lastRemovedNodeIndex = deleteTarget.Index;
         deleteTarget.Remove();

         ListBox itemListBox = FindListBox(e.Node.Name);
         lastRemovedName = itemName;
         lastRemovedListIndex = itemListBox.Items.IndexOf(itemName);
         itemListBox.Items.Remove(itemName);
      }

      string lastRemovedName;
      int lastRemovedNodeIndex;
      int lastRemovedListIndex;

      public SIDL.SIDLBrowser mSIDLBrowser;
      public SIDL.SIDLBrowser Browser
      {
         get{return mSIDLBrowser;}
         set
         {
            mSIDLBrowser = value;
            if (mSIDLBrowser != null)
            {
               this.mSIDLBrowser.ItemNodeInserted -= new System.Xml.XmlNodeChangedEventHandler(HandleItemNodeInserted);
               this.mSIDLBrowser.ItemNodeRemoved -= new System.Xml.XmlNodeChangedEventHandler(HandleItemNodeRemoved);
               this.mSIDLBrowser.ItemAttributeChanged -= new SIDL.ItemAttributeChangedHandler(DoItemAttributeChanged);

               this.mSIDLBrowser.ItemNodeInserted += new System.Xml.XmlNodeChangedEventHandler(HandleItemNodeInserted);
               this.mSIDLBrowser.ItemNodeRemoved += new System.Xml.XmlNodeChangedEventHandler(HandleItemNodeRemoved);
               this.mSIDLBrowser.ItemAttributeChanged += new SIDL.ItemAttributeChangedHandler(DoItemAttributeChanged);
            }
            LoadBrowser();
         }
      }

      public System.Xml.XmlNode SelectedNode
      {
         get
         {
            if (tabControl1.SelectedTab.Text == "Files") 
            {
               if (tvFiles.SelectedNode != null &&  tvFiles.SelectedNode.Text.StartsWith("[")) 
               {
                  return (System.Xml.XmlNode)tvFiles.SelectedNode.Tag;
               }
               else
               {
                  return null;
               }
            }
            else
            {
               // Find the listbox
               ListBox lb = (ListBox) tabControl1.SelectedTab.Controls[0];
               if (lb.SelectedItem == null) return null;
               return Browser.FindNodeByItem(lb.SelectedItem.ToString());
            }
         }
      }

      public SIDL.SIDLBase SelectedObject
      {
         get
         {
            if (SelectedNode == null) return null;
            return Browser.CreateObject(SelectedNode);

         }
      }

      public void ShowNode(SIDL.SIDLBase b)
      {
         if (b.Node==null || b.Node.ParentNode==null) return;
         string filename = b.Node.ParentNode.Attributes["UIFileName"].Value;
         TreeNode theNode = FindTreeNode(b.Node, FindFileNode(filename).Nodes);
         theNode.EnsureVisible();
      }
      protected void ClearBrowser()
      {
         tvFiles.SelectedNode = null;
         tvFiles.Nodes.Clear();
         while (tabControl1.TabPages.Count > 1)
            tabControl1.TabPages.RemoveAt(1);

         GComboBoxItem filesItem = (GComboBoxItem)gcbItems.Items[0];
         gcbItems.Items.Clear();
         gcbItems.Items.Add(filesItem);
      }

      /// <summary>
      /// Load the browser using the sidl Item List object.
      /// We want to load sort of a hierarchical view of the sidl, but not as complex as the
      /// ClassView or ResourceView.  This view style allows us to iterate through the ItemList only
      /// once
      /// </summary>
      protected void LoadBrowser()
      {
         this.SuspendLayout();
         ClearBrowser();

         if (Browser == null) 
         {
            this.ResumeLayout();
            return;
         }
         ArrayList theItemList = Browser.ItemList;
         Hashtable filesnodes = new Hashtable();
         Hashtable itemTypes = new Hashtable(theItemList.Count);

         // Load the list of files from the Files category

         System.Xml.XmlNodeList filesnl = Browser.GetFiles(Browser.Doc);
         TreeNode newNode = null;

         for (int i=0; i < filesnl.Count;i++ )
         {
            // The SIDL.xml file itself is not shown in the browser.
            if (filesnl[i].Attributes["UIFileName"].Value != "SIDL.xml")
            {
               newNode = new TreeNode(filesnl[i].Attributes["UIFileName"].Value);
               newNode.Tag = filesnl[i].Attributes["UIFileName"];
               newNode.ImageIndex = 2;
               filesnodes.Add(filesnl[i].Attributes["UIFileName"].Value,newNode);
               tvFiles.Nodes.Add(newNode);
            }
         }

         // For every item node in the list, get the file it belongs to, find the node in the Files branch
         // that belongs to that file node.  Then create a new node under the file node.
         string filename = "";
         ListBox lb;
         foreach (XmlNode n in theItemList)
         {
            filename = "";
            newNode = null;
            filename =n.ParentNode.Attributes["UIFileName"].Value;
            newNode = (TreeNode) filesnodes[filename];
            if (tvFiles.Nodes.Contains(newNode))
            {
               TreeNode node1 = CreateTreeNode(n, n.Attributes["item"].Value);
               newNode.Nodes.Add(node1);
               
               if (!itemTypes.ContainsKey(n.Name))
               {
                  itemTypes.Add(n.Name, AddListBox(n.Name));
               }
               lb = (ListBox)itemTypes[n.Name];
               lb.Items.Add(n.Attributes["item"].Value);
            }
            else
            {
               throw new ApplicationException("SIDLBrowserControl did not have a defined file node for "+ filename);
            }
         }
         gcbItems.SelectedIndex = 0;
         this.ResumeLayout();
      }
      /// <summary>
      /// Add the tab page, list and combo entry of an item type; returns the new list.
      /// </summary>
      protected ListBox AddListBox(string typeName)
      {
         TabPage tp = new TabPage(typeName);
         tp.ImageIndex = SIDLIcons.ImageIndex(typeName);
         ListBox lb = new ListBox();
         lb.Dock = DockStyle.Fill;
         lb.SelectedIndexChanged += new EventHandler(ListBox_SelectedIndexChanged);
         lb.Enter += new System.EventHandler(this.this_Enter);
         lb.Leave += new System.EventHandler(this.this_Leave);
         lb.MouseDown += new MouseEventHandler(ListBox_MouseDown);
         lb.MouseMove += new MouseEventHandler(ListBox_MouseMove);
         lb.DoubleClick += new System.EventHandler(this.tvFiles_DoubleClick);
         lb.AllowDrop=true;
         tp.Controls.Add(lb);
         tabControl1.TabPages.Add(tp);
         gcbItems.Items.Add(new GComboBoxItem(typeName, SIDLIcons.ImageIndex(typeName)));
         return lb;
      }
      /// <summary>
      /// Create a TreeNode based on the XmlNode that is passed in, the image index
      /// is taken from SIDLIcons by the name of the n parameter.
      /// </summary> 
      protected TreeNode CreateTreeNode(System.Xml.XmlNode n, string itemName)
      {
         TreeNode theNode = new TreeNode("[" + n.Name + "] " + itemName, SIDLIcons.ImageIndex(n.Name), SIDLIcons.ImageIndex(n.Name));
         theNode.Tag = n;
         return theNode;
      }
      #endregion

      private void ListBox_SelectedIndexChanged(object sender, EventArgs e)
      {
         this.OnSelectionChanged(new SelectionChangedEventArgs(SelectedObject));
      }

      private void tvFiles_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
      {
         this.OnSelectionChanged(new SelectionChangedEventArgs(SelectedObject));
      
      }

      private void tvFiles_DoubleClick(object sender, System.EventArgs e)
      {
         this.OnDoubleClick(e);
      }

      private void tvFiles_Click(object sender, System.EventArgs e)
      {
         this.OnSelectionChanged(new SelectionChangedEventArgs(SelectedObject));
      }

      private void this_Enter(object sender, System.EventArgs e)
      {
         this.OnEnter(e);
      }

      private void this_Leave(object sender, System.EventArgs e)
      {
         this.OnLeave(e);
      }

      #region DragDropHandlers
      private void ListBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         Size dragSize = SystemInformation.DragSize;
         dragBox = new Rectangle(new Point(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2), dragSize);
      }

      /// <summary>
      /// Drag the selected item once the mouse leaves the drag box of its press.
      /// </summary>
      private void ListBox_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         if (e.Button != MouseButtons.Left || dragBox.IsEmpty || dragBox.Contains(e.X, e.Y)) return;
         dragBox = Rectangle.Empty;
         if (SelectedNode == null || SelectedNode.Attributes == null || SelectedNode.Attributes["item"] == null) return;
         SIDL.SIDLDragDrop thisNode = new SIDL.SIDLDragDrop(SelectedNode);
         ListBox theListBox = (ListBox)sender;
         theListBox.DoDragDrop(thisNode, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link);
      }

      private void tvFiles_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
      {
         if (((TreeNode)e.Item).Parent is TreeNode)
         {
            SIDL.SIDLDragDrop thisNode = new SIDL.SIDLDragDrop((XmlNode)((TreeNode)e.Item).Tag);
            tvFiles.DoDragDrop(thisNode, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link);
         }
      }

      private void tvFiles_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
      {
         // Retrieve the client coordinates of the drop location.
         Point targetPoint = tvFiles.PointToClient(new Point(e.X, e.Y));

         // Select the node at the drop point.
         TreeNode targetNode = tvFiles.GetNodeAt(targetPoint);

         if (targetNode == null) return;

         TreeNode parentTargetNode;
         System.Xml.XmlNode otherNode = null;

         // If it is a parent node then use it, if not then find it's parent node
         // Also save the child node so that we can use it
         if (targetNode.Parent == null)
         {
            parentTargetNode = targetNode;
            targetNode = null;
            otherNode = null;
         }
         else
         {
            parentTargetNode = targetNode.Parent;
            otherNode = (XmlNode) targetNode.Tag;
         }

         // Retrieve the node that was dragged.
         if (e.Data.GetDataPresent(typeof(SIDL.SIDLDragDrop)))
         {
            SIDL.SIDLDragDrop draggedNode = (SIDL.SIDLDragDrop) e.Data.GetData(typeof(SIDL.SIDLDragDrop));
            System.Xml.XmlNode n = draggedNode.Node;

            // Confirm a move of the item into another file
            if (n.ParentNode != null && n.ParentNode.Attributes["UIFileName"].Value != parentTargetNode.Text && e.Effect == DragDropEffects.Move)
            {
               DialogResult dr = System.Windows.Forms.MessageBox.Show(e.Effect + " the item '" + n.Attributes["item"].Value + "' to " + parentTargetNode.Text + "?", e.Effect + " Node", System.Windows.Forms.MessageBoxButtons.OKCancel);
               if (dr == System.Windows.Forms.DialogResult.Cancel) return;
            }

            // We can copy, move or link a sidl node
            try
            {
               draggedNode.FinishMove(e.Effect, otherNode, parentTargetNode.Text);
            }
            catch (Exception ex)
            {
               System.Windows.Forms.MessageBox.Show("Error while trying to " + e.Effect + " the node." + "\n" + ex.Message);
            }

         }
      }

      private void tvFiles_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
      {
      
         if (e.Data.GetDataPresent(typeof(SIDL.SIDLDragDrop)))
         {
            if (e.AllowedEffect == DragDropEffects.Copy)
            {
               e.Effect = DragDropEffects.Copy;
               return;
            }
            if ((e.KeyState & 8) == 8 || (ModifierKeys & Keys.Control) == Keys.Control)
            {
               e.Effect = DragDropEffects.Copy;
               return;
            }
            e.Effect = DragDropEffects.Move;
         }
      
      }

      private void tvFiles_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
      {
         // Retrieve the node at the drag location.
         TreeView thisTreeView = tvFiles;
         TreeNode targetNode = thisTreeView.GetNodeAt(thisTreeView.PointToClient(Cursor.Position));
         // No node under the cursor, nothing can be dropped here.
         if (targetNode == null)
         {
            e.Effect = DragDropEffects.None;
            return;
         }

         if (e.Data.GetDataPresent(typeof(SIDL.SIDLDragDrop)) ) 
         {
            // Copy when only copy or link is allowed, or when the ctrl key is held; otherwise move.
            if (e.AllowedEffect==(DragDropEffects.Copy | DragDropEffects.Link)) 
            {
               e.Effect = DragDropEffects.Copy;
            }
            else if ((e.KeyState & 8)==8 || (ModifierKeys & Keys.Control) == Keys.Control)
            {
               e.Effect = DragDropEffects.Copy;
            }
            else 
            {
               e.Effect = DragDropEffects.Move; 
            }
         }

         // See if the cursor is hovering over the same node we last hit
         // If so and it is not expanded and we've waited a certain length of time
         // then expand the node - which allows us to expand folders as we hover with
         // the mouse button held
         System.Drawing.Point pt = tvFiles.PointToClient(Cursor.Position);
         targetNode = null;
         targetNode = tvFiles.GetNodeAt(pt);

         // Ignore if null (i.e. nothing under cursor)
         if (targetNode != null)
         {
            if (targetNode == lastNodeHitOnDrag)
            {
               // Check for elapsed time...
               if (!targetNode.IsExpanded && DateTime.Now > lastNodeHitOnDragTime.AddMilliseconds(500))
               {
                  // Got to expand...
                  targetNode.Expand();
               }
            }
            else
            {
               // Cursor has hit a new node before a significant time
               // record the time and reset the lastNodeHit
               lastNodeHitOnDrag = targetNode;
               lastNodeHitOnDragTime = DateTime.Now;
            }
         }
         else
         {
            // Cursor not hitting any nodes
            lastNodeHitOnDrag = null;
            lastNodeHitOnDragTime = DateTime.Now;
         }

         // If we've scrolled already for this mouse location, skip the scrolling code(i.e. limit the scroll)
         if (DateTime.Now < lastScroll.AddMilliseconds(100))
         {
            return;
         }

         // Check if we're close to the bottom - if so, scroll down
         const int WM_VSCROLL = 277;
         System.IntPtr wParam = new IntPtr(0);
         System.IntPtr lParam = new IntPtr();

         if(pt.Y > (tvFiles.Height - 50) && pt.Y < (tvFiles.Height))
         {
            wParam = new IntPtr(1); // scroll down
            SendMessage(tvFiles.Handle, WM_VSCROLL, wParam, lParam);
         }
         // Check if we're close to the top - scroll up (has bonus effect that when we're
         // dragging stuff to folders above us, then we scroll so that they become visible and we
         // can choose which folder within the folders
         else if (pt.Y < 30 && pt.Y > 0)
         {
            SendMessage(tvFiles.Handle, WM_VSCROLL, wParam, lParam); 
         }

         lastScroll = DateTime.Now;
      }

      #endregion

   }
}
