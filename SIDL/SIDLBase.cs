/*
 * Serves as the common base for objects that wrap one XmlNode of the SIDL document and expose it
 * to a PropertyGrid. Parent and Node are hidden from browsing. The item property reads the node's
 * identifying name and writes it back into the node. Listeners subscribe to NodeValueChanged,
 * which is raised only through the OnNodeValueChanged overloads.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms; 
using System.Drawing.Design; 
using System.Xml;

namespace SIDL
{
	//
	//	Base Class for SIDL
	//
	public class SIDLBase
	{
		#region Fields

		public event NodeValueChangedHandler NodeValueChanged;

		public string ParentPropertyName;
		private SIDLBase mParent;
		private XmlNode mNode;

		#endregion Fields

		#region Constructors

		public SIDLBase()
		{
		}

		#endregion Constructors

		#region Methods

		public virtual void OnNodeValueChanged(XmlNode n, Type t, XmlNodeChangedAction anAction)
		{
			// Raising with no subscribers is a no-op.
			if(NodeValueChanged!=null)
				NodeValueChanged(this, new NodeValueChangedArgs(n, t, anAction));
		}

		public virtual void OnNodeValueChanged(NodeValueChangedArgs e)
		{
			if(NodeValueChanged!=null)
				NodeValueChanged(this, e);
		}

		public void CreateOnParent(string elementName)
		{
		}

		/// <summary>
		/// Shows the XML element name, or an empty string when no node is attached.
		/// </summary>
		public override string ToString()
		{
			if(Node!=null)
				return(Node.Name);
			return("");
		}

		#endregion Methods

		#region Properties

		[Browsable(false)]
		public SIDLBase Parent{get{return mParent;} set{mParent=value;}}

		[Browsable(false)]
		public XmlNode Node{get{return mNode;} set{mNode=value;}}

		/// <summary>
		/// The type test is exact, so only instances of Class itself read Node.Value. Subclasses
		/// such as XML read the item attribute like every other type. The setter does nothing when
		/// there is no node, and it throws when the node has no existing item attribute.
		/// </summary>
		[Browsable(false)]
		public string item
		{
			get
			{
				if(Node==null)
					return("");
				if(this.GetType()==typeof(Class))
					return(Node.Value);
				if(Node.Attributes!=null && Node.Attributes["item"]!=null)
					return(Node.Attributes["item"].Value.ToString());
				return("");
			}
			set
			{
				if(Node!=null)
				{
					if(Node.Attributes!=null && Node.Attributes["item"]!=null)
						Node.Attributes["item"].Value = value;
					else
						throw new ApplicationException("Not sure if should have set item attribute with out a previous item");
				}
			}
		}

		#endregion Properties
	}

}
