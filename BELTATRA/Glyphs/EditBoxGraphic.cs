using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using SIDL;
using Point = System.Drawing.Point;

namespace BELTATRA.Glyphs
{
    /// <summary>
    /// An edit field on the screen
    /// </summary>
    public class EditboxGraphic:ControlGraphic
    {
        //Parsed from a reference to Editbox or from the result of SIDLObject cast to an Editbox
		protected SIDL.Editbox mEditbox;

        /// <summary>
        /// Construct a default edit box
        /// </summary>
		public EditboxGraphic()
		{}

        /// <summary>
        /// Construct a EditboxGraphic wrapped around the editbox
        /// </summary>
		public EditboxGraphic(Editbox editbox)
		{
			SIDLObject=editbox;
		}

        /// <summary>
        /// Construct a EditboxGraphic wrapped around the editbox  and set the position
        /// </summary>
		public EditboxGraphic(Point graphicPosition, Editbox editbox):this(editbox)
		{
			Location=graphicPosition;
		}

        /// <summary>
        /// Construct a EditboxGraphic wrapped around the editbox and set the Parent
        /// </summary>
		public EditboxGraphic(Editbox editbox, IGraphicComposite parent)
		{
			Parent=parent;
			SIDLObject=editbox;
		}
        
        /// <summary>
        /// <see cref="IGraphic.SIDLObject"/>
        /// </summary>
		public override SIDLBase SIDLObject 
		{
			get
			{
				return mEditbox;
			}
			set
			{
				base.SIDLObject=value;
				mEditbox=(SIDL.Editbox)value;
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
