/*
 * Hooks the designer's serializer lookup without ever supplying a serializer. When a control
 * collection is about to be serialized, it first has the tab control designer strip the child
 * controls that must not be written to code. Returning null tells the serialization manager to
 * keep looking, so the normal collection serializer still does the work.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using Microsoft.Win32;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Documentation;

namespace Syncfusion.Windows.Forms.Tools.Design
{
	/// <summary>
	/// The Provider of Serializer: This has to be attached to the CodeDomSerializerProvider service
	/// </summary>
	/// <exclude/>
	[DocumentationExclude]
	public class TabControlCollectionSerializationProvider : IDesignerSerializationProvider
	{
		private Control.ControlCollection collectionToWatch;
		private ITabControlExtDesigner notifyDesigner;

		/// <summary>
		/// Initializes the collection to wtach and the designer to notify pain downs the notification chain
		/// </summary>
		/// <param name="collectionToWatch"></param>
		/// <param name="notifyDesigner"></param>
		public TabControlCollectionSerializationProvider(Control.ControlCollection collectionToWatch, ITabControlExtDesigner notifyDesigner)
		{
			this.collectionToWatch = collectionToWatch;
			this.notifyDesigner = notifyDesigner;
		}

		/// <summary>
		/// Return the Serializer which removes those items which won't be serialized as polymorphic tabs with regards to the code model
		/// </summary>
		/// <param name="manager"></param>
		/// <param name="currentSerializer"></param>
		/// <param name="objectType"></param>
		/// <param name="serializerType"></param>
		/// <returns></returns>
		public virtual Object GetSerializer(
			IDesignerSerializationManager manager,
			object currentSerializer,
			Type objectType,
			Type serializerType)
		{
			if(objectType != null)
			{
				// Matches ControlCollection and any subclass; the designer is called on each such
				// lookup, and a null objectType skips the check entirely.
				if(objectType.IsSubclassOf(typeof(Control.ControlCollection)) || objectType == typeof(Control.ControlCollection))
				{
					notifyDesigner.RemoveUnserializableChildControls();
				}
			}
			return null;
		}		
	}
}
