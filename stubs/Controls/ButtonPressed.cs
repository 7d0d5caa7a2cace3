// Stand-in for the control library's enum of GroupBar's pressed parts, which this copy lacks.
namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Which part of a GroupBar the mouse is pressing: nothing, a bar, or a scroll button.
	/// </summary>
	public enum ButtonPressed
	{
		None,
		GroupBar,
		ScrollUp,
		ScrollDown
	}
}
