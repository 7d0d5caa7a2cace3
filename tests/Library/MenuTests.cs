/*
 * Drives the library's XP menus with real input from the X server: the nested X class fakes
 * pointer motion, button and key events through XTEST and sets the root window's active-window
 * property, and after each action pumps the message loop so the form reacts before the test reads
 * state. Build assembles a File/Edit main menu on a shown form and wires each item's Click, the
 * manager's ItemClicked and File's popup events into logs and counters the tests assert. OpenMenu
 * finds the showing menu window among the open forms, and RowOf turns a menu item into a client
 * point on its row. Dispose closes any open popup, clears the active window and releases the menu
 * grids before the next test.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using SIDLControls;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Xunit;

namespace SIDL.Tests
{
	using Control = System.Windows.Forms.Control;
	using Point = System.Drawing.Point;

	/// <summary>
	/// The library's XP menus on a shown form, driven by real X input (the XTEST extension of
	/// Xvfb): a MainFrameBarManager menu bar built from the 004 menu items, and the context menu
	/// of a PopupMenusManager.
	/// </summary>
	public class MenuTests : IDisposable
	{
		/// <summary>
		/// Input through the X server, as a user and a window manager would give it.
		/// </summary>
		class X
		{
			/// <summary>
			/// Bindings to Xlib and the XTEST extension; every call goes through the one display
			/// connection below.
			/// </summary>
			[DllImport("libX11")] static extern IntPtr XOpenDisplay(IntPtr name);
			[DllImport("libX11")] static extern IntPtr XDefaultRootWindow(IntPtr display);
			[DllImport("libX11")] static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
			[DllImport("libX11")] static extern int XChangeProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr type, int format, int mode, ref IntPtr data, int count);
			[DllImport("libX11")] static extern int XKeysymToKeycode(IntPtr display, IntPtr keysym);
			[DllImport("libX11")] static extern int XFlush(IntPtr display);
			[DllImport("libXtst.so.6")] static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, IntPtr delay);
			[DllImport("libXtst.so.6")] static extern int XTestFakeButtonEvent(IntPtr display, int button, bool press, IntPtr delay);
			[DllImport("libXtst.so.6")] static extern int XTestFakeKeyEvent(IntPtr display, int keycode, bool press, IntPtr delay);

			/// <summary>
			/// Keysym values; Keys maps each to the server's keycode with XKeysymToKeycode before
			/// faking the event.
			/// </summary>
			public const int Control = 0xffe3, Alt = 0xffe9, Escape = 0xff1b, Right = 0xff53, F = 0x66, N = 0x6e, Z = 0x7a;
			/// <summary>
			/// Opened once for the class with a null name, which makes Xlib use the DISPLAY
			/// environment variable.
			/// </summary>
			static IntPtr display = XOpenDisplay(IntPtr.Zero);

			public static void Move(Control c, Point p)
			{
				// XTEST moves the pointer in screen coordinates, so the client point of c is
				// converted first.
				p = c.PointToScreen(p);
				XTestFakeMotionEvent(display, -1, p.X, p.Y, IntPtr.Zero);
				Pump();
			}

			/// <summary>
			/// Press and release mouse button 1 (left) or 3 (right) at a client point of c.
			/// </summary>
			public static void Click(Control c, Point p, int button)
			{
				Move(c, p);
				// Press and release go out back to back; Pump afterwards lets the form handle
				// both.
				XTestFakeButtonEvent(display, button, true, IntPtr.Zero);
				XTestFakeButtonEvent(display, button, false, IntPtr.Zero);
				Pump();
			}

			/// <summary>
			/// Press the keys in order, then release them in reverse.
			/// </summary>
			public static void Keys(params int[] keysyms)
			{
				foreach (int k in keysyms)
					XTestFakeKeyEvent(display, XKeysymToKeycode(display, (IntPtr)k), true, IntPtr.Zero);
				// Releasing in reverse keeps modifiers held: Keys(Control, N) presses Control then
				// N, releases N then Control.
				for (int i = keysyms.Length - 1; i >= 0; i--)
					XTestFakeKeyEvent(display, XKeysymToKeycode(display, (IntPtr)keysyms[i]), false, IntPtr.Zero);
				Pump();
			}

			/// <summary>
			/// Mark the form active (or none for null), as a window manager does.
			/// </summary>
			public static void Activate(Form f)
			{
				// Null becomes window 0, so no form is marked active.
				IntPtr window = f == null ? IntPtr.Zero : f.Handle;
				// Writes one 32-bit value, the window handle, into the root window's
				// _NET_ACTIVE_WINDOW property.
				XChangeProperty(display, XDefaultRootWindow(display), XInternAtom(display, "_NET_ACTIVE_WINDOW", false), (IntPtr)33, 32, 0, ref window, 1);
				Pump();
			}

			static void Pump()
			{
				// Flush first so the faked events reach the server, then 20 rounds of a 10 ms
				// sleep and DoEvents, about 200 ms, let them arrive and be dispatched.
				XFlush(display);
				for (int i = 0; i < 20; i++)
				{
					Thread.Sleep(10);
					Application.DoEvents();
				}
			}
		}

		/// <summary>
		/// A form with the public BarManager property that the manager requires.
		/// </summary>
		class MenuForm : Form
		{
			/// <summary>
			/// Null until Build or a test assigns it, and BarManager returns the same value.
			/// </summary>
			public MainFrameBarManager Manager;
			public BarManager BarManager { get { return Manager; } }
		}

		/// <summary>
		/// An MDI child whose own manager has a main menu bar.
		/// </summary>
		class ChildForm : Form
		{
			public ChildFrameBarManager Manager;
			public BarManager BarManager { get { return Manager; } }

			public ChildForm()
			{
				// The child's manager gets one bar marked as its main menu; the MDI test registers
				// this type so the parent can take that menu.
				Manager = new ChildFrameBarManager(this);
				Bar bar = new Bar(Manager, "ChildMain");
				bar.BarStyle = BarStyle.IsMainMenu | BarStyle.Visible;
				Manager.Bars.Add(bar);
			}
		}

		MenuForm mForm = new MenuForm();
		RichTextBox mText = new RichTextBox();
		CParentBarItem mFile = new CParentBarItem("&File");
		CParentBarItem mRecent = new CParentBarItem("&Recent");
		CParentBarItem mEdit = new CParentBarItem("&Edit");
		CBarItem mNew = new CBarItem("&New");
		CBarItem mOne = new CBarItem("One");
		CBarItem mExit = new CBarItem("E&xit");
		CBarItem mUndo = new CBarItem("&Undo");
		/// <summary>
		/// Texts of items whose own Click fired, each followed by ";".
		/// </summary>
		string mClicks = "";
		/// <summary>
		/// Texts reported by the manager's ItemClicked in the same form; tests compare both logs to
		/// see each path fire once.
		/// </summary>
		string mItemClicks = "";
		/// <summary>
		/// Open and close counts for the File menu only.
		/// </summary>
		int mPopups;
		int mPopupsClosed;

		/// <summary>
		/// File (New Ctrl+N, Recent > One, Exit after a separator) and Edit (Undo Ctrl+Z,
		/// disabled) on a main menu bar; a rich text box fills the rest of the form.
		/// </summary>
		void Build(bool mdi)
		{
			mForm.IsMdiContainer = mdi;
			mForm.StartPosition = FormStartPosition.Manual;
			mForm.Bounds = new Rectangle(0, 0, 400, 300);
			mText.Dock = DockStyle.Fill;
			// The text box is added only when the form is not an MDI container.
			if (!mdi)
				mForm.Controls.Add(mText);
			MainFrameBarManager manager = new MainFrameBarManager(mForm);
			mForm.Manager = manager;
			Bar bar = new Bar(manager, "Main");
			bar.BarStyle = BarStyle.IsMainMenu | BarStyle.Visible;
			mNew.Shortcut = Shortcut.CtrlN;
			mUndo.Shortcut = Shortcut.CtrlZ;
			mUndo.Enabled = false;
			mRecent.Items.Add(mOne);
			mFile.Items.AddRange(new BarItem[] { mNew, mRecent, mExit });
			// Starts a group at Exit, which shows as a separator row before it.
			mFile.BeginGroupAt(mExit);
			mEdit.Items.Add(mUndo);
			// Every item, nested ones included, is registered with the manager, so the loop below
			// hooks Click on all seven.
			manager.Items.AddRange(new BarItem[] { mFile, mRecent, mEdit, mNew, mOne, mExit, mUndo });
			foreach (BarItem item in manager.Items)
				item.Click += new EventHandler(Clicked);
			manager.ItemClicked += new BarItemClickedEventHandler(ItemClicked);
			mFile.Popup += new EventHandler(Popup);
			mFile.PopupClosed += new EventHandler(PopupClosed);
			// Only File and Edit go on the bar; Recent and the plain items are reached through
			// them.
			bar.Items.AddRange(new BarItem[] { mFile, mEdit });
			manager.Bars.Add(bar);
			// EndInit comes after the bar is added and before the form is shown.
			manager.EndInit();
			mForm.Show();
			// Leaves the pointer at (200, 200) in the form's client area before any test input.
			X.Move(mForm, new Point(200, 200));
		}

		void Clicked(object sender, EventArgs e) { mClicks += ((BarItem)sender).Text + ";"; }
		void ItemClicked(object sender, BarItemClickedEventArgs e) { mItemClicks += e.ClickedBarItem.Text + ";"; }
		void Popup(object sender, EventArgs e) { mPopups++; }
		void PopupClosed(object sender, EventArgs e) { mPopupsClosed++; }

		public void Dispose()
		{
			// A menu a test left open is cancelled first, then the active window is cleared,
			// before the form is disposed.
			if (PopupManager.ActivePopupClient != null)
				PopupManager.ActivePopupClient.HidePopup(PopupCloseType.Canceled);
			X.Activate(null);
			mForm.Dispose();
			// Menu windows belong to the thread that showed them; later tests may run on another.
			XPMenuGridFactory.ReleaseAllGrids();
		}

		BarControlInternal MenuBar
		{
			get
			{
				// The menu bar is the form's first BarControlInternal child, or null if there is
				// none.
				foreach (Control c in mForm.Controls)
				{
					if (c is BarControlInternal)
						return (BarControlInternal)c;
				}
				return null;
			}
		}

		/// <summary>
		/// The open menu window whose parent is not a menu, or its open sub-menu.
		/// </summary>
		static MenuGrid OpenMenu(bool subMenu)
		{
			foreach (Form f in Application.OpenForms)
			{
				// A menu window is a form whose single control is a MenuGrid.
				MenuGrid grid = f.Controls.Count == 1 ? f.Controls[0] as MenuGrid : null;
				// is binds tighter than ==, so this compares whether the parent is a MenuGrid with
				// subMenu: false finds a top menu, true a sub-menu opened from one.
				if (grid != null && grid.IsShowing() && grid.PopupParent is MenuGrid == subMenu)
					return grid;
			}
			return null;
		}

		/// <summary>
		/// The centre of the row of item in the menu.
		/// </summary>
		static Point RowOf(MenuGrid grid, ParentBarItem menu, BarItem item)
		{
			// The row is the item's index in its parent menu plus one: New at index 0 is row 1,
			// Recent row 2.
			Rectangle r = grid.RangeInfoToRectangle(GridRangeInfo.Row(menu.Items.IndexOf(item) + 1), GridRangeOptions.None);
			// A third of the way across and halfway down the row, in the grid's client
			// coordinates.
			return new Point(r.X + r.Width / 3, r.Y + r.Height / 2);
		}

		[Fact]
		public void MenuBarDropsDownAndRunsTheClickedItem()
		{
			Build(false);
			BarControlInternal bar = MenuBar;
			Assert.Equal(0, bar.Top);
			Assert.True(bar.Visible && bar.Height >= 20);
			Assert.Equal(new BarItem[] { mFile, mEdit }, bar.Bar.Items.ToArray());

			// x 12 on the bar's middle line falls on File, the first item.
			X.Click(bar, new Point(12, bar.Height / 2), 1);
			MenuGrid menu = OpenMenu(false);
			Assert.Equal(1, mPopups);
			// The open File menu becomes the active popup client.
			Assert.Same(menu, PopupManager.ActivePopupClient);
			// The separator before Exit is an item of the open menu.
			Assert.Equal(4, menu.Model.RowCount);

			X.Click(menu, RowOf(menu, mFile, mNew), 1);
			Assert.Equal("&New;", mClicks);
			Assert.Equal("&New;", mItemClicks);
			// Running an item closes the menu and fires PopupClosed once.
			Assert.Null(PopupManager.ActivePopupClient);
			Assert.Equal(1, mPopupsClosed);
			// The separator row adds no item to File.
			Assert.Equal(3, mFile.Items.Count);
		}

		[Fact]
		public void SubMenuOpensOnHoverAndDisabledItemDoesNotRun()
		{
			Build(false);
			X.Click(MenuBar, new Point(12, MenuBar.Height / 2), 1);
			MenuGrid menu = OpenMenu(false);
			// Hovering over Recent opens its sub-menu without a click.
			X.Move(menu, RowOf(menu, mFile, mRecent));
			MenuGrid sub = OpenMenu(true);
			Assert.NotNull(sub);
			X.Click(sub, RowOf(sub, mRecent, mOne), 1);
			Assert.Equal("One;", mClicks);
			Assert.Null(PopupManager.ActivePopupClient);

			// Right in the File menu moves to the Edit menu.
			X.Click(MenuBar, new Point(12, MenuBar.Height / 2), 1);
			X.Keys(X.Right);
			menu = OpenMenu(false);
			X.Click(menu, RowOf(menu, mEdit, mUndo), 1);
			// Undo is disabled: clicking it logs nothing and its menu stays open.
			Assert.Equal("One;", mClicks);
			Assert.True(menu.IsShowing());
		}

		[Fact]
		public void EscapeAndAClickOutsideCloseTheMenu()
		{
			Build(false);
			X.Click(MenuBar, new Point(12, MenuBar.Height / 2), 1);
			// Escape closes the menu and a click in the text box closes the reopened one; both
			// count as closes and neither runs an item.
			X.Keys(X.Escape);
			Assert.Null(PopupManager.ActivePopupClient);
			X.Click(MenuBar, new Point(12, MenuBar.Height / 2), 1);
			Assert.NotNull(PopupManager.ActivePopupClient);
			X.Click(mText, new Point(200, 150), 1);
			Assert.Null(PopupManager.ActivePopupClient);
			Assert.Equal(2, mPopupsClosed);
			Assert.Equal("", mClicks);
		}

		/// <summary>
		/// The bar as drawn, one ARGB value per pixel.
		/// </summary>
		static int[] Look(Control bar)
		{
			using (Bitmap b = new Bitmap(bar.Width, bar.Height))
			{
				bar.DrawToBitmap(b, new Rectangle(Point.Empty, bar.Size));
				int[] pixels = new int[b.Width * b.Height];
				for (int i = 0; i < pixels.Length; i++)
					pixels[i] = b.GetPixel(i % b.Width, i / b.Width).ToArgb();
				return pixels;
			}
		}

		[Fact]
		public void TopItemLosesItsHighlightWhenItsMenuCloses()
		{
			Build(false);
			// Captured before the menu opens; after New runs and the menu closes, the bar must
			// match it pixel for pixel.
			int[] plain = Look(MenuBar);
			X.Click(MenuBar, new Point(12, MenuBar.Height / 2), 1);
			MenuGrid menu = OpenMenu(false);
			X.Click(menu, RowOf(menu, mFile, mNew), 1);
			Assert.Equal(plain, Look(MenuBar));
		}

		[Fact]
		public void FocusGoesBackWhenTheMenuCloses()
		{
			Build(false);
			// The form is marked active and the text box focused before Alt+F opens File by its
			// mnemonic.
			X.Activate(mForm);
			mText.Focus();
			X.Keys(X.Alt, X.F);
			Assert.NotNull(OpenMenu(false));
			X.Keys(X.Escape);
			// Escape closes the menu and focus returns to the text box.
			Assert.True(mText.Focused);
		}

		[Fact]
		public void ShortcutsRunEnabledItemsOfTheActiveFormOnly()
		{
			Build(false);
			X.Keys(X.Control, X.N);
			// Before the form is marked active, Ctrl+N runs nothing.
			Assert.Equal("", mClicks);
			X.Activate(mForm);
			X.Keys(X.Control, X.N);
			X.Keys(X.Control, X.Z);
			// Ctrl+Z targets the disabled Undo, so only New is logged, once in each log.
			Assert.Equal("&New;", mClicks);
			Assert.Equal("&New;", mItemClicks);
		}

		[Fact]
		public void MdiParentMergesItsMainMenu()
		{
			Build(true);
			X.Activate(mForm);
			// In an MDI parent the main menu bar is a MergedBar, and it is the bar the form shows.
			Assert.IsType<MergedBar>(mForm.Manager.MainMenuBar);
			Assert.Same(mForm.Manager.MainMenuBar, MenuBar.Bar);
			X.Click(MenuBar, new Point(12, MenuBar.Height / 2), 1);
			MenuGrid menu = OpenMenu(false);
			X.Click(menu, RowOf(menu, mFile, mNew), 1);
			Assert.Equal("&New;", mClicks);
		}

		[Fact]
		public void AnMdiParentWithoutAMainMenuTakesItsChildrensMenu()
		{
			// No Build here: the parent manager has no bars of its own, and registering ChildForm
			// gives it a MergedBar that is also in its Bars.
			mForm.IsMdiContainer = true;
			mForm.Manager = new MainFrameBarManager(mForm);
			mForm.Manager.EndInit();
			mForm.Show();
			mForm.Manager.RegisterMdiChildTypes(new Type[] { typeof(ChildForm) });
			Assert.IsType<MergedBar>(mForm.Manager.MainMenuBar);
			Assert.True(mForm.Manager.Bars.Contains(mForm.Manager.MainMenuBar));
		}

		[Fact]
		public void LargeIconsAndPartialMenusBothComeBackAfterARestart()
		{
			Build(false);
			// Both settings are changed and the form closed; a new manager on a new form reads
			// them back after EndInit.
			mForm.Manager.LargeIcons = true;
			mForm.Manager.UsePartialMenus = false;
			mForm.Close();
			MenuForm next = new MenuForm();
			next.Manager = new MainFrameBarManager(next);
			try
			{
				next.Manager.EndInit();
				next.Show();
				X.Activate(next);
				Assert.True(next.Manager.LargeIcons);
				Assert.False(next.Manager.UsePartialMenus);
			}
			finally
			{
				// The saved settings are cleared for the other tests.
				next.Manager.AutoPersistCustomization = false;
				next.Dispose();
			}
		}

		[Fact]
		public void ContextMenuShowsAtTheMouseAndRunsItsItem()
		{
			Build(false);
			PopupMenu popup = new PopupMenu();
			popup.ParentBarItem = new ParentBarItem("Output Menu");
			BarItem clear = new BarItem("Clear Output");
			clear.Click += new EventHandler(Clicked);
			popup.ParentBarItem.Items.Add(clear);
			// The manager attaches the popup as the text box's XP context menu.
			new PopupMenusManager(null).SetXPContextMenu(mText, popup);

			X.Click(mText, new Point(30, 40), 3);
			MenuGrid menu = OpenMenu(false);
			// The menu's top-left corner opens at the click's screen point.
			Assert.Equal(mText.PointToScreen(new Point(30, 40)), menu.PointToScreen(Point.Empty));
			X.Click(menu, RowOf(menu, popup.ParentBarItem, clear), 1);
			Assert.Equal("Clear Output;", mClicks);
			Assert.Null(PopupManager.ActivePopupClient);
		}

		[Fact]
		public void AThemedManagerTakesOnlyTheRotationFromABarsStyle()
		{
			MainFrameBarManager manager = new MainFrameBarManager(mForm);
			manager.ThemesEnabled = true;
			Bar bar = new Bar(manager, "Tools");
			bar.BarStyle = BarStyle.Visible | BarStyle.DrawDragBorder | BarStyle.RotateWhenVertical;
			// A themed manager drops RotateWhenVertical from the style and keeps the other two
			// flags.
			Assert.Equal(BarStyle.Visible | BarStyle.DrawDragBorder, bar.BarStyle);
		}
	}
}
