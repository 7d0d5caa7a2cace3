/*
 * Shows docked windows as tabs. Each DockTabPage carries the DockHostController of one window.
 * When it is built, DockTabControl puts a DockTabController into the controller tree in place of
 * the host it was given. Adding or inserting a page rewrites that page's DockInfo as a tabbed fill
 * dock under the tab controller. Mouse input is handed to the tab controller in client
 * coordinates, whether the control receives it itself or it arrives as screen points through
 * HandleMouseDown and HandleDoubleClick.
 */
namespace Syncfusion.Windows.Forms.Tools
{
    using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

    using Syncfusion.Drawing;
    using Syncfusion.Windows.Forms;
    using Syncfusion.Windows.Forms.Tools;
    using Syncfusion.Windows.Forms.Grid;

	[ToolboxItem(false), DesignTimeVisible(false), Syncfusion.Documentation.DocumentationExcludeAttribute]
    public class DockTabPage : TabPageExt
	{
        /// <summary>
        /// Controller of the docked window this page stands for. When it is null, AddTab and
        /// InsertTab leave the window's dock state alone, and InsertTab's renumbering gives it no
        /// index.
        /// </summary>
        public DockHostController dhcClient = null;
       
        public DockTabPage( DockHostController dhc, string text, int imgindex )
        {
            dhcClient = dhc;
            Text = text;
            ImageIndex = imgindex;
        }
        //cannot create a window handle for this page
        protected override void CreateHandle()
        {
        }

    }
   
    [DesignTimeVisible(false), ToolboxItem(false), Syncfusion.Documentation.DocumentationExcludeAttribute]
    public class DockTabControl : TabControlExt, IDesignerMouseHook
    {
        private const int WM_LBUTTONDBLCLK = 0x0203;

        public DockStateControllerBase InternalController
        {
            get { return dcInternal; }
        }

        protected DockTabController dcInternal = null;
       
        protected internal int nSwitchIndex = -1;
      
       
        public DockTabControl( DockingManager dmgr, DockHostController dhc )
        {
            InitializeDockTabControl( dmgr, dhc );
        }

        /// <summary>
        /// ReplaceChild must run before the parent is reassigned, because it relies on
        /// dhc.ParentController still pointing at the old parent. Once it has run, dhc hangs under
        /// the new tab controller, which also uses dhc as its host.
        /// </summary>
        protected virtual void InitializeDockTabControl( DockingManager dmgr, DockHostController dhc )
        {
            dcInternal = new DockTabController( dmgr, this);
            dhc.ParentController.ReplaceChild( dhc, dcInternal );
            dhc.ParentController = dcInternal;
            dcInternal.HostController = dhc;
            Alignment = TabAlignment.Bottom;
            TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRenderer2D);
            SizeMode = TabSizeMode.ShrinkToFit;
            TextAlignment = StringAlignment.Center;
            TextLineAlignment = StringAlignment.Near;
            Font = SystemInformation.MenuFont;
            ActiveTabFont = Font;
            Padding = new Point( 3, 3 );
            ImageList = dcInternal.DockingManager.ImageList;
            Multiline = false;
            // With the control not selectable and FocusOnTabClick off, clicking a tab does not
            // move keyboard focus to this strip.
            SetStyle(ControlStyles.Selectable, false);
            FocusOnTabClick = false;
			
			// Add some useful defaults
            (this.Renderer as SingleLineTabPanelRenderer).PadX = 5;
        }

        // Inserts a new tab at a particular index
        public void InsertTab( int nindex, DockTabPage newpage )
        {
            // Out-of-range indices are clamped rather than rejected. With four pages, -2 becomes 0
            // and 7 becomes 4, which appends the page.
            nindex = nindex < 0 ? 0 : nindex;
            nindex = nindex > TabPages.Count ? TabPages.Count : nindex;

            // Update page's dock state
            if ( newpage.dhcClient != null )
            {
                // The page takes the tab controller's own priority, so every window in the group
                // docks with the same priority.
                newpage.dhcClient.DICurrent = new DockInfo( InternalController,
                                                            DockingStyle.Fill,
                                                            dcInternal.DICurrent.nPriority,
                                                            nindex,
                                                            DockPreference.Tabbed,
                                                            Rectangle.Empty );
                newpage.dhcClient.ParentController = InternalController;
            }

            // The previous PauseActivation value is saved so that a pause already set by a caller
            // survives. The flag is cleared afterwards only if it was false before.
            bool bprev = dcInternal.PauseActivation;
            dcInternal.PauseActivation = true;
            TabPages.Insert(nindex, newpage );
            if ( !bprev )
                dcInternal.PauseActivation = false;

            // Update indices
            int i = 0;
            // Indices are renumbered after every insert so they match tab order. Pages with a null
            // dhcClient use up no number: for pages A, B (null) and C, A gets 0 and C gets 1.
            foreach ( DockTabPage dtp in TabPages )
            {
                if ( dtp.dhcClient != null )
                    dtp.dhcClient.DICurrent.nDockIndex = i++;
            }
        }
    
        public void AddTab( DockTabPage newpage )
        {
            // Add docking info to the page
            if ( newpage.dhcClient != null )
            {
                // TabPages.Count is read before Add, so it is exactly the position the new page
                // will take. Pages already present keep their indices.
                newpage.dhcClient.DICurrent = new DockInfo( InternalController,
                                                            DockingStyle.Fill,
                                                            dcInternal.DICurrent.nPriority,
                                                            TabPages.Count,
                                                            DockPreference.Tabbed,
                                                            Rectangle.Empty );
                newpage.dhcClient.ParentController = InternalController;
            }
            TabPages.Add( newpage );
        }

        // Moves the pages' host controls to the parent of this tab control
        public void ReparentTabChildren()
        {
            // Every page's host control becomes a sibling of this control's host in the same
            // parent. Hosts that are already there are left in place.
            Control parent = dcInternal.HostControl.Parent;
            foreach ( DockTabPage dpage in TabPages )
            {
                if ( dpage.dhcClient.HostControl.Parent != parent )
                {
                    parent.Controls.Add( dpage.dhcClient.HostControl );
                }
            }
        }

        // Extra paint code
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint (e);

            // Draw two little lines at each side of the selected page to separate
            // from the other pages that are not selected.
            Rectangle rborder = Rectangle.Round(GetBorderRect());
            // Both separator lines lie on y = 0. One runs from the border's left edge to two
            // pixels before the selected tab, and the other from the tab's right edge to the
            // border's right edge.
            Rectangle rseltab = GetTabRect( SelectedIndex );
            
			Point p1 = new Point( rborder.Left, 0 );
			Point p2 = new Point( rseltab.X - 2, 0);
            Point p3 = new Point( rseltab.Right, 0);
			// The single-int Point constructor takes x from the low 16 bits and y from the high 16
			// bits. For ordinary widths, this point is therefore (rborder.Right, 0).
			Point p4 = new Point( rborder.Right );

            e.Graphics.DrawLine( SystemPens.ControlDarkDark, p1, p2);
            e.Graphics.DrawLine( SystemPens.ControlDarkDark, p3, p4);
        }

        // Lets mouse messages received elsewhere be simulated on this control
        public void HandleMouseDown(MouseButtons button, Point ptscreen )
        {
			// Capturing the mouse sends the following move and release messages here, so
			// OnMouseMove and OnMouseUp can carry on a drag that began with a forwarded press.
			Capture = true;
            dcInternal.HandleMouseDownImp( button, PointToClient( ptscreen ) );
        }

        public void HandleDoubleClick(Point ptscreen )
        {
            dcInternal.HandleDoubleClickImp( PointToClient( ptscreen ) );
        }

        protected override void OnMouseDown( MouseEventArgs e )
        {
            base.OnMouseDown (e);
            dcInternal.HandleMouseDownImp( e.Button, new Point(e.X, e.Y) );
        }
        protected override void OnMouseMove( MouseEventArgs e )
        {
            base.OnMouseMove (e);
            dcInternal.HandleMouseMoveImp( e.Button, new Point(e.X, e.Y) );
        }
        protected override void OnMouseUp( MouseEventArgs e )
        {
            base.OnMouseUp (e);
            dcInternal.HandleMouseUpImp( e.Button, new Point(e.X, e.Y) );
        }
        protected override void WndProc(ref Message msg)
        {
            base.WndProc (ref msg);
            if ( msg.Msg == WM_LBUTTONDBLCLK )
            {
                // In WM_LBUTTONDBLCLK, wParam holds the key and button flags. A value of exactly 1
                // means only the left button is down, with no modifier keys or other buttons.
                if ( msg.WParam == (IntPtr) 1 )
                {
                    // lParam packs the client x coordinate in its low word and the y coordinate in
                    // its high word.
                    int lparam = (int) msg.LParam;
                    dcInternal.HandleDoubleClickImp( new Point(Syncfusion.Runtime.InteropServices.NativeMethods.LOWORD(lparam), Syncfusion.Runtime.InteropServices.NativeMethods.HIWORD(lparam)) );
                }
            }
        }

        // Get the hit index from a given point in client coordinates
        public int GetTabHitIndex(Point pt )
        {
            return HitTestTabs(pt, false );
        }
        
        /// <summary>
        /// Only forwards to the base class. The tab controller created at construction is not
        /// disposed here.
        /// </summary>
        protected override void Dispose(bool bdisposing)
        {
            base.Dispose (bdisposing);
        }
    }
}
