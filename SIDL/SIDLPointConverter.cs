/*
 * Edits point values in a PropertyGrid as "X,Y" text and shows them in the same form. Parsing
 * writes X and Y into the object already held by the owning property, which it gets through
 * GetNodeObject.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;

namespace SIDL
{
	internal class SIDLPointConverter : NodeExpandableObjectConverter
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

					// Exactly two comma-separated parts are required. "10,20" has an upper bound
					// of 1 and passes, while "10,20,30" has 2 and is rejected.
					if(v.GetUpperBound(0) != 1)
						throw new Exception();

					int x = 0, y = 0;
					// int.Parse accepts surrounding whitespace, so "10, 20" also parses.
					x = int.Parse(v[0]);
					y = int.Parse(v[1]);

					Point point = (Point)GetNodeObject(context);
					point.X = x;
					point.Y = y;
					return point;
				}
				catch
				{
				}
				throw new ArgumentException("Can not convert '" + (string)value + 
					"' to type " + "Point");
			}
			
			return base.ConvertFrom(context, info, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context,
			CultureInfo culture,object value,Type destType)  
		{   
			if((destType == typeof(string) && value is Point))
			{		 
				Point point = (Point)value;
				// Writes no space after the comma, so X=10, Y=20 becomes "10,20", which
				// ConvertFrom reads back.
				return point.X + "," + point.Y;
			}  
			return base.ConvertTo(context, culture, value, destType);
		} 

	}
}
