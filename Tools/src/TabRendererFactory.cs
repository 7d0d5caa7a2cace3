/*
 * Keeps a process-wide registry of tab renderer types and their default-property extenders, both
 * keyed by style name. RegisterTabType fills both tables together, and CreateNewTabRenderer builds
 * a renderer for a name by reflection. The design-time list filters the types by their extender's
 * ShowInDesignMode.
 */
using System;
using System.Collections;
using System.Windows.Forms; 
using System.Reflection;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Summary description for TabRIFactory.
	/// </summary>
	public abstract class TabRendererFactory 
	{
		private static Hashtable tabRenderers = new Hashtable();
		private static Hashtable tabPanelPropertyExtenders = new Hashtable();

		public static void RegisterTabType(string tabStyleName, Type tabType, ITabDefaultProperties tabPanelPropertyExtender)
		{
			if(tabType == null) throw new ArgumentNullException("tabType"); 
			if(tabPanelPropertyExtender == null) throw new ArgumentNullException("tabPanelPropertyExtender");

			// The check runs before either table is written, so a rejected type leaves both
			// unchanged; registering a name again replaces its type and extender.
			bool implemented = typeof(ITabRenderer).IsAssignableFrom(tabType); 
			if(implemented) 
			{
				tabPanelPropertyExtenders[tabStyleName] = tabPanelPropertyExtender; 
				tabRenderers[tabStyleName]= tabType; 
			} 
			else
				throw new ArgumentException("Cannot Register TabType that does not implement ITabRenderer."); 
		}

		public static ITabRenderer CreateNewTabRenderer(string tabStyle, ITabControl tabControl, ITabPanelRenderer panelRenderer)
		{
			Type tabType = tabRenderers[tabStyle] as Type;
			if(tabType != null)
			{
				Type[] types = new Type[]
							{
								typeof(ITabControl),
								typeof(ITabPanelRenderer)
							}; 
				// Needs a public constructor taking exactly (ITabControl, ITabPanelRenderer); an
				// unregistered name or a type without one yields null.
				ConstructorInfo cInfo = tabType.GetConstructor(types); 
				if(cInfo != null) 
				{
					object[] args = new object[] 
							{
								tabControl,
								panelRenderer
							}; 
					return cInfo.Invoke(args) as ITabRenderer;		
				}
			}
			return null;

		}

		public static ArrayList GetRegisteredRenderers(bool forDesignTime)
		{
			if(forDesignTime) 
			{
				ArrayList types = new ArrayList();
				foreach(Type type in tabRenderers.Values)
				{
					// The extender is looked up by the name derived from the type, so a type
					// registered under a different name finds no extender and is left out.
					string tabStyle = Design.ReflectionHelper.GetTabNameFromType(type);
					ITabDefaultProperties props = tabPanelPropertyExtenders [tabStyle] as ITabDefaultProperties;
					if(props != null && props.ShowInDesignMode)
						types.Add(type); 
				}
				return types; 

			}
			else
			{
				return new ArrayList(tabRenderers.Values);
			}
		}

		public static ITabDefaultProperties GetRegisteredExtender(string tabStyle)
		{
			return tabPanelPropertyExtenders [tabStyle] as ITabDefaultProperties; 
		}
	}
}
