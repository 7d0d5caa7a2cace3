/*
 * Holds the name of a changed tab panel property with its old and new values, all fixed at
 * construction and exposed read-only.
 */
namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Summary description for TabPanelPropertyChangedEventArgs.
	/// </summary>
	public class TabPanelPropertyChangedEventArgs
	{
		private string changedProperty;
		private object oldValue; 
		private object newValue;

		/// <summary>
		/// Real constructor
		/// </summary>
		/// <param name="affectedProperty"></param>
		/// <param name="oldValue"></param>
		/// <param name="newValue"></param>
		public TabPanelPropertyChangedEventArgs(string affectedProperty, object oldValue, object newValue)
		{
			// Values are stored as given, without checks, so either may be null and the old and
			// new values may be equal.
			this.changedProperty = affectedProperty; 
			this.oldValue = oldValue; 
			this.newValue = newValue; 
		}

		/// <summary>
		/// Gets the property name that was affected
		/// </summary>
		public string PropertyName
		{
			get 
			{ 
				return changedProperty;
			}
		}

		/// <summary>
		/// Gets the old value
		/// </summary>
		public object OldValue
		{
			get 
			{ 
				return oldValue;
			}
		}

		/// <summary>
		/// Gets the new value
		/// </summary>
		public object NewValue
		{
			get 
			{ 
				return newValue;
			}
		}
	}
}
