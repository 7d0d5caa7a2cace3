// Stand-in for the docking layout root of the host form, which this copy lacks.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// The root node: the host form, whose client area the docked windows share.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public class MainFormController : DockStateControllerBase
	{
		protected Hashtable htAHTabs = new Hashtable();

		public MainFormController(DockingManager mgr, Form form) : base(mgr)
		{
			hostControl = form;
		}

		/// <summary>
		/// Takes the form's client area as the area the docked windows share.
		/// </summary>
		public void AdjustLayoutDockArea()
		{
			LayoutRect = hostControl.ClientRectangle;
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
			}
			return aht;
		}

		public override void EnterAutoHideMode()
		{
		}

		public override void ExitAutoHideMode(bool bcloseonexit)
		{
		}
	}
}
