using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using SIDL;
using Point = System.Drawing.Point;

namespace BELTATRA.Glyphs
{
	/// <summary>
	/// A button on screen
	/// </summary>
	public class ButtonGraphic:ControlGraphic
	{
		//Parsed from a reference to Button or from the result of SIDLObject cast to a Button
		protected SIDL.Button mButton;
		
		//Used to do the actual drawing parsed from SIDLObject.
		protected ButtonTemplate mButtonTemplate = new ButtonTemplate();// Hard coded values for use when no actual template is supplied

        /// <summary>
        /// The current state of the button
        /// </summary>
        protected ButtonState mButtonState = ButtonState.Normal;

        /// <summary>
        /// Construct a default ButtonGraphic
        /// </summary>
		public ButtonGraphic()
		{}

        /// <summary>
        /// Construct a ButtonGraphic wrapped around the button
        /// </summary>
		public ButtonGraphic(SIDL.Button button)
		{
			mButton=button;
			SIDLObject=button;
		}

        /// <summary>
        /// Construct a ButtonGraphic wrapped around the button and set the position
        /// </summary>
		public ButtonGraphic(Point graphicPosition, SIDL.Button button):this(button)
		{
			Location=graphicPosition;
		}

        /// <summary>
        /// Construct a ButtonGraphic wrapped around the button and set the Parent
        /// </summary>
		public ButtonGraphic(SIDL.Button button, IGraphicComposite parent)
		{
			Parent=parent;
			SIDLObject=button;
		}

		/// <summary>
		/// <see cref="IGraphic.SIDLObject"/>
		/// </summary>
		public override SIDLBase SIDLObject 
		{
			get
			{
				return mButton;
			}
			set
			{
				base.SIDLObject=value;
				mButton=(SIDL.Button)value;
				
				MyStyles.Checkbox = mButton.Style_Checkbox;

                mButtonTemplate = new ButtonTemplate(mButton.ButtonDrawTemplate,new Rectangle(0,0,Width,Height),(SIDL.Control)SIDLObject);
                mButton.ButtonDrawTemplate.NodeValueChanged+=new NodeValueChangedHandler(HandleButtonTemplateChange);
				mButton.DecalOffset.NodeValueChanged+=new NodeValueChangedHandler(DecalChanged);
				mButton.DecalSize.NodeValueChanged+=new NodeValueChangedHandler(DecalChanged);
			}
		}

        /// <summary>
        /// Rehook the button events when the SIDL object has changed values.
        /// </summary>
        /// <param name="sender">object calling the function</param>
        /// <param name="e">information for determining what has changed</param>
        protected override void SIDLObjectNodeValueChanged(object sender,SIDL.NodeValueChangedArgs e)
        {
            base.SIDLObjectNodeValueChanged (sender, e);

            mButton.ButtonDrawTemplate.NodeValueChanged-=new NodeValueChangedHandler(HandleButtonTemplateChange);
            mButton.DecalOffset.NodeValueChanged-=new NodeValueChangedHandler(DecalChanged);
            mButton.DecalSize.NodeValueChanged-=new NodeValueChangedHandler(DecalChanged);

            mButton.ButtonDrawTemplate.NodeValueChanged+=new NodeValueChangedHandler(HandleButtonTemplateChange);
            mButton.DecalOffset.NodeValueChanged+=new NodeValueChangedHandler(DecalChanged);
            mButton.DecalSize.NodeValueChanged+=new NodeValueChangedHandler(DecalChanged);
            HasChanges = true;
        }

        /// <summary>
        /// Recalculate the button template before updating the size
        /// </summary>
        protected override void UpdateSize(object sender,NodeValueChangedArgs e)
        {
            mButtonTemplate.Recalculate(new Rectangle(0,0,Width,Height));
            base.UpdateSize (sender, e);
        }

        /// <summary>
        /// When the decal changes recalculate its position
        /// </summary>
		public void DecalChanged(object sender,NodeValueChangedArgs e)
		{
			mButtonTemplate.Recalculate(new Rectangle(0,0,Width,Height));
			HasChanges=true;
		}

		public void HandleButtonTemplateChange(object sender,NodeValueChangedArgs e)
		{
            mButtonTemplate = new ButtonTemplate(mButton.ButtonDrawTemplate,new Rectangle(0,0,Width,Height),(SIDL.Control)SIDLObject);
            HasChanges = true;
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
        /// When the mouse enters the button change the state to flyby.
        /// </summary>
        /// <param name="e">mouse information</param>
        public override void OnMouseEnter(System.Windows.Forms.MouseEventArgs e)
        {
            if(mButtonState==ButtonState.Pressed)
                mButtonState = ButtonState.PressedFlyby;
            else
                mButtonState = ButtonState.Flyby;
            HasChanges = true;
            base.OnMouseEnter (e);
        }

        /// <summary>
        /// When the mouse leaves the button change the state
        /// </summary>
        /// <param name="e">information about the mouse</param>
        public override void OnMouseLeave(MouseEventArgs e)
        {
            if(mButtonState==ButtonState.Pressed || mButtonState==ButtonState.PressedFlyby)
                mButtonState = ButtonState.Pressed;
            else
                mButtonState = ButtonState.Normal;
            HasChanges = true;
            base.OnMouseLeave (e);
        }

        /// <summary>
        /// When the mouse goes up we need to change the state back.
        /// </summary>
        /// <param name="e">information about the state of the mouse</param>
        public override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            mButtonState = ButtonState.Normal;
            HasChanges = true;
            base.OnMouseUp (e);
        }

        /// <summary>
        /// When the mouse goes down, the button changes clickness
        /// </summary>
        /// <param name="e">information about the state of the mouse</param>
        public override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            mButtonState = ButtonState.Pressed;
            HasChanges = true;
            base.OnMouseDown (e);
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
                using (Graphics myGraphics = System.Drawing.Graphics.FromImage(mImage))
                {
                    myGraphics.Clear(Color.Transparent);
                    MyGraphics.Setup(myGraphics);
                    mButtonTemplate.Draw(myGraphics,mButtonState);
                }
                HasChanges=false;
            }
            g.DrawImage(mImage,Bounds,new Rectangle(0,0,Width,Height),GraphicsUnit.Pixel);
        }
        #endregion Functions 
	}
}
