/*
 * Event data reporting the calculator layout type after a change. It is passed through
 * CalculatorLayoutTypeChangedEventHandler, and the value stays writable for handlers.
 */
using Syncfusion.Shared;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Summary description for CalculatorLayoutTypeChangedEventArgs.
	/// </summary>
	public class CalculatorLayoutTypeChangedEventArgs
	{
		private CalculatorLayoutTypes layoutType;
		
		public CalculatorLayoutTypeChangedEventArgs(CalculatorLayoutTypes layoutType)
		{
			this.layoutType = layoutType;
		}

		public CalculatorLayoutTypes LayoutType
		{
			get
			{
				return layoutType;
			}
			set
			{
				layoutType = value;
			}
		}
	}
}
