using System;
using System.Windows.Forms;

namespace SIDLControls
{
	/// <summary>
	/// The editor's main window.
	/// </summary>
	public class MainForm : Form
	{
		public MainForm()
		{
			Text = "SIDL Editor";
			IsMdiContainer = true;
		}
	}
}
