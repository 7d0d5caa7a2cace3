// Stand-in for the control library's docking command-bar framework, which this copy lacks; menus use only the top-docked bars of CommandBarManager.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// A floating or docked command bar with its stored layout values.
	/// </summary>
	public class CommandBar : Control
	{
		internal int nMaxLength;
		internal int nMinLength;
		internal CommandBarDockState dockState;
		internal int nRowOffsetDir;
		internal int nRowOffsetInDir;
		internal int nRCIndex;
		private Rectangle floatBounds;

		public Rectangle FloatBounds
		{
			get { return floatBounds; }
			set { floatBounds = value; }
		}
	}

	/// <summary>
	/// The dock area at one edge of a form that holds command bars.
	/// </summary>
	public class CommandDockBar : Control
	{
	}

	/// <summary>
	/// Keeps the command bars of a form.
	/// </summary>
	public class CommandBarController
	{
		public class CommandBarsCollection : ArrayList
		{
		}
	}

	public class CommandBarStateChangingEventArgs : EventArgs
	{
	}

	public class CommandBarWrappingEventArgs : EventArgs
	{
	}
}

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	/// <summary>
	/// Bits of a bar style as the command bars read them.
	/// </summary>
	public enum CommandBarStyle
	{
		BarItem_MainMenu = 2
	}

	/// <summary>
	/// Data for painting the background of a dock bar.
	/// </summary>
	public class DockBarPaintEventArgs : EventArgs
	{
	}

	/// <summary>
	/// The host control of a command bar.
	/// </summary>
	public class CommandBarExt : Control
	{
	}

	/// <summary>
	/// A toolbar control.
	/// </summary>
	public class XPToolBar : BarControlInternal
	{
	}
}
