/*
 * Lets a designer edit a tab-style property whose value is a Type by showing and accepting style
 * names instead. The drop-down lists the names of renderer types registered with
 * TabRendererFactory whose extenders allow design mode, and because the list is exclusive, only
 * those names can be picked. Entered names are turned into types, and types back into names,
 * through ReflectionHelper; every other conversion goes to the base string converter.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Globalization;
using Syncfusion.Documentation;



namespace Syncfusion.Windows.Forms.Tools.Design
{
	/// <summary>
	/// Converts the <see cref="Syncfusion.Windows.Forms.Tools.TabStyle"></see> value to a System.Type
	/// </summary>
	/// <exclude/>
	[DocumentationExclude]
	public class TabStyleConverter : StringConverter
	{
		/// <summary>
		/// Gets a value indicating whether this converter can provide a standard set of values that can be picked from a list using the specified context.
		/// </summary>
		/// <returns>
		/// true if <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"></see> should be called to find a common set of values the object supports; otherwise, false.
		/// </returns>
		/// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.</param>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Gets a collection of standard values for the data type from a specified context. <see cref="Syncfusion.Windows.Forms.Tools.TabStyle"></see> registered in tab rendering pipline  is used to create standard values
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// Passing true keeps only renderers whose registered extender has ShowInDesignMode
			// set, so hidden styles never reach the list; the surviving types are then mapped to
			// their display names.
			ArrayList registeredTabTypes = TabRendererFactory.GetRegisteredRenderers(true);
			ArrayList tabStyleNames = ReflectionHelper.GetTabStyleNames(registeredTabTypes);
			return new StandardValuesCollection(tabStyleNames);
		}

		/// <summary>
		/// Gets a value indicating whether the list of standard values returned from <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"></see> is an exclusive list.
		/// </summary>
		/// <returns>
		/// true if the collection returned from <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"></see> is an exhaustive list of possible values; false if other values are possible.
		/// </returns>
		/// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.</param>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			// Returning true makes the designer treat the listed names as the complete set, not
			// accept free text.
			return true;
		}

		/// <summary>
		/// Returns whether can convert from the specified type
		/// </summary>
		/// <param name="context"></param>
		/// <param name="sourceType"></param>
		/// <returns></returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Strings are accepted explicitly, so names typed or picked in the designer reach
			// ConvertFrom.
			if(sourceType == typeof(string))
				return true;
			return base.CanConvertFrom (context, sourceType);
		}

		/// <summary>
		/// Returns whether can convert to the specified type
		/// </summary>
		/// <param name="context"></param>
		/// <param name="destinationType"></param>
		/// <returns></returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if(destinationType == typeof(string))
				return true;
			return base.CanConvertTo (context, destinationType);
		}

		/// <summary>
		/// Converts from the passedin type the TabType. Only accepts String as Source
		/// </summary>
		/// <param name="context"></param>
		/// <param name="culture"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// A string is taken as a style name and mapped to its registered type; whatever
			// ReflectionHelper returns is passed back without a further check.
			if(value is string)
			{
				return ReflectionHelper.GetTabTypeFromName((string) value);
			}
			return base.ConvertFrom (context, culture, value);
		}

		/// <summary>
		/// Converts from the TabType to the TabName if requested
		/// </summary>
		/// <param name="context"></param>
		/// <param name="culture"></param>
		/// <param name="value"></param>
		/// <param name="destinationType"></param>
		/// <returns></returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// Both conditions are needed: a Type going to string becomes its style name, while any
			// other value, a string included, falls to the base converter.
			if(destinationType == typeof(string) && value is Type) 
			{
				return ReflectionHelper.GetTabNameFromType((Type)value);
			}	
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}

}
