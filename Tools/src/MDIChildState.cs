/*
 * Holds a snapshot of a form's window settings so they can be put back later. The settings are
 * passed in as values, so later changes to the form don't alter them.
 */
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    /// <summary>
    /// Represents the state of the mdichild.(used to restore the state if it is not in maximized mode
    /// </summary>
    internal class MDIChildState
    {
        /// <summary>
        /// The fields are internal and mutable, and the constructor copies its arguments without
        /// validating them.
        /// </summary>
        internal FormBorderStyle formBorderStyle;
        internal bool controlBox;
        internal bool helpButton;
        internal bool maximizeBox;
        internal bool minimizeBox;
        internal bool showInTaskBar;
        internal SizeGripStyle sizeGripStyle;
        /// <summary>
        /// Docking and start position are stored along with the border and box settings, so layout
        /// and placement can be restored too.
        /// </summary>
        internal DockStyle dockStyle;
        internal FormStartPosition formStartPosition;

        internal MDIChildState(FormBorderStyle formBorderStyle, bool controlBox, bool helpButton, bool maximizeBox, bool minimizeBox, bool showInTaskBar, SizeGripStyle sizeGripStyle, DockStyle dockStyle, FormStartPosition formStartPosition)
        {
            this.formBorderStyle = formBorderStyle;
            this.controlBox = controlBox;
            this.helpButton = helpButton;
            this.maximizeBox = maximizeBox;
            this.minimizeBox = minimizeBox;
            this.showInTaskBar = showInTaskBar;
            this.sizeGripStyle = sizeGripStyle;
            this.dockStyle = dockStyle;
            this.formStartPosition = formStartPosition;
        }


    }
}
