using System;
using System.IO;
using System.Xml;

namespace SIDL
{
	/// <summary> 
	/// reads the EQUI.xml file and the skin overwriting EQUI.xml
	/// SIDLBrowser needs this class to open and parse the XML
	/// </summary>
	public class SIDLReader : SIDLFiles
	{		
		private string mSkin;
		private string mDirectory;
		public const string EQUI_FILE = "EQUI.xml";

		#region Accessors

		public string Skin
		{
			get
			{
				return mSkin;
			}
			set
			{
				if(value.IndexOf('\\') != -1 || value.IndexOf('/') != -1)
				{
					mSkin = value; //this is a full path
				}
				else
				{
					string temp = this.Directory.Substring(0, Directory.Length - 1);
					mSkin = temp.Substring(0, temp.LastIndexOf("\\")) + "\\" + value;					
				}
			}
		}

		public override string Directory
		{
			get
			{
				return mDirectory;
			}
			set
			{
				if(value == null || value == "")
				{
					return;
				}
				if(!value.EndsWith("/") && !value.EndsWith("\\"))
				{
					mDirectory = value + "\\";
					
				}else
				{
					mDirectory = value;					
				}
			}
		}
		#endregion
	
	
		public SIDLReader()
		{}

		public SIDLReader(string directory)
		{
			Directory = directory;

			if(!ValidDirectory(this.Directory))
			{
				throw new FileNotFoundException("Not a valid EQUI directory");
			}
		}

		/// <summary>
		/// SIDLReader
		/// </summary>
		/// <param name="directory">the EQUI directory.</param>
		/// <param name="skin">the skin name</param>
		public SIDLReader(string directory, string defaultSkin, string skin) : this(directory + "\\" + defaultSkin)
		{
			Skin = skin;
		}

		/// <summary>
		/// GetFile gets the full path to the specific file,
		/// since SIDL screens can be overwritten in other skins.
		/// </summary>
		/// <param name="fileName">the name of the file</param>
		/// <returns>the full path to the file</returns>
		public string GetFile(string fileName)
		{
			
			if(Skin == null || Skin == string.Empty)
			{
				return Directory + fileName;
			}

			if(File.Exists(Skin + "\\" + fileName))
			{
				return Skin + "\\" + fileName;
			}
			else
			{
				return Directory + fileName;
			}
		}
		/**
		 * LoadFile loads a  file 
		 */
		public FileStream LoadFile(string fileName)
		{			
			FileStream fs = new FileStream(GetFile(fileName), 
				FileMode.Open,FileAccess.Read,FileShare.Read);			
			return fs;
		}

		public XmlDocument LoadData()
		{		
			// grab the EQUI.xml file
			FileStream fs = LoadFile(SIDLReader.EQUI_FILE);

			// load the xml
			XmlDocument equiDoc = new XmlDocument();
			equiDoc.XmlResolver = null;
			try
			{
				equiDoc.Load(fs);
			}
			catch(Exception ex)
			{
				fs.Close();
				throw new ApplicationException("Error loading xml file " + SIDLReader.EQUI_FILE, ex);
			}
			fs.Close();

			// this is where all the composite files are kept
			XmlNode composite = equiDoc.DocumentElement.SelectSingleNode("//Composite");

			// this is the main composite doc
			XmlDocument doc = new XmlDocument();

			// load/create the base XML doc.
			doc.LoadXml("<XML/>");

			XmlDocument compositeDoc = new XmlDocument();

			// loop through each composite file					
			foreach(XmlNode n in composite)
			{
				if(n != null && n.InnerText != null && n.InnerText != string.Empty &&  n.Name.Trim().ToLower() == "include")
				{
					try
					{
					
						fs = LoadFile(n.InnerText);
						compositeDoc = new XmlDocument();
						compositeDoc.XmlResolver = null;
						compositeDoc.Load(fs);
						fs.Close();

						XmlNode newNode = doc.ImportNode(compositeDoc.DocumentElement, true);
						if(newNode != null)
						{			
							if(newNode.Attributes["UIFileName"] == null)
							{
								// add the file it came from
								XmlNode attributeNode = doc.CreateNode(XmlNodeType.Attribute, "UIFileName", "");
								attributeNode.Value = n.InnerText;
								newNode.Attributes.SetNamedItem(attributeNode);
							}

							// add the import node
							doc.DocumentElement.AppendChild(newNode);
						}
					}
					catch(Exception ex)
					{				
						// close the file stream if it's opened
						if(fs != null)
						{
							fs.Close();
						}
						
						
						// re throw the error
						throw new ApplicationException("Error loading xml file " + n.InnerText, ex);
					}
				}
			}

			return doc;
		}
	}
}
