// Stand-in for the control library's property-change notification types, which this copy lacks.
using System;

namespace Syncfusion.ComponentModel
{
	/// <summary>
	/// Tells listeners what a property change affects.
	/// </summary>
	public enum PropertyChangeEffect
	{
		None,
		Plain,
		Visual,
		Layout,
		Document,
		ForceRepaint
	}

	/// <summary>
	/// Data of a property change: its effect, the property name and the old and new values.
	/// </summary>
	public class SyncfusionPropertyChangedEventArgs : EventArgs
	{
		private string propertyName;
		private object oldValue;
		private object newValue;

		public SyncfusionPropertyChangedEventArgs(PropertyChangeEffect effect, string propertyName, object oldValue, object newValue)
		{
			this.propertyName = propertyName;
			this.oldValue = oldValue;
			this.newValue = newValue;
		}

		public string PropertyName
		{
			get { return propertyName; }
		}

		public object OldValue
		{
			get { return oldValue; }
		}

		public object NewValue
		{
			get { return newValue; }
		}
	}

	public delegate void SyncfusionPropertyChangedEventHandler(object sender, SyncfusionPropertyChangedEventArgs e);

	/// <summary>
	/// An item that reports its property changes to the list holding it.
	/// </summary>
	public interface IChangeNotifyingItem
	{
		event SyncfusionPropertyChangedEventHandler PropertyChanged;
	}
}
