/*
 * Converts between reference properties and the item names shown in a PropertyGrid. A reference is
 * shown as its item string, with a closed dropdown of candidate names from SIDLBrowser. Text
 * entered there is resolved back into an object through SIDLBrowser.FindNodeByItem and
 * CreateObject. IsReference asks SIDLSchema whether a property's schema type ends in ":item", and
 * that decides whether the dropdown is offered and whether sub-properties are hidden.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace SIDL
{
	internal class ReferenceConverter : NodeExpandableObjectConverter
	{
		/// <summary>
		/// Empty fallback that GetStandardValues returns when the browser has no choices, so the
		/// dropdown shows nothing instead of failing.
		/// </summary>
		static TypeConverter.StandardValuesCollection defaultRelations;
		static ReferenceConverter()
		{
			string[] defaults = new string[]{};

			defaultRelations = new TypeConverter.StandardValuesCollection(defaults);
		}



		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value,
			Attribute[] filter)
		{
			PropertyDescriptorCollection pdc = null;
			SIDLBase sidlBase = (SIDLBase)value;

			// An object with a null or empty item gets an extra RuntimeBrowsableFilter appended
			// after the caller's filters, while a named object keeps the caller's filters
			// unchanged.
			if((sidlBase.item == null) || 
				(sidlBase.item == string.Empty))
			{
				// run-time {BrowsableID}: 0
				Attribute[] filterWithBrowsableAttribute = new Attribute[filter.Length + 1];
				filter.CopyTo(filterWithBrowsableAttribute, 0);
				filterWithBrowsableAttribute[filter.Length] = new RuntimeBrowsableFilter(RuntimeBrowsableFilter.Filter.NotBrowsable);
				pdc = TypeDescriptor.GetProperties(value, filterWithBrowsableAttribute);
			}
			else
			{
				pdc = TypeDescriptor.GetProperties(value, filter);
			}
			return pdc;
		}

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			// Reference properties are edited only as a name from the dropdown and are not
			// expanded into child rows.
			if(IsReference(context))
			{
				return false;
			}
			return true;
		}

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

		/// <summary>
		/// Only strings are handled here. A non-empty name is looked up as a node and turned into a
		/// new object, and an empty string yields null. Every failure, including the
		/// ArgumentException raised inside, ends up rewrapped as an ApplicationException with a
		/// "ConvertFrom:" prefix.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object value)
		{
			try
			{
				if(value is string)
				{
					try
					{
						string item = (string)value;
						if((item != null) && (item != string.Empty))
						{
							XmlNode n = SIDLBrowser.Instance.FindNodeByItem(item);
							return SIDLBrowser.Instance.CreateObject(n);
						}
						// Selecting or typing an empty string clears the reference.
						return null;
					}
					catch
					{
					}
					throw new ArgumentException("Can not convert '" + (string)value + 
						"' to type " + "SIDLBase");
				}

				return base.ConvertFrom(context, info, value);
			}
			catch(Exception ex)
			{
				throw new ApplicationException("ConvertFrom:" + ex.Message);
			}
		}

		public override object ConvertTo(ITypeDescriptorContext context,
			CultureInfo culture,object value,Type destType)  
		{   
			try
			{
				if(destType == typeof(InstanceDescriptor))
				{
					throw new ApplicationException("What you say!");
				}
				else if(destType == typeof(string)) 
				{		 
					// BaseType is compared exactly, so only direct subclasses of SIDLBase return
					// their item. A plain SIDLBase or a deeper subclass falls through to
					// base.ConvertTo.
					if(((value != null) && (value.GetType().BaseType == typeof(SIDLBase))))
					{
						return ((SIDLBase)value).item;
					}
				}  
			}
			catch(Exception ex)
			{
				throw new ApplicationException("ConvertTo:\n" + ex.Message);
			}

			return base.ConvertTo(context, culture, value, destType);
		}



		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			// The dropdown list is offered only for properties that the schema marks as item
			// references.
			return (IsReference(context));
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}


		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			try
			{
				string associatedType = "";
				SIDLBase parentObj = (SIDLBase)context.Instance;
				PropertyInfo pInf = context.Instance.GetType().GetProperty(context.PropertyDescriptor.Name);

				// Takes the second dot-separated part of the full type name, so a property type of
				// "SIDL.Button" gives "Button" as the key passed to GetReferenceChoices.
				associatedType = pInf.PropertyType.ToString().Split('.')[1];

				
				string[] choices = SIDLBrowser.Instance.GetReferenceChoices(associatedType);

				
				if(choices != null && choices.Length >= 1)
				{
					return new TypeConverter.StandardValuesCollection(choices);
				}
				return defaultRelations;
			}
			catch(Exception ex)
			{
				throw new ApplicationException("GetStandardValues:\n" + ex.Message);
			}
		}

		protected bool IsReference(ITypeDescriptorContext context)
		{
			try
			{
				// A null context, an array instance or a missing property descriptor means there
				// is no single property to check, so these cases are never treated as references.
				if(context == null || context.Instance is System.Array)
				{
					return false;
				}
				if(context.PropertyDescriptor == null)
				{
					return false;
				}
				// The schema is keyed by the owning class's simple type name, taken in the same
				// way as in GetStandardValues, together with the property name.
				string schemaType = SIDLSchema.GetSchemaType(context.Instance.GetType().ToString().Split('.')[1],
					context.PropertyDescriptor.Name);
				if(schemaType.EndsWith(":item"))
				{
					return true;
				}
				return false;
			}
			catch(Exception ex)
			{
				throw new ApplicationException("IsReference:\n" + ex.Message);
			}
		}
	}
}
