using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using SIDL;
using Point = System.Drawing.Point;

namespace BELTATRA.Glyphs
{
    /// <summary>
    /// STMLbox Graphic
    /// </summary>
    public class STMLboxGraphic:ControlGraphic
    {
        //Parsed from a reference to STMLbox or from the result of SIDLObject cast to a STMLbox
		protected SIDL.STMLbox mSTMLbox;

        /// <summary>
        /// Construct a default STMLbox
        /// </summary>
		public STMLboxGraphic()
		{}

        /// <summary>
        /// Construct a Graphic wrapped around the stmlbox
        /// </summary>
		public STMLboxGraphic(STMLbox stmlbox)
		{
			SIDLObject=stmlbox;
		}

        /// <summary>
        /// Construct a Graphic wrapped around the stmlbox and set the position
        /// </summary>
		public STMLboxGraphic(Point graphicPosition, STMLbox stmlbox):this(stmlbox)
		{
			Location=graphicPosition;
		}

        /// <summary>
        /// Construct a Graphic wrapped around the stmlbox and set the Parent
        /// </summary>
		public STMLboxGraphic(STMLbox stmlbox, IGraphicComposite parent)
		{
			Parent=parent;
			SIDLObject=stmlbox;
		}

        /// <summary>
        /// <see cref="IGraphic.SIDLObject"/>
        /// </summary>
		public override SIDLBase SIDLObject 
		{
			get
			{
				return mSTMLbox;
			}
			set
			{
				base.SIDLObject=value;
				mSTMLbox=(SIDL.STMLbox)value;
			}
		}
        
		/// <summary>
		/// <see cref="IGraphic.Draw"/>
		/// </summary>
		public override void Draw(Graphics g)
		{
			if (!Visible)
				return;

			if(mImage==null)
				RebuildImage();

			if(HasChanges)
			{
				// Create a handle to the graphic
				Graphics myGraphics = System.Drawing.Graphics.FromImage(mImage);
				MyGraphics.Setup(myGraphics);
				// Clear the graphics
				myGraphics.Clear(Color.Transparent);
				
				base.Draw(myGraphics);
				myGraphics.Dispose();
				
				HasChanges=false;
			}

			g.DrawImage(mImage,Location.X,Location.Y);
		}
	}
}
