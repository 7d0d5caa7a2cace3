// Stand-in for the control library's drop-down calculator and its mode event data, which this copy lacks.
using System;
using System.ComponentModel;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// A calculator shown in a popup beside its parent control. This copy keeps only the side
	/// it opens on.
	/// </summary>
	[ToolboxItem(false)]
	public class PopupCalculator : Component
	{
		private CalculatorPopupAlignment alignment = CalculatorPopupAlignment.Left;

		public CalculatorPopupAlignment PopupCalculatorAlignment
		{
			get { return alignment; }
			set { alignment = value; }
		}
	}

	/// <summary>
	/// Data of the calculator's mode change.
	/// </summary>
	public class CalculatorModeChangedEventArgs : EventArgs
	{
	}
}
