/*
 * Keeps the ordered list of data groups for one masked edit box, the owner given at construction.
 * Every Add or Insert ends in OnInsertComplete, which links the group back to this collection.
 * When the owner sits in a parent that has a container, OnInsertComplete also registers the group
 * with that container. Remove undoes both steps. A group's value is resolved by its current index
 * in this list, which GetDataGroupValue hands to the owner. Reordering the list therefore changes
 * which value a group reports.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Used to keep a list of <see cref="MaskedEditDataGroupInfo"/> objects.
	/// </summary>
	[Serializable()]
	public class MaskedEditDataGroupInfoCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Documentation exclude attribute.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected MaskedEditBox _Owner;

		/// <summary>
		/// Constructor for the datagroup collection.
		/// </summary>
		/// <param name="maskedEdit"></param>
		public MaskedEditDataGroupInfoCollection(MaskedEditBox maskedEdit)
		{
			// The owner receives every value lookup and supplies the parent container for added
			// groups; it is set once and never replaced.
			this._Owner = maskedEdit;
		}

		/// <summary>
		/// Used to add a <see cref="MaskedEditDataGroupInfo"/> object to the collection.
		/// </summary>
		public int Add(MaskedEditDataGroupInfo dataGroup)
		{
			// CollectionBase runs OnInsertComplete for List.Add as well, so the link is set twice;
			// this first assignment puts it in place before the insert hooks run.
			dataGroup._Collection = this;
			return this.List.Add(dataGroup);
		}

        /// <summary>
        /// Used to store a <see cref="MaskedEditDataGroupInfo"/> object 
        /// at a specific index within the collection.
        /// This property enables the items in the collection to be accessed 
        /// by index.
        /// </summary> 
		public MaskedEditDataGroupInfo this[int index]
		{
			get	{ return (MaskedEditDataGroupInfo)List[index]; }
			set	{ Remove((MaskedEditDataGroupInfo)List[index]); Insert(index, value);}
		}

		/// <summary>
		/// Used to store a <see cref="MaskedEditDataGroupInfo"/> object with 
		/// a specific name within the collection.
		/// </summary> 
		public MaskedEditDataGroupInfo this[string dataGroupName]
		{
			get 
			{
				int index = 0;
				index = GetIndexByName(dataGroupName);
				// When no group has that name, a new, unnamed group is returned instead of null.
				// It isn't added to the list, so changes made to it are not kept.
				if (index != -1) return (MaskedEditDataGroupInfo)List[index];
				return new MaskedEditDataGroupInfo();
			}
			set 
			{
				int index = 0;
				index = GetIndexByName(dataGroupName);
				if (index != -1) { Remove((MaskedEditDataGroupInfo)List[index]); Insert(index, value); }
			}
		}
		private int GetIndexByName(string groupName)
		{
			// A linear search that returns the index of the first group whose name matches by
			// exact, case-sensitive string equality. With duplicate names, the later groups can't
			// be reached by name. It returns -1 when nothing matches, including for an empty list.
			foreach ( MaskedEditDataGroupInfo mask in List)
			{
				if (mask.DataGroupName == groupName)
				{
					return List.IndexOf(mask);
				}
			}
			return -1;
		}

		/// <summary>
		/// Used to remove a <see cref="MaskedEditDataGroupInfo"/> object 
		/// from the collection.
		/// </summary>
		public void Remove(MaskedEditDataGroupInfo dataGroup)
		{
			// Removing a group that isn't in the list does nothing. Otherwise the group leaves the
			// list, then leaves the owner's parent container when one exists. Its back link is
			// then cleared, so its DataGroupValue reads as empty from then on.
			if(List.Contains(dataGroup))
			{
				List.Remove(dataGroup);
				if(_Owner!=null && _Owner.Parent != null && _Owner.Parent.Container != null)
					_Owner.Parent.Container.Remove(dataGroup);
				dataGroup._Collection = null;			        		       
			}
		}

		/// <summary>
		/// Used to insert a <see cref="MaskedEditDataGroupInfo"/> object to a 
		/// specific index within the colection.
		/// </summary>
		public void Insert(int index, MaskedEditDataGroupInfo item)
		{
			// The insert goes through CollectionBase, so OnInsertComplete still sets the back link
			// and container registration for the inserted group.
			List.Insert(index,item);
		}

        /// <summary>
        /// Used to determine whether the collection contains a specific data group.
        /// </summary>
		public bool Contains(MaskedEditDataGroupInfo dataGroup)
		{
			return List.Contains(dataGroup);
		}

        /// <summary>
        /// Used to Copy to method.
        /// </summary>
		public void CopyTo(MaskedEditDataGroupInfo[] array, int index)
		{
			List.CopyTo(array,index);
		}
        
		/// <summary>
		/// Documentation exclude attribute.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected override void OnInsert(int index, object value)
		{
			base.OnInsert(index, value);
		}
		
		/// <summary>
		/// Documentation exclude property.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			// Runs after every successful Add or Insert. It links the group to this collection.
			// When the owner has a parent with a container, it also adds the group to that
			// container, where it is tracked with the owner's other components.
			MaskedEditDataGroupInfo dataGroup = value as MaskedEditDataGroupInfo;
			dataGroup._Collection = this;
			if (this._Owner.Parent != null && this._Owner.Parent.Container != null)
				this._Owner.Parent.Container.Add(dataGroup);
		}
	
        /// <summary>
        /// [Relevant GetDataGroupValue method description.]
        /// </summary>
        /// <param name="val">[An MaskedEditDataGroupInfo object value that indicates the val differentiated.]</param>
        /// <returns>Returns the DataGroupValue.</returns>
        public string GetDataGroupValue(MaskedEditDataGroupInfo val)
        {
            // The group's current list position is the key the owner uses. For example, the third
            // group in the list asks the owner for index 2. A group not in this list gives -1,
            // which is passed on unchanged.
            return _Owner.GetDataGroupValue(List.IndexOf(val));
        }
	}
}
