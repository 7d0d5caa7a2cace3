using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Windows.Forms.Tools
{
    /// <summary>
    /// A <see cref="TabPanelRenderer"/> based class that could be used to render 
    /// tabs in a multiline manner
    /// </summary>
	public class MultilineTabPanelRenderer : TabPanelRenderer
	{
		public MultilineTabPanelRenderer(ITabControl parent)
		{
			this.parent = parent;
			
		}

		#region HELPER METHODS

		/// <summary>
		/// Used to compute the minimum width required by the panel to
		/// fit ot all tabs.
		/// </summary>
		/// <param name="g">The graphics object.</param>
		protected float GetMinimumWidth(Graphics g)
		{
			float width = 0;

			if(this.tabRenderers.Count > 0)
			{
				foreach(ITabRenderer renderer in this.tabRenderers)
				{
					float w = renderer.GetPreferredSize(g).Width;

					if(width < w)
						width = w;
				}

				width += TabRendererFactory.GetRegisteredExtender(tabPanelData.TabStyle).GetOverlapSize().Width;
			}

			return width;
		}

		/// <summary>
		/// This method checks whether the selected tab's row has to be moved
		/// and moves the affected tabs.
		/// </summary>
		protected virtual void ValidateSelectedTabsPosition()
		{
			int selIndex = this.tabPanelData.SelectedIndex;

			RectangleF selTabBounds = ((ITabRenderer)tabRenderers[selIndex]).Bounds;

			// Determine the move delimeters.
			int firstAffectedIndex = -1;
			int count = 1;

			// Determine whether any tab before tab at selIndex has moved down
			// lower than the bottom of the tab at selIndex. We determine that
			// by comparing each tab bounds with that of the selected tab. If
			// the tab has moved down, its bottom would be lower than the bottom
			// of the selected tab at selIndex.
			for(int i = selIndex - 1; i >= 0;i--)
			{
				RectangleF bounds = ((ITabRenderer)tabRenderers[i]).Bounds;
			
				if(bounds.Bottom > selTabBounds.Bottom)
				{
					firstAffectedIndex = i + 1;
					break;
				}
			}

			// If the selected tab has moved down, all tabs starting from 
			// firstAffectedIndex upto the index whose top equals the bottom of the 
			// selected tab (selIndex) must be moved down.
			if(firstAffectedIndex != -1) 
			{
				// Determine the count of tabs to be moved.
				int i = selIndex + 1;
				for(; i < tabRenderers.Count; i++)
				{
					RectangleF bounds = ((ITabRenderer)tabRenderers[i]).Bounds;
			
					if(bounds.Bottom < selTabBounds.Bottom)
						break;
				}

				count = i - firstAffectedIndex;
		
				MoveTabs(firstAffectedIndex,count,0);
			}
		}
		
		/// <summary>
		/// Fills rows of the given width with tabs from the page side up, and returns the
		/// number of rows. With place set, gives each tab its bounds in the panel.
		/// </summary>
		protected int LayoutRows(Graphics g, float width, bool place)
		{
			float overlapX = (float)Math.Ceiling(TabRendererFactory.GetRegisteredExtender(tabPanelData.TabStyle).GetOverlapSize().Width/2);
			float height = GetRowHeight(g);
			float left = (place ? this.bounds.X : 0) + overlapX;
			float right = (place ? this.bounds.X : 0) + width - overlapX;
			float x = left;
			int row = 0;

			foreach(ITabRenderer renderer in this.tabRenderers)
			{
				float w = tabPanelData.SizeMode == TabSizeMode.Fixed ? tabPanelData.TabSize.Width : renderer.GetPreferredSize(g).Width;
				if(x > left && x + w > right)
				{
					x = left;
					row++;
				}
				if(place)
				{
					renderer.Bounds = new RectangleF(x, this.bounds.Bottom - (row + 1) * height, w, height);
					renderer.TabAlignment = tabPanelData.Alignment;
				}
				x += w + tabPanelData.TabGap;
			}

			return this.tabRenderers.Count > 0 ? row + 1 : 0;
		}

		/// <summary>
		/// The height of one row: the set tab height, or else the largest tab's.
		/// </summary>
		protected float GetRowHeight(Graphics g)
		{
			if(tabPanelData.SizeMode != TabSizeMode.Fixed && tabPanelData.TabSize == SizeF.Empty)
				return GetLargestHeight(g);
			return tabPanelData.TabSize.Height;
		}
		
		#endregion

		#region OVERRIDES

		/// <summary>
		/// Takes the width given (at least the widest tab's) and returns the height of the rows
		/// the tabs fill in it, with room for the selected tab's overlap.
		/// </summary>
		public override void GetPreferredSize(Graphics g, ref SizeF preferredSize)
		{
			float width = preferredSize.Width;
			float minWidth = GetMinimumWidth(g);
			if(width < minWidth)
				width = minWidth;

			float overlapY = TabRendererFactory.GetRegisteredExtender(tabPanelData.TabStyle).GetOverlapSize().Height;
			preferredSize = new SizeF(width, LayoutRows(g, width, false) * GetRowHeight(g) + overlapY);
		}

		public override void ComputeTabPositions(Graphics g)
		{
			LayoutRows(g, this.bounds.Width, true);
		}

		/// <summary>
		/// This method is invoked after the selected tab changes
		/// </summary>
		/// <param name="previousIndex">Previous tab index</param>
		/// <param name="currentIndex">current tab index</param>
		protected override void OnSelectionChanged(int previousIndex,int currentIndex)
		{
			// If the tab indexes differ, the selected index has changed.
			if(currentIndex != -1 && previousIndex != currentIndex)
			{
				this.ValidateSelectedTabsPosition();			
			}

			base.OnSelectionChanged(previousIndex,currentIndex);
		}

		#endregion
	}
}
