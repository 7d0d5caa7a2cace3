using System;
using System.ComponentModel;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Delegate used for handling value calculated event type
	/// </summary>
	public delegate void CalculatorValueCalculatedHandler (Syncfusion.Windows.Forms.Tools.CalculatorValue newValue) ;

	/// <summary>
	/// Delegate used for handling value changed event type
	/// </summary>
	public delegate void CalculatorValueChangedHandler (Syncfusion.Windows.Forms.Tools.CalculatorValue newValue, bool Internal) ;

	/// <summary>
	/// Delegate used for handling value changing event type
	/// </summary>
	public delegate void CalculatorValueChangingHandler (Syncfusion.Windows.Forms.Tools.CalculatorValue oldValue, System.ComponentModel.CancelEventArgs e) ;

	/// <summary>
	/// Delegate used for handling screen value changed event
	/// </summary>
	public delegate void ScreenValueChangedHandler (System.String newValue, bool Internal) ;

	/// <summary>
	/// Delegate used for handling screen value changing event
	/// </summary>
	public delegate void ScreenValueChangingHandler (System.String oldValue, System.ComponentModel.CancelEventArgs e) ;

	/// <summary>
	/// Delegate used for handling clipboard copy event
	/// </summary>
	public delegate void CopyToClipboardHandler (System.String val) ;

	/// <summary>
	/// Delegate used for handling quit event
	/// </summary>
	public delegate void CalculatorClosingHandler (Syncfusion.Windows.Forms.Tools.CalculatorClosingEventArgs  e) ;

	/// <summary>
	/// Delegate used for handling Mode Change (Scientific or Standard) internal event.
	/// </summary>
	public delegate void CalculatorModeChangedEventHandler(object sender, Syncfusion.Windows.Forms.Tools.CalculatorModeChangedEventArgs arg);
}
