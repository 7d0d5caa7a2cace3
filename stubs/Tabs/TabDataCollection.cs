// Stand-in for the control library's list of tab data, which this copy lacks.
using System;
using System.Collections;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// The ITabData items of a tab panel, in tab order. Every change raises CollectionAffected.
	/// </summary>
	public class TabDataCollection : ArrayList
	{
		private ITabPanelData tabPanelData;

		/// <summary>
		/// Raised after items were added, removed, replaced or moved.
		/// </summary>
		public event EventHandler CollectionAffected;

		public TabDataCollection(ITabPanelData tabPanelData)
		{
			this.tabPanelData = tabPanelData;
		}

		protected virtual void OnCollectionAffected()
		{
			if (CollectionAffected != null)
				CollectionAffected(this, EventArgs.Empty);
		}

		public override int Add(object value)
		{
			int index = base.Add(value);
			OnCollectionAffected();
			return index;
		}

		public override void Insert(int index, object value)
		{
			base.Insert(index, value);
			OnCollectionAffected();
		}

		public override void RemoveAt(int index)
		{
			base.RemoveAt(index);
			OnCollectionAffected();
		}

		public override void Clear()
		{
			base.Clear();
			OnCollectionAffected();
		}

		public override object this[int index]
		{
			get { return base[index]; }
			set
			{
				base[index] = value;
				OnCollectionAffected();
			}
		}

		/// <summary>
		/// Moves count items starting at from so that the first of them lands at to. The
		/// selected tab stays selected: the panel's SelectedIndex follows it.
		/// </summary>
		public void Move(int from, int to, int count)
		{
			if (from == to || count <= 0)
				return;
			int selected = tabPanelData.SelectedIndex;
			object selectedData = selected == -1 ? null : base[selected];
			ArrayList items = new ArrayList(GetRange(from, count));
			RemoveRange(from, count);
			InsertRange(to > Count ? Count : to, items);
			OnCollectionAffected();
			if (selectedData != null)
				tabPanelData.SelectedIndex = IndexOf(selectedData);
		}
	}
}
