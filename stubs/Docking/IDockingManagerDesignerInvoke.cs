// Stand-in for the interface through which the docking designer reaches the manager, which this copy lacks.
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.IO;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// What the designer reads and sets on a DockingManager.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public interface IDockingManagerDesignerInvoke
	{
		MainFormController GetHostFormController();
		ArrayList GetEnableDockingList();
		ArrayList GetFFControllerList();
		ArrayList GetControllerList();
		Hashtable GetTextTable();
		Hashtable GetIconTable();
		ArrayList GetInheritedControlsList();
		DockHostController GetDHCInFocus();
		void SetDHCInFocus(DockHostController dhc);
		bool LoadFromStream(Stream file);
		void ApplyDHCFloatOnlySettings();
		object GetPrimarySelection();
		void SetSelectedComponents(ICollection clln, SelectionTypes seltype);
	}
}
