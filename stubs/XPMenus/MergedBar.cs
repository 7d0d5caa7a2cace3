// Stand-in for the control library's merged main menu of an MDI parent, which this copy lacks.
using System;
using System.Collections;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	/// <summary>
	/// The main menu of an MDI parent: the items of its bars in order, where ParentBarItems of the
	/// same text are merged into one MergedParentBarItem.
	/// </summary>
	public class MergedBar : Bar
	{
		public MergedBar(Bar[] bars, MainFrameBarManager manager) : base(manager, bars[0].BarName, bars[0].BarStyle, null, null)
		{
			foreach (Bar bar in bars)
			{
				foreach (BarItem item in bar.Items)
				{
					int index = IndexOfParent(item);
					if (index < 0)
					{
						Items.Add(item);
						if (bar.IsGroupBeginning(item))
							BeginGroupAt(item);
						continue;
					}
					MergedParentBarItem merged = Items[index] as MergedParentBarItem;
					if (merged == null)
					{
						merged = new MergedParentBarItem((ParentBarItem)Items[index], manager);
						Items[index] = merged;
					}
					merged.AddSource((ParentBarItem)item);
				}
			}
		}

		/// <summary>
		/// The index of a ParentBarItem with the text of item when item is one, else -1.
		/// </summary>
		private int IndexOfParent(BarItem item)
		{
			if (!(item is ParentBarItem))
				return -1;
			for (int i = 0; i < Items.Count; i++)
			{
				if (Items[i] is ParentBarItem && Items[i].Text == item.Text)
					return i;
			}
			return -1;
		}
	}

	/// <summary>
	/// A menu of a MergedBar that lists the items of several ParentBarItems of the same text.
	/// </summary>
	public class MergedParentBarItem : ParentBarItem
	{
		private ArrayList sources = new ArrayList();

		public MergedParentBarItem(ParentBarItem first, BarManager manager) : base(first.Text)
		{
			barManager = manager;
			AddSource(first);
		}

		/// <summary>
		/// Only stores the manager: a merged menu is no item of the manager.
		/// </summary>
		public override BarManager Manager
		{
			get { return barManager; }
			set { barManager = value; }
		}

		internal void AddSource(ParentBarItem source)
		{
			sources.Add(source);
			ActiveManagerChanged(barManager);
		}

		/// <summary>
		/// Lists the current items of the merged menus again, as the active form changed them.
		/// </summary>
		public void ActiveManagerChanged(BarManager activeManager)
		{
			Items.Clear();
			foreach (ParentBarItem source in sources)
			{
				foreach (BarItem item in source.Items)
				{
					Items.Add(item);
					if (source.IsGroupBeginning(item) || item == source.Items[0] && Items.Count > 1)
						BeginGroupAt(item);
				}
			}
		}
	}
}
