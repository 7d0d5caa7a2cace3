// Stand-in for the docking layout node that splits its area between children, which this copy lacks.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// A node that lays its children side by side (Horizontal) or one above another (Vertical),
	/// with a splitter node between each two children.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public class SizingController : DockStateControllerBase
	{
		protected DockPreference dpLayout;
		protected DockControllerBase dcPriority = null;

		public SizingController(DockingManager mgr, Control host, DockPreference dp) : base(mgr)
		{
			hostControl = host;
			dpLayout = dp;
			dcrCurrent = new DCRelationship(0, true, dp, 0);
			mgr.AddController(this);
		}

		/// <summary>
		/// The child that keeps its size when the others are resized.
		/// </summary>
		public DockControllerBase PriorityController
		{
			get { return dcPriority; }
			set { dcPriority = value; }
		}

		/// <summary>
		/// Horizontal (side by side) or Vertical (one above another).
		/// </summary>
		internal DockPreference Layout
		{
			get { return dpLayout; }
		}

		internal override bool IsShown
		{
			get
			{
				foreach (DockControllerBase dc in children)
				{
					if (!(dc is SplitterController) && dc.IsShown)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Inserts the child at a child position, with a splitter between it and its neighbour.
		/// </summary>
		public override void InsertChild(DockControllerBase dc, int index, DockingStyle style)
		{
			dockingManager.AddController(this);
			if (index < 0 || index > children.Count)
				index = children.Count;
			if (index < children.Count && children[index] is SplitterController)
				index++;
			if (children.Count > 0)
			{
				children.Insert(index, new SplitterController(dockingManager, hostControl));
				if (index == children.Count - 1)
					index++;
			}
			base.InsertChild(dc, index, style);
		}

		/// <summary>
		/// Removes the child with the splitter beside it; an emptied node leaves the manager.
		/// </summary>
		public override void RemoveChild(DockControllerBase dc)
		{
			int index = children.IndexOf(dc);
			if (index < 0)
				return;
			base.RemoveChild(dc);
			int split = index > 0 ? index - 1 : index;
			if (split < children.Count && children[split] is SplitterController)
			{
				((DockControllerBase)children[split]).Dispose();
				children.RemoveAt(split);
				UpdateChildIndices();
			}
			if (children.Count == 0)
				dockingManager.RemoveController(this);
		}

		/// <summary>
		/// Whether the screen point lies in the node's area, so its children are looked at.
		/// </summary>
		public override bool IsTargetController(Point ptscreen)
		{
			return hostControl.RectangleToScreen(rcLayout).Contains(ptscreen);
		}

		public override void InvokeDocking(DockHostController dhc)
		{
			dockingManager.DockToSizingController(dhc);
		}

		/// <summary>
		/// Shares the layout rectangle between the shown children in proportion to their sizes;
		/// the priority child keeps its own size.
		/// </summary>
		public override void AdjustLayout()
		{
			bool bhorz = dpLayout == DockPreference.Horizontal;
			ArrayList shown = new ArrayList();
			foreach (DockControllerBase dc in children)
			{
				if (dc is SplitterController)
					dc.HostControl.Visible = false;
				else if (dc.IsShown)
					shown.Add(dc);
			}
			if (shown.Count == 0)
				return;

			int pos = bhorz ? rcLayout.X : rcLayout.Y;
			int end = pos + (bhorz ? rcLayout.Width : rcLayout.Height);
			int total = Math.Max(end - pos - (shown.Count - 1) * DockSplitter.Thickness, 0);
			int nfixed = 0, sum = 0;
			foreach (DockControllerBase dc in shown)
			{
				if (dc == dcPriority)
					nfixed = Math.Min(DockSplitter.Extent(dc, bhorz), total);
				else
					sum += Math.Max(DockSplitter.Extent(dc, bhorz), 1);
			}

			DockControllerBase prev = null;
			DockControllerBase split = null;
			foreach (DockControllerBase dc in children)
			{
				if (dc is SplitterController)
				{
					if (prev != null)
						split = dc;
					continue;
				}
				if (!shown.Contains(dc))
					continue;
				if (prev != null && split != null)
				{
					split.HostControl.Bounds = bhorz ? new Rectangle(pos, rcLayout.Y, DockSplitter.Thickness, rcLayout.Height) : new Rectangle(rcLayout.X, pos, rcLayout.Width, DockSplitter.Thickness);
					((DockSplitter)split.HostControl).Link(this, prev, dc, bhorz, 1);
					split.HostControl.Visible = true;
					pos += DockSplitter.Thickness;
				}
				int size = dc == dcPriority ? nfixed : Math.Max(DockSplitter.Extent(dc, bhorz), 1) * (total - nfixed) / sum;
				if (dc == shown[shown.Count - 1])
					size = Math.Max(end - pos, 0);
				dc.LayoutRect = bhorz ? new Rectangle(pos, rcLayout.Y, size, rcLayout.Height) : new Rectangle(rcLayout.X, pos, rcLayout.Width, size);
				dc.AdjustLayout();
				pos += size;
				prev = dc;
				split = null;
			}
		}

		public override void EnterAutoHideMode()
		{
		}

		public override void ExitAutoHideMode(bool bcloseonexit)
		{
		}
	}

	/// <summary>
	/// The node of a splitter between two children of a SizingController.
	/// </summary>
	internal class SplitterController : DockControllerBase
	{
		internal SplitterController(DockingManager mgr, Control parent) : base(mgr)
		{
			hostControl = new DockSplitter();
			hostControl.Visible = false;
			parent.Controls.Add(hostControl);
		}

		internal override bool IsShown
		{
			get { return false; }
		}

		public override bool IsTargetController(Point ptscreen)
		{
			return false;
		}

		public override void Dispose()
		{
			hostControl.Parent.Controls.Remove(hostControl);
			hostControl.Dispose();
		}
	}

	/// <summary>
	/// The bar between two docked areas; dragging it moves size from one to the other.
	/// </summary>
	internal class DockSplitter : Control
	{
		internal const int Thickness = 4;
		private const int MinExtent = 20;
		private DockControllerBase dcOwner, dcBefore, dcAfter;
		private bool bVertical, bDragging;
		private int nSign = 1;
		private Point ptLast;

		/// <summary>
		/// Sets what the bar resizes: dcBefore grows by the move times sign, dcAfter (if any)
		/// shrinks by as much; then dcOwner lays out again.
		/// </summary>
		internal void Link(DockControllerBase owner, DockControllerBase before, DockControllerBase after, bool bvertical, int sign)
		{
			dcOwner = owner;
			dcBefore = before;
			dcAfter = after;
			bVertical = bvertical;
			nSign = sign;
			Cursor = bvertical ? Cursors.VSplit : Cursors.HSplit;
		}

		/// <summary>
		/// The node's size across the bar.
		/// </summary>
		internal static int Extent(DockControllerBase dc, bool bvertical)
		{
			return bvertical ? dc.LayoutRect.Width : dc.LayoutRect.Height;
		}

		private static void SetExtent(DockControllerBase dc, bool bvertical, int size)
		{
			Rectangle rc = dc.LayoutRect;
			dc.LayoutRect = bvertical ? new Rectangle(rc.X, rc.Y, size, rc.Height) : new Rectangle(rc.X, rc.Y, rc.Width, size);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			bDragging = e.Button == MouseButtons.Left && dcOwner != null;
			ptLast = Control.MousePosition;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (bDragging)
				MoveBy(Control.MousePosition);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			bDragging = false;
		}

		/// <summary>
		/// Moves the bar to follow the mouse at the screen point.
		/// </summary>
		internal void MoveBy(Point ptscreen)
		{
			int delta = (bVertical ? ptscreen.X - ptLast.X : ptscreen.Y - ptLast.Y) * nSign;
			int before = Extent(dcBefore, bVertical) + delta;
			int after = dcAfter == null ? MinExtent : Extent(dcAfter, bVertical) - delta;
			if (delta == 0 || before < MinExtent || after < MinExtent)
				return;
			SetExtent(dcBefore, bVertical, before);
			if (dcAfter != null)
				SetExtent(dcAfter, bVertical, after);
			ptLast = ptscreen;
			dcOwner.AdjustLayout();
		}
	}
}
