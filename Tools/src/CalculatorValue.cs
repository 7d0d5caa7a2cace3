/*
 * Wraps a calculator value as text and converts to and from double on demand using the current
 * culture. A new instance holds "0".
 */
using System;
using System.Globalization;


namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Summary description for CalculatorValue.
	/// </summary>
	[Serializable]
	public class CalculatorValue
	{
		#region Private Members
		string internalValue;
		#endregion

		#region Constructors
		public static CalculatorValue Empty
		{
			get
			{
				// Each read builds a new instance, so Empty values never share state and always
				// start as "0".
				return new CalculatorValue();
			}
		}
		/// <summary>
		/// The default constructor
		/// </summary>
		public CalculatorValue ()
		{
			this.internalValue="0";
		}

		/// <summary>
		/// This constructor takes a string as value
		/// </summary>
		public CalculatorValue(string val)
		{
			this.internalValue = val;
		}

		/// <summary>
		/// This constructor accepts a double
		/// </summary>
		public CalculatorValue(double val)
		{
			try
			{
				this.internalValue = val.ToString(); 
			}
			catch
			{
			}
		}
		#endregion
		
		#region Operators

		/// <summary>
		/// Converts CalculatorValue to double
		/// </summary>
		public double ToDouble()
		{
			double val = 0;
			try
			{
				// NumberStyles.Any also accepts group separators, currency symbols and exponents.
				// For example, "1,234.5" gives 1234.5 under a culture that uses a comma for
				// grouping. Any parse failure, including a null string, leaves the result at 0.
				val = double.Parse(internalValue, NumberStyles.Any);
			}
			catch
			{
			}
			return val;
		}

		/// <summary>
		/// Converts CalculatorValue to string.
		/// </summary>
		public override string ToString()
		{
			return this.internalValue;
		}

		#endregion

		#region Functions
		public void SetValue( string val)
		{
			this.internalValue = val;
		}

		public void SetValue(double val)
		{
			try
			{
				this.internalValue = val.ToString(); 
			}
			catch
			{
			}
		}
		#endregion
	}
}
