// Stand-in for the control library's visual-style helpers, which this copy lacks.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
	/// <summary>
	/// A control that can draw itself with the visual-style theme.
	/// </summary>
	public interface IThemedControl
	{
		bool ThemesEnabled { get; set; }
		event EventHandler ThemeChanged;
	}

	/// <summary>
	/// Tells whether visual-style themes can be used; always false off Windows.
	/// </summary>
	public class XPThemes
	{
		/// <summary>
		/// Theme states of a toolbar button.
		/// </summary>
		public enum ThemeState
		{
			Normal = 1,
			Hot = 2,
			Pressed = 3,
			Disabled = 4,
			Selected = 5,
			SelectedSelHot = 6
		}

		[DllImport("uxtheme.dll")]
		private static extern bool IsAppThemed();

		/// <summary>
		/// Whether the system can draw themes (Windows XP and later).
		/// </summary>
		public static bool IsThemedOS
		{
			get
			{
				return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(5, 1);
			}
		}

		/// <summary>
		/// Whether a theme is in use for this application.
		/// </summary>
		public static bool IsThemeActive
		{
			get
			{
				return IsThemedOS && IsAppThemed();
			}
		}
	}

	/// <summary>
	/// Draws parts of a control through the theme classes named at construction.
	/// </summary>
	public class ThemedControlDrawing
	{
		[DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
		private static extern IntPtr OpenThemeData(IntPtr hwnd, string classList);
		[DllImport("uxtheme.dll")]
		private static extern int CloseThemeData(IntPtr hTheme);
		[DllImport("uxtheme.dll")]
		private static extern int DrawThemeBackground(IntPtr hTheme, IntPtr hdc, int part, int state, ref RECT rect, IntPtr clip);
		[DllImport("uxtheme.dll")]
		private static extern int GetThemePartSize(IntPtr hTheme, IntPtr hdc, int part, int state, IntPtr rect, THEMESIZE size, out SIZE psz);
		[DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
		private static extern int GetThemeTextExtent(IntPtr hTheme, IntPtr hdc, int part, int state, string text, int count, uint flags, ref RECT bounds, out RECT extent);
		[DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
		private static extern int DrawThemeText(IntPtr hTheme, IntPtr hdc, int part, int state, string text, int count, uint flags, uint flags2, ref RECT rect);

		[StructLayout(LayoutKind.Sequential)]
		private struct RECT
		{
			public int Left, Top, Right, Bottom;
			public RECT(Rectangle r)
			{
				Left = r.Left; Top = r.Top; Right = r.Right; Bottom = r.Bottom;
			}
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct SIZE
		{
			public int cx, cy;
		}

		private Control control;
		private string classList;
		private IntPtr hTheme = IntPtr.Zero;

		public ThemedControlDrawing(Control control, string classList)
		{
			this.control = control;
			this.classList = classList;
		}

		public Control Control
		{
			get { return control; }
		}

		/// <summary>
		/// The theme data, opened on first use; zero off Windows.
		/// </summary>
		public IntPtr HTheme
		{
			get
			{
				if (hTheme == IntPtr.Zero && XPThemes.IsThemedOS)
					hTheme = OpenThemeData(control.Handle, classList);
				return hTheme;
			}
		}

		/// <summary>
		/// Drops the theme data, to be opened again on next use, as after a theme change.
		/// </summary>
		public void RefreshThemeHandle()
		{
			if (hTheme != IntPtr.Zero)
				CloseThemeData(hTheme);
			hTheme = IntPtr.Zero;
		}

		protected void DrawThemeBackground(Graphics g, int part, int state, Rectangle rect)
		{
			if (HTheme == IntPtr.Zero)
				return;
			RECT r = new RECT(rect);
			IntPtr hdc = g.GetHdc();
			DrawThemeBackground(hTheme, hdc, part, state, ref r, IntPtr.Zero);
			g.ReleaseHdc(hdc);
		}

		protected Size GetPartSize(Graphics g, int part, int state, THEMESIZE themeSize)
		{
			if (HTheme == IntPtr.Zero)
				return Size.Empty;
			SIZE size;
			IntPtr hdc = g.GetHdc();
			GetThemePartSize(hTheme, hdc, part, state, IntPtr.Zero, themeSize, out size);
			g.ReleaseHdc(hdc);
			return new Size(size.cx, size.cy);
		}

		protected Rectangle GetTextExtent(Graphics g, int part, int state, string text, Rectangle bounds, uint flags)
		{
			if (HTheme == IntPtr.Zero)
				return Rectangle.Ceiling(new RectangleF(bounds.Location, g.MeasureString(text, control.Font, bounds.Width)));
			RECT r = new RECT(bounds);
			RECT extent;
			IntPtr hdc = g.GetHdc();
			GetThemeTextExtent(hTheme, hdc, part, state, text, text.Length, flags, ref r, out extent);
			g.ReleaseHdc(hdc);
			return Rectangle.FromLTRB(extent.Left, extent.Top, extent.Right, extent.Bottom);
		}

		protected void DrawThemeText(Graphics g, int part, int state, string text, Rectangle rect, uint flags, uint flags2)
		{
			if (HTheme == IntPtr.Zero)
				return;
			RECT r = new RECT(rect);
			IntPtr hdc = g.GetHdc();
			DrawThemeText(hTheme, hdc, part, state, text, text.Length, flags, flags2, ref r);
			g.ReleaseHdc(hdc);
		}
	}

	/// <summary>
	/// Part and state numbers and flags of the visual-style API.
	/// </summary>
	public enum THEMEPARTS
	{
		ITEMSBG = 5,
		COLLAPSEBUT = 6,
		EXPANDBUT = 7,
		HEADER = 8
	}

	public enum STATE
	{
		NORMAL = 1,
		HOT = 2,
		PRESSED = 3
	}

	public enum THEMESIZE
	{
		TS_MIN = 0,
		TS_TRUE = 1,
		TS_DRAW = 2
	}

	[Flags]
	public enum TEXTFORMAT : uint
	{
		DT_WORDBREAK = 0x00000010,
		DT_CALCRECT = 0x00000400
	}

	public enum THEMEINTPROPERTY
	{
		TMT_TEXTCOLOR = 3803
	}

	public enum TAB_PART
	{
		Tabitem = 1,
		Tabpane = 9
	}
}
