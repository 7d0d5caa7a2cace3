/*
 * Decides where the dropdown calculator popup appears on screen. GetPreferredLocation tries four
 * sources in order and returns the first that applies, together with the alignment used: the
 * location offered by the popup parent, a fixed DiscreetLocation, a spot computed from the owning
 * control's bounds, and finally a fixed fallback at (1,1).
 */
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Summary description for PopupCalculatorContainer.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExcludeAttribute]
	internal class PopupCalculatorContainer : PopupControlContainer
	{
		private PopupCalculator calculator;

		public PopupCalculatorContainer(PopupCalculator calculator)
		{
			this.calculator = calculator;
		}

		// Overrides
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		public override Point GetPreferredLocation(PopupRelativeAlignment prevAlignment, out PopupRelativeAlignment newAlignment)
		{
			Point pt;
			if (this.PopupParent != null)
			{
				pt = this.PopupParent.GetLocationForPopupAlignment(prevAlignment, out newAlignment);
				// Point.Empty counts as no answer here and for DiscreetLocation, so a real
				// location of (0,0) falls through to the next choice.
				if (pt != Point.Empty)
					return pt;
			}

			if (this.DiscreetLocation != Point.Empty)
			{
				newAlignment = PopupRelativeAlignment.TopLeft;
				return this.DiscreetLocation;
			}


			Point ptDefault = Point.Empty;
			if (this.ParentControl != null)
			{
				Rectangle bounds = this.ParentControl.Bounds;
				if (this.calculator.PopupCalculatorAlignment == CalculatorPopupAlignment.Left)
					ptDefault = PopupUtils.ComputeDefaultPopupAlignment(prevAlignment, out newAlignment, 
						PopupRelativeAlignment.BottomLeft, PopupRelativeAlignment.BottomLeft, bounds);
				else
					ptDefault = PopupUtils.ComputeDefaultPopupAlignment(prevAlignment, out newAlignment, 
						PopupRelativeAlignment.BottomRight, PopupRelativeAlignment.BottomLeft, bounds);
					
				// Bounds are in the parent's client coordinates, so the point is mapped to the
				// screen. Without a parent, the point is returned unmapped.
				if (this.ParentControl.Parent != null)
					ptDefault = this.ParentControl.Parent.PointToScreen(ptDefault);
			}
			else
			{
				newAlignment = PopupRelativeAlignment.TopLeft;
				ptDefault = new Point(1, 1);
			}

			return ptDefault;
		}
	}
}
