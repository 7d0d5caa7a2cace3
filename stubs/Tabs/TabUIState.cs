// Stand-in for the control library's tab drawing states, which this copy lacks.
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// The states a tab is drawn in, as DrawItemState flags.
	/// </summary>
	public sealed class TabUIState
	{
		public const DrawItemState Focus = DrawItemState.Focus;

		private TabUIState()
		{
		}
	}
}
