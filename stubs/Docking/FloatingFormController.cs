// Stand-in for the docking layout root of a floating window, which this copy lacks.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// The root node of a FloatingForm, holding the windows floated together in it; the form
	/// is shown while one of them is.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public class FloatingFormController : DockStateControllerBase
	{
		private bool bInLayout = false;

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

		/// <summary>
		/// Gives the form's client area to the shown child, and hides the form when none is.
		/// </summary>
		public override void AdjustLayout()
		{
			if (bInLayout)
				return;
			bInLayout = true;
			Form ff = (Form)hostControl;
			bool bshown = false;
			foreach (DockControllerBase dc in children)
			{
				if (dc.IsShown)
				{
					dc.LayoutRect = ff.ClientRectangle;
					dc.AdjustLayout();
					bshown = true;
				}
			}
			Form host = dockingManager.HostForm;
			if (!bshown)
				ff.Hide();
			else if (!ff.Visible && host != null && host.Visible)
				ff.Show();
			bInLayout = false;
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
