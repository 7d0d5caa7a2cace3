// Stand-in for the control library's set of four border colors, which this copy lacks.
using System;
using System.ComponentModel;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// The colors of the left, top, right and bottom border lines.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class BorderColors
	{
		private Color left;
		private Color top;
		private Color right;
		private Color bottom;

		public BorderColors(Color left, Color top, Color right, Color bottom)
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}

		/// <summary>
		/// Dark left and top lines and light right and bottom ones, a sunken look.
		/// </summary>
		public static BorderColors Default
		{
			get { return new BorderColors(SystemColors.ControlDarkDark, SystemColors.ControlDarkDark, SystemColors.Control, SystemColors.Control); }
		}

		public Color Left
		{
			get { return left; }
		}

		public Color Top
		{
			get { return top; }
		}

		public Color Right
		{
			get { return right; }
		}

		public Color Bottom
		{
			get { return bottom; }
		}
	}
}
