// Stand-in for the docking layout root of the host form, which this copy lacks.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// The root node: the host form, whose client area the docked windows share. Its children
	/// are the nodes docked to a side, outermost first, each with a splitter on its inner edge;
	/// the MDI client (or a DockingClientPanel) takes what is left.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public class MainFormController : DockStateControllerBase
	{
		protected Hashtable htAHTabs = new Hashtable();
		protected Hashtable htSplitters = new Hashtable();
		protected Rectangle rcClient = Rectangle.Empty;
		private bool bInLayout = false;

		public MainFormController(DockingManager mgr, Form form) : base(mgr)
		{
			hostControl = form;
			form.Layout += new LayoutEventHandler(HostForm_Layout);
			form.Shown += new EventHandler(HostForm_Shown);
			// The form's window is made first, so that the hosts' windows are made inside it.
			IntPtr handle = form.Handle;
		}

		private void HostForm_Layout(object sender, LayoutEventArgs e)
		{
			AdjustLayoutDockArea();
		}

		/// <summary>
		/// Shows again the floating windows shown before the form (as a loaded layout's are):
		/// under X a window shown before its owner stays below it.
		/// </summary>
		private void HostForm_Shown(object sender, EventArgs e)
		{
			foreach (FloatingFormController ffc in dockingManager.alFFControllers)
			{
				if (ffc.HostControl.Visible)
				{
					ffc.HostControl.Hide();
					ffc.HostControl.Show();
				}
			}
		}

		/// <summary>
		/// Takes the form's client area less the bars docked by other means as the area the
		/// docked windows share, and lays them out in it.
		/// </summary>
		public void AdjustLayoutDockArea()
		{
			Rectangle rc = hostControl.DisplayRectangle;
			foreach (Control ctrl in hostControl.Controls)
			{
				if (!ctrl.Visible && hostControl.Visible)
					continue;
				if (ctrl.Dock == DockStyle.Top)
					rc = new Rectangle(rc.X, rc.Y + ctrl.Height, rc.Width, rc.Height - ctrl.Height);
				else if (ctrl.Dock == DockStyle.Bottom)
					rc.Height -= ctrl.Height;
				else if (ctrl.Dock == DockStyle.Left)
					rc = new Rectangle(rc.X + ctrl.Width, rc.Y, rc.Width - ctrl.Width, rc.Height);
				else if (ctrl.Dock == DockStyle.Right)
					rc.Width -= ctrl.Width;
			}
			LayoutRect = rc;
			AdjustLayout();
		}

		/// <summary>
		/// Applies the manager's form settings, such as the client border.
		/// </summary>
		public void UpdateFormClientSetting()
		{
		}

		/// <summary>
		/// The auto-hide tab strip on the given side of the form, made on first use.
		/// </summary>
		public AHTabControl GetAHTabControl(DockingStyle style)
		{
			AHTabControl aht = htAHTabs[style] as AHTabControl;
			if (aht == null)
			{
				aht = new AHTabControl(dockingManager, style);
				htAHTabs[style] = aht;
				hostControl.Controls.Add(aht);
			}
			return aht;
		}

		public override void InsertChild(DockControllerBase dc, int index, DockingStyle style)
		{
			base.InsertChild(dc, index, style);
			DockSplitter split = new DockSplitter();
			htSplitters[dc] = split;
			hostControl.Controls.Add(split);
		}

		public override void RemoveChild(DockControllerBase dc)
		{
			base.RemoveChild(dc);
			DockSplitter split = htSplitters[dc] as DockSplitter;
			htSplitters.Remove(dc);
			if (split != null)
			{
				hostControl.Controls.Remove(split);
				split.Dispose();
			}
		}

		public override void InvokeDocking(DockHostController dhc)
		{
			dockingManager.DockToFormController(dhc);
		}

		/// <summary>
		/// Takes a strip of the given size off the side of the rectangle and returns it.
		/// </summary>
		internal static Rectangle Carve(ref Rectangle rc, DockingStyle style, int size)
		{
			Rectangle strip = rc;
			if (style == DockingStyle.Left || style == DockingStyle.Right)
			{
				size = Math.Min(size, rc.Width);
				strip.Width = size;
				rc.Width -= size;
				if (style == DockingStyle.Left)
					rc.X += size;
				else
					strip.X = rc.Right;
			}
			else
			{
				size = Math.Min(size, rc.Height);
				strip.Height = size;
				rc.Height -= size;
				if (style == DockingStyle.Top)
					rc.Y += size;
				else
					strip.Y = rc.Bottom;
			}
			return strip;
		}

		/// <summary>
		/// Lays out the auto-hide strips, then each side node with its splitter, then the client.
		/// </summary>
		public override void AdjustLayout()
		{
			if (bInLayout)
				return;
			bInLayout = true;
			Rectangle rc = rcLayout;
			foreach (DockingStyle style in new DockingStyle[] { DockingStyle.Left, DockingStyle.Right, DockingStyle.Top, DockingStyle.Bottom })
			{
				AHTabControl aht = htAHTabs[style] as AHTabControl;
				if (aht != null)
				{
					aht.Visible = aht.TabPages.Count > 0;
					if (aht.TabPages.Count > 0)
						aht.Bounds = Carve(ref rc, style, AHTabControl.StripSize);
				}
			}
			foreach (DockControllerBase dc in children)
			{
				DockSplitter split = (DockSplitter)htSplitters[dc];
				DockingStyle style = dc.DICurrent.dStyle;
				bool bsplit = style != DockingStyle.Fill && style != DockingStyle.Tabbed;
				split.Visible = dc.IsShown && bsplit;
				if (!dc.IsShown)
					continue;
				if (!bsplit)
				{
					dc.LayoutRect = rc;
					rc.Size = Size.Empty;
				}
				else
				{
					bool bvert = style == DockingStyle.Left || style == DockingStyle.Right;
					int size = Math.Min(DockSplitter.Extent(dc, bvert), (bvert ? rc.Width : rc.Height) - DockSplitter.Thickness);
					dc.LayoutRect = Carve(ref rc, style, Math.Max(size, 0));
					split.Bounds = Carve(ref rc, style, DockSplitter.Thickness);
					split.Link(this, dc, null, bvert, style == DockingStyle.Left || style == DockingStyle.Top ? 1 : -1);
				}
				dc.AdjustLayout();
			}
			foreach (Control ctrl in hostControl.Controls)
			{
				if (ctrl is MdiClient || (ctrl is DockingClientPanel && ((DockingClientPanel)ctrl).SizeToFit))
				{
					ctrl.Dock = DockStyle.None;
					ctrl.Bounds = rc;
				}
			}
			rcClient = rc;
			bInLayout = false;
		}

		/// <summary>
		/// The side of the rectangle nearest the screen point, and the distance to it.
		/// </summary>
		internal static DockingStyle NearestSide(Rectangle rc, Point pt, out int distance)
		{
			DockingStyle style = DockingStyle.Left;
			distance = pt.X - rc.Left;
			if (rc.Right - pt.X < distance)
			{
				style = DockingStyle.Right;
				distance = rc.Right - pt.X;
			}
			if (pt.Y - rc.Top < distance)
			{
				style = DockingStyle.Top;
				distance = pt.Y - rc.Top;
			}
			if (rc.Bottom - pt.Y < distance)
			{
				style = DockingStyle.Bottom;
				distance = rc.Bottom - pt.Y;
			}
			return style;
		}

		/// <summary>
		/// Near an edge of the client area left free by the docked windows (within 40 pixels, or
		/// a quarter of the area when it is small), the window docks to that side of the form,
		/// beside the client area, at its own size up to half the area; elsewhere it docks nowhere.
		/// </summary>
		public override void GetDockInfo(Control ctrl, Point ptscreen, DockInfo di)
		{
			Rectangle rc = hostControl.RectangleToScreen(rcClient);
			int distance;
			DockingStyle style = NearestSide(rc, ptscreen, out distance);
			di.dController = null;
			if (!rc.Contains(ptscreen) || distance >= Math.Min(40, Math.Min(rc.Width, rc.Height) / 4))
				return;
			bool bvert = style == DockingStyle.Left || style == DockingStyle.Right;
			di.dController = this;
			di.dStyle = style;
			di.DP = bvert ? DockPreference.Horizontal : DockPreference.Vertical;
			di.nPriority = -1;
			di.rcDockArea = Carve(ref rc, style, bvert ? Math.Min(ctrl.Width, rc.Width / 2) : Math.Min(ctrl.Height, rc.Height / 2));
		}

		public override void EnterAutoHideMode()
		{
		}

		public override void ExitAutoHideMode(bool bcloseonexit)
		{
		}

		public override void Dispose()
		{
			hostControl.Layout -= new LayoutEventHandler(HostForm_Layout);
			((Form)hostControl).Shown -= new EventHandler(HostForm_Shown);
			base.Dispose();
		}
	}
}
