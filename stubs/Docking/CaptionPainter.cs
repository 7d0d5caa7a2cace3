// Stand-in for the painter of docking captions, which this copy lacks.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Draws the captions of docked and floating windows.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public class CaptionPainter
	{
		private static Font floatCaptionFont = SystemInformation.MenuFont;

		/// <summary>
		/// The font of floating window captions.
		/// </summary>
		public static Font FloatCaptionFont
		{
			get { return floatCaptionFont; }
		}

		/// <summary>
		/// Takes the caption fonts again from the system settings.
		/// </summary>
		public static void InitializeFloatCaptionFonts()
		{
			floatCaptionFont = SystemInformation.MenuFont;
		}
	}
}
