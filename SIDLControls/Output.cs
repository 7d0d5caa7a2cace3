/*
 * Read-only output pane that collects Debug trace output and SIDL browser error messages in a rich
 * text box, with a right-click menu to clear it. The menu, the error subscription and the trace
 * listener are all created in Output_Load at run time, so HandleSIDLError depends on Load having
 * run first. Edit commands for the box are built lazily through CommandManager.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Tools.XPMenus;
using BELTATRA.Utilities.Win32;
using BELTATRA.Command;
using SIDL;

namespace SIDLControls
{
	public class Output : System.Windows.Forms.UserControl, ICommandManagerHolder
    {
        ICommandManager mCommandManager;
		private System.Windows.Forms.RichTextBox rtbOutput;
		private Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu popupMenu1;
		private Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenusManager popupMenusManager1;

		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Built on first read and bound to rtbOutput, so later reads share one manager with
        /// delete, paste, cut and copy commands.
        /// </summary>
        public ICommandManager  CommandManager
        {
            get
            {
                if(mCommandManager == null)
                    InitCommandManager();
                return mCommandManager;
            }
        }

        void InitCommandManager()
        {
            mCommandManager = new RichBoxCommandManager(rtbOutput);
            mCommandManager.AddCommand(new RichBoxDeleteCommand(rtbOutput));
            mCommandManager.AddCommand(new RichBoxPasteCommand(rtbOutput));
            mCommandManager.AddCommand(new RichBoxCutCommand(rtbOutput));
            mCommandManager.AddCommand(new RichBoxCopyCommand(rtbOutput));
        }

		public Output(){
			InitializeComponent();
		}

        TextWriterTraceListener mTL;

        /// <summary>
        /// Disposing components also disposes the popup menu and its manager, since both were
        /// created with that container.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(mTL != null)
				{
					SIDLBrowser.Instance.SIDLErrorRaised -= new SIDLErrorRaisedHandler(HandleSIDLError);
					Debug.Listeners.Remove(mTL);
					mTL = null;
				}
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The popup menu starts empty here and is filled and attached to the text box in
		/// Output_Load.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.rtbOutput = new System.Windows.Forms.RichTextBox();
            this.popupMenu1 = new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu(this.components);
            this.popupMenusManager1 = new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenusManager(this.components);
            this.SuspendLayout();
            // 
            // rtbOutput
            // 
            this.rtbOutput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbOutput.Name = "rtbOutput";
            this.rtbOutput.ReadOnly = true;
            this.rtbOutput.Size = new System.Drawing.Size(246, 244);
            this.rtbOutput.TabIndex = 0;
            this.rtbOutput.Text = "";
            // 
            // Output
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.rtbOutput});
            this.Name = "Output";
            this.Size = new System.Drawing.Size(246, 244);
            this.Load += new System.EventHandler(this.Output_Load);
            this.ResumeLayout(false);

		}

		private void Output_Load(object sender, System.EventArgs e)
		{
			// The designer also loads the control; skipping there avoids the browser singleton and
			// the global Debug listeners.
			if(this.DesignMode){return;}

			ParentBarItem item = new ParentBarItem("Output Menu");
			BarItem clearItem = new BarItem("Clear Output");
            clearItem.Click += new EventHandler(Clear_Click);
            item.Items.Add(clearItem);
            this.popupMenu1.ParentBarItem = item;
            this.popupMenusManager1.SetXPContextMenu(this.rtbOutput, this.popupMenu1);
			// The error subscription is made on SIDLBrowser.Instance, the browser's shared
			// instance.
			SIDLBrowser.Instance.SIDLErrorRaised += new SIDLErrorRaisedHandler(HandleSIDLError);

			TextBoxWriter writer  = new TextBoxWriter(rtbOutput);
			mTL = new System.Diagnostics.TextWriterTraceListener(writer);
			// Debug.Listeners is process-wide, so every Debug write anywhere in the process is
			// appended to this box.
			Debug.Listeners.Add(mTL);
		}

		private void HandleSIDLError(object sender, SIDLErrorEventArgs e)
		{
			// WriteLine ends the line itself, so the extra "\n" leaves a blank line after each
			// error.
			mTL.WriteLine(e.CompleteMessage + "\n");

		}

		private void Clear_Click(object sender, System.EventArgs e)
		{
			// ReadOnly only blocks the user; setting Text from code still empties the box.
			rtbOutput.Text = "";
		}


		
	}
}
