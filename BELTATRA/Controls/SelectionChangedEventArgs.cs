/*
 * Carries the selection composite handed to SelectionChanged listeners, read-only after
 * construction; the surface passes its current SelectedObjects.
 */
using BELTATRA.Glyphs;
using System;

namespace BELTATRA.Controls
{
	#region SelectionChangedEventArgs
	public class SelectionChangedEventArgs : EventArgs
	{
		#region Fields / Properties

		private GraphicComposite mSelectedObjects;

		public SelectionChangedEventArgs(GraphicComposite selectedObjects) 
		{
			this.mSelectedObjects = selectedObjects;
		}
		public GraphicComposite SelectedObjects
		{
			get { return this.mSelectedObjects; }
		}
		#endregion
	}
	#endregion
}
