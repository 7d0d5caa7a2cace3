/*
 * Draws a tab box: a row of tabs across the top and the active page below, framed by the tab box's
 * tab and page border templates. Recalculate lays out the tab and page rectangles from the page
 * border and the child page graphics, which are cast to PageGraphic. Draw renders into the cached
 * picture only while HasChanges is true, drawing the inactive tabs first under a clip and the
 * active tab and its page last. A mouse click on a tab changes the active index, and SIDL changes
 * rebuild the page list and the border templates.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using SIDL;
using Point = System.Drawing.Point;
using ArrayList=System.Collections.ArrayList;

namespace BELTATRA.Glyphs
{
	public class TabBoxGraphic : ControlGraphic
	{
		protected TabBox	mTabBox;

		// cache of internal dimensions
		protected Rectangle mTabRect;
		protected Rectangle mPageRect;


		// storage pieces
		protected FrameTemplate	mTabBorder	= new FrameTemplate();
		protected FrameTemplate	mPageBorder	
			= new FrameTemplate();

		public int ActiveTabIndex
		{
			set 
			{
				// There is no range check here. Draw and OnMouseDown use the index only while it
				// is below Count.
				mActiveTabIndex = value;
				HasChanges = true;
			}
			get
			{
				return mActiveTabIndex;
			}
		}


		protected int mActiveTabIndex = 0;					

		public TabBoxGraphic() : base()										{}
		public TabBoxGraphic(TabBox tabBox) {
			mTabBox			= tabBox;
			SIDLObject = tabBox;
		}

		public TabBoxGraphic(Point graphicPosition, TabBox tabBox) : this(tabBox) {
			Location = graphicPosition;
		}

		public TabBoxGraphic(TabBox tabBox, IGraphicComposite parent)	{
			Parent = parent;
			SIDLObject = tabBox;
		}

		public override bool IsComposite {
			get {return true;}
		}

		public override bool CanContain(Type type) {
			// Types are matched by name alone, so only pages can be dropped in.
			if(type.Name == "Page")
				return true;
			else
				return false;
		}


		public override SIDLBase SIDLObject {

			set 
			{
				base.SIDLObject = value;

				mTabBox		= (TabBox) value;
				
				mTabBorder	= new FrameTemplate(
					mTabBox.TabBorderTemplate,
					Bounds);

				mPageBorder	= new FrameTemplate(
					mTabBox.PageBorderTemplate,
					Bounds);

				// One child graphic per page; pages that get no graphic are left out, so Count can
				// be below Pages.Count.
				AddRange(mTabBox.Pages);

				Recalculate();
			}
			get 
			{
				return mTabBox;
			}
		}


		public override Rectangle WindowBounds {
			// Children lie in the page area under the tabs, not in the whole graphic.
			get { return mPageRect; }
		}

		private void Recalculate() 
		{

			// Layout waits until both border templates are loaded.
			if((!mTabBorder.IsLoaded) || (!mPageBorder.IsLoaded))
				return;

			mPageBorder.Recalculate(Bounds);

			if(mTabBox.Pages.Count == 0)
				return;

			mTabRect = new Rectangle();

			// float to account for rounding erros
			float usableWidth = (float) Width;

			// Example: width 300, corner widths 10 each and 4 pages give (300 - 20) / 4 = 70 per
			// tab. The float keeps the fraction until the final rounding.
			usableWidth -= 
				mPageBorder.TopLeft.Width
				+ mPageBorder.TopRight.Width;

			usableWidth /= Count;
			mTabRect.Width = Convert.ToInt32(usableWidth);

			// Tabs are at least 22 tall and grow to the tallest tab icon.
			mTabRect.Height = 22;   // again, default

			// tab height is the height of largest icon

			for(int i = 0; i < Count; i++) {
				if(mTabRect.Height < ((PageGraphic)this[i]).TabIconSize.Height)
					mTabRect.Height = ((PageGraphic)this[i]).TabIconSize.Height;
			}

			// The page area starts below the tabs and shrinks by their height.
			mPageRect = mPageBorder.WindowBounds;
			mPageRect.Y = mTabRect.Height;
			mPageRect.Height -= mTabRect.Height;

			for(int i =0; i < Count; i++ ) {
				((PageGraphic)this[i]).TabRect 
					= new Rectangle(
					i * mTabRect.Width + mPageBorder.TopLeft.Width, 0,
					mTabRect.Width, mTabRect.Height);
				((PageGraphic)this[i]).TabOffset	= mPageBorder.Top.Height;

				((PageGraphic)this[i]).Bounds = 
					new Rectangle(
					0, mPageRect.Y, 
					mPageRect.Width, mPageRect.Height);
			}

			// The page frame starts where the tab border's bottom begins. Example: tab height 22
			// and tab border top 4 put it at y 18 with height Height - 18, so it overlaps the
			// tabs.
			mPageBorder.Recalculate(new Rectangle(
				0, (mTabRect.Height - mTabBorder.Top.Height)	,
				Width, Height - mTabRect.Height + mTabBorder.Top.Height));
		}


		public override void OnMouseDown(MouseEventArgs e) 
		{
			// The click is shifted into this graphic's own coordinates by subtracting X and Y, the
			// frame that TabRect uses.
			Point localpos = new Point(e.X, e.Y);
			localpos.Offset(-X, - Y);

			for(int i = 0; i < Count; i++) {
                if (((PageGraphic)this[i]).TabRect.Contains(localpos))
                {
					// The old page is marked only while its index still exists, as it may not
					// after pages are removed.
					if(mActiveTabIndex < Count)
						this[mActiveTabIndex].HasChanges = true;
					mActiveTabIndex	= i;
					this[mActiveTabIndex].HasChanges = true;
					HasChanges	= true;
					base.OnMouseDown(e);
					return;
				}
			}

			base.OnMouseDown(e);
		}

		protected override void UpdateSize(object sender,
			NodeValueChangedArgs e) {
			base.UpdateSize(sender, e);
		}

		protected override void SIDLObjectNodeValueChanged(object sender,
			NodeValueChangedArgs e)
		{			

			// A change to the page array rebuilds the children and keeps the graphics of pages
			// still present.
			if(e != null && e.Type == typeof(SIDLArray)) {
                UpdateFromSIDLArray(mTabBox.Pages);
        }
			
			// A border is rebuilt when it is not loaded or when the tab box now names another
			// template.
			if ((!mTabBorder.IsLoaded) || (mTabBorder.Template != mTabBox.TabBorderTemplate))
			mTabBorder	= new FrameTemplate(
				mTabBox.TabBorderTemplate,
				Bounds);

			if((!mPageBorder.IsLoaded) || (mPageBorder.Template != mTabBox.PageBorderTemplate))
			mPageBorder	= new FrameTemplate(
				mTabBox.PageBorderTemplate,
				Bounds);


			HasChanges = true;
			base.SIDLObjectNodeValueChanged(sender, e);
		}


		public override void StopAnimation() {
			base.StopAnimation();
			mTabBorder.StopAnimation();
			mPageBorder.StopAnimation();
		}

		public override bool CheckAnimation()
		{
			// Separate statements let all three animations step on every call.
			if(base.CheckAnimation()) HasChanges = true;
			if(mTabBorder.CheckAnimation()) HasChanges = true;
			if(mPageBorder.CheckAnimation()) HasChanges = true;

			return HasChanges;
		}

		public override bool HasChanges
		{
			set { base.HasChanges = value;}
			get 
			{
				// True when CheckPieces or the stored flag is set.
				if(CheckPieces || base.HasChanges) {
					return true;
				}

				return false;
			}
		}

		public override bool IsAnimated 
		{
			get 
			{
				return (base.IsAnimated ||
					mTabBorder.IsAnimated ||
					mPageBorder.IsAnimated);
			}
		}

		private void DrawTab(Graphics imgG, int i, bool active)
		{
			Ui2DAnimationGraphic icon = null;
			Color color = Color.White;

			Rectangle rect = ((PageGraphic)this[i]).TabRect;
			
			if(active) {
				// The page frame is drawn before the active tab, so the tab sits over it.
				FrameTemplate.DrawFrame(imgG, mPageBorder);
				imgG.FillRectangle(
					((PageGraphic)this[i]).BackgroundBrush,
					((PageGraphic)this[i]).TabRect);
				
				icon	= ((PageGraphic)this[i]).TabIconActive;
				color	= ((Page)((PageGraphic)this[i]).SIDLObject).TabTextActiveColor.Color;
			}
			else {
				imgG.FillRectangle(
					((PageGraphic)this[i]).BackgroundBrush,
					((PageGraphic)this[i]).TabRect);

				// Inactive tabs sit 2 pixels lower than the active one.
				rect.Offset(0, 2);

				icon	= ((PageGraphic)this[i]).TabIcon;
				color	= ((Page)((PageGraphic)this[i]).SIDLObject).TabTextColor.Color;
			}

			mTabBorder.Recalculate(rect);
			FrameTemplate.DrawFrame(imgG, mTabBorder);

			rect.Offset(mTabBorder.Left.Width, mTabBorder.Top.Height);

			// The inset assumes the right and bottom borders match the left and top ones.
			rect.Width  -= mTabBorder.Left.Width * 2;
			rect.Height -= mTabBorder.Top.Height * 2;

			if(icon != null) {
				icon.Location = rect.Location;
				icon.Draw(imgG);
				rect.Offset(icon.Width, 0);

				// make room for icon	
				rect.Width -= icon.Width;
			}

			TemplateImagers.DrawString(
                imgG,
                rect,
                false,
                true,
                true,
                3,
                color,
                ((Page)((PageGraphic)this[i]).SIDLObject).TabText, -1);

			// Inactive pages are only marked as drawn, so they stop asking for redraws.
			if(active)  {
				((PageGraphic)this[i]).Draw(imgG);
			}
			else {
				((PageGraphic)this[i]).HasChanges = false;
			}
		}

		public override void Draw(Graphics g)
		{
			if(!Visible)
				return;

			if(mImage == null) {
				RebuildImage();
			}

			if(HasChanges) {

				// Layout is redone on every redraw, so size and page changes are picked up here.
				Recalculate();

				Graphics imgG = Graphics.FromImage(mImage);
				imgG.Clear(Color.Transparent);
				MyGraphics.Setup(imgG);

				base.Draw(imgG);

				Region oldClip = imgG.Clip;

				// The clip ends where the page frame begins, hiding the lower part of the inactive
				// tabs behind it.
				Region tabClip = new Region(
					new Rectangle(
					0, 0, Width,
					mTabRect.Height - mTabBorder.Top.Height));
				imgG.Clip = tabClip;

				for(int i = 0; i < Count; i++)
					if(i != mActiveTabIndex)
						DrawTab(imgG, i, false);

				imgG.Clip = oldClip;
				tabClip.Dispose();
				oldClip.Dispose();

				// The active tab is drawn last and without the clip, so it overlaps the page frame
				// and joins its page.
				if(mActiveTabIndex < Count)
					DrawTab(imgG, mActiveTabIndex, true);
				
				imgG.Dispose();
				HasChanges = false;
			}

			// The picture is drawn at its own size, not scaled to Width and Height.
			g.DrawImage(mImage, X, Y);
		}
	}



}
