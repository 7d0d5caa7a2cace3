/*
 * Edits RGB values in a PropertyGrid as "alpha, red, green, blue" text and also converts to and
 * from System.Drawing.Color. Both incoming paths write their channel values into the object
 * already held by the owning property, which they get through GetNodeObject. Outgoing text and
 * Color values are built from the RGB object's channels.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;

namespace SIDL
{
	internal class SIDLRGBConverter : NodeExpandableObjectConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type t)
		{
			if(t == typeof(string) || t == typeof(Color))
				return true;
			return base.CanConvertFrom(context, t);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context,System.Type destType)
		{
			if(destType == typeof(InstanceDescriptor) || destType == typeof(string) || destType == typeof(Color))
				return true;
			return base.CanConvertTo(context, destType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object value)
		{
			if(value is string)
			{
				try
				{			
					string[] v = ((string)value).Split(new char[] {','});

					// Four parts are required, with alpha first. For example, "255,128,0,64" gives
					// alpha 255, red 128, green 0 and blue 64.
					if(v.GetUpperBound(0) != 3)
						throw new Exception();

					int alpha = 0, red = 0, green = 0, blue = 0;
					alpha = int.Parse(v[0]);
					red = int.Parse(v[1]);
					green = int.Parse(v[2]);
					blue = int.Parse(v[3]);

					// Each channel must be between 0 and 255. The specific messages thrown here
					// are caught below and replaced by the generic "Can not convert" message, so
					// callers never see which channel failed.
					if(alpha < 0 || alpha > 255)
					{
						throw new ArgumentException("Alpha can not be less than 0 or greater than 255");
					}
					if(red < 0 || red > 255)
					{
						throw new ArgumentException("Red can not be less than 0 or greater than 255");
					}
					if(green < 0 || green > 255)
					{
						throw new ArgumentException("Green can not be less than 0 or greater than 255");
					}
					if(blue < 0 || blue > 255)
					{
						throw new ArgumentException("Blue can not be less than 0 or greater than 255");
					}

					RGB rgb = (RGB)GetNodeObject(context);
					rgb.Alpha = alpha;
					rgb.R = red;
					rgb.G = green;
					rgb.B = blue;
					return rgb;
				}
				catch
				{
				}
				throw new ArgumentException("Can not convert '" + (string)value + 
					"' to type " + "RGB");
			}
			else if(value is Color)
			{
				try
				{
					Color sysColor = (Color)value;
					RGB drColor = (RGB)GetNodeObject(context);
					// Copies the four byte channels of the Color directly, so no range check is
					// needed.
					drColor.Alpha = sysColor.A;
					drColor.R = sysColor.R;
					drColor.G = sysColor.G;
					drColor.B = sysColor.B;
					return drColor;
				}
				catch
				{
				}
				throw new ArgumentException("Can not convert '" + value.ToString() + 
					"' to type " + "RGB");
			}

			return base.ConvertFrom(context, info, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context,
			CultureInfo culture,object value,Type destType)  
		{   
			if(destType == typeof(InstanceDescriptor))
			{
				throw new ApplicationException("What you say!");
			}
			else if((destType == typeof(string) && value is RGB))
			{		 
				RGB drColor = (RGB)value;
				// Separates with ", ". ConvertFrom still reads this back, because int.Parse
				// ignores the spaces, so "255, 128, 0, 64" round-trips.
				return drColor.Alpha + ", "
					+ drColor.R + ", " + drColor.G
					+ ", " + drColor.B;
			}  
			else if((destType == typeof(Color) && value is RGB))
			{		 
				RGB drColor = (RGB)value;
				// Color.FromArgb throws ArgumentException if any channel lies outside 0 to 255.
				return Color.FromArgb(drColor.Alpha, drColor.R,
					drColor.G, drColor.B);
			}  

			return base.ConvertTo(context, culture, value, destType);
		}	  
	}
}
