/*
 * Collection editor for SIDL array properties in a PropertyGrid. New items come from the base
 * editor and are registered with the SIDLBrowser under the edited property, and the edited array
 * is written back through the property descriptor. Adding is refused for properties whose schema
 * type ends in ":item".
 */
using System ;
using System.Drawing.Drawing2D ;
using System.Windows.Forms ;
using System.ComponentModel ;
using System.ComponentModel.Design;

namespace SIDL
{
	/// <summary>
	/// SIDLArrayCollectionEditor provides the MS UI type editor.

	/// This class converts regular XML data into a .NET class array type for databinding to a VS Design dropdown.
	/// </summary>
	public class SIDLArrayCollectionEditor : CollectionEditor
	{
		private Type[] types = new Type[] { typeof (SIDLBase) };
		private Type mSIDLArrayType; 

		public Type SIDLArrayType
		{
			get
			{
				return mSIDLArrayType;
			}
			set
			{
				mSIDLArrayType = value;
				CreateTypes();
			}
		}

		public void CreateTypes()
		{
			// Replaces the single offered item type. The types array is what CreateNewItemTypes
			// returns, so the element type set here is what Add creates.
			types[0] = SIDLArrayType;
		}

		public SIDLArrayCollectionEditor(Type type) : base(type)
		{
		}
	
		protected override System.Object CreateInstance(System.Type itemType) 
		{ 
			SIDLBase item = null;
			try 
			{  
				item = (SIDLBase)base.CreateInstance(itemType);  
				SIDLBase source = (SIDLBase)this.Context.Instance;

				string name = (string)this.Context.Instance.GetType().Name;  
				string schemaType =
					SIDLSchema.GetSchemaType(name, (string)this.Context.PropertyDescriptor.Name);
				if(schemaType.EndsWith(":item"))
				{
					throw new System.ArgumentException("Can not add to this collection, please use the visual editor");
				}

				SIDLBrowser.Instance.AddObject(source,this.Context.PropertyDescriptor.Name, item);  
			}
			catch(System.ArgumentException ex)
			{ 
				// Any ArgumentException, including the one thrown above, reaches the grid with the
				// same message and keeps the original as the inner exception.
				throw new System.ArgumentException("Can not add to this collection, please use the visual editor", ex);
			} 
			return item;
		}

		protected override System.Type[] CreateNewItemTypes() 
		{ 
			return types;
		}

		protected override System.Object SetItems(System.Object editValue, System.Object[] value) 
		{ 
			System.Object retval = base.SetItems(editValue, value);
			this.Context.PropertyDescriptor.SetValue(this.Context.Instance, retval);
			return retval;
		}
	}
}
