/*
 * Maps an animation's settings onto child elements of its XML node: three boolean flags, two
 * integer cell sizes and a list of Frames elements. The scalar getters parse the element text and
 * fall back to false or 0 when Node, the element or its text is missing. They also fall back when
 * parsing throws, in which case the error goes to SIDLBrowser's handler. The scalar setters create
 * this object's element under Parent on first write, add the child element if it is absent, write
 * the value's ToString text and call OnNodeValueChanged. Frames turns every child named Frames
 * into a Frame through SIDLBrowser.Instance.CreateObjects and replaces all of them on write.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace SIDL
{
	[TypeConverter(typeof(ReferenceConverter))]
	public class Ui2DAnimation
		: SIDL.Class
	{
		public Ui2DAnimation()
		{
		}
		/// <summary>
		/// Appends a new element named elementName under Parent's node and adopts it as Node. It
		/// needs a non-null Parent with a Node, and it adds a further element on every call.
		/// </summary>
		public void CreateOnParent( string elementName )
		{	
			this.Node = this.Parent.Node.AppendChild( this.Parent.Node.OwnerDocument.CreateElement( elementName ) );
		}
		
		/// <summary>
		/// Reads false when the Cycle element is absent or empty. For example,
		/// &lt;Cycle&gt;true&lt;/Cycle&gt; or &lt;Cycle&gt;True&lt;/Cycle&gt; read as true, while
		/// &lt;Cycle&gt;yes&lt;/Cycle&gt; makes Convert.ToBoolean throw, which is reported and read
		/// as false.
		/// </summary>
		public bool Cycle
		{
			get {
				// compute value
				try
				{
					XmlNode node = null;
					if( this.Node != null ) 
						node = this.Node.SelectSingleNode( "Cycle" );
					// The empty check keeps an element with no text from reaching Convert, so an
					// empty element reads as the default without raising an error.
					if( node == null || node.InnerText == String.Empty )
						return false;
					else
						return Convert.ToBoolean( node.InnerText );
				}
				catch( Exception err )
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler( 
						new SIDLErrorEventArgs( "Error getting Cycle", err ) );
					return false;
				}
			}
			set {
				// set value
				XmlNodeChangedAction action;
				XmlNode node = null;
				if( this.Node == null )
					this.CreateOnParent( this.ParentPropertyName );
				node = this.Node.SelectSingleNode( "Cycle" );
				// A missing Cycle element is appended before its text is set. The text is then
				// written through a fresh lookup, which finds that new element.
				if( node == null )
				{
					XmlNode element = this.Node.OwnerDocument.CreateElement( "Cycle" );
					this.Node.AppendChild( element );
					action = XmlNodeChangedAction.Change;
				}
				else
					action = XmlNodeChangedAction.Change;
				// bool.ToString writes True or False, which Convert.ToBoolean in the getter reads
				// back to the same value.
				this.Node.SelectSingleNode( "Cycle" ).InnerText = value.ToString();
				this.OnNodeValueChanged( node, typeof(bool), action ); 		
			}
		}
		
		public bool Grid
		{
			get {
				// compute value
				try
				{
					XmlNode node = null;
					if( this.Node != null ) 
						node = this.Node.SelectSingleNode( "Grid" );
					if( node == null || node.InnerText == String.Empty )
						return false;
					else
						return Convert.ToBoolean( node.InnerText );
				}
				catch( Exception err )
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler( 
						new SIDLErrorEventArgs( "Error getting Grid", err ) );
					return false;
				}
			}
			set {
				// set value
				XmlNodeChangedAction action;
				XmlNode node = null;
				if( this.Node == null )
					this.CreateOnParent( this.ParentPropertyName );
				node = this.Node.SelectSingleNode( "Grid" );
				if( node == null )
				{
					XmlNode element = this.Node.OwnerDocument.CreateElement( "Grid" );
					this.Node.AppendChild( element );
					action = XmlNodeChangedAction.Change;
				}
				else
					action = XmlNodeChangedAction.Change;
				this.Node.SelectSingleNode( "Grid" ).InnerText = value.ToString();
				this.OnNodeValueChanged( node, typeof(bool), action ); 		
			}
		}
		
		public bool Vertical
		{
			get {
				// compute value
				try
				{
					XmlNode node = null;
					if( this.Node != null ) 
						node = this.Node.SelectSingleNode( "Vertical" );
					if( node == null || node.InnerText == String.Empty )
						return false;
					else
						return Convert.ToBoolean( node.InnerText );
				}
				catch( Exception err )
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler( 
						new SIDLErrorEventArgs( "Error getting Vertical", err ) );
					return false;
				}
			}
			set {
				// set value
				XmlNodeChangedAction action;
				XmlNode node = null;
				if( this.Node == null )
					this.CreateOnParent( this.ParentPropertyName );
				node = this.Node.SelectSingleNode( "Vertical" );
				if( node == null )
				{
					XmlNode element = this.Node.OwnerDocument.CreateElement( "Vertical" );
					this.Node.AppendChild( element );
					action = XmlNodeChangedAction.Change;
				}
				else
					action = XmlNodeChangedAction.Change;
				this.Node.SelectSingleNode( "Vertical" ).InnerText = value.ToString();
				this.OnNodeValueChanged( node, typeof(bool), action ); 		
			}
		}
		
		/// <summary>
		/// Reads 0 when CellWidth is absent or empty. Text such as 32 parses to 32, while 3.5 or
		/// text that overflows Int32 throws, and that is reported and read as 0.
		/// </summary>
		public int CellWidth
		{
			get {
				// compute value
				try
				{
					XmlNode node = null;
					if( this.Node != null ) 
						node = this.Node.SelectSingleNode( "CellWidth" );
					// Convert.ToInt32(0) is just the literal 0 returned as an int.
					if( node == null || node.InnerText == String.Empty )
						return Convert.ToInt32( 0 );
					else
						return Convert.ToInt32( node.InnerText );
				}
				catch( Exception err )
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler( 
						new SIDLErrorEventArgs( "Error getting CellWidth", err ) );
					return Convert.ToInt32( 0 );
				}
			}
			set {
				// set value
				XmlNodeChangedAction action;
				XmlNode node = null;
				if( this.Node == null )
					this.CreateOnParent( this.ParentPropertyName );
				node = this.Node.SelectSingleNode( "CellWidth" );
				if( node == null )
				{
					XmlNode element = this.Node.OwnerDocument.CreateElement( "CellWidth" );
					this.Node.AppendChild( element );
					action = XmlNodeChangedAction.Change;
				}
				else
					action = XmlNodeChangedAction.Change;
				// The number is stored as its ToString text, which is the same form the getter
				// parses back.
				this.Node.SelectSingleNode( "CellWidth" ).InnerText = value.ToString();
				this.OnNodeValueChanged( node, typeof(int), action ); 		
			}
		}
		
		public int CellHeight
		{
			get {
				// compute value
				try
				{
					XmlNode node = null;
					if( this.Node != null ) 
						node = this.Node.SelectSingleNode( "CellHeight" );
					if( node == null || node.InnerText == String.Empty )
						return Convert.ToInt32( 0 );
					else
						return Convert.ToInt32( node.InnerText );
				}
				catch( Exception err )
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler( 
						new SIDLErrorEventArgs( "Error getting CellHeight", err ) );
					return Convert.ToInt32( 0 );
				}
			}
			set {
				// set value
				XmlNodeChangedAction action;
				XmlNode node = null;
				if( this.Node == null )
					this.CreateOnParent( this.ParentPropertyName );
				node = this.Node.SelectSingleNode( "CellHeight" );
				if( node == null )
				{
					XmlNode element = this.Node.OwnerDocument.CreateElement( "CellHeight" );
					this.Node.AppendChild( element );
					action = XmlNodeChangedAction.Change;
				}
				else
					action = XmlNodeChangedAction.Change;
				this.Node.SelectSingleNode( "CellHeight" ).InnerText = value.ToString();
				this.OnNodeValueChanged( node, typeof(int), action ); 		
			}
		}
		
		private SIDLArray mFrames;		
		/// <summary>
		/// One child element named Frames is stored per array entry. The getter builds a Frame for
		/// each one, in document order, through CreateObjects. The getter uses Node directly, so
		/// with Node null the call throws, the error is reported, and the property reads as null.
		/// </summary>
		public SIDLArray Frames
		{
			get {
				// compute value
				try
				{
					// SelectNodes matches every direct child named Frames, not just the first one.
					XmlNodeList nodes = this.Node.SelectNodes( "Frames" );			
					return SIDLBrowser.Instance.CreateObjects(
						nodes, 
						typeof(Frame) );
				}
				catch( Exception err )
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler( 
						new SIDLErrorEventArgs( "Error getting Frames", err ) );
					return null;
				}				
			}
			set {
				// set value
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				// The setter requires Node to exist already, since it does not call
				// CreateOnParent. It first detaches every current Frames child.
				XmlNodeList nodes = this.Node.SelectNodes( "Frames" );
				if( nodes != null )
					for( int i = 0; i < nodes.Count; i++ )
						this.Node.RemoveChild( nodes[i] );
				// Each entry's own Node is appended under this node. A null or empty array leaves
				// no Frames children behind, yet a Change notification is still raised for this
				// node.
				if( value != null && value.Count > 0 )
					for( int i=0; i<value.Count; i++ )
						this.Node.AppendChild( value[i].Node );
				this.OnNodeValueChanged( 
					this.Node, typeof(SIDLArray), action );			
			}
		}
		
	}
}
