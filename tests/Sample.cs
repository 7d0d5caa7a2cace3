using System;
using System.IO;
using SIDL;

namespace SIDL.Tests
{
	/// <summary>
	/// A fresh copy of the sample UI folder, opened the way the main form opens a folder.
	/// </summary>
	public class Sample
	{
		/// <summary>
		/// Copy the sample folder to a new temporary folder; the path ends with a separator.
		/// </summary>
		public static string Copy()
		{
			string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data/ui");
			string dir = Path.Combine(Path.GetTempPath(), "sidl-" + Guid.NewGuid().ToString("N")) + "/";
			Directory.CreateDirectory(dir);
			foreach (string f in Directory.GetFiles(source))
				File.Copy(f, dir + Path.GetFileName(f));
			return dir;
		}

		/// <summary>
		/// Start a new browser singleton, free of what earlier tests subscribed to the old one.
		/// </summary>
		public static void Reset()
		{
			typeof(SIDLBrowser).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
		}

		/// <summary>
		/// Open a copy of the sample folder in a new browser singleton and return its path.
		/// </summary>
		public static string Open()
		{
			Reset();
			string dir = Copy();
			SIDLReader r = new SIDLReader(dir);
			SIDLBrowser.Instance.Directory = r.Directory;
			SIDLBrowser.Instance.Skin = r.Skin;
			SIDLBrowser.Instance.Doc = r.LoadData();
			return dir;
		}
	}
}
