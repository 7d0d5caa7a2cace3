/*
 * Holds a tab group item's text, image index and tag, and raises PropertyChanged with a layout
 * effect when the text changes and a visual effect when the image index changes; setting the tag
 * raises nothing. A list subclass returns its stored entries cast to TabGroupItem.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Syncfusion.ComponentModel;
using Syncfusion.Documentation;

namespace Syncfusion.Windows.Forms.Tools
{
	#region TabGroupItems classes
	[DocumentationExclude()]
	public class TabGroupItem : IChangeNotifyingItem
	{
		#region Member variables

		public event SyncfusionPropertyChangedEventHandler PropertyChanged 
		{
			// Synchronized accessors lock on the instance, so concurrent subscribe and unsubscribe
			// calls can't lose a handler.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				propertyChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				propertyChanged -= value;
			}
		}
		
		private SyncfusionPropertyChangedEventHandler propertyChanged;
		private String text;
		private Int32 imageIndex;
		private Object tag;
		#endregion

		#region TabGroupItem Constructors

		public TabGroupItem()
		{
		}

		public TabGroupItem(String text, Int32 imageIndex, Object tag)
		{
			// No handler can be attached yet, so going through these setters raises no event.
			this.Text = text;
			this.ImageIndex = imageIndex;
			this.tag = tag;
		}
		#endregion

		#region Public Properties

		public String Text 
		{
			get 
			{
				return this.text;
			}

			set 
			{
				// Assigning an equal value is a no-op and raises no event.
				if (this.text != value)
				{
					this.text = value;
					OnPropertyChanged(PropertyChangeEffect.Layout);
				}
			}
		}

		public Int32 ImageIndex 
		{
			get 
			{
				return this.imageIndex;
			}

			set 
			{
				if (this.imageIndex != value)
				{
					this.imageIndex = value;
					OnPropertyChanged(PropertyChangeEffect.Visual);
				}
			}
		}

		public Object Tag 
		{
			get 
			{
				return this.tag;
			}

			set 
			{
				tag = value;
			}
		}

		#endregion

		protected virtual void OnPropertyChanged(PropertyChangeEffect propertyChangeEffect)
		{
			if (propertyChanged != null) 
			{
				// The arguments carry only the effect: the property name is empty and the old and
				// new values are null, so handlers can tell changes apart only by effect.
				propertyChanged(this, new SyncfusionPropertyChangedEventArgs (propertyChangeEffect, "", null, null));
			}
		}
	}
	#endregion

	/// <summary>
	/// Encapsulates a strongly typed ArrayList of TabGroupItem objects
	/// </summary>
	[DocumentationExclude()]
	public class TabGroupItemsList : Syncfusion.Collections.ArrayListExt
	{
		public TabGroupItem this[int index]
		{
			get
			{
				// An index holding an object of another type throws InvalidCastException here.
				return ( TabGroupItem ) base [ index ];
			}
			set
			{
				base[index] = value;
			}
		}
	}
}
