/*
 * Wraps another PropertyDescriptor so that property grids and designers report the property as
 * read-only, while getting, setting, resetting, serialization checks and type and name queries are
 * all forwarded to the wrapped descriptor.
 */
using System;
using System.ComponentModel;
using Syncfusion.Collections;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	internal class MyReadOnlyPropertyDescriptor : PropertyDescriptor
	{
		PropertyDescriptor baseProp;

		/// <summary>
		/// The name comes from the wrapped descriptor, but the attributes come from attrArray, so
		/// this descriptor's attributes may differ from those of the wrapped one.
		/// </summary>
		internal MyReadOnlyPropertyDescriptor(PropertyDescriptor baseProp, Attribute[] attrArray) : base(baseProp.Name, attrArray)
		{
			this.baseProp = baseProp;
		}

		public override bool CanResetValue(object comp)
		{
			return baseProp.CanResetValue(comp);
		}

		public override bool ShouldSerializeValue(object component)
		{
			return baseProp.ShouldSerializeValue(component);
		}

		public override object GetValue(object comp)
		{
			return baseProp.GetValue(comp);
		}
		public override void ResetValue(object comp)
		{
			baseProp.ResetValue(comp);
		}
		public override void SetValue(object comp, object value)
		{
			baseProp.SetValue(comp, value);
		}
		public override Type ComponentType
		{
            get
			{
                return baseProp.ComponentType;
			}
        }
		public override string DisplayName
		{
            get { return baseProp.DisplayName; }
        }
		/// <summary>
		/// This is the only overridden member that ignores the wrapped descriptor.
		/// </summary>
		public override bool IsReadOnly{
            get
			{
                return true;
			}
        }
		public override Type PropertyType {
            get { 
                return baseProp.PropertyType;
			}
        }
    }
}
