/*
 * Maps one scrollbar's drawing template onto an XML element, where each property reads or writes a
 * named child element of Node, so the document holds the state and the private fields only cache
 * defaults. Getters hand an existing child to SIDLBrowser.Instance.CreateObject, or otherwise
 * return a cached detached default that knows its parent and element name. Setters first make sure
 * Node exists by appending an element to the parent. They then insert, replace or remove the
 * child, register the value through SetObject and report through OnNodeValueChanged. Getter errors
 * go to the browser's error handler and yield null or ""; setter errors propagate.
 */
using System.ComponentModel;
using System.Xml;

namespace SIDL {
	/// <summary>
	/// ReferenceConverter makes a property grid treat values of this type as object references.
	/// </summary>
	[Category("Templates"), TypeConverter(typeof(ReferenceConverter))]
	public class ScrollbarDrawTemplate : Class {
		// All class fields are private.
		private ButtonDrawTemplate mUpButton;
		/// <summary>
		/// Detached defaults, one per object-typed property, created on the first read that finds
		/// no matching child and returned only while that child is missing.
		/// </summary>
		private ButtonDrawTemplate mDownButton;
		private FrameTemplate mThumb;
		private RGB mMiddleTint;

		// The default constructor.
		public ScrollbarDrawTemplate() : base() {
		}



		#region Node Methods

		/// <summary>
		/// Appends a new empty element named elementName under Parent.Node and adopts it as Node.
		/// Setters call this with ParentPropertyName, so a default scrollbar handed out by a
		/// WindowDrawTemplate getter gets its own element the first time it is written. Parent.Node
		/// must already be non-null, and each call appends another element without looking for an
		/// existing one.
		/// </summary>
		public void CreateOnParent(string elementName) {
			Node = Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
		}

		#endregion Node Methods


		#region Properties (5) 

		public ButtonDrawTemplate UpButton {
			get {
				try {
					XmlNode node = null;

					if (Node != null) {
						node = Node.SelectSingleNode("UpButton");
					}

					// With no child, the same cached default is returned on every read. It is
					// wired with this as Parent and "UpButton" as ParentPropertyName, so that
					// writing to it can later create its element under this Node.
					if(node == null) {
						if (mUpButton == null) {
							mUpButton = new ButtonDrawTemplate();
							mUpButton.Parent = this;
							mUpButton.ParentPropertyName = "UpButton";
						}

						return mUpButton;
					}

					// Once a child exists, the browser builds the result from it, given the cached
					// instance if one was made earlier, otherwise only the target type.
					if (mUpButton != null) {
						return (ButtonDrawTemplate)SIDLBrowser.Instance.CreateObject(node, mUpButton);
					} else {
						return (ButtonDrawTemplate) SIDLBrowser.Instance.CreateObject(node, typeof(ButtonDrawTemplate));
					}
				} catch (System.Exception ex) {
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting UpButton", ex));
					// Must return null.
					return null;
				}
			}
			set {
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;

				// Writing to a detached default first creates its own element under the parent, so
				// Node is non-null for the lookup below.
				if (Node == null)
					CreateOnParent(ParentPropertyName);

				node = Node.SelectSingleNode("UpButton");

				// A null value removes the child if there is one; if there is none, nothing
				// changes and the action stays Change.
				if (value == null) {
					if (node != null) {
						Node.RemoveChild(node);
						action = XmlNodeChangedAction.Remove;
					}
				} else {
					// value.Node is moved into this tree, replacing the first matching child or
					// appended as a new one; XmlNode throws if value.Node belongs to another
					// XmlDocument.
					if (node != null) {
						Node.ReplaceChild(value.Node, node);
						action = XmlNodeChangedAction.Change;
					} else {
						Node.AppendChild(value.Node);
						action = XmlNodeChangedAction.Insert;
					}
				}

				// The UpButton getter runs after the DOM change, so it finds the element just
				// placed and goes through CreateObject rather than the cached default.
				if (value != null) {
					SIDLBrowser.Instance.SetObject(UpButton, value);
				}

				// node is the child found before the change: the removed or replaced element, or
				// null after an insert.
				OnNodeValueChanged(node, typeof(ButtonDrawTemplate), action);
			}
		}
		
		/// <summary>
		/// Same pattern as UpButton, using a "DownButton" child with mDownButton as the cache.
		/// </summary>
		public ButtonDrawTemplate DownButton {
			get {
				try {
					XmlNode node = null;

					if (Node != null) {
						node = Node.SelectSingleNode("DownButton");
					}

					if(node == null) {
						if (mDownButton == null) {
							mDownButton = new ButtonDrawTemplate();
							mDownButton.Parent = this;
							mDownButton.ParentPropertyName = "DownButton";
						}

						return mDownButton;
					}

					if (mDownButton != null) {
						return (ButtonDrawTemplate)SIDLBrowser.Instance.CreateObject(node, mDownButton);
					} else {
						return (ButtonDrawTemplate) SIDLBrowser.Instance.CreateObject(node, typeof(ButtonDrawTemplate));
					}
				} catch (System.Exception ex) {
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting DownButton", ex));
					// Must return null.
					return null;
				}
			}
			set {
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;

				if (Node == null)
					CreateOnParent(ParentPropertyName);

				node = Node.SelectSingleNode("DownButton");

				if (value == null) {
					if (node != null) {
						Node.RemoveChild(node);
						action = XmlNodeChangedAction.Remove;
					}
				} else {
					if (node != null) {
						Node.ReplaceChild(value.Node, node);
						action = XmlNodeChangedAction.Change;
					} else {
						Node.AppendChild(value.Node);
						action = XmlNodeChangedAction.Insert;
					}
				}

				if (value != null) {
					SIDLBrowser.Instance.SetObject(DownButton, value);
				}

				OnNodeValueChanged(node, typeof(ButtonDrawTemplate), action);
			}
		}
		
		/// <summary>
		/// Same pattern, returning a FrameTemplate stored under a "Thumb" child.
		/// </summary>
		public FrameTemplate Thumb {
			get {
				try {
					XmlNode node = null;

					if (Node != null) {
						node = Node.SelectSingleNode("Thumb");
					}

					if(node == null) {
						if (mThumb == null) {
							mThumb = new FrameTemplate();
							mThumb.Parent = this;
							mThumb.ParentPropertyName = "Thumb";
						}

						return mThumb;
					}

					if (mThumb != null) {
						return (FrameTemplate)SIDLBrowser.Instance.CreateObject(node, mThumb);
					} else {
						return (FrameTemplate) SIDLBrowser.Instance.CreateObject(node, typeof(FrameTemplate));
					}
				} catch (System.Exception ex) {
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Thumb", ex));
					// Must return null.
					return null;
				}
			}
			set {
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;

				if (Node == null)
					CreateOnParent(ParentPropertyName);

				node = Node.SelectSingleNode("Thumb");

				if (value == null) {
					if (node != null) {
						Node.RemoveChild(node);
						action = XmlNodeChangedAction.Remove;
					}
				} else {
					if (node != null) {
						Node.ReplaceChild(value.Node, node);
						action = XmlNodeChangedAction.Change;
					} else {
						Node.AppendChild(value.Node);
						action = XmlNodeChangedAction.Insert;
					}
				}

				if (value != null) {
					SIDLBrowser.Instance.SetObject(Thumb, value);
				}

				OnNodeValueChanged(node, typeof(FrameTemplate), action);
			}
		}
		
		/// <summary>
		/// Plain text kept as the inner text of a "MiddleTextureInfo" child; a missing element and
		/// an empty one both read as "".
		/// </summary>
		public string MiddleTextureInfo {
			get {
				try {
					XmlNode node = null;

					if (Node != null) {
						node = Node.SelectSingleNode("MiddleTextureInfo");
					}

					if(node == null || node.InnerText == string.Empty) {
						return "";
					}

					return System.Convert.ToString(node.InnerText);
				} catch (System.Exception ex) {
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting MiddleTextureInfo", ex));
					return "";
				}
			}
			set {
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;

				if (Node == null)
					CreateOnParent(ParentPropertyName);

				node = Node.SelectSingleNode("MiddleTextureInfo");

				// The element is ensured first so the branch below can always select it, even when
				// it is about to be removed. For example, setting "" with no element creates the
				// element, removes it again and reports Change with a null node.
				if (node == null) {
					XmlNode newNode = Node.OwnerDocument.CreateElement("MiddleTextureInfo");
					Node.AppendChild(newNode);
				}

				if (value == null || value == string.Empty) {
					Node.RemoveChild(Node.SelectSingleNode("MiddleTextureInfo"));
				} else {
					Node.SelectSingleNode("MiddleTextureInfo").InnerText = value.ToString();
				}

				OnNodeValueChanged(node, typeof(string), action);
			}
		}
		
		/// <summary>
		/// Same pattern as UpButton, returning an RGB under a "MiddleTint" child.
		/// </summary>
		public RGB MiddleTint {
			get {
				try {
					XmlNode node = null;

					if (Node != null) {
						node = Node.SelectSingleNode("MiddleTint");
					}

					if(node == null) {
						if (mMiddleTint == null) {
							mMiddleTint = new RGB();
							mMiddleTint.Parent = this;
							mMiddleTint.ParentPropertyName = "MiddleTint";
						}

						return mMiddleTint;
					}

					if (mMiddleTint != null) {
						return (RGB)SIDLBrowser.Instance.CreateObject(node, mMiddleTint);
					} else {
						return (RGB) SIDLBrowser.Instance.CreateObject(node, typeof(RGB));
					}
				} catch (System.Exception ex) {
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting MiddleTint", ex));
					// Must return null.
					return null;
				}
			}
			set {
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;

				if (Node == null)
					CreateOnParent(ParentPropertyName);

				node = Node.SelectSingleNode("MiddleTint");

				if (value == null) {
					if (node != null) {
						Node.RemoveChild(node);
						action = XmlNodeChangedAction.Remove;
					}
				} else {
					if (node != null) {
						Node.ReplaceChild(value.Node, node);
						action = XmlNodeChangedAction.Change;
					} else {
						Node.AppendChild(value.Node);
						action = XmlNodeChangedAction.Insert;
					}
				}

				if (value != null) {
					SIDLBrowser.Instance.SetObject(MiddleTint, value);
				}

				OnNodeValueChanged(node, typeof(RGB), action);
			}
		}
        #endregion Properties 
	}
}
