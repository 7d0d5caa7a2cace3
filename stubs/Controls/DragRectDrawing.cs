// Stand-in for the control library's drag-outline drawing, which this copy lacks.
using System;
using System.Drawing;
using Syncfusion.Runtime.InteropServices;

namespace Syncfusion.Drawing
{
	/// <summary>
	/// Inverts a rectangle of the screen with a halftone pattern, so drawing it twice erases it.
	/// </summary>
	public class DragRectDrawing
	{
		public static void DrawDragFBRectangle(Rectangle rcdrag)
		{
			IntPtr scrcDC = NativeMethods.GetDCEx(IntPtr.Zero, IntPtr.Zero, 0x0402);
			short[] bits = new short[8];
			for (int i = 0; i < 8; i++)
				bits[i] = (short)(0x5555 << (i & 1));
			IntPtr hbmBrush = NativeMethods.CreateBitmap(8, 8, 1, 1, bits);
			NativeMethods.LOGBRUSH lb = new NativeMethods.LOGBRUSH();
			lb.lbStyle = NativeMethods.BS_PATTERN;
			lb.lbColor = ColorTranslator.ToWin32(Color.Black);
			lb.lbHatch = hbmBrush;
			IntPtr hbrHatched = NativeMethods.CreateBrushIndirect(ref lb);
			NativeMethods.DeleteObject(hbmBrush);
			IntPtr hbrOld = NativeMethods.SelectObject(scrcDC, hbrHatched);
			NativeMethods.PatBlt(scrcDC, rcdrag.X, rcdrag.Y, rcdrag.Width, rcdrag.Height, NativeMethods.PATINVERT);
			NativeMethods.SelectObject(scrcDC, hbrOld);
			NativeMethods.DeleteObject(hbrHatched);
			NativeMethods.ReleaseDC(IntPtr.Zero, scrcDC);
		}
	}
}
