/*
 * Runs MainForm as the application's window and opens this assembly's internal members to
 * SIDL.Tests.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

[assembly: InternalsVisibleTo("SIDL.Tests")]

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
