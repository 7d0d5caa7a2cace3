/*
 * Maps a window's drawing template onto an XML element the same way ScrollbarDrawTemplate does.
 * Scrollbar, button and frame templates are nested child elements. They are read through
 * SIDLBrowser.Instance.CreateObject or returned as cached detached defaults, and written by moving
 * the value's own Node into this element. Background differs: its child holds only text naming
 * another item, which the getter resolves with FindNodeByItem and the setter writes from
 * value.item, so the texture is referred to rather than nested. Setters first create this object's
 * element on the parent when it is missing, and report each change through OnNodeValueChanged.
 */
using System.ComponentModel;
using System.Xml;

namespace SIDL {
	/// <summary>
	/// Carries the same Templates category and ReferenceConverter as ScrollbarDrawTemplate.
	/// </summary>
	[Category("Templates"), TypeConverter(typeof(ReferenceConverter))]
	public class WindowDrawTemplate : Class {
		// All class fields are private.
		private ScrollbarDrawTemplate mVSBTemplate;
		/// <summary>
		/// Cached detached defaults for the nested properties; Background has no cache because a
		/// missing reference reads as null.
		/// </summary>
		private ScrollbarDrawTemplate mHSBTemplate;
		private ButtonDrawTemplate mCloseBox;
		private ButtonDrawTemplate mMinimizeBox;
		private ButtonDrawTemplate mTileBox;
		private FrameTemplate mBorder;
		private FrameTemplate mTitlebar;

		// The default constructor.
		public WindowDrawTemplate() : base() {
		}



		#region Node Methods

		/// <summary>
		/// Appends an element named elementName under Parent.Node and adopts it as Node;
		/// Parent.Node must be non-null, and an existing element of that name is not reused.
		/// </summary>
		public void CreateOnParent(string elementName) {
			Node = Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
		}

		#endregion Node Methods


		#region Properties (8) 

		/// <summary>
		/// A reference, not a nested object: the "Background" child holds only the item value of a
		/// TextureInfo whose element lives elsewhere in the document.
		/// </summary>
		public TextureInfo Background {
			get {
				try {
	// Attempt to find the referenced object.
	// If there is no child node, return null.
	// If there is a child node
	// Find the xml for the node referenced by the child
	// Create an object from the node.
	// Return the object
					XmlNode node = null;

					if (Node != null) {
						node = Node.SelectSingleNode("Background");
					}

					// Only an element whose sole child is a text node counts as a reference. A
					// missing element, an empty one, or one holding markup or several children
					// returns null. For example, <Background>x</Background> passes and
					// <Background/> does not.
					if (node != null && node.HasChildNodes && node.ChildNodes.Count == 1 && node.ChildNodes[0].NodeType == XmlNodeType.Text) {
						// node is reused for the resolved target; if no item matches the text, the
						// getter returns null rather than an empty TextureInfo.
						node = SIDLBrowser.Instance.FindNodeByItem(node.InnerText);
						if (node == null) {
							return null;
						}

						return (TextureInfo)SIDLBrowser.Instance.CreateObject(node, typeof(TextureInfo));
					}
					else {
						return null;
					}
				} catch (System.Exception ex) {
					// Failures in FindNodeByItem or CreateObject land here and are reported, still
					// yielding null.
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Background", ex));
					// Must return null.
					return null;
				}
			}
			set {
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;

				if (Node == null)
					CreateOnParent(ParentPropertyName);

				node = Node.SelectSingleNode("Background");

				// Clearing removes the element, reports Remove and returns early, skipping the
				// Change report below; with no element present, nothing is reported.
				if (value == null) {
					if (node != null) {
						Node.RemoveChild(node);
						OnNodeValueChanged(node, typeof(TextureInfo), XmlNodeChangedAction.Remove);
					}

					return;
				}

				// Only value.item is stored, so reads always resolve the referenced element afresh
				// and value.Node is never attached here.
				if (node != null) {
					node.InnerText = value.item;
				} else {
					// The new element is appended before its text is set; the re-selection finds
					// it because no "Background" child existed just above.
					XmlNode newNode = Node.OwnerDocument.CreateElement("Background");
					Node.AppendChild(newNode);

					Node.SelectSingleNode("Background").InnerText = value.item;
				}

				// Always reported as Change, with node null when the element was just created.
				OnNodeValueChanged(node, typeof(TextureInfo), action);
			}
		}
		
		/// <summary>
		/// Nested ScrollbarDrawTemplate under a "VSBTemplate" child, cached in mVSBTemplate while
		/// that child is missing.
		/// </summary>
		public ScrollbarDrawTemplate VSBTemplate {
			get {
				try {
					XmlNode node = null;

					if (Node != null) {
						node = Node.SelectSingleNode("VSBTemplate");
					}

					// The default gets this window as Parent and "VSBTemplate" as
					// ParentPropertyName. Setting, for example, its MiddleTextureInfo then runs
					// ScrollbarDrawTemplate.CreateOnParent("VSBTemplate"), which appends
					// <VSBTemplate> under this window's Node, so that Node must already exist.
					if(node == null) {
						if (mVSBTemplate == null) {
							mVSBTemplate = new ScrollbarDrawTemplate();
							mVSBTemplate.Parent = this;
							mVSBTemplate.ParentPropertyName = "VSBTemplate";
						}

						return mVSBTemplate;
					}

					// Once that element exists, the cached object is no longer returned as is; it
					// is passed with the element to CreateObject.
					if (mVSBTemplate != null) {
						return (ScrollbarDrawTemplate)SIDLBrowser.Instance.CreateObject(node, mVSBTemplate);
					} else {
						return (ScrollbarDrawTemplate) SIDLBrowser.Instance.CreateObject(node, typeof(ScrollbarDrawTemplate));
					}
				} catch (System.Exception ex) {
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting VSBTemplate", ex));
					// Must return null.
					return null;
				}
			}
			set {
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;

				if (Node == null)
					CreateOnParent(ParentPropertyName);

				node = Node.SelectSingleNode("VSBTemplate");

				// Null removes the nested element; with none present, the action remains Change
				// and node stays null.
				if (value == null) {
					if (node != null) {
						Node.RemoveChild(node);
						action = XmlNodeChangedAction.Remove;
					}
				} else {
					if (node != null) {
						// SelectSingleNode returns the first match, so only the first
						// "VSBTemplate" child is replaced; value.Node is moved out of wherever it
						// was.
						Node.ReplaceChild(value.Node, node);
						action = XmlNodeChangedAction.Change;
					} else {
						Node.AppendChild(value.Node);
						action = XmlNodeChangedAction.Insert;
					}
				}

				// Re-reading VSBTemplate here goes through CreateObject for the element now in
				// place, and that result is handed to SetObject together with the assigned value.
				if (value != null) {
					SIDLBrowser.Instance.SetObject(VSBTemplate, value);
				}

				// The reported node is the child from before the change, or null when the value
				// was inserted fresh.
				OnNodeValueChanged(node, typeof(ScrollbarDrawTemplate), action);
			}
		}
		
		/// <summary>
		/// Same as VSBTemplate, stored under an "HSBTemplate" child and cached in mHSBTemplate.
		/// </summary>
		public ScrollbarDrawTemplate HSBTemplate {
			get {
				try {
					XmlNode node = null;

					if (Node != null) {
						node = Node.SelectSingleNode("HSBTemplate");
					}

					if(node == null) {
						if (mHSBTemplate == null) {
							mHSBTemplate = new ScrollbarDrawTemplate();
							mHSBTemplate.Parent = this;
							mHSBTemplate.ParentPropertyName = "HSBTemplate";
						}

						return mHSBTemplate;
					}

					if (mHSBTemplate != null) {
						return (ScrollbarDrawTemplate)SIDLBrowser.Instance.CreateObject(node, mHSBTemplate);
					} else {
						return (ScrollbarDrawTemplate) SIDLBrowser.Instance.CreateObject(node, typeof(ScrollbarDrawTemplate));
					}
				} catch (System.Exception ex) {
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting HSBTemplate", ex));
					// Must return null.
					return null;
				}
			}
			set {
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;

				if (Node == null)
					CreateOnParent(ParentPropertyName);

				node = Node.SelectSingleNode("HSBTemplate");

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
					SIDLBrowser.Instance.SetObject(HSBTemplate, value);
				}

				OnNodeValueChanged(node, typeof(ScrollbarDrawTemplate), action);
			}
		}
		
		/// <summary>
		/// ButtonDrawTemplate under a "CloseBox" child; the getter and setter follow the
		/// VSBTemplate pattern with mCloseBox as the cache.
		/// </summary>
		public ButtonDrawTemplate CloseBox {
			get {
				try {
					XmlNode node = null;

					if (Node != null) {
						node = Node.SelectSingleNode("CloseBox");
					}

					if(node == null) {
						if (mCloseBox == null) {
							mCloseBox = new ButtonDrawTemplate();
							mCloseBox.Parent = this;
							mCloseBox.ParentPropertyName = "CloseBox";
						}

						return mCloseBox;
					}

					if (mCloseBox != null) {
						return (ButtonDrawTemplate)SIDLBrowser.Instance.CreateObject(node, mCloseBox);
					} else {
						return (ButtonDrawTemplate) SIDLBrowser.Instance.CreateObject(node, typeof(ButtonDrawTemplate));
					}
				} catch (System.Exception ex) {
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting CloseBox", ex));
					// Must return null.
					return null;
				}
			}
			set {
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;

				// If this window is itself a detached default, the write first appends its own
				// element under Parent.Node.
				if (Node == null)
					CreateOnParent(ParentPropertyName);

				node = Node.SelectSingleNode("CloseBox");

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
					SIDLBrowser.Instance.SetObject(CloseBox, value);
				}

				OnNodeValueChanged(node, typeof(ButtonDrawTemplate), action);
			}
		}
		
		/// <summary>
		/// ButtonDrawTemplate under a "MinimizeBox" child, cached in mMinimizeBox until that child
		/// exists.
		/// </summary>
		public ButtonDrawTemplate MinimizeBox {
			get {
				try {
					XmlNode node = null;

					if (Node != null) {
						node = Node.SelectSingleNode("MinimizeBox");
					}

					if(node == null) {
						if (mMinimizeBox == null) {
							mMinimizeBox = new ButtonDrawTemplate();
							mMinimizeBox.Parent = this;
							mMinimizeBox.ParentPropertyName = "MinimizeBox";
						}

						return mMinimizeBox;
					}

					if (mMinimizeBox != null) {
						return (ButtonDrawTemplate)SIDLBrowser.Instance.CreateObject(node, mMinimizeBox);
					} else {
						return (ButtonDrawTemplate) SIDLBrowser.Instance.CreateObject(node, typeof(ButtonDrawTemplate));
					}
				} catch (System.Exception ex) {
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting MinimizeBox", ex));
					// Must return null.
					return null;
				}
			}
			set {
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;

				if (Node == null)
					CreateOnParent(ParentPropertyName);

				node = Node.SelectSingleNode("MinimizeBox");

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
					SIDLBrowser.Instance.SetObject(MinimizeBox, value);
				}

				OnNodeValueChanged(node, typeof(ButtonDrawTemplate), action);
			}
		}
		
		/// <summary>
		/// ButtonDrawTemplate under a "TileBox" child, cached in mTileBox until that child exists.
		/// </summary>
		public ButtonDrawTemplate TileBox {
			get {
				try {
					XmlNode node = null;

					if (Node != null) {
						node = Node.SelectSingleNode("TileBox");
					}

					if(node == null) {
						if (mTileBox == null) {
							mTileBox = new ButtonDrawTemplate();
							mTileBox.Parent = this;
							mTileBox.ParentPropertyName = "TileBox";
						}

						return mTileBox;
					}

					if (mTileBox != null) {
						return (ButtonDrawTemplate)SIDLBrowser.Instance.CreateObject(node, mTileBox);
					} else {
						return (ButtonDrawTemplate) SIDLBrowser.Instance.CreateObject(node, typeof(ButtonDrawTemplate));
					}
				} catch (System.Exception ex) {
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting TileBox", ex));
					// Must return null.
					return null;
				}
			}
			set {
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;

				if (Node == null)
					CreateOnParent(ParentPropertyName);

				node = Node.SelectSingleNode("TileBox");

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
					SIDLBrowser.Instance.SetObject(TileBox, value);
				}

				OnNodeValueChanged(node, typeof(ButtonDrawTemplate), action);
			}
		}
		
		/// <summary>
		/// FrameTemplate under a "Border" child, following the same read, cache and write steps as
		/// VSBTemplate.
		/// </summary>
		public FrameTemplate Border {
			get {
				try {
					XmlNode node = null;

					if (Node != null) {
						node = Node.SelectSingleNode("Border");
					}

					if(node == null) {
						if (mBorder == null) {
							mBorder = new FrameTemplate();
							mBorder.Parent = this;
							mBorder.ParentPropertyName = "Border";
						}

						return mBorder;
					}

					if (mBorder != null) {
						return (FrameTemplate)SIDLBrowser.Instance.CreateObject(node, mBorder);
					} else {
						return (FrameTemplate) SIDLBrowser.Instance.CreateObject(node, typeof(FrameTemplate));
					}
				} catch (System.Exception ex) {
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Border", ex));
					// Must return null.
					return null;
				}
			}
			set {
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;

				if (Node == null)
					CreateOnParent(ParentPropertyName);

				node = Node.SelectSingleNode("Border");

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
					SIDLBrowser.Instance.SetObject(Border, value);
				}

				OnNodeValueChanged(node, typeof(FrameTemplate), action);
			}
		}
		
		/// <summary>
		/// FrameTemplate under a "Titlebar" child, cached in mTitlebar until that child exists.
		/// </summary>
		public FrameTemplate Titlebar {
			get {
				try {
					XmlNode node = null;

					if (Node != null) {
						node = Node.SelectSingleNode("Titlebar");
					}
					if(node == null) {
						if (mTitlebar == null) {
							mTitlebar = new FrameTemplate();
							mTitlebar.Parent = this;
							mTitlebar.ParentPropertyName = "Titlebar";
						}

						return mTitlebar;
					}

					if (mTitlebar != null) {
						return (FrameTemplate)SIDLBrowser.Instance.CreateObject(node, mTitlebar);
					} else {
						return (FrameTemplate) SIDLBrowser.Instance.CreateObject(node, typeof(FrameTemplate));
					}
				} catch (System.Exception ex) {
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Titlebar", ex));
					// Must return null.
					return null;
				}
			}
			set {
				XmlNodeChangedAction action = XmlNodeChangedAction.Change;
				XmlNode node = null;

				if (Node == null)
					CreateOnParent(ParentPropertyName);

				node = Node.SelectSingleNode("Titlebar");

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

				// Skipped for null, so SetObject only sees assigned objects and never a removal.
				if (value != null) {
					SIDLBrowser.Instance.SetObject(Titlebar, value);
				}

				OnNodeValueChanged(node, typeof(FrameTemplate), action);
			}
		}
        #endregion Properties 
	}
}
