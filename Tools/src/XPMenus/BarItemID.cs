namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	using System;
	using Syncfusion.Documentation;

/// <summary>
/// Identifies a BarItem by its name, category and form type.
/// </summary>
	[Serializable]
	[DocumentationExclude]
	public struct BarItemID
	{
		/// <summary>
		/// Name of the BarItem.
		/// </summary>
		public string barItemName;
		/// <summary>
		/// Type name of the form.
		/// </summary>
		public string formTypeName;
		/// <summary>
		/// Category index of the BarItem.
		/// </summary>
		public int categoryIndex;

		private static BarItemID emptyID;

		internal BarItemID(string barItemName, int categoryIndex, string formTypeName)
		{
			this.barItemName = barItemName;
			this.categoryIndex = categoryIndex;
			this.formTypeName = formTypeName;
		}

		/// <summary>
		/// Gets the empty ID.
		/// </summary>
		public static BarItemID Empty
		{
			get
			{
				return emptyID;
			}
		}

		/// <summary>
		/// Returns the ID as a path string.
		/// </summary>
		public new string ToString()
		{
			return formTypeName + "\\" + categoryIndex + "\\" + barItemName;
		}
	}

/// <summary>
/// Identifies a bar by its container name and form type.
/// </summary>
	[Serializable]
	[DocumentationExclude]
	public struct BarID
	{
		/// <summary>
		/// Name of the container.
		/// </summary>
		public string containerName;
		/// <summary>
		/// Type name of the form.
		/// </summary>
		public string formTypeName;

		internal BarID(string barName, string formTypeName)
		{
			containerName = barName;
			this.formTypeName = formTypeName;
		}

		/// <summary>
		/// Returns the ID as a string.
		/// </summary>
		public new string ToString()
		{
			return formTypeName + containerName;
		}
	}
}
