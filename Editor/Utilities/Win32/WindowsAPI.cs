using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BELTATRA.Utilities.Win32
{
	/// <summary>
	/// Window messages.
	/// </summary>
	public class WindowsAPI
	{
		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern int SendMessageW(IntPtr hWnd, int msg, int wParam, int lParam);

		/// <summary>
		/// Send a message to a window and return its answer. Where there is no user32 (mono on
		/// X11) the message goes straight to the window procedure of the control that owns hWnd.
		/// </summary>
		public static int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				return SendMessageW(hWnd, msg, wParam, lParam);
			Control c = Control.FromHandle(hWnd);
			if (c == null)
				return 0;
			object[] args = new object[] { Message.Create(hWnd, msg, new IntPtr(wParam), new IntPtr(lParam)) };
			typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, args);
			return ((Message)args[0]).Result.ToInt32();
		}
	}
}
