/*
 * Drives the editor's main form through its tree, property grid, editors, menus and docking panes,
 * and checks the results on the form, on the browser singleton and in the saved XML files. Each
 * test gets a new form over a freshly reset browser singleton and its own copy of the sample
 * folder, so edits and saves don't leak between tests. Private controls are reached through Field,
 * and protected event handlers are called through Raise instead of real window messages. ItemNode
 * and OpenEditor build on these to find an item in the tree and open it in an MDI editor.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;
using BELTATRA.Controls;
using BELTATRA.Glyphs;
using SIDLControls;
using SIDLEditor;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Xunit;

namespace SIDL.Tests
{
	using Point = System.Drawing.Point;

	/// <summary>
	/// The editor's main form as Main creates it, with the sample folder open.
	/// </summary>
	public class MainFormTests : IDisposable
	{
		/// <summary>
		/// The form under test; TheNextMainFormKeepsTheDockLayout replaces it, so Dispose closes
		/// whichever form is current.
		/// </summary>
		MainForm mForm;
		/// <summary>
		/// This test's sample copy; the path ends with a separator, so file names are appended
		/// directly, as in mDir + "EQUI_TestWnd.xml".
		/// </summary>
		string mDir;

		public MainFormTests()
		{
			// Reset comes before the form is built, so the new form attaches to a new browser
			// singleton and not to one that earlier forms subscribed to.
			Sample.Reset();
			mForm = new MainForm();
			// Showing the form and pumping messages creates its window handles before the folder
			// is opened.
			mForm.Show();
			Application.DoEvents();
			mDir = Sample.Copy();
			mForm.OpenFolder(mDir);
			Application.DoEvents();
		}

		public void Dispose()
		{
			mForm.Close();
		}

		static object Field(object o, string name)
		{
			// A wrong name makes GetField return null, and the call then throws.
			return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		static void Raise(System.Windows.Forms.Control c, string method, EventArgs e)
		{
			// The handler is looked up on Control itself, but the reflected call dispatches
			// virtually, so an override in c is what runs.
			typeof(System.Windows.Forms.Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
		}

		TreeView Tree
		{
			get { return (TreeView)Field(mForm.browser, "tvFiles"); }
		}

		TreeNode ItemNode(string item)
		{
			// Searches only file nodes and their direct children, matching each child's XmlNode
			// Tag by its item attribute; returns null when no item matches.
			foreach (TreeNode file in Tree.Nodes)
				foreach (TreeNode n in file.Nodes)
					if (((XmlNode)n.Tag).Attributes["item"].Value == item)
						return n;
			return null;
		}

		frmSIDLBase OpenEditor(string item)
		{
			Tree.SelectedNode = ItemNode(item);
			// A raised double click on the selected item node opens the editor; DoEvents lets the
			// MDI child become active before it is read back.
			Raise(Tree, "OnDoubleClick", EventArgs.Empty);
			Application.DoEvents();
			return (frmSIDLBase)mForm.ActiveMdiChild;
		}

		[Fact]
		public void OpeningAFolderFillsTheTreeWithItsFilesAndItems()
		{
			Assert.Equal(2, Tree.Nodes.Count);
			Assert.Equal("EQUI_Animations.xml", Tree.Nodes[0].Text);
			Assert.Equal("[Screen] TestWnd", Tree.Nodes[1].Nodes[3].Text);

			// A second OpenFolder replaces the tree rather than adding to it: there are still two
			// file nodes, and the second file keeps its four items.
			mForm.OpenFolder(Sample.Copy());
			Assert.Equal(2, Tree.Nodes.Count);
			Assert.Equal(4, Tree.Nodes[1].Nodes.Count);
		}

		[Fact]
		public void SelectingAnItemShowsItInThePropertyGrid()
		{
			Tree.SelectedNode = ItemNode("TW_OKButton");
			Assert.IsType<SIDL.Button>(mForm.pgProperties.SelectedObject);
			Assert.Equal("TW_OKButton", ((SIDLBase)mForm.pgProperties.SelectedObject).item);
		}

		[Fact]
		public void OpeningAnotherFolderClearsTheProperties()
		{
			Tree.SelectedNode = ItemNode("TW_OKButton");
			mForm.OpenFolder(Sample.Copy());
			Assert.Null(mForm.browser.SelectedObject);
			Assert.Null(mForm.pgProperties.SelectedObject);
		}

		[Fact]
		public void AClickInAListOfOneTypeShowsTheItem()
		{
			// Picking Button in the type list fills the selected tab with a list of that type's
			// items.
			ComboBox types = (ComboBox)Field(mForm.browser, "gcbItems");
			for (int i = 0; i < types.Items.Count; i++)
				if (types.Items[i].ToString() == "Button")
					types.SelectedIndex = i;
			ListBox list = (ListBox)((TabControl)Field(mForm.browser, "tabControl1")).SelectedTab.Controls[0];
			// Pending messages are pumped first; the click then lands 10 pixels in and 5 pixels
			// down the first row.
			Input.Pump();
			Input.Click(list, new Point(10, list.GetItemRectangle(0).Y + 5), 1);
			Assert.Equal("TW_OKButton", ((SIDLBase)mForm.pgProperties.SelectedObject).item);
		}

		[Fact]
		public void AnEntryWithoutAnImageIsDrawnInTheListOfTypes()
		{
			ComboBox types = (ComboBox)Field(mForm.browser, "gcbItems");
			// The item has text only; the test passes if OnDrawItem draws it without throwing.
			types.Items.Add(new GComboBoxItem("Other"));
			using (Bitmap b = new Bitmap(types.Width, types.ItemHeight))
			using (Graphics g = Graphics.FromImage(b))
			{
				DrawItemEventArgs e = new DrawItemEventArgs(g, types.Font, new Rectangle(0, 0, b.Width, b.Height), types.Items.Count - 1, DrawItemState.None);
				typeof(ComboBox).GetMethod("OnDrawItem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(types, new object[] { e });
			}
		}

		[Fact]
		public void DraggingWithCtrlHeldCopies()
		{
			// The drag carries the TW_Label item node.
			DataObject data = new DataObject(new SIDLDragDrop(SIDLBrowser.Instance.FindNodeByItem("TW_Label")));
			frmSIDLBase editor = OpenEditor("TestWnd");
			System.Windows.Forms.Control surface = (System.Windows.Forms.Control)Field(editor, "gcSurface");
			Point onTree = Tree.PointToScreen(new Point(Tree.Nodes[0].Bounds.X + 5, Tree.Nodes[0].Bounds.Y + 2));
			Point onSurface = surface.PointToScreen(new Point(surface.Width / 2, surface.Height / 2));
			// All three effects are offered, so the handlers have to choose Copy because Ctrl is
			// held, not because it is the only effect allowed.
			DragDropEffects all = DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link;
			DragEventArgs overTree = new DragEventArgs(data, 0, onTree.X, onTree.Y, all, DragDropEffects.None);
			DragEventArgs overSurface = new DragEventArgs(data, 0, onSurface.X, onSurface.Y, all, DragDropEffects.None);
			Cursor.Position = onTree;
			Input.Hold(Keys.ControlKey, true);
			try
			{
				Raise(Tree, "OnDragOver", overTree);
				Raise(surface, "OnDragOver", overSurface);
			}
			finally
			{
				// Released in finally so that a failing handler leaves no Ctrl held for later
				// tests.
				Input.Hold(Keys.ControlKey, false);
			}
			Assert.Equal(DragDropEffects.Copy, overTree.Effect);
			Assert.Equal(DragDropEffects.Copy, overSurface.Effect);
		}

		[Fact]
		public void DoubleClickOpensAnEditorWhoseSelectionReachesTheProperties()
		{
			frmSIDLBase editor = OpenEditor("TestWnd");
			Assert.IsType<frmScreenPiece>(editor);
			Assert.Equal("TestWnd", editor.SIDLObject.item);
			Assert.Equal("[Screen] TestWnd", editor.Text);
			GraphicCompositeSurface surface = (GraphicCompositeSurface)Field(editor, "gcSurface");
			Assert.Same(editor.Graphic, surface.drawingObjects);
			// Opening the same item again activates the editor that is already open instead of
			// adding a second MDI child.
			Assert.Same(editor, OpenEditor("TestWnd"));
			Assert.Single(mForm.MdiChildren);

			// Selecting an item in the tree selects its graphic on the open editor's surface.
			Tree.SelectedNode = ItemNode("TW_Label");
			Assert.Equal("TW_Label", ((SIDLGraphic)surface.SelectedObjects[0]).SIDLObject.item);

			// Graphic[0] and Graphic[2] are TW_OKButton and TW_Anim, as the asserts show. The
			// raised SelectionChanged lists both in cbSelected and puts the first in the grid;
			// picking the second entry switches the grid to it.
			editor.SetSelectedObject(((SIDLGraphic)editor.Graphic[0]).SIDLObject);
			surface.SelectedObjects.Add(editor.Graphic[2]);
			surface.OnSelectionChanged(new BELTATRA.Controls.SelectionChangedEventArgs(surface.SelectedObjects));
			Assert.Equal(2, mForm.cbSelected.Items.Count);
			Assert.Equal("TW_OKButton", ((SIDLBase)mForm.pgProperties.SelectedObject).item);
			mForm.cbSelected.SelectedIndex = 1;
			Assert.Equal("TW_Anim", ((SIDLBase)mForm.pgProperties.SelectedObject).item);
		}

		/// <summary>
		/// Shows a collection editor's dialog and presses its Add, then OK.
		/// </summary>
		class AddAndOK : IWindowsFormsEditorService
		{
			public DialogResult ShowDialog(Form dialog)
			{
				// The clicks wait until the dialog is up: Add first, then OK, each found by its
				// text among the dialog's top-level controls.
				dialog.Shown += delegate
				{
					foreach (string text in new string[] { "Add", "OK" })
						foreach (System.Windows.Forms.Control c in dialog.Controls)
							if (c.Text == text)
								((System.Windows.Forms.Button)c).PerformClick();
				};
				// Blocks until the OK click closes the dialog.
				return dialog.ShowDialog();
			}
			public void DropDownControl(System.Windows.Forms.Control control) { }
			public void CloseDropDown() { }
		}

		[Fact]
		public void TheCollectionEditorAddsAnItemOfTheElementType()
		{
			// Selecting A_Blink fills the grid; walking up from the selected grid item reaches the
			// root, so Find searches the whole grid for Frames.
			Tree.SelectedNode = ItemNode("A_Blink");
			GridItem frames = mForm.pgProperties.SelectedGridItem;
			while (frames.Parent != null)
				frames = frames.Parent;
			frames = Find(frames, "Frames");
			// EditValue is called through reflection with AddAndOK as the editor service, so the
			// collection editor's dialog runs without a user.
			frames.GetType().GetMethod("EditValue").Invoke(frames, new object[] { new AddAndOK() });

			// The object is rebuilt from the browser to show that the added entry reached the
			// stored data as a third element of type Frame.
			Ui2DAnimation blink = (Ui2DAnimation)SIDLBrowser.Instance.CreateObject(SIDLBrowser.Instance.FindNodeByItem("A_Blink"));
			Assert.Equal(3, blink.Frames.Count);
			Assert.IsType<Frame>(blink.Frames[2]);
			mForm.saveItem.PerformClick();
			XmlDocument saved = new XmlDocument();
			saved.Load(mDir + "EQUI_Animations.xml");
			// After Save, the file on disk also holds three Frames elements under A_Blink.
			Assert.Equal(3, saved.SelectNodes("//Ui2DAnimation[@item='A_Blink']/Frames").Count);
		}

		static GridItem Find(GridItem parent, string label)
		{
			// Depth-first search: each child is checked, then its own children, before the next
			// child; returns the first item with the label, or null.
			foreach (GridItem g in parent.GridItems)
			{
				GridItem found = g.Label == label ? g : Find(g, label);
				if (found != null)
					return found;
			}
			return null;
		}

		[Fact]
		public void TheAnimateCheckFollowsTheActiveEditor()
		{
			frmSIDLBase screen = OpenEditor("TestWnd");
			// Turns animation on for the screen editor only.
			mForm.animateItem.PerformClick();
			frmSIDLBase label = OpenEditor("TW_Label");
			// OnPopup refreshes the check from the active editor, which here is the label's
			// editor, so the check is off.
			mForm.viewMenu.OnPopup(EventArgs.Empty);
			Assert.False(mForm.animateItem.Checked);

			// Closing the label editor makes the screen editor active again, and its check comes
			// back on.
			label.Close();
			Application.DoEvents();
			mForm.viewMenu.OnPopup(EventArgs.Empty);
			Assert.Same(screen, mForm.ActiveMdiChild);
			Assert.True(mForm.animateItem.Checked);
		}

		[Fact]
		public void SaveWritesTheChangedFile()
		{
			SIDL.Button button = (SIDL.Button)SIDLBrowser.Instance.CreateObject(SIDLBrowser.Instance.FindNodeByItem("TW_OKButton"));
			// The change is made on the object only; Save has to carry it into EQUI_TestWnd.xml.
			button.Text = "Go";
			mForm.saveItem.PerformClick();
			XmlDocument saved = new XmlDocument();
			saved.Load(mDir + "EQUI_TestWnd.xml");
			Assert.Equal("Go", saved.SelectSingleNode("/XML/Button/Text").InnerText);
		}

		/// <summary>
		/// What the toolbox hands to a drag of the named template.
		/// </summary>
		DataObject TemplateDrag(string name)
		{
			// The first group's list holds the templates, and templateNodes maps each list item to
			// its XmlNode; returns null when no template has the name.
			GListBox list = (GListBox)mForm.toolbox.GroupBarItems[0].Client;
			Hashtable nodes = (Hashtable)Field(mForm, "templateNodes");
			foreach (GListBoxItem item in list.Items)
				if (item.Text == name)
					return new DataObject(new SIDLDragDrop((XmlNode)nodes[item], item.Text));
			return null;
		}

		[Fact]
		public void ATemplateDroppedOnAScreenAddsAPiece()
		{
			frmSIDLBase editor = OpenEditor("TestWnd");
			System.Windows.Forms.Control surface = (System.Windows.Forms.Control)Field(editor, "gcSurface");
			Point drop = surface.PointToScreen(new Point(surface.Width / 2, surface.Height / 2));
			Raise(surface, "OnDragDrop", new DragEventArgs(TemplateDrag("Label"), 0, drop.X, drop.Y, DragDropEffects.Copy | DragDropEffects.Link, DragDropEffects.Copy));

			Screen screen = (Screen)editor.SIDLObject;
			// The screen's three pieces grow to four; the new piece is named CopyOfLabel and also
			// appears in the tree.
			Assert.Equal(4, screen.Pieces.Count);
			Assert.Equal("CopyOfLabel", screen.Pieces[3].item);
			Assert.NotNull(ItemNode("CopyOfLabel"));
		}

		[Fact]
		public void ATemplateDroppedOnAFileOfTheTreeAddsAnItemOfANewTypeAndShowsIt()
		{
			// Tree.Nodes[1] is the file EQUI_TestWnd.xml, which is where the new item has to land.
			Rectangle file = Tree.Nodes[1].Bounds;
			Point drop = Tree.PointToScreen(new Point(file.X + 5, file.Y + 2));
			Cursor.Position = drop;
			DragEventArgs e = new DragEventArgs(TemplateDrag("Editbox"), 0, drop.X, drop.Y, DragDropEffects.Copy | DragDropEffects.Link, DragDropEffects.None);
			// DragOver has to report Copy first; the same event args then go to DragDrop.
			Raise(Tree, "OnDragOver", e);
			Assert.Equal(DragDropEffects.Copy, e.Effect);
			Raise(Tree, "OnDragDrop", e);

			// The new item ends up selected in the tree and shown in the grid.
			Assert.Equal("[Editbox] CopyOfEditbox", Tree.SelectedNode.Text);
			Assert.Equal("CopyOfEditbox", ((SIDLBase)mForm.pgProperties.SelectedObject).item);
			Assert.Equal("EQUI_TestWnd.xml", SIDLBrowser.Instance.GetOwnerFileName(SIDLBrowser.Instance.FindNodeByItem("CopyOfEditbox")));
		}

		[Fact]
		public void TheOutputShowsGetterErrorsAndItsMenuClearsThem()
		{
			RichTextBox box = (RichTextBox)Field(mForm.output, "rtbOutput");
			XmlNode x = SIDLBrowser.Instance.FindNodeByItem("TW_Label").SelectSingleNode("Location/X");
			// A non-numeric X makes the getter fail: it returns 0 and writes the error to the
			// output pane.
			x.InnerText = "left";
			ScreenPiece label = (ScreenPiece)SIDLBrowser.Instance.CreateObject(x.ParentNode.ParentNode);
			Assert.Equal(0, label.Location.X);
			Assert.Contains("Error getting X", box.Text);

			PopupMenu menu = (PopupMenu)Field(mForm.output, "popupMenu1");
			// The popup menu's first entry clears the output.
			menu.ParentBarItem.Items[0].PerformClick();
			Assert.Equal("", box.Text);
		}

		[Fact]
		public void AClosedPaneComesBackFromItsViewEntry()
		{
			// Hiding the pane through the docking manager unchecks its View entry; clicking the
			// entry shows and checks it again.
			mForm.dockingManager.SetDockVisibility(mForm.output, false);
			Assert.False(mForm.outputItem.Checked);
			mForm.outputItem.PerformClick();
			Assert.True(mForm.dockingManager.GetDockVisibility(mForm.output));
			Assert.True(mForm.outputItem.Checked);
		}

		[Fact]
		public void TheNextMainFormKeepsTheDockLayout()
		{
			mForm.dockingManager.SetDockVisibility(mForm.toolbox, false);
			mForm.Close();
			mForm = new MainForm();
			mForm.Show();
			Application.DoEvents();
			// The visibility is read first and the toolbox is restored before the assert, so a
			// failure doesn't leave it hidden for the next form.
			bool shown = mForm.dockingManager.GetDockVisibility(mForm.toolbox);
			mForm.dockingManager.SetDockVisibility(mForm.toolbox, true);
			Assert.False(shown);
		}

		[Fact]
		public void EditCopyWithTheOutputFocusedCopiesItsSelection()
		{
			RichTextBox box = (RichTextBox)Field(mForm.output, "rtbOutput");
			box.Text = "one two";
			// Selects "two", starting at index 4 with length 3 in "one two".
			box.Select(4, 3);
			// Entering the output pane enables Copy, and entering the browser disables it again.
			Raise(mForm.output, "OnEnter", EventArgs.Empty);
			Assert.True(mForm.copyItem.Enabled);
			mForm.copyItem.PerformClick();
			Assert.Equal("two", Clipboard.GetText());

			Raise(mForm.browser, "OnEnter", EventArgs.Empty);
			Assert.False(mForm.copyItem.Enabled);
		}

		[Fact]
		public void MovingAnItemInItsFileKeepsTheTreeInFileOrder()
		{
			SIDLBrowser b = SIDLBrowser.Instance;
			// In both moves the button ends up right after the node passed as the third argument,
			// and the tree follows the file's order: first after TestWnd, then after TW_Label.
			b.MoveItemNode(b.FindNodeByItem("TW_OKButton"), "EQUI_TestWnd.xml", b.FindNodeByItem("TestWnd"));
			Assert.Equal("[Screen] TestWnd", Tree.Nodes[1].Nodes[2].Text);
			Assert.Equal("[Button] TW_OKButton", Tree.Nodes[1].Nodes[3].Text);
			b.MoveItemNode(b.FindNodeByItem("TW_OKButton"), "EQUI_TestWnd.xml", b.FindNodeByItem("TW_Label"));
			Assert.Equal("[Label] TW_Label", Tree.Nodes[1].Nodes[0].Text);
			Assert.Equal("[Button] TW_OKButton", Tree.Nodes[1].Nodes[1].Text);
		}
	}
}
