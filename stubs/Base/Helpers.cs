// Stand-in for the control library's shared helper classes, which this copy lacks.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
	/// <summary>
	/// A NativeWindow whose subclasses filter a window's messages.
	/// </summary>
	public class NativeWindowSubclass : NativeWindow
	{
	}

	/// <summary>
	/// Marks a control that must keep the focus while a popup shows.
	/// </summary>
	public interface IDontCallKillFocus
	{
	}

	/// <summary>
	/// Adds and removes application message filters.
	/// </summary>
	public class MessageFilterEntryHelper
	{
		public static void AddMessageFilter(IMessageFilter filter, bool highPriority)
		{
			Application.AddMessageFilter(filter);
		}

		public static void RemoveMessageFilter(IMessageFilter filter)
		{
			Application.RemoveMessageFilter(filter);
		}
	}

	/// <summary>
	/// Cursors shown while dragging menu items.
	/// </summary>
	public class DragCursors
	{
		public static Cursor CopyCursor
		{
			get { return Cursors.Arrow; }
		}

		public static Cursor DragCursor
		{
			get { return Cursors.Arrow; }
		}

		public static Cursor NodropCursor
		{
			get { return Cursors.No; }
		}
	}

	/// <summary>
	/// Data for drawing one toolbar item, with the renderer's default drawing steps.
	/// </summary>
	public class DrawToolbarItemEventArgs : DrawItemEventArgs
	{
		public delegate void DrawDefaultBackground(DrawToolbarItemEventArgs drawItemInfo, bool useThemes);
		public delegate void DrawDefaultBorders(DrawToolbarItemEventArgs drawItemInfo, bool useThemes);
		public delegate void DrawDefaultInterior(DrawToolbarItemEventArgs drawItemInfo);

		private Color foreColor;
		private Color backColor;
		private Rectangle boundsInterior;

		public DrawToolbarItemEventArgs(Graphics g, bool mouseDown, bool showingDropDown, Font font, Rectangle bounds, int index, DrawItemState state, Color foreColor, Color backColor, Rectangle boundsInterior, DrawDefaultBackground drawBackground, DrawDefaultBorders drawBorders, DrawDefaultInterior drawInterior)
			: base(g, font, bounds, index, state, foreColor, backColor)
		{
			this.foreColor = foreColor;
			this.backColor = backColor;
			this.boundsInterior = boundsInterior;
		}

		public new Color ForeColor
		{
			get { return foreColor; }
		}

		public new Color BackColor
		{
			get { return backColor; }
		}

		public Rectangle BoundsInterior
		{
			get { return boundsInterior; }
		}
	}
}

namespace Syncfusion.Windows.Forms.Design
{
	/// <summary>
	/// Design-time editor of flag enums; does nothing at run time.
	/// </summary>
	public class EnumFlagsEditor : UITypeEditor
	{
	}
}

namespace Syncfusion.Drawing
{
	/// <summary>
	/// Draws images grayed or as a shadow.
	/// </summary>
	public class DrawingUtils
	{
		/// <summary>
		/// Draws the image in gray, at the given opacity.
		/// </summary>
		public static void DrawGrayedImage(Graphics g, Image image, int x, int y, float opacity)
		{
			ColorMatrix matrix = new ColorMatrix(new float[][] {
				new float[] { 0.3f, 0.3f, 0.3f, 0, 0 },
				new float[] { 0.59f, 0.59f, 0.59f, 0, 0 },
				new float[] { 0.11f, 0.11f, 0.11f, 0, 0 },
				new float[] { 0, 0, 0, opacity, 0 },
				new float[] { 0, 0, 0, 0, 1 } });
			DrawImage(g, image, x, y, matrix);
		}

		/// <summary>
		/// Draws the image's outline as a gray shadow.
		/// </summary>
		public static void DrawShadow(Graphics g, Image image, int x, int y)
		{
			ColorMatrix matrix = new ColorMatrix(new float[][] {
				new float[] { 0, 0, 0, 0, 0 },
				new float[] { 0, 0, 0, 0, 0 },
				new float[] { 0, 0, 0, 0, 0 },
				new float[] { 0, 0, 0, 0.5f, 0 },
				new float[] { 0.4f, 0.4f, 0.4f, 0, 1 } });
			DrawImage(g, image, x, y, matrix);
		}

		private static void DrawImage(Graphics g, Image image, int x, int y, ColorMatrix matrix)
		{
			ImageAttributes attributes = new ImageAttributes();
			attributes.SetColorMatrix(matrix);
			g.DrawImage(image, new Rectangle(x, y, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
			attributes.Dispose();
		}
	}
}

namespace Syncfusion.Runtime.Serialization
{
	/// <summary>
	/// Where state is persisted.
	/// </summary>
	public enum SerializeMode
	{
		Registry
	}

	/// <summary>
	/// Keeps persisted application state, serialized: the instance in the application's key of
	/// the user's registry (under mono, ~/.mono/registry/CurrentUser/software/...), the isolated
	/// objects for the life of the process only.
	/// </summary>
	public class AppStateSerializer
	{
		private static AppStateSerializer instance = new AppStateSerializer();
		private static Hashtable isolated = new Hashtable();

		public static void SetBindingInfo(string assemblyName, Assembly assembly)
		{
		}

		public static AppStateSerializer GetInstance()
		{
			return instance;
		}

		private static byte[] Serialize(object value)
		{
			System.IO.MemoryStream stream = new System.IO.MemoryStream();
			new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, value);
			return stream.ToArray();
		}

		private static object Deserialize(object bytes)
		{
			if (bytes == null)
				return null;
			return new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(new System.IO.MemoryStream((byte[])bytes));
		}

		/// <summary>
		/// Keeps the value under the key; null removes what is kept there.
		/// </summary>
		public void SerializeObject(string key, object value)
		{
			if (value == null)
				Application.UserAppDataRegistry.DeleteValue(key, false);
			else
				Application.UserAppDataRegistry.SetValue(key, Serialize(value));
		}

		public object DeserializeObject(string key)
		{
			return Deserialize(Application.UserAppDataRegistry.GetValue(key));
		}

		public static void SerializeIsolatedObject(SerializeMode mode, object persistPath, string key, object value)
		{
			isolated[persistPath + "|" + key] = Serialize(value);
		}

		public static object DeserializeIsolatedObject(SerializeMode mode, object persistPath, string key)
		{
			return Deserialize(isolated[persistPath + "|" + key]);
		}
	}
}

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Loads the designer and licence assemblies; neither exists at run time, so this does nothing.
	/// </summary>
	public class DesignTimeHelpers
	{
		public static void LoadDesignerAssembly()
		{
		}

		public static void LoadLicenseAssembly()
		{
		}
	}

	/// <summary>
	/// The type whose licence the controls validate.
	/// </summary>
	[LicenseProvider(typeof(Syncfusion.Licensing.FusionLicenseProvider))]
	public class ToolsComp
	{
	}

	/// <summary>
	/// The controls' user-visible strings.
	/// </summary>
	internal class SR
	{
		private static Hashtable strings;

		static SR()
		{
			strings = new Hashtable();
			strings["Undo"] = "Undo";
			strings["Cut"] = "Cut";
			strings["Copy"] = "Copy";
			strings["Paste"] = "Paste";
			strings["DockableMenuItemText"] = "Dockable";
			strings["HideMenuItemText"] = "Hide";
			strings["FloatingMenuItemText"] = "Floating";
			strings["AutoHideMenuItemText"] = "Auto Hide";
			strings["CustomMenu"] = "Custom Menu";
			strings["NewMenu"] = "New Menu";
			strings["DeleteMenuItemText"] = "Delete";
			strings["DefaultMenuItemText"] = "Default Style";
			strings["TextOnlyAlways"] = "Text Only (Always)";
			strings["TextOnlyInMenus"] = "Text Only (in Menus)";
			strings["ImageAndText"] = "Image and Text";
			strings["NameCaption"] = "Name:";
			strings["BeginAGroup"] = "Begin a Group";
			strings["ResetBarItem"] = "Reset";
			strings["DuplicateNameWarning"] = "A bar named \"{0}\" already exists.";
		}

		public static string GetString(string name, params object[] args)
		{
			string text = (string)strings[name];
			if (text == null)
				return name;
			return args.Length > 0 ? string.Format(text, args) : text;
		}
	}
}

namespace Syncfusion.Licensing
{
	/// <summary>
	/// The licence provider of the controls: this copy holds no licence, so it refuses every
	/// request.
	/// </summary>
	public class FusionLicenseProvider : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			if (allowExceptions)
				throw new LicenseException(type, instance, "No licence is available for " + type.FullName + ".");
			return null;
		}
	}
}
