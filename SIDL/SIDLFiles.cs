using System;
using System.IO;

namespace SIDL
{
	public abstract class SIDLFiles
	{ 
		/**
		 * get method for EQ directory 
		 *@return - directory: String
		 */
		public abstract string Directory
		{
			get;
			set;
		}

		public static bool ValidDirectory(string directory)
		{
			FileInfo file = new FileInfo(directory + SIDLReader.EQUI_FILE); 
			if(file.Exists)
			{
				return true;
			}
			return false;
		}
	}

}
