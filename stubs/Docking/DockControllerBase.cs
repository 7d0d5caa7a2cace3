// Stand-in for the docking layout tree's base node, which this copy lacks.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// One node of the docking layout tree: it owns a host control and a list of child nodes.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public abstract class DockControllerBase : IDisposable
	{
		protected DockingManager dockingManager;
		protected Control hostControl;
		protected DockControllerBase parentController;
		protected ArrayList children = new ArrayList();
		protected DockInfo diCurrent = DockInfo.NullInfo;
		protected DCRelationship dcrCurrent;
		protected Rectangle rcLayout = Rectangle.Empty;
		protected bool bFloating = false;

		/// <summary>
		/// Raised when the node's place in the tree changes.
		/// </summary>
		public event ControllerChangedEH ControllerChanged;

		protected DockControllerBase(DockingManager mgr)
		{
			dockingManager = mgr;
		}

		public DockingManager DockingManager
		{
			get { return dockingManager; }
		}

		public Control HostControl
		{
			get { return hostControl; }
		}

		public virtual DockControllerBase ParentController
		{
			get { return parentController; }
			set { parentController = value; }
		}

		/// <summary>
		/// The root of the tree this node belongs to.
		/// </summary>
		public DockControllerBase ToplevelController
		{
			get
			{
				DockControllerBase dc = this;
				while (dc.ParentController != null)
					dc = dc.ParentController;
				return dc;
			}
		}

		public virtual DockInfo DICurrent
		{
			get { return diCurrent; }
			set { diCurrent = value; }
		}

		public DCRelationship DCRCurrent
		{
			get { return dcrCurrent; }
		}

		public virtual Rectangle LayoutRect
		{
			get { return rcLayout; }
			set { rcLayout = value; }
		}

		/// <summary>
		/// A node is floating when its parent is; a node out of the tree keeps the value last set.
		/// </summary>
		public virtual bool Floating
		{
			get { return parentController != null ? parentController.Floating : bFloating; }
			set { bFloating = value; }
		}

		/// <summary>
		/// Whether the node takes room in its parent's layout.
		/// </summary>
		internal virtual bool IsShown
		{
			get { return true; }
		}

		/// <summary>
		/// True for the node of the host form.
		/// </summary>
		public bool MainFormController
		{
			get { return this is Syncfusion.Windows.Forms.Tools.MainFormController; }
		}

		public int ChildCount
		{
			get { return children.Count; }
		}

		public DockControllerBase GetChildAt(int index)
		{
			if (index < 0 || index >= children.Count)
				return null;
			return (DockControllerBase)children[index];
		}

		public int GetChildHostIndex(DockControllerBase dc)
		{
			return children.IndexOf(dc);
		}

		public virtual void AddChild(DockControllerBase dc, DockingStyle style)
		{
			InsertChild(dc, children.Count, style);
		}

		public virtual void InsertChild(DockControllerBase dc, int index, DockingStyle style)
		{
			if (index < 0 || index > children.Count)
				index = children.Count;
			children.Insert(index, dc);
			dc.ParentController = this;
			dc.DICurrent = new DockInfo(this, style, dc.DICurrent.nPriority, index, dc.DICurrent.DP, dc.DICurrent.rcDockArea);
			UpdateChildIndices();
		}

		public virtual void RemoveChild(DockControllerBase dc)
		{
			children.Remove(dc);
			if (dc.ParentController == this)
				dc.ParentController = null;
			UpdateChildIndices();
		}

		public virtual void ReplaceChild(DockControllerBase dcold, DockControllerBase dcnew)
		{
			int index = children.IndexOf(dcold);
			if (index < 0)
				return;
			children[index] = dcnew;
			dcnew.ParentController = this;
			dcnew.DICurrent = new DockInfo(dcold.DICurrent);
			dcnew.LayoutRect = dcold.LayoutRect;
		}

		/// <summary>
		/// Keeps each child's dock index equal to its place in the list.
		/// </summary>
		protected void UpdateChildIndices()
		{
			for (int i = 0; i < children.Count; i++)
				((DockControllerBase)children[i]).DICurrent.nDockIndex = i;
		}

		/// <summary>
		/// Places the children inside this node's layout rectangle.
		/// </summary>
		public virtual void AdjustLayout()
		{
		}

		public void AddToDCR(DCRelationship dcr)
		{
			dcrCurrent = dcr;
		}

		public void FireControllerChanged(DockInfo di, DCRelationship dcr)
		{
			if (ControllerChanged != null)
				ControllerChanged(this, new ControllerChangedEventArgs(di, dcr));
		}

		/// <summary>
		/// Whether the screen point lies over this node's host.
		/// </summary>
		public virtual bool IsTargetController(Point ptscreen)
		{
			return hostControl != null && hostControl.Visible && hostControl.RectangleToScreen(hostControl.ClientRectangle).Contains(ptscreen);
		}

		public virtual bool IsTargetController(ContainerControl ctrl)
		{
			return hostControl == ctrl;
		}

		/// <summary>
		/// Fills di with where a control dropped at the screen point would dock on this node; a
		/// null controller means it docks nowhere here.
		/// </summary>
		public virtual void GetDockInfo(Control ctrl, Point ptscreen, DockInfo di)
		{
			di.dController = null;
		}

		/// <summary>
		/// Asks DockAllow whether the dragged host (or the floating window of one) may dock as its
		/// DragDockInfo says; the target control is the window docked to, or null for the host form.
		/// </summary>
		public virtual bool ProceedWithDock(Control ctrl, DockingStyle style)
		{
			DockHost dh = ctrl is FloatingForm ? ((FloatingForm)ctrl).Pane : ctrl as DockHost;
			if (dh == null || ((IDraggable)ctrl).DragDockInfo.dController == null)
				return true;
			DockHostController target = ((IDraggable)ctrl).DragDockInfo.dController as DockHostController;
			DockAllowEventArgs arg = new DockAllowEventArgs(dh.Controls[0], target == null ? null : target.ClientControl, style);
			dockingManager.FireDockAllowEvent(arg);
			dh.bRefused = arg.Cancel;
			return !arg.Cancel;
		}

		/// <summary>
		/// Docks the host controller as its DINew asks.
		/// </summary>
		public virtual void InvokeDocking(DockHostController dhc)
		{
		}

		public virtual void Dispose()
		{
			if (dockingManager != null)
				dockingManager.RemoveController(this);
		}
	}
}
