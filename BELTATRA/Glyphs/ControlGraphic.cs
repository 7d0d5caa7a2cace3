using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using SIDL;

namespace BELTATRA.Glyphs
{
	/// <summary>
	/// A control on the screen drawn with its window template
	/// </summary>
	public class ControlGraphic:ScreenPieceGraphic
	{
        //Parsed from a reference to Control or from the result of SIDLObject cast to a Control
        protected SIDL.Control mControl;

		protected BELTATRA.Glyphs.Styles MyStyles;
        protected WindowTemplate mWindowTemplate = new WindowTemplate();

        /// <summary>
        /// Constructor
        /// </summary>
        public ControlGraphic()
        {}

        /// <summary>
        /// <see cref="IGraphic.WindowBounds"/> 
        /// </summary>
        public override Rectangle WindowBounds
        {
            get
            {
                return mWindowTemplate.WindowBounds;
            }
        }

        /// <summary>
        /// <see cref="IGraphic.SIDLObject"/>
        /// </summary>
        public override SIDLBase SIDLObject 
        {
            get
            {
                return mControl;
            }
            set
            {
                base.SIDLObject = value;
                mControl = (SIDL.Control)value;

				MyStyles.VScroll = mControl.Style_VScroll;
				MyStyles.HScroll = mControl.Style_HScroll;
				MyStyles.Border = mControl.Style_Border;
				MyStyles.Transparent = mControl.Style_Transparent;

				mWindowTemplate = new WindowTemplate(mControl.DrawTemplate,MyStyles,new Rectangle(0,0,Width,Height),(SIDL.Control)SIDLObject);
            }
        }

        /// <summary>
        /// Update our size when we're told to
        /// </summary>
        /// <param name="sender">object calling the function</param>
        /// <param name="e">information for determining what has changed</param>
        protected override void UpdateSize(object sender,SIDL.NodeValueChangedArgs e)
        {
            base.UpdateSize (sender, e);
            mWindowTemplate.Recalculate(new Rectangle(0,0,Width,Height));
        }

        /// <summary>
        /// Update locals when SIDL object has changed values.
        /// </summary>
        /// <param name="sender">object calling the function</param>
        /// <param name="e">information for determining what has changed</param>
        protected override void SIDLObjectNodeValueChanged(object sender,SIDL.NodeValueChangedArgs e)
        {
            if(!mWindowTemplate.IsLoaded || mWindowTemplate.WindowDrawTemplate != mControl.DrawTemplate)
                mWindowTemplate = new WindowTemplate(mControl.DrawTemplate,MyStyles,new Rectangle(0,0,Width,Height),(SIDL.Control)SIDLObject);
            base.SIDLObjectNodeValueChanged (sender, e);
        }
        
        #region Functions 
        /// <summary>
        /// Check if any of the pieces change
        /// </summary>
        protected bool CheckPieces
        {
            get
            {
                for(int i=0;i<Count;i++)
                    if(this[i].HasChanges)
                        return true;
                return false;
            }
        }

        /// <summary>
        /// <see cref="IGraphic.StopAnimation"/> 
        /// </summary>
        public override void StopAnimation()
        {
            base.StopAnimation ();
            mWindowTemplate.StopAnimation();
        }

        /// <summary>
        /// <see cref="IGraphic.CheckAnimation"/> 
        /// </summary>
        public override bool CheckAnimation()
        {
            if(base.CheckAnimation())
                HasChanges=true;
        	if(mWindowTemplate.CheckAnimation())
        	    HasChanges=true;
        	return HasChanges;
        }

        /// <summary>
        /// <see cref="IGraphic.IsAnimated"/>
        /// </summary>
        public override bool IsAnimated
        {
            get
            {
                if(base.IsAnimated || mWindowTemplate.IsAnimated)
                    return true;
                return false;
            }
        }
		
		/// <summary>
		/// <see cref="IGraphic.Draw"/>
		/// </summary>
		public override void Draw(Graphics g)
		{
			if (!Visible)
				return;

			mWindowTemplate.Draw(g);
		}
        #endregion Functions 
	}
}
