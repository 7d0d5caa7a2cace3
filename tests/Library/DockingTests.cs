/*
 * Exercises the docking manager end to end on a real shown form. Each test docks, floats, hides,
 * tabs or auto-hides the text box and list box, through manager calls or simulated mouse drags and
 * clicks, then asserts host bounds, visibility and manager state. The constructor builds a fresh
 * form and manager through Open and hooks the state and visibility events into a string log;
 * Dispose closes both. Input.Pump follows each change before bounds are read. Saved-layout tests
 * open a second form and manager with Open and close them in a finally block.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Xunit;

namespace SIDL.Tests
{
	using Control = System.Windows.Forms.Control;
	using Point = System.Drawing.Point;
	using Size = System.Drawing.Size;

	/// <summary>
	/// The library's DockingManager on a shown 600x400 form, through its public calls: a text box
	/// "a" and a list box "b" enabled for docking.
	/// </summary>
	public class DockingTests : IDisposable
	{
		/// <summary>
		/// xUnit constructs the class anew for each test method and calls Dispose after it, so
		/// every test gets its own form and manager.
		/// </summary>
		Form mForm;
		DockingManager mManager;
		TextBox mA = new TextBox();
		ListBox mB = new ListBox();
		/// <summary>
		/// Log of manager events in firing order, one "kind name;" entry each, compared whole by
		/// the tests; a test may clear it to start counting from a known point.
		/// </summary>
		string mEvents = "";

		public DockingTests()
		{
			mA.Multiline = true;
			mManager = Open(out mForm, mA, mB);
			// Only the first control in the event's list is logged, so a state change covering
			// several controls adds one entry.
			mManager.DockStateChanged += delegate(object s, DockStateChangeEventArgs e) { mEvents += "state " + e.Controls[0].Name + ";"; };
			mManager.DockVisibilityChanged += delegate(object s, DockVisibilityChangedEventArgs e) { mEvents += "visibility " + e.Control.Name + ";"; };
		}

		/// <summary>
		/// A shown form whose manager has the two controls enabled for docking, labelled "A" and "B".
		/// </summary>
		static DockingManager Open(out Form form, Control a, Control b)
		{
			form = new Form();
			form.StartPosition = FormStartPosition.Manual;
			form.Location = Point.Empty;
			form.ClientSize = new Size(600, 400);
			a.Name = "a";
			b.Name = "b";
			DockingManager manager = new DockingManager();
			manager.HostForm = form;
			manager.SetEnableDocking(a, true);
			manager.SetEnableDocking(b, true);
			manager.SetDockLabel(a, "A");
			manager.SetDockLabel(b, "B");
			form.Show();
			Input.Pump();
			return manager;
		}

		public void Dispose()
		{
			mForm.Close();
			mManager.Dispose();
		}

		/// <summary>
		/// The host (captioned panel) around a docked control.
		/// </summary>
		static Control Host(Control c)
		{
			// Bounds assertions read this host rather than the docked control itself; the tab test
			// shows it is the control's own host even inside a tab group.
			return c.Parent;
		}

		[Fact]
		public void DockedControlsSitOnTheirSidesWithTheirSizes()
		{
			mManager.DockControl(mA, mForm, DockingStyle.Left, 150);
			mManager.DockControl(mB, mForm, DockingStyle.Bottom, 100);
			Input.Pump();
			// a takes the whole left edge, 150 by 400, and its host caption shows the dock label
			// "A".
			Assert.Equal(new Rectangle(0, 0, 150, 400), Host(mA).Bounds);
			Assert.Equal("A", Host(mA).Text);
			// The text box sits below the caption inside the host, so its top is above zero while
			// its bottom reaches the form's 400.
			Assert.True(mA.Top > 0 && mA.Bottom == 400);
			Assert.Equal(400, Host(mB).Bottom);
			Assert.Equal(100, Host(mB).Height);
			// b was docked to the bottom after a, so it spans only what lies right of a: left past
			// 150, right at 600.
			Assert.True(Host(mB).Left > 150 && Host(mB).Right == 600);

			// Docking b below a splits a's column: b keeps its height, a takes the rest.
			mManager.DockControl(mB, mA, DockingStyle.Bottom, 120);
			Input.Pump();
			// b keeps its 120 at the bottom of a's 150-wide column, so its top is 400 − 120 = 280.
			Assert.Equal(new Rectangle(0, 280, 150, 120), Host(mB).Bounds);
			Assert.True(Host(mA).Height > 0 && Host(mA).Bottom < 280);
			// One state entry per DockControl call: a docked, b docked, b moved under a.
			Assert.Equal("state a;state b;state b;", mEvents);
		}

		[Fact]
		public void FloatedControlDocksBackIntoTheForm()
		{
			mManager.DockControl(mA, mForm, DockingStyle.Left, 150);
			// The rectangle becomes the screen bounds of the floating form that now parents a.
			mManager.FloatControl(mA, new Rectangle(100, 100, 200, 250));
			Input.Pump();
			Assert.True(mManager.IsFloating(mA));
			Assert.IsType<FloatingForm>(mA.FindForm());
			Assert.Equal(new Rectangle(100, 100, 200, 250), mA.FindForm().Bounds);
			Assert.True(mA.FindForm().Visible);

			// Docking a floating control moves it back into the host form; docked right at 120, it
			// spans 600 − 120 = 480 to 600.
			mManager.DockControl(mA, mForm, DockingStyle.Right, 120);
			Input.Pump();
			Assert.False(mManager.IsFloating(mA));
			Assert.Same(mForm, mA.FindForm());
			Assert.Equal(new Rectangle(480, 0, 120, 400), Host(mA).Bounds);
		}

		[Fact]
		public void HidingAControlGivesItsRoomAwayAndShowingTakesItBack()
		{
			mManager.DockControl(mA, mForm, DockingStyle.Left, 150);
			mManager.DockControl(mB, mForm, DockingStyle.Left, 100);
			Input.Pump();
			// Two left docks stack from the edge: a takes 0 to 150 and b starts at 154, four
			// pixels past a's width.
			Assert.Equal(154, Host(mB).Left);

			// Cleared so only the entries from the hide and show below are compared.
			mEvents = "";
			mManager.SetDockVisibility(mA, false);
			Input.Pump();
			Assert.False(mManager.GetDockVisibility(mA));
			Assert.False(Host(mA).Visible);
			// With a hidden, b moves to the form's left edge.
			Assert.Equal(0, Host(mB).Left);
			Assert.Equal("visibility a;", mEvents);

			mManager.SetDockVisibility(mA, true);
			Input.Pump();
			Assert.True(Host(mA).Visible);
			// Showing a puts it back before b, so b returns to 154.
			Assert.Equal(154, Host(mB).Left);
			Assert.Equal("visibility a;visibility a;", mEvents);
		}

		[Fact]
		public void TabbedDockPutsBothControlsIntoOneTabControl()
		{
			mManager.DockControl(mA, mForm, DockingStyle.Left, 150);
			// Tabbed docking onto a puts both hosts into one tab control, which the test finds
			// among the form's direct children.
			mManager.DockControl(mB, mA, DockingStyle.Tabbed, 150);
			Input.Pump();
			DockTabControl tabs = null;
			foreach (Control c in mForm.Controls)
			{
				if (c is DockTabControl)
					tabs = (DockTabControl)c;
			}
			Assert.Equal(2, tabs.TabPages.Count);
			// Each tab page's dhcClient host holds its docked control as first child, in docking
			// order.
			Assert.Same(mA, ((DockTabPage)tabs.TabPages[0]).dhcClient.HostControl.Controls[0]);
			Assert.Same(mB, ((DockTabPage)tabs.TabPages[1]).dhcClient.HostControl.Controls[0]);
			// The control docked last is selected, so b's host is shown and a's hidden.
			Assert.Equal(1, tabs.SelectedIndex);
			Assert.True(Host(mB).Visible && !Host(mA).Visible);
			// b's host fills the column above the tabs: its height equals the tab control's top.
			Assert.Equal(new Rectangle(0, 0, 150, tabs.Top), Host(mB).Bounds);

			// Selecting the first tab swaps which host is visible.
			tabs.SelectedIndex = 0;
			Input.Pump();
			Assert.True(Host(mA).Visible && !Host(mB).Visible);
		}

		[Fact]
		public void AutoHideCollapsesToATabThatShowsTheControlOnDemand()
		{
			mManager.DockControl(mA, mForm, DockingStyle.Left, 150);
			mManager.DockControl(mB, mForm, DockingStyle.Left, 100);
			// Auto-hide on a collapses it to a strip, found below as the form's AHTabControl
			// child.
			mManager.SetAutoHideMode(mA, true);
			Input.Pump();
			AHTabControl strip = null;
			foreach (Control c in mForm.Controls)
			{
				if (c is AHTabControl)
					strip = (AHTabControl)c;
			}
			Assert.True(mManager.GetAutoHideMode(mA));
			Assert.False(Host(mA).Visible);
			// The strip runs down the whole left edge at its own width, and b now starts where the
			// strip ends.
			Assert.Equal(new Rectangle(0, 0, strip.Width, 400), strip.Bounds);
			Assert.Equal(strip.Right, Host(mB).Left);

			// A left click at the strip's horizontal middle, 12 pixels down, shows a's host beside
			// the strip at its docked width of 150.
			Input.Click(strip, new Point(strip.Width / 2, 12), 1);
			Assert.True(Host(mA).Visible);
			Assert.Equal(new Rectangle(strip.Right, 0, 150, 400), Host(mA).Bounds);

			// Turning auto-hide off hides the strip and returns a to its 150 by 400 place at the
			// edge.
			mManager.SetAutoHideMode(mA, false);
			Input.Pump();
			Assert.False(strip.Visible);
			Assert.Equal(new Rectangle(0, 0, 150, 400), Host(mA).Bounds);
		}

		[Fact]
		public void ACaptionDroppedNearASideDocksThereOnACaptionTabsAndElsewhereFloats()
		{
			mManager.DockControl(mA, mForm, DockingStyle.Left, 150);
			mManager.DockControl(mB, mForm, DockingStyle.Bottom, 100);
			Input.Pump();
			// Each drag grabs b's caption at (20, 8) and releases at a screen point. Released 10
			// pixels above the bottom of a's 400-high host, b docks below a and, by the expected
			// rectangle, takes the lower 200 of the column.
			Input.Drag(Host(mB), new Point(20, 8), Host(mA).PointToScreen(new Point(75, 390)), false);
			Assert.Equal(new Rectangle(0, 200, 150, 200), Host(mB).Bounds);

			Input.Drag(Host(mB), new Point(20, 8), Host(mA).PointToScreen(new Point(75, 8)), false);
			// Released over a's caption, b joins a in a tab group, so its controller's parent is a
			// DockTabController.
			Assert.IsType<DockTabController>(((DockHost)Host(mB)).InternalController.ParentController);

			// Released in the open middle of the form, b floats.
			Input.Drag(Host(mB), new Point(20, 8), mForm.PointToScreen(new Point(375, 200)), false);
			Assert.True(mManager.IsFloating(mB));
			// The floating window is placed so the grab point lands on the release point: 375 − 20
			// = 355 and 200 − 8 = 192.
			Assert.Equal(mForm.PointToScreen(new Point(355, 192)), mB.FindForm().Location);
		}

		[Fact]
		public void AnEscapedOrRefusedDropLeavesTheControlWhereItWas()
		{
			mManager.DockControl(mA, mForm, DockingStyle.Left, 150);
			mManager.DockControl(mB, mForm, DockingStyle.Bottom, 100);
			Input.Pump();
			// This drag passes true as its last argument, the escaped case of the test's name;
			// released where a plain drop floats b, b stays docked.
			Input.Drag(Host(mB), new Point(20, 8), mForm.PointToScreen(new Point(375, 200)), true);
			Assert.False(mManager.IsFloating(mB));

			string asked = "";
			// The handler records which control is dropped where with what style, then cancels the
			// dock.
			mManager.DockAllow += delegate(object s, DockAllowEventArgs e) { asked = e.DragControl.Name + " " + e.TargetControl.Name + " " + e.DockStyle; e.Cancel = true; };
			// Released 5 pixels inside a's right edge, which the manager offers as docking b to
			// the Right of a.
			Input.Drag(Host(mB), new Point(20, 8), Host(mA).PointToScreen(new Point(145, 200)), false);
			Assert.Equal("b a Right", asked);
			Assert.False(mManager.IsFloating(mB));
			// Refused, b keeps its bottom dock: left 150 + 4 = 154, width 600 − 154 = 446, top 400
			// − 100 = 300.
			Assert.Equal(new Rectangle(154, 300, 446, 100), Host(mB).Bounds);
		}

		[Fact]
		public void AWindowInvalidatedDuringADragPaintsAfterIt()
		{
			// An undocked panel in the open part of the form counts its paints.
			Panel panel = new Panel();
			panel.Bounds = new Rectangle(300, 50, 100, 100);
			mForm.Controls.Add(panel);
			int paints = 0;
			panel.Paint += delegate(object s, PaintEventArgs e) { paints++; };
			mManager.DockControl(mA, mForm, DockingStyle.Left, 150);
			mManager.DockControl(mB, mForm, DockingStyle.Bottom, 100);
			Input.Pump();
			// The handler invalidates the panel during the drag and zeroes the count, so any paint
			// counted afterwards came after that invalidation.
			mManager.DockAllow += delegate(object s, DockAllowEventArgs e) { panel.Invalidate(); paints = 0; };
			Input.Drag(Host(mB), new Point(20, 8), Host(mA).PointToScreen(new Point(145, 200)), true);
			Assert.True(paints > 0);
		}

		[Fact]
		public void AFloatingWindowDraggedByItsCaptionMovesOrDocksWhereItIsLetGo()
		{
			mManager.DockControl(mB, mForm, DockingStyle.Bottom, 100);
			mManager.FloatControl(mA, new Rectangle(300, 100, 150, 200));
			Input.Pump();
			Form floating = mA.FindForm();
			// A negative y is above the client area, in the floating window's caption.
			Point caption = new Point(20, -8);
			Point start = floating.PointToScreen(caption);
			Input.Drag(floating, caption, new Point(start.X + 400, start.Y + 500), false);
			Assert.True(mManager.IsFloating(mA));
			// Moved by (400, 500), the window goes from (300, 100) to (700, 600) and stays
			// floating.
			Assert.Equal(new Point(700, 600), floating.Location);

			bool refuse = true;
			// refuse is read on each DockAllow, so the same handler first refuses and later
			// allows.
			mManager.DockAllow += delegate(object s, DockAllowEventArgs e) { e.Cancel = refuse; };
			Input.Drag(floating, new Point(40, -8), mForm.PointToScreen(new Point(10, 150)), false);
			// The refused drop over the form's left edge leaves the window where it was, not at
			// the release point.
			Assert.Equal(new Point(700, 600), floating.Location);
			refuse = false;
			Input.Drag(floating, new Point(60, -8), mForm.PointToScreen(new Point(10, 150)), false);
			Assert.False(mManager.IsFloating(mA));
			// Allowed, a docks at the left above b's bottom dock: height 296, four short of 400 −
			// 100 = 300.
			Assert.Equal(new Rectangle(0, 0, 150, 296), Host(mA).Bounds);
		}

		[Fact]
		public void AFloatOnlyWindowDraggedOverTheFormOnlyMoves()
		{
			mManager.DockControl(mA, mForm, DockingStyle.Left, 150);
			// Float-only makes a float at once, so FindForm below returns its floating window.
			mManager.SetFloatOnly(mA, true);
			Input.Pump();
			Form floating = mA.FindForm();
			Point start = floating.PointToScreen(new Point(20, -8)), side = mForm.PointToScreen(new Point(10, 150));
			// Expected origin: the window's current origin shifted by the distance from the grab
			// point to the release point.
			Point moved = new Point(floating.Location.X + side.X - start.X, floating.Location.Y + side.Y - start.Y);
			Input.Drag(floating, new Point(20, -8), side, false);
			Assert.True(mManager.IsFloating(mA));
			Assert.Equal(moved, floating.Location);

			// Docking b below float-only a puts b into a's floating window; dragging a's host out
			// then leaves b in a floating window of its own, titled with b's dock label.
			mManager.DockControl(mB, mA, DockingStyle.Bottom, 100);
			Input.Pump();
			Input.Drag(Host(mA), new Point(20, 8), side, false);
			Assert.True(mManager.IsFloating(mA));
			Assert.NotSame(mB.FindForm(), mA.FindForm());
			Assert.Equal("B", mB.FindForm().Text);
		}

		[Fact]
		public void ADraggedTabLeavesItsGroup()
		{
			mManager.DockControl(mA, mForm, DockingStyle.Left, 150);
			mManager.DockControl(mB, mA, DockingStyle.Tabbed, 150);
			Input.Pump();
			// The tab control is reached through b's host controller rather than by scanning the
			// form.
			DockTabControl tabs = ((DockHost)Host(mB)).InternalController.ParentController.HostControl as DockTabControl;
			Rectangle tab = tabs.GetTabRect(1);
			// Tab 1 is b's; it is grabbed 5 pixels inside its rectangle and released near the
			// form's right edge.
			Input.Drag(tabs, new Point(tab.X + 5, tab.Y + 5), mForm.PointToScreen(new Point(590, 200)), false);
			// With one control left, the tab group is disposed, b docks on the right, and a gets
			// its full column back.
			Assert.True(tabs.IsDisposed);
			Assert.Equal(600, Host(mB).Right);
			Assert.Equal(new Rectangle(0, 0, 150, 400), Host(mA).Bounds);
		}

		[Fact]
		public void ANestedAndAFloatedControlComeBackFromASavedLayout()
		{
			ListBox c = new ListBox();
			c.Name = "c";
			// c is enabled on the first manager after Open and is floated, never docked.
			mManager.SetEnableDocking(c, true);
			mManager.DockControl(mA, mForm, DockingStyle.Left, 150);
			mManager.DockControl(mB, mA, DockingStyle.Bottom, 120);
			mManager.FloatControl(c, new Rectangle(300, 100, 200, 150));
			Input.Pump();
			// Bounds are captured before saving so the reloaded layout can be compared exactly.
			Rectangle a = Host(mA).Bounds, b = Host(mB).Bounds;
			mManager.SaveDockState();

			Form form;
			TextBox a2 = new TextBox();
			ListBox b2 = new ListBox(), c2 = new ListBox();
			// Open names a2 and b2 "a" and "b" like the saved controls, and c2 is named "c" and
			// enabled before LoadDockState is called.
			DockingManager manager = Open(out form, a2, b2);
			try
			{
				c2.Name = "c";
				manager.SetEnableDocking(c2, true);
				Assert.True(manager.LoadDockState());
				Input.Pump();
				Assert.Equal(a, Host(a2).Bounds);
				Assert.Equal(b, Host(b2).Bounds);
				Assert.True(manager.IsFloating(c2));
				Assert.Equal(new Rectangle(300, 100, 200, 150), c2.FindForm().Bounds);
			}
			finally
			{
				// The second form and manager are closed even when an assertion fails.
				form.Close();
				manager.Dispose();
			}
		}

		[Fact]
		public void CaptionMenuAndCloseButtonActOnTheControl()
		{
			// The test catches the PopupMenu the manager raises through DockContextMenu on a
			// caption right-click.
			mManager.EnableContextMenu = true;
			mManager.DockControl(mA, mForm, DockingStyle.Left, 150);
			Input.Pump();
			PopupMenu menu = null;
			mManager.DockContextMenu += delegate(object s, DockContextMenuEventArgs e) { menu = e.ContextMenu; };
			// Button 3 is the right button; (20, 8) lies in a's caption.
			Input.Click(Host(mA), new Point(20, 8), 3);
			string texts = "";
			foreach (BarItem item in menu.ParentBarItem.Items)
				texts += item.Text + ";";
			Assert.Equal("Hide;Floating;Auto Hide;", texts);

			// Item 1 is Floating; after it and a click on the form, a both floats and is
			// float-only.
			menu.ParentBarItem.Items[1].PerformClick();
			Input.Click(mForm, new Point(400, 200), 1);
			Assert.True(mManager.IsFloating(mA) && mManager.GetFloatOnly(mA));

			// The floating window's own caption gives the same menu, without Auto Hide.
			menu = null;
			// y −8 reaches into the floating window's caption above its client area.
			Input.Click(mA.FindForm(), new Point(20, -8), 3);
			Assert.Equal(2, menu.ParentBarItem.Items.Count);
			// Floating, item 1 of this two-item menu, docks a back.
			menu.ParentBarItem.Items[1].PerformClick();
			Assert.False(mManager.IsFloating(mA));

			Input.Pump();
			// A left click 10 pixels from the right end of a's caption hides a.
			Input.Click(Host(mA), new Point(Host(mA).Width - 10, 8), 1);
			Assert.False(mManager.GetDockVisibility(mA));
		}

		[Fact]
		public void SavedLayoutLoadsIntoANewManager()
		{
			mManager.DockControl(mA, mForm, DockingStyle.Left, 150);
			mManager.DockControl(mB, mForm, DockingStyle.Bottom, 100);
			mManager.SaveDockState();

			Form form;
			TextBox a = new TextBox();
			ListBox b = new ListBox();
			DockingManager manager = Open(out form, a, b);
			try
			{
				manager.DockControl(a, form, DockingStyle.Right, 90);
				manager.FloatControl(b, new Rectangle(50, 50, 200, 200));
				Assert.True(manager.LoadDockState());
				Input.Pump();
				Assert.Equal(new Rectangle(0, 0, 150, 400), Host(a).Bounds);
				Assert.Same(form, b.FindForm());
				Assert.Equal(new Rectangle(154, 300, 446, 100), Host(b).Bounds);
			}
			finally
			{
				form.Close();
				manager.Dispose();
			}
		}

		[Fact]
		public void AWrappedObjectIsYieldedOnceAndThenNoMore()
		{
			// The wrapper yields its one object once; each later MoveNext returns false.
			IEnumWrapper e = new IEnumWrapper("x");
			Assert.True(e.MoveNext());
			Assert.Equal("x", e.Current);
			Assert.False(e.MoveNext());
			Assert.False(e.MoveNext());
		}
	}
}
