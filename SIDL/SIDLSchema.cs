using System.Xml;
using System.Collections;
using System.Windows.Forms ;

namespace SIDL
{
	/// <summary>
	/// The SIDLSchema class contains all the logic for configuring 
	/// the EQ properties and schema file.
	/// </summary>
	public class SIDLSchema
	{

		/**
	 * Hash of the object containing the objectType and property 
	 * name
	 */
		private static Hashtable hash;
	
		private static void AddBaseType(Hashtable h, string typeName)
		{
			Hashtable baseTable = (Hashtable)hash[typeName];

			foreach(DictionaryEntry entry in baseTable)
			{
				h.Add(entry.Key,entry.Value);
			}
		}

		private static Hashtable BuildObject(XmlNode node)
		{
			Hashtable h = new Hashtable();
			foreach(XmlNode n in node.ChildNodes)
			{
				string type = n.Attributes["type"].Value; 
				if(n.Name == "superType")
				{
					AddBaseType(h, type);
				}else if(n.Name == "element")
				{
					string name = n.Attributes["name"].Value; 
					if(!h.ContainsKey(name))
					{
						h.Add(name,type);	
					}
				}
			}
			return h;
		}

		private static void BuildHashTable()
		{
			hash = new Hashtable();
			try
			{
				XmlNode indexNode = SIDLBrowser.Instance.GetFileNode("SIDL.xml");
			
				indexNode = indexNode.ChildNodes[0];	
	
				foreach(XmlNode node in indexNode.ChildNodes)
				{

					string name = node.Attributes["name"].Value; 
					hash.Add(node.Attributes["name"].Value,BuildObject(node));
				}
			}
			catch
			{
				hash = null;
				throw;
			}
		}
		
		/// <summary>
		/// GetSchemaType gets the schema type of a variable of the given class
		/// </summary>
		/// <param name="className">name of the class</param>
		/// <param name="variableName">name of the variable</param>
		/// <returns>the schema type, or null if it is unknown</returns>
		public static string GetSchemaType(string className, string variableName)
		{	
			if(className == null || variableName == null || className == string.Empty || variableName == string.Empty)
			{
				return null;
			}

				
			if(hash == null)
			{
				BuildHashTable();
			}

			if(hash.ContainsKey(className) && (((Hashtable)hash[className]).ContainsKey(variableName)))
			{
				return (string)((Hashtable)hash[className])[variableName];
			}
			return null;
		}
	}

	/// <summary>
	/// Events triggered by a SIDL error while performing an action regarding
	/// SIDL nodes
	/// </summary>
	public delegate void SIDLErrorRaisedHandler(object sender, SIDLErrorEventArgs e);
}
