// Stand-in for the control library's design-time editors and attributes, which this copy lacks.
using System;
using System.Drawing.Design;

namespace Syncfusion.Windows.Forms.Design
{
	/// <summary>
	/// Design-time editor of a tab control's style; does nothing at run time.
	/// </summary>
	public class TabStyleEditor : UITypeEditor
	{
	}

	/// <summary>
	/// Design-time editor of an image index; does nothing at run time.
	/// </summary>
	public class ImageIndexEditor : UITypeEditor
	{
	}
}

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Names the type of child control a designer adds to the control.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class DefaultChildTypeAttribute : Attribute
	{
		private Type childType;

		public DefaultChildTypeAttribute(Type childType)
		{
			this.childType = childType;
		}

		public Type ChildType
		{
			get { return childType; }
		}
	}
}
