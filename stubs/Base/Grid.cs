// Stand-in for the control library's grid types used by menu customization, which this copy lacks.
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
	/// <summary>
	/// A range of grid cells given by its top row and left column.
	/// </summary>
	public class GridRangeInfo
	{
		public static readonly GridRangeInfo Empty = new GridRangeInfo(-1, -1);

		private int top;
		private int left;

		private GridRangeInfo(int top, int left)
		{
			this.top = top;
			this.left = left;
		}

		/// <summary>
		/// The rows from top to bottom; menus only ever use one row, so the range keeps its top.
		/// </summary>
		public static GridRangeInfo Rows(int top, int bottom)
		{
			return new GridRangeInfo(top, 0);
		}

		public static GridRangeInfo Row(int row)
		{
			return new GridRangeInfo(row, 0);
		}

		public static GridRangeInfo Cell(int row, int col)
		{
			return new GridRangeInfo(row, col);
		}

		public int Top
		{
			get { return top; }
		}

		public int Left
		{
			get { return left; }
		}

		public bool IsEmpty
		{
			get { return top < 0; }
		}
	}

	public enum GridRangeOptions
	{
		None
	}

	/// <summary>
	/// Row and column counts of a grid.
	/// </summary>
	public class GridModel
	{
		private int rowCount;
		private int colCount = 1;

		public int RowCount
		{
			get { return rowCount; }
			set { rowCount = value; }
		}

		public int ColCount
		{
			get { return colCount; }
		}

		public void Clear(bool clearRowsAndColumns)
		{
			if (clearRowsAndColumns)
				rowCount = 0;
		}
	}

	/// <summary>
	/// The current cell of a grid; menus hold no editing cell.
	/// </summary>
	public class GridCurrentCell
	{
		public void Deactivate(bool discardChanges)
		{
		}
	}

	/// <summary>
	/// The list part of a grid drop-down cell.
	/// </summary>
	public class GridComboBoxListBoxPart : ListBox
	{
	}
}
