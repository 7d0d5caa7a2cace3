/*
 * Read-only event data for the calculator closing: how it was closed and the value it held at that
 * moment, both fixed by the constructor.
 */
namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Summary description for CalculatorClosingEventArgs.
	/// </summary>
	public class CalculatorClosingEventArgs
	{
		private CalculatorCloseType closeType;
		private CalculatorValue finalValue;

		public CalculatorClosingEventArgs(CalculatorCloseType closeType, CalculatorValue finalValue)
		{
			this.finalValue = finalValue;
			this.closeType = closeType;
		}

		public CalculatorCloseType CloseType
		{
			get
			{
				return this.closeType;
			}
		}

		public CalculatorValue FinalValue
		{
			get
			{
				return this.finalValue;
			}
		}
	}
}
