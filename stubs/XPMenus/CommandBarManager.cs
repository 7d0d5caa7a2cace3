// Stand-in for the control library's manager of a form's command bars, which this copy lacks; bars are docked at the top of the form only.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	/// <summary>
	/// Puts the bars of a form's managers on the form: one BarControlInternal per bar, docked at
	/// the top, the main menu topmost, each as high as its items need.
	/// </summary>
	public class CommandBarManager : IBarHost, IDisposable
	{
		private Form form;
		private Hashtable controls = new Hashtable();
		private BarControlInternal mainMenuControl;
		private ArrayList detachedCommandBars = new ArrayList();
		private bool showMainMenusAutomatically = true;

		public CommandBarManager(Form form, BarManager manager)
		{
			this.form = form;
		}

		/// <summary>
		/// Floating bars; this copy docks every bar.
		/// </summary>
		public ArrayList DetachedCommandBars
		{
			get { return detachedCommandBars; }
		}

		public bool ShowMainMenusAutomatically
		{
			set { showMainMenusAutomatically = value; }
		}

		/// <summary>
		/// Gives every bar of the manager its control on the form.
		/// </summary>
		public void AttachBars(BarManager manager)
		{
			foreach (Bar bar in manager.Bars)
			{
				if (controls[bar] == null)
					AddControl(bar);
			}
		}

		private BarControlInternal AddControl(Bar bar)
		{
			BarControlInternal control = new BarControlInternal();
			control.BarHost = this;
			control.Bar = bar;
			control.Dock = DockStyle.Top;
			control.Visible = false;
			control.HandleCreated += new EventHandler(ControlHandleCreated);
			controls[bar] = control;
			form.Controls.Add(control);
			if ((bar.BarStyle & BarStyle.IsMainMenu) != 0)
			{
				mainMenuControl = control;
				control.SendToBack();
			}
			return control;
		}

		public void ShowBars(BarManager manager)
		{
			foreach (Bar bar in manager.Bars)
			{
				BarControlInternal control = controls[bar] as BarControlInternal;
				if (control != null)
					control.Visible = (bar.BarStyle & BarStyle.Visible) != 0;
			}
		}

		public void HideBars(BarManager manager, bool hideImmediately)
		{
			foreach (Bar bar in manager.Bars)
			{
				BarControlInternal control = controls[bar] as BarControlInternal;
				if (control != null)
					control.Visible = false;
			}
		}

		public void RemoveBars(BarManager manager)
		{
			foreach (Bar bar in manager.Bars)
			{
				BarControlInternal control = controls[bar] as BarControlInternal;
				if (control == null)
					continue;
				controls.Remove(bar);
				if (control == mainMenuControl)
					mainMenuControl = null;
				form.Controls.Remove(control);
				control.Dispose();
			}
		}

		/// <summary>
		/// Shows bar as the main menu, in the main menu's control when there is one.
		/// </summary>
		public void AttachMainMenuBar(Bar bar)
		{
			if (controls[bar] == null && mainMenuControl != null)
			{
				controls.Remove(mainMenuControl.Bar);
				mainMenuControl.Bar = bar;
				controls[bar] = mainMenuControl;
			}
			else if (controls[bar] == null)
			{
				AddControl(bar);
			}
			mainMenuControl = (BarControlInternal)controls[bar];
			mainMenuControl.SendToBack();
			mainMenuControl.Visible = (bar.BarStyle & BarStyle.Visible) != 0;
		}

		public void RedrawBar(Bar bar)
		{
			BarControlInternal control = controls[bar] as BarControlInternal;
			if (control != null)
			{
				control.PerformLayout();
				control.Invalidate();
			}
		}

		/// <summary>
		/// Passes a key to the visible bars, as for Alt plus a menu's hot key.
		/// </summary>
		public bool ProcessShortcut(Keys key)
		{
			foreach (BarControlInternal control in controls.Values)
			{
				if (control.ProcessShortcut(key))
					return true;
			}
			return false;
		}

		public void StartKeyboardNavigationInMainMenu()
		{
			if (mainMenuControl != null && mainMenuControl.Visible)
				mainMenuControl.StartKeyboardBasedNavigation();
		}

		/// <summary>
		/// Fills a toolbar list item; no bar of this copy lists toolbars.
		/// </summary>
		public void PrepareToolbarListItem(ToolbarListBarItem item)
		{
		}

		/// <summary>
		/// Positions of floating and docked bars; this copy keeps none.
		/// </summary>
		public MemoryStream GetBarPositionInfo()
		{
			return null;
		}

		public void InitUpdatesFromRegistry()
		{
		}

		public void PersistStateInRegistry()
		{
		}

		public void LoadCommandBarState_Changed()
		{
		}

		/// <summary>
		/// Makes every bar control as high as its items need.
		/// </summary>
		public void OnBarBoundsChanged()
		{
			foreach (BarControlInternal control in controls.Values)
				UpdateHeight(control);
		}

		private void ControlHandleCreated(object sender, EventArgs e)
		{
			UpdateHeight((BarControlInternal)sender);
		}

		private void UpdateHeight(BarControlInternal control)
		{
			if (!control.IsHandleCreated)
				return;
			SizeF size = new SizeF(control.Width, 0);
			control.GetPreferredSize(ref size);
			control.Height = (int)Math.Ceiling(size.Height);
		}

		public void Dispose()
		{
			foreach (BarControlInternal control in controls.Values)
			{
				form.Controls.Remove(control);
				control.Dispose();
			}
			controls.Clear();
			mainMenuControl = null;
		}
	}

	/// <summary>
	/// Turns the key presses of the application into the manager's shortcuts.
	/// </summary>
	public class HighPriorityFilter : IMessageFilter, IDisposable
	{
		private const int WM_KEYDOWN = 0x100;
		private const int WM_SYSKEYDOWN = 0x104;
		private BarManager manager;

		public HighPriorityFilter(BarManager manager)
		{
			this.manager = manager;
			Application.AddMessageFilter(this);
		}

		public bool PreFilterMessage(ref Message m)
		{
			if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
				return false;
			Keys keyData = ((Keys)(int)m.WParam & Keys.KeyCode) | Control.ModifierKeys;
			return manager.ProcessCmdKey(ref m, keyData);
		}

		public void Dispose()
		{
			Application.RemoveMessageFilter(this);
		}
	}
}
