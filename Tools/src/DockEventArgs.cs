/*
 * Event argument types that carry the panels affected by a docking change to handlers. One type
 * holds an array of changed controls. Another holds a single control, and the visibility and
 * activation variants reuse it unchanged, adding nothing but their own type. A cancelable type
 * carries the dragged control, its drop target and the proposed docking style, so a handler can
 * set Cancel to veto the placement. The last type hands handlers the owner control and its popup
 * menu; every type is filled once in its constructor and exposes read-only getters.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Event argument class for the DockStateChanged event.
	/// </summary>
	public class DockStateChangeEventArgs : EventArgs
	{
		/// <summary>
		/// Controls whos state was changed.  Stored in an array.
		/// </summary>
		protected Control[]				ctrlArray=null;

        /// <summary>
        /// Initializes a new instance of DockStateChangeEventArgs.
        /// </summary>
        /// <param name="ctrls">Array of controls.</param>
		public DockStateChangeEventArgs(Control[] ctrls)
		{
			// The caller's array is kept by reference, not copied, so later changes to its
			// elements show through Controls; a null argument is stored as null.
			ctrlArray=ctrls;
		}

        /// <summary>
        /// Gets the controls whose state was changed.
        /// </summary>
		public Control[] Controls
		{
			// Returns the same array instance each time, so a handler that writes into it alters
			// what later handlers see.
			get { return ctrlArray; }
		}
	}

	/// <summary>
	/// Event argument class for the DockControlChanged event.
	/// </summary>
	public class DockControlChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Control that is being changed.
		/// </summary>
		protected Control				ctrl=null;

        /// <summary>
        /// Initializes a new instance of DockControlChangedEventArgs thru the control that is changing.
        /// </summary>
        /// <param name="ctrl">Control that is being changed.</param>
		public DockControlChangedEventArgs(Control ctrl)
		{
			// No null check is made; null is stored and returned as is.
			this.ctrl=ctrl;
		}

        /// <summary>
        /// Gets the Control.
        /// </summary>
		public Control Control
		{
			get { return ctrl; }
		}
	}

	/// <summary>
	/// Event argument class for the DockVisibilityChanged event.
	/// </summary>
	public class DockVisibilityChangedEventArgs : DockControlChangedEventArgs
	{
        /// <summary>
        /// Initializes a new instance of the DockVisibilityChangedEventArgs class.
        /// </summary>
        /// <param name="ctrl">Control that is being changed.</param>
		public DockVisibilityChangedEventArgs(Control ctrl) : base(ctrl)
		{
		}
	}

	/// <summary>
	/// Event argument class for the DockActivationChanged event.
	/// </summary>
	public class DockActivationChangedEventArgs : DockControlChangedEventArgs
	{
        /// <summary>
        /// Initializes a new instance of the DockActivationChangedEventArgs class.
        /// </summary>
        /// <param name="ctrl">Control that is being changed.</param>
		public DockActivationChangedEventArgs(Control ctrl) : base(ctrl)
		{
		}
	}

	/// <summary>
	/// Event argument class for the DockAllowed event.
	/// </summary>
	public class DockAllowEventArgs : CancelEventArgs
	{
        /// <summary>
        /// Gets the control that is going to be dragged to dock.
        /// </summary>
		public Control DragControl
		{
			// Handlers read these three getters to decide whether to set the inherited Cancel
			// flag, which starts false.
			get { return ctrlDrag; }
		}

        /// <summary>
        /// Gets the control that is being dragged is targetted to.  Value would be null if dragging to root level.
        /// </summary>
		public Control TargetControl
		{
			get { return ctrlTarget; }
		}

		/// <summary>
		/// Gets the DockingStyle that is going to be applied.
		/// </summary>
		public DockingStyle DockStyle
		{
			get { return dockStyle; }
		}

		protected Control ctrlDrag=null;
		protected Control ctrlTarget=null;
		/// <summary>
		/// The Fill initial value is always replaced, since the only constructor assigns all three
		/// fields.
		/// </summary>
		protected DockingStyle dockStyle=DockingStyle.Fill;

        /// <summary>
        /// Initializes a new instance of DockAllowEventArgs.
        /// </summary>
        /// <param name="ctrldrag">Control that is being dragged.</param>
        /// <param name="ctrltarget">Control that is being hovered over.</param>
        /// <param name="style">Docking style.</param>
		public DockAllowEventArgs(Control ctrldrag, Control ctrltarget, DockingStyle style)
		{
			// Nothing is checked for null; the three values are stored exactly as passed.
			ctrlDrag=ctrldrag;
			ctrlTarget=ctrltarget;
			dockStyle=style;
		}
	}

	/// <summary>
	/// Event argument class for the DockContextMenu event.
	/// </summary>
	public class DockContextMenuEventArgs : EventArgs
	{
		/// <summary>
		/// Gets the control that raised the DockContextMenu event.
		/// </summary>
		public Control			Owner
		{
			get { return ctrlOwner; }
		}

		/// <summary>
		/// Gets the PopupMenu that was just created.  You may add/remove items from this collection.
		/// </summary>
		public XPMenus.PopupMenu ContextMenu
		{
			// Returns the same menu object given to the constructor, so items a handler adds or
			// removes change that menu itself rather than a copy.
			get { return mnuContext; }
		}

		protected Control ctrlOwner=null;
		/// <summary>
		/// These fields are null only when null was passed to the constructor, because it always
		/// assigns both.
		/// </summary>
		protected XPMenus.PopupMenu mnuContext=null;

        /// <summary>
        /// Initializes a new instance of the DockContextMenuEventArgs class.
        /// </summary>
        /// <param name="owner">Control that initiated the event.</param>
        /// <param name="menu">PopupMenu returned.</param>
		public DockContextMenuEventArgs(Control owner, XPMenus.PopupMenu menu)
		{
			ctrlOwner=owner;
			mnuContext=menu;
		}
	}
}
