/*
 * Event data carrying the flat look chosen for the calculator. It is passed to
 * CalculatorStyleChangedEventHandler, and the value stays writable for handlers.
 */
using System.Windows.Forms;
using Syncfusion.Shared;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Summary description for CalculatorStyleChangedEventArgs.
	/// </summary>
	public class CalculatorStyleChangedEventArgs
	{
		private FlatStyle flatStyle;

		public CalculatorStyleChangedEventArgs(FlatStyle flatStyle)
		{
			this.flatStyle = flatStyle;
		}

		public FlatStyle FlatStyle
		{
			get
			{
				return flatStyle;
			}
			set
			{
				flatStyle = value;
			}
		}
	}
}
