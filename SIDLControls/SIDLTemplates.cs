/*
 * Reads the toolbox template XML named by the ToolboxTemplatesFile app setting from the
 * executable's folder. The root's children are views, and each view's children are its templates.
 */
using BELTATRA.Utilities;
using System;
using System.Configuration;
using System.Windows.Forms;
using System.Xml;

namespace SIDLControls
{
	public class SIDLTemplates
	{
		private XmlDocument Doc = null;
		public SIDLTemplates()
		{
			Doc = LoadXML.LoadFile(Strings.AddBackSlash(Strings.GetPath(Application.ExecutablePath))+ConfigurationSettings.AppSettings["ToolboxTemplatesFile"]);
		}

		public XmlNodeList Views
		{
			get
			{
				return Doc.DocumentElement.ChildNodes;
			}
		}

		public XmlNodeList Templates(XmlNode aView)
		{
			// Returns null rather than an empty list when the view is null or has no children.
			if(aView==null || aView.ChildNodes == null || aView.ChildNodes.Count <1)
				return null;
			return aView.ChildNodes;
		}
	}
}
