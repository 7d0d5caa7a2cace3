/*
 * Builds the editor's main window and routes its events. InitializeComponent creates the menus and
 * four dockable panes, LoadToolbox fills the toolbox from the templates, and the Edit menu is
 * bound to the browser's commands. Selections made in the browser or in an MDI editor fill the
 * properties pane through ShowObjects and are mirrored to the other side. The Edit entries hold
 * the commands of whichever command holder was last entered or activated, and the View entries
 * follow pane visibility and the active editor's Animate flag.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using BELTATRA.Command;
using BELTATRA.Glyphs;
using SIDL;
using SIDLControls;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace SIDLEditor
{
	/// <summary>
	/// The editor's main window: menus, the docked browser, toolbox, properties and output panes,
	/// and the visual editors as MDI children.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form, SelectionChangedInterface
	{
		private IContainer components;
		internal MainFrameBarManager mainFrameBarManager;
		internal DockingManager dockingManager;
		internal SIDLBrowserControl browser;
		internal Output output;
		internal GroupBar toolbox;
		internal Panel propertiesPane;
		internal SIDLComboBox cbSelected;
		internal PropertyGrid pgProperties;
		internal CParentBarItem fileMenu;
		internal CParentBarItem editMenu;
		internal CParentBarItem viewMenu;
		internal CBarItem openItem;
		internal CBarItem saveItem;
		internal CBarItem saveToSkinItem;
		internal CBarItem exitItem;
		internal CBarItem cutItem;
		internal CBarItem copyItem;
		internal CBarItem pasteItem;
		internal CBarItem deleteItem;
		internal CBarItem animateItem;
		internal CBarItem browserItem;
		internal CBarItem toolboxItem;
		internal CBarItem propertiesItem;
		internal CBarItem outputItem;
		/// <summary>
		/// Maps each toolbox GListBoxItem to the template XmlNode it came from. LoadToolbox fills
		/// it, and template_MouseDown reads it to start a drag.
		/// </summary>
		private Hashtable templateNodes = new Hashtable();

		public MainForm()
		{
			// BindEditCommands reads editMenu.Items, so it must run after InitializeComponent has
			// built the menus.
			InitializeComponent();
			LoadToolbox();
			BindEditCommands(browser);
		}

		/// <summary>
		/// The menus' manager; the bar manager looks this property up on its form.
		/// </summary>
		public BarManager BarManager
		{
			get { return mainFrameBarManager; }
		}

		/// <summary>
		/// Handler that the editors call when their selection changes.
		/// </summary>
		public BELTATRA.Controls.SelectionChangedHandler SelectionChangedHandler
		{
			// A new delegate is made on each read, and each one calls Editor_SelectionChanged.
			get { return new BELTATRA.Controls.SelectionChangedHandler(Editor_SelectionChanged); }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.browser = new SIDLBrowserControl();
			this.output = new Output();
			this.toolbox = new GroupBar();
			this.propertiesPane = new Panel();
			this.cbSelected = new SIDLComboBox();
			this.pgProperties = new PropertyGrid();
			this.SuspendLayout();
			// 
			// MainForm
			// 
			this.ClientSize = new System.Drawing.Size(1000, 700);
			this.IsMdiContainer = true;
			this.Name = "MainForm";
			this.Text = "SIDL Editor";
			this.MdiChildActivate += new System.EventHandler(this.MainForm_MdiChildActivate);
			// 
			// mainFrameBarManager
			// 
			this.mainFrameBarManager = new MainFrameBarManager(this.components, this);
			this.mainFrameBarManager.BeginInit();
			this.openItem = new CBarItem("Open folder...", new EventHandler(this.openItem_Click), Shortcut.CtrlO);
			this.saveItem = new CBarItem("Save", new EventHandler(this.saveItem_Click), Shortcut.CtrlS);
			this.saveToSkinItem = new CBarItem("Save to skin folder...", new EventHandler(this.saveToSkinItem_Click));
			this.exitItem = new CBarItem("Exit", new EventHandler(this.exitItem_Click));
			this.cutItem = new CBarItem("Cut", new EventHandler(this.editItem_Click));
			this.copyItem = new CBarItem("Copy", new EventHandler(this.editItem_Click));
			this.pasteItem = new CBarItem("Paste", new EventHandler(this.editItem_Click));
			this.deleteItem = new CBarItem("Delete", new EventHandler(this.editItem_Click));
			this.animateItem = new CBarItem("Animate", new EventHandler(this.animateItem_Click));
			this.browserItem = new CBarItem("Browser", new EventHandler(this.paneItem_Click));
			this.toolboxItem = new CBarItem("Toolbox", new EventHandler(this.paneItem_Click));
			this.propertiesItem = new CBarItem("Properties", new EventHandler(this.paneItem_Click));
			this.outputItem = new CBarItem("Output", new EventHandler(this.paneItem_Click));
			this.fileMenu = new CParentBarItem("&File");
			this.editMenu = new CParentBarItem("&Edit");
			this.viewMenu = new CParentBarItem("&View");
			this.fileMenu.Items.AddRange(new BarItem[] { this.openItem, this.saveItem, this.saveToSkinItem, this.exitItem });
			this.editMenu.Items.AddRange(new BarItem[] { this.cutItem, this.copyItem, this.pasteItem, this.deleteItem });
			this.viewMenu.Items.AddRange(new BarItem[] { this.animateItem, this.browserItem, this.toolboxItem, this.propertiesItem, this.outputItem });
			this.viewMenu.Popup += new System.EventHandler(this.viewMenu_Popup);
			this.mainFrameBarManager.Items.AddRange(new BarItem[] { this.fileMenu, this.editMenu, this.viewMenu,
				this.openItem, this.saveItem, this.saveToSkinItem, this.exitItem,
				this.cutItem, this.copyItem, this.pasteItem, this.deleteItem, this.animateItem,
				this.browserItem, this.toolboxItem, this.propertiesItem, this.outputItem });
			Bar mainMenu = new Bar(this.mainFrameBarManager, "MainMenu");
			mainMenu.BarStyle = BarStyle.IsMainMenu | BarStyle.Visible | BarStyle.UseWholeRow;
			mainMenu.Items.AddRange(new BarItem[] { this.fileMenu, this.editMenu, this.viewMenu });
			this.mainFrameBarManager.Bars.Add(mainMenu);
			// 
			// browser
			// 
			this.browser.Name = "browser";
			this.browser.Size = new System.Drawing.Size(240, 360);
			this.browser.SelectionChanged += new SIDLControls.SelectionChangedHandler(this.browser_SelectionChanged);
			this.browser.DoubleClick += new System.EventHandler(this.browser_DoubleClick);
			this.browser.Enter += new System.EventHandler(this.holder_Enter);
			// 
			// output
			// 
			this.output.Name = "output";
			this.output.Size = new System.Drawing.Size(1000, 120);
			this.output.Enter += new System.EventHandler(this.holder_Enter);
			// 
			// toolbox
			// 
			this.toolbox.Name = "toolbox";
			this.toolbox.Size = new System.Drawing.Size(240, 240);
			// 
			// cbSelected
			// 
			this.cbSelected.Dock = DockStyle.Top;
			this.cbSelected.ImageList = SIDLIcons.ImageList;
			this.cbSelected.Name = "cbSelected";
			this.cbSelected.SelectedIndexChanged += new System.EventHandler(this.cbSelected_SelectedIndexChanged);
			// 
			// pgProperties
			// 
			this.pgProperties.Dock = DockStyle.Fill;
			this.pgProperties.Name = "pgProperties";
			// 
			// propertiesPane
			// 
			this.propertiesPane.Controls.AddRange(new System.Windows.Forms.Control[] { this.pgProperties, this.cbSelected });
			this.propertiesPane.Name = "propertiesPane";
			this.propertiesPane.Size = new System.Drawing.Size(260, 600);
			// 
			// dockingManager
			// 
			this.dockingManager = new DockingManager(this.components);
			this.dockingManager.BeginInit();
			this.dockingManager.HostForm = this;
			this.dockingManager.EnableContextMenu = true;
			this.dockingManager.PersistState = true;
			this.dockingManager.DockVisibilityChanged += new DockVisibilityChangedEventHandler(this.dockingManager_DockVisibilityChanged);
			this.dockingManager.SetEnableDocking(this.browser, true);
			this.dockingManager.SetEnableDocking(this.toolbox, true);
			this.dockingManager.SetEnableDocking(this.propertiesPane, true);
			this.dockingManager.SetEnableDocking(this.output, true);
			this.dockingManager.SetDockLabel(this.browser, "Browser");
			this.dockingManager.SetDockLabel(this.toolbox, "Toolbox");
			this.dockingManager.SetDockLabel(this.propertiesPane, "Properties");
			this.dockingManager.SetDockLabel(this.output, "Output");
			this.dockingManager.DockControl(this.output, this, DockingStyle.Bottom, 140);
			this.dockingManager.DockControl(this.browser, this, DockingStyle.Left, 240);
			this.dockingManager.DockControl(this.toolbox, this.browser, DockingStyle.Bottom, 240);
			this.dockingManager.DockControl(this.propertiesPane, this, DockingStyle.Right, 260);
			this.browserItem.Tag = this.browser;
			this.toolboxItem.Tag = this.toolbox;
			this.propertiesItem.Tag = this.propertiesPane;
			this.outputItem.Tag = this.output;
			this.browserItem.Checked = true;
			this.toolboxItem.Checked = true;
			this.propertiesItem.Checked = true;
			this.outputItem.Checked = true;
			this.dockingManager.EndInit();
			this.mainFrameBarManager.EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Fill the toolbox with one bar per view of the templates file.
		/// </summary>
		private void LoadToolbox()
		{
			SIDLTemplates templates = new SIDLTemplates();
			foreach (XmlNode view in templates.Views)
			{
				// Only element nodes become bars, so whitespace or comment nodes among the views
				// are skipped.
				if (view.NodeType != XmlNodeType.Element)
					continue;
				GListBox list = new GListBox();
				list.ImageList = SIDLIcons.ImageList;
				list.MouseDown += new MouseEventHandler(this.template_MouseDown);
				foreach (XmlNode template in templates.Templates(view))
				{
					if (template.NodeType != XmlNodeType.Element)
						continue;
					GListBoxItem item = new GListBoxItem(template.Name, SIDLIcons.ImageIndex(template.Name));
					templateNodes[item] = template;
					list.Items.Add(item);
				}
				GroupBarItem bar = new GroupBarItem();
				bar.Text = view.Name;
				bar.Client = list;
				toolbox.GroupBarItems.Add(bar);
			}
		}

		/// <summary>
		/// Open a UI folder (it must hold EQUI.xml) in place of the one that is open.
		/// </summary>
		public void OpenFolder(string dir)
		{
			try
			{
				SIDLReader r = new SIDLReader(dir);
				XmlDocument doc = r.LoadData();
				// Existing editors are closed only after LoadData has succeeded. A failing load
				// therefore leaves the open folder, its editors and the browser as they were.
				foreach (Form f in MdiChildren)
					f.Close();
				// Empties the properties pane, since its objects belong to the folder being
				// replaced.
				ShowObjects(new SIDLBase[0]);
				SIDLBrowser.Instance.Directory = r.Directory;
				SIDLBrowser.Instance.Skin = r.Skin;
				SIDLBrowser.Instance.Doc = doc;
				browser.Browser = SIDLBrowser.Instance;
				Text = "SIDL Editor - " + r.Directory;
			}
			catch (Exception e)
			{
				MessageBox.Show(this, e.Message, "Open folder");
			}
		}

		/// <summary>
		/// Write the changed files, into skin or, when it is empty, the opened folder.
		/// </summary>
		public void Save(string skin)
		{
			try
			{
				new SIDLWriter(SIDLBrowser.Instance).SaveData(skin);
			}
			catch (Exception e)
			{
				MessageBox.Show(this, e.Message, "Save");
			}
		}

		/// <summary>
		/// Show the objects in the properties pane, the first one in the grid.
		/// </summary>
		private void ShowObjects(SIDLBase[] objects)
		{
			// The grid is cleared first so that it shows nothing when objects is empty. Otherwise,
			// selecting index 0 fires cbSelected_SelectedIndexChanged, which puts the first object
			// in the grid.
			cbSelected.Items.Clear();
			pgProperties.SelectedObject = null;
			foreach (SIDLBase b in objects)
			{
				cbSelected.Items.Add(new GComboBoxSIDLItem(b, SIDLIcons.ImageIndex(b.GetType().Name)));
			}
			if (cbSelected.Items.Count > 0)
				cbSelected.SelectedIndex = 0;
		}

		/// <summary>
		/// Bind each Edit entry to the holder's command of the same name, or disable it.
		/// </summary>
		private void BindEditCommands(ICommandManagerHolder holder)
		{
			foreach (CBarItem item in editMenu.Items)
			{
				// Lookup is by the entry's text, so Cut, Copy, Paste and Delete match the names
				// the RichBoxCommand subclasses use. An entry with no match gets a null command
				// and is disabled, not left with the previous holder's command.
				item.Command = holder.CommandManager.GetCommand(item.Text);
				item.Enabled = item.Command != null;
			}
		}

		private void Editor_SelectionChanged(object sender, BELTATRA.Controls.SelectionChangedEventArgs e)
		{
			// The cast expects every selected item to be a SIDLGraphic. Its SIDL object is what
			// the pane lists, and the browser scrolls to the first one.
			SIDLBase[] objects = new SIDLBase[e.SelectedObjects.Count];
			for (int i = 0; i < objects.Length; i++)
				objects[i] = ((SIDLGraphic)e.SelectedObjects[i]).SIDLObject;
			ShowObjects(objects);
			if (objects.Length > 0)
				browser.ShowNode(objects[0]);
		}

		private void browser_SelectionChanged(object sender, SIDLControls.SelectionChangedEventArgs e)
		{
			// A null browser selection leaves the pane and the active editor unchanged.
			if (e.SelectedObject == null)
				return;
			ShowObjects(new SIDLBase[] { e.SelectedObject });
			frmSIDLBase editor = ActiveMdiChild as frmSIDLBase;
			if (editor != null)
				editor.SetSelectedObject(e.SelectedObject);
		}

		private void browser_DoubleClick(object sender, System.EventArgs e)
		{
			SIDLBase b = browser.SelectedObject;
			if (b == null)
				return;
			// An editor already open for the same object is brought forward instead of a second
			// one being created.
			foreach (frmSIDLBase open in MdiChildren)
			{
				if (open.SIDLObject == b)
				{
					open.Activate();
					return;
				}
			}
			frmSIDLBase f = SIDLFormFactory.Instance.CreateObject(b);
			if (f == null)
			{
				MessageBox.Show(this, "No visual editor exists yet for this type");
				return;
			}
			f.MdiParent = this;
			f.Show();
		}

		private void cbSelected_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			GComboBoxSIDLItem item = (GComboBoxSIDLItem)cbSelected.SelectedItem;
			// SelectedItem is null after Items.Clear, and that clears the grid.
			pgProperties.SelectedObject = item == null ? null : item.SIDLObject;
		}

		private void template_MouseDown(object sender, MouseEventArgs e)
		{
			GListBox list = (GListBox)sender;
			// IndexFromPoint is negative when the press is not on an item, and then no drag
			// starts.
			int index = list.IndexFromPoint(e.X, e.Y);
			if (index < 0)
				return;
			GListBoxItem item = (GListBoxItem)list.Items[index];
			// The drag carries the template node and its name, and a drop target may copy or link
			// it.
			list.DoDragDrop(new SIDLDragDrop((XmlNode)templateNodes[item], item.Text), DragDropEffects.Copy | DragDropEffects.Link);
		}

		private void holder_Enter(object sender, System.EventArgs e)
		{
			BindEditCommands((ICommandManagerHolder)sender);
		}

		private void MainForm_MdiChildActivate(object sender, System.EventArgs e)
		{
			frmSIDLBase editor = ActiveMdiChild as frmSIDLBase;
			if (editor == null)
				return;
			foreach (System.Windows.Forms.Control c in editor.Controls)
			{
				if (c is ICommandManagerHolder)
				{
					// Removing before adding keeps exactly one Enter handler per control, however
					// often the editor is activated.
					c.Enter -= new System.EventHandler(this.holder_Enter);
					c.Enter += new System.EventHandler(this.holder_Enter);
					// The Edit entries switch to this editor's holder at activation, before any of
					// its controls is entered.
					BindEditCommands((ICommandManagerHolder)c);
				}
			}
		}

		/// <summary>
		/// Check Animate by the editor that is active when the View menu opens: mono does not
		/// tell the form of every change of the active editor.
		/// </summary>
		private void viewMenu_Popup(object sender, System.EventArgs e)
		{
			frmSIDLBase editor = ActiveMdiChild as frmSIDLBase;
			// With no active editor, Animate shows unchecked.
			animateItem.Checked = editor != null && editor.Animate;
		}

		private void openItem_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.Description = "UI folder (holding EQUI.xml)";
			if (dialog.ShowDialog(this) == DialogResult.OK)
				OpenFolder(dialog.SelectedPath);
		}

		private void saveItem_Click(object sender, System.EventArgs e)
		{
			Save("");
		}

		private void saveToSkinItem_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.Description = "Skin folder";
			if (dialog.ShowDialog(this) == DialogResult.OK)
				Save(dialog.SelectedPath);
		}

		private void exitItem_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// The clicked CBarItem is the command holder, and its command is the one BindEditCommands
		/// last assigned for the entry's text.
		/// </summary>
		private void editItem_Click(object sender, System.EventArgs e)
		{
			((ICommandHolder)sender).Command.Execute();
		}

		/// <summary>
		/// A pane's View entry shows the pane, or hides it while it shows.
		/// </summary>
		private void paneItem_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Control pane = (System.Windows.Forms.Control)((BarItem)sender).Tag;
			// Toggles by the docking manager's own visibility for the pane stored in the entry's
			// Tag. The check marks follow in dockingManager_DockVisibilityChanged.
			dockingManager.SetDockVisibility(pane, !dockingManager.GetDockVisibility(pane));
		}

		/// <summary>
		/// Keep each pane's View entry checked while the pane shows.
		/// </summary>
		private void dockingManager_DockVisibilityChanged(object sender, DockVisibilityChangedEventArgs e)
		{
			// All four entries are refreshed on any change, whichever pane changed.
			foreach (BarItem item in new BarItem[] { browserItem, toolboxItem, propertiesItem, outputItem })
				item.Checked = dockingManager.GetDockVisibility((System.Windows.Forms.Control)item.Tag);
		}

		private void animateItem_Click(object sender, System.EventArgs e)
		{
			frmSIDLBase editor = ActiveMdiChild as frmSIDLBase;
			if (editor == null)
				return;
			editor.Animate = !editor.Animate;
			// The check mark is set here too, because viewMenu_Popup refreshes it only when the
			// menu opens.
			animateItem.Checked = editor.Animate;
		}
	}
}
