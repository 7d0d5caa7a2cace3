/*
 * Builds and draws a skinned window from a WindowDrawTemplate. The constructor loads the
 * background texture and creates scrollbar, button and frame sub-templates for each part the
 * description supplies. TemplateCalc.WindowCalculate then works over them with Bounds, and
 * Recalculate repeats that step when the bounds change. Draw paints only the parts switched on in
 * the Styles flags. Loading, animation checks and stopping fan out to the seven child templates,
 * which the field initialisers pre-fill with empty instances so those calls have an object even
 * for parts the description omits.
 */
using System.Drawing;
using System.Windows.Forms;
using SIDL;

namespace BELTATRA.Glyphs
{
	public class WindowTemplate : TemplateBase
	{
 		public WindowTemplate()
		{
		}

		public override bool IsLoaded
		{
			get
			{
				if(mTemplate!=null)
				{
					// A window counts as loaded only when the base holds a template and at least
					// one child part reports loaded; otherwise Draw paints nothing.
					if(mVSBTemplate.IsLoaded||mHSBTemplate.IsLoaded||mCloseBox.IsLoaded||mMinimizeBox.IsLoaded||mTileBox.IsLoaded||mBorder.IsLoaded||mTitlebar.IsLoaded)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Parts absent from wdt keep their empty placeholder templates. A null wdt returns early,
		/// leaving WindowBounds and the base state set but MyStyles at its default, with every flag
		/// false.
		/// </summary>
		public WindowTemplate(WindowDrawTemplate wdt, Styles style, Rectangle bounds, SIDL.Control control) : base(wdt, bounds, control)
		{
			WindowBounds=bounds;
			if(wdt==null)
				return;
			mWDT=wdt;
			MyStyles=style;
			
			if(wdt.Background!=null)
			{
				mBackground=SIDLBrowser.Instance.GetTexture(wdt.Background.item);
				// Tile wrap repeats the texture as often as needed to cover WindowBounds, whatever
				// the window size.
				mBackgroundBrush=new TextureBrush(mBackground, System.Drawing.Drawing2D.WrapMode.Tile);
			}	
				
			if(wdt.VSBTemplate!=null)
			{
				mVSBTemplate=new ScrollbarTemplate(wdt.VSBTemplate);
			}
			if(wdt.HSBTemplate!=null)
			{
				mHSBTemplate=new ScrollbarTemplate(wdt.HSBTemplate);
			}
			if(wdt.CloseBox!=null)
			{
				mCloseBox=new ButtonTemplate(wdt.CloseBox, new Rectangle(), null);
			}
			if(wdt.MinimizeBox!=null)
			{
				mMinimizeBox=new ButtonTemplate(wdt.MinimizeBox, new Rectangle(), null);
			}
			if(wdt.TileBox!=null)
			{
				mTileBox=new ButtonTemplate(wdt.TileBox, new Rectangle(), null);
			}
			if(wdt.Border!=null)
			{
				// Both frames take the Bounds already set by the base constructor.
				mBorder=new FrameTemplate(wdt.Border, Bounds);
			}
			if(wdt.Titlebar!=null)
			{
				mTitlebar=new FrameTemplate(wdt.Titlebar, Bounds);
			}
			// Runs last, after every sub-template exists, so the calculation sees the finished set
			// of parts.
			TemplateCalc.WindowCalculate(this, Bounds);
		}
		
		public override void Draw(Graphics g)
		{
			if(IsLoaded)
			{
				// Transparent windows skip the fill, and no fill happens when the description had
				// no background texture.
				if(!MyStyles.Transparent&&BackgroundBrush!=null)
					g.FillRectangle(BackgroundBrush, WindowBounds);
				if(MyStyles.Border)
					Border.Draw(g);
				if(MyStyles.Titlebar)
					Titlebar.Draw(g);
				// Only the Normal state of each box is drawn, and TileBox is not drawn by this
				// method.
				if(MyStyles.Closebox)
					CloseBox.Normal.Draw(g);
				if(MyStyles.Minimizebox)
					MinimizeBox.Normal.Draw(g);
				if(MyStyles.Titlebar)
				{
					// The title text goes into a strip six pixels high across the full width at
					// the window's top-left. Control must be a SIDL.Screen here, or the casts
					// throw.
					Rectangle r=new Rectangle(0, 0, Bounds.Width, 6);
					TemplateImagers.DrawString(g, r, false, false, true, ((SIDL.Screen)Control).Font, Color.White, ((SIDL.Screen)Control).Text, -1);
				}
			}	
		}
	
		public override void Recalculate(Rectangle bounds)
		{
			base.Recalculate (bounds);
			// Runs after the base call so the layout works on the Bounds the base has just been
			// given.
			TemplateCalc.WindowCalculate(this, Bounds);
		}
		
		public override bool CheckAnimation()
		{
			if(mTemplate==null)
				return false;
			bool change=false;
			if(IsAnimated)
			{
				// Each check runs with no short-circuit, so every part takes its animation step
				// even after an earlier one has reported a change.
				if(mVSBTemplate.CheckAnimation()) change=true;
				if(mHSBTemplate.CheckAnimation()) change=true;
				if(mCloseBox.CheckAnimation()) change=true;
				if(mMinimizeBox.CheckAnimation()) change=true;
				if(mTileBox.CheckAnimation()) change=true;
				if(mBorder.CheckAnimation()) change=true;
				if(mTitlebar.CheckAnimation()) change=true;
				
			}
			return change;
		}
		
		public override void StopAnimation()
		{
			if(mTemplate==null)
				return;
			mVSBTemplate.StopAnimation();
			mHSBTemplate.StopAnimation();
			mCloseBox.StopAnimation();
			mMinimizeBox.StopAnimation();
			mTileBox.StopAnimation();
			mBorder.StopAnimation();
			mTitlebar.StopAnimation();

		}

		public override bool IsAnimated
		{
			get
			{
				if(mTemplate==null)
					return false;
				// True when any single child part animates; a window with no base template never
				// reports animation.
				if(mVSBTemplate.IsAnimated||mHSBTemplate.IsAnimated||mCloseBox.IsAnimated||mMinimizeBox.IsAnimated||mTileBox.IsAnimated||mBorder.IsAnimated||mTitlebar.IsAnimated)
					return true;
				return false;
			}
		}
		
		public Rectangle TitlebarRect
		{
			get{return mTitlebarRect;}
			set{mTitlebarRect=value;}
		}
		/// <summary>
		/// Styles is a struct, so this getter returns a copy; to change a flag, read it, set for
		/// example Border, then assign the whole value back.
		/// </summary>
		public Styles MyStyles
		{
			get{return mStyles;}
			set{mStyles=value;}
		}
		
		public WindowDrawTemplate WindowDrawTemplate
		{
			get{return mWDT;}
		}
		public TextureBrush BackgroundBrush
		{
			get{return mBackgroundBrush;}
			set{mBackgroundBrush=value;}
		}	
		public FrameTemplate Titlebar
		{
			get{return mTitlebar;}
			set{mTitlebar=value;}
		}	
		public FrameTemplate Border
		{
			get{return mBorder;}
			set{mBorder=value;}
		}	

		public ButtonTemplate TileBox
		{
			get{return mTileBox;}
			set{mTileBox=value;}
		}	
		public ButtonTemplate MinimizeBox
		{
			get{return mMinimizeBox;}
			set{mMinimizeBox=value;}
		}	
		public ButtonTemplate CloseBox
		{
			get{return mCloseBox;}
			set{mCloseBox=value;}
		}	

		public ScrollbarTemplate HSBTemplate
		{
			get{return mHSBTemplate;}
			set{mHSBTemplate=value;}
		}
		public ScrollbarTemplate VSBTemplate
		{
			get{return mVSBTemplate;}
			set{mVSBTemplate=value;}
		}
		
		public Image Background
		{
			get{return mBackground;}
			set{mBackground=value;}
		}

		private WindowDrawTemplate mWDT;
		private Image mBackground;
		private TextureBrush mBackgroundBrush;
		
		/// <summary>
		/// Empty placeholders keep the fan-out calls in IsLoaded, CheckAnimation and StopAnimation
		/// working for parts wdt leaves out.
		/// </summary>
		private ScrollbarTemplate mVSBTemplate=new ScrollbarTemplate();
		private ScrollbarTemplate mHSBTemplate=new ScrollbarTemplate();


		private ButtonTemplate mCloseBox=new ButtonTemplate();
		private ButtonTemplate mMinimizeBox=new ButtonTemplate();
		private ButtonTemplate mTileBox=new ButtonTemplate();

		private FrameTemplate mBorder=new FrameTemplate();
		private FrameTemplate mTitlebar=new FrameTemplate();
		
		
		private Rectangle mTitlebarRect;
		private Styles mStyles;

	}

/// <summary>
/// Set of on/off window features, all false by default; WindowTemplate.Draw reads Transparent,
/// Border, Titlebar, Closebox and Minimizebox.
/// </summary>
public struct Styles
{
	public bool Multiline
	{
		get{return mMultiline;}
		set{mMultiline=value;}
	}	
	public bool Border
	{
		get{return mBorder;}
		set{mBorder=value;}
	}
	
	public bool Transparent
	{
		get{return mTransparent;}
		set{mTransparent=value;}
	}
	public bool HScroll
	{
		get{return mHScroll;}
		set{mHScroll=value;}
	}
	public bool VScroll
	{
		get{return mVScroll;}
		set{mVScroll=value;}
	}
	public bool Checkbox
	{
		get{return mCheckbox;}
		set{mCheckbox=value;}
	}
	public bool Sizeable
	{
		get{return mSizeable;}
		set{mSizeable=value;}
	}
	public bool Minimizebox
	{
		get{return mMinimizebox;}
		set{mMinimizebox=value;}
	}
	public bool Closebox
	{
		get{return mClosebox;}
		set{mClosebox=value;}
	}
	public bool Titlebar
	{
		get{return mTitlebar;}
		set{mTitlebar=value;}
	}

	bool mTitlebar;
	bool mClosebox;
	bool mMinimizebox;
	bool mSizeable;
	bool mCheckbox;
	bool mVScroll;
	bool mHScroll;
	bool mTransparent;
	bool mBorder;
	bool mMultiline;
}
}
