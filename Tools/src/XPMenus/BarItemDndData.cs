/*
 * Holds the dragged bar item, the container it came from and, once known, its drop destination
 * during a drag-and-drop move.
 */
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	internal class BarItemDndData
	{

		public BarItem      itemDragged;
		public IBarItemContainer itemParent;
		public IBarItemContainer destination = null;

		
		public BarItemDndData(BarItem itemDragged, IBarItemContainer itemParent)
		{
			this.itemDragged  = itemDragged;
			this.itemParent   = itemParent;
		}
	}

     }
