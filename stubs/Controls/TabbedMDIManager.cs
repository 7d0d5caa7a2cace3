// Stand-in for the control library's tabbed MDI manager, which this copy lacks.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Shows the MDI children of a form as tabs. This copy keeps only the members its helper
	/// classes call; it attaches to no form.
	/// </summary>
	public class TabbedMDIManager : Component
	{
		internal KeyboardActivationHelper keyboardActivationHelper;
		private static int splitterDim = 4;
		private bool useIconsInTabs = true;

		/// <summary>
		/// The thickness of the splitters between tab groups.
		/// </summary>
		public static int SplitterDim
		{
			get { return splitterDim; }
		}

		public bool UseIconsInTabs
		{
			get { return useIconsInTabs; }
			set { useIconsInTabs = value; }
		}

		protected internal virtual MDITabPanel CreateMDITabPanelInternal()
		{
			return new MDITabPanel();
		}

		/// <summary>
		/// How far the splitter may move either way.
		/// </summary>
		protected internal void GetMaxDelta(SplitterHost splitterHost, ref int maxDeltaPos, ref int maxDeltaNeg)
		{
			maxDeltaPos = 0;
			maxDeltaNeg = 0;
		}

		protected internal TabHost GetTabHostAfter(TabHost tabHost)
		{
			return null;
		}

		protected internal void InitAutoScaleBaseSizes()
		{
		}

		protected internal void RemoveTabHost(TabHost tabHost)
		{
		}
	}
}
