/*
 * Checks the library's stand-alone controls on a 400 by 360 form at the screen origin. Nested
 * subclasses reach the protected OnMouseDown, OnMouseUp, OnMouseMove, OnPaint and
 * ProcessKeyMessage. Clicks and keystrokes therefore reach the controls without passing through
 * the X server, and Input.Pump only lets layout, timers and painting run. xUnit builds a new
 * instance for each test, so every test gets its own form from the field initializer, which
 * Dispose then releases.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

namespace SIDL.Tests
{
	using Control = System.Windows.Forms.Control;
	using Point = System.Drawing.Point;
	using Size = System.Drawing.Size;

	/// <summary>
	/// The library's stand-alone controls on a shown form: tab control, group bar, currency box
	/// and splash panel, driven through their own mouse and key handlers; and the task bar's
	/// licence refusal.
	/// </summary>
	public class ControlTests : IDisposable
	{
		/// <summary>
		/// A tab control whose presses put the pointer where the tab panel reads it.
		/// </summary>
		class Tabs : TabControlExt
		{
			public void Press(Point p)
			{
				// PointToScreen turns the client point into the screen position Cursor.Position
				// takes; the events themselves carry the client point.
				Cursor.Position = PointToScreen(p);
				OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
				OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
			}

			public void MoveTo(Point p)
			{
				// No button and zero clicks, so the control sees a plain hover, the case hot
				// tracking reacts to.
				OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
			}

			public void Render()
			{
				// Paints into an off-screen bitmap the size of the control, so a renderer's
				// drawing code runs whatever shows on screen; bitmap and graphics are disposed at
				// once.
				using (Bitmap b = new Bitmap(Width, Height))
				using (Graphics g = Graphics.FromImage(b))
					OnPaint(new PaintEventArgs(g, ClientRectangle));
			}
		}

		class Bar : GroupBar
		{
			public void ClickAt(Point p)
			{
				OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
				OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
			}
		}

		class Currency : CurrencyTextBox
		{
			/// <summary>
			/// Type the characters as WM_CHAR messages.
			/// </summary>
			public void Type(string text)
			{
				foreach (char c in text)
				{
					// Each character goes as its own WM_CHAR, with the character code as wParam,
					// through the box's key message handling.
					Message m = Message.Create(Handle, 0x0102, (IntPtr)c, IntPtr.Zero);
					ProcessKeyMessage(ref m);
				}
			}
		}

		Form mForm = new Form();

		public ControlTests()
		{
			// A manual position at the origin puts client points at known screen points, which the
			// group bar test reads pixels from.
			mForm.StartPosition = FormStartPosition.Manual;
			mForm.Bounds = new Rectangle(0, 0, 400, 360);
		}

		public void Dispose()
		{
			mForm.Dispose();
		}

		static Point Centre(Rectangle r)
		{
			// Integer halves: a rectangle at X 10, 61 wide, gives centre X 40.
			return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
		}

		Tabs ShowTabs(int count, int width)
		{
			Tabs tabs = new Tabs();
			// The width decides how many tabs fit: 300 holds three, while 200 leaves ten tabs
			// needing a scroll and eight tabs needing a second row.
			tabs.Bounds = new Rectangle(0, 0, width, 200);
			for (int i = 0; i < count; i++)
				tabs.TabPages.Add(new TabPageExt("Page " + i));
			mForm.Controls.Add(tabs);
			// Showing and pumping lets the control lay out its tabs, so GetTabRect returns real
			// rectangles.
			mForm.Show();
			Input.Pump();
			return tabs;
		}

		[Fact]
		public void TabControlSelectsTheClickedTabOrTheIndexAndShowsItsPage()
		{
			Tabs tabs = ShowTabs(3, 300);
			int changes = 0;
			tabs.SelectedIndexChanged += delegate { changes++; };

			Point onTab = Centre(tabs.GetTabRect(2));
			Assert.Equal(2, tabs.HitTestTabs(onTab));
			// A point in the page area below the tabs hits no tab.
			Assert.Equal(-1, tabs.HitTestTabs(new Point(150, 150)));
			tabs.Press(onTab);
			Assert.Equal(2, tabs.SelectedIndex);
			Assert.Same(tabs.TabPages[2], tabs.SelectedTab);
			Assert.True(tabs.TabPages[2].Visible);
			Assert.False(tabs.TabPages[0].Visible);
			// The selected page fills the control's display rectangle, the area beside the tabs.
			Assert.Equal(tabs.DisplayRectangle, tabs.TabPages[2].Bounds);

			tabs.SelectedIndex = 1;
			Assert.True(tabs.TabPages[1].Visible);
			Assert.False(tabs.TabPages[2].Visible);
			// Two changes: the click and the SelectedIndex set in code both raise the event.
			Assert.Equal(2, changes);
		}

		[Fact]
		public void TabControlScrollsItsTabsByOneTab()
		{
			Tabs tabs = ShowTabs(10, 200);
			int left = tabs.GetTabRect(0).X;
			// Scrolling by ScrollIncrement moves the row by one tab: the first tab leaves the left
			// edge and the second reaches its old place, and scrolling left restores the first.
			tabs.Renderer.Scroll(tabs.ScrollIncrement, ScrollDirection.Right);
			Assert.True(tabs.GetTabRect(0).Right <= 0);
			Assert.True(tabs.GetTabRect(1).X <= left);
			tabs.Renderer.Scroll(tabs.ScrollIncrement, ScrollDirection.Left);
			Assert.Equal(left, tabs.GetTabRect(0).X);
		}

		[Fact]
		public void MultilineTabsMoveTheClickedRowNextToThePage()
		{
			Tabs tabs = ShowTabs(8, 200);
			tabs.Multiline = true;
			Input.Pump();
			Rectangle first = tabs.GetTabRect(0);
			// With eight tabs at width 200, the last one lies in a row above the first tab's.
			int upper = 7;
			Assert.True(tabs.GetTabRect(upper).Bottom <= first.Top);
			TabPageExt page = tabs.TabPages[upper];

			tabs.Press(Centre(tabs.GetTabRect(upper)));
			Input.Pump();
			Assert.Same(page, tabs.SelectedTab);
			Assert.True(page.Visible);
			// Clicking it moves its row to the top the first row had, next to the page, and the
			// swap neither loses nor doubles a tab.
			Assert.Equal(first.Top, tabs.GetTabRect(tabs.SelectedIndex).Top);
			Assert.Equal(tabs.TabPages.Count, tabs.TabCount);
		}

		[Fact]
		public void TabStylesMakeTheirOwnTabsAndPanelDefaults()
		{
			Tabs tabs = ShowTabs(3, 300);
			Color plain = tabs.TabPanelBackColor;
			// Each renderer type set through TabStyle must still hit-test and paint; setting 2D
			// again afterwards gives a panel colour that is the light shade of the one read before
			// any style was set.
			foreach (Type style in new Type[] { typeof(TabRenderer2D), typeof(TabRendererWorkbookMode), typeof(TabRenderer3D) })
			{
				tabs.TabStyle = style;
				Input.Pump();
				Assert.Equal(style, tabs.TabStyle);
				Assert.Equal(1, tabs.HitTestTabs(Centre(tabs.GetTabRect(1))));
				tabs.Render();
			}
			tabs.TabStyle = typeof(TabRenderer2D);
			Assert.Equal(ControlPaint.Light(plain), tabs.TabPanelBackColor);
		}

		[Fact]
		public void GroupBarClickShowsTheBarsClient()
		{
			Bar bar = new Bar();
			bar.Bounds = new Rectangle(0, 0, 200, 300);
			ListBox[] lists = new ListBox[3];
			for (int i = 0; i < 3; i++)
			{
				lists[i] = new ListBox();
				lists[i].Items.Add("Item " + i);
				lists[i].BackColor = Color.White;
				GroupBarItem item = new GroupBarItem();
				item.Text = "Bar " + i;
				item.Client = lists[i];
				bar.GroupBarItems.Add(item);
			}
			int selections = 0;
			bar.GroupBarItemSelected += delegate { selections++; };
			mForm.Controls.Add(bar);
			mForm.Show();
			Input.Pump();

			// Eight pixels above the bottom lands on the header of the last item, which sits at
			// the foot of the bar while the first item is open.
			bar.ClickAt(new Point(100, bar.ClientSize.Height - 8));
			Input.Pump();
			Assert.Equal(2, bar.SelectedItem);
			Assert.Equal(1, selections);
			Assert.False(lists[0].Visible);
			Assert.True(lists[2].Visible);
			// After the switch all three headers lie above the shown list, and the list stays
			// inside the bar.
			Assert.True(lists[2].Top >= 3 * bar.GroupBarItemHeight);
			Assert.True(bar.ClientRectangle.Contains(lists[2].Bounds));
			// The list really shows on screen: its window is painted there, in white.
			using (Bitmap b = new Bitmap(1, 1))
			{
				using (Graphics g = Graphics.FromImage(b))
					g.CopyFromScreen(lists[2].PointToScreen(new Point(lists[2].Width / 2, lists[2].Height - 10)), Point.Empty, b.Size);
				Assert.Equal(lists[2].BackColor.ToArgb(), b.GetPixel(0, 0).ToArgb());
			}
		}

		[Fact]
		public void GroupBarRenamesAnItemInPlace()
		{
			GroupBar bar = new GroupBar();
			bar.Bounds = new Rectangle(0, 0, 200, 300);
			bar.GroupBarItems.Add(new GroupBarItem());
			bar.GroupBarItems.Add(new GroupBarItem());
			bar.GroupBarItems[1].Text = "Old";
			string renamed = "";
			// Each rename event appends index:old>new; so the order and values of every event can
			// be checked in one string.
			bar.GroupBarItemRenamed += delegate(object sender, GroupItemRenamedEventArgs e) { renamed += e.Index + ":" + e.OldLabel + ">" + e.NewLabel + ";"; };
			mForm.Controls.Add(bar);
			mForm.Show();
			Input.Pump();

			bar.InplaceRenameItem(1);
			RenameTextBox box = null;
			// The rename box is found among the bar's child controls; the last RenameTextBox found
			// is kept.
			foreach (Control c in bar.Controls)
				box = c as RenameTextBox ?? box;
			Assert.True(box.Visible);
			box.Text = "New";
			// EndRename with false keeps the typed text and hides the box.
			box.EndRename(false);
			Assert.Equal("New", bar.GroupBarItems[1].Text);
			Assert.False(box.Visible);

			bar.InplaceRenameItem(1);
			box.Text = "Dropped";
			// With true the typed text is dropped and the name stays, yet the event still fires
			// with an empty new label, the second entry of the expected string.
			box.EndRename(true);
			Assert.Equal("New", bar.GroupBarItems[1].Text);
			Assert.Equal("1:Old>New;1:New>;", renamed);
		}

		[Fact]
		public void CurrencyBoxFormatsTypedDigitsWithinItsLimits()
		{
			Currency box = new Currency();
			// Locale defaults off, invariant format and a dollar symbol make the expected text
			// independent of the machine's culture.
			box.UseLocaleDefault = false;
			box.NumberFormatInfoObject = CultureInfo.InvariantCulture.NumberFormat;
			box.CurrencySymbol = "$";
			string errors = "";
			box.ValidationError += delegate(object sender, ValidationErrorArgs e) { errors += e.InvalidText + ";"; };
			mForm.Controls.Add(box);
			mForm.Show();
			Input.Pump();

			box.DecimalValue = 0;
			// Selecting all makes the typed digits replace the zero instead of adding to it.
			box.SelectAll();
			box.Type("1234.5");
			// Two decimals are padded and the group separator inserted: 1234.5 shows as $1,234.50.
			Assert.Equal("$1,234.50", box.Text);
			Assert.Equal(1234.5m, box.DecimalValue);
			// A minus sign flips the current value's sign; negatives show in parentheses and in
			// NegativeColor.
			box.Type("-");
			Assert.Equal("($1,234.50)", box.Text);
			Assert.Equal(-1234.5m, box.DecimalValue);
			Assert.Equal(box.NegativeColor, box.ForeColor);
			Assert.Equal("", errors);

			// A letter is refused and reported through ValidationError.
			box.Type("x");
			Assert.NotEqual("", errors);
			errors = "";
			// The digit limit is capped: 28 is stored as 27.
			box.CurrencyNumberDigits = 28;
			Assert.Equal(27, box.CurrencyNumberDigits);
			box.CurrencyNumberDigits = 3;
			box.DecimalValue = 0;
			box.SelectAll();
			// With three digits allowed, typing 12345 keeps 123 and the extra digits raise
			// validation errors.
			box.Type("12345");
			Assert.Equal(123m, box.DecimalValue);
			Assert.NotEqual("", errors);
		}

		/// <summary>
		/// Keeps a form at least 110 pixels wide, as a window manager keeps the splash.
		/// </summary>
		static void KeepWide(object sender, EventArgs e)
		{
			Form form = (Form)sender;
			// Math.Max only widens: a 120-wide form stays so, while a narrower one grows to 110.
			form.Width = Math.Max(form.Width, 110);
		}

		[Fact]
		public void SplashClosesAfterItsTimeOrWhenHidden()
		{
			mForm.Show();
			SplashPanel splash = new SplashPanel();
			splash.Size = new Size(120, 60);
			// The loop below allows up to fifty pumps, each sleeping 20 times 10 ms, about ten
			// seconds, for the timer to close the splash.
			splash.TimerInterval = 200;
			string closes = "";
			splash.SplashClosing += delegate(object sender, SplashClosedEventArgs e) { closes += e.SplashCloseType + ";"; };

			splash.ShowSplash(Point.Empty, mForm, false);
			splash.SplashWrapperForm.SizeChanged += new EventHandler(KeepWide);
			Assert.True(splash.IsShowing());
			for (int i = 0; i < 50 && splash.IsShowing(); i++)
				Input.Pump();
			Assert.False(splash.IsShowing());

			// A negative interval keeps the splash up until HideSplash, which closes it as
			// Canceled rather than TimedOut.
			splash.TimerInterval = -1;
			splash.ShowSplash(Point.Empty, mForm, false);
			splash.SplashWrapperForm.SizeChanged += new EventHandler(KeepWide);
			Input.Pump();
			Assert.True(splash.IsShowing());
			splash.HideSplash();
			for (int i = 0; i < 50 && splash.IsShowing(); i++)
				Input.Pump();
			Assert.False(splash.IsShowing());
			Assert.Equal("TimedOut;Canceled;", closes);
		}

		[Fact]
		public void TabStyleChangesWhileATabIsHotTracked()
		{
			Tabs tabs = ShowTabs(3, 300);
			// Swapping the renderer while a tab is hot tracked must leave the new style
			// hit-testing the same tab.
			tabs.HotTrack = true;
			tabs.MoveTo(Centre(tabs.GetTabRect(2)));
			tabs.TabStyle = typeof(TabRenderer2D);
			Input.Pump();
			Assert.Equal(typeof(TabRenderer2D), tabs.TabStyle);
			Assert.Equal(2, tabs.HitTestTabs(Centre(tabs.GetTabRect(2))));
		}

		[Fact]
		public void GroupBarInsertKeepsTheSelectionOnItsItem()
		{
			GroupBar bar = new GroupBar();
			GroupBarItem first = new GroupBarItem();
			// Inserting into an empty bar selects the new item; inserting before it shifts the
			// index so the selection still names that item.
			bar.GroupBarItems.Insert(0, first);
			Assert.Equal(0, bar.SelectedItem);
			bar.GroupBarItems.Insert(0, new GroupBarItem());
			Assert.Same(first, bar.GroupBarItems[bar.SelectedItem]);
			// Assigning through the indexer replaces, so the count stays two.
			bar.GroupBarItems[0] = new GroupBarItem();
			Assert.Equal(2, bar.GroupBarItems.Count);
		}

		[Fact]
		public void TaskBarIsRefusedItsLicence()
		{
			// The constructor checks the licence and throws, naming ToolsComp as the licensed
			// type.
			LicenseException e = Assert.Throws<LicenseException>(delegate { new XPTaskBar(); });
			Assert.Equal(typeof(ToolsComp), e.LicensedType);
		}

		[Fact]
		public void CurrencyBoxReadsItsOwnDecimalSeparator()
		{
			CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// The thread culture is set to invariant and restored in finally, so only the box's
			// own format decides the separators.
			System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			try
			{
				Currency box = new Currency();
				box.UseLocaleDefault = false;
				NumberFormatInfo format = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
				// Comma as decimal and dot as group separator, the reverse of the invariant
				// culture, so 12.5 comes back only if the box uses this format both to write and
				// to read its text.
				format.CurrencyDecimalSeparator = ",";
				format.CurrencyGroupSeparator = ".";
				box.NumberFormatInfoObject = format;
				mForm.Controls.Add(box);
				mForm.Show();
				Input.Pump();

				box.DecimalValue = 12.5m;
				Assert.Equal(12.5m, box.DecimalValue);
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
		}
	}
}
