/*
 * Supplies the shared helper that node-backed type converters use to fetch the current value of
 * the property being edited, so that parsed text is written into that existing object rather than
 * a fresh one.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;

namespace SIDL
{
	internal abstract class NodeExpandableObjectConverter : ExpandableObjectConverter
	{
		protected object GetNodeObject(ITypeDescriptorContext context)
		{
			try
			{
				PropertyInfo pInf = context.Instance.GetType().GetProperty(context.PropertyDescriptor.Name);

				object rgbObj = pInf.GetValue(context.Instance, null);

				if(rgbObj == null)
				{
					// A null property value is replaced by a new instance from the SIDL assembly,
					// whose type name is "SIDL." plus the property type's simple name.
					rgbObj = Activator.CreateInstance("SIDL","SIDL." + pInf.PropertyType.Name).Unwrap();
				}
				return rgbObj;
			}
			catch(Exception ex)
			{
				throw new ApplicationException("GetNodeObject:\n" + ex.Message);
			}
		}
	}
}
