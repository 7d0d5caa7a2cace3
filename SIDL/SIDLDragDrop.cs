/*
 * Carries one XmlNode through a Windows Forms drag and drop inside the SIDL tree. The node is
 * registered under its own clipboard format. On read, the node is imported into the browser's
 * current document. When the drop ends, FinishMove passes a possibly renamed copy to the browser's
 * move or copy routine.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace SIDL
{
	/// <summary>
	/// Drag n' Drop class for the SIDL XML tree
	/// </summary>
	[Serializable]
	public class SIDLDragDrop
	{
		static System.Windows.Forms.DataFormats.Format format;

		static SIDLDragDrop()
		{
			// Registers, or reuses, a clipboard format named after this class's full type name.
			format = DataFormats.GetFormat(typeof(SIDLDragDrop).FullName);
		}

		public static DataFormats.Format Format
		{
			get
			{
				return format;
			}
		}

		private string mItemName;

		XmlNode mNode = null;

		public SIDLDragDrop(XmlNode n)
		{					
			if(n == null)
			{
				throw new NullReferenceException("Node was null");
			}
			mNode = n;					
		}

		public SIDLDragDrop(XmlNode n, string itemName) : this(n)
		{
			mItemName = itemName;
		}

		public XmlNode Node
		{
			get
			{
				// A node dragged from another document is deep-imported, and it replaces the
				// stored node, so later reads return the imported copy.
				if(SIDLBrowser.Instance.Doc != mNode.OwnerDocument)
				{					
					mNode = SIDLBrowser.Instance.Doc.ImportNode(mNode, true);							
				}
				return mNode;
			}
		}

		public Type Type
		{
			get
			{
				return SIDLBrowser.Instance.CreateType(mNode.Name);	
			}
		}

		public override string ToString()
		{
			return NodeItemName;
		}

		public string NodeItemName
		{
			get
			{
				// A missing item attribute and an empty one both produce string.Empty.
				if(mNode.Attributes != null && mNode.Attributes["item"] != null && mNode.Attributes["item"].Value != "")
				{
					return mNode.Attributes["item"].Value;
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// A node without an item name is deep-cloned and given an item attribute holding the name
		/// passed to the constructor. A named node is returned as the stored node itself, without
		/// cloning or importing.
		/// </summary>
		protected XmlNode ClonedNode
		{
			get
			{
				if(NodeItemName == string.Empty)
				{
					XmlNode n = mNode.CloneNode(true);
					XmlAttribute a = n.OwnerDocument.CreateAttribute("item");
					n.Attributes.Append(a);
					n.Attributes["item"].Value = mItemName;
					return n;
				}
				return mNode;
			}
		}

		/// <summary>
		/// The effect is compared for equality, so only a single Move, Copy or Link is handled. A
		/// combined value such as Move|Copy, or None, returns null.
		/// </summary>
		public XmlNode FinishMove(DragDropEffects e, XmlNode nodeToInsertAfter, string destFileName)
		{
			if(e == DragDropEffects.Move)
			{
				return SIDLBrowser.Instance.MoveItemNode(ClonedNode, destFileName, nodeToInsertAfter);
			}
			else if(e == DragDropEffects.Copy)
			{				
				return SIDLBrowser.Instance.CopyItemNode(ClonedNode, destFileName, nodeToInsertAfter);
			}
			else if(e == DragDropEffects.Link)
			{				
				return ClonedNode;
			}
			return null;
		}
	}
}
