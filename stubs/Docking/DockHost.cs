// Stand-in for the captioned panel that hosts one docked control, which this copy lacks.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// The panel around a docked control, with a caption bar at its top.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	[ToolboxItem(false)]
	public class DockHost : ContainerControl, IDraggable
	{
		protected DockHostController dhcInternal;
		protected DockInfo diDrag = DockInfo.NullInfo;
		protected Rectangle rcDrag = Rectangle.Empty;
		protected DockTitleBar titleBar;

		public DockHost(DockingManager mgr, Control ctrl)
		{
			titleBar = new DockTitleBar(this);
			dhcInternal = new DockHostController(mgr, this);
			Controls.Add(ctrl);
		}

		/// <summary>
		/// The caption bar drawn at the top of the host.
		/// </summary>
		public DockTitleBar TitleBar
		{
			get { return titleBar; }
		}

		public DockControllerBase InternalController
		{
			get { return dhcInternal; }
		}

		public DockInfo DragDockInfo
		{
			get { return diDrag; }
			set { diDrag = value; }
		}

		public Rectangle DragRectangle
		{
			get { return rcDrag; }
			set { rcDrag = value; }
		}

		public bool IsSuitableDockTarget(DockControllerBase dc)
		{
			return dc != dhcInternal;
		}

		public bool InitiateDrag(MouseAction action, Point pt)
		{
			return false;
		}

		public DragAxis AllowedDragAxis(Point ptdrag)
		{
			return DragAxis.XY;
		}

		public bool DrawHollow()
		{
			return true;
		}

		public void AbortDrag()
		{
		}

		/// <summary>
		/// Hooks (or unhooks) the focus events of the control and its children, so the host
		/// knows when its window becomes active.
		/// </summary>
		public void RecSubscribeChildControlEvents(Control ctrl, bool bsubscribe)
		{
		}
	}

	/// <summary>
	/// The caption bar of a DockHost.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public class DockTitleBar
	{
		public const int CaptionHeight = 18;
		private DockHost host;

		public DockTitleBar(DockHost host)
		{
			this.host = host;
		}

		/// <summary>
		/// The caption's area in the host's client coordinates.
		/// </summary>
		public Rectangle CaptionRect
		{
			get { return new Rectangle(0, 0, host.ClientSize.Width, CaptionHeight); }
		}
	}
}
