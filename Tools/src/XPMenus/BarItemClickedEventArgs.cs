namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	using System;

/// <summary>
/// Provides data for the event raised when a BarItem is clicked.
/// </summary>
	public class BarItemClickedEventArgs : EventArgs
	{
		private BarItem itemClicked;

		/// <summary>
		/// Creates an instance for the clicked item.
		/// </summary>
		/// <param name="itemClicked">The BarItem that was clicked.</param>
		public BarItemClickedEventArgs(BarItem itemClicked)
		{
			this.itemClicked = itemClicked;
		}

		/// <summary>
		/// Gets the clicked BarItem.
		/// </summary>
		public BarItem ClickedBarItem
		{
			get
			{
				return itemClicked;
			}
		}
	}
}
