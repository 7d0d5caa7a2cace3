// Stand-in for the control library's tab strip of MDI children, which this copy lacks.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// The tab strip of one group of MDI children. This copy holds no tabs.
	/// </summary>
	[ToolboxItem(false)]
	public class MDITabPanel : TabControlExt
	{
		public void AddMdiChild(Form mdiChild, int imageIndex, string tooltip)
		{
		}

		public TabPageExt GetTabPageFromMdiChild(Form mdiChild)
		{
			return null;
		}

		public bool RemoveMdiChild(Form mdiChild, bool removeFromHashtable)
		{
			return false;
		}

		public void DetachMdiChildren()
		{
		}
	}
}
