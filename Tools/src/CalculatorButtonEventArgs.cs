/*
 * Event data carrying the calculator action of the button that was clicked. Handlers can read or
 * replace the action.
 */
using System;
using Syncfusion.Shared;
namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Summary description for CalculatorEvents.
	/// </summary>
	public class CalculatorButtonEventArgs
	{
		private CalcActions action;

		public CalculatorButtonEventArgs( CalcActions action)
		{
			this.action = action;
		}

		public CalcActions Action
		{
			get
			{
				return action;
			}
			set
			{
				action = value;
			}
		}

	}
}
