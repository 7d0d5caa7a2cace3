/*
 * Supplies the images for SIDL object types and maps each type name to an image position.
 * ImageList is built once, on first access, from embedded bitmap resources. ImageIndex gives each
 * type name its position in that list, or the number of an .ico resource.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SIDLControls
{
	/// <summary>
	/// Summary description for SIDLIcons.
	/// </summary>
	public class SIDLIcons {
		protected static ImageList mImageList = null;

		protected SIDLIcons() {}

		public static ImageList ImageList
		{
			get
			{
				if(mImageList==null)
				{
					mImageList = new ImageList();
					string[] n = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceNames();

					int index=0;
					string[] split;
					Bitmap b=null;
					SortedList s= new SortedList();
					
					for(int i=0;i<n.Length;++i)
					{
						if(n[i].StartsWith("SIDLControls.Images.SWImage"))
						{
							//SIDLControls.Images.SWImage_14_480_Arrow.bmp
							split = n[i].Split('_');
							// The number after the first underscore is the list position, so
							// SWImage_14_480_Arrow.bmp gives 14; SortedList.Add throws if two
							// resources share a number.
							index= Convert.ToInt32(split[1]);
							b = new Bitmap( typeof( SIDLIcons ).Assembly.GetManifestResourceStream(n[i]));
							b.MakeTransparent(Color.White);
							s.Add(index,b);
						}
					}

					// Length is the highest number plus one, and gaps get 1x1 placeholders so each
					// image keeps its position: numbers 0, 1 and 3 give four slots with slot 2
					// blank. At least one matching resource must exist.
					Image[] bitmaps = new Image[(int)s.GetKey(s.Count-1) + 1];
					for(int i=0;i<bitmaps.Length;++i)
					{
						if(s.ContainsKey(i))
						{
							bitmaps[i] = (Image)s[i];
						}
						else
						{
							bitmaps[i] = new Bitmap(1,1);
						}
					}

					for(int i =0;i<bitmaps.Length;i++)
						mImageList.Images.Add(bitmaps[i]);
				}
				return mImageList;
			}
		}

		public static System.Drawing.Icon IconIndex(Type type, string typeName)
		{
			int index = SIDLIcons.ImageIndex(typeName);
			Icon i = null;
			try
			{
				// Any failure to load the .ico, including a missing resource, is swallowed and
				// null is returned.
				i = new Icon( type.Assembly.GetManifestResourceStream("SIDLControls.icons.img"+index+".ico"));
			}
			catch
			{
			}

			return i;
		}

		public static int ImageIndex(string typeName)
		{
			switch(typeName)
			{
				case "Arrow":
				return 0;
				case "SpellGem":
				case "InvSlot":
				case "Button":
				return 1;
				case "File":
				return 2;
				case "StaticText":
				case "Label":
				return 3;
				case "Listbox":
				return 4;
				case "Screen":
				case "STMLbox":
				return 5;
				case "Slider":
				return 6;
				case "TabBox":
				return 7;
				case "Page":
				return 8;
				case "Editbox":
				return 9;
				case "Gauge":
				return 10;
				case "TextureInfo":
				return 12;
				case "Ui2DAnimation":
				case "StaticAnimation":
				return 13;
				case "Combobox":
				return 16;
				case "ButtonDrawTemplate":
				case "FrameTemplate":
				case "SliderDrawTemplate":
				case "WindowDrawTemplate":
				case "UserControl":
				return 15;
			}
			// Unknown names share the fallback index 15 with the template types; for example,
			// "Frame" gives 15.
			return 15;
		}
	
	}
}
