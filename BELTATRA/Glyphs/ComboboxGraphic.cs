using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using SIDL;
using Point = System.Drawing.Point;

namespace BELTATRA.Glyphs
{
    /// <summary>
    /// A Combobox Graphic.
    /// </summary>
    public class ComboboxGraphic:ControlGraphic
    {
        //Parsed from a reference to Combobox or from the result of SIDLObject cast to a Combobox
		protected SIDL.Combobox mCombobox;
        protected BELTATRA.Glyphs.ButtonTemplate mButtonTemplate = new ButtonTemplate();// Hard coded values for use when no actual template is supplied

        /// <summary>
        /// Construct a default combobox
        /// </summary>
		public ComboboxGraphic()
		{}

        /// <summary>
        /// Construct a ComboboxGraphic wrapped around the combobox
        /// </summary>
		public ComboboxGraphic(Combobox combobox)
		{
			mCombobox=combobox;
			SIDLObject=combobox;
		}

        /// <summary>
        /// Construct a ComboboxGraphic wrapped around the combobox and set the position
        /// </summary>
		public ComboboxGraphic(Point graphicPosition, Combobox combobox):this(combobox)
		{
			Location=graphicPosition;
		}

        /// <summary>
        /// Construct a ComboboxGraphic wrapped around the combobox and set the Parent
        /// </summary>
		public ComboboxGraphic(Combobox combobox, IGraphicComposite parent)
		{
			Parent=parent;
			SIDLObject=combobox;
		}

        /// <summary>
        /// <see cref="IGraphic.SIDLObject"/>
        /// </summary>
		public override SIDLBase SIDLObject 
		{
			get
			{
				return mCombobox;
			}
			set
			{
				base.SIDLObject=value;
				mCombobox=(SIDL.Combobox)value;

                SetupButtonTemplate();
			}
		}

        /// <summary>
        /// Build the drop down button template at the right edge of the window
        /// </summary>
        protected void SetupButtonTemplate()
        {
            if(mCombobox==null || mCombobox.Button==null || mCombobox.Button.Normal==null || mCombobox.Button.Normal.Frames.Count<1)
                return;
            mButtonTemplate = new ButtonTemplate(mCombobox.Button,new Rectangle(WindowBounds.Width+WindowBounds.X - ((SIDL.Frame)mCombobox.Button.Normal.Frames[0]).Size.CX,WindowBounds.Y,((SIDL.Frame)mCombobox.Button.Normal.Frames[0]).Size.CX,WindowBounds.Height),null);
        }

        /// <summary>
        /// Update our size when we're told to
        /// </summary>
        /// <param name="sender">object calling the function</param>
        /// <param name="e">information for determining what has changed</param>
        protected override void UpdateSize(object sender,SIDL.NodeValueChangedArgs e)
        {
            if(mCombobox==null || mCombobox.Button==null || mCombobox.Button.Normal==null || mCombobox.Button.Normal.Frames.Count<1)
                return;

            base.UpdateSize (sender, e);
            mButtonTemplate.Recalculate(new Rectangle(WindowBounds.Width+WindowBounds.X -((SIDL.Frame)mCombobox.Button.Normal.Frames[0]).Size.CX,WindowBounds.Y,((SIDL.Frame)mCombobox.Button.Normal.Frames[0]).Size.CX,WindowBounds.Height));
        }

        /// <summary>
        /// Update locals when SIDL object has changed values.
        /// </summary>
        /// <param name="sender">object calling the function</param>
        /// <param name="e">information for determining what has changed</param>
        protected override void SIDLObjectNodeValueChanged(object sender,SIDL.NodeValueChangedArgs e)
        {
            if(!mButtonTemplate.IsLoaded || mButtonTemplate.Template != mCombobox.Button)
                SetupButtonTemplate();
            base.SIDLObjectNodeValueChanged (sender, e);
        }
        #region Functions 
        /// <summary>
        /// <see cref="IGraphic.StopAnimation"/> 
        /// </summary>
        public override void StopAnimation()
        {
            base.StopAnimation ();
            mButtonTemplate.StopAnimation();
        }

        /// <summary>
        /// <see cref="IGraphic.CheckAnimation"/> 
        /// </summary>
        public override bool CheckAnimation()
        {
            if(base.CheckAnimation())
                HasChanges=true;
            if(mButtonTemplate.CheckAnimation())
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
                if(base.IsAnimated || mButtonTemplate.IsAnimated)
                    return true;
                return false;
            }
        }
        
        /// <summary>
        /// <see cref="IGraphic.Draw"/>
        /// </summary>
        public override void Draw(Graphics g)
        {
            if(!Visible)
                return;

            if(mImage==null)
                RebuildImage();

            if(HasChanges)
            {
                Graphics myGraphics = System.Drawing.Graphics.FromImage(mImage);
                myGraphics.Clear(Color.Transparent);
                MyGraphics.Setup(myGraphics);
                base.Draw(myGraphics);

                mButtonTemplate.Draw(myGraphics);
                myGraphics.Dispose();
                HasChanges=false;
            }
            g.DrawImage(mImage,X,Y);
        }
        #endregion Functions 
    }
}
