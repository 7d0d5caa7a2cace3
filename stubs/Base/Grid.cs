// Stand-in for the control library's grid types used by menu customization, which this copy lacks.
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
	/// <summary>
	/// A range of grid cells given by its top row and left column.
	/// </summary>
	public class GridRangeInfo
	{
		public static readonly GridRangeInfo Empty = new GridRangeInfo(-1, -1, -1);

		private int top;
		private int left;
		private int bottom;

		private GridRangeInfo(int top, int left, int bottom)
		{
			this.top = top;
			this.left = left;
			this.bottom = bottom;
		}

		public static GridRangeInfo Rows(int top, int bottom)
		{
			return new GridRangeInfo(top, 0, bottom);
		}

		public static GridRangeInfo Row(int row)
		{
			return new GridRangeInfo(row, 0, row);
		}

		public static GridRangeInfo Cell(int row, int col)
		{
			return new GridRangeInfo(row, col, row);
		}

		public int Top
		{
			get { return top; }
		}

		public int Left
		{
			get { return left; }
		}

		public int Bottom
		{
			get { return bottom; }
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
			set { colCount = value; }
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
