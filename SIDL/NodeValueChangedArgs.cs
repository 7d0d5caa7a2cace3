/*
 * Read-only event data holding an XmlNode, a Type and an XmlNodeChangedAction, all set once by the
 * constructor; no argument is checked, so the node may be null.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms; 
using System.Drawing.Design; 
using System.Xml;

namespace SIDL
{
	public class NodeValueChangedArgs : EventArgs
	{
		private XmlNode node;
		private Type type;
		private XmlNodeChangedAction action;

		public NodeValueChangedArgs(XmlNode aNode, Type aType, XmlNodeChangedAction anAction) {node = aNode; type = aType; action = anAction;}
		public XmlNodeChangedAction XmlNodeChangedAction{get{return(action);}}
		public XmlNode Node{get{return(node);}}
		public Type Type{get{return(type);}}
	}
}
