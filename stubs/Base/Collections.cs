// Stand-in for the control library's change-notifying lists, which this copy lacks.
using System;
using System.Collections;
using System.ComponentModel;
using Syncfusion.ComponentModel;

namespace Syncfusion.Collections
{
	/// <summary>
	/// An owner that can tell whether it is being designed.
	/// </summary>
	public interface IDesignable
	{
		bool DesignMode { get; }
	}

	/// <summary>
	/// An ArrayList that reports additions and removals and relays its items' property changes.
	/// </summary>
	public class ArrayListExt : ArrayList
	{
		private int suspendCount = 0;

		public event CollectionChangeEventHandler CollectionChanged;
		public event SyncfusionPropertyChangedEventHandler ItemPropertyChanged;

		public ArrayListExt()
		{
		}

		/// <summary>
		/// Stops raising events until ResumeEvents.
		/// </summary>
		public void SuspendEvents()
		{
			suspendCount++;
		}

		/// <summary>
		/// Raises events again; with raiseRefresh, reports one Refresh change.
		/// </summary>
		public void ResumeEvents(bool raiseRefresh)
		{
			if (suspendCount > 0)
				suspendCount--;
			if (raiseRefresh)
				OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
		}

		public override int Add(object value)
		{
			int index = base.Add(value);
			AddHandlers(value);
			OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, value));
			return index;
		}

		public override void Insert(int index, object value)
		{
			base.Insert(index, value);
			AddHandlers(value);
			OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, value));
		}

		public override void InsertRange(int index, ICollection c)
		{
			base.InsertRange(index, c);
			foreach (object item in c)
			{
				AddHandlers(item);
				OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, item));
			}
		}

		public override void Remove(object obj)
		{
			int index = IndexOf(obj);
			if (index >= 0)
				RemoveAt(index);
		}

		public override void RemoveAt(int index)
		{
			object item = base[index];
			base.RemoveAt(index);
			ReleaseHandler(item);
			OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Remove, item));
		}

		public override void Clear()
		{
			object[] items = ToArray();
			base.Clear();
			foreach (object item in items)
				ReleaseHandler(item);
			OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
		}

		public override object this[int index]
		{
			get { return base[index]; }
			set
			{
				ReleaseHandler(base[index]);
				base[index] = value;
				AddHandlers(value);
				OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
			}
		}

		/// <summary>
		/// Called for every item put into the list; listens to its property changes.
		/// </summary>
		protected virtual void AddHandlers(object item)
		{
			IChangeNotifyingItem notifying = item as IChangeNotifyingItem;
			if (notifying != null)
				notifying.PropertyChanged += new SyncfusionPropertyChangedEventHandler(OnItemPropertyChanged);
		}

		/// <summary>
		/// Called for every item taken out of the list.
		/// </summary>
		protected virtual void ReleaseHandler(object item)
		{
			IChangeNotifyingItem notifying = item as IChangeNotifyingItem;
			if (notifying != null)
				notifying.PropertyChanged -= new SyncfusionPropertyChangedEventHandler(OnItemPropertyChanged);
		}

		protected virtual void OnItemPropertyChanged(object sender, SyncfusionPropertyChangedEventArgs e)
		{
			if (suspendCount == 0 && ItemPropertyChanged != null)
				ItemPropertyChanged(sender, e);
		}

		protected virtual void OnCollectionChanged(CollectionChangeEventArgs e)
		{
			if (suspendCount == 0 && CollectionChanged != null)
				CollectionChanged(this, e);
		}
	}

	/// <summary>
	/// Design-time record of list changes; opaque at run time.
	/// </summary>
	[Serializable]
	public class IntListDesignTime : ArrayList
	{
	}

	/// <summary>
	/// A change-notifying list whose designer replays inherited changes; at run time a plain list.
	/// </summary>
	public class VisuallyInheritableList : ArrayListExt
	{
		private IntListDesignTime designTimeChanges;

		public VisuallyInheritableList()
		{
		}

		public VisuallyInheritableList(ICollection items)
		{
			AddRange(items);
		}

		public VisuallyInheritableList(IDesignable owner)
		{
		}

		public IntListDesignTime DesignTimeChanges
		{
			get { return designTimeChanges; }
			set { designTimeChanges = value; }
		}

		/// <summary>
		/// Moves count items starting at from so that they stand before the item now at to.
		/// </summary>
		public void Move(int from, int to, int count)
		{
			// Rotates the span between the block and the target by three reversals.
			int start = to > from ? from : to;
			int end = to > from ? to : from + count;
			int split = to > from ? from + count : from;
			Reverse(start, split - start);
			Reverse(split, end - split);
			Reverse(start, end - start);
			OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
		}
	}

	/// <summary>
	/// A visually inheritable list of ints.
	/// </summary>
	public class VisuallyInheritableIntList : VisuallyInheritableList
	{
		public VisuallyInheritableIntList(IDesignable owner) : base(owner)
		{
		}
	}

	/// <summary>
	/// A change-notifying list of ints.
	/// </summary>
	public class IntList : ArrayListExt
	{
	}
}
