using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// A <see cref="TabPanelRenderer"/> based class that could be used to render 
	/// tabs in a single line scrollable manner.
	/// </summary>
	public class SingleLineTabPanelRenderer : TabPanelRenderer
	{
		public SingleLineTabPanelRenderer(ITabControl parent)
		{
			this.parent = parent;
		}

		#region PROPERTIES

		public float PadX{
			get{
				return this.padX;
			}
			set{
				this.padX = value;
			}
		}

		public float PadY{
			get{
				return this.padY;
			}
			set{
				this.padY = value;
			}
		}

		/// <summary>
		/// Offset the tabs to render are moved because of scrolling
		/// </summary>
		protected float ScrollOffsetX
		{
			get
			{
				return this.scrollOffsetX;
			}
		}

		/// <summary>
		/// Gets a value indicating wheter the renderer supports scrolling.
		/// As this is a scrollable tab renderer it returns true.
		/// </summary>
		public override bool ScrollingSupported
		{
			get
			{
				return true;
			}
		}

		public override bool CanScrollLeft
		{
			get
			{
				if(this.scrollOffsetX > 0)
					return true;
				else return false ;
			}
		}

		public override bool CanScrollRight
		{
			get
			{
				if(this.lastKnownPreferredWidth == -1)
				{
					GetPreferredSize(this.parent.GetGraphics());
				}
				
				if(this.scrollOffsetX + bounds.Width < this.lastKnownPreferredWidth)
					return true;
				else return false;
			}
		}

		#endregion

		#region EVENT HANDLERS

		protected override void TabPanel_PropertyChanged(ITabPanelData sender,TabPanelPropertyChangedEventArgs e)
		{
			if(e.PropertyName == "SizeMode")
			{
				if(this.tabPanelData.SizeMode == TabSizeMode.ShrinkToFit)
					this.scrollOffsetX = 0;
			}

			base.TabPanel_PropertyChanged (sender, e);
		}

		#endregion
		
		/// <summary>
		/// Invoked when scrolling has to occur in the tab panel.
		/// </summary>
		/// <param name="increment">increment amount.</param>
		/// <param name="direction">scroll direction.</param>
		public override void Scroll( ScrollIncrement increment, ScrollDirection direction )
		{
			if(!this.parent.GetControl().IsHandleCreated)
				return;

			if(!this.parent.GetControl().Visible)
				return;

			float oldScrollOffset = this.scrollOffsetX;
			
			#region CHECK

			if(this.tabPanelData.TabsData.Count == 0)
				return;

			#endregion

			Graphics g = this.parent.GetGraphics();
			SizeF overLapSize = TabRendererFactory.GetRegisteredExtender(tabPanelData.TabStyle).GetOverlapSize();

			bool scrollToEnd = false;
			bool scrollToBegin = false;

			#region CHECK FOR SCROLLING TO END/BEGIN

			// Note that we are not considering the overlap values. We scroll till the 
			// end of the last tab and not the panel.
			if(this.tabPanelData.TabsData.Count == 1)
			{
				if(direction == ScrollDirection.Left)
					scrollToBegin = true;
				else if(direction == ScrollDirection.Right)
					scrollToEnd = true;
			}

			// Get the first visible tab.
			int index = this.HitTestTabs( new PointF(this.bounds.Left + overLapSize.Width,this.bounds.Bottom - 1),true);
			
			if(index == -1)
				index = 0;
			
			if(scrollToEnd == false && scrollToBegin == false)
			{
				if(direction == ScrollDirection.Left && index == 0)
					scrollToBegin = true;
				
				if(direction == ScrollDirection.Right && index == this.tabPanelData.TabsData.Count - 1)
					scrollToEnd = true;
			}

			// If we are not scrolling to end or begin, scroll.
			if(scrollToEnd == false && scrollToBegin == false)
			{
				if(increment == ScrollIncrement.Line)
				{
					if(direction == ScrollDirection.Left)
					{
						RectangleF prev = ((ITabRenderer)this.tabRenderers[index - 1]).GetCurrentBounds();
						float diff = this.bounds.Left - prev.Left;

						this.scrollOffsetX -= diff;
					}
					else if(direction == ScrollDirection.Right)
					{
						RectangleF next = ((ITabRenderer)this.tabRenderers[index + 1]).GetCurrentBounds();
						float diff = next.Left - this.bounds.Left;
						
						this.scrollOffsetX += diff;
					}
				}
				else if(increment == ScrollIncrement.Page)
				{
					if(direction == ScrollDirection.Left)
					{
						float left = this.bounds.Left - this.bounds.Width;
						
						if(left < (this.bounds.Left - scrollOffsetX))
							scrollToBegin = true;
						else
							this.scrollOffsetX -= this.bounds.Width;
					}
					else if(direction == ScrollDirection.Right)
					{

						int rightVisibleTabIndex = this.HitTestTabs( new PointF(this.bounds.Right,this.bounds.Bottom - 1),true);

						if(rightVisibleTabIndex == -1)
							rightVisibleTabIndex = this.tabPanelData.TabsData.Count - 1;

						RectangleF rightVisibleTabBounds = ((ITabRenderer)this.tabRenderers[rightVisibleTabIndex]).GetCurrentBounds();

						float diff = rightVisibleTabBounds.Left - this.bounds.Left;
						
						this.scrollOffsetX += diff;
					}
				}
			}
			#endregion

			if(scrollToEnd)
			{
				if(this.lastKnownPreferredWidth == -1)
				{
					GetPreferredSize(g);
				}
				
				this.scrollOffsetX = this.lastKnownPreferredWidth - this.bounds.Width;
			}
			else if(scrollToBegin)
			{
				this.scrollOffsetX = 0;
			}

			if(this.scrollOffsetX < 0)
				this.scrollOffsetX = 0;

			// Update the bondaries of all the tabs.
			ComputeTabPositions(g);

			// Have to check whether the offset is > max scroll value.
			ValidateScrollOffset(false,false);

			if(oldScrollOffset != this.scrollOffsetX)
				this.parent.OnScrollPositionChanged();


			this.parent.OnRepaint(this.Bounds);
		}

		/// <summary>
		/// This method is invoked when the renderer wants to ensure that
		/// the scroll offset stays within the max scroll range. Also makes
		/// sure that the current selected tab is visible.
		/// </summary>
		/// <param name="makeSelectedTabVisible">A value indicating whether the selected
		/// tab should be made visible</param>
		/// <param name="invalidate">A value indicating whether the panel has
		/// to be refreshed</param>
		public override void ValidateScrollOffset( bool makeSelectedTabVisible, bool invalidate )
		{
			if(!this.parent.GetControl().IsHandleCreated || tabPanelData.SizeMode == TabSizeMode.ShrinkToFit)
			{
				if(!this.parent.GetControl().IsHandleCreated)
					SetNeedLayout(true);
				
				return;
			}

			float oldScrollOffset = this.scrollOffsetX;
			bool visible = false;

			Graphics g = this.parent.GetGraphics();

			if(this.lastKnownPreferredWidth == -1)
			{
				GetPreferredSize(g);
			}
			
			#region CHECK SCROLLOFFSET VALUES


			if(this.scrollOffsetX + this.bounds.Width > this.lastKnownPreferredWidth)
			{
				float diff = this.scrollOffsetX + this.bounds.Width - this.lastKnownPreferredWidth;

				this.scrollOffsetX -= diff;
				
				if(this.scrollOffsetX < 0)
					this.scrollOffsetX = 0;

				ComputeTabPositions(g);
				visible = true;
			}
			
			if(makeSelectedTabVisible && this.tabPanelData.SelectedIndex != -1)
			{
				
				ComputeTabPositions(g);
				RectangleF selTabBounds = ((ITabRenderer)this.tabRenderers[this.tabPanelData.SelectedIndex]).GetCurrentBounds();

				float nextTabWidth = 0;
				float prevTabWidth = 0;

				// Include a hint  of the next and previous tabs also.
				if(this.tabRenderers.Count > this.tabPanelData.SelectedIndex+1)
				{
					nextTabWidth = ((ITabRenderer)this.tabRenderers[this.tabPanelData.SelectedIndex+1]).GetCurrentBounds().Width;
					nextTabWidth = nextTabWidth < 10 ? nextTabWidth : 10;
				}

				if(this.tabPanelData.SelectedIndex-1 >= 0)
				{
					prevTabWidth = ((ITabRenderer)this.tabRenderers[this.tabPanelData.SelectedIndex - 1]).GetCurrentBounds().Width;
					prevTabWidth = prevTabWidth < 10 ? prevTabWidth : 10;
				}
				

				float rightDiff, leftDiff;
				
				if(false == this.bounds.Contains(selTabBounds))
				{
					rightDiff = selTabBounds.Right - this.bounds.Right;
					leftDiff = this.bounds.Left - selTabBounds.Left;

					bool shiftOnRightSide = true;

					if( (Math.Abs(leftDiff) < Math.Abs(rightDiff)) || (selTabBounds.Width >= this.bounds.Width))
						shiftOnRightSide = false;

					if(shiftOnRightSide)
						this.scrollOffsetX += (rightDiff + nextTabWidth);
					else
						this.scrollOffsetX -=  (leftDiff + prevTabWidth);

					if(this.scrollOffsetX < 0)
						this.scrollOffsetX = 0;

					ComputeTabPositions(g);
					visible = true;
				}
			}
			
			#endregion

			if(oldScrollOffset != this.scrollOffsetX)
				this.parent.OnScrollPositionChanged();

			if(invalidate)
			{
				if(visible)
					this.parent.OnRepaint(Bounds);
			}
		}

		protected override void OnBoundsAffected()
		{
			this.SetNeedLayout(true);
			this.lastKnownPreferredWidth = -1;

			base.OnBoundsAffected ();
		}
		
		protected override void OnSelectionChanged(int previousIndex,int currentIndex)
		{
			base.OnSelectionChanged(previousIndex,currentIndex);
			this.bringSelectedTabToFront = true;
		}

		/// <summary>
		/// 	Computes the positions of the constituent tabs in the single_line_scrollable tab panel.</summary>
		/// <param name="g">
		/// 	The graphics object.</param>
		public override void ComputeTabPositions( Graphics g )
		{
			if(this.tabRenderers.Count <= 0)
				return;
			
			bool shrinkToFit = false;

			if(tabPanelData.SizeMode == TabSizeMode.ShrinkToFit)
			{
				// If we have shrink to fit, check the preferred size (sum of all tabs' widths) 
				// with the width of the panel. If the panel has lesser width than preferred width.
				// each tab must be rectified to fit in the panel.
				if(bounds.Width < this.GetPreferredSize( g ).Width)
					shrinkToFit = true;
			}
			
			// Needed to have some offset depending on whether we are overlapping tabs or not.
			SizeF overLapSize = TabRendererFactory.GetRegisteredExtender(tabPanelData.TabStyle).GetOverlapSize();

			// Compute the starting offset along the x-axis
			float left = bounds.X - this.scrollOffsetX;

			// Add the Panel's left padding & the overlap size
			left += this.padX + (float)Math.Ceiling(overLapSize.Width/2);
			left = (float)Math.Round(left);

			// We would require this down the line to compute the top most y index of the tab
			float bottom = bounds.Bottom - 1;
			float height = 0;
			
			#region GET HEIGHT OF THE PANELS

			if(tabPanelData.SizeMode == TabSizeMode.AutoSize || tabPanelData.SizeMode == TabSizeMode.FillToRight || tabPanelData.SizeMode == TabSizeMode.ShrinkToFit)
			{
				// Unless a tab size is set, we use the largest height of a tab as the height
				// of all the tabs
				if(tabPanelData.TabSize == SizeF.Empty)
					height += this.GetLargestHeight( g );
				else
					height += tabPanelData.TabSize.Height;
			}
			else
				height += tabPanelData.TabSize.Height;

			#endregion

			foreach( ITabRenderer tab in this.tabRenderers )
			{
				SizeF tabSize = new SizeF(0,0);
				
				if(tabPanelData.SizeMode == TabSizeMode.AutoSize || tabPanelData.SizeMode == TabSizeMode.FillToRight || tabPanelData.SizeMode == TabSizeMode.ShrinkToFit)
				{
					tabSize = tab.GetPreferredSize( g );
				}
				else if(tabPanelData.SizeMode == TabSizeMode.Fixed)
					tabSize = tabPanelData.TabSize;

				if(tabPanelData.SizeMode == TabSizeMode.ShrinkToFit)
				{
					if(shrinkToFit)
					{
						// If we have to shrink the tab to fit this is found through
						// simple arithmetic.
						float tabWidth = (this.bounds.Width - this.padX) / this.tabPanelData.TabsData.Count - 1;
						tabSize.Width = tabWidth;
					}
				}

				tab.Bounds = new RectangleF( left,(bottom - height) + 1,tabSize.Width,height );
				tab.TabAlignment = tabPanelData.Alignment;
				
				// Leave a certain gap between successive tabs
				left += tabSize.Width + this.tabPanelData.TabGap;
			}
		}

		/// <summary>
		/// The width of all tabs in one row with the padding and overlap, and the row's height
		/// with room for the selected tab's overlap; sized as ComputeTabPositions sizes them.
		/// </summary>
		public override void GetPreferredSize( Graphics g, ref SizeF preferredSize )
		{
			SizeF overLapSize = TabRendererFactory.GetRegisteredExtender(tabPanelData.TabStyle).GetOverlapSize();
			float width = this.padX + 2 * (float)Math.Ceiling(overLapSize.Width/2);
			foreach( ITabRenderer tab in this.tabRenderers )
			{
				if(tabPanelData.SizeMode == TabSizeMode.Fixed)
					width += tabPanelData.TabSize.Width + this.tabPanelData.TabGap;
				else
					width += tab.GetPreferredSize( g ).Width + this.tabPanelData.TabGap;
			}

			float height = tabPanelData.TabSize.Height;
			if(tabPanelData.SizeMode != TabSizeMode.Fixed && tabPanelData.TabSize == SizeF.Empty)
				height = this.GetLargestHeight( g );

			this.lastKnownPreferredWidth = width;
			preferredSize = new SizeF(width, height + overLapSize.Height + this.padY);
		}

		protected SizeF GetPreferredSize(Graphics g)
		{
			SizeF size  = SizeF.Empty;
			GetPreferredSize(g,ref size);
			return size;
		}

		private float scrollOffsetX = 0;
		private float lastKnownPreferredWidth = -1;
		private float padX = 0;
		private float padY = 0;
	}
}
