/*
 * TabHost is a borderless form that holds one MDITabPanel obtained from the TabbedMDIManager and
 * keeps its own height two pixels more than the panel's. SplitterHost is a companion borderless
 * form that wraps a Splitter. Adding or removing MDI children goes through the panel and also
 * updates the manager's keyboard activation helper, and removing the last tab makes the manager
 * remove the host. A splitter drag starts on mouse down, which records the start coordinate and
 * asks the manager for the allowed travel. Mouse moves draw clamped feedback, and mouse up raises
 * SplitterMoved with the clamped delta. A TabHost subscribed through ListenToSplitterHost adds
 * that delta to its MdiChildDim and subtracts it from the next host.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion Using directives

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// <para>This class is used internally and is required for TabHost Form.</para>
	/// </summary>
	public class TabHost : System.Windows.Forms.Form
	{
		/// <summary>
		/// Both messages are swallowed in WndProc, so this form never handles focus or child
		/// activation itself.
		/// </summary>
		private const int WM_SETFOCUS = 0x0007;
		private const int WM_CHILDACTIVATE = 0x0022;

		// members
		private TabbedMDIManager manager;

		private SplitterHost splitterHost;
		protected MDITabPanel mdiTabPanel;

		/// <summary>
		/// Set through SetAutoScaleBaseDim and reset to 0 whenever MdiChildDim drops to 0.
		/// </summary>
		private int scaleBaseSize;
		/// <summary>
		/// Changed by splitter deltas through MdiChildDim, which keeps it at 0 or above.
		/// </summary>
		private int mdiChildDim;

		/// <summary>
		/// <para>This property applies to TabFormControl.</para>
		/// <para>It gets the  reference of MDITabPanel.</para>
		/// </summary>
        public MDITabPanel MDITabPanel
		{
			get
			{
				return mdiTabPanel;
			}
		}

        /// <summary>
        /// <para>This property applies to TabFormControl.</para>
        /// <para>It gets the MdiChildAutoScaleBase dimensions.</para>
        /// </summary>
		public int MdiChildAutoScaleBaseDim
		{
			get
			{
				return scaleBaseSize;
			}
		}

		protected internal void SetAutoScaleBaseDim(int autoScaleBaseDim)
		{
			scaleBaseSize = autoScaleBaseDim;
		}

		[Syncfusion.Documentation.DocumentationExcludeAttribute()]
		protected internal int MdiChildDim
		{
			get
			{
				return mdiChildDim;
			}
			set
			{
				mdiChildDim = value;
				if (mdiChildDim <= 0)
				{
					mdiChildDim = 0;
				}

				if (mdiChildDim == 0)
				{
					SetAutoScaleBaseDim(0);
				}
			}
		}

		// constructor
		public TabHost(TabbedMDIManager manager)
		{
			this.manager = manager;
			// The manager field must already be set here, because CreateMDITabPanel asks the
			// manager for the panel.
			mdiTabPanel = CreateMDITabPanel();
			this.FormBorderStyle = FormBorderStyle.None;
			this.ControlBox = false;
			this.HelpButton = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = SizeGripStyle.Hide;
			
			Controls.Add(mdiTabPanel);
			// The starting width is 10; the height follows the same panel-height-plus-2 rule that
			// OnLayout keeps.
			this.Size = new Size(10,mdiTabPanel.Size.Height + 2);
			mdiTabPanel.Location = new Point(0,0);
		}

		// implementation
		protected virtual MDITabPanel CreateMDITabPanel()
		{
			return manager.CreateMDITabPanelInternal();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			// Layout on the parent is suspended while this host resizes; on resume it performs
			// layout only when the affected control is the MDITabPanel.
			if (this.Parent != null )
				this.Parent.SuspendLayout();

			if (mdiTabPanel != null)
			{
				// The panel always spans the host's width, and the host's height tracks the panel;
				// e.g. a panel 24 pixels tall gives a host 26 pixels tall.
				mdiTabPanel.Width = this.Width;
				this.Height = mdiTabPanel.Height + 2;
			}	
		
			if (this.Parent != null)
				this.Parent.ResumeLayout(e.AffectedControl is MDITabPanel);

			base.OnLayout (e);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
		}

        /// <summary>
		/// This function is called to add a MDIChild corresponding to an
		/// MDIChild added.
		/// </summary>
		protected internal virtual void AddMdiChild(Form mdiChild,int imageIndex,string tooltip)
		{
		    MDITabPanel.AddMdiChild(mdiChild,imageIndex,tooltip);
		    // The child is registered with the keyboard activation helper after the panel has
		    // added its tab.
		    manager.keyboardActivationHelper.AddMdiChild(mdiChild);
		}

		protected internal virtual void SetTooltip(Form mdiChild,string tooltip)
		{
			TabPageExt tab = MDITabPanel.GetTabPageFromMdiChild(mdiChild);
			if (tab != null)
				tab.ToolTipText = tooltip;
		}
		/// <summary>
		/// This function is called to remove a MDIChild corresponding to
		/// an MDIChild removed.
		/// </summary>
		protected internal virtual bool RemoveMdiChild(Form mdiChild, bool removeFromHashtable)
		{
			// The helper is updated and the host removed only when the panel reports that it
			// removed the child; otherwise nothing else changes and false is returned.
			if (MDITabPanel.RemoveMdiChild(mdiChild, removeFromHashtable))
			{
				manager.keyboardActivationHelper.RemoveMdiChild(mdiChild);
				if (MDITabPanel.TabPages.Count == 0)
				{
					// A host with no tabs left is handed back to the manager for removal.
					manager.RemoveTabHost(this);
				}
				return true;
			}

			return false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (splitterHost != null)
				{
					// Unsubscribing stops the splitter from calling back into this disposed host.
					splitterHost.SplitterMoved -= new SplitterHostEventHandler(Splitter_Moved);
					splitterHost = null;
				}

				if (mdiTabPanel != null)
				{
					// The panel detaches its MDI children before the reference is dropped.
					mdiTabPanel.DetachMdiChildren();
					mdiTabPanel = null;
				}
			}
	
			base.Dispose (disposing);
		}
		
		protected override void WndProc(ref Message m) 
		{
			if (m.Msg == WM_SETFOCUS || m.Msg == WM_CHILDACTIVATE)
				return; // ignore

			base.WndProc (ref m);
		}

		[Syncfusion.Documentation.DocumentationExcludeAttribute()]
		public void ListenToSplitterHost(SplitterHost splitterHost)
		{
			this.splitterHost = splitterHost;
			// Dispose unsubscribes from the splitter host stored here.
			splitterHost.SplitterMoved += new SplitterHostEventHandler(Splitter_Moved);
		}

		[Syncfusion.Documentation.DocumentationExcludeAttribute()]
		protected void Splitter_Moved(object sender, SplitterHostEventArgs e)
		{
			// This host grows by the delta and the following host from GetTabHostAfter shrinks by
			// the same amount, so their total is unchanged; e.g. a delta of 20 gives +20 here and
			// -20 there. With no following host, only this one changes. Parent must be non-null
			// here.
			AdjustChildSize(e.Delta);
			TabHost th = manager.GetTabHostAfter(this);
			if (th != null )
			{
				th.AdjustChildSize(-e.Delta);
			}
			manager.InitAutoScaleBaseSizes();
			this.Parent.PerformLayout();
		}

		private void AdjustChildSize(int delta)
		{
			// The parent's layout is held while MdiChildDim changes, then resumed with an
			// immediate layout pass.
			this.Parent.SuspendLayout();
			this.MdiChildDim += delta;
			this.Parent.ResumeLayout(true);
		}

    }

	
	[Syncfusion.Documentation.DocumentationExcludeAttribute()]
	public class SplitterHostEventArgs : System.EventArgs
	{
		// members
		private int delta;

		public int Delta
		{
			get
			{
				return delta;
			}
		}

		internal SplitterHostEventArgs(int delta)
		{
			this.delta = delta;
		}
	}

	[Syncfusion.Documentation.DocumentationExcludeAttribute()]
	public class SplitterHost : System.Windows.Forms.Form
	{
		private const int WM_SETFOCUS = 0x0007;
		private const int WM_CHILDACTIVATE = 0x0022;

		/// <summary>
		/// A startPos of -1 means no drag is in progress.
		/// </summary>
		private int startPos = -1;
		private bool horizontalAlignment = true;
		/// <summary>
		/// Int32.MaxValue means no feedback rectangle is drawn.
		/// </summary>
		private int delta = Int32.MaxValue;
		
		/// <summary>
		/// These limits are fetched from the manager at each mouse down.
		/// </summary>
		private int maxDeltaPos;
		private int maxDeltaNeg;
		
		// members
		private TabbedMDIManager manager;
		private Splitter splitter;

		public Splitter Splitter
		{
			get
			{
				return splitter;
			}
		}


		// events
		private SplitterHostEventHandler splitterMoved;

		public event SplitterHostEventHandler SplitterMoved
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				splitterMoved = (SplitterHostEventHandler) Delegate.Combine ( splitterMoved , value );
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				splitterMoved = ( SplitterHostEventHandler ) Delegate.Remove ( splitterMoved , value );
			}
		}

		
		// constructors
		public SplitterHost(TabbedMDIManager manager)
		{
			this.manager = manager;

			this.FormBorderStyle = FormBorderStyle.None;
			this.ControlBox = false;
			this.HelpButton = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = SizeGripStyle.Hide;
			// The form starts square; the Horizontal setter later fixes only the thin side to
			// SplitterDim.
			this.Size = new Size(TabbedMDIManager.SplitterDim,TabbedMDIManager.SplitterDim);

			splitter = new Splitter();
			splitter.Dock = DockStyle.Top;
			Splitter.Size = this.Size;
			splitter.TabIndex = 0;
			splitter.TabStop = false;

			splitter.MouseUp += new MouseEventHandler(Splitter_MouseUp);
			splitter.MouseDown += new MouseEventHandler(Splitter_MouseDown);
			splitter.MouseMove += new MouseEventHandler(Splitter_MouseMove);
			splitter.Paint +=new PaintEventHandler(SplitterPaint);
			
			Controls.AddRange( new System.Windows.Forms.Control[] { splitter });
		}

		private void SplitterPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The outline is widened by one pixel along the splitter and shrunk by one across it,
			// since DrawRectangle covers width+1 by height+1 pixels.
			if(this.Horizontal)
			{
				Rectangle rect=this.splitter.ClientRectangle;
				rect.X-=1;
				rect.Height-=1;
				rect.Width+=1;
				e.Graphics.DrawRectangle(SystemPens.ControlDark,rect);
			}
			else
			{
				Rectangle rect=this.splitter.ClientRectangle;
				rect.Y-=1;
				rect.Width-=1;
				rect.Height+=1;
				e.Graphics.DrawRectangle(SystemPens.ControlDark,rect);
			}
		}
		
		public bool Horizontal
		{
			get
			{
				return horizontalAlignment;
			}
			set
			{
				// Changing orientation re-docks the splitter, resets the thin side, and ends any
				// drag by resetting Delta.
				if (horizontalAlignment != value)
				{
					horizontalAlignment = value;

					if (horizontalAlignment)
					{
						splitter.Dock = DockStyle.Top;
						this.Height = TabbedMDIManager.SplitterDim;	
					}
					else
					{
						splitter.Dock = DockStyle.Left;
						this.Width = TabbedMDIManager.SplitterDim;	
					}

					Delta = Int32.MaxValue;
				}
			}
		}

		public bool CancelOperation()
		{
			// Returns true only when a feedback rectangle has been drawn; a mouse down with no
			// move yet returns false.
			if (delta != Int32.MaxValue)
			{
				Delta = Int32.MaxValue;
				splitter.Enabled = false;
				splitter.Enabled = true;
				return true;
			}

			return false;
		}

		private bool IsValidDelta(int delta)
		{
			// The bounds are strict, and zero goes to the negative branch; e.g. with maxDeltaPos
			// 50, 49 is valid and 50 is not.
			if (delta > 0)
			{
				return delta < maxDeltaPos;
			}
			else
			{
				delta = -delta;
				return delta < maxDeltaNeg;
			}
		}

		private void Splitter_MouseUp(object sender, MouseEventArgs e)
		{
			// A mouse up without a preceding mouse down on the splitter is ignored.
			if (startPos == -1)
				return;

			int delta = GetCurrentDelta(e);
			
			// The feedback is cleared and startPos reset before subscribers are told of the move.
			Delta = Int32.MaxValue;
			OnSplitterMoved(delta);
		}


		private int GetCurrentDelta(MouseEventArgs e)
		{
			// The offset is measured along the drag axis from startPos and clamped to the limits;
			// e.g. start 3, e.Y 100 and maxDeltaPos 60 give 97, which is clamped to 60.
			int result;

			if (horizontalAlignment)
			{
				result = e.Y - startPos;
			}
			else
			{
				result = e.X - startPos;
			} 

			if (! IsValidDelta(result))
			{
				if (result > 0)
				{
					result = maxDeltaPos;
				}
				else
				{
					result = -maxDeltaNeg;
				}
			}
			return result;
		}

		private int Delta
		{
			set
			{
				// The previous rectangle is drawn again before the new one is drawn. Setting
				// Int32.MaxValue always ends the drag by resetting startPos, even when the value
				// is unchanged.
				if (delta != value)
				{
					if (delta != Int32.MaxValue) 
						Syncfusion.Drawing.DragRectDrawing.DrawDragFBRectangle (GetDragRect(delta));
					
					delta = value;

					if (delta != Int32.MaxValue) 
						Syncfusion.Drawing.DragRectDrawing.DrawDragFBRectangle (GetDragRect(delta));
				}
				
				if (delta == Int32.MaxValue)
					startPos = -1;
			}
		}

		protected virtual Rectangle GetDragRect(int delta)
		{
			// The client area is taken in screen coordinates and shifted along the drag axis by
			// delta.
			Rectangle rect = ClientRectangle;
			rect = RectangleToScreen(rect);
			
			if (Horizontal)
			{
				rect.Offset(0,delta);
			} 
			else
			{
				rect.Offset(delta,0);
			}
			
			return rect;
		}
		
		private void Splitter_MouseMove(object sender, MouseEventArgs e)
		{
			if (startPos != -1)
			{
				this.Delta = GetCurrentDelta(e);
			}
		}

		private void Splitter_MouseDown(object sender, MouseEventArgs e)
		{
			if (horizontalAlignment)
			{
				startPos = e.Y;
			}
			else
			{
				startPos = e.X;
			}

			// The manager fills both limits by reference.
			manager.GetMaxDelta(this,ref maxDeltaPos,ref maxDeltaNeg);
		}

		protected void OnSplitterMoved(int delta)
		{
			// Handlers get the already-clamped delta.
			if (splitterMoved != null)
				splitterMoved(this, new SplitterHostEventArgs(delta));
		}
		
		protected override void WndProc(ref Message m) 
		{
			// Same focus suppression as TabHost.
			if (m.Msg == WM_SETFOCUS || m.Msg == WM_CHILDACTIVATE)
				return; // ignore

			base.WndProc (ref m);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged (e);
		}
	
	}
}
