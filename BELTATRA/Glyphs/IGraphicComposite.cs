using System.Drawing;
using System.Windows.Forms;

namespace BELTATRA.Glyphs
{
	/// <summary>
	/// What a graphic and the surface it sits on share: placement, visibility and mouse hooks.
	/// </summary>
	public interface IGraphicComposite
	{
		IGraphicComposite Parent{get;set;}

		int Width{get;set;}
		int Height{get;set;}
		Point Location{get;set;}
		Size Size{get;set;}
		Rectangle Bounds{get;set;}
		/// <summary>
		/// The inner area that holds the children, relative to this graphic.
		/// </summary>
		Rectangle WindowBounds{get;}
		bool Visible{get;set;}

		void OnMouseEnter(MouseEventArgs e);
		void OnMouseLeave(MouseEventArgs e);
		void OnMouseDown(MouseEventArgs e);
		void OnMouseMove(MouseEventArgs e);
		void OnMouseUp(MouseEventArgs e);
	}
}
