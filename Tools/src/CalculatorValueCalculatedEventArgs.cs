/*
 * Event data describing a finished calculation: the resulting value, whether an error occurred and
 * its message, the last calculator action, and a memory value. All fields stay writable so
 * handlers can adjust them.
 */
using System;
using Syncfusion.Shared;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Summary description for CalculatorvalueEventArgs.
	/// </summary>
	public class CalculatorValueCalculatedEventArgs: System.EventArgs
	{
		
		CalculatorValue internalValue;
		/// <summary>
		/// The constructor always overwrites this initializer with the caller's value.
		/// </summary>
		bool errorCondition=false;
		string message;
		/// <summary>
		/// The constructor does not set this, so MemoryValue reads 0 until a caller assigns it.
		/// </summary>
		double memoryValue=0;
		CalcActions lastAction;
		
		public CalculatorValueCalculatedEventArgs(CalculatorValue val, 
			bool errorCondition, string message, CalcActions lastAction)
		{
			this.internalValue = val;
			this.errorCondition = errorCondition;
			this.message = message;
			this.lastAction = lastAction;
		}

		public CalculatorValue Value
		{
			get
			{
				return internalValue;
			}
			set
			{
				internalValue = value;
			}
		}

		public CalcActions LastAction
		{
			get
			{
				return lastAction;
			}
			set
			{
				lastAction = value;
			}
		}

		public double MemoryValue
		{
			get
			{
				return memoryValue;
			}
			set
			{
				memoryValue = value;
			}
		}

		public string Message
		{
			get
			{
				return message;
			}
			set
			{
				message = value;
			}
		}
		
		public bool ErrorCondition
		{
			get
			{
				return errorCondition;
			}
			set
			{
				errorCondition = value;
			}
		}

	}
}
