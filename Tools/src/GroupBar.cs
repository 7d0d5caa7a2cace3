/*
 * Draws a vertical stack of item bars in which only the selected item's client control is shown,
 * placed in the area rcClient directly below its bar, while the bars after it sit below that area.
 * The selected index, the highlighted index and rcClient are the state shared by layout, painting
 * and hit-testing: GetGroupBarBounds derives every bar position from them, and paint, mouse and
 * drag handlers all read them. Selection goes through SelectItem, which either slides the bars in
 * ActivateSelection or relayouts at once. With integrated scrolling, up and down buttons beside
 * the selected bar and the one after it forward repeated scroll steps to a client that implements
 * IIntegratedScrollClient. The nested collection keeps the selected index pointing at the same
 * item as items are inserted and removed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// A control that stacks selectable bars, each revealing its own client control.
	/// </summary>
	[ToolboxBitmap(typeof(Syncfusion.Windows.Forms.Tools.GroupBar), "ToolboxIcons.groupbar.ico"), 
	DefaultProperty("GroupBarItems"), 
	DefaultEvent("GroupBarItemSelected"),
	LicenseProvider("Syncfusion.Licensing.FusionLicenseProvider, _FusionLic, Version=1.0.0.0, Culture=neutral, PublicKeyToken=632609b4d040f6b4"),
	Designer("Syncfusion.Windows.Forms.Tools.Design.GroupBarDesigner, Syncfusion.Tools.Design, Version=1.0.2.4, Culture=neutral, PublicKeyToken=3d67ed1f87d44c89", typeof(System.ComponentModel.Design.IDesigner))]
	public partial class GroupBar : ContainerControl, IIntegratedScrollContainer, IGroupBarDesignerInvoke 
	{
		/// <summary>
		/// Runs once per process before the first GroupBar is used; each helper is called only when
		/// Type.GetType cannot resolve the named type.
		/// </summary>
		static GroupBar()
		{
			if(System.Type.GetType("Syncfusion.Windows.Forms.Tools.Design.GroupBarDesigner") == null)
				Syncfusion.Windows.Forms.Tools.DesignTimeHelpers.LoadDesignerAssembly();
			if(System.Type.GetType("Syncfusion.Licensing.FusionLicenseProvider") == null)
				Syncfusion.Windows.Forms.Tools.DesignTimeHelpers.LoadLicenseAssembly();
		}

		#region Events
		/// <summary>
		/// Event fired when an item in the GroupBar control is selected.
		/// </summary>
		[Category("Behavior"), 
		Description("Event fired when an item in the GroupBar control is selected.")]
		public event EventHandler GroupBarItemSelected;
		/// <summary>
		/// Event fired after an in-place rename operation.
		/// </summary>
		[Category("Behavior"), Description("Event fired after an in-place rename operation.")]
		public event GroupItemRenamedEventHandler	GroupBarItemRenamed;
		/// <summary>
		/// Event fired when the right mouse button is clicked over the control.
		/// </summary>
		[Category("Behavior"), 
		Description("Event fired when the right mouse button is clicked over the control.")]
		public event EventHandler ShowContextMenu;
		#endregion Events

		#region Designer persisted properties
		/// <summary>
		/// The GroupBarItems present in the control.
		/// </summary>
		[Category("GroupBarItems"), 
		Description("The GroupBarItems present in the control."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GroupBarItemCollection GroupBarItems
		{
			get	{ return cllnGroupBarItems; }
		}
		/// <summary>
		/// Specifies the horizontal alignment of the GroupBarItem text.
		/// </summary>
		[Category("Appearance"), 
		Description("Specifies the horizontal alignment of the GroupBarItem text."), 
		DefaultValue(TextAlignment.Center)]
		public TextAlignment TextAlign
		{
			get { return nAlignment;}
			set
			{
				if (nAlignment != value)
				{
					nAlignment = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Indicates whether moving the cursor over a GroupBarItem will highlight it.
		/// </summary>                
		[Category("Behavior"), 
		Description("Indicates whether moving the cursor over a GroupBarItem will highlight it."), 
		DefaultValue(true)]
		public bool BarHighlight
		{
			get { return bBarHighlight;}
			set { bBarHighlight = value;}
		}
		/// <summary>
		/// Indicates whether animated selection is enabled.
		/// </summary>
		[Category("Behavior"), 
		Description("Indicates whether animated selection is enabled."),
		DefaultValue(true)]
		public bool AnimatedSelection
		{
			get { return bAnimation;}
			set	{ bAnimation = value;}
		}
		/// <summary>
		/// The 0-based index of the current selected GroupBarItem.
		/// </summary>
		[Category("Behavior"), 
		Description("The 0-based index of the current selected GroupBarItem."), 
		DefaultValue(-1)]
		public int SelectedItem
		{
			get	{ return nSelectedItem;}
			set
			{
				// Passing -1 as the old index when the value equals the current one makes
				// SelectItem take its non-animated path, which shows the client again and
				// repaints. Indices out of range, such as -1, are stored without any layout.
				if(GroupExists(value))
				{
					if(nSelectedItem != value)
						SelectItem(value, nSelectedItem);
					else
						SelectItem(value, -1);
				}
				else
					nSelectedItem = value;
			}
		}

		#endregion

		#region Non-Designer properties
		[BrowsableAttribute(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int HighlightItem
		{
			get
			{ return nHighlightItem; }
		}
		/// <summary>
		/// Returns the index of the GroupBarItem that triggered the ShowContextMenu event.
		/// </summary>
		[BrowsableAttribute(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		Description("Returns the index of the GroupBarItem that triggered the ShowContextMenu event.")]
		public int ContextMenuItem
		{
			get { return nContextMenuItem; }
		}
		#endregion

		/// <summary>
		/// Determines the height for the GroupBarItems.
		/// </summary>
		[Category("Behavior"), 
		Description("Determines the height for the GroupBarItems."),
		DefaultValue(22)]
		public int GroupBarItemHeight
		{
			get { return nItemHeight; }
			set
			{
				// Shrinking and then restoring the size by one pixel leaves the size unchanged but
				// makes the control run its resize handling, so bars and the client area are laid
				// out with the new height.
				if(nItemHeight != value)
				{
					nItemHeight = value;
					Size = new Size(Width-1, Height-1);
					Size = new Size(Width+1, Height+1);
				}
			}
		}

		#region Private Members
		
		#region Static Constant members
		[Syncfusion.Documentation.DocumentationExcludeAttribute()]
		protected const int nTxtOffset = 4;
		/// <summary>
		/// Shared by every GroupBar instance; holds the tick count when a drag first hovered an
		/// unselected bar, or 0 when no hover is being timed.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute()]
		protected static int nStartTick;
		#endregion
		protected TextAlignment nAlignment = TextAlignment.Center;
		protected GroupLayout	nLayout = GroupLayout.Vertical;
		protected bool			bBarHighlight = true;
		protected bool			bAnimation = true;
		protected int			nItemHeight = 22;
		protected bool			bIntegratedScrolling = false;
		protected BorderStyle	borderStyle = BorderStyle.Fixed3D;
		protected int			nScrollThumbWidth = 18;
		/// <summary>
		/// The area given to the selected item's client control; GetGroupBarBounds places the bar
		/// after the selected one at rcClient.Bottom.
		/// </summary>
		protected Rectangle		rcClient = Rectangle.Empty;
		/// <summary>
		/// Starts at 0; OnInsertComplete resets it to 0 when it is -1, and the collection's Insert
		/// and Remove shift it so it follows the same item.
		/// </summary>
		protected int			nSelectedItem = 0;
		/// <summary>
		/// Index of the bar under the pointer as last found by HandleMouseMessage, or -1; it is
		/// cleared when the pointer leaves the bar or an item is removed.
		/// </summary>
		protected int			nHighlightItem = -1;
		protected int			nContextMenuItem = -1;
		/// <summary>
		/// Records whether the left button is held on a bar or on a scroll button; paint code uses
		/// it to draw the pressed look, and the timer uses it to repeat scrolling.
		/// </summary>
		protected ButtonPressed eBtnPressed = ButtonPressed.None;
		/// <summary>
		/// True while the hover border is drawn on the highlighted bar; DrawGroupBarItem repaints
		/// it only when this is set and no button is pressed.
		/// </summary>
		protected bool			bHighlight = false;
		/// <summary>
		/// Both scroll rectangles are written by DrawScrollThumb each time a button is drawn and
		/// serve as the hit areas for mouse presses.
		/// </summary>
		protected Rectangle		rcScrollUp = Rectangle.Empty;
		protected Rectangle		rcScrollDown = Rectangle.Empty;
		protected Timer			tmrScrolling = null;
		/// <summary>
		/// Direction of a scroll in progress; it stays set when the pointer leaves the button, so
		/// OnMouseMove can resume scrolling when it comes back, and is cleared on mouse up.
		/// </summary>
		protected ButtonPressed eInScroll = ButtonPressed.None;
		protected RenameTextBox ctrlRename = null;
		/// <summary>
		/// Index of the bar being renamed, or -1; HandleMouseMessage ignores that bar and the
		/// completion handler uses it to find the item.
		/// </summary>
		protected int			nRenameItem = -1;
		protected GroupBarItemCollection cllnGroupBarItems = null;
		#endregion

		/// <summary>
		/// Creates a new GroupBar.
		/// </summary>
		public GroupBar()
		{
			// Licence validation is done only while the control is used in a designer.
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) 
			{
				LicenseManager.Validate(typeof(ToolsComp));
			}
			cllnGroupBarItems = new GroupBarItemCollection(this);

			// Drops must be allowed so that OnDragOver can select a bar the user hovers over while
			// dragging.
			AllowDrop = true;
			ContextMenu = null;

			// Every 200 ms the timer repeats the scroll step of the scroll button held down;
			// DoScroll starts it and mouse up, leaving, or an inactive button stop it.
			tmrScrolling = new Timer();
			tmrScrolling.Interval = 200;
			tmrScrolling.Tick += new EventHandler(ScrollTimerEventHandler);
		}
		/// <summary>
		/// Indicates whether the GroupBar should provide the scroll buttons for the client controls.
		/// </summary>
        [Category("Behavior"), Description("Indicates whether the GroupBar should provide the scroll buttons for the client controls."), DefaultValue(false)]
		public bool IntegratedScrolling
		{
			get { return bIntegratedScrolling;	}
			set 
			{
				if (bIntegratedScrolling != value)
				{
					bIntegratedScrolling = value;
					// Turning integrated scrolling on sets the text alignment to Left directly,
					// bypassing the TextAlign setter; turning it off keeps whatever alignment is
					// current.
					if (value)
						nAlignment = TextAlignment.Left;  //Reset the value
					Invalidate();
				}
			}
		}
		/// <summary>
		/// The border style of the control.
		/// </summary>
		[Category("Appearance"), 
		Description("The border style of the control."), 
		DefaultValue(BorderStyle.Fixed3D)]
		public BorderStyle BorderStyle
		{
			get { return borderStyle; }
			set
			{
				if( BorderStyle != value )
				{
					if( !Enum.IsDefined( typeof( BorderStyle ), value) )
						throw new InvalidEnumArgumentException( "value", (int) value, typeof(BorderStyle) );
					borderStyle = value;
					Invalidate(false); // Optimization: need not repaint the background
				}
			}
		}
		
		/// <summary>
		/// The auto-scroll members are hidden from the designer, editor and documentation but still
		/// only forward to the base control.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]	
		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			Syncfusion.Documentation.DocumentationExcludeAttribute(),
			Browsable(false),
		]		
		new public Size AutoScrollMargin
		{
			get
			{
				return base.AutoScrollMargin;
			}
			set
			{
				base.AutoScrollMargin = value;
			}
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]	
		[Syncfusion.Documentation.DocumentationExcludeAttribute(), Browsable(false)]		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public Size AutoScrollMinSize
		{
			get
			{
				return base.AutoScrollMinSize;
			}
			set
			{
				base.AutoScrollMinSize = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]	
		[Syncfusion.Documentation.DocumentationExcludeAttribute(), Browsable(false)]		
		public override bool AutoScroll
		{
			get
			{
				return base.AutoScroll;
			}
			set
			{
				base.AutoScroll = value;
			}
		}

		#region Public Methods
		/// <summary>
		/// Starts editing the text of a bar in place; indices out of range and disabled items are
		/// ignored.
		/// </summary>
		public virtual void InplaceRenameItem(int nindex)
		{
			if(!GroupExists(nindex))
				return;
			
			GroupBarItem grp = GroupBarItems[nindex];
			if(grp.Disabled)
				return;

			// The edit box is created and hooked to the completion handler only once and then
			// reused for every rename.
			if (ctrlRename == null) 
			{
				ctrlRename = new RenameTextBox();
				Controls.Add(ctrlRename);
				ctrlRename.RenameComplete+=new RenameCompleteEventHandler(GroupBar_RenameComplete);
			}
			// nRenameItem must be set before editing begins because the completion handler reads
			// it to find the item to rename.
			nRenameItem = nindex;
			ctrlRename.BeginRename(GetGroupBarBounds(nindex), grp.Text);
		}
		/// <summary>
		/// Does nothing unless an edit box exists and is currently shown.
		/// </summary>
		public virtual void CancelInplaceRenameItem()
		{
			if(ctrlRename != null && ctrlRename.Visible)
				ctrlRename.EndRename(true);
		}
		#endregion

		#region IGroupBarDesignerInvoke Members
		/// <summary>
		/// Returns the index of the bar at a point in client coordinates, or -1 outside the control
		/// or off every bar; MouseActions.None makes the hit test change no pressed or hover state,
		/// though it still updates the highlighted index.
		/// </summary>
		int IGroupBarDesignerInvoke.GetGroupAtLocation(Point pt)
		{
			if(ClientRectangle.Contains(pt) == false)
				return -1;
			return HandleMouseMessage(MouseActions.None, pt);
		}
		#endregion

		#region Private and Protected Methods

		#region Private and Protected Methods - Event Handlers. DO NOT OVERRIDE.
		/// <summary>
		/// Valid indices run from 0 to Count - 1; an empty collection makes every index invalid.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute()]
		protected bool GroupExists(int ngroup)
		{
			if(ngroup < 0 || ngroup >= GroupBarItems.Count)
				return false;
			return true;
		}
		/// <summary>
		/// The event handler for changed item property events.
		/// </summary>
		/// <param name="obj">The object that fired the event.</param>
		/// <param name="args">The event that was fired.</param>
		[Syncfusion.Documentation.DocumentationExcludeAttribute()]
		protected void PropChangedHandler(object obj, PropertyChangedEventArgs args)
		{
			GroupBarItem item = obj as GroupBarItem;
			if(item == null)
				return;

			// Only the changed item's bar is repainted, and without erasing the background.
			int index = cllnGroupBarItems.IndexOf(item);
			Rectangle rcclient = GetGroupBarBounds(index);
			Invalidate(rcclient, false);
		}

		/// <summary>
		/// The text is replaced only when the new name is not null and differs from the old one,
		/// but the renamed event is raised in every case with the index, old name and new name;
		/// afterwards the rename index is reset to -1.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute()]
		protected virtual void GroupBar_RenameComplete(object sender, RenameCompleteEventArgs arg)
		{
			string strChangedText = arg.NewName;
			GroupBarItem grp = GroupBarItems[nRenameItem];
			string oldname = grp.Text;

			if(strChangedText != null && !oldname.Equals(strChangedText))
				grp.Text = strChangedText;
			OnGroupBarItemRenamed(new GroupItemRenamedEventArgs(nRenameItem, oldname, strChangedText));
			nRenameItem = -1;
		}
		#endregion

		#region Private and Protected Methods - Event Raising
		/// <summary>
		/// Raises the GroupBarItemSelected event.
		/// </summary>
		/// <param name="arg">The EventArgs to use with the event.</param>
		protected virtual void OnGroupBarItemSelected(EventArgs arg)
		{
			if(GroupBarItemSelected != null)
				GroupBarItemSelected(this, arg);
		}
		protected virtual void OnGroupBarItemRenamed(GroupItemRenamedEventArgs arg)
		{
			if(GroupBarItemRenamed !=null)
				GroupBarItemRenamed(this, arg);
		}
		/// <summary>
		/// Raises the ShowContextMenu event.
		/// </summary>
		/// <param name="arg">The EventArgs to use with the event.</param>

		protected virtual void OnShowContextMenu(EventArgs arg)
		{
			if(ShowContextMenu != null)
				ShowContextMenu(this, arg);
		}
		/// <summary>
		/// Sets the GroupBarItem at given index as the currently selected item.
		/// </summary>
		/// <param name="newselected">The index of the GroupBarItem to select.</param>
		/// <param name="oldselected">The index of the GroupBarItem that was originally selcted.</param>
		/// <returns>The index of the previously selected GroupBarItem.</returns>
		[Syncfusion.Documentation.DocumentationExcludeAttribute()]
		protected virtual int SelectItem(int newselected, int oldselected)
		{
			// Returns at once when nothing changes; otherwise returns the previously selected
			// index.
			if(newselected == oldselected)
				return oldselected;

			// The new client is created and made a child of this control before it is laid out or
			// animated, so that it can be given bounds and shown.
			Control ctrlClient = GroupBarItems[newselected].Client;
			if (ctrlClient != null && !ctrlClient.IsHandleCreated) 
			{
				ctrlClient.CreateControl();
			}
			
			if(ctrlClient != null)
				if(ctrlClient.Parent == null ||!ctrlClient.Parent.Equals(this))
					Controls.Add(ctrlClient);

			// Only bars whose position changes are invalidated. Selecting upwards moves the bar
			// after the old selection; selecting downwards repaints the old and new bars, plus the
			// bar after the new one when scroll buttons are drawn beside it.
			if(newselected < oldselected)
			{
				Invalidate(GetGroupBarBounds(newselected), false);
				if(oldselected+1 < GroupBarItems.Count)
					Invalidate(GetGroupBarBounds(oldselected+1), false);
			}
			else if(newselected > oldselected)
			{
				Invalidate(GetGroupBarBounds(oldselected), false);
				Invalidate(GetGroupBarBounds(newselected), false);

				if(bIntegratedScrolling)
				{
					if(newselected+1 < GroupBarItems.Count)
						Invalidate(GetGroupBarBounds(newselected+1), false);
				}
			}
			// When the old selection was the last item, rcClient is grown by one item height here
			// because ActivateSelection uses rcClient.Height as the distance the bars travel.
			if(bIntegratedScrolling)
			{
				if(oldselected+1 == GroupBarItems.Count)
					rcClient.Height += nItemHeight;
			}
			// nSelectedItem is updated before the layout and drawing below, since
			// GetGroupBarBounds and the paint code read it.
			nSelectedItem = newselected;

			// Animation needs a valid old selection; with -1 the selection is applied at once by
			// hiding the old client, laying out the new one and repainting.
			if(oldselected >= 0 && bAnimation)
				ActivateSelection(newselected, oldselected);
			else
			{
				if(oldselected >= 0)
				{
					GroupBarItem grpOld = GroupBarItems[oldselected];
					if(grpOld.Client != null)
						grpOld.Client.Visible = false;
				}
				CalcNewClientBounds();
				SetNewActiveClientBounds();
				this.Refresh();
			}
			OnGroupBarItemSelected(EventArgs.Empty);
			return oldselected;
		}
		/// <summary>
		/// Slides the bars between the old and new selection by rcClient.Height in at most five
		/// steps about 30 ms apart, moving both client controls as the gap changes, then applies
		/// the final layout and hides the old client. It blocks the UI thread while it runs.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute()]
		protected virtual void ActivateSelection(int newselected, int oldselected)
		{
			const int pixels = 5;
			
			Trace.Assert(newselected >= 0 && newselected < GroupBarItems.Count);
			Trace.Assert(oldselected >= 0 && oldselected < GroupBarItems.Count);

			GroupBarItem grpNew = GroupBarItems[newselected];
			GroupBarItem grpOld = GroupBarItems[oldselected];

			int nDiffHeight = rcClient.Height;
			int nTotalShift = 0;
						
			// With pixels fixed at 5 the step is a fifth of the height: for a 200 pixel client
			// area, nMoveHeight is 40, and the steps move the bars 40, 40, 40 and then 80 pixels,
			// since the last step absorbs the 40 pixels left over, totalling 200.
			int nInterval = pixels <= 0 ? 1 : pixels;
			int nMoveHeight = nDiffHeight/nInterval;
			// A client area shorter than five pixels would give a step of 0 and the loop would
			// never end, so the step is at least 1.
			if(nMoveHeight == 0)
				nMoveHeight = 1;
			bool scrollDown = false;
			int nTopGrpIdx, nBottomGrpIdx;
			// Selecting an earlier item moves the bars between them down; selecting a later item
			// moves them up. In both cases only bars from nTopGrpIdx + 1 to nBottomGrpIdx move.
			if(newselected < oldselected)
			{
				scrollDown = true;
				nTopGrpIdx = newselected;
				nBottomGrpIdx = oldselected;
			}
			else
			{
				nTopGrpIdx = oldselected;
				nBottomGrpIdx = newselected;
			}

			int ngroups = GroupBarItems.Count;
			Rectangle[] groupbarbounds = new Rectangle[ngroups];
			// The starting bar positions are computed with the old selection temporarily restored,
			// because GetGroupBarBounds lays bars out around whichever item is selected; the new
			// selection is then put back for drawing.
			nSelectedItem = oldselected;
			for(int i = 0; i < ngroups; i++)
				groupbarbounds[i] = GetGroupBarBounds(i);

            nSelectedItem = newselected;
			
			int nTopGrpRcBottom = groupbarbounds[nTopGrpIdx].Bottom;
			int nBottomRectTop;
			// The lower gap ends at the first bar below the moving range, which stays still, or at
			// the control's bottom; with scroll buttons and the last item becoming selected, one
			// item height is kept free at the bottom for the down button.
			if(!bIntegratedScrolling)
				nBottomRectTop = (nBottomGrpIdx+1) < ngroups ? groupbarbounds[nBottomGrpIdx+1].Top : Bounds.Height;
			else
			{
				if((nBottomGrpIdx+1) < ngroups)
					nBottomRectTop = groupbarbounds[nBottomGrpIdx+1].Top;
				else
				{
					if(nBottomGrpIdx == newselected)
						nBottomRectTop = Bounds.Height-nItemHeight;
					else
						nBottomRectTop = Bounds.Height;
				}
			}

			// A single Graphics object is created for the whole animation and disposed after the
			// loop.
			Graphics gph = CreateGraphics();
			int nTimeStart = 0;

			nTimeStart = Environment.TickCount + 30;
			Rectangle rcTop, rcBottom, rcGrp;
			// The loop stops once less than a whole step remains; the final step has already
			// absorbed the remainder, so the bars end at their target positions.
			while(nDiffHeight - nMoveHeight >= 1)
			{
				// Busy-waits until 30 ms have passed since the previous step, spinning the CPU
				// rather than sleeping.
				if(Environment.TickCount < nTimeStart)
					continue;

				nDiffHeight -= nMoveHeight;
				nTotalShift += nMoveHeight;
				// When the remaining distance is no more than one step, it is added to this step
				// so the movement finishes here instead of taking an extra small step.
				if(nDiffHeight <= nMoveHeight)
					nMoveHeight += nDiffHeight;
				for(int i = nTopGrpIdx+1; i <= nBottomGrpIdx; i++)
				{
					if(scrollDown)
						groupbarbounds[i].Y += nMoveHeight;
					else
						groupbarbounds[i].Y -= nMoveHeight;
					groupbarbounds[i].Height = nItemHeight;
				}
				// rcTop is the gap between the fixed top bar and the first moving bar, and
				// rcBottom the gap between the last moving bar and the fixed edge below; one gap
				// grows while the other shrinks.
				rcTop = Rectangle.FromLTRB(rcClient.Left, nTopGrpRcBottom, 
										   rcClient.Right, groupbarbounds[nTopGrpIdx+1].Top);
				rcBottom = Rectangle.FromLTRB(rcClient.Left, groupbarbounds[nBottomGrpIdx].Bottom, 
											  rcClient.Right, nBottomRectTop);

				// The old client follows the shrinking gap and the new client the growing one;
				// SetClientBounds picks rcTop or rcBottom for each from the direction.
				SetClientBounds(grpOld, rcBottom, rcTop, scrollDown);
				SetClientBounds(grpNew, rcTop, rcBottom, scrollDown);

				// The new client becomes visible only after it has been given its first, small
				// bounds.
				if(grpNew.Client != null  && !grpNew.Client.Visible)
					grpNew.Client.Visible = true;
				for(int i = nTopGrpIdx+1; i <= nBottomGrpIdx; i++)
				{
					rcGrp = groupbarbounds[i];
					if(bIntegratedScrolling)
					{
						if(i == nSelectedItem || i == nSelectedItem+1)
							rcGrp.Width -= nScrollThumbWidth;
					}

					GroupBarItem grp = GroupBarItems[i];
					DrawGroupBarItem(gph, grp, rcGrp, false);
					DrawGroupBarIcon(gph, grp, rcGrp, false);
					DrawGroupBarText(gph, grp, rcGrp, false);
				}

				if(grpNew != null && grpNew.Client != null)
				{
					Rectangle rc1 = grpNew.Client.Bounds;
					DrawSelectedGroupClientBorder(gph, new Rectangle(rc1.Left-1, rc1.Top-1, 
						                          rc1.Width+2, rc1.Height+1));
				}
				// The next step is timed from the end of this one, so slow painting stretches the
				// whole animation.
				nTimeStart = Environment.TickCount + 30;
				
			}
			gph.Dispose();
		    // After the animation, the normal layout replaces the stepped positions so that
		    // rounding of the steps cannot leave the client misplaced.
		    CalcNewClientBounds();
			SetNewActiveClientBounds();
			if(grpOld.Client != null)
				grpOld.Client.Visible = false;
		}
		/// <summary>
		/// Gives a client control the first rectangle when scrollDown is true and the second
		/// otherwise, and updates it at once; an item without a client has the rectangle painted
		/// with the control's background instead.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute()]
		protected void SetClientBounds(GroupBarItem group, Rectangle rc1, Rectangle rc2, bool scrollDown)
		{
			Control ctrl = group.Client;
			Graphics gph;
			if(scrollDown)
			{
				if(ctrl != null)
				{
					ctrl.Bounds = new Rectangle(rc1.Left, rc1.Top, rc1.Width, rc1.Height);
					ctrl.Update();
				}
				else
				{
					gph = CreateGraphics();
					InvokePaintBackground(this, new PaintEventArgs(gph, rc1));
					gph.Dispose();
				}
			}
			else
			{
				if(ctrl != null)
				{			
					ctrl.Bounds = new Rectangle(rc2.Left, rc2.Top, rc2.Width, rc2.Height);
					ctrl.Update();
				}
				else
				{
					gph = CreateGraphics();
					InvokePaintBackground(this, new PaintEventArgs(gph, rc2));
					gph.Dispose();
				}
			}
		}

		#endregion
		
		#region Private and Protected Methods - Control and Drawing Code
		/// <summary>
		/// Paints the <see cref="GroupBar"/>.
		/// </summary>
		/// <param name="e">The PaintEventArgs that provides information about what needs to be painted.</param>
		protected override void OnPaint(PaintEventArgs e) 
		{
			base.OnPaint(e);
			Rectangle rcclient = ClientRectangle;
			
			if(borderStyle == BorderStyle.Fixed3D)
				ControlPaint.DrawBorder3D(e.Graphics, rcclient, 
				    Border3DStyle.Etched, Border3DSide.All);
			else if(borderStyle == BorderStyle.FixedSingle)
				ControlPaint.DrawBorder3D(e.Graphics, rcclient, 
					Border3DStyle.Flat, Border3DSide.All);

			if(GroupBarItems.Count <= 0)
				return;

			// Bars are one pixel in from the border. After the selected bar the next bar jumps to
			// rcClient.Bottom, so the client area lies between them.
			Rectangle rcGrp = new Rectangle(rcclient.Left+1, rcclient.Top+1,
				                        rcclient.Width-1, nItemHeight);
			
			for(int i=0; i< GroupBarItems.Count; i++)
			{
				Rectangle rcbar = rcGrp;
				if(bIntegratedScrolling)
				{
					// The selected bar and the one after it are narrowed by the thumb width so the
					// up and down scroll buttons fit to their right.
					if(i == nSelectedItem || i == nSelectedItem+1)
						rcbar.Width -= nScrollThumbWidth;
				}

				GroupBarItem grp = GroupBarItems[i];
				
				bool bpressed = false;
				if(eBtnPressed == ButtonPressed.GroupBar && nHighlightItem == i)
					bpressed = true;

				DrawGroupBarItem(e.Graphics, grp, rcbar, bpressed);
				DrawGroupBarIcon(e.Graphics, grp, rcbar, bpressed);
				DrawGroupBarText(e.Graphics, grp, rcbar, bpressed);

				if(i != nSelectedItem)
					rcGrp.Y += rcGrp.Height;
				else
					rcGrp.Y = rcClient.Bottom;
				rcGrp.Height = nItemHeight;
			}
			// When the last item is selected no bar follows it, so the down scroll button is drawn
			// at the bottom right corner of the control.
			if(bIntegratedScrolling && (nSelectedItem == GroupBarItems.Count-1))
			{
				Rectangle rc = new Rectangle(rcclient.Right-nScrollThumbWidth, 
					rcclient.Bottom-nItemHeight-1, nScrollThumbWidth, nItemHeight+1);
				DrawScrollThumb(e.Graphics, false, rc);
			}
			// The border rectangle is one pixel larger than rcClient on the left, top and right,
			// and ends at rcClient.Bottom, so it frames the client, which SetNewActiveClientBounds
			// makes one pixel shorter.
			DrawSelectedGroupClientBorder(e.Graphics, new Rectangle(rcClient.Left-1, rcClient.Top-1, 
				                          rcClient.Width+2, rcClient.Height+1)); // + 1 to make the
			//bottom line visible
		}
		/// <summary>
		/// After the base call, the strips above, left of, right of and below rcClient are
		/// invalidated so the bars and border outside the client control are repainted, and Update
		/// paints them immediately.
		/// </summary>
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			base.SetBoundsCore (x, y, width, height, specified);
			Rectangle rect1 = new Rectangle(ClientRectangle.X, ClientRectangle.Y, 
											ClientRectangle.Width, rcClient.Top - ClientRectangle.Top);//Top rect
			Invalidate(rect1, false);
			
			rect1 = new Rectangle(ClientRectangle.X, ClientRectangle.Y, 
				rcClient.Left - ClientRectangle.Left, ClientRectangle.Height);//Left rect
			Invalidate(rect1, false);
			
			rect1 = new Rectangle(rcClient.Right, ClientRectangle.X, 
				ClientRectangle.Right - rcClient.Right, ClientRectangle.Height);//Right rect
			Invalidate(rect1, false);
			
			// When the last item is selected only a strip at the bottom needs repainting: the row
			// for the down scroll button with integrated scrolling, or a two pixel line at
			// rcClient's bottom edge otherwise.
			if(nSelectedItem+1 == GroupBarItems.Count)
			{
				if(bIntegratedScrolling)			
					rect1 = new Rectangle(ClientRectangle.X, ClientRectangle.Bottom - nItemHeight, 
					ClientRectangle.Width, nItemHeight);//Bottom rect
				else
					rect1 = new Rectangle(ClientRectangle.X, rcClient.Bottom - 1, 
					ClientRectangle.Width, 2);//Bottom rect
				
			}
			else
				rect1 = new Rectangle(ClientRectangle.X, rcClient.Bottom-1, 
				ClientRectangle.Width, ClientRectangle.Bottom - rcClient.Bottom);//Bottom rect
			
			Invalidate(rect1, false);

			Update();
		}
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
            
			// Nothing is laid out while the collection is empty.
			if (GroupBarItems == null || GroupBarItems.Count <= 0)
				return;
			
			CalcNewClientBounds();
			
			SetNewActiveClientBounds();
		}
		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded (e);
			// In the designer, a control dropped onto the bar becomes the client of the selected
			// item, provided that item has no client yet.
			if(DesignMode && nSelectedItem >= 0 && nSelectedItem < cllnGroupBarItems.Count
				&& cllnGroupBarItems[nSelectedItem].Client == null)
			{
				cllnGroupBarItems[nSelectedItem].Client = e.Control;
				CalcNewClientBounds();
                SetNewActiveClientBounds();

			}
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved (e);
			// In the designer, removing the selected item's client control also clears that item's
			// Client.
			if(DesignMode && nSelectedItem >= 0 && nSelectedItem < cllnGroupBarItems.Count
				&& cllnGroupBarItems[nSelectedItem].Client == e.Control)
			{
				cllnGroupBarItems[nSelectedItem].Client = null;
			}
		}
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged (e);
			// Reassigning the same index makes SelectItem run its non-animated path, which shows a
			// client that is hidden.
			if(Visible && GroupBarItems.Count > 0 && nSelectedItem >= 0)
			{
				GroupBarItem grp = GroupBarItems[nSelectedItem];
				if(grp.Client != null && grp.Client.Visible == false)
					SelectedItem = nSelectedItem;
			}
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			Point pt = new Point(e.X, e.Y);

			switch (e.Button)
			{
				case MouseButtons.Right:
				{
					break;
				}
				case MouseButtons.Left:
				{
					// A press on an enabled scroll button is handled there and does not reach the
					// bar hit test.
					bool bhandled = ((IIntegratedScrollContainer)this).HandleScrollButtonDown(pt);
					if(bhandled)
						break;
					HandleMouseMessage(MouseActions.LBtnDown, pt);
					break;
				}
			}
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
			Point pt = new Point(e.X, e.Y);
			int i = -1;
			switch (e.Button)
			{
				case MouseButtons.Left:
				{
					bool bhandled = ((IIntegratedScrollContainer)this).HandleScrollButtonUp(pt);
					if(bhandled)
						break;

					// The pressed state is read before HandleMouseMessage, which resets it on
					// LBtnUp; the selection changes only if the press began on a bar.
					bool bvalid = (eBtnPressed == ButtonPressed.GroupBar);
					i = HandleMouseMessage(MouseActions.LBtnUp, pt);

					if(bvalid == false)
						break;

					if(i >= 0 && i <= GroupBarItems.Count)
					{
						if(i != nSelectedItem)
						{
							SelectItem(i, nSelectedItem);

							// The capture set during hover in HandleMouseMessage is released, and
							// the hover and pressed states are cleared once the selection has
							// moved.
							if(Capture)
								Capture = false;
							bHighlight = false;
							eBtnPressed = ButtonPressed.None;
						}
					}
					break;
				}
				case MouseButtons.Right:
				{
					// ContextMenuItem takes the highlighted index after the hit test, which is the
					// bar under the pointer when there is one; handlers of ShowContextMenu read it
					// through that property.
					i = HandleMouseMessage(MouseActions.RBtnUp, pt);
					nContextMenuItem = nHighlightItem;
					OnShowContextMenu(EventArgs.Empty);
					break;
				}
 			}
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Point pt = new Point(e.X, e.Y);

			// Moving off a held scroll button stops repeating and redraws it unpressed, but
			// eInScroll stays set so scrolling resumes if the pointer returns while the button is
			// still held.
			if(eBtnPressed == ButtonPressed.ScrollUp && rcScrollUp.Contains(pt) == false)
			{
				if(tmrScrolling != null && tmrScrolling.Enabled)
					tmrScrolling.Stop();
				SetScrollButtonState(true, ButtonPressed.None);
			}
			else if(eBtnPressed == ButtonPressed.ScrollDown && rcScrollDown.Contains(pt) == false)
			{
				if(tmrScrolling != null && tmrScrolling.Enabled)
					tmrScrolling.Stop();
				SetScrollButtonState(false, ButtonPressed.None);
			}
			else if(eInScroll == ButtonPressed.ScrollUp && rcScrollUp.Contains(pt))
			{
				// Coming back over the button of the scroll in progress presses it again and
				// restarts repeated scrolling.
				SetScrollButtonState(true, ButtonPressed.ScrollUp);
				DoScroll(true);
				return;
			}
			else if(eInScroll == ButtonPressed.ScrollDown && rcScrollDown.Contains(pt))
			{
				SetScrollButtonState(false, ButtonPressed.ScrollDown);
				DoScroll(false);
				return;
			}
			else
				HandleMouseMessage(MouseActions.Move, new Point(e.X, e.Y));
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
			// Leaving the control stops repeated scrolling and draws a held scroll button
			// unpressed.
			if(tmrScrolling != null && tmrScrolling.Enabled)
				tmrScrolling.Stop();
			if(eBtnPressed == ButtonPressed.ScrollUp)
				SetScrollButtonState(true, ButtonPressed.None);
			if(eBtnPressed == ButtonPressed.ScrollDown)
				SetScrollButtonState(false, ButtonPressed.None);
		}

		protected override void OnDragOver(System.Windows.Forms.DragEventArgs e)
		{
			// A KeyState of 9 is the left button with Ctrl held, which copies; any other state
			// reports a move.
			if(e.KeyState == 9)
				e.Effect = DragDropEffects.Copy;
			else
				e.Effect = DragDropEffects.Move;

			Point pt = PointToClient(new Point(e.X, e.Y));
			int n = HandleMouseMessage(MouseActions.Drag, pt);
			// Hovering over an unselected bar for more than 750 ms selects it, so its client can
			// receive the drop. Moving off every bar, or onto the selected one, restarts the wait.
			if(n != -1 && n != nSelectedItem)
			{
				if(nStartTick == 0)
					nStartTick = Environment.TickCount;
				if(Environment.TickCount > (nStartTick + 750))
				{
					SelectedItem = n;
					nStartTick = 0;
				}
			}
			else
			{
				nStartTick = 0;
			}
			base.OnDragOver (e);
		}
		protected override void OnDragLeave(EventArgs e)
		{
			// Leaving the control ends any hover timing so a later drag starts a fresh wait.
			if(nStartTick != 0)
				nStartTick = 0;
			base.OnDragLeave (e);
		}

		/// <summary>
		/// Hit-tests a point against the bars and returns the index under it, or -1. First it
		/// clears the previous press or hover: on mouse up it redraws the pressed bar unpressed,
		/// and on a move away it releases capture and removes the highlight. Then, for the bar hit,
		/// it records the highlight and draws the pressed or hover look. Disabled items and the bar
		/// being renamed return -1 for down and move.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute()]
		protected internal int HandleMouseMessage(MouseActions action, Point pt)
		{
			if(nHighlightItem >= 0)
			{
				Trace.Assert(nHighlightItem >= 0 && nHighlightItem < GroupBarItems.Count);
				GroupBarItem grp = GroupBarItems[nHighlightItem];
				
				Rectangle rcgrp = GetGroupBarBounds(nHighlightItem);
				Rectangle rcclient = rcgrp;
				if(bIntegratedScrolling)
				{
					if(nHighlightItem == nSelectedItem || nHighlightItem == nSelectedItem+1)
						rcclient.Width -= nScrollThumbWidth;
				}
				// Only a bar that was pressed is redrawn on mouse up; the selection itself is
				// changed by OnMouseUp.
				if(eBtnPressed == ButtonPressed.GroupBar && action == MouseActions.LBtnUp)
				{
					eBtnPressed = ButtonPressed.None;
					
					Graphics gph = CreateGraphics();
					DrawGroupBarItem(gph, grp, rcclient, false);
					DrawGroupBarIcon(gph, grp, rcclient, false);
					DrawGroupBarText(gph, grp, rcclient, false);
					gph.Dispose();
				}
				else if(action == MouseActions.Move && rcclient.Contains(pt) == false)
				{
					if(Capture)
						Capture = false;
					bHighlight = false;
					eBtnPressed = ButtonPressed.None;

					Graphics gph = CreateGraphics();
					DrawGroupBarItem(gph, grp, rcclient, false);
					DrawGroupBarIcon(gph, grp, rcclient, false);
					DrawGroupBarText(gph, grp, rcclient, false);
					gph.Dispose();

					nHighlightItem = -1;
				}
			}
			// Hit areas exclude the scroll button strips beside the selected bar and the bar after
			// it, matching what is drawn.
			for(int i=0; i < GroupBarItems.Count; i++)
			{
				Rectangle rcgrp = GetGroupBarBounds(i);
				Rectangle rcclient = rcgrp;
				if(bIntegratedScrolling)
				{
					if(i == nSelectedItem || i == nSelectedItem+1)
						rcclient.Width -= nScrollThumbWidth;
				}
				if(rcclient.Contains(pt))
				{
					GroupBarItem grp = GroupBarItems[i];
					// The bar being renamed returns -1 before it can become highlighted, so clicks
					// on it do not change the selection.
					if (i == nRenameItem)
						return -1;
					nHighlightItem = i;
					Graphics gph = CreateGraphics();
					switch(action)
					{
						case MouseActions.LBtnDown:
							if(grp.Disabled)
							{
								gph.Dispose();
								return -1;
							}
							
							eBtnPressed = ButtonPressed.GroupBar;
							bHighlight = false;

							DrawGroupBarItem(gph, grp, rcclient, true);
							DrawGroupBarIcon(gph, grp, rcclient, true);
							DrawGroupBarText(gph, grp, rcclient, true);
							break;
						case MouseActions.Move:
							// The pointer is captured while over a bar so the move that leaves the
							// control still arrives and removes the hover look.
							Capture = true;
							if(grp.Disabled)
							{
								gph.Dispose();
								return -1;
							}
							if(bBarHighlight && eBtnPressed == ButtonPressed.None)
							{
								bHighlight = true;
								rcclient.Height -= 1;
								rcclient.Width -= 1;
								ControlPaint.DrawBorder3D(gph, rcclient,
									  Border3DStyle.Raised, Border3DSide.Right| Border3DSide.Bottom);
							}
							break;				
					}
					gph.Dispose();
					return i;
				}
			}
			return -1;
		}
		/// <summary>
		/// Computes a bar's rectangle from scratch: bars start at (1, 1), follow one another, and
		/// the bar after the selected one starts at rcClient.Bottom. With 22 pixel bars, item 0
		/// selected and rcClient.Bottom at 200, item 1 is at y = 200 and item 2 at y = 222.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute()]
		protected Rectangle GetGroupBarBounds(int ngroup)
		{
			Trace.Assert((ngroup < GroupBarItems.Count));
			
			Rectangle rc = new Rectangle(1, 1, Width-1, nItemHeight);
			for(int i=0; i < GroupBarItems.Count; i++)
			{
				if(i == ngroup)
					return rc;
				if(i != nSelectedItem)
					rc.Y = rc.Bottom;
				else
					rc.Y = rcClient.Bottom;
				rc.Height = nItemHeight;
			}
			return rc;
		}
		/// <summary>
		/// Paints the visual representation of the GroupBarItem.
		/// </summary>
		/// <param name="gph">The Graphics context to draw onto</param>
		/// <param name="group">The GroupBarItem to paint.</param>
		/// <param name="rcbar">The bounds of the GroupBarItem.</param>
		/// <param name="bpressed">Indicates whether the item is currently pressed.</param>
		protected virtual void DrawGroupBarItem(Graphics gph, GroupBarItem group, 
			Rectangle rcbar, bool bpressed)
		{
			if(rcbar.Width <= 0 || rcbar.Height <= 0)
				return;

			Rectangle rcclient = rcbar;

			ButtonState bstate = ButtonState.Normal;
			if(bpressed)
				bstate = ButtonState.Pushed;
			// A disabled item is always drawn inactive, even while pressed.
			if(group.Disabled)
				bstate = ButtonState.Inactive;

			int ngroup = GroupBarItems.IndexOf(group);
			Color clrBottom = SystemColors.Control;
			// The last bar, when not selected, gets a bottom edge matching the control's border
			// style, so it blends with the outer border.
			if((ngroup+1 == GroupBarItems.Count) && (nSelectedItem != ngroup))
			{
				if(borderStyle == BorderStyle.Fixed3D)
					clrBottom = SystemColors.ControlLightLight;
				if(borderStyle == BorderStyle.FixedSingle)
					clrBottom = SystemColors.ControlDark;
			}

			Color clrSelected = SystemColors.Control;
			if(borderStyle == BorderStyle.Fixed3D)
				clrSelected = SystemColors.ControlLightLight;
			if(borderStyle == BorderStyle.FixedSingle)
				clrSelected = SystemColors.ControlDark;

			// With integrated scrolling the up button is drawn just right of the selected bar and
			// the down button right of the bar after it; the bar rectangles passed in are already
			// narrowed to leave room.
			if(bIntegratedScrolling)
			{
				Rectangle rcScroll;
				if(ngroup == nSelectedItem)
				{
					rcScroll = new Rectangle(rcclient.Right, rcclient.Top-1, 
						nScrollThumbWidth, nItemHeight+1);
					DrawScrollThumb(gph, true, rcScroll);
					clrSelected = SystemColors.Control;
				}
				else if(ngroup == nSelectedItem+1)
				{
					rcScroll = new Rectangle(rcclient.Right, rcclient.Top-1, 
						nScrollThumbWidth, nItemHeight+1);
					DrawScrollThumb(gph, false, rcScroll);
					clrSelected = SystemColors.Control;
				}
			}
			else if(ngroup+1 < GroupBarItems.Count)
				clrBottom = SystemColors.ControlDark;
				
			System.Windows.Forms.ControlPaint.DrawButton(gph, rcclient, bstate);
			// The selected bar has no bottom border; a line in the item's top client-border color
			// is drawn there instead, so the bar joins the client frame below it.
			if(nSelectedItem == ngroup)
			{
				System.Windows.Forms.ControlPaint.DrawBorder(gph, rcclient, 
					Color.Empty, 0, ButtonBorderStyle.None, 
					Color.Empty, 0, ButtonBorderStyle.None,
					clrSelected, 1, ButtonBorderStyle.Solid,
					Color.Empty, 0, ButtonBorderStyle.None);
				using(Pen pen = new Pen(group.ClientBorderColors.Top, 1))
					gph.DrawLine(pen, 
						new Point(rcclient.Left, rcclient.Bottom-1), 
						new Point(rcclient.Right-2, rcclient.Bottom-1));
			}
			else			
				System.Windows.Forms.ControlPaint.DrawBorder(gph, rcclient,
					Color.Empty, 0, ButtonBorderStyle.None, 
					Color.Empty, 0, ButtonBorderStyle.None, 
					clrSelected, 1, ButtonBorderStyle.Solid, 
					clrBottom, 1, ButtonBorderStyle.Solid);


			// The background fill is inset from the button edges, and further when pressed, to
			// match the pushed button's sunken face.
			if(group.BackgroundBrush != null )
			{
				Rectangle rect = rcclient;
				if(bpressed)
				{
					rect.Offset(3, 3);
					rect.Width -= 5;
					rect.Height -= 5;
				}
				else
				{
					rect.Offset(1, 1);
					rect.Width -= 3;
					rect.Height -= 3;
				}
				gph.FillRectangle(group.BackgroundBrush, rect );
			}
			// The hover border is drawn only for the highlighted item and only when no button is
			// held, so a full repaint keeps the hover look.
			if(bBarHighlight && bHighlight && (eBtnPressed == ButtonPressed.None) && nHighlightItem >= 0 
				&& group.Equals(GroupBarItems[nHighlightItem]))
			{
				rcclient.Height -= 1;
				rcclient.Width -= 1;
				ControlPaint.DrawBorder3D(gph, rcclient,
				     Border3DStyle.Raised, Border3DSide.Right| Border3DSide.Bottom);
			}
		}
		
		/// <summary>
		/// Paints the border of the client control of the currently selected GroupBarItem.
		/// </summary>
		/// <param name="gph">The Graphics context to draw onto.</param>
		/// <param name="rcclient">The bounds of the border.</param>
		protected virtual void DrawSelectedGroupClientBorder(Graphics gph, Rectangle rcclient)
		{
			if(rcclient.Width <= 0 || rcclient.Height <= 0)
				return;
			// Without a valid selection there is no item whose border colors can be used, so
			// nothing is drawn.
			if(nSelectedItem < 0 || nSelectedItem >= cllnGroupBarItems.Count)
			{
				Trace.Assert(false, "Invalid index");
				return;
			}
			GroupBarItem group = cllnGroupBarItems[nSelectedItem];
			using(Pen pen = new Pen(group.ClientBorderColors.Left, 1))
				gph.DrawLine(pen, 
					new Point(rcclient.Left, rcclient.Bottom-1), 
					new Point(rcclient.Left, rcclient.Top));
			using(Pen pen = new Pen(group.ClientBorderColors.Top, 1))
				gph.DrawLine(pen, 
					new Point(rcclient.Left, rcclient.Top), 
					new Point(rcclient.Right-1, rcclient.Top));
			using(Pen pen = new Pen(group.ClientBorderColors.Right, 1))
				gph.DrawLine(pen, 
					new Point(rcclient.Right-1, rcclient.Top), 
					new Point(rcclient.Right-1, rcclient.Bottom-1));
			using(Pen pen = new Pen(group.ClientBorderColors.Bottom, 1))
				gph.DrawLine(pen, 
					new Point(rcclient.Left, rcclient.Bottom-1), 
					new Point(rcclient.Right-2, rcclient.Bottom-1));
		}
		/// <summary>
		/// Paints the icon on the given GroupBarItem.
		/// </summary>
		/// <param name="gph">The Graphics context to draw onto.</param>
		/// <param name="group">The GroupBarItem to paint the icon on.</param>
		/// <param name="rcbar">The bounds on the GroupBarItem.</param>
		/// <param name="bpressed">Indicates whether the item is currently pressed.</param>
		protected virtual void DrawGroupBarIcon(Graphics gph, GroupBarItem group, 
			Rectangle rcbar, bool bpressed)
		{	
			if(group.Icon == null || rcbar.Width <= 0 || rcbar.Height <= 0)
				return;

			Rectangle rccopy = rcbar;
			if(bpressed)
				rccopy.Offset(1, 1);

			rccopy.Width -= 4;

			// The icon is placed in the 20 pixel slot left of the text rectangle that CalcTextRect
			// leaves when an item has an icon.
			Rectangle rctxt = CalcTextRect(gph, group, rccopy);
			rctxt.X -= 20;  
			rctxt.Width = 16;
			// The integer division happens before Math.Ceiling, so the offset rounds down: a 22
			// pixel high text rectangle puts the icon 3 pixels lower.
			rctxt.Y += (int)Math.Ceiling((double)((rctxt.Height-16)/2));
			rctxt.Height = 16;

			if(group.Disabled)
			{
				// A disabled icon is drawn through the native DrawState call in its disabled
				// style; icons not 16 pixels wide are first copied at 16 by 16.
				IntPtr hDC = gph.GetHdc();
				IntPtr hIcon;
				if(group.Icon.Width != 16)
					hIcon = Syncfusion.Runtime.InteropServices.NativeMethods.CopyImage(group.Icon.Handle, 
						    NativeConstants.IMAGE_ICON, 16, 16, 0x0004);
				else
					hIcon = group.Icon.Handle;
				Syncfusion.Runtime.InteropServices.NativeMethods.DrawState(hDC, IntPtr.Zero, 
						null, hIcon, IntPtr.Zero, rctxt.Left, rctxt.Top, 16, 16, 
						NativeConstants.DSS_DISABLED|NativeConstants.DST_ICON);

				gph.ReleaseHdc(hDC);
				// Only the scaled copy is destroyed; the item's own icon handle stays owned by the
				// icon.
				if(hIcon != group.Icon.Handle)
					DestroyIcon(hIcon);
			}
			else
				gph.DrawIcon(group.Icon, rctxt);
		}
		/// <summary>
		/// Paints the text on the given GroupBar.
		/// </summary>
		/// <param name="gph">The Graphics context to draw onto.</param>
		/// <param name="group">The GroupBarItem to paint the text on.</param>
		/// <param name="rcbar">The bounds of the GroupBarItem.</param>
		/// <param name="bpressed">Indicates whether the GroupBarItem is pressed.</param>
		protected virtual void DrawGroupBarText(Graphics gph, GroupBarItem group, 
			Rectangle rcbar, bool bpressed)
		{	
			if(rcbar.Width <= 0 || rcbar.Height <= 0)
				return;
			
			Rectangle rccopy = rcbar;
			if(bpressed)
				rccopy.Offset(1, 1);

			// The same 4 pixel right margin and pressed offset as in DrawGroupBarIcon keep text
			// and icon aligned.
			rccopy.Width -= 4;
			Rectangle rctxt = CalcTextRect(gph, group, rccopy);

			Brush brush;
			if(group.Disabled)
				brush = new SolidBrush(SystemColors.GrayText);
			else
				brush = new SolidBrush(group.ForeColor);

			// The text rectangle already carries the horizontal alignment, so the string is drawn
			// left-aligned, vertically centred, on one line and cut with an ellipsis.
			StringFormat format = new StringFormat();

			format.FormatFlags = StringFormatFlags.NoWrap;
			format.Alignment = StringAlignment.Near;  //Left aligned
			format.LineAlignment = StringAlignment.Center;  //Middle alignment
			format.Trimming = StringTrimming.EllipsisCharacter;

			gph.DrawString(group.Text, group.Font, brush, rctxt, format);
			brush.Dispose();
			format.Dispose();
			
		}
		/// <summary>
		/// Paints the given scroll button.
		/// </summary>
		/// <param name="gph">The Gdi.Graphics context to draw on.</param>
		/// <param name="bscrollup">Indicates whether the scroll button to paint is the up or down scroll button. True 
		/// indicates the scroll up button.</param>
		/// <param name="rcscroll">The bounds of the scroll button.</param>
		[Syncfusion.Documentation.DocumentationExcludeAttribute()]
		protected virtual void DrawScrollThumb(Graphics gph, bool bscrollup, Rectangle rcscroll)
		{
			// Both buttons belong to the selected item, so nSelectedItem must be a valid index
			// when this is called.
			int ngroup = nSelectedItem;
			ButtonState bstate = ButtonState.Normal;
			if(bscrollup)
			{
				if(!IsUpScrollButtonEnabled())
					bstate = ButtonState.Inactive;
				else if(eBtnPressed == ButtonPressed.ScrollUp)
					bstate = ButtonState.Pushed;
			}
			else
			{
				if(!IsDownScrollButtonEnabled())
					bstate = ButtonState.Inactive;
				else if(eBtnPressed == ButtonPressed.ScrollDown)
					bstate = ButtonState.Pushed;
			}

			// A disabled selected item shows both scroll buttons as inactive.
			if(cllnGroupBarItems[ngroup].Disabled)
				bstate = ButtonState.Inactive;

			// Repeated scrolling stops as soon as the button drawn would be inactive, for example
			// when the client cannot scroll further.
			if(tmrScrolling != null && tmrScrolling.Enabled && bstate == ButtonState.Inactive)
			{
				tmrScrolling.Stop();
				eInScroll = ButtonPressed.None;
			}

			ScrollButton sbuttontype = bscrollup ? ScrollButton.Up : ScrollButton.Down;

			System.Windows.Forms.ControlPaint.DrawScrollButton(gph, rcscroll, sbuttontype, bstate);
			Color clrSelected = SystemColors.Control;
			if(borderStyle == BorderStyle.Fixed3D)
				clrSelected = SystemColors.ControlLightLight;
			if(borderStyle == BorderStyle.FixedSingle)
				clrSelected = SystemColors.ControlDark;

			GroupBarItem grp = cllnGroupBarItems[nSelectedItem];

			Color clrBottom = SystemColors.Control;
			if(bscrollup)
			{
				if(borderStyle != BorderStyle.None && ngroup == 0)
					System.Windows.Forms.ControlPaint.DrawBorder(gph, rcscroll, 
						Color.Empty, 0, ButtonBorderStyle.None, 
						SystemColors.ControlDark, 1, ButtonBorderStyle.Solid,
						clrSelected, 1, ButtonBorderStyle.Solid,
						grp.ClientBorderColors.Top, 1, ButtonBorderStyle.Solid);
				else
					System.Windows.Forms.ControlPaint.DrawBorder(gph, rcscroll, 
						Color.Empty, 0, ButtonBorderStyle.None, 
						Color.Empty, 0, ButtonBorderStyle.None,
						clrSelected, 1, ButtonBorderStyle.Solid, 
						grp.ClientBorderColors.Top, 1, ButtonBorderStyle.Solid);

				// The rectangle just drawn becomes the hit area used by HandleScrollButtonDown and
				// the mouse move handling.
				rcScrollUp = rcscroll;	
			}
			else
			{
				// When the selected item is the last or the next-to-last, the down button sits on
				// the control's bottom edge, so its bottom uses the border style's colour.
				if(ngroup+1 == GroupBarItems.Count || ngroup+1 == GroupBarItems.Count-1)
				{
					if(borderStyle == BorderStyle.Fixed3D)
						clrBottom = SystemColors.ControlLightLight;
					if(borderStyle == BorderStyle.FixedSingle)
						clrBottom = SystemColors.ControlDark;
					System.Windows.Forms.ControlPaint.DrawBorder(gph, rcscroll, 
						Color.Empty, 0, ButtonBorderStyle.None, 
						grp.ClientBorderColors.Bottom, 1, ButtonBorderStyle.Solid, 
						clrSelected, 1, ButtonBorderStyle.Solid, 
						clrBottom, 1, ButtonBorderStyle.Solid); 
				}
				else
				{
					System.Windows.Forms.ControlPaint.DrawBorder(gph, rcscroll, 
						Color.Empty, 0, ButtonBorderStyle.None, 
						grp.ClientBorderColors.Bottom, 1, ButtonBorderStyle.Solid, 
						clrSelected, 1, ButtonBorderStyle.Solid, 
						clrBottom, 1, ButtonBorderStyle.Solid); 
				}
				rcScrollDown = rcscroll;
			}
		}

		/// <summary>
		/// Stores the pressed state and redraws one scroll button at once; the stored rectangle is
		/// restored after drawing so the hit area is left as it was.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute()]
		protected void SetScrollButtonState(bool bupscroll, ButtonPressed state)
		{
			eBtnPressed = state;
			Graphics gph = CreateGraphics();
			if(bupscroll)
			{
				Rectangle rctemp = rcScrollUp;
				DrawScrollThumb(gph, true, rcScrollUp);
				rcScrollUp = rctemp;
			}
			else
			{
				Rectangle rctemp = rcScrollDown;
				DrawScrollThumb(gph, false, rcScrollDown);
				rcScrollDown = rctemp;
			}
			gph.Dispose();
		}
		/// <summary>
		/// A scroll button is enabled only when the selected item's client implements
		/// IIntegratedScrollClient and reports it can scroll that way.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute()]
		protected bool IsUpScrollButtonEnabled()
		{
			if(GroupBarItems.Count == 0 || nSelectedItem < 0)
				return false;
			
			Control ctrl = GroupBarItems[nSelectedItem].Client;
			if(ctrl == null || ctrl is IIntegratedScrollClient == false)
				return false;
			IIntegratedScrollClient client = ctrl as IIntegratedScrollClient;
			return client.IsUpScrollButtonEnabled();
		}
		[Syncfusion.Documentation.DocumentationExcludeAttribute()]
		protected bool IsDownScrollButtonEnabled()
		{
			if(GroupBarItems.Count == 0 || nSelectedItem < 0)
				return false;
			
			Control ctrl = GroupBarItems[nSelectedItem].Client;
			if(ctrl == null || ctrl is IIntegratedScrollClient == false)
				return false;
			IIntegratedScrollClient client = ctrl as IIntegratedScrollClient;
			return client.IsDownScrollButtonEnabled();
		}
		/// <summary>
		/// The first call starts the repeat timer and records the direction; each call, including
		/// each tick, forwards one scroll step to the selected client.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute()]
		protected void DoScroll(bool upScrollButton)
		{
			if(!tmrScrolling.Enabled)
			{
				tmrScrolling.Start();
				eInScroll = upScrollButton ? ButtonPressed.ScrollUp : ButtonPressed.ScrollDown;
			}

			// A client that does not implement IIntegratedScrollClient receives nothing, although
			// the timer keeps running until the button is released.
			Control ctrl = GroupBarItems[nSelectedItem].Client;
			if(ctrl == null || ctrl is IIntegratedScrollClient == false)
				return;
			IIntegratedScrollClient client = ctrl as IIntegratedScrollClient;
			if(upScrollButton)
				client.UpScrollButtonPressed();
			else
				client.DownScrollButtonPressed();

		}
		#endregion

		#region  Private and Protected Methods - IIntegratedScrollContainer Members
		/// <summary>
		/// Lets the client ask for its scroll button to be redrawn after its scroll position
		/// changes; nothing happens without integrated scrolling.
		/// </summary>
		void IIntegratedScrollContainer.InvalidateUpScrollButton()
		{
			if(bIntegratedScrolling)
				Invalidate(rcScrollUp, false);
		}
		void IIntegratedScrollContainer.InvalidateDownScrollButton()
		{
			if(bIntegratedScrolling)
				Invalidate(rcScrollDown, false);
		}
		/// <summary>
		/// Returns true when the press landed on an enabled scroll button of an enabled item, after
		/// pressing it and making the first scroll step.
		/// </summary>
		bool IIntegratedScrollContainer.HandleScrollButtonDown(Point pt)
		{
			if(rcScrollUp.Contains(pt) && IsUpScrollButtonEnabled() && !cllnGroupBarItems[nSelectedItem].Disabled)
			{
				SetScrollButtonState(true, ButtonPressed.ScrollUp);
				DoScroll(true);
				return true;
			}
			else if(rcScrollDown.Contains(pt) && IsDownScrollButtonEnabled() && !cllnGroupBarItems[nSelectedItem].Disabled)
			{
				SetScrollButtonState(false, ButtonPressed.ScrollDown);
				DoScroll(false);
				return true;
			}
			return false;
		}
		/// <summary>
		/// Any release stops repeated scrolling. It returns true while a scroll button was held,
		/// even if released elsewhere, so OnMouseUp skips the bar hit test.
		/// </summary>
		bool IIntegratedScrollContainer.HandleScrollButtonUp(Point pt)
		{
			if(tmrScrolling != null && tmrScrolling.Enabled)
			{
				tmrScrolling.Stop();
				eInScroll = ButtonPressed.None;
			}
			if(eBtnPressed == ButtonPressed.ScrollUp)
			{
				if(rcScrollUp.Contains(pt))
					SetScrollButtonState(true, ButtonPressed.None);
				return true;
			}
			else if(eBtnPressed == ButtonPressed.ScrollDown)
			{
				if(rcScrollDown.Contains(pt))
					SetScrollButtonState(false, ButtonPressed.None);
				return true;
			}
			return false;
		}
		#endregion

		/// <summary>
		/// Returns the rectangle the text is drawn in: same top and height as the bar, with x
		/// chosen by the alignment and width reaching the bar's right edge.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute()]
		protected Rectangle CalcTextRect(Graphics gph, GroupBarItem group, Rectangle rcbar)
		{	
			Rectangle rctxt = rcbar;
			SizeF textsize = gph.MeasureString(group.Text, group.Font, rcbar.Width-1);
			int ntxtheight = group.Font.Height;
			switch(nAlignment)
			{
				case TextAlignment.Left:
				{
					// Left alignment leaves 4 pixels, plus 20 for an icon.
					rctxt.X = rcbar.X +  nTxtOffset + ((group.Icon == null) ? 0 : 20);
					break;
				}
				case TextAlignment.Center:
				{
					// Centring adds 10 pixels for an icon, half its slot, so icon and text
					// together stay centred: a bar at x = 1, 200 wide, with 60 pixel text and an
					// icon gives x = 81 and the icon at 61.
					rctxt.X = rcbar.X + (group.Icon == null ? 0 : 10) + (rcbar.Width-(int)textsize.Width)/2;
					break;
				}
				case TextAlignment.Right:
				{
					// Right alignment keeps a 4 pixel gap from the right edge and ignores any
					// icon.
					rctxt.X = rcbar.X +  (rcbar.Width - nTxtOffset - (int)textsize.Width);
					break;
				}
			}
			rctxt.Width = rcbar.Right - rctxt.X;
					
			return rctxt;
		}
        
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		private static extern bool DestroyIcon(IntPtr hIcon);

		/// <summary>
		/// Ticks only scroll while a scroll button is shown pressed; otherwise they do nothing
		/// until the timer is stopped.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute()]
		protected void ScrollTimerEventHandler(object obj, EventArgs args)
		{
			if(eBtnPressed == ButtonPressed.ScrollUp)
				DoScroll(true);
			else if(eBtnPressed == ButtonPressed.ScrollDown)
				DoScroll(false);
		}


		/// <summary>
		/// Shows the selected item's client on top of the other children and fits it to rcClient;
		/// nothing happens when the selection is out of range or the item has no client.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute()]
		protected void SetNewActiveClientBounds()
		{
			if(GroupBarItems.Count <= 0 || GroupBarItems.Count <= nSelectedItem)
				return;
			Control ctrl = GroupBarItems[nSelectedItem].Client;
			if(ctrl == null)
				return;
			//Reset bounds because control loses its original bounds
			ctrl.BringToFront();
			ctrl.Visible = true;
			// The client is one pixel shorter than rcClient so the bottom line of the client
			// border stays visible.
			ctrl.Bounds = new Rectangle(rcClient.Left, rcClient.Top, rcClient.Width, 
				                        rcClient.Height-1);
		}
		/// <summary>
		/// Releases the resources used by the control.
		/// </summary>
		/// <param name="bdispose">True if managed resources are being disposed.</param>
		protected override void Dispose(bool bdispose) 
		{
			// The timer is stopped and unhooked before disposal so no tick reaches a disposed
			// control.
			if(bdispose && tmrScrolling != null)
			{
				tmrScrolling.Stop();
				tmrScrolling.Tick -= new EventHandler(ScrollTimerEventHandler);
				tmrScrolling.Dispose();
			}
			if(bdispose && !DesignMode)
			{
				if(cllnGroupBarItems.Count > 0)
				{
					// Items are copied out and the collection cleared before each item is
					// disposed, so disposal works from a fixed list; in the designer the items are
					// left alone.
					GroupBarItem[] groups = new GroupBarItem[cllnGroupBarItems.Count];
					cllnGroupBarItems.CopyTo(groups, 0);
					cllnGroupBarItems.Clear();

					foreach(GroupBarItem item in groups)
					{
						item.Dispose();
					}
				}
			}
			base.Dispose(bdispose);
		}
		#endregion Private and Protected members
		
		#region GroupBarItemCollection
		/// <summary>
		/// The GroupBarItemCollection that stores GroupBarItems.
		/// </summary>
		[DefaultProperty("Item"), 
		Description("The GroupBarItem collection in the GroupBar.")]
		public class GroupBarItemCollection : CollectionBase
		{
			/// <summary>
			/// The owning GroupBar, whose selection and highlight fields the collection adjusts
			/// directly.
			/// </summary>
			protected GroupBar _Owner;
            
			/// <summary>
			/// Creates a new GroupBarItemCollection.
			/// </summary>
			/// <param name="groupbar">The GroupBar that holds the collection.</param>
			public GroupBarItemCollection(GroupBar groupbar)
			{
				_Owner = groupbar;
			}

			/// <summary>
			/// The GroupBarItem at the given index in the collection.
			/// </summary>
			public GroupBarItem this[int index]
			{
				get{ return (GroupBarItem)List[index]; }
				// Replacing an item removes the old one, which may move the selection, and inserts
				// the new one at the same index.
				set{ Remove(this[index]); Insert(index, value); }
			}
			/// <summary>
			/// Adds a GroupBarItem to the collection.
			/// </summary>
			/// <param name="item">The GroupBarItem to add to the collection.</param>
			/// <returns>The index of the added GroupBarItem.</returns>
			public int Add(GroupBarItem item)
			{
				return List.Add(item);
			}
			/// <summary>
			/// Inserts the given GroupBarItem at the given index.
			/// </summary>
			/// <param name="index">The 0-based index to add the GroupBarItem at.</param>
			/// <param name="item">The GroupBarItem to insert.</param>
			public void Insert(int index, GroupBarItem item)
			{
				// Inserting at or before the selected index shifts the selection so the same item
				// stays selected: with item 1 selected, inserting at 0 makes it 2. The first item
				// into an empty collection leaves the index alone.
				if(Count > 0 && index >= 0 && index <= _Owner.nSelectedItem)
					_Owner.nSelectedItem++;
				List.Insert(index, item);
				
			}
			/// <summary>
			/// Removes the given GroupBarItem from the collection.
			/// </summary>
			/// <param name="item">The GroupBarItem to remove from the collection.</param>
			public void Remove(GroupBarItem item)
			{
				// The highlighted index could point past the end after removal, so it is always
				// cleared.
				if(_Owner.nHighlightItem != -1)
					_Owner.nHighlightItem = -1;
				
				// Removing the selected item first selects its previous neighbour, or the next one
				// when it is first; the only item has its client hidden instead.
				int ngroup = IndexOf(item);
				if(ngroup == _Owner.nSelectedItem)
				{
					int nnewsel = _Owner.nSelectedItem;
					if(ngroup-1 >= 0)
						nnewsel = ngroup-1;
					else if(ngroup+1 < Count)
						nnewsel = ngroup+1;

					if(nnewsel == _Owner.nSelectedItem)
					{
						//Special case.
						if(item.Client != null)
							item.Client.Visible = false;
					}
					else
						_Owner.SelectItem(nnewsel, _Owner.nSelectedItem);
				}

				// The property handler is unhooked so a removed item no longer repaints this
				// control.
				item.PropertyChanged -= new PropertyChangedEventHandler(_Owner.PropChangedHandler);

				// With item 2 selected, removing item 0 leaves the selection at 1; removing the
				// selected item 0 with others present first selects 1, and after removal the
				// selection is 0 again, pointing at the same item.
				List.Remove(item);

				//Adjust the selected group if it falls below the selected group.
				if(ngroup <= _Owner.nSelectedItem)
					_Owner.nSelectedItem--;

				_Owner.CalcNewClientBounds();
				_Owner.SetNewActiveClientBounds();
				_Owner.Invalidate(false);
			}
			/// <summary>
			/// Determines whether the given GroupBarItem is present in the collection. 
			/// </summary>
			/// <param name="item">The GroupBarItem to locate in the collection.</param>
			/// <returns>True if the GroupBarItem is found in the collection, false otherwise.</returns>
			public bool Contains(GroupBarItem item)
			{
				return List.Contains(item);
			}
			/// <summary>
			/// Locates the index of the given GroupBarItem in the collection.
			/// </summary>
			/// <param name="item">The GroupBarItem to locate.</param>
			/// <returns>The 0-based index of the GroupBarItem, -1 if not found.</returns>
			public int IndexOf(GroupBarItem item)
			{
				return List.IndexOf(item);
			}
			/// <summary>
			/// Copies the collection of GroupBarItems to the given destination array.
			/// </summary>
			/// <param name="array">The destination array to copy the collection contents to.</param>
			/// <param name="index">The 0-based index in the collection to start copying from.</param>
			[Syncfusion.Documentation.DocumentationExcludeAttribute()]
			[EditorBrowsableAttribute(EditorBrowsableState.Never)]
			public void CopyTo(GroupBarItem[] array, int index)
			{
				((ICollection)List).CopyTo(array, index);
			}
			/// <summary>
			/// In the designer, an item without text is named from the current count; every
			/// inserted item is told which GroupBar hosts it.
			/// </summary>
			[Syncfusion.Documentation.DocumentationExcludeAttribute()]
			protected override void OnInsert(int index, object value)
			{
				GroupBarItem newitem = value as GroupBarItem;
				if(_Owner.DesignMode && newitem.Text == String.Empty)
					newitem.Text = "GroupBarItem" + Count.ToString();
				newitem.HostGroupBar = _Owner;
				base.OnInsert (index, value);
			}
			[Syncfusion.Documentation.DocumentationExcludeAttribute()]
			protected override void OnInsertComplete(int index, object value)
			{
				base.OnInsertComplete (index, value);

				GroupBarItem grp = value as GroupBarItem;
				
				// The client is created and parented here so it can be positioned and shown when
				// its item is selected.
				if(grp.Client != null)
				{
					if (!grp.Client.IsHandleCreated)
						grp.Client.CreateControl();

					if(grp.Client.Parent == null ||!grp.Client.Parent.Equals(_Owner))
						_Owner.Controls.Add(grp.Client);
				}
				
				// Property changes of the item repaint only its bar, through PropChangedHandler.
				grp.PropertyChanged+=new PropertyChangedEventHandler(_Owner.PropChangedHandler);
				
				// The first item in an empty bar becomes selected, then the layout is refreshed.
				if(_Owner.nSelectedItem == -1)
					_Owner.nSelectedItem = 0;

				_Owner.CalcNewClientBounds();
				_Owner.SetNewActiveClientBounds();
				_Owner.Invalidate(false);
			}			
		}
		#endregion
	}
}
