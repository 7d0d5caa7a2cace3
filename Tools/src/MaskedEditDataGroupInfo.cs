/*
 * Describes one data group of a masked edit box: a name, a positive size and a horizontal
 * alignment that are edited in the designer. The group's text is not stored here. Each read of
 * DataGroupValue goes through the collection the group belongs to, and that collection asks its
 * owning box for the value at the group's position. The collection sets the _Collection back link
 * when the group is added or inserted and clears it when the group is removed. Without that link
 * the value reads as empty.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// A class used to hold data for groups in a masked edit box control.
	/// </summary>
	[ToolboxItem(false), DesignTimeVisible( false)]
	[Serializable(), TypeConverter("Syncfusion.Windows.Forms.Tools.Design.MaskedEditDataGroupInfoConverter,Syncfusion.Tools.Design, Version=1.0.2.4, Culture=neutral, PublicKeyToken=3d67ed1f87d44c89")]
	 public sealed class MaskedEditDataGroupInfo : System.ComponentModel.Component
	{
		#region Constructors
        /// <summary>
        /// Constructor.
        /// </summary> 
		public MaskedEditDataGroupInfo()
		{
			// These defaults give an unnamed group of size zero, aligned left. Once set, the size
			// can't be put back to zero, because the DataGroupSize setter ignores values that
			// aren't positive.
			dataGroupName	  = string.Empty;
			dataGroupSize	  = 0;
			dataGroupAlignment= HorizontalAlignment.Left;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public MaskedEditDataGroupInfo(string dataGroupName, int dataGroupSize, HorizontalAlignment dataGroupAlignment )
		{
			this.dataGroupName		= dataGroupName;
			// The field is written directly here, so a size of zero or less passed to this
			// constructor is kept, unlike a value assigned through DataGroupSize.
			this.dataGroupSize		= dataGroupSize;
			this.dataGroupAlignment = dataGroupAlignment;
		}
		#endregion

		#region Members
		/// <summary>
		/// Holds only the last value read; DataGroupValue overwrites it on every get, so it never
		/// carries state between reads.
		/// </summary>
		private string			dataGroupValue = string.Empty;
		private HorizontalAlignment	dataGroupAlignment	;
		private int					dataGroupSize		= 0;
		private string				dataGroupName		;
		#endregion

		/// <summary>
		/// Documentation exclude attribute.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		private void OnPropertyChanged(PropertyChangedEventArgs args)
		{
			if (PropertyChanged != null)
			{
				// Any exception thrown by a subscriber is caught and discarded, so raising the
				// event never throws to the caller.
				try
				{
					PropertyChanged(this, args);
				}
				catch (Exception)
				{

				}
			}
		}


		#region Properties
        /// <summary>
        /// [Property description for the Size to a data group.]
        /// </summary>
		[System.ComponentModel.Category("Appearance"), System.ComponentModel.Browsable(true) ]
		public  int DataGroupSize
		{
			get
			{
				return dataGroupSize;
			}
			set
			{
				// Sizes of zero or less are ignored: assigning 8 stores 8, while assigning 0 or -3
				// leaves the previous size unchanged.
				if (value > 0)
				{
					dataGroupSize = value;
				}
			}
		}

        /// <summary>
        /// [Propert description for the data of the data group.]
        /// </summary>
        [System.ComponentModel.Browsable(false), System.ComponentModel.Category("Data")]
        public string DataGroupValue
        {
            get
            {
                // The text lives in the owning masked edit box. With no collection link, before
                // the group is added or after it is removed, the result is an empty string.
                if (this._Collection != null)
                {
                    // The collection finds this group's position and asks its owner box for that
                    // group's text; a null answer becomes an empty string, so callers never
                    // receive null.
                    dataGroupValue = _Collection.GetDataGroupValue(this as MaskedEditDataGroupInfo);
                    if (dataGroupValue == null)
                        dataGroupValue = string.Empty;
                }
                else
                {
                    dataGroupValue = string.Empty;
                }
                return dataGroupValue;
            }
        }

        /// <summary>
        /// [Property description for the name of the data group.]
        /// </summary>
		[System.ComponentModel.Category("Appearance"), System.ComponentModel.Browsable(true) ]
		public  string DataGroupName
		{
			get		{	return dataGroupName;	                  }
			set		{	dataGroupName = value;	}
		}

        /// <summary>
        /// [Property description for the Alignment of the data group.]
        /// </summary>
		[System.ComponentModel.Category("Appearance"), System.ComponentModel.Browsable(true) ]
		public  HorizontalAlignment DataGroupAlignment
		{
			get { return dataGroupAlignment; }
			set { dataGroupAlignment = value; }
        }

		#endregion
		
		/// <summary>
		/// Documentation exclude attribute.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		public MaskedEditDataGroupInfoCollection _Collection;
    }
}
