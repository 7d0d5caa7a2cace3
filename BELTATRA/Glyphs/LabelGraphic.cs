using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using SIDL;
using Point = System.Drawing.Point;

namespace BELTATRA.Glyphs
{
    /// <summary>
    /// A text label on the screen
    /// </summary>
    public class LabelGraphic:ControlGraphic
    {
        //Parsed from a reference to Label or from the result of SIDLObject cast to a Label
		protected SIDL.Label mLabel;
        
        /// <summary>
        /// Construct a default label
        /// </summary>
		public LabelGraphic()
		{}

        /// <summary>
        /// Construct a LabelGraphic wrapped around the label
        /// </summary>
		public LabelGraphic(SIDL.Label label)
		{
			SIDLObject=label;
		}

        /// <summary>
        /// Construct a LabelGraphic wrapped around the label and set the position
        /// </summary>
		public LabelGraphic(Point graphicPosition, SIDL.Label label):this(label)
		{
			Location=graphicPosition;
		}

        /// <summary>
        /// Construct a LabelGraphic wrapped around the label and set the Parent
        /// </summary>
		public LabelGraphic(SIDL.Label label, IGraphicComposite parent)
		{
			Parent=parent;
			SIDLObject=label;
		}

        /// <summary>
        /// <see cref="IGraphic.IsAnimated"/>
        /// </summary>
        public override bool IsAnimated
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        /// <summary>
        /// <see cref="IGraphic.SIDLObject"/>
        /// </summary>
		public override SIDLBase SIDLObject 
		{
			get
			{
				return mLabel;
			}
			set
			{
				base.SIDLObject=value;
				mLabel=(SIDL.Label)value;
			}
		}
        
        #region Functions 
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
                TemplateImagers.DrawString(myGraphics,new Rectangle(0,0,Width,Height),mLabel.AlignRight,mLabel.NoWrap,mLabel.AlignCenter,mLabel.Font,mLabel.TextColor.Color,mLabel.Text,mLabel.EQType);
				myGraphics.Dispose();
				HasChanges=false;
			}
			g.DrawImage(mImage,Location.X,Location.Y,Width,Height);
		}
        #endregion Functions 		
    }
}
