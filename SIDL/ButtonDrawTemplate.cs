/*
 * Exposes a button's visual states as ten properties, five plain and five decal. Each one stores a
 * reference to a Ui2DAnimation as the text of a child element named after the property. Reading
 * passes that text to SIDLBrowser.Instance.FindNodeByItem and builds the animation from the node
 * it finds with CreateObject. Any exception is reported through OnSIDLErrorRaisedHandler and the
 * property reads as null. Writing creates this object's own element under Parent if Node is unset,
 * then stores the animation's item string or removes the child on null, and calls
 * OnNodeValueChanged. Parent and ParentPropertyName must therefore be usable before the first
 * write to an object with no Node.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace SIDL
{
	/// <summary>
	/// ReferenceConverter and the Templates category control how a property grid shows and groups
	/// this type.
	/// </summary>
	[TypeConverter(typeof(ReferenceConverter))]
	[Category("Templates")]
	public class ButtonDrawTemplate
		: SIDL.Class
	{
		/// <summary>
		/// Node stays unset here; it is filled either by a setter through CreateOnParent or by code
		/// that assigns Node directly.
		/// </summary>
		public ButtonDrawTemplate()
		{
		}
		/// <summary>
		/// Appends a new, empty element named elementName to Parent's node and makes it this
		/// object's Node. Parent and Parent.Node must be non-null. Each call appends another
		/// element, so the setters call it only while Node is null. Otherwise a second sibling
		/// would be created and the first would be orphaned from this object.
		/// </summary>
		public void CreateOnParent( string elementName )
		{	
			this.Node = this.Parent.Node.AppendChild( this.Parent.Node.OwnerDocument.CreateElement( elementName ) );
		}
		
		/// <summary>
		/// The stored form is a reference, not a copy. For example,
		/// &lt;Normal&gt;btnIdle&lt;/Normal&gt; holds only the key btnIdle, and the getter builds a
		/// fresh Ui2DAnimation from whatever node that key resolves to on each read.
		/// </summary>
		public Ui2DAnimation Normal
		{
			get {
				// compute value
				try
				{
					XmlNode node = null;
					// With no Node yet, node stays null and the getter returns null without
					// touching the document.
					if( this.Node != null ) 
						node = this.Node.SelectSingleNode( "Normal" );
					// The element counts only if its sole child is a text node. An empty
					// <Normal/>, an element wrapping another element, or text followed by a
					// comment all fail this test and read as null.
					if( node != null && node.HasChildNodes && 
						node.ChildNodes.Count == 1 && 
						node.ChildNodes[0].NodeType == XmlNodeType.Text )
					{										
   						// The element text is treated as an item key and resolved to the
   						// animation's own node elsewhere in the document. An unknown key gives
   						// null here, and the property then reads as null.
   						node = SIDLBrowser.Instance.FindNodeByItem( node.InnerText );
						if( node == null )
							return null;						
						// CreateObject is asked for a Ui2DAnimation, and the result is cast to
						// that type.
						return (Ui2DAnimation)SIDLBrowser.Instance.CreateObject( node, typeof(Ui2DAnimation) );
					}
					else
						return null;
				}
				catch( Exception err )
				{
					// Errors from the lookup or from building the object are routed to the
					// browser's error handler rather than thrown, so a property grid reading this
					// value sees null instead of an exception.
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler( 
						new SIDLErrorEventArgs( "Error getting Normal", err ) );
					return null;
				}				
			}
			set {
				// set value
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;
				// The first write to a template with no Node creates its element under Parent,
				// named by ParentPropertyName, before the child element can be looked up.
				if( this.Node == null )
					this.CreateOnParent( this.ParentPropertyName );
				node = this.Node.SelectSingleNode( "Normal" );
				// Assigning null clears the reference. The Normal child is removed, and a Remove
				// notification is sent with the detached node.
				if( value == null )
				{
					if( node != null )
					{
						this.Node.RemoveChild( node );
						this.OnNodeValueChanged(
							node, 
							typeof(Ui2DAnimation), 
							XmlNodeChangedAction.Remove );						
					}
					// If there was no Normal child, nothing is removed and no notification is
					// raised. The own element may still have just been created by the step above.
					return;
				}

				if( node != null )
				{
					// When the child exists, only its text is replaced, so any other content it
					// had is overwritten by the single item key.
					node.InnerText = value.item;
				}
				else
				{
					// When the child is missing, it is appended first and then looked up again by
					// name. Since none existed before, the lookup finds the one just appended.
					XmlNode element = this.Node.OwnerDocument.CreateElement( "Normal" );
					this.Node.AppendChild( element );
					this.Node.SelectSingleNode( "Normal" ).InnerText = value.item;
				}
				
				// Both the replace and the create branches report the action Change.
				this.OnNodeValueChanged(
					node,
					typeof(Ui2DAnimation),
					action );				
			}
		}
		
		/// <summary>
		/// Same read and write rules as Normal, but stored under a child element named Pressed.
		/// </summary>
		public Ui2DAnimation Pressed
		{
			get {
				// compute value
				try
				{
					XmlNode node = null;
					if( this.Node != null ) 
						node = this.Node.SelectSingleNode( "Pressed" );
					// For example, <Pressed>down<!--x--></Pressed> has two child nodes, so it
					// reads as null even though it contains text.
					if( node != null && node.HasChildNodes && 
						node.ChildNodes.Count == 1 && 
						node.ChildNodes[0].NodeType == XmlNodeType.Text )
					{										
   						node = SIDLBrowser.Instance.FindNodeByItem( node.InnerText );
						if( node == null )
							return null;						
						return (Ui2DAnimation)SIDLBrowser.Instance.CreateObject( node, typeof(Ui2DAnimation) );
					}
					else
						return null;
				}
				catch( Exception err )
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler( 
						new SIDLErrorEventArgs( "Error getting Pressed", err ) );
					return null;
				}				
			}
			set {
				// set value
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;
				if( this.Node == null )
					this.CreateOnParent( this.ParentPropertyName );
				node = this.Node.SelectSingleNode( "Pressed" );
				// Clearing Pressed on a template that had no Node still creates the empty own
				// element under Parent, because the Node check runs before the null check.
				if( value == null )
				{
					if( node != null )
					{
						this.Node.RemoveChild( node );
						this.OnNodeValueChanged(
							node, 
							typeof(Ui2DAnimation), 
							XmlNodeChangedAction.Remove );						
					}
					return;
				}

				if( node != null )
				{
					node.InnerText = value.item;
				}
				else
				{
					XmlNode element = this.Node.OwnerDocument.CreateElement( "Pressed" );
					this.Node.AppendChild( element );
					this.Node.SelectSingleNode( "Pressed" ).InnerText = value.item;
				}
				
				this.OnNodeValueChanged(
					node,
					typeof(Ui2DAnimation),
					action );				
			}
		}
		
		/// <summary>
		/// Same pattern as Normal, backed by a child element named Flyby.
		/// </summary>
		public Ui2DAnimation Flyby
		{
			get {
				// compute value
				try
				{
					XmlNode node = null;
					if( this.Node != null ) 
						node = this.Node.SelectSingleNode( "Flyby" );
					if( node != null && node.HasChildNodes && 
						node.ChildNodes.Count == 1 && 
						node.ChildNodes[0].NodeType == XmlNodeType.Text )
					{										
   						// Only the first Flyby child is considered, because SelectSingleNode
   						// returns the first match.
   						node = SIDLBrowser.Instance.FindNodeByItem( node.InnerText );
						if( node == null )
							return null;						
						return (Ui2DAnimation)SIDLBrowser.Instance.CreateObject( node, typeof(Ui2DAnimation) );
					}
					else
						return null;
				}
				catch( Exception err )
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler( 
						new SIDLErrorEventArgs( "Error getting Flyby", err ) );
					return null;
				}				
			}
			set {
				// set value
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;
				// ParentPropertyName supplies the element name for this object's own node, not for
				// the Flyby child.
				if( this.Node == null )
					this.CreateOnParent( this.ParentPropertyName );
				node = this.Node.SelectSingleNode( "Flyby" );
				if( value == null )
				{
					if( node != null )
					{
						this.Node.RemoveChild( node );
						this.OnNodeValueChanged(
							node, 
							typeof(Ui2DAnimation), 
							XmlNodeChangedAction.Remove );						
					}
					return;
				}

				if( node != null )
				{
					node.InnerText = value.item;
				}
				else
				{
					XmlNode element = this.Node.OwnerDocument.CreateElement( "Flyby" );
					this.Node.AppendChild( element );
					this.Node.SelectSingleNode( "Flyby" ).InnerText = value.item;
				}
				
				this.OnNodeValueChanged(
					node,
					typeof(Ui2DAnimation),
					action );				
			}
		}
		
		/// <summary>
		/// Same pattern as Normal, backed by a child element named Disabled.
		/// </summary>
		public Ui2DAnimation Disabled
		{
			get {
				// compute value
				try
				{
					XmlNode node = null;
					if( this.Node != null ) 
						node = this.Node.SelectSingleNode( "Disabled" );
					// A Disabled element holding only whitespace text still passes this test, and
					// that whitespace is passed on as the key.
					if( node != null && node.HasChildNodes && 
						node.ChildNodes.Count == 1 && 
						node.ChildNodes[0].NodeType == XmlNodeType.Text )
					{										
   						node = SIDLBrowser.Instance.FindNodeByItem( node.InnerText );
						if( node == null )
							return null;						
						return (Ui2DAnimation)SIDLBrowser.Instance.CreateObject( node, typeof(Ui2DAnimation) );
					}
					else
						return null;
				}
				catch( Exception err )
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler( 
						new SIDLErrorEventArgs( "Error getting Disabled", err ) );
					return null;
				}				
			}
			set {
				// set value
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;
				if( this.Node == null )
					this.CreateOnParent( this.ParentPropertyName );
				node = this.Node.SelectSingleNode( "Disabled" );
				if( value == null )
				{
					if( node != null )
					{
						this.Node.RemoveChild( node );
						this.OnNodeValueChanged(
							node, 
							typeof(Ui2DAnimation), 
							XmlNodeChangedAction.Remove );						
					}
					return;
				}

				if( node != null )
				{
					node.InnerText = value.item;
				}
				else
				{
					// Appending puts the new Disabled child after any existing children, so
					// element order reflects the order in which states were first set.
					XmlNode element = this.Node.OwnerDocument.CreateElement( "Disabled" );
					this.Node.AppendChild( element );
					this.Node.SelectSingleNode( "Disabled" ).InnerText = value.item;
				}
				
				this.OnNodeValueChanged(
					node,
					typeof(Ui2DAnimation),
					action );				
			}
		}
		
		/// <summary>
		/// Same pattern as Normal, backed by a child element named PressedFlyby.
		/// </summary>
		public Ui2DAnimation PressedFlyby
		{
			get {
				// compute value
				try
				{
					XmlNode node = null;
					if( this.Node != null ) 
						node = this.Node.SelectSingleNode( "PressedFlyby" );
					if( node != null && node.HasChildNodes && 
						node.ChildNodes.Count == 1 && 
						node.ChildNodes[0].NodeType == XmlNodeType.Text )
					{										
   						node = SIDLBrowser.Instance.FindNodeByItem( node.InnerText );
						if( node == null )
							return null;						
						return (Ui2DAnimation)SIDLBrowser.Instance.CreateObject( node, typeof(Ui2DAnimation) );
					}
					else
						return null;
				}
				catch( Exception err )
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler( 
						new SIDLErrorEventArgs( "Error getting PressedFlyby", err ) );
					return null;
				}				
			}
			set {
				// set value
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;
				if( this.Node == null )
					this.CreateOnParent( this.ParentPropertyName );
				// The lookup name is exact, so a Pressed or Flyby element never matches here.
				node = this.Node.SelectSingleNode( "PressedFlyby" );
				if( value == null )
				{
					if( node != null )
					{
						this.Node.RemoveChild( node );
						this.OnNodeValueChanged(
							node, 
							typeof(Ui2DAnimation), 
							XmlNodeChangedAction.Remove );						
					}
					return;
				}

				if( node != null )
				{
					node.InnerText = value.item;
				}
				else
				{
					XmlNode element = this.Node.OwnerDocument.CreateElement( "PressedFlyby" );
					this.Node.AppendChild( element );
					this.Node.SelectSingleNode( "PressedFlyby" ).InnerText = value.item;
				}
				
				this.OnNodeValueChanged(
					node,
					typeof(Ui2DAnimation),
					action );				
			}
		}
		
		/// <summary>
		/// Same pattern as Normal, backed by a child element named NormalDecal.
		/// </summary>
		public Ui2DAnimation NormalDecal
		{
			get {
				// compute value
				try
				{
					XmlNode node = null;
					if( this.Node != null ) 
						node = this.Node.SelectSingleNode( "NormalDecal" );
					// The decal properties apply the same single-text-child rule as the plain
					// states.
					if( node != null && node.HasChildNodes && 
						node.ChildNodes.Count == 1 && 
						node.ChildNodes[0].NodeType == XmlNodeType.Text )
					{										
   						node = SIDLBrowser.Instance.FindNodeByItem( node.InnerText );
						if( node == null )
							return null;						
						return (Ui2DAnimation)SIDLBrowser.Instance.CreateObject( node, typeof(Ui2DAnimation) );
					}
					else
						return null;
				}
				catch( Exception err )
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler( 
						new SIDLErrorEventArgs( "Error getting NormalDecal", err ) );
					return null;
				}				
			}
			set {
				// set value
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;
				if( this.Node == null )
					this.CreateOnParent( this.ParentPropertyName );
				node = this.Node.SelectSingleNode( "NormalDecal" );
				if( value == null )
				{
					if( node != null )
					{
						this.Node.RemoveChild( node );
						this.OnNodeValueChanged(
							node, 
							typeof(Ui2DAnimation), 
							XmlNodeChangedAction.Remove );						
					}
					return;
				}

				if( node != null )
				{
					node.InnerText = value.item;
				}
				else
				{
					XmlNode element = this.Node.OwnerDocument.CreateElement( "NormalDecal" );
					this.Node.AppendChild( element );
					this.Node.SelectSingleNode( "NormalDecal" ).InnerText = value.item;
				}
				
				this.OnNodeValueChanged(
					node,
					typeof(Ui2DAnimation),
					action );				
			}
		}
		
		/// <summary>
		/// Same pattern as Normal, backed by a child element named PressedDecal.
		/// </summary>
		public Ui2DAnimation PressedDecal
		{
			get {
				// compute value
				try
				{
					XmlNode node = null;
					if( this.Node != null ) 
						node = this.Node.SelectSingleNode( "PressedDecal" );
					if( node != null && node.HasChildNodes && 
						node.ChildNodes.Count == 1 && 
						node.ChildNodes[0].NodeType == XmlNodeType.Text )
					{										
   						node = SIDLBrowser.Instance.FindNodeByItem( node.InnerText );
						if( node == null )
							return null;						
						return (Ui2DAnimation)SIDLBrowser.Instance.CreateObject( node, typeof(Ui2DAnimation) );
					}
					else
						return null;
				}
				catch( Exception err )
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler( 
						new SIDLErrorEventArgs( "Error getting PressedDecal", err ) );
					return null;
				}				
			}
			set {
				// set value
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;
				if( this.Node == null )
					this.CreateOnParent( this.ParentPropertyName );
				node = this.Node.SelectSingleNode( "PressedDecal" );
				// A null value is handled before value.item is read, so clearing never
				// dereferences the value.
				if( value == null )
				{
					if( node != null )
					{
						this.Node.RemoveChild( node );
						this.OnNodeValueChanged(
							node, 
							typeof(Ui2DAnimation), 
							XmlNodeChangedAction.Remove );						
					}
					return;
				}

				if( node != null )
				{
					node.InnerText = value.item;
				}
				else
				{
					XmlNode element = this.Node.OwnerDocument.CreateElement( "PressedDecal" );
					this.Node.AppendChild( element );
					this.Node.SelectSingleNode( "PressedDecal" ).InnerText = value.item;
				}
				
				this.OnNodeValueChanged(
					node,
					typeof(Ui2DAnimation),
					action );				
			}
		}
		
		/// <summary>
		/// Same pattern as Normal, backed by a child element named FlybyDecal.
		/// </summary>
		public Ui2DAnimation FlybyDecal
		{
			get {
				// compute value
				try
				{
					XmlNode node = null;
					if( this.Node != null ) 
						node = this.Node.SelectSingleNode( "FlybyDecal" );
					if( node != null && node.HasChildNodes && 
						node.ChildNodes.Count == 1 && 
						node.ChildNodes[0].NodeType == XmlNodeType.Text )
					{										
   						node = SIDLBrowser.Instance.FindNodeByItem( node.InnerText );
						if( node == null )
							return null;						
						return (Ui2DAnimation)SIDLBrowser.Instance.CreateObject( node, typeof(Ui2DAnimation) );
					}
					else
						return null;
				}
				catch( Exception err )
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler( 
						new SIDLErrorEventArgs( "Error getting FlybyDecal", err ) );
					return null;
				}				
			}
			set {
				// set value
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;
				if( this.Node == null )
					this.CreateOnParent( this.ParentPropertyName );
				node = this.Node.SelectSingleNode( "FlybyDecal" );
				if( value == null )
				{
					if( node != null )
					{
						this.Node.RemoveChild( node );
						this.OnNodeValueChanged(
							node, 
							typeof(Ui2DAnimation), 
							XmlNodeChangedAction.Remove );						
					}
					return;
				}

				// Writing the same animation twice rewrites the same text and still raises a
				// Change notification.
				if( node != null )
				{
					node.InnerText = value.item;
				}
				else
				{
					XmlNode element = this.Node.OwnerDocument.CreateElement( "FlybyDecal" );
					this.Node.AppendChild( element );
					this.Node.SelectSingleNode( "FlybyDecal" ).InnerText = value.item;
				}
				
				this.OnNodeValueChanged(
					node,
					typeof(Ui2DAnimation),
					action );				
			}
		}
		
		/// <summary>
		/// Same pattern as Normal, backed by a child element named DisabledDecal.
		/// </summary>
		public Ui2DAnimation DisabledDecal
		{
			get {
				// compute value
				try
				{
					XmlNode node = null;
					if( this.Node != null ) 
						node = this.Node.SelectSingleNode( "DisabledDecal" );
					if( node != null && node.HasChildNodes && 
						node.ChildNodes.Count == 1 && 
						node.ChildNodes[0].NodeType == XmlNodeType.Text )
					{										
   						node = SIDLBrowser.Instance.FindNodeByItem( node.InnerText );
						if( node == null )
							return null;						
						return (Ui2DAnimation)SIDLBrowser.Instance.CreateObject( node, typeof(Ui2DAnimation) );
					}
					else
						return null;
				}
				catch( Exception err )
				{
					// The message names DisabledDecal, so a handler can tell which state failed to
					// resolve.
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler( 
						new SIDLErrorEventArgs( "Error getting DisabledDecal", err ) );
					return null;
				}				
			}
			set {
				// set value
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;
				if( this.Node == null )
					this.CreateOnParent( this.ParentPropertyName );
				node = this.Node.SelectSingleNode( "DisabledDecal" );
				if( value == null )
				{
					if( node != null )
					{
						this.Node.RemoveChild( node );
						this.OnNodeValueChanged(
							node, 
							typeof(Ui2DAnimation), 
							XmlNodeChangedAction.Remove );						
					}
					return;
				}

				if( node != null )
				{
					node.InnerText = value.item;
				}
				else
				{
					XmlNode element = this.Node.OwnerDocument.CreateElement( "DisabledDecal" );
					this.Node.AppendChild( element );
					this.Node.SelectSingleNode( "DisabledDecal" ).InnerText = value.item;
				}
				
				this.OnNodeValueChanged(
					node,
					typeof(Ui2DAnimation),
					action );				
			}
		}
		
		/// <summary>
		/// Same pattern as Normal, backed by a child element named PressedFlybyDecal.
		/// </summary>
		public Ui2DAnimation PressedFlybyDecal
		{
			get {
				// compute value
				try
				{
					XmlNode node = null;
					if( this.Node != null ) 
						node = this.Node.SelectSingleNode( "PressedFlybyDecal" );
					if( node != null && node.HasChildNodes && 
						node.ChildNodes.Count == 1 && 
						node.ChildNodes[0].NodeType == XmlNodeType.Text )
					{										
   						node = SIDLBrowser.Instance.FindNodeByItem( node.InnerText );
						if( node == null )
							return null;						
						return (Ui2DAnimation)SIDLBrowser.Instance.CreateObject( node, typeof(Ui2DAnimation) );
					}
					else
						return null;
				}
				catch( Exception err )
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler( 
						new SIDLErrorEventArgs( "Error getting PressedFlybyDecal", err ) );
					return null;
				}				
			}
			set {
				// set value
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;
				if( this.Node == null )
					this.CreateOnParent( this.ParentPropertyName );
				node = this.Node.SelectSingleNode( "PressedFlybyDecal" );
				if( value == null )
				{
					if( node != null )
					{
						this.Node.RemoveChild( node );
						this.OnNodeValueChanged(
							node, 
							typeof(Ui2DAnimation), 
							XmlNodeChangedAction.Remove );						
					}
					return;
				}

				if( node != null )
				{
					node.InnerText = value.item;
				}
				else
				{
					XmlNode element = this.Node.OwnerDocument.CreateElement( "PressedFlybyDecal" );
					this.Node.AppendChild( element );
					this.Node.SelectSingleNode( "PressedFlybyDecal" ).InnerText = value.item;
				}
				
				// The notification is raised after the XML has been updated, so listeners see the
				// new text.
				this.OnNodeValueChanged(
					node,
					typeof(Ui2DAnimation),
					action );				
			}
		}
		
	}
}
