// Stand-in for the holders that carry a docking layout through serialization, which this copy lacks.
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// The saved layout of a DockingManager: one DHCSerializationWrapper per docked control,
	/// keyed by the control's name.
	/// </summary>
	[Serializable]
	[Syncfusion.Documentation.DocumentationExclude]
	public class DockingMgrSerializationWrapper
	{
		public Hashtable htDHC = new Hashtable();

		private DockingMgrSerializationWrapper()
		{
		}

		public DockingMgrSerializationWrapper(DockingManager mgr)
		{
			foreach (DockControllerBase dcb in mgr.alControllers)
			{
				DockHostController dhc = dcb as DockHostController;
				if (dhc != null)
					htDHC[GetKey(dhc)] = new DHCSerializationWrapper(dhc);
			}
		}

		/// <summary>
		/// The saved state of the control the controller hosts, or null.
		/// </summary>
		public DHCSerializationWrapper GetDHCSerializationWrapper(DockHostController dhc)
		{
			return htDHC[GetKey(dhc)] as DHCSerializationWrapper;
		}

		private static string GetKey(DockHostController dhc)
		{
			Control ctrl = dhc.ctrlReference;
			if (ctrl == null && dhc.HostControl.Controls.Count > 0)
				ctrl = dhc.HostControl.Controls[0];
			return ctrl == null ? string.Empty : ctrl.Name;
		}

		/// <summary>
		/// Copies the fields of a layout saved by another version of this class.
		/// </summary>
		public static DockingMgrSerializationWrapper CloneByReflection(object obj)
		{
			DockingMgrSerializationWrapper wrap = new DockingMgrSerializationWrapper();
			FieldInfo fi = obj.GetType().GetField("htDHC");
			if (fi != null && fi.GetValue(obj) is Hashtable)
				wrap.htDHC = (Hashtable)fi.GetValue(obj);
			return wrap;
		}
	}

	/// <summary>
	/// The saved state of one docked control; its placement is a dock to a side of the host form
	/// or the floating window's screen bounds, and the records of its place in the docking
	/// tree are those of its state (docked or floating), the other list left empty.
	/// </summary>
	[Serializable]
	[Syncfusion.Documentation.DocumentationExclude]
	public class DHCSerializationWrapper
	{
		public ArrayList alDockDCR;
		public ArrayList alFloatDCR;
		public bool bAutoHideMode;
		public bool bDockVisibility;
		public bool bFloatOnly;
		public bool bInMDIMode;
		public DockInfo diCurrent;
		public DockInfo diPrevious;

		public DHCSerializationWrapper(DockHostController dhc)
		{
			alDockDCR = dhc.Floating ? new ArrayList() : dhc.GetDCRList();
			alFloatDCR = dhc.Floating ? dhc.GetDCRList() : new ArrayList();
			bAutoHideMode = dhc.AutoHideMode;
			bDockVisibility = dhc.DockVisibility;
			bFloatOnly = dhc.FloatOnly;
			bInMDIMode = dhc.bInMDIMode;
			diCurrent = dhc.Floating ? dhc.GetFloatPlacement(((FloatingForm)dhc.HostControl.FindForm()).ScreenBounds) : dhc.GetDockPlacement();
			diPrevious = new DockInfo(dhc.DIPrevious);
		}
	}
}
