/*
 * Edits size values in a PropertyGrid as "CX,CY" text. Parsing writes the two numbers into the
 * object already held by the owning property, which it gets through GetNodeObject. Formatting
 * joins CX and CY with a comma. Instance creation hands back the object that owns the property
 * instead of building a new one.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;

namespace SIDL
{
	internal class SIDLSizeConverter : NodeExpandableObjectConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type t)
		{
			if(t == typeof(string))
				return true;
			return base.CanConvertFrom(context, t);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context,System.Type destType)
		{
			if(destType == typeof(InstanceDescriptor) || destType == typeof(string))
				return true;
			return base.CanConvertTo(context, destType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object value)
		{
			if(value is string)
			{
				try
				{
					string item = (string)value;
					string[] v = item.Split(new char[] {','});

					// Exactly two parts are required. "40,12" becomes CX=40, CY=12, and anything
					// else falls to the ArgumentException below.
					if(v.GetUpperBound(0) != 1)
						throw new Exception();

					int cx = 0, cy = 0;
					cx = int.Parse(v[0]);
					cy = int.Parse(v[1]);

					Size size = (Size)GetNodeObject(context);
					size.CX = cx;
					size.CY = cy;
					return size;
				}
				catch
				{
				}
				throw new ArgumentException("Can not convert '" + (string)value + 
					"' to type " + "Size");
			}
			
			return base.ConvertFrom(context, info, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context,
			CultureInfo culture,object value,Type destType)  
		{   
			if((destType == typeof(string) && value is Size))
			{		 
				Size size = (Size)value;
				// Uses no space after the comma, which matches the format ConvertFrom expects.
				return size.CX.ToString() + "," + size.CY.ToString(); 
			}  

			return base.ConvertTo(context, culture, value, destType);
		}

		/// <summary>
		/// Ignores propertyValues and returns the object that owns the property.
		/// </summary>
		public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
		{
			return context.Instance;
		}
	}
}
