using System;
using System.Drawing;
using System.IO;

namespace BELTATRA.Utilities
{
	/// <summary>
	/// Loads pictures from files.
	/// </summary>
	public class PaintX
	{
		/// <summary>
		/// Load the picture in fullPath without keeping the file open; a file that is missing
		/// or can't be read gives a blank 1x1 picture, so callers always get an image.
		/// </summary>
		public static Image LoadPicture(string fullPath)
		{
			try
			{
				using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(fullPath)))
				using (Image loaded = Image.FromStream(ms))
				{
					return new Bitmap(loaded);
				}
			}
			catch (IOException)
			{
			}
			catch (ArgumentException)
			{
			}
			return new Bitmap(1, 1);
		}
	}
}
