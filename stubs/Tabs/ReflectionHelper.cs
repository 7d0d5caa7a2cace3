// Stand-in for the control library's helper that maps tab renderer types to style names, which this copy lacks.
using System;
using System.Collections;
using System.Reflection;

namespace Syncfusion.Windows.Forms.Tools.Design
{
	/// <summary>
	/// Maps tab renderer types to their style names and back. A renderer type names its style
	/// in a public static TabStyleName property; reading it runs the type's static constructor,
	/// which registers the type with TabRendererFactory.
	/// </summary>
	public class ReflectionHelper
	{
		/// <summary>
		/// The style name the type declares, or null when it declares none.
		/// </summary>
		public static string GetTabNameFromType(Type tabType)
		{
			if (tabType == null)
				return null;
			PropertyInfo pi = tabType.GetProperty("TabStyleName", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
			if (pi == null)
				return null;
			return pi.GetValue(null, null) as string;
		}

		/// <summary>
		/// The registered renderer type of the style name, or null.
		/// </summary>
		public static Type GetTabTypeFromName(string tabStyle)
		{
			foreach (Type type in TabRendererFactory.GetRegisteredRenderers(false))
			{
				if (GetTabNameFromType(type) == tabStyle)
					return type;
			}
			return null;
		}

		/// <summary>
		/// The style names of the given renderer types, in the same order.
		/// </summary>
		public static ArrayList GetTabStyleNames(ArrayList tabTypes)
		{
			ArrayList names = new ArrayList();
			foreach (Type type in tabTypes)
				names.Add(GetTabNameFromType(type));
			return names;
		}
	}
}
