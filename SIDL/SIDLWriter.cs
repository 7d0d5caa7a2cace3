/*
 * Saves screens from the browser's in-memory document into a skin directory. It reloads the
 * untouched document from disk with SIDLReader and compares each top-level screen against its
 * counterpart at the same position. Only screens that differ, or that already have a file in the
 * skin directory, are written. Each one goes to its own file named by its UIFileName attribute.
 */
using System;
using System.Xml;
using System.IO;

namespace SIDL
{
	/// <summary>
	/// Writes the changed SIDL screens of the browser's document
	/// to the skin directory.
	/// </summary>
	public class SIDLWriter : SIDLFiles
	{
		
		/// <summary>
		/// Stays null when the directory-and-document constructor is used, and in that case
		/// SaveData throws.
		/// </summary>
		private SIDLBrowser Browser = null;
		private string mDirectory;

		private XmlDocument xDoc;

		public SIDLWriter(string directory, XmlDocument x)
		{
			this.Directory = directory;
			xDoc = x;
		}

		public SIDLWriter(SIDLBrowser browser)			
		{
			this.Browser = browser;
			xDoc = browser.Doc;
			Directory = browser.Directory;
		}

		public override string Directory
		{
			get
			{
				return mDirectory;
			}
			set
			{
				mDirectory = value;
			}
		}

		/// <summary>
		/// CompareXmlNodes compares the nodes.
		/// </summary>
		/// <param name="source">the source node is the one that may contain the UIFileName attribute.</param>
		/// <param name="target">the target node is the one we are comparing it to.</param>
		/// <returns>True if they are the same false if they are different.</returns>
		private bool CompareXmlNodes(XmlNode source, XmlNode target)
		{
			// Compares the node type, then a text node's value or an element's name, child count
			// and attributes, and then recurses into children pair by pair. Attributes are matched
			// by name regardless of order, while children must match in order.
			if(source.NodeType != target.NodeType)
			{
				return false;
			}
			
			if(source.NodeType == XmlNodeType.Text)
			{
				if(source.Value != target.Value)
				{
					return false;
				}
			}
			else
			{
				// check the names are the same 
				if(source.Name != target.Name)
				{				
					return false;
				}

				if(source.ChildNodes.Count != target.ChildNodes.Count)
				{				
					return false;
				}


				if((source.Attributes != null) || (target.Attributes != null))
				{					
					if(source.Attributes.Count != target.Attributes.Count)
					{						
						return false;
					}

					foreach(XmlAttribute att in source.Attributes)
					{
						XmlAttribute att1 = target.Attributes[att.Name];
						if(att1 == null)
						{
							return false;
						}

						if(att.Value != att1.Value)
						{
							return false;
						}
					}
				}

				for(int i = 0; i < source.ChildNodes.Count; i++)
				{
					if(!CompareXmlNodes(source.ChildNodes[i], target.ChildNodes[i]))
					{
						return false;
					}
				}
			}
			return true;
		}

		private bool FileExists(string fileName)
		{	
			return File.Exists(fileName);
		}

		protected void SaveWithBrowser(string aSkin)
		{
			// Reloads the composite document from disk so that each browser screen can be diffed
			// against what the files currently hold.
			SIDLReader r = new SIDLReader(Browser.Directory);
			XmlDocument doc = r.LoadData();

			XmlNodeList orig = doc.DocumentElement.ChildNodes;
			int j = 0;

			// Screens are paired by index j, so the browser document must keep the same number and
			// order of top-level screens as the reloaded one.
			foreach(XmlNode node in xDoc.DocumentElement.ChildNodes)
			{
				int count = 0;
				bool changed = node.ChildNodes.Count != orig[j].ChildNodes.Count;
				foreach(XmlNode n in node.ChildNodes)
				{
					// A screen whose file already exists in the skin directory is marked changed,
					// so it is rewritten on every save even when it matches the disk copy.
					if(changed || !CompareXmlNodes(n, orig[j].ChildNodes[count]) ||
						FileExists(aSkin + "\\" + node.Attributes["UIFileName"].Value))
					{
						changed = true;
						break;
					}

					count++;
				}
				j++;
				if(!changed)
				{
					continue;
				}

				string UIFileName = "";
				
				XmlAttribute att = node.Attributes["UIFileName"];

				UIFileName = att.Value.ToString();
			
				// Removes the UIFileName bookkeeping attribute before writing so it does not end
				// up in the saved file. It is appended again afterwards, at the end of the
				// attribute list, so the next save can still find it.
				node.Attributes.Remove(att);
				
				// Each changed screen overwrites the skin directory's file of the same name, with
				// ASCII encoding and indentation.
				XmlTextWriter output = new XmlTextWriter(aSkin + "\\" + UIFileName
					, System.Text.Encoding.ASCII);
				output.Formatting = Formatting.Indented;
				output.WriteStartDocument();
				node.WriteTo(output);
				output.WriteEndDocument();
				output.Close();
				

				node.Attributes.Append(att);
			}
		}
		

		public void SaveData(string newSkin)
		{
			if(Browser != null)
			{
				// An empty name selects the browser's current skin. If that is also empty or null,
				// files go into the browser's base directory with its trailing slashes trimmed.
				if(newSkin == "")
				{
					newSkin = Browser.Skin;
				}
				if(newSkin == null || newSkin == "")
				{
					newSkin = Browser.Directory.TrimEnd('\\', '/');
				}

				this.SaveWithBrowser(newSkin);
			}
			else
			{
				throw new ApplicationException("Tell me if you ever see this message in SaveData =p");
			}
		}

		public void SaveData()
		{
			SaveData("");
		}
	}
}
