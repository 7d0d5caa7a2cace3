using System;
using System.Drawing;
using SIDL;

namespace BELTATRA.Glyphs
{
	public delegate void CollectionChangedHandler(object sender, EventArgs e);
	
	// Interface for object that is drawn from a set of frames
	public interface IAnimated
	{
		bool IsAnimated{get;set;}
		Image[] Images{get;}		
	}
	public enum ButtonState
	{
		Normal		= 0,
		Pressed		= 1,
		Flyby		= 2,
		Disabled	= 3,
		PressedFlyby= 4
	}
}
