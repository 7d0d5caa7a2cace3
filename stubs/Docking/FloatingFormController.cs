// Stand-in for the docking layout root of a floating window, which this copy lacks.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// The root node of a FloatingForm, holding the windows floated together in it.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public class FloatingFormController : DockStateControllerBase
	{
		public FloatingFormController(DockingManager mgr, FloatingForm form) : base(mgr)
		{
			hostControl = form;
			bFloating = true;
			mgr.AddFFController(this);
		}

		/// <summary>
		/// Docks the window back into this floating window by the relationships the enumerator
		/// yields; true when one of them fits.
		/// </summary>
		public bool AttemptDCRDocking(DockHostController dhc, IEnumerator iedcr)
		{
			return false;
		}

		public override void EnterAutoHideMode()
		{
		}

		public override void ExitAutoHideMode(bool bcloseonexit)
		{
		}

		public override void Dispose()
		{
			dockingManager.RemoveFFController(this);
			hostControl.Dispose();
		}
	}
}
