using System;
using System.Windows.Forms;

namespace SIDLEditor
{
	/// <summary>
	/// Starts the editor.
	/// </summary>
	public class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new MainForm());
		}
	}
}
