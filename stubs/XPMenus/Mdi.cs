// Stand-in for the control library's MDI helpers of the menu bar (system-menu buttons, window list dialog), which this copy lacks.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	/// <summary>
	/// Draws a maximized MDI child's system menu and caption buttons in the menu bar; this copy
	/// draws none, so the bar never needs them.
	/// </summary>
	public class MdiSysMenuProvider
	{
		internal bool bSelfGen = false;
		internal bool bLocked = false;
		internal Form wndActiveChild = null;
		private Form mainForm;
		private MdiClient mdiParent;
		private Control canvas;
		private bool maximized = true;
		private Rectangle systemIconRect;
		private Rectangle controlBoxRect;

		public event EventHandler NeedMenuButtonsChanged;

		public Form MainForm
		{
			get { return mainForm; }
			set { mainForm = value; }
		}

		public MdiClient MDIParent
		{
			get { return mdiParent; }
		}

		public Control Canvas
		{
			get { return canvas; }
			set { canvas = value; }
		}

		public bool Maximized
		{
			get { return maximized; }
		}

		public bool NeedMenuButtons
		{
			get { return false; }
		}

		public Rectangle SystemIconRect
		{
			get { return systemIconRect; }
			set { systemIconRect = value; }
		}

		public Rectangle ControlBoxRect
		{
			get { return controlBoxRect; }
			set { controlBoxRect = value; }
		}

		public void HandlePaint(Graphics g)
		{
		}

		public void HandleMouseDown(Point point)
		{
		}

		public void HandleMouseUp(Point point)
		{
		}

		public void HandleMouseMove(Point point)
		{
		}

		public void HandleMouseLeave()
		{
		}

		public void UnInitializeProvider()
		{
		}

		public void CloseMDIActiveChild()
		{
		}

		public void MDIChildActivate(IntPtr child)
		{
		}

		public void NextWindowMDIActiveChild(bool previous)
		{
		}
	}

	/// <summary>
	/// Lists the MDI children for the user to pick one.
	/// </summary>
	public class MdiWindowDialog : Form
	{
		private ListBox list = new ListBox();
		private Form[] forms;

		public MdiWindowDialog()
		{
			Text = "Select Window";
			list.Dock = DockStyle.Fill;
			list.DoubleClick += new EventHandler(ListDoubleClick);
			Controls.Add(list);
		}

		public void SetItems(Form active, Form[] all)
		{
			forms = all;
			foreach (Form form in all)
				list.Items.Add(form.Text);
			list.SelectedIndex = Array.IndexOf(all, active);
		}

		public Form ActiveChildForm
		{
			get { return list.SelectedIndex >= 0 ? forms[list.SelectedIndex] : null; }
		}

		private void ListDoubleClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}
	}
}
