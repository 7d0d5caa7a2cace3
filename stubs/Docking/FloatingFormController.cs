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
		/// yields; true when one of them names this window's root, which holds another window,
		/// and the window's float records lead below it. The window takes half the room.
		/// </summary>
		public bool AttemptDCRDocking(DockHostController dhc, IEnumerator iedcr)
		{
			while (iedcr.MoveNext())
			{
				DCRelationship dcr = iedcr.Current as DCRelationship;
				if (dcr != null && dcrCurrent != null && dcr.nRelation == dcrCurrent.nRelation && ChildCount > 0 && dhc.FloatDCRList.Count > 1)
				{
					Size size = ((Form)hostControl).ClientSize;
					dhc.DINew = new DockInfo(this, DockingStyle.Fill, -1, 0, DockPreference.None, new Rectangle(0, 0, size.Width / 2, size.Height / 2));
					dhc.DockByRecords(this, dhc.FloatDCRList, true);
					return true;
				}
			}
			return false;
		}

		internal override bool IsShown
		{
			get
			{
				foreach (DockControllerBase dc in children)
				{
					if (dc.IsShown)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Gives the form's client area to the shown child, and hides the form when none is; a
		/// form holding one window takes that window's label as its caption.
		/// </summary>
		public override void AdjustLayout()
		{
			if (bInLayout)
				return;
			bInLayout = true;
			FloatingForm ff = (FloatingForm)hostControl;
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
			if (ff.Pane != null)
				ff.Text = ff.Pane.Text;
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
