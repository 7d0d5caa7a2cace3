// Stand-in for the control library's Win32 interop class, which this copy lacks.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Syncfusion.Runtime.InteropServices
{
	/// <summary>
	/// Win32 calls used by the controls. The window calls do their work with WinForms objects where
	/// the platform has no user32 (mono on X11).
	/// </summary>
	public class NativeMethods
	{
		public const int BS_PATTERN = 3;
		public const int PATINVERT = 0x005A0049;
		public const int SWP_NOSIZE = 0x0001;
		public const int SWP_NOMOVE = 0x0002;
		public const int SWP_NOACTIVATE = 0x0010;
		public const int SWP_SHOWWINDOW = 0x0040;
		public const int WM_ACTIVATE = 0x0006;
		public const int WM_MOUSEACTIVATE = 0x0021;
		public const int WM_LBUTTONDOWN = 0x0201;
		public const int WM_LBUTTONUP = 0x0202;
		public const int WM_RBUTTONDOWN = 0x0204;
		public const int WM_RBUTTONUP = 0x0205;

		[StructLayout(LayoutKind.Sequential)]
		public struct POINT
		{
			public int X;
			public int Y;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			public int left, top, right, bottom;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct LOGBRUSH
		{
			public int lbStyle;
			public int lbColor;
			public IntPtr lbHatch;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct APPBARDATA
		{
			public int cbSize;
			public IntPtr hWnd;
			public int uCallbackMessage;
			public int uEdge;
			public RECT rc;
			public IntPtr lParam;
		}

		public delegate bool DrawStateProc(IntPtr hdc, IntPtr lData, IntPtr wData, int cx, int cy);

		private delegate IntPtr MessageSender(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		private static bool IsWin32
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
		}

		[DllImport("user32.dll", EntryPoint = "GetDCEx")]
		private static extern IntPtr GetDCEx32(IntPtr hWnd, IntPtr hrgnClip, int flags);
		[DllImport("gdi32.dll", EntryPoint = "SelectObject")]
		private static extern IntPtr SelectObject32(IntPtr hdc, IntPtr hObject);
		[DllImport("gdi32.dll", EntryPoint = "PatBlt")]
		private static extern bool PatBlt32(IntPtr hdc, int x, int y, int width, int height, int rop);
		[DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
		private static extern bool DeleteObject32(IntPtr hObject);
		[DllImport("user32.dll", EntryPoint = "ReleaseDC")]
		private static extern int ReleaseDC32(IntPtr hWnd, IntPtr hdc);
		[DllImport("gdi32.dll", EntryPoint = "CreateBitmap")]
		private static extern IntPtr CreateBitmap32(int width, int height, int planes, int bitsPerPixel, short[] bits);
		[DllImport("gdi32.dll", EntryPoint = "CreateBrushIndirect")]
		private static extern IntPtr CreateBrushIndirect32(ref LOGBRUSH lb);
		[DllImport("user32.dll")]
		public static extern IntPtr CopyImage(IntPtr hImage, int type, int cx, int cy, int flags);
		[DllImport("user32.dll")]
		public static extern bool DrawState(IntPtr hdc, IntPtr hbr, DrawStateProc outputFunc, IntPtr lData, IntPtr wData, int x, int y, int cx, int cy, int flags);
		[DllImport("uxtheme.dll")]
		public static extern int GetThemeColor(IntPtr hTheme, int part, int state, int propId, ref ulong color);

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern IntPtr SendMessage32(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
		[DllImport("user32.dll", EntryPoint = "PostMessage")]
		private static extern bool PostMessage32(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
		[DllImport("user32.dll", EntryPoint = "GetFocus")]
		private static extern IntPtr GetFocus32();
		[DllImport("user32.dll", EntryPoint = "SetFocus")]
		private static extern IntPtr SetFocus32(IntPtr hWnd);
		[DllImport("user32.dll", EntryPoint = "IsChild")]
		private static extern bool IsChild32(IntPtr parent, IntPtr child);
		[DllImport("user32.dll", EntryPoint = "ClientToScreen")]
		private static extern bool ClientToScreen32(IntPtr hWnd, ref POINT pt);
		[DllImport("user32.dll", EntryPoint = "WindowFromPoint")]
		private static extern IntPtr WindowFromPoint32(POINT pt);
		[DllImport("user32.dll", EntryPoint = "LockWindowUpdate")]
		private static extern bool LockWindowUpdate32(IntPtr hWnd);
		[DllImport("user32.dll", EntryPoint = "MoveWindow")]
		private static extern bool MoveWindow32(IntPtr hWnd, int x, int y, int width, int height, bool repaint);
		[DllImport("user32.dll", EntryPoint = "SetWindowPos")]
		private static extern bool SetWindowPos32(IntPtr hWnd, IntPtr after, int x, int y, int cx, int cy, int flags);
		[DllImport("shell32.dll", EntryPoint = "SHAppBarMessage")]
		private static extern uint SHAppBarMessage32(int message, ref APPBARDATA data);

		/// <summary>
		/// The screen's device context; off Windows a token that PatBlt takes for the screen.
		/// </summary>
		public static IntPtr GetDCEx(IntPtr hWnd, IntPtr hrgnClip, int flags)
		{
			return IsWin32 ? GetDCEx32(hWnd, hrgnClip, flags) : new IntPtr(1);
		}

		public static IntPtr SelectObject(IntPtr hdc, IntPtr hObject)
		{
			return IsWin32 ? SelectObject32(hdc, hObject) : IntPtr.Zero;
		}

		/// <summary>
		/// Paints a rectangle with the selected brush; off Windows PATINVERT xors that part of the
		/// screen with grey (which shows on white and on grey alike), so the same call again
		/// restores it.
		/// </summary>
		public static bool PatBlt(IntPtr hdc, int x, int y, int width, int height, int rop)
		{
			if (IsWin32)
				return PatBlt32(hdc, x, y, width, height, rop);
			if (rop == PATINVERT)
				ControlPaint.FillReversibleRectangle(new System.Drawing.Rectangle(x, y, width, height), System.Drawing.Color.Gray);
			return true;
		}

		public static bool DeleteObject(IntPtr hObject)
		{
			return IsWin32 ? DeleteObject32(hObject) : true;
		}

		public static int ReleaseDC(IntPtr hWnd, IntPtr hdc)
		{
			return IsWin32 ? ReleaseDC32(hWnd, hdc) : 1;
		}

		public static IntPtr CreateBitmap(int width, int height, int planes, int bitsPerPixel, short[] bits)
		{
			return IsWin32 ? CreateBitmap32(width, height, planes, bitsPerPixel, bits) : new IntPtr(1);
		}

		public static IntPtr CreateBrushIndirect(ref LOGBRUSH lb)
		{
			return IsWin32 ? CreateBrushIndirect32(ref lb) : new IntPtr(1);
		}

		/// <summary>
		/// Sends a message; off Windows it is handed to the control's WndProc.
		/// </summary>
		public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
		{
			if (IsWin32)
				return SendMessage32(hWnd, msg, wParam, lParam);
			Control control = Control.FromHandle(hWnd);
			if (control == null)
				return IntPtr.Zero;
			object[] args = new object[] { Message.Create(hWnd, msg, wParam, lParam) };
			typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, args);
			return ((Message)args[0]).Result;
		}

		/// <summary>
		/// Posts a message; off Windows it is sent later through the control's message loop.
		/// </summary>
		public static bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
		{
			if (IsWin32)
				return PostMessage32(hWnd, msg, wParam, lParam);
			Control control = Control.FromHandle(hWnd);
			if (control == null)
				return false;
			control.BeginInvoke(new MessageSender(SendMessage), new object[] { hWnd, msg, wParam, lParam });
			return true;
		}

		public static IntPtr GetFocus()
		{
			if (IsWin32)
				return GetFocus32();
			foreach (Form form in Application.OpenForms)
			{
				Control focused = FindFocused(form);
				if (focused != null)
					return focused.Handle;
			}
			return IntPtr.Zero;
		}

		private static Control FindFocused(Control control)
		{
			if (control.Focused)
				return control;
			foreach (Control child in control.Controls)
			{
				Control focused = FindFocused(child);
				if (focused != null)
					return focused;
			}
			return null;
		}

		public static IntPtr SetFocus(IntPtr hWnd)
		{
			if (IsWin32)
				return SetFocus32(hWnd);
			IntPtr previous = GetFocus();
			Control control = Control.FromHandle(hWnd);
			if (control != null)
				control.Focus();
			return previous;
		}

		public static bool IsChild(IntPtr parent, IntPtr child)
		{
			if (IsWin32)
				return IsChild32(parent, child);
			Control control = Control.FromHandle(child);
			for (control = control == null ? null : control.Parent; control != null; control = control.Parent)
			{
				if (control.Handle == parent)
					return true;
			}
			return false;
		}

		public static bool ClientToScreen(IntPtr hWnd, ref POINT pt)
		{
			if (IsWin32)
				return ClientToScreen32(hWnd, ref pt);
			Control control = Control.FromHandle(hWnd);
			if (control == null)
				return false;
			System.Drawing.Point p = control.PointToScreen(new System.Drawing.Point(pt.X, pt.Y));
			pt.X = p.X;
			pt.Y = p.Y;
			return true;
		}

		/// <summary>
		/// The innermost control at the screen point; off Windows it is looked for in the last
		/// opened shown top-level form holding the point (owned forms open after their owner and
		/// stay above it).
		/// </summary>
		public static IntPtr WindowFromPoint(int x, int y)
		{
			POINT pt = new POINT();
			pt.X = x;
			pt.Y = y;
			if (IsWin32)
				return WindowFromPoint32(pt);
			for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
			{
				Form form = Application.OpenForms[i];
				if (form.Visible && !form.IsMdiChild && form.Bounds.Contains(x, y))
				{
					Control control = form;
					Control child = form.GetChildAtPoint(form.PointToClient(new System.Drawing.Point(x, y)));
					while (child != null)
					{
						control = child;
						child = control.GetChildAtPoint(control.PointToClient(new System.Drawing.Point(x, y)));
					}
					return control.Handle;
				}
			}
			return IntPtr.Zero;
		}

		public static bool LockWindowUpdate(IntPtr hWnd)
		{
			if (IsWin32)
				return LockWindowUpdate32(hWnd);
			return true;
		}

		public static bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint)
		{
			if (IsWin32)
				return MoveWindow32(hWnd, x, y, width, height, repaint);
			Control control = Control.FromHandle(hWnd);
			if (control != null)
				control.Bounds = new System.Drawing.Rectangle(x, y, width, height);
			return control != null;
		}

		public static bool SetWindowPos(IntPtr hWnd, IntPtr after, int x, int y, int cx, int cy, int flags)
		{
			if (IsWin32)
				return SetWindowPos32(hWnd, after, x, y, cx, cy, flags);
			Control control = Control.FromHandle(hWnd);
			if (control == null)
				return false;
			if (after == new IntPtr(-1) && control is Form)
				((Form)control).TopMost = true;
			if ((flags & SWP_NOMOVE) == 0)
				control.Location = new System.Drawing.Point(x, y);
			if ((flags & SWP_NOSIZE) == 0)
				control.Size = new System.Drawing.Size(cx, cy);
			if ((flags & SWP_SHOWWINDOW) != 0)
				control.Visible = true;
			return true;
		}

		/// <summary>
		/// Asks the shell about the taskbar; answers 0 (no taskbar) off Windows.
		/// </summary>
		public static uint SHAppBarMessage(int message, ref APPBARDATA data)
		{
			if (IsWin32)
				return SHAppBarMessage32(message, ref data);
			return 0;
		}

		public static int LOWORD(int n)
		{
			return (short)(n & 0xffff);
		}

		public static int HIWORD(int n)
		{
			return (short)((n >> 16) & 0xffff);
		}

		public static int MAKELPARAM(int low, int high)
		{
			return (high << 16) | (low & 0xffff);
		}

		/// <summary>
		/// Turns a COLORREF (0x00BBGGRR) into 0x00RRGGBB.
		/// </summary>
		public static int COLORREFToRGB(int colorRef)
		{
			return ((colorRef & 0xff) << 16) | (colorRef & 0xff00) | ((colorRef >> 16) & 0xff);
		}

		public static int GetRValue(int rgb)
		{
			return (rgb >> 16) & 0xff;
		}

		public static int GetGValue(int rgb)
		{
			return (rgb >> 8) & 0xff;
		}

		public static int GetBValue(int rgb)
		{
			return rgb & 0xff;
		}
	}

	/// <summary>
	/// Window message numbers of the WinForms interop layer.
	/// </summary>
	public class DotNetInteropend
	{
		public const int WM_VSCROLL = 0x0115;
	}
}

namespace Syncfusion.Windows.Forms
{
	/// <summary>
	/// Win32 constants for images and DrawState.
	/// </summary>
	public class NativeConstants
	{
		public const int IMAGE_ICON = 1;
		public const int DST_ICON = 0x0003;
		public const int DSS_DISABLED = 0x0020;
	}

	/// <summary>
	/// Window message numbers.
	/// </summary>
	public class WinMessages
	{
		public const int WM_MOUSEACTIVATE = 0x0021;
		public const int WM_THEMECHANGED = 0x031A;
	}

	/// <summary>
	/// Win32 message numbers and results.
	/// </summary>
	public class Win32
	{
		public const int WM_MOUSEACTIVATE = 0x0021;
		public const int MA_NOACTIVE = 3;
	}
}
