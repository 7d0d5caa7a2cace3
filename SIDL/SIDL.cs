namespace SIDL
{
	using System;
	using System.ComponentModel;
	using System.Xml;
	using System.Drawing.Design;

	[CategoryAttribute("Templates")]
	[TypeConverterAttribute(typeof(ReferenceConverter))]
	public class SliderDrawTemplate : Class
	{
		//Private fields for ObjectProperties 
		private ButtonDrawTemplate mThumb;
		
		#region Private Methods
		#endregion
		#region Public Methods
		#region CreateOnParent

		public void CreateOnParent(string elementName)
		{
			Node = Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
		} // end of CreateOnParent
		#endregion
		#endregion
		#region ObjectProperties
		#region Thumb
		public ButtonDrawTemplate Thumb
		{
			get
			{
				try
				{
					XmlNode lnode = null;
					if(Node != null)
					{
						lnode = Node.SelectSingleNode("Thumb");
					}
					if( lnode != null)
					{
						if(mThumb != null)
						{
							return (ButtonDrawTemplate)SIDLBrowser.Instance.CreateObject(lnode, mThumb);
						}
						else
						{
							return ((ButtonDrawTemplate)(SIDLBrowser.Instance.CreateObject(lnode, typeof(ButtonDrawTemplate))));
						}
					}
					else
					{
						if(mThumb == null)
						{
							mThumb = new ButtonDrawTemplate();
							mThumb.Parent = this;
							mThumb.ParentPropertyName = "Thumb";
						}
						return mThumb;
					}
				}
				catch(System.Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Thumb", e));
					return null;
				}
			}
			set
			{
				XmlNodeChangedAction nodeChangeType = XmlNodeChangedAction.Change;
				XmlNode lnode = null;
				if(Node == null)//It's possible that the xml does not have this node yet.  In that case, create one.
				{
					CreateOnParent(ParentPropertyName);
				}
				lnode = Node.SelectSingleNode("Thumb");
				if(value == null)//user is attempting to null  out the property.. which generally means remove it from the XML
				{
					if(lnode != null) 
					{
						Node.RemoveChild(lnode);
						nodeChangeType = XmlNodeChangedAction.Remove;
					}
				}
				else if(lnode != null)//Node property already exists
				{
					Node.ReplaceChild(value.Node, lnode);
					nodeChangeType = XmlNodeChangedAction.Change;
				}
				else//Must add the Node before we do anything
				{
					Node.AppendChild(value.Node);
					nodeChangeType = XmlNodeChangedAction.Insert;
					
				}				
				if(value != null)
				{
					SIDLBrowser.Instance.SetObject(Thumb, value);		
				}
				OnNodeValueChanged(lnode, typeof(ButtonDrawTemplate), nodeChangeType);			
			} // end of set
		}
		
		#endregion
		#region Background
		public Ui2DAnimation Background
		{
			get
			{
				try
				{
					XmlNode lnode = null;
					if(Node != null)
					{
						lnode = Node.SelectSingleNode("Background");
					}
					if(lnode != null && lnode.HasChildNodes && lnode.ChildNodes.Count == 1 && lnode.ChildNodes[0].NodeType ==  XmlNodeType.Text)
					{
						lnode = SIDLBrowser.Instance.FindNodeByItem(lnode.InnerText);
						if(lnode == null)
						{
							return null;
						}
						else
						{
							return ((Ui2DAnimation)(SIDLBrowser.Instance.CreateObject(lnode, typeof(Ui2DAnimation))));
						}
					}
					else
					{
						return null;
					}
				}
				catch(System.Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Background", e));
					return null;
				}
			}
			set
			{
				XmlNodeChangedAction nodeChangeType = XmlNodeChangedAction.Change;
				XmlNode lnode = null;
				if(Node == null)//It's possible that the xml does not have this node yet.  In that case, create one.
				{
					CreateOnParent(ParentPropertyName);
				}
				lnode = Node.SelectSingleNode("Background");
				if(value == null)//user is attempting to null  out the property.. which generally means remove it from the XML
				{
					if(lnode != null)
					{
						Node.RemoveChild(lnode);
						OnNodeValueChanged(lnode, typeof(Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
					return;
				}
				if(lnode != null)//Node property already exists
				{
					lnode.InnerText = value.item;
				}
				else//Must add the Node before we do anything
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("Background");
					Node.AppendChild(newNode);
					Node.SelectSingleNode("Background").InnerText = value.item;
				}				
				OnNodeValueChanged(lnode, typeof(Ui2DAnimation), nodeChangeType);
			} // end of set
		}
		
		#endregion
		#region EndCapRight
		public Ui2DAnimation EndCapRight
		{
			get
			{
				try
				{
					XmlNode lnode = null;
					if(Node != null)
					{
						lnode = Node.SelectSingleNode("EndCapRight");
					}
					if(lnode != null && lnode.HasChildNodes && lnode.ChildNodes.Count == 1 && lnode.ChildNodes[0].NodeType ==  XmlNodeType.Text)
					{
						lnode = SIDLBrowser.Instance.FindNodeByItem(lnode.InnerText);
						if(lnode == null)
						{
							return null;
						}
						else
						{
							return ((Ui2DAnimation)(SIDLBrowser.Instance.CreateObject(lnode, typeof(Ui2DAnimation))));
						}
					}
					else
					{
						return null;
					}
				}
				catch(System.Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting EndCapRight", e));
					return null;
				}
			}
			set
			{
				XmlNodeChangedAction nodeChangeType = XmlNodeChangedAction.Change;
				XmlNode lnode = null;
				if(Node == null)//It's possible that the xml does not have this node yet.  In that case, create one.
				{
					CreateOnParent(ParentPropertyName);
				}
				lnode = Node.SelectSingleNode("EndCapRight");
				if(value == null)//user is attempting to null  out the property.. which generally means remove it from the XML
				{
					if(lnode != null)
					{
						Node.RemoveChild(lnode);
						OnNodeValueChanged(lnode, typeof(Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
					return;
				}
				if(lnode != null)//Node property already exists
				{
					lnode.InnerText = value.item;
				}
				else//Must add the Node before we do anything
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("EndCapRight");
					Node.AppendChild(newNode);
					Node.SelectSingleNode("EndCapRight").InnerText = value.item;
				}				
				OnNodeValueChanged(lnode, typeof(Ui2DAnimation), nodeChangeType);
			} // end of set
		}
		
		#endregion
		#region EndCapLeft
		public Ui2DAnimation EndCapLeft
		{
			get
			{
				try
				{
					XmlNode lnode = null;
					if(Node != null)
					{
						lnode = Node.SelectSingleNode("EndCapLeft");
					}
					if(lnode != null && lnode.HasChildNodes && lnode.ChildNodes.Count == 1 && lnode.ChildNodes[0].NodeType ==  XmlNodeType.Text)
					{
						lnode = SIDLBrowser.Instance.FindNodeByItem(lnode.InnerText);
						if(lnode == null)
						{
							return null;
						}
						else
						{
							return ((Ui2DAnimation)(SIDLBrowser.Instance.CreateObject(lnode, typeof(Ui2DAnimation))));
						}
					}
					else
					{
						return null;
					}
				}
				catch(System.Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting EndCapLeft", e));
					return null;
				}
			}
			set
			{
				XmlNodeChangedAction nodeChangeType = XmlNodeChangedAction.Change;
				XmlNode lnode = null;
				if(Node == null)//It's possible that the xml does not have this node yet.  In that case, create one.
				{
					CreateOnParent(ParentPropertyName);
				}
				lnode = Node.SelectSingleNode("EndCapLeft");
				if(value == null)//user is attempting to null  out the property.. which generally means remove it from the XML
				{
					if(lnode != null)
					{
						Node.RemoveChild(lnode);
						OnNodeValueChanged(lnode, typeof(Ui2DAnimation), XmlNodeChangedAction.Remove);
					}
					return;
				}
				if(lnode != null)//Node property already exists
				{
					lnode.InnerText = value.item;
				}
				else//Must add the Node before we do anything
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("EndCapLeft");
					Node.AppendChild(newNode);
					Node.SelectSingleNode("EndCapLeft").InnerText = value.item;
				}				
				OnNodeValueChanged(lnode, typeof(Ui2DAnimation), nodeChangeType);
			} // end of set
		}
		#endregion
		#endregion
	} // end of SliderDrawTemplate

	[TypeConverterAttribute(typeof(ReferenceConverter))]
	public class ScreenPiece : Class
	{
		//Private fields for ObjectProperties 
		private Point mLocation;
		private Size mSize;
		private RGB mTextColor;
		
		#region Private Methods
		#endregion
		#region Public Methods
		#region CreateOnParent

		public void CreateOnParent(string elementName)
		{
			Node = Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
		} // end of CreateOnParent
		#endregion
		#endregion
		#region ObjectProperties
		#region ScreenID
		[
		CategoryAttribute("Design"),
		]
		public string ScreenID
		{
			get
			{
				try
				{
					XmlNode lnode = null;
					if(Node != null)
					{
						lnode = Node.SelectSingleNode("ScreenID");
					}
					if(lnode == null || lnode.InnerText == string.Empty)
					{
						return "";
					}
					else
					{
						return Convert.ToString(lnode.InnerText);
					}
				}
				catch(System.Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting ScreenID", e));
					return "";
				}
			}
			set
			{
				XmlNodeChangedAction nodeChangeType = XmlNodeChangedAction.Change;
				XmlNode lnode = null;
				if(Node == null)//It's possible that the xml does not have this node yet.  In that case, create one.
				{
					CreateOnParent(ParentPropertyName);
				}
				lnode = Node.SelectSingleNode("ScreenID");
				if(lnode == null)//Node property does not exist yet
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("ScreenID");
					Node.AppendChild(newNode);
				}
				if( value == null || value == string.Empty )//user is attempting to null  out the property.. which generally means remove it from the XML
				{
					Node.RemoveChild(Node.SelectSingleNode("ScreenID"));
				}
				else
				{
					Node.SelectSingleNode("ScreenID").InnerText = value.ToString();
				}				
				OnNodeValueChanged(lnode, typeof(string), nodeChangeType);
			} // end of set
		}
		
		#endregion
		#region Font
		[
		CategoryAttribute("Appearance"),
		]
		public int Font
		{
			get
			{
				try
				{
					XmlNode lnode = null;
					if(Node != null)
					{
						lnode = Node.SelectSingleNode("Font");
					}
					if(lnode == null || lnode.InnerText == string.Empty)
					{
						return Convert.ToInt32(3);
					}
					else
					{
						return Convert.ToInt32(lnode.InnerText);
					}
				}
				catch(System.Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Font", e));
					return Convert.ToInt32(3);
				}
			}
			set
			{
				XmlNodeChangedAction nodeChangeType = XmlNodeChangedAction.Change;
				XmlNode lnode = null;
				if(Node == null)//It's possible that the xml does not have this node yet.  In that case, create one.
				{
					CreateOnParent(ParentPropertyName);
				}
				lnode = Node.SelectSingleNode("Font");
				if(lnode == null)//Node property does not exist yet
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("Font");
					Node.AppendChild(newNode);
				}
				Node.SelectSingleNode("Font").InnerText = value.ToString();
				OnNodeValueChanged(lnode, typeof(int), nodeChangeType);
			} // end of set
		}
		
		#endregion
		#region RelativePosition
		[
		CategoryAttribute("Layout"),
		]
		public bool RelativePosition
		{
			get
			{
				try
				{
					XmlNode lnode = null;
					if(Node != null)
					{
						lnode = Node.SelectSingleNode("RelativePosition");
					}
					if(lnode == null || lnode.InnerText == string.Empty)
					{
						return Convert.ToBoolean(true);
					}
					else
					{
						return Convert.ToBoolean(lnode.InnerText);
					}
				}
				catch(System.Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting RelativePosition", e));
					return Convert.ToBoolean(true);
				}
			}
			set
			{
				XmlNodeChangedAction nodeChangeType = XmlNodeChangedAction.Change;
				XmlNode lnode = null;
				if(Node == null)//It's possible that the xml does not have this node yet.  In that case, create one.
				{
					CreateOnParent(ParentPropertyName);
				}
				lnode = Node.SelectSingleNode("RelativePosition");
				if(lnode == null)//Node property does not exist yet
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("RelativePosition");
					Node.AppendChild(newNode);
				}
				Node.SelectSingleNode("RelativePosition").InnerText = value.ToString();
				OnNodeValueChanged(lnode, typeof(bool), nodeChangeType);
			} // end of set
		}
		
		#endregion
		#region Location
		[
		CategoryAttribute("Layout"),
		]
		public Point Location
		{
			get
			{
				try
				{
					XmlNode lnode = null;
					if(Node != null)
					{
						lnode = Node.SelectSingleNode("Location");
					}
					if( lnode != null)
					{
						if(mLocation != null)
						{
							return (Point)SIDLBrowser.Instance.CreateObject(lnode, mLocation);
						}
						else
						{
							return ((Point)(SIDLBrowser.Instance.CreateObject(lnode, typeof(Point))));
						}
					}
					else
					{
						if(mLocation == null)
						{
							mLocation = new Point();
							mLocation.Parent = this;
							mLocation.ParentPropertyName = "Location";
						}
						return mLocation;
					}
				}
				catch(System.Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Location", e));
					return null;
				}
			}
			set
			{
				XmlNodeChangedAction nodeChangeType = XmlNodeChangedAction.Change;
				XmlNode lnode = null;
				if(Node == null)//It's possible that the xml does not have this node yet.  In that case, create one.
				{
					CreateOnParent(ParentPropertyName);
				}
				lnode = Node.SelectSingleNode("Location");
				if(value == null)//user is attempting to null  out the property.. which generally means remove it from the XML
				{
					if(lnode != null) 
					{
						Node.RemoveChild(lnode);
						nodeChangeType = XmlNodeChangedAction.Remove;
					}
				}
				else if(lnode != null)//Node property already exists
				{
					Node.ReplaceChild(value.Node, lnode);
					nodeChangeType = XmlNodeChangedAction.Change;
				}
				else//Must add the Node before we do anything
				{
					Node.AppendChild(value.Node);
					nodeChangeType = XmlNodeChangedAction.Insert;
					
				}				
				if(value != null)
				{
					SIDLBrowser.Instance.SetObject(Location, value);		
				}
				OnNodeValueChanged(lnode, typeof(Point), nodeChangeType);			
			} // end of set
		}
		
		#endregion
		#region Size
		[
		CategoryAttribute("Layout"),
		]
		public Size Size
		{
			get
			{
				try
				{
					XmlNode lnode = null;
					if(Node != null)
					{
						lnode = Node.SelectSingleNode("Size");
					}
					if( lnode != null)
					{
						if(mSize != null)
						{
							return (Size)SIDLBrowser.Instance.CreateObject(lnode, mSize);
						}
						else
						{
							return ((Size)(SIDLBrowser.Instance.CreateObject(lnode, typeof(Size))));
						}
					}
					else
					{
						if(mSize == null)
						{
							mSize = new Size();
							mSize.Parent = this;
							mSize.ParentPropertyName = "Size";
						}
						return mSize;
					}
				}
				catch(System.Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Size", e));
					return null;
				}
			}
			set
			{
				XmlNodeChangedAction nodeChangeType = XmlNodeChangedAction.Change;
				XmlNode lnode = null;
				if(Node == null)//It's possible that the xml does not have this node yet.  In that case, create one.
				{
					CreateOnParent(ParentPropertyName);
				}
				lnode = Node.SelectSingleNode("Size");
				if(value == null)//user is attempting to null  out the property.. which generally means remove it from the XML
				{
					if(lnode != null) 
					{
						Node.RemoveChild(lnode);
						nodeChangeType = XmlNodeChangedAction.Remove;
					}
				}
				else if(lnode != null)//Node property already exists
				{
					Node.ReplaceChild(value.Node, lnode);
					nodeChangeType = XmlNodeChangedAction.Change;
				}
				else//Must add the Node before we do anything
				{
					Node.AppendChild(value.Node);
					nodeChangeType = XmlNodeChangedAction.Insert;
					
				}				
				if(value != null)
				{
					SIDLBrowser.Instance.SetObject(this.Size, value);		
				}
				OnNodeValueChanged(lnode, typeof(Size), nodeChangeType);			
			} // end of set
		}
		
		#endregion
		#region AutoStretch
		[
		CategoryAttribute("Layout"),
		]
		public bool AutoStretch
		{
			get
			{
				try
				{
					XmlNode lnode = null;
					if(Node != null)
					{
						lnode = Node.SelectSingleNode("AutoStretch");
					}
					if(lnode == null || lnode.InnerText == string.Empty)
					{
						return Convert.ToBoolean(false);
					}
					else
					{
						return Convert.ToBoolean(lnode.InnerText);
					}
				}
				catch(System.Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting AutoStretch", e));
					return Convert.ToBoolean(false);
				}
			}
			set
			{
				XmlNodeChangedAction nodeChangeType = XmlNodeChangedAction.Change;
				XmlNode lnode = null;
				if(Node == null)//It's possible that the xml does not have this node yet.  In that case, create one.
				{
					CreateOnParent(ParentPropertyName);
				}
				lnode = Node.SelectSingleNode("AutoStretch");
				if(lnode == null)//Node property does not exist yet
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("AutoStretch");
					Node.AppendChild(newNode);
				}
				Node.SelectSingleNode("AutoStretch").InnerText = value.ToString();
				OnNodeValueChanged(lnode, typeof(bool), nodeChangeType);
			} // end of set
		}
		
		#endregion
		#region TopAnchorToTop
		[
		CategoryAttribute("Layout"),
		]
		public bool TopAnchorToTop
		{
			get
			{
				try
				{
					XmlNode lnode = null;
					if(Node != null)
					{
						lnode = Node.SelectSingleNode("TopAnchorToTop");
					}
					if(lnode == null || lnode.InnerText == string.Empty)
					{
						return Convert.ToBoolean(true);
					}
					else
					{
						return Convert.ToBoolean(lnode.InnerText);
					}
				}
				catch(System.Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting TopAnchorToTop", e));
					return Convert.ToBoolean(true);
				}
			}
			set
			{
				XmlNodeChangedAction nodeChangeType = XmlNodeChangedAction.Change;
				XmlNode lnode = null;
				if(Node == null)//It's possible that the xml does not have this node yet.  In that case, create one.
				{
					CreateOnParent(ParentPropertyName);
				}
				lnode = Node.SelectSingleNode("TopAnchorToTop");
				if(lnode == null)//Node property does not exist yet
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("TopAnchorToTop");
					Node.AppendChild(newNode);
				}
				Node.SelectSingleNode("TopAnchorToTop").InnerText = value.ToString();
				OnNodeValueChanged(lnode, typeof(bool), nodeChangeType);
			} // end of set
		}
		
		#endregion
		#region LeftAnchorToLeft
		[
		CategoryAttribute("Layout"),
		]
		public bool LeftAnchorToLeft
		{
			get
			{
				try
				{
					XmlNode lnode = null;
					if(Node != null)
					{
						lnode = Node.SelectSingleNode("LeftAnchorToLeft");
					}
					if(lnode == null || lnode.InnerText == string.Empty)
					{
						return Convert.ToBoolean(true);
					}
					else
					{
						return Convert.ToBoolean(lnode.InnerText);
					}
				}
				catch(System.Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting LeftAnchorToLeft", e));
					return Convert.ToBoolean(true);
				}
			}
			set
			{
				XmlNodeChangedAction nodeChangeType = XmlNodeChangedAction.Change;
				XmlNode lnode = null;
				if(Node == null)//It's possible that the xml does not have this node yet.  In that case, create one.
				{
					CreateOnParent(ParentPropertyName);
				}
				lnode = Node.SelectSingleNode("LeftAnchorToLeft");
				if(lnode == null)//Node property does not exist yet
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("LeftAnchorToLeft");
					Node.AppendChild(newNode);
				}
				Node.SelectSingleNode("LeftAnchorToLeft").InnerText = value.ToString();
				OnNodeValueChanged(lnode, typeof(bool), nodeChangeType);
			} // end of set
		}
		
		#endregion
		#region BottomAnchorToTop
		[
		CategoryAttribute("Layout"),
		]
		public bool BottomAnchorToTop
		{
			get
			{
				try
				{
					XmlNode lnode = null;
					if(Node != null)
					{
						lnode = Node.SelectSingleNode("BottomAnchorToTop");
					}
					if(lnode == null || lnode.InnerText == string.Empty)
					{
						return Convert.ToBoolean(true);
					}
					else
					{
						return Convert.ToBoolean(lnode.InnerText);
					}
				}
				catch(System.Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting BottomAnchorToTop", e));
					return Convert.ToBoolean(true);
				}
			}
			set
			{
				XmlNodeChangedAction nodeChangeType = XmlNodeChangedAction.Change;
				XmlNode lnode = null;
				if(Node == null)//It's possible that the xml does not have this node yet.  In that case, create one.
				{
					CreateOnParent(ParentPropertyName);
				}
				lnode = Node.SelectSingleNode("BottomAnchorToTop");
				if(lnode == null)//Node property does not exist yet
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("BottomAnchorToTop");
					Node.AppendChild(newNode);
				}
				Node.SelectSingleNode("BottomAnchorToTop").InnerText = value.ToString();
				OnNodeValueChanged(lnode, typeof(bool), nodeChangeType);
			} // end of set
		}
		
		#endregion
		#region RightAnchorToLeft
		[
		CategoryAttribute("Layout"),
		]
		public bool RightAnchorToLeft
		{
			get
			{
				try
				{
					XmlNode lnode = null;
					if(Node != null)
					{
						lnode = Node.SelectSingleNode("RightAnchorToLeft");
					}
					if(lnode == null || lnode.InnerText == string.Empty)
					{
						return Convert.ToBoolean(true);
					}
					else
					{
						return Convert.ToBoolean(lnode.InnerText);
					}
				}
				catch(System.Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting RightAnchorToLeft", e));
					return Convert.ToBoolean(true);
				}
			}
			set
			{
				XmlNodeChangedAction nodeChangeType = XmlNodeChangedAction.Change;
				XmlNode lnode = null;
				if(Node == null)//It's possible that the xml does not have this node yet.  In that case, create one.
				{
					CreateOnParent(ParentPropertyName);
				}
				lnode = Node.SelectSingleNode("RightAnchorToLeft");
				if(lnode == null)//Node property does not exist yet
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("RightAnchorToLeft");
					Node.AppendChild(newNode);
				}
				Node.SelectSingleNode("RightAnchorToLeft").InnerText = value.ToString();
				OnNodeValueChanged(lnode, typeof(bool), nodeChangeType);
			} // end of set
		}
		
		#endregion
		#region TopAnchorOffset
		[
		CategoryAttribute("Layout"),
		]
		public int TopAnchorOffset
		{
			get
			{
				try
				{
					XmlNode lnode = null;
					if(Node != null)
					{
						lnode = Node.SelectSingleNode("TopAnchorOffset");
					}
					if(lnode == null || lnode.InnerText == string.Empty)
					{
						return Convert.ToInt32(0);
					}
					else
					{
						return Convert.ToInt32(lnode.InnerText);
					}
				}
				catch(System.Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting TopAnchorOffset", e));
					return Convert.ToInt32(0);
				}
			}
			set
			{
				XmlNodeChangedAction nodeChangeType = XmlNodeChangedAction.Change;
				XmlNode lnode = null;
				if(Node == null)//It's possible that the xml does not have this node yet.  In that case, create one.
				{
					CreateOnParent(ParentPropertyName);
				}
				lnode = Node.SelectSingleNode("TopAnchorOffset");
				if(lnode == null)//Node property does not exist yet
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("TopAnchorOffset");
					Node.AppendChild(newNode);
				}
				Node.SelectSingleNode("TopAnchorOffset").InnerText = value.ToString();
				OnNodeValueChanged(lnode, typeof(int), nodeChangeType);
			} // end of set
		}
		
		#endregion
		#region BottomAnchorOffset
		[
		CategoryAttribute("Layout"),
		]
		public int BottomAnchorOffset
		{
			get
			{
				try
				{
					XmlNode lnode = null;
					if(Node != null)
					{
						lnode = Node.SelectSingleNode("BottomAnchorOffset");
					}
					if(lnode == null || lnode.InnerText == string.Empty)
					{
						return Convert.ToInt32(0);
					}
					else
					{
						return Convert.ToInt32(lnode.InnerText);
					}
				}
				catch(System.Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting BottomAnchorOffset", e));
					return Convert.ToInt32(0);
				}
			}
			set
			{
				XmlNodeChangedAction nodeChangeType = XmlNodeChangedAction.Change;
				XmlNode lnode = null;
				if(Node == null)//It's possible that the xml does not have this node yet.  In that case, create one.
				{
					CreateOnParent(ParentPropertyName);
				}
				lnode = Node.SelectSingleNode("BottomAnchorOffset");
				if(lnode == null)//Node property does not exist yet
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("BottomAnchorOffset");
					Node.AppendChild(newNode);
				}
				Node.SelectSingleNode("BottomAnchorOffset").InnerText = value.ToString();
				OnNodeValueChanged(lnode, typeof(int), nodeChangeType);
			} // end of set
		}
		
		#endregion
		#region LeftAnchorOffset
		[
		CategoryAttribute("Layout"),
		]
		public int LeftAnchorOffset
		{
			get
			{
				try
				{
					XmlNode lnode = null;
					if(Node != null)
					{
						lnode = Node.SelectSingleNode("LeftAnchorOffset");
					}
					if(lnode == null || lnode.InnerText == string.Empty)
					{
						return Convert.ToInt32(0);
					}
					else
					{
						return Convert.ToInt32(lnode.InnerText);
					}
				}
				catch(System.Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting LeftAnchorOffset", e));
					return Convert.ToInt32(0);
				}
			}
			set
			{
				XmlNodeChangedAction nodeChangeType = XmlNodeChangedAction.Change;
				XmlNode lnode = null;
				if(Node == null)//It's possible that the xml does not have this node yet.  In that case, create one.
				{
					CreateOnParent(ParentPropertyName);
				}
				lnode = Node.SelectSingleNode("LeftAnchorOffset");
				if(lnode == null)//Node property does not exist yet
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("LeftAnchorOffset");
					Node.AppendChild(newNode);
				}
				Node.SelectSingleNode("LeftAnchorOffset").InnerText = value.ToString();
				OnNodeValueChanged(lnode, typeof(int), nodeChangeType);
			} // end of set
		}
		
		#endregion
		#region RightAnchorOffset
		[
		CategoryAttribute("Layout"),
		]
		public int RightAnchorOffset
		{
			get
			{
				try
				{
					XmlNode lnode = null;
					if(Node != null)
					{
						lnode = Node.SelectSingleNode("RightAnchorOffset");
					}
					if(lnode == null || lnode.InnerText == string.Empty)
					{
						return Convert.ToInt32(0);
					}
					else
					{
						return Convert.ToInt32(lnode.InnerText);
					}
				}
				catch(System.Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting RightAnchorOffset", e));
					return Convert.ToInt32(0);
				}
			}
			set
			{
				XmlNodeChangedAction nodeChangeType = XmlNodeChangedAction.Change;
				XmlNode lnode = null;
				if(Node == null)//It's possible that the xml does not have this node yet.  In that case, create one.
				{
					CreateOnParent(ParentPropertyName);
				}
				lnode = Node.SelectSingleNode("RightAnchorOffset");
				if(lnode == null)//Node property does not exist yet
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("RightAnchorOffset");
					Node.AppendChild(newNode);
				}
				Node.SelectSingleNode("RightAnchorOffset").InnerText = value.ToString();
				OnNodeValueChanged(lnode, typeof(int), nodeChangeType);
			} // end of set
		}
		
		#endregion
		#region Text
		[
		CategoryAttribute("Appearance"),
		]
		public string Text
		{
			get
			{
				try
				{
					XmlNode lnode = null;
					if(Node != null)
					{
						lnode = Node.SelectSingleNode("Text");
					}
					if(lnode == null || lnode.InnerText == string.Empty)
					{
						return "";
					}
					else
					{
						return Convert.ToString(lnode.InnerText);
					}
				}
				catch(System.Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting Text", e));
					return "";
				}
			}
			set
			{
				XmlNodeChangedAction nodeChangeType = XmlNodeChangedAction.Change;
				XmlNode lnode = null;
				if(Node == null)//It's possible that the xml does not have this node yet.  In that case, create one.
				{
					CreateOnParent(ParentPropertyName);
				}
				lnode = Node.SelectSingleNode("Text");
				if(lnode == null)//Node property does not exist yet
				{
					XmlNode newNode = Node.OwnerDocument.CreateElement("Text");
					Node.AppendChild(newNode);
				}
				if( value == null || value == string.Empty )//user is attempting to null  out the property.. which generally means remove it from the XML
				{
					Node.RemoveChild(Node.SelectSingleNode("Text"));
				}
				else
				{
					Node.SelectSingleNode("Text").InnerText = value.ToString();
				}				
				OnNodeValueChanged(lnode, typeof(string), nodeChangeType);
			} // end of set
		}
		
		#endregion
		#region TextColor
		[
		CategoryAttribute("Appearance"),
		]
		public RGB TextColor
		{
			get
			{
				try
				{
					XmlNode lnode = null;
					if(Node != null)
					{
						lnode = Node.SelectSingleNode("TextColor");
					}
					if( lnode != null)
					{
						if(mTextColor != null)
						{
							return (RGB)SIDLBrowser.Instance.CreateObject(lnode, mTextColor);
						}
						else
						{
							return ((RGB)(SIDLBrowser.Instance.CreateObject(lnode, typeof(RGB))));
						}
					}
					else
					{
						if(mTextColor == null)
						{
							mTextColor = new RGB();
							mTextColor.Parent = this;
							mTextColor.ParentPropertyName = "TextColor";
						}
						return mTextColor;
					}
				}
				catch(System.Exception e)
				{
					SIDLBrowser.Instance.OnSIDLErrorRaisedHandler(new SIDLErrorEventArgs("Error getting TextColor", e));
					return null;
				}
			}
			set
			{
				XmlNodeChangedAction nodeChangeType = XmlNodeChangedAction.Change;
				XmlNode lnode = null;
				if(Node == null)//It's possible that the xml does not have this node yet.  In that case, create one.
				{
					CreateOnParent(ParentPropertyName);
				}
				lnode = Node.SelectSingleNode("TextColor");
				if(value == null)//user is attempting to null  out the property.. which generally means remove it from the XML
				{
					if(lnode != null) 
					{
						Node.RemoveChild(lnode);
						nodeChangeType = XmlNodeChangedAction.Remove;
					}
				}
				else if(lnode != null)//Node property already exists
				{
					Node.ReplaceChild(value.Node, lnode);
					nodeChangeType = XmlNodeChangedAction.Change;
				}
				else//Must add the Node before we do anything
				{
					Node.AppendChild(value.Node);
					nodeChangeType = XmlNodeChangedAction.Insert;
					
				}				
				if(value != null)
				{
					SIDLBrowser.Instance.SetObject(TextColor, value);		
				}
				OnNodeValueChanged(lnode, typeof(RGB), nodeChangeType);			
			} // end of set
		}
		
		#endregion
		#endregion
	} // end of ScreenPiece
} // end of namespace
