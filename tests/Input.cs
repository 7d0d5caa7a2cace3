using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace SIDL.Tests
{
	/// <summary>
	/// Real mouse input through the X server (XTEST) and mono's record of held keys, for what
	/// WinForms offers no public way to feed.
	/// </summary>
	public class Input
	{
		[DllImport("libX11")] static extern IntPtr XOpenDisplay(IntPtr name);
		[DllImport("libX11")] static extern int XFlush(IntPtr display);
		[DllImport("libXtst.so.6")] static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, IntPtr delay);
		[DllImport("libXtst.so.6")] static extern int XTestFakeButtonEvent(IntPtr display, int button, bool press, IntPtr delay);
		[DllImport("libXtst.so.6")] static extern int XTestFakeKeyEvent(IntPtr display, int keycode, bool press, IntPtr delay);
		[DllImport("libX11")] static extern int XKeysymToKeycode(IntPtr display, IntPtr keysym);
		static IntPtr display = XOpenDisplay(IntPtr.Zero);

		/// <summary>
		/// Let the X server and the message loop catch up.
		/// </summary>
		public static void Pump()
		{
			XFlush(display);
			for (int i = 0; i < 20; i++)
			{
				Thread.Sleep(10);
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Press and release mouse button 1 (left) or 3 (right) at a client point of c.
		/// </summary>
		public static void Click(System.Windows.Forms.Control c, System.Drawing.Point p, int button)
		{
			p = c.PointToScreen(p);
			XTestFakeMotionEvent(display, -1, p.X, p.Y, IntPtr.Zero);
			Pump();
			XTestFakeButtonEvent(display, button, true, IntPtr.Zero);
			XTestFakeButtonEvent(display, button, false, IntPtr.Zero);
			Pump();
		}

		/// <summary>
		/// Press the left button at a client point of c, move to a screen point and let go there;
		/// with escape, press Esc before letting go.
		/// </summary>
		public static void Drag(System.Windows.Forms.Control c, System.Drawing.Point from, System.Drawing.Point to, bool escape)
		{
			from = c.PointToScreen(from);
			XTestFakeMotionEvent(display, -1, from.X, from.Y, IntPtr.Zero);
			XTestFakeButtonEvent(display, 1, true, IntPtr.Zero);
			Pump();
			XTestFakeMotionEvent(display, -1, (from.X + to.X) / 2, (from.Y + to.Y) / 2, IntPtr.Zero);
			XTestFakeMotionEvent(display, -1, to.X, to.Y, IntPtr.Zero);
			if (escape)
			{
				Pump();
				Key(0xff1b);
			}
			XTestFakeButtonEvent(display, 1, false, IntPtr.Zero);
			Pump();
		}

		/// <summary>
		/// Press and release an arrow key (X's arrow keysyms run Left, Up, Right, Down as the Keys do).
		/// </summary>
		public static void Press(Keys arrow)
		{
			Key(0xff51 + arrow - Keys.Left);
		}

		/// <summary>
		/// Press and release the key of an X keysym.
		/// </summary>
		static void Key(int keysym)
		{
			int keycode = XKeysymToKeycode(display, new IntPtr(keysym));
			XTestFakeKeyEvent(display, keycode, true, IntPtr.Zero);
			XTestFakeKeyEvent(display, keycode, false, IntPtr.Zero);
			Pump();
		}

		/// <summary>
		/// Holds a key down or lets it go, in mono's record of the keyboard that Control.ModifierKeys reads.
		/// </summary>
		public static void Hold(Keys key, bool down)
		{
			Type x11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
			object keyboard = x11.GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			byte[] keys = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(keyboard);
			keys[(int)key] = (byte)(down ? 0x80 : 0);
		}
	}
}
