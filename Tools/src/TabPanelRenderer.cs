/*
 * Keeps one tab renderer per tab of the attached panel data and keeps them in step by subscribing
 * to the panel's and each tab's change events; those events mark the layout as stale, tell the
 * parent control, or repaint only the affected rectangles. Layout hands tab placement to
 * subclasses through ComputeTabPositions, and painting fills the background and then paints the
 * tabs with the selected one last. Mouse handlers do hot tracking, tooltips, selection on press
 * and drag reordering while holding mouse capture. Geometry is kept in transformed layout space
 * and converted through ApplyDrawingTransform at every boundary. Both parent and TabPanelData must
 * be set before layout, painting or input handling, since nearly every member dereferences them.
 */
namespace Syncfusion.Windows.Forms.Tools
{
	#region Using NameSpaces...
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using System.Collections;
	using Syncfusion.Windows.Forms;
	using Syncfusion.Windows.Forms.Tools;
	#endregion

	/// <summary>
	/// Subclasses supply preferred size and tab placement; the scroll members here report no
	/// scrolling and do nothing.
	/// </summary>
	public abstract class TabPanelRenderer : ITabPanelRenderer, ITabPanelDefaultProperties
	{
		#region Private and protected members
		// rectangle inside which layout is done: this means that padding is already considered.
		protected RectangleF bounds = new RectangleF(0, 0, 0, 0);
		/// <summary>
		/// Configured in the constructor and retargeted in OnMouseMove whenever the hovered tab
		/// changes.
		/// </summary>
		protected ToolTip tooltip;
		/// <summary>
		/// Holds ITabRenderer entries whose positions match TabsData positions once
		/// OnTabsCollectionChanged has run, so one index serves both lists.
		/// </summary>
		protected ArrayList tabRenderers;
		/// <summary>
		/// Used for repaint requests, graphics, the hosted control and draw callbacks; attaching
		/// panel data already calls into it, so it must be set first.
		/// </summary>
		protected ITabControl parent;
		protected ITabPanelData tabPanelData;
		#endregion

		#region abstract methods
		public abstract void GetPreferredSize(Graphics g, ref SizeF preferredSize);
		public abstract void ComputeTabPositions(Graphics g);
		#endregion
		#region interface methods

		#region ITabPanelRenderer Members
		/// <summary>
		/// Out-of-range indexes yield Rectangle.Empty; otherwise the renderer's layout-space bounds
		/// are converted back to control space and rounded.
		/// </summary>
		public virtual Rectangle GetTabBounds(int index)
		{
			if (index < 0 || index >= tabRenderers.Count)
			{
				return Rectangle.Empty;
			}
			return Rectangle.Round(ApplyDrawingTransform(((ITabRenderer)tabRenderers[index]).Bounds,false));
		}
		/// <summary>
		/// Read and then reset by Layout, so a request to bring the selected tab into view lasts
		/// for only one layout pass.
		/// </summary>
		protected bool bringSelectedTabToFront = false;
		protected bool needLayout = false;
		/// <summary>
		/// -1 means no tab is hot-tracked; otherwise it indexes tabRenderers.
		/// </summary>
		protected int currentHotTrackTab = -1;
		protected int currentTooltipTab = -1;
		/// <summary>
		/// Captured when a drag starts so CancelTabDrag can put the dragged tab back; reset to -1
		/// when the drag ends.
		/// </summary>
		private int selIndexOnDragStart = -1;
		private bool internalDragging = false;
		/// <summary>
		/// Layout-space rectangle in which pointer movement is ignored during a drag; Empty means
		/// nothing is ignored.
		/// </summary>
		private RectangleF dragIgnoreRectTransformed = RectangleF.Empty;

		/// <summary>
		/// All delays are zero so a new tooltip text appears at once as the pointer crosses from
		/// tab to tab.
		/// </summary>
		public TabPanelRenderer()
		{
			tabRenderers = new ArrayList();
			tooltip = new ToolTip();
			tooltip.ShowAlways = true;
			tooltip.AutomaticDelay = 0;
			tooltip.AutoPopDelay = 0;
			tooltip.ReshowDelay = 0;
			tooltip.InitialDelay = 0;
		}

		/// <summary>
		/// Mouse-move events matter only for hot tracking or tooltips, so the host can skip them
		/// otherwise.
		/// </summary>
		public bool NeedMouseMove
		{
			get 
			{
				if(tabPanelData.HotTrack || tabPanelData.ShowToolTips)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Assigned to every new renderer so that owner-draw requests go to the parent control.
		/// </summary>
		public bool DrawItemCallback(DrawTabEventArgs eventArgs)
		{
			return this.parent.OnDrawItem(eventArgs);
		}

		/// <summary>
		/// Unhooks the panel, collection and per-tab handlers but leaves the field and the
		/// renderers in place; the TabPanelData setter replaces the field right after.
		/// </summary>
		public virtual void Detach()
		{
			if(tabPanelData != null)
			{
				tabPanelData.PropertyChanged -= new TabPanelPropertyChangedEventHandler(TabPanel_PropertyChanged);
				tabPanelData.TabsData.CollectionAffected -= new EventHandler(Tabs_CollectionChanged);
				foreach(ITabData data in tabPanelData.TabsData)
				{
					data.BoundsAffected -= new EventHandler(Tab_BoundsAffected);
					data.PropertyChanged -= new EventHandler(Tab_PropertyChanged);
				}
			}
		}

		public ITabPanelData TabPanelData
		{
			get 
			{
				return tabPanelData;
			}
			set 
			{
				// Reassigning the same object does nothing, which avoids subscribing the same
				// handlers twice.
				if(!object.ReferenceEquals(tabPanelData, value))
				{
					// detach from old tab panel
					if(tabPanelData != null)
					{
						Detach();
					}
					tabPanelData= value;

					// attach to new 
					if(tabPanelData != null)
					{
						tabPanelData.PropertyChanged += new TabPanelPropertyChangedEventHandler(TabPanel_PropertyChanged);																
						tabPanelData.TabsData.CollectionAffected += new EventHandler(Tabs_CollectionChanged);
						// Builds or rebinds renderers for the new tabs and hooks their events,
						// then requests a layout.
						OnTabsCollectionChanged();
					}
				}
			}
		}

		public bool NeedLayout
		{
			get 
			{
				return needLayout;
			}
		}
		protected void SetNeedLayout(bool needLayout)
		{
			this.needLayout = needLayout;
		}

		/// <summary>
		/// The flag is cleared before positions are computed, so a change raised during
		/// ComputeTabPositions marks the layout stale again.
		/// </summary>
		public virtual void Layout(Graphics g)
		{
			if(NeedLayout)
			{
				SetNeedLayout(false);
			}
			this.ComputeTabPositions(g);
			ValidateScrollOffset(bringSelectedTabToFront, false);
			this.bringSelectedTabToFront = false;
		}
		
		/// <summary>
		/// The setter stores the rectangle in layout space (apply true) and always flags a
		/// relayout; the getter converts it back to control space.
		/// </summary>
		public RectangleF Bounds
		{
			get 
			{
				return ApplyDrawingTransform(bounds, false);
			}
			set 
			{
				bounds = ApplyDrawingTransform(value, true);
				SetNeedLayout(true);
			}
		}

		#region Scroll methods
		
		public virtual bool ScrollingSupported
		{
			get 
			{
				return false;
			}
		}

		public virtual bool CanScrollLeft
		{
			get 
			{
				return false;
			}
		}

		public virtual bool CanScrollRight
		{
			get 
			{
				return false;
			}
		}
		#endregion
		#endregion // interface methods
		#region ITabPanelDefaultProperties Members

		public virtual Color DefaultActiveTabColor()
		{
			// Each default comes from the extender registered for the current TabStyle, so
			// changing the style changes every default.
			ITabDefaultProperties defaults = TabRendererFactory.GetRegisteredExtender(tabPanelData.TabStyle);
			return defaults.DefaultActiveTabColor(tabPanelData, parent);
		}

		public virtual Color DefaultInactiveTabColor()
		{
			ITabDefaultProperties defaults = TabRendererFactory.GetRegisteredExtender(tabPanelData.TabStyle);
			return defaults.DefaultInactiveTabColor(tabPanelData, parent);
		}

		public virtual Color DefaultTabPanelBackgroundColor()
		{
			ITabDefaultProperties defaults = TabRendererFactory.GetRegisteredExtender(tabPanelData.TabStyle);
			return defaults.DefaultTabPanelBackgroundColor(tabPanelData, parent);
		}

		public virtual Font DefaultTabPanelFont()
		{
			ITabDefaultProperties defaults = TabRendererFactory.GetRegisteredExtender(tabPanelData.TabStyle);
			return defaults.DefaultTabPanelFont(tabPanelData, parent);
		}

		public virtual Font DefaultActiveTabFont()
		{
			ITabDefaultProperties defaults = TabRendererFactory.GetRegisteredExtender(tabPanelData.TabStyle);
			return defaults.DefaultActiveTabFont(tabPanelData, parent);
		}

		public virtual Font DefaultInactiveTabFont()
		{
			ITabDefaultProperties defaults = TabRendererFactory.GetRegisteredExtender(tabPanelData.TabStyle);
			return defaults.DefaultInactiveTabFont(tabPanelData, parent);
		}

		#endregion
		#endregion
		
		#region helper methods
		/// <summary>
		/// The factory may return null for the style, in which case no data is bound and null is
		/// returned.
		/// </summary>
		protected ITabRenderer CreateNewRenderer(string tabStyle, ITabData tabData)
		{
			ITabRenderer renderer = TabRendererFactory.CreateNewTabRenderer(tabStyle, parent, this);
			if(renderer != null)
			{
				renderer.TabData = tabData;
			}
			return renderer;
		}
		
		private void Tabs_CollectionChanged(object sender, EventArgs e)
		{
			OnTabsCollectionChanged();
		}
    
		/// <summary>
		/// Iterates backwards so RemoveAt does not shift entries still to be visited; drops
		/// renderers whose data is no longer in the collection.
		/// </summary>
		protected virtual void RemoveTabRenderers()
		{
			for(int i = tabRenderers.Count - 1;i >= 0;i --)
			{
				ITabRenderer renderer = (ITabRenderer)tabRenderers[i];
				if(tabPanelData.TabsData.IndexOf(renderer.TabData) == -1)
				{
					tabRenderers.RemoveAt(i);
				}
			}
		}

		/// <summary>
		/// Matches tabs to renderers by position. Example: renderers for A, B and C with tabs now A
		/// and C: the count fell from 3 to 2, so B's renderer is pruned, leaving A and C, which
		/// already match. If a slot holds different data, the renderer is reused and rebound; extra
		/// tabs get new renderers.
		/// </summary>
		protected virtual void OnTabsCollectionChanged()
		{
			ResetHotTracking();
			currentTooltipTab = -1;
			
			int renIndex = 0;
			TabDataCollection tabs = tabPanelData.TabsData;
			
			// Pruning runs only when the collection shrank; growth and reordering are handled by
			// the loop.
			if(tabs.Count < tabRenderers.Count)
			{
				RemoveTabRenderers();
			}
			
			bool isNeedReinit;
			ITabData oldData;
			ITabRenderer tabRen;
			foreach(ITabData tab in tabs)
			{
				isNeedReinit = false;

				if(tabRenderers.Count > renIndex)
				{
					oldData = ((ITabRenderer)tabRenderers[renIndex]).TabData;
					if(!object.ReferenceEquals(oldData, tab))
					{
						// The old data's handlers are removed before rebinding so its events no
						// longer reach this panel.
						oldData.BoundsAffected -= new EventHandler(Tab_BoundsAffected);
						oldData.PropertyChanged -= new EventHandler(Tab_PropertyChanged);
						((ITabRenderer)tabRenderers[renIndex]).TabData = tab;
						isNeedReinit = true;
					}
				}
				else
				{
					tabRen = CreateNewRenderer(tabPanelData.TabStyle, tab);
					if(tabRen != null)
					{
						tabRenderers.Insert(renIndex, tabRen);
						tabRen.DrawItemCallback = new DrawItemCallback(this.DrawItemCallback);
					}
					isNeedReinit = true;
				}
				
				// Only rebound or new tabs are hooked; a tab whose slot already matches keeps its
				// existing subscription, so handlers are not added twice.
				if(isNeedReinit)
				{
					tab.BoundsAffected += new EventHandler(Tab_BoundsAffected);
					tab.PropertyChanged += new EventHandler(Tab_PropertyChanged);
				}
				
				renIndex ++;
			}
			OnBoundsAffected();
		}

		/// <summary>
		/// With left or right alignment and rotated text, returns the tallest preferred height,
		/// e.g. 18, 22 and 20 give 22. Otherwise the first renderer's height is used, and 0 when
		/// there are no renderers.
		/// </summary>
		public virtual float GetLargestHeight(Graphics g)
		{
			float height = 0.0f;
			if((tabPanelData.Alignment == TabAlignment.Left || tabPanelData.Alignment == TabAlignment.Right) && tabPanelData.RotateTextWhenVertical)
			{
				float maxHeight = 0.0f;
				float preferredHeight;
				foreach(ITabRenderer render in tabRenderers)
				{
					preferredHeight = render.GetPreferredSize(g).Height;
					if(maxHeight < preferredHeight)
					{
						maxHeight = preferredHeight;
					}
				}
				height += maxHeight;
			}
			else if(tabRenderers.Count > 0)
			{
				height += ((ITabRenderer)tabRenderers[0]).GetPreferredSize(g).Height;
			}
			return height;
		}

		protected virtual void OnBoundsAffected()
		{
			SetNeedLayout(true);
			this.parent.OnTabPanelBoundsAffected();
		}

		/// <summary>
		/// Sorts property changes: selection repaints the old and new tabs, colours and text
		/// alignment repaint the panel, style rebuilds the renderers, and size-affecting properties
		/// request a new layout.
		/// </summary>
		protected virtual void TabPanel_PropertyChanged(ITabPanelData sender, TabPanelPropertyChangedEventArgs e)
		{
			switch(e.PropertyName)
			{
				default: // some unknown property changed
					break;
				case "SelectedIndex":
					OnSelectionChanged((int)e.OldValue, (int)e.NewValue);
					break;
				case "InactiveTabColor":
				case "ActiveTabColor":
				case "TextAlignment":
				case "TextLineAlignment":
				case "BackColor":
					// Repaint is asked for only when the control has a handle and is visible.
					if(parent.GetControl().IsHandleCreated  && parent.GetControl().Visible)
					{
						parent.OnRepaint(this.Bounds);
					}
					break;
				case "TabStyle":
					OnTabStyleChanged();
					break;
				case "ActiveTabFont":
				case "Font":
				case "ImageAlignmentR":
				case "RotateTextWhenVertical":
				case "Padding":
				case "SizeMode":
				case "TabSize":
				case "TabGap":
				case "Alignment":
				case "Multiline":
				case "ImageList":
					OnBoundsAffected();
					break;
			}
		}
		
		/// <summary>
		/// Clearing the list makes OnTabsCollectionChanged create a renderer of the new style for
		/// every tab.
		/// </summary>
		protected virtual void OnTabStyleChanged()
		{
			ResetHotTracking();
			this.tabRenderers.Clear();
			OnTabsCollectionChanged();
			OnBoundsAffected(); // need re-layout
		}

		protected virtual void OnSelectionChanged(int previousIndex, int currentIndex)
		{
			InvalidateTabs(currentIndex, previousIndex);
		}

		/// <summary>
		/// Indexes that are -1 or out of range are ignored; nothing is repainted when neither tab
		/// has a rectangle.
		/// </summary>
		protected virtual void InvalidateTabs(int tab1, int tab2)
		{
			if(!(parent.GetControl().Visible && parent.GetControl().IsHandleCreated))
			{
				return;
			}
			
			RectangleF rect1 = RectangleF.Empty;
			RectangleF rect2 = RectangleF.Empty;

			if(tab1 != -1 && tab1 < tabRenderers.Count)
			{
				rect1 = ((ITabRenderer)tabRenderers[tab1]).GetRedrawBounds();
			}
			if(tab2 != -1 && tab2 < tabRenderers.Count)
			{
				rect2 = ((ITabRenderer)tabRenderers[tab2]).GetRedrawBounds();
			}
			if(rect1 == RectangleF.Empty && rect2 == RectangleF.Empty)
			{
				return;
			}
			RectangleF rect;
			if(rect1 == RectangleF.Empty)
			{
				rect = rect2;
			}
			else if(rect2 == RectangleF.Empty)
			{
				rect = rect1;
			}
			else
			{
				rect = RectangleF.Union(rect1, rect2);					
			}
			// Snaps outward to whole pixels plus one. Example: left 10.4, top 5.6, right 30.2,
			// bottom 20.1 gives x 10, y 5, width 31-10+1 = 22, height 21-5+1 = 17.
			RectangleF recrOut = new RectangleF((float)Math.Floor(rect.Left), (float)Math.Floor(rect.Top), (float)Math.Ceiling(rect.Right) - (float)Math.Floor(rect.Left) + 1, (float)Math.Ceiling(rect.Bottom) - (float)Math.Floor(rect.Top) + 1);
			parent.OnRepaint(this.ApplyDrawingTransform(recrOut, false));
		}

		/// <summary>
		/// Tabs not yet in the collection or without a renderer are ignored. The repaint area takes
		/// in the overlap of neighbouring tabs.
		/// </summary>
		protected virtual void Tab_PropertyChanged(object sender, EventArgs e)
		{
			ITabData tabData = (ITabData)sender;
			int index = tabPanelData.TabsData.IndexOf(tabData);
			
			if(index == -1 || tabRenderers.Count <= index)
			{
				return;
			}

			((ITabRenderer)tabRenderers[index]).TabPropertyChanged();
			if(parent.GetControl().IsHandleCreated && parent.GetControl().Visible)
			{
				SizeF overlapSize = TabRendererFactory.GetRegisteredExtender(tabPanelData.TabStyle).GetOverlapSize();
				RectangleF redrawBounds = ((ITabRenderer)tabRenderers[index]).Bounds;
				// Example: bounds (10,0,50,20) with overlap (4,3) become (6,0,58,20) after
				// Inflate, (6,-3,58,20) after Offset, then height 23.
				redrawBounds.Inflate(new SizeF(overlapSize.Width, 0.0f));
				redrawBounds.Offset(0, -overlapSize.Height);
				redrawBounds.Height += overlapSize.Height;
				parent.OnRepaint(ApplyDrawingTransform(redrawBounds, false));
			}
		}

		/// <summary>
		/// A relayout is requested even when the tab is not found, since any tab's size change can
		/// move the others.
		/// </summary>
		protected virtual void Tab_BoundsAffected(object sender, EventArgs e)
		{
			ITabData tabData = (ITabData)sender;
			int index = tabPanelData.TabsData.IndexOf(tabData);
			
			if(index != -1 && tabRenderers.Count > index)
			{
				((ITabRenderer)tabRenderers[index]).TabPropertyChanged();
			}
			OnBoundsAffected();
		}

		#region Drawing

		#region Drawing Methods
		/// <summary>
		/// With no renderers nothing is drawn, not even the background. A stale layout is
		/// recomputed first, using this Graphics.
		/// </summary>
		public virtual void OnPaint(Graphics g, Rectangle clipRect)
		{
			if(tabRenderers.Count <= 0)
			{
				return;
			}
			if(NeedLayout)
			{
				Layout(g);
			}
			// The previous clip is kept, restored at the end and then disposed.
			Region oldClip = g.Clip;
			g.SetClip(this.Bounds, CombineMode.Intersect);
			Color back = tabPanelData.BackColor;
			if(back == Color.Empty)
			{
				back = this.DefaultTabPanelBackgroundColor();
			}
			RectangleF newRect = this.Bounds;
			// Shrinks the background fill on its tab-facing side: Left and Top lose 1 pixel, while
			// Right and Bottom shift by 2 and lose 2.
			switch(tabPanelData.Alignment)
			{
				case TabAlignment.Left:
					newRect.Width -= 1.0f;
					break;
				case TabAlignment.Right:
					newRect.Offset(2.0f, 0.0f);
					newRect.Width -= 2.0f;
					break;
				case TabAlignment.Top:
					newRect.Height -= 1.0f;
					break;
				case TabAlignment.Bottom:
					newRect.Offset(0.0f, 2.0f);
					newRect.Height -= 2.0f;
					break;
			}
			// paint the tab panel background color
			using(SolidBrush backBrush = new SolidBrush(back))
			{
				g.FillRectangle(backBrush, newRect);
			}

			bool bLeftToRight = true;
			// Styles that do not draw left to right paint the tabs from last to first, which
			// changes which tab lies on top where they overlap.
			if(!TabRendererFactory.GetRegisteredExtender(tabPanelData.TabStyle).DrawLeftToRight)
			{
				bLeftToRight = false;
			}
			int selIndex = tabPanelData.SelectedIndex;
			if(bLeftToRight)
			{
				int i = 0;
				foreach(ITabRenderer renderer in tabRenderers)
				{
					if(i != selIndex)
					{
						renderer.OnPaint(g, clipRect);
					}
					i ++;
				}
			}
			else
			{
				for(int i = tabRenderers.Count-1; i >= 0; i --)
				{
					if(i != selIndex)
					{
						((ITabRenderer)tabRenderers[i]).OnPaint(g, clipRect);
					}
				}
			}
			// The selected tab is painted last so it lies over its neighbours.
			if(selIndex != -1)
			{
				((ITabRenderer)tabRenderers[selIndex]).OnPaint(g, clipRect);
			}
			g.SetClip(oldClip, CombineMode.Replace);
			oldClip.Dispose();
		}

		#endregion
		#endregion

		#region Tab Processing events
		public virtual void OnMouseMove(MouseEventArgs e)
		{
			if(tabRenderers.Count <= 0)
			{
				return;
			}
			// in the totally strange case where internal dragging is in
			// affect, even if the left mouse button is released and
			// the form still got the focus, the mouse would still move
			// fine for some reason and it would therefore STILL be dragging.
			// so let's check just in case
			if(e.Button != MouseButtons.Left)
			{
				Moving = false;
			}

			// Without hot tracking, tooltips or a drag in progress, the pointer position is of no
			// use.
			if(!tabPanelData.HotTrack && !tabPanelData.ShowToolTips && Moving == false)
			{
				return;
			}

			Point mousePosition = new Point(e.X, e.Y);
			// The point is turned into a zero-size rectangle so it can pass through the same
			// transform as rectangles, then rounded back to a point.
			RectangleF rcBoundsOfMouse = ApplyDrawingTransform(new RectangleF(mousePosition, new SizeF(0, 0)), true);
			mousePosition = new Point((int)Math.Round(rcBoundsOfMouse.Left), (int)Math.Round(rcBoundsOfMouse.Top));
			int newHotTrackTab = -1;
			// Both the field bounds and the converted point are in layout space, so they can be
			// compared directly.
			if(bounds.Contains(mousePosition))
			// first check if the mouse is in the bounds rect
			{
				if(this.tabPanelData.SelectedIndex != -1 && ((ITabRenderer)tabRenderers[tabPanelData.SelectedIndex]).HitTest(mousePosition))
				{
					// the mouse is over the region of the selected tab: for a quick check we can simply check it
					newHotTrackTab =  this.tabPanelData.SelectedIndex;
				}
				else
				{
					newHotTrackTab = HitTestTabs(mousePosition, true);
				}
			}


			// Reordering happens only while the pointer is over some tab.
			if(this.Moving && newHotTrackTab != -1)
			{
				OnDragMoveTabs(e);
			}

			// Turns off the old hot tab, turns on the new one and repaints both, whether either is
			// -1 or not.
			if(tabPanelData.HotTrack && newHotTrackTab != currentHotTrackTab)
			{
				// if there was a previous hot tracking, turn off its hot tracking				
				if(currentHotTrackTab != -1)
				{
					((ITabRenderer)tabRenderers[currentHotTrackTab]).HotTrack = false;
				}
				if(newHotTrackTab != -1)
				{
					((ITabRenderer)tabRenderers[newHotTrackTab]).HotTrack = true;
				}
				int oldHotTrack = currentHotTrackTab;
				currentHotTrackTab = newHotTrackTab;
				InvalidateTabs(oldHotTrack, currentHotTrackTab);
			}
			// The tooltip is reassigned only when the hovered tab changes; an empty string clears
			// it off tabs.
			if(tabPanelData.ShowToolTips && newHotTrackTab != currentTooltipTab)
			{
				if(newHotTrackTab != -1)
				{
					tooltip.SetToolTip(parent.GetControl(), ((ITabData)tabPanelData.TabsData[newHotTrackTab]).ToolTip);
				}
				else
				{
					tooltip.SetToolTip(parent.GetControl(), "");
				}
				currentTooltipTab = newHotTrackTab;
			}
		}

		// mousePosition need not be in transformed co-ords; if it is not, it is transformed first
		public int HitTestTabs(PointF mousePosition, bool inTransformedCoOrds)
		{
			// Coordinates in control space are transformed and rounded first.
			if(!inTransformedCoOrds)
			{
				RectangleF rcBoundsOfMouse = ApplyDrawingTransform(new RectangleF(mousePosition, new SizeF(0, 0)), true);
				mousePosition = new Point((int)Math.Round(rcBoundsOfMouse.Left), (int)Math.Round(rcBoundsOfMouse.Top));
			}
			
			int i = 0;
			int newTab = -1;
			// The first renderer that hits in collection order wins; -1 means no tab is under the
			// point.
			foreach(ITabRenderer renderer in tabRenderers)
			{
				if(renderer.HitTest(mousePosition))
				{
					newTab = i;
					break;
				}
				i ++;
			}

			return newTab;
		}

		/// <summary>
		/// Leaving the control ends any drag, releasing capture, and clears hot tracking and the
		/// tooltip.
		/// </summary>
		public virtual void OnMouseLeave(EventArgs e)
		{
			Moving = false;
			ResetHotTracking();
			tooltip.SetToolTip(parent.GetControl(), "");
		}

		protected int SelectedIndexOnDragStart
		{
			get 
			{
				return selIndexOnDragStart;
			}
		}

		protected RectangleF DragIgnoreRect
		{
			get 
			{
				return dragIgnoreRectTransformed;
			}
		}

		/// <summary>
		/// Starting a drag captures the mouse and records the selected index; ending one releases
		/// capture and resets the start index and ignore rectangle.
		/// </summary>
		protected bool Moving
		{
			get 
			{
				return internalDragging;
			}
			set 
			{
				if(internalDragging != value)
				{
					internalDragging = value;
					if(!internalDragging)
					{
						parent.GetControl().Capture = false;
						selIndexOnDragStart = -1;
						dragIgnoreRectTransformed = RectangleF.Empty;
					}
					else
					{
						parent.GetControl().Capture = true;
						selIndexOnDragStart = tabPanelData.SelectedIndex;
					}
				}
			}
		}

		/// <summary>
		/// Moves the dragged tab back to where it started. Example: started at 1, now at 3, gives
		/// MoveTabs(3, 1, 1).
		/// </summary>
		public virtual void CancelTabDrag()
		{
			if(tabPanelData.SelectedIndex != selIndexOnDragStart)
			{
				MoveTabs(tabPanelData.SelectedIndex, 1, selIndexOnDragStart);
			}
			Moving = false;
		}
		
		/// <summary>
		/// Reads the current cursor position rather than the event coordinates, then converts it to
		/// client and then layout space.
		/// </summary>
		public virtual void OnMouseDown(MouseEventArgs e)
		{
			if(tabRenderers.Count <= 0)
			{
				return;
			}
			Point mousePosition = Control.MousePosition;
			mousePosition = parent.GetControl().PointToClient(mousePosition);
			RectangleF rcBoundsOfMouse = ApplyDrawingTransform(new RectangleF(mousePosition, new SizeF(0, 0)), true);
			mousePosition = new Point((int)Math.Round(rcBoundsOfMouse.Left), (int)Math.Round(rcBoundsOfMouse.Top));

			int newSelection = -1;
			// first check if the mouse is in the bounds of the currently selected tab
			if(this.tabPanelData.SelectedIndex != -1 && ((ITabRenderer)tabRenderers[tabPanelData.SelectedIndex]).HitTest(mousePosition))
			{
				// the mouse is over the region of the selected tab: for a quick check we can simply check it
				newSelection =  this.tabPanelData.SelectedIndex;
			}
			else
			{
				newSelection = HitTestTabs(mousePosition, true);
				// if the mouse went down on a non-selected tab, that tab becomes the selected tab
				if(newSelection != -1 && this.tabPanelData.SelectedIndex != newSelection)
				{
					// The hit test is repeated after the selection changes; if the tab under the
					// pointer is no longer the same, no drag is started.
					this.tabPanelData.SelectedIndex = newSelection;
					int newSelection2 = HitTestTabs(mousePosition, true);
					if(newSelection != newSelection2)
					{
						newSelection = -1;
					}
				}
			}

			// Dragging starts only when user reordering is on, outside design mode and over a tab.
			if(tabPanelData.UserMoveTabs && !parent.IsDesignMode() && newSelection != -1)
			{
				Moving = true;
			}
		}

		// returns whether the processing of this message should end at this point
		// i.e. true implies end of processing.
		public virtual bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Escape during a drag cancels it and consumes the key; any other key is passed on.
			if(keyData == Keys.Escape && Moving)
			{
				CancelTabDrag();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Moves the selected tab to the index of the tab under the pointer.
		/// </summary>
		protected virtual void OnDragMoveTabs(MouseEventArgs e)
		{
			Point mousePosition = Control.MousePosition;
			mousePosition = parent.GetControl().PointToClient(mousePosition);
			RectangleF rcBoundsOfMouse = ApplyDrawingTransform(new RectangleF(mousePosition, new SizeF(0, 0)), true);
			mousePosition = new Point((int)Math.Round(rcBoundsOfMouse.Left), (int)Math.Round(rcBoundsOfMouse.Top));

			// check having dragged from one tab to the next: otherwise the insert will happen and then
			// immediately happen again when the mouse
			// moves over the tab that was dragged?
			if(dragIgnoreRectTransformed != RectangleF.Empty && dragIgnoreRectTransformed.Contains(mousePosition))
			{
				return;
			}
			int newIndex = HitTestTabs(mousePosition, true);
		
			if(newIndex != -1 && newIndex != tabPanelData.SelectedIndex)
			{
				// The target's bounds are taken before the move, to mark where the pointer must
				// leave; returning to the start index clears the ignore rectangle.
				if(newIndex != selIndexOnDragStart)
				{
					dragIgnoreRectTransformed = ((ITabRenderer)tabRenderers[newIndex]).Bounds;
				}
				else
				{
					dragIgnoreRectTransformed = Rectangle.Empty;
				}
				MoveTabs(tabPanelData.SelectedIndex, 1, newIndex);				
			}
		}

		/// <summary>
		/// Performs a final move at the release point, then ends the drag and releases capture.
		/// </summary>
		public virtual void OnMouseUp(MouseEventArgs e)
		{
			if(tabRenderers.Count <= 0)
			{
				return;
			}

			if(Moving && tabPanelData.UserMoveTabs)
			{
				OnDragMoveTabs(e);
				// turned off the capture
				Moving = false;				
			}
		}

		/// <summary>
		/// Repaints the selected tab when focus arrives or leaves.
		/// </summary>
		public virtual void OnGotFocus(EventArgs e)
		{
			InvalidateTabs(tabPanelData.SelectedIndex, -1);
		}

		public virtual void OnLostFocus(EventArgs e)
		{
			InvalidateTabs(tabPanelData.SelectedIndex, -1);
		}
		#endregion // tab processing events

		#region Scrolling methods
		public virtual void Scroll(ScrollIncrement increment, ScrollDirection direction)
		{
		}
		#endregion // Scrolling methods
		#region Other Internal methods
		/// <summary>
		/// Delegates to the collection's Move (from, to, count) and flags a relayout; the
		/// collection's change event then rebinds the renderers.
		/// </summary>
		protected virtual void MoveTabs(int nTabsToMoveFrom, int nCount, int nMoveToIndex)
		{
			tabPanelData.TabsData.Move(nTabsToMoveFrom, nMoveToIndex, nCount);			
			SetNeedLayout(true);
		}

		public virtual void ValidateScrollOffset(bool makeSelectedTabVisible, bool invalidate)
		{
		}

		/// <summary>
		/// Clears the hot tab's flag and repaints it; with no hot tab it does nothing.
		/// </summary>
		protected void ResetHotTracking()
		{
			if(currentHotTrackTab != -1)
			{
				((ITabRenderer)tabRenderers[currentHotTrackTab]).HotTrack = false;
				int oldHotTrack = currentHotTrackTab;
				currentHotTrackTab = -1;
				InvalidateTabs(oldHotTrack, -1);
			}
		}
		
		/// <summary>
		/// apply true converts control-space rectangles into layout space for the current
		/// alignment, and false converts back, using the parent's Graphics.
		/// </summary>
		protected virtual RectangleF ApplyDrawingTransform(RectangleF rect, bool apply)
		{
			TabAlignment alignment = this.tabPanelData.Alignment;
			Graphics g = parent.GetGraphics();
			return TabUtils.ApplyTransform(g, alignment, rect, apply);
		}
		#endregion // other internal methods
		#endregion // helper methods
	}
}
