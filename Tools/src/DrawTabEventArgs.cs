/*
 * Carries one tab's drawing data to a paint handler, adding an interior rectangle, settable colors
 * and three default-drawing callbacks to the standard item-drawing arguments. A handler can draw
 * some parts itself and leave the rest to the creator's default drawing by calling DrawBackground,
 * DrawBorders or DrawInterior. Each of these invokes its callback with these same arguments, or
 * does nothing when no callback was given.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Summary description for DrawTabEventArgs.
	/// </summary>
	public class DrawTabEventArgs : DrawItemEventArgs
	{
		/// <exclude/>
		public delegate void DrawDefaultBackground(DrawTabEventArgs drawItemInfo);
		/// <exclude/>
		public delegate void DrawDefaultBorders(DrawTabEventArgs drawItemInfo);
		/// <exclude/>
		public delegate void DrawDefaultInterior(DrawTabEventArgs drawItemInfo);
		
		/// <summary>
		/// Supplied by whoever raises the event; the Draw methods below call them with this
		/// instance.
		/// </summary>
		internal DrawDefaultBackground defaultDrawBackground;
		internal DrawDefaultBorders defaultDrawBorders;
		internal DrawDefaultInterior defaultDrawInterior;
		 
		/// <summary>
		/// Settable copies kept apart from the base class's own colors; setting them changes what
		/// BackColor and ForeColor return here, not the base class values.
		/// </summary>
		private Color backColor;
		private Color foreColor;
		private Rectangle rectInterior; 

		/// <summary>
		/// Real constructor
		/// </summary>
		/// <param name="g"></param>
		/// <param name="font"></param>
		/// <param name="bounds"></param>
		/// <param name="index"></param>
		/// <param name="state"></param>
		/// <param name="foreColor"></param>
		/// <param name="backColor"></param>
		/// <param name="boundsInterior"></param>
		/// <param name="defaultDrawBackground"></param>
		/// <param name="defaultDrawBorders"></param>
		/// <param name="defaultDrawInterior"></param>
		public DrawTabEventArgs(Graphics g,
			Font font,
			Rectangle bounds,
			int index,
			DrawItemState state,
			Color foreColor,
			Color backColor,
			Rectangle boundsInterior,
			DrawDefaultBackground defaultDrawBackground,
			DrawDefaultBorders defaultDrawBorders,
			DrawDefaultInterior defaultDrawInterior) : base(g, font, bounds, index, state, foreColor, backColor)
		{
			this.defaultDrawBackground = defaultDrawBackground;
			this.defaultDrawBorders = defaultDrawBorders;
			this.defaultDrawInterior = defaultDrawInterior;
			this.backColor = backColor;
			this.foreColor = foreColor;
			// The interior bounds are stored as given and exposed read-only.
			this.rectInterior = boundsInterior;
		}

		/// <summary>
		/// Gets the backColor
		/// </summary>
		public Color BackColor
		{
			get
			{
				return backColor;
			}

			set
			{
				backColor = value;
			}
		}

		/// <summary>
		/// Gets the foreColor
		/// </summary>
		public Color ForeColor
		{
			get
			{
				return foreColor;
			}

			set
			{
				foreColor = value;
			}
		}

		/// <summary>
		/// Gets the Interior Bounds
		/// </summary>
		public Rectangle BoundsInterior
		{
			get
			{
				return rectInterior; 
			}
		}

		/// <summary>
		/// DrawsBackground
		/// </summary>
		public override void DrawBackground()
		{
			// Replaces the base fill entirely, so with no callback nothing is drawn.
			if(defaultDrawBackground != null)
				defaultDrawBackground(this); 
		}

		/// <summary>
		/// DrawsBorders
		/// </summary>
		public void DrawBorders()
		{
			if(defaultDrawBorders != null)
				defaultDrawBorders(this); 
		}

		/// <summary>
		/// Draws Interior
		/// </summary>
		public void DrawInterior()
		{
			if(defaultDrawInterior != null)
				defaultDrawInterior(this); 
		}
	}
}
