/*
 * A calculator key that applies a shared CalculatorButtonStyle, shows its title as text and
 * carries the calculator action it stands for. When clicked, it first hands the action to its
 * parent through ICalculatorButtonParent.ButtonAction and then raises its own ButtonAction event.
 * It listens to the style's StyleChanged, so later changes to the flat look are reapplied and the
 * button is repainted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Summary description for CalculatorButton.
	/// </summary>
	internal class CalculatorButton: XPButton
	{
		#region Data members
		CalculatorButtonStyle btnStyleObject;
		string title;
		CalcActions calcAction;
		ICalculatorButtonParent buttonParent;
		#endregion
		
		#region Constructors

		public CalculatorButton (ICalculatorButtonParent buttonParent)
		{
			btnStyleObject = null;
			title = string.Empty;
			this.buttonParent = buttonParent;
		}

		/// <summary>
		/// Initializes this instance of the CalculatorButton object.
		/// </summary>
		public bool Initialize( CalculatorButtonStyle btnStyle, CalcActions action, 
			string title)
		{
			// btnStyle must not be null, because ApplyStyles and the subscription below both read
			// it through ButtonStyle.
			btnStyleObject = btnStyle;
			ApplyStyles();
			calcAction = action;
			this.title = title;
			this.Text = this.title;		
			ButtonStyle.StyleChanged += new EventHandler (this.HandleStyleChanged);
			return true;
		}

		#endregion

		#region Helper functions
		private void ApplyStyles()
		{
			base.FlatStyle = ButtonStyle.FlatStyle;
			this.Font = ButtonStyle.Font;
			this.ForeColor = ButtonStyle.ForeColor;
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick (e);
			if ( buttonParent != null)
			{
				// The parent is told before the event fires, so parent state is already updated
				// when ButtonAction subscribers run. A null parent only skips this step.
				buttonParent.ButtonAction(this.calcAction);
			}
			RaiseCalculatorButtonEvent(calcAction);
		}

		private void RaiseCalculatorButtonEvent(CalcActions action)
		{
			CalculatorButtonEventArgs arg = new CalculatorButtonEventArgs (action);
			OnCalculatorButton (arg);
		}

		protected virtual void OnCalculatorButton (CalculatorButtonEventArgs arg)
		{
			if ( ButtonAction != null)
			{
				ButtonAction (this, arg);
			}
		}

		#endregion

		#region Events

		public event CalculatorButtonEventHandler ButtonAction;

		#endregion

		#region Properties
		[Browsable (false)]
		public CalcActions Action
		{
			get
			{
				return this.calcAction;
			}
			set
			{
				this.calcAction = value;
			}
		}

		public CalculatorButtonStyle ButtonStyle
		{
			get
			{
				return this.btnStyleObject;
			}
			set
			{
				btnStyleObject = value;
				ApplyStyles();
			}
		}

		private  void HandleStyleChanged (object sender, System.EventArgs args)
		{
			// The sender is the style that raised StyleChanged. Reassigning ButtonStyle reruns
			// ApplyStyles, and Invalidate then repaints with the new look.
			CalculatorButtonStyle style = sender as CalculatorButtonStyle;
			ButtonStyle = style;
			base.Invalidate ();
		}
		#endregion
	}
}
