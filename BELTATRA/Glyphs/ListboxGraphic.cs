using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using SIDL;
using Point = System.Drawing.Point;

namespace BELTATRA.Glyphs
{
    /// <summary>
    /// A Listbox Graphic.
    /// </summary>
    public class ListboxGraphic:ControlGraphic
    {
        //Parsed from a reference to Listbox or from the result of SIDLObject cast to a Listbox
		protected SIDL.Listbox mListbox;

        protected FrameTemplate[] mColumnHeaders;

        /// <summary>
        /// Construct a default listbox
        /// </summary>
		public ListboxGraphic()
		{}

        /// <summary>
        /// Construct a ListboxGraphic wrapped around the listbox
        /// </summary>
		public ListboxGraphic(Listbox listbox)
		{
			SIDLObject=listbox;
		}

        /// <summary>
        /// Construct a ListboxGraphic wrapped around the listbox and set the position
        /// </summary>
		public ListboxGraphic(Point graphicPosition, Listbox listbox):this(listbox)
		{
			Location=graphicPosition;
		}

        /// <summary>
        /// Construct a ListboxGraphic wrapped around the listbox and set the Parent
        /// </summary>
		public ListboxGraphic(Listbox listbox, IGraphicComposite parent)
		{
			Parent=parent;
			SIDLObject=listbox;
		}
        
        /// <summary>
        /// <see cref="IGraphic.SIDLObject"/>
        /// </summary>
		public override SIDLBase SIDLObject 
		{
			get
			{
				return mListbox;
			}
			set
			{
				base.SIDLObject=value;
				mListbox=(SIDL.Listbox)value;
				RebuildColumnHeaders();
			}
		}

        protected override void SIDLObjectNodeValueChanged (object sender, NodeValueChangedArgs e)
        {
            mColumnHeaders=null;
            base.SIDLObjectNodeValueChanged (sender, e);
        }

        #region Draw Listbox

        private void RebuildColumnHeaders()
        {
            mColumnHeaders = new BELTATRA.Glyphs.FrameTemplate[mListbox.Columns.Count];
            int i = 0;
            foreach(SIDL.ListboxColumn col in mListbox.Columns)
            {
                if(col.Header!=null)
                    mColumnHeaders[i]= new BELTATRA.Glyphs.FrameTemplate(col.Header,Bounds);
                i++;
            }
        }

        private void DrawColumns(Graphics g)
        {
            int left=0,j=0,width=0;
            string text=null;
            foreach(FrameTemplate frame in mColumnHeaders)
            {
                width=((SIDL.ListboxColumn)mListbox.Columns[j]).Width;
                text=((SIDL.ListboxColumn)mListbox.Columns[j]).Heading;
                if(text==null)
                    text="";
                if(frame!=null)
                {
                    TemplateCalc.FrameCalculate(frame,new Rectangle(left,0,width,Height));
                    FrameTemplate.DrawFrame(g,frame);
                }
                TemplateImagers.DrawString(g,new Rectangle(left,0,width,Height),false,true,false,3,System.Drawing.Color.White,text,-1);
                left+=((SIDL.ListboxColumn)mListbox.Columns[j]).Width;
                j++;
            }
        }
        #endregion Draw Listbox

        #region Functions 
        /// <summary>
        /// <see cref="IGraphic.Draw"/>
        /// </summary>
        public override void Draw(Graphics g)
        {
            if(!Visible)
                return;

            if(mImage==null)
                RebuildImage();

			if(mColumnHeaders==null)
				RebuildColumnHeaders();

            if(HasChanges)
            {
                // Create a handle to the graphic
                Graphics myGraphics = System.Drawing.Graphics.FromImage(mImage);
                MyGraphics.Setup(myGraphics);
                // Clear the graphics
                myGraphics.Clear(Color.Transparent);
                base.Draw(myGraphics);

                using(Region clip=new Region(WindowBounds))
                    myGraphics.Clip=clip;
                myGraphics.TranslateTransform(WindowBounds.X,WindowBounds.Y);

                if(mColumnHeaders.Length>0)
                    DrawColumns(myGraphics);


                myGraphics.Dispose();
                HasChanges=false;
            }
            g.DrawImage(mImage,Location.X,Location.Y);
        }
        #endregion Functions 
    }
}
