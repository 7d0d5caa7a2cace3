// Stand-in for the control library's collapsible box of an XPTaskBar, which this copy lacks.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// A box of an XPTaskBar with a header and items. Its XPTaskBar can't be created at run time
	/// (the licence check refuses), so this copy keeps only the members the bar calls.
	/// </summary>
	[ToolboxItem(false)]
	public class XPTaskBarBox : Control
	{
		private bool needLayout = true;
		private bool headerHit = false;

		public bool NeedLayout
		{
			get { return needLayout; }
		}

		public void SetNeedLayout(bool needLayout)
		{
			this.needLayout = needLayout;
			if (needLayout)
				Invalidate();
		}

		/// <summary>
		/// Whether the mouse is over the header.
		/// </summary>
		public bool HeaderHit
		{
			get { return headerHit; }
		}

		public new void Layout(Graphics g)
		{
			SetNeedLayout(false);
		}

		public int GetPreferredHeight()
		{
			return Height;
		}
	}
}
