using System.IO;

namespace BELTATRA.Utilities
{
	/// <summary>
	/// Path string helpers.
	/// </summary>
	public class Strings
	{
		/// <summary>
		/// The path with a trailing backslash.
		/// </summary>
		public static string AddBackSlash(string path)
		{
			if (path.EndsWith("\\"))
				return path;
			return path + "\\";
		}

		/// <summary>
		/// The folder part of a file path.
		/// </summary>
		public static string GetPath(string fileName)
		{
			return Path.GetDirectoryName(fileName);
		}
	}
}
