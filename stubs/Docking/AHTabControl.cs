// Stand-in for the auto-hide tab strip of a form side, which this copy lacks.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// The strip of tabs on one side of the host form that stands for the auto-hidden windows
	/// of that side; one of them slides into view on demand.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	[ToolboxItem(false)]
	public class AHTabControl : TabControlExt
	{
		protected DockingManager dockingManager;
		protected DockingStyle dockStyle;

		public AHTabControl(DockingManager mgr, DockingStyle style)
		{
			dockingManager = mgr;
			dockStyle = style;
		}

		/// <summary>
		/// Slides the window's host out of view (or, with null, the one in view).
		/// </summary>
		public void HideController(DockHostController dhc, bool banimate)
		{
		}

		/// <summary>
		/// Follows the mouse over the host form, to hide the window in view when the mouse
		/// leaves it.
		/// </summary>
		public void MFMouseMessageHandler(Point ptscreen)
		{
		}
	}
}
