using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using Syncfusion.Collections;
using Syncfusion.ComponentModel;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	/// <summary>
	/// Represents a Textbox that is displayed on the BarManager control.
	/// </summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	internal class TextBoxBarItem : BarItem, IRequiresControl 
	{
		#region constructors
		/// <summary>
		/// Creates a TextBox.
		/// </summary>
		public TextBoxBarItem() : 
			this(MenuMerge.Add, 0, Shortcut.None, "", null, null, null)
		{}

		/// <summary>
		/// Creates a TextBox with the specified Text.
		/// </summary>
		/// <param name="text">String specifying the Text for the TextBox.</param>
		public TextBoxBarItem(string text) : 
			this(MenuMerge.Add, 0, Shortcut.None, text, null, null, null)
		{}

		/// <summary>
		/// Creates a TextBox with the specified Text and the ClickEventHandler.
		/// </summary>
		/// <param name="text">String specifying the Text for the TextBox.</param>
		/// <param name="onClick">EventHandler specifying the method to be called when the item is clicked.</param>
		public TextBoxBarItem(string text, EventHandler onClick) : 
			this(MenuMerge.Add, 0, Shortcut.None, text, onClick, null, null)
		{}
		/// <summary>
		/// Creates a TextBox with the specified Text, shortcut assigned and the ClickEventHandler.
		/// </summary>
		/// <param name="text">String specifying the Text for the TextBox.</param>
		/// <param name="onClick">EventHandler specifying the method to be called when the item is clicked.</param>

		/// <param name="shortcut">Shortcut specifying the value of the shortcut key of the item.</param>
		public TextBoxBarItem(string text, EventHandler onClick, Shortcut shortcut) : 
			this(MenuMerge.Add, 0, shortcut, text, onClick, null, null)
		{}
		/// <summary>
		/// Constructor used by all other constructors.
		/// </summary>
		/// <param name="mergeType"></param>
		/// <param name="mergeOrder"></param>
		/// <param name="shortcut"></param>
		/// <param name="text"></param>
		/// <param name="onClick"></param>
		/// <param name="onPopup"></param>
		/// <param name="onSelect"></param>
		public TextBoxBarItem(MenuMerge mergeType, int mergeOrder, Shortcut shortcut, string text, EventHandler onClick, EventHandler onPopup, EventHandler onSelect) :
			base(mergeType, mergeOrder, shortcut, text, onClick, onPopup, onSelect)
		{}

		#endregion
		#region Properties
		/// <summary>
		/// Gets the Control Type.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ControlType 
		{
			get 
			{
				return "TextBox";
			}
		}
		/// <summary>
		/// Gets/Sets the value in the databinding case.
		/// </summary>
		[Browsable(false)]
		public object Value 
		{
			get 
			{
				return TextBoxValue;
			}
			set 
			{
				TextBoxValue = value.ToString();
			}
		}
		/// <summary>
		/// Gets or sets the value of the textbox.
		/// </summary>
		[Localizable(true),DefaultValue("")]
		public virtual string TextBoxValue 
		{
			get 
			{
				return this.textBoxValue;
			}
			set 
			{
				if(this.textBoxValue!=value) {
					this.textBoxValue=value;
					OnPropertyChanged(  new SyncfusionPropertyChangedEventArgs( PropertyChangeEffect.Plain, "TextBoxValue", null, null ) );
				}
			}
		}
		private string textBoxValue;

		private int minwidth = 40;
		
		/// <summary>
		/// Gets or sets the min width of the textbox.
		/// </summary>
		[Localizable(true),DefaultValue(40)]
		public virtual int MinWidth 
		{
			get 
			{
				return minwidth;
			}
			set 
			{
				if(minwidth!=value)
				{
					minwidth=value;
					OnPropertyChanged(  new SyncfusionPropertyChangedEventArgs( PropertyChangeEffect.Layout, "Width", null, null ) );
				}
			}
		}
		#endregion
	}
}
