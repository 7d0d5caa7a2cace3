// Stand-in for the docking layout node that splits its area between children, which this copy lacks.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// A node that lays its children side by side (Horizontal) or one above another (Vertical),
	/// with splitters between them.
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

		public override bool IsTargetController(Point ptscreen)
		{
			return false;
		}

		public override void EnterAutoHideMode()
		{
		}

		public override void ExitAutoHideMode(bool bcloseonexit)
		{
		}
	}
}
