namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	using Syncfusion.Documentation;

/// <summary>
/// Gives a local ParentBarItem implementation on the scope of one form.
/// </summary>
	[DocumentationExclude]
	public class NewMenuItem : ParentBarItem
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public NewMenuItem()
		{}
	}
}
