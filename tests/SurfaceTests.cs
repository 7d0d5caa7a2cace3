/*
 * Checks how the screen-piece surface draws, selects, moves, resizes, zooms, deletes and animates
 * the pieces of the sample screen TestWnd, and how some graphics and frame templates draw on their
 * own. The constructor loads a fresh sample copy, builds the screen's graphic through the factory
 * and hosts the surface in a shown 400 by 300 form. Tests drive the nested Surface subclass, give
 * points in the window's own coordinates through At, and read colors from bitmaps painted by
 * Render. Some tests also send real input through Input, and Answer dismisses the message box that
 * the Delete key brings up.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using BELTATRA.Controls;
using BELTATRA.Glyphs;
using Xunit;

namespace SIDL.Tests
{
	using Point = System.Drawing.Point;
	using Size = System.Drawing.Size;

	/// <summary>
	/// The sample screen TestWnd open on a screen-piece surface, driven through the surface's
	/// own mouse, wheel, key and paint handlers.
	/// </summary>
	public class SurfaceTests : IDisposable
	{
		/// <summary>
		/// The surface with its protected handlers opened up; each mouse move and release is followed by a paint.
		/// </summary>
		class Surface : SIDLScreenPieceSurface
		{
			/// <summary>
			/// A press carries a click count of 1, while Drag sends a left-button move with a click
			/// count of 0.
			/// </summary>
			public void Down(Point p) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0)); }
			public void Drag(Point p) { OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0)); Render(); }
			public void Up(Point p) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0)); Render(); }
			/// <summary>
			/// A press and release at the same point, with no move between them.
			/// </summary>
			public void ClickAt(Point p) { Down(p); Up(p); }
			/// <summary>
			/// The tests pass multiples of 120, one wheel notch each.
			/// </summary>
			public void Wheel(int delta) { OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, 0, 0, delta)); }
			/// <summary>
			/// The delete test sends its key through this.
			/// </summary>
			public void Release(Keys k) { OnKeyUp(new KeyEventArgs(k)); }

			public Bitmap Render()
			{
				// Paints the whole client area into a new bitmap through OnPaint; the caller owns
				// the bitmap.
				Bitmap b = new Bitmap(ClientSize.Width, ClientSize.Height);
				using (Graphics g = Graphics.FromImage(b))
					OnPaint(new PaintEventArgs(g, ClientRectangle));
				return b;
			}

			/// <summary>
			/// The client point over a point of the screen's window area.
			/// </summary>
			public Point At(int x, int y)
			{
				// gocTogsc converts the window point, and adding AdjustedDrawOrigin gives the
				// client point that the mouse methods and Render use; TheWheelZooms relies on At
				// still matching after a zoom.
				Point p = gocTogsc(x, y);
				p.Offset(AdjustedDrawOrigin);
				return p;
			}
		}

		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own form and surface.
		/// </summary>
		Form mForm = new Form();
		Surface mSurface = new Surface();
		Screen mScreen;

		public SurfaceTests()
		{
			// Open resets the browser singleton and loads a new sample copy, so each test starts
			// from an unchanged TestWnd.
			Sample.Open();
			mScreen = (Screen)SIDLBrowser.Instance.CreateObject(SIDLBrowser.Instance.FindNodeByItem("TestWnd"));
			mForm.ClientSize = new Size(400, 300);
			mSurface.Dock = DockStyle.Fill;
			mForm.Controls.Add(mSurface);
			// The screen's graphic is what the surface draws and selects from.
			mSurface.drawingObjects = SIDLGraphicFactory.Instance.CreateObject(mScreen, null);
			// Showing the form gives the docked surface its size before any test renders.
			mForm.Show();
			Application.DoEvents();
		}

		public void Dispose()
		{
			mForm.Dispose();
		}

		ScreenPiece Piece(string item)
		{
			// Builds the item's object from its browser node; its Location and Size show what the
			// surface has written back.
			return (ScreenPiece)SIDLBrowser.Instance.CreateObject(SIDLBrowser.Instance.FindNodeByItem(item));
		}

		string[] Selected()
		{
			// Item names of the selected graphics, in selection order.
			string[] items = new string[mSurface.SelectedObjects.Count];
			for (int i = 0; i < items.Length; i++)
				items[i] = ((SIDLGraphic)mSurface.SelectedObjects[i]).SIDLObject.item;
			return items;
		}

		Color ColorAt(Bitmap b, Point p)
		{
			Color c = b.GetPixel(p.X, p.Y);
			// Alpha is dropped, so colors compare by red, green and blue only.
			return Color.FromArgb(c.R, c.G, c.B);
		}

		[Fact]
		public void TheScreenDrawsItsPiecesFromTheirTextures()
		{
			Bitmap b = mSurface.Render();
			// (12,12) lies in TW_OKButton, which starts at (10,10), and (15,55) lies in TW_Anim.
			Assert.Equal(Color.FromArgb(255, 0, 0), ColorAt(b, mSurface.At(12, 12)));
			Assert.Equal(Color.FromArgb(0, 255, 0), ColorAt(b, mSurface.At(15, 55)));
			// The window background tiles the texture; this spot of it is blue.
			Assert.Equal(Color.FromArgb(0, 0, 255), ColorAt(b, mSurface.At(2, 2)));
		}

		[Fact]
		public void DrawingTextLeavesTheSharedStringFormatsAsTheyWere()
		{
			// A new StringFormat supplies the default flags that the shared GenericDefault is
			// compared against after a render.
			StringFormatFlags flags = new StringFormat().FormatFlags;
			mSurface.Render();
			Assert.Equal(flags, StringFormat.GenericDefault.FormatFlags);
		}

		[Fact]
		public void AScreenWithoutADrawTemplateStillDrawsItsPieces()
		{
			mScreen.Node.RemoveChild(mScreen.Node.SelectSingleNode("DrawTemplate"));
			// With no DrawTemplate and no titlebar, drawing straight into a bitmap is expected to
			// put window point (12,12) at the same pixel.
			mScreen.Style_Titlebar = false;
			Bitmap b = new Bitmap(160, 100);
			using (Graphics g = Graphics.FromImage(b))
				SIDLGraphicFactory.Instance.CreateObject(mScreen, null).Draw(g);
			Assert.Equal(Color.FromArgb(255, 0, 0), ColorAt(b, new Point(12, 12)));
		}

		[Fact]
		public void ATextureAFrameAndAnAnimationDrawOnTheirOwn()
		{
			SIDLBrowser b = SIDLBrowser.Instance;
			Ui2DAnimation blink = (Ui2DAnimation)b.CreateObject(b.FindNodeByItem("A_Blink"));
			SIDLGraphic texture = SIDLGraphicFactory.Instance.CreateObject(b.CreateObject(b.FindNodeByItem("test.bmp")), null);
			SIDLGraphic frame = SIDLGraphicFactory.Instance.CreateObject(blink.Frames[1], null);
			SIDLGraphic animation = SIDLGraphicFactory.Instance.CreateObject(blink, null);
			// The texture is 32 by 32, while the frame and the animation are 16 by 16.
			Assert.Equal(new Size(32, 32), texture.Size);
			Assert.Equal(new Size(16, 16), frame.Size);
			Assert.Equal(new Size(16, 16), animation.Size);

			Bitmap image = new Bitmap(32, 32);
			using (Graphics g = Graphics.FromImage(image))
			{
				texture.Draw(g);
				frame.Draw(g);
				// The animation moves to the lower-right quarter, so the sampled points are
				// expected to show the frame at (8,8), the texture at (24,8) and the animation at
				// (24,24).
				animation.Location = new Point(16, 16);
				animation.Draw(g);
			}
			Assert.Equal(Color.FromArgb(0, 0, 255), ColorAt(image, new Point(8, 8)));
			Assert.Equal(Color.FromArgb(0, 255, 0), ColorAt(image, new Point(24, 8)));
			Assert.Equal(Color.FromArgb(0, 255, 0), ColorAt(image, new Point(24, 24)));
		}

		[Fact]
		public void ClicksShiftClicksAndARubberBandSelect()
		{
			// (15,15) is TW_OKButton and (15,55) is TW_Anim; a plain click replaces the selection.
			mSurface.ClickAt(mSurface.At(15, 15));
			Assert.Equal(new string[] { "TW_OKButton" }, Selected());
			mSurface.ClickAt(mSurface.At(15, 55));
			Assert.Equal(new string[] { "TW_Anim" }, Selected());

			// With Shift held, a click on TW_Label adds it and a second click on TW_Anim removes
			// it; Shift is released in finally so no key stays down.
			Input.Hold(Keys.ShiftKey, true);
			try
			{
				mSurface.ClickAt(mSurface.At(65, 12));
				Assert.Equal(new string[] { "TW_Anim", "TW_Label" }, Selected());
				mSurface.ClickAt(mSurface.At(15, 55));
				Assert.Equal(new string[] { "TW_Label" }, Selected());
			}
			finally
			{
				Input.Hold(Keys.ShiftKey, false);
			}

			// (100,60) hits no piece, so a click there clears the selection.
			mSurface.ClickAt(mSurface.At(100, 60));
			Assert.Empty(Selected());

			int told = -1;
			mSurface.SelectionChanged += delegate(object sender, SelectionChangedEventArgs e) { told = e.SelectedObjects.Count; };
			// Dragging from the empty (100,60) to (40,20) spans a band that selects TW_OKButton
			// and TW_Label, and SelectionChanged reports both.
			mSurface.Down(mSurface.At(100, 60));
			mSurface.Drag(mSurface.At(70, 40));
			mSurface.Drag(mSurface.At(40, 20));
			mSurface.Up(mSurface.At(40, 20));
			Assert.Equal(new string[] { "TW_OKButton", "TW_Label" }, Selected());
			Assert.Equal(2, told);

			mSurface.ClickAt(mSurface.At(100, 60));
			Assert.Empty(Selected());
		}

		[Fact]
		public void DraggingMovesAPieceAndWritesItsLocationOnRelease()
		{
			ScreenPiece button = Piece("TW_OKButton");
			// The press grabs the button; the move to (35,20) shifts its graphic by (20,5), from
			// (10,10) to (30,15), while the stored location stays unchanged until release.
			mSurface.Down(mSurface.At(15, 15));
			mSurface.Drag(mSurface.At(35, 20));
			Assert.Equal(new Point(30, 15), mSurface.SelectedObjects[0].Location);
			Assert.Equal(new Point(10, 10), button.Location.SystemPoint);

			mSurface.Up(mSurface.At(35, 20));
			Assert.Equal(new Point(30, 15), button.Location.SystemPoint);
		}

		[Fact]
		public void AHandleResizesAndAnArrowKeyNudges()
		{
			ScreenPiece button = Piece("TW_OKButton");
			mSurface.ClickAt(mSurface.At(15, 15));
			// Once the click has selected the button, the press at (50,30) falls on a resize
			// handle, so the drag by (10,15) changes the size to 50 by 35 and keeps the location
			// at (10,10).
			mSurface.Down(mSurface.At(50, 30));
			mSurface.Drag(mSurface.At(60, 45));
			mSurface.Up(mSurface.At(60, 45));
			Assert.Equal(new Size(50, 35), button.Size.SystemSize);
			Assert.Equal(new Point(10, 10), button.Location.SystemPoint);

			// A real click through Input focuses the surface so the key presses reach it; two
			// Right and one Up take (10,10) to (12,9), one unit per press.
			Input.Click(mSurface, mSurface.At(15, 15), 1);
			Input.Press(Keys.Right);
			Input.Press(Keys.Right);
			Input.Press(Keys.Up);
			Assert.Equal(new Point(12, 9), button.Location.SystemPoint);
		}

		[Fact]
		public void TheWheelZooms()
		{
			// From the starting zoom, -120 gives 0.5, then +240 gives 2, then +120 gives 2.5.
			mSurface.Wheel(-120);
			Assert.Equal(0.5f, mSurface.Zoom);
			mSurface.Wheel(240);
			Assert.Equal(2f, mSurface.Zoom);
			mSurface.Wheel(120);
			Assert.Equal(2.5f, mSurface.Zoom);

			// At applies the zoom as well, so the same window points keep their colors.
			Bitmap b = mSurface.Render();
			Assert.Equal(Color.FromArgb(255, 0, 0), ColorAt(b, mSurface.At(12, 12)));
			Assert.Equal(Color.FromArgb(0, 255, 0), ColorAt(b, mSurface.At(15, 55)));
		}

		[Fact]
		public void DeleteAsksThenRemovesTheSelectedPiecesFromTheScreen()
		{
			mSurface.ClickAt(mSurface.At(15, 15));
			// Answer is set up before the key is sent, because the confirmation blocks inside
			// Release; Cancel keeps all three pieces.
			Answer("Cancel");
			mSurface.Release(Keys.Delete);
			Assert.Equal(3, mScreen.Pieces.Count);

			int told = -1;
			mSurface.SelectionChanged += delegate(object sender, SelectionChangedEventArgs e) { told = e.SelectedObjects.Count; };
			// OK removes TW_OKButton from the screen and its graphic from the surface, leaves
			// TW_Label first, and clears the selection with a SelectionChanged count of zero.
			Answer("OK");
			mSurface.Release(Keys.Delete);
			Assert.Equal(0, told);
			Assert.Equal(2, mScreen.Pieces.Count);
			Assert.Equal("TW_Label", mScreen.Pieces[0].item);
			Assert.Equal(2, mSurface.drawingObjects.Count);
			Assert.Empty(Selected());
		}

		/// <summary>
		/// Presses the named button of the next message box, once it is shown.
		/// </summary>
		void Answer(string button)
		{
			// A Windows Forms timer ticks on this thread, so it runs while the message box's modal
			// loop is pumping messages.
			System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
			t.Interval = 50;
			t.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
				{
					foreach (System.Windows.Forms.Control c in f.Controls)
					{
						// mForm is skipped, so only a button on another open form gets pressed.
						if (f != mForm && c is System.Windows.Forms.Button && c.Text == button)
						{
							// Disposed before the click so the timer acts only once.
							t.Dispose();
							((System.Windows.Forms.Button)c).PerformClick();
							return;
						}
					}
				}
			};
			t.Start();
		}

		[Fact]
		public void AnAnimationStepsToItsNextFrameAfterItsDuration()
		{
			Point anim = mSurface.At(15, 55);
			// No frame change is due at first; after 120 ms CheckAnimation reports a step and the
			// animation turns from green to blue, and after another 120 ms it is green again.
			Assert.False(mSurface.drawingObjects.CheckAnimation());
			Assert.Equal(Color.FromArgb(0, 255, 0), ColorAt(mSurface.Render(), anim));

			Thread.Sleep(120);
			Assert.True(mSurface.drawingObjects.CheckAnimation());
			Assert.Equal(Color.FromArgb(0, 0, 255), ColorAt(mSurface.Render(), anim));

			Thread.Sleep(120);
			mSurface.drawingObjects.CheckAnimation();
			Assert.Equal(Color.FromArgb(0, 255, 0), ColorAt(mSurface.Render(), anim));
		}

		[Fact]
		public void APageWithoutTabIconsStopsAnimating()
		{
			System.Xml.XmlNode label = SIDLBrowser.Instance.FindNodeByItem("TW_Label");
			// A bare Page element with only an item attribute, placed beside TW_Label, so it has
			// no tab icons.
			System.Xml.XmlElement node = label.OwnerDocument.CreateElement("Page");
			node.SetAttribute("item", "TW_Page");
			label.ParentNode.AppendChild(node);
			PageGraphic page = new PageGraphic((Page)SIDLBrowser.Instance.CreateObject(node));
			page.StopAnimation();
			Assert.False(page.IsAnimated);
		}

		[Fact]
		public void AFrameBottomSitsAtTheBoundsOriginAndSpansToTheCorner()
		{
			SIDLBrowser b = SIDLBrowser.Instance;
			WindowDrawTemplate wdt = (WindowDrawTemplate)b.CreateObject(b.FindNodeByItem("WDT_Plain"));
			BELTATRA.Glyphs.FrameTemplate frame = new BELTATRA.Glyphs.FrameTemplate(wdt.Titlebar);
			frame.BottomLeft = new Ui2DAnimationGraphic(wdt.Titlebar.Middle);
			frame.Bottom = new Ui2DAnimationGraphic(wdt.Titlebar.Middle);
			frame.BottomRight = new Ui2DAnimationGraphic(wdt.Titlebar.Middle);
			// All three bottom pieces use the titlebar's middle graphic; the asserts fix where
			// Bottom lands between the corners in a 64-wide rectangle at X 100.
			frame.OverlapBottom = 2;
			TemplateCalc.FrameCalculate(frame, new Rectangle(100, 0, 64, 64));
			Assert.Equal(114, frame.Bottom.X);
			Assert.Equal(34, frame.Bottom.Width);
		}

		[Fact]
		public void ATabBoxWithoutPagesDraws()
		{
			SIDLBrowser b = SIDLBrowser.Instance;
			System.Xml.XmlNode file = b.GetFileNode("EQUI_TestWnd.xml");
			System.Xml.XmlElement frame = b.Doc.CreateElement("FrameTemplate");
			frame.SetAttribute("item", "FT_Red");
			// Every slot of FT_Red names A_Red; AddToCache registers the new element so the
			// TabBox's border references can find it.
			frame.InnerXml = "<TopLeft>A_Red</TopLeft><Top>A_Red</Top><TopRight>A_Red</TopRight><RightTop>A_Red</RightTop><Right>A_Red</Right><RightBottom>A_Red</RightBottom>"
				+ "<BottomRight>A_Red</BottomRight><Bottom>A_Red</Bottom><BottomLeft>A_Red</BottomLeft><LeftTop>A_Red</LeftTop><Left>A_Red</Left><LeftBottom>A_Red</LeftBottom><Middle>A_Red</Middle>";
			file.AppendChild(frame);
			b.AddToCache(frame);
			System.Xml.XmlElement node = b.Doc.CreateElement("TabBox");
			node.SetAttribute("item", "TW_Tabs");
			// A 60 by 40 TabBox with both border templates and no Page children.
			node.InnerXml = "<Location><X>0</X><Y>0</Y></Location><Size><CX>60</CX><CY>40</CY></Size>"
				+ "<TabBorderTemplate>FT_Red</TabBorderTemplate><PageBorderTemplate>FT_Red</PageBorderTemplate>";
			file.AppendChild(node);
			SIDLGraphic tabs = SIDLGraphicFactory.Instance.CreateObject(b.CreateObject(node), null);
			Bitmap image = new Bitmap(60, 40);
			using (Graphics g = Graphics.FromImage(image))
				tabs.Draw(g);
			// After drawing, the graphic should not report any changes.
			Assert.False(tabs.HasChanges);
		}
	}
}
