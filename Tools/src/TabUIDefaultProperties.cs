using System.Drawing;
using System.Drawing.Design;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// This class serves as a interface to provide defaults properties of
	/// the TabControl UI.
	/// </summary>
	public class TabUIDefaultProperties : ITabDefaultProperties
	{
		/// <summary>
		/// Never called by the tab renderer. Should be ignored
		/// by all extenders and direct implementors
		/// </summary>
		public virtual bool DrawLeftToRight
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the default background color of the panel.
		/// </summary>
		/// <param name="panelData">Panel Data for which the default has to 
		/// be specified.</param>
		/// <param name="tabControl">ITabControl on which the renderer is associated</param>
		/// <returns>Default background color of the tab panel</returns>
		public virtual Color DefaultTabPanelBackgroundColor(ITabPanelData panelData,ITabControl tabControl)
		{
			return tabControl.GetControl().BackColor;
		}

		public virtual Color DefaultActiveTabColor(ITabPanelData panelData,ITabControl tabControl)
		{
			return tabControl.GetControl().BackColor;
		}

		public virtual Color DefaultInactiveTabColor(ITabPanelData panelData,ITabControl tabControl)
		{
			return tabControl.GetControl().BackColor;
		}
	
		/// <summary>
		/// Gets the default font of the tab panel.
		/// </summary>
		/// <param name="panelData">Panel Data for which the default has to 
		/// be specified.</param>
		/// <param name="tabControl">ITabControl on which the renderer is associated</param>
		/// <returns>Default font of the tab panel</returns>
		public virtual Font DefaultTabPanelFont(ITabPanelData panelData,ITabControl tabControl)
		{
			return tabControl.GetControl().Font;
		}

		public virtual Font DefaultInactiveTabFont( ITabPanelData panelData, ITabControl tabControl )
		{
			if(panelData.Font != null)
				return panelData.Font;

			return this.DefaultTabPanelFont(panelData,tabControl);
		}

		public virtual Font DefaultActiveTabFont( ITabPanelData panelData, ITabControl tabControl )
		{
			return this.DefaultInactiveTabFont( panelData,tabControl);
		}

		/// <summary>
		/// This method is used to determine the tabs overlap size of constituent
		/// tabs.
		/// </summary>
		/// <returns>The tabs overlap size.</returns>
		public virtual SizeF GetOverlapSize()
		{
			return new SizeF(0,0);
		}

		/// <summary>
		/// This property indicates to the container that the renderer supports displaying the tabpanel in design mode.
		/// </summary>
		public virtual bool ShowInDesignMode
		{
			get
			{
				return true;
			}
		}
	}
}
