using System.Xml;

namespace BELTATRA.Utilities
{
	/// <summary>
	/// Loads XML documents.
	/// </summary>
	public class LoadXML
	{
		/// <summary>
		/// Load the XML file at path.
		/// </summary>
		public static XmlDocument LoadFile(string path)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(path);
			return doc;
		}
	}
}
