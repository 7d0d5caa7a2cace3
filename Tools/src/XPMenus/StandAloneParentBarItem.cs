namespace Syncfusion.Windows.Forms.Tools.XPMenus {
	using System.Windows.Forms;

	using Syncfusion.Documentation;

/// <summary>
/// Represents a BarItem that can be displayed standalone in a Wrapper.
/// </summary>
	[DocumentationExclude]
	public class StandAloneParentBarItem : ParentBarItem {

		/// <summary>
		/// Gets or sets the bar manager.
		/// </summary>
		public override BarManager Manager 
		{
			get 
			{
				return barManager;
			}
			set 
			{
				barManager = value;
			}
		}
	}
}
