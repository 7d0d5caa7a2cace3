namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	using Syncfusion.Documentation;

/// <summary>
/// A ParentBarItem that keeps a reference count.
/// </summary>
	[DocumentationExclude]
	public class CustomParentMenuItem : ParentBarItem
	{
		private int referenceCount = 0;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public CustomParentMenuItem()
		{}

		/// <summary>
		/// Gets or sets the reference count.
		/// </summary>
		public int RefrenceCount
		{
			get
			{
				return referenceCount;
			}
			set
			{
				referenceCount = value;
			}
		}
	}
}
