namespace Syncfusion.Windows.Forms.Tools.XPMenus {
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Windows.Forms;
	using System.Drawing.Design;
	using Syncfusion.Collections;

	/// <summary>
	/// A ToolbarListBarItem is a BarItem implementation that, when clicked, causes a ParentBarItem to show
	/// a set of items and their images, in a way that is intended to mimic the OfficeAssistant.
	/// </summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public class ToolbarListBarItem : ParentBarItem {
		
		public ToolbarListBarItem():base(){}
				
		public override void OnPopup(EventArgs args) 
		{
			Trace.Assert(barManager is MainFrameBarManager, "A ToolbarListBarItem can and should be part of a MainFrameBarManager.");			

			// Fetches text and images for the siblings of this item's parents, and copies them in as items.
			if (barManager != null)
				barManager.commandBarManager.PrepareToolbarListItem(this);
			base.OnPopup (args);
		}
				
		public override void OnPopupClosed(EventArgs args) {
			// Remove all contained items
			this.Items.Clear();
			base.OnPopupClosed (args);
		}
	}
}
