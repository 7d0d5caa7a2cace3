/*
 * Builds a single form that hosts a tab control, a group bar, a currency box, a docking client
 * panel and a status label, then shows a gradient splash panel once the form is first displayed.
 * Selecting a tab changes that tab control's renderer, and clicking the splash or its label hides
 * it early. Creating the task bar control is attempted inside a try block; a LicenseException is
 * caught and its message shown in the status label instead of stopping the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Tools;

namespace ToolsExample
{
	/// <summary>
	/// One form with the library's stand-alone controls: tabs, a group bar, a currency box, a
	/// docking client panel, a splash at start and the licence refusal of the task bar.
	/// </summary>
	public class ExampleForm : Form
	{
		private SplashPanel splash;

		public ExampleForm()
		{
			Text = "Control library example";
			ClientSize = new Size(640, 420);

			TabControlExt tabs = new TabControlExt();
			tabs.Bounds = new Rectangle(10, 10, 400, 200);
			// The order of these names must match the renderer types in Tabs_SelectedIndexChanged,
			// because the selected page index picks the renderer from that array.
			string[] styles = new string[] { "3D", "2D", "Workbook" };
			for (int i = 0; i < styles.Length; i++)
			{
				TabPageExt page = new TabPageExt(styles[i] + " tabs");
				page.Controls.Add(NewLabel("Selecting this page draws the tabs in the " + styles[i] + " style.", 10));
				tabs.TabPages.Add(page);
			}
			tabs.SelectedIndexChanged += new EventHandler(Tabs_SelectedIndexChanged);
			Controls.Add(tabs);

			GroupBar bar = new GroupBar();
			bar.Bounds = new Rectangle(420, 10, 210, 280);
			for (int i = 1; i <= 3; i++)
			{
				ListBox list = new ListBox();
				list.Items.Add("Item " + i + ".1");
				list.Items.Add("Item " + i + ".2");
				GroupBarItem item = new GroupBarItem();
				item.Text = "Group " + i;
				item.Client = list;
				bar.GroupBarItems.Add(item);
			}
			Controls.Add(bar);

			CurrencyTextBox currency = new CurrencyTextBox();
			currency.Location = new Point(10, 225);
			currency.Width = 150;
			currency.DecimalValue = 1234.5m;
			Controls.Add(currency);

			DockingClientPanel panel = new DockingClientPanel();
			panel.Bounds = new Rectangle(10, 260, 400, 70);
			panel.Controls.Add(NewLabel("A DockingClientPanel", 10));
			Controls.Add(panel);

			Label taskBar = NewLabel("", 345);
			taskBar.Left = 10;
			taskBar.Width = 620;
			try
			{
				// The XPTaskBar constructor can throw LicenseException; the form still opens and
				// the label reports the refusal instead.
				Controls.Add(new XPTaskBar());
				taskBar.Text = "XPTaskBar created.";
			}
			catch (LicenseException e)
			{
				taskBar.Text = "XPTaskBar refused: " + e.Message;
			}
			Controls.Add(taskBar);

			splash = new SplashPanel();
			splash.Size = new Size(260, 90);
			// The splash closes itself after 3000 ms unless Splash_Click hides it first; the label
			// text promises the same 3 seconds.
			splash.TimerInterval = 3000;
			splash.BackgroundColor = new BrushInfo(GradientStyle.Vertical, Color.SteelBlue, Color.White);
			Label text = NewLabel("Splash: closes after 3 s or on a click", 35);
			text.BackColor = Color.Transparent;
			// The label covers part of the splash and receives its own clicks, so it needs the
			// same handler as the panel.
			text.Click += new EventHandler(Splash_Click);
			splash.Controls.Add(text);
			splash.Click += new EventHandler(Splash_Click);
		}

		private static Label NewLabel(string text, int top)
		{
			Label label = new Label();
			label.Text = text;
			label.Location = new Point(10, top);
			label.AutoSize = true;
			return label;
		}

		/// <summary>
		/// The splash is shown from OnShown rather than the constructor so that the form exists on
		/// screen as its owner.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			splash.ShowSplash(Point.Empty, this, false);
		}

		private void Splash_Click(object sender, EventArgs e)
		{
			splash.HideSplash();
		}

		private void Tabs_SelectedIndexChanged(object sender, EventArgs e)
		{
			TabControlExt tabs = (TabControlExt)sender;
			Type[] styles = new Type[] { typeof(TabRenderer3D), typeof(TabRenderer2D), typeof(TabRendererWorkbookMode) };
			// Index 0, 1 and 2 select the 3D, 2D and workbook renderers, in the order the pages
			// were added.
			tabs.TabStyle = styles[tabs.SelectedIndex];
		}

		[STAThread]
		public static void Main()
		{
			// The thread culture is set before the form is built, so culture-dependent formatting
			// such as the currency box's does not vary with the machine's settings.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			Application.Run(new ExampleForm());
		}
	}
}
