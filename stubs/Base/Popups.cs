// Stand-in for the control library's popup framework, which this copy lacks.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
	/// <summary>
	/// Why a popup closes.
	/// </summary>
	public enum PopupCloseType
	{
		AcceptClose,
		Canceled,
		DeActivate,
		ByMessageFilter
	}

	/// <summary>
	/// Where a popup stands beside the rectangle it drops from: the first word names the side,
	/// the second the direction it extends in (TopLeft also means a plain top-left location).
	/// </summary>
	public enum PopupRelativeAlignment
	{
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
		LeftBottom,
		RightTop,
		Centered
	}

	/// <summary>
	/// A window shown as a popup.
	/// </summary>
	public interface IPopupChild
	{
		bool IsShowing();
		void HidePopup(PopupCloseType popupCloseType);
	}

	/// <summary>
	/// The owner a popup drops from.
	/// </summary>
	public interface IPopupParent
	{
		void ChildClosing(IPopupChild childUI, PopupCloseType popupCloseType);
		Point GetLocationForPopupAlignment(PopupRelativeAlignment prevAlign, out PopupRelativeAlignment newAlign);
		Point[] GetBorderOverlapCue(PopupRelativeAlignment rAlign);
		Control GetPopupParentControl();
	}

	public interface IPopupItem
	{
	}

	/// <summary>
	/// A popup or parent that takes the key messages while popups are open.
	/// </summary>
	public interface INeedKeyboardMessages
	{
		bool KeyboardMessage(ref Message m);
	}

	public interface INeedMouseMoveMessages
	{
	}

	/// <summary>
	/// A popup whose owner control (a bar) handles its own clicks while the popup shows.
	/// </summary>
	internal interface IOwnedPopup
	{
		Control OwnerControl { get; }
	}

	/// <summary>
	/// Keeps the chain of open popups, oldest first, and closes it on Esc or on a click outside.
	/// </summary>
	public class PopupManager
	{
		private static ArrayList popups = new ArrayList();
		private static PopupMessageFilter filter = null;

		/// <summary>
		/// The first popup of the open chain, or null.
		/// </summary>
		public static IPopupChild ActivePopupClient
		{
			get { return popups.Count > 0 ? (IPopupChild)popups[0] : null; }
		}

		/// <summary>
		/// Adds the popup to the open chain (active) or takes it out; with closeOthers, first
		/// closes the chain it does not belong to.
		/// </summary>
		public static void SetCurrentPopupClient(IPopupChild popup, bool active, bool closeOthers)
		{
			if (closeOthers)
			{
				while (popups.Count > 0 && popups[0] != popup)
				{
					IPopupChild other = (IPopupChild)popups[0];
					popups.RemoveAt(0);
					other.HidePopup(PopupCloseType.DeActivate);
				}
			}
			popups.Remove(popup);
			if (active)
				popups.Add(popup);
			if (popups.Count > 0 && filter == null)
			{
				filter = new PopupMessageFilter();
				Application.AddMessageFilter(filter);
			}
			else if (popups.Count == 0 && filter != null)
			{
				Application.RemoveMessageFilter(filter);
				filter = null;
			}
		}

		private static bool IsInPopups(Control target)
		{
			foreach (object popup in popups)
			{
				Control control = popup as Control;
				if (control != null && (control == target || control.Contains(target) || control.FindForm() is PopupHostForm && control.FindForm() == target.FindForm()))
					return true;
			}
			return false;
		}

		private class PopupMessageFilter : IMessageFilter
		{
			public bool PreFilterMessage(ref Message m)
			{
				if (popups.Count == 0)
					return false;
				IPopupChild last = (IPopupChild)popups[popups.Count - 1];
				if (m.Msg == 0x100 || m.Msg == 0x104)
				{
					INeedKeyboardMessages keys = last as INeedKeyboardMessages;
					if (keys != null)
						return keys.KeyboardMessage(ref m);
					if ((int)m.WParam == (int)Keys.Escape)
					{
						last.HidePopup(PopupCloseType.Canceled);
						return true;
					}
					return false;
				}
				if (m.Msg == 0x201 || m.Msg == 0x204 || m.Msg == 0x207 || m.Msg == 0xA1 || m.Msg == 0xA4 || m.Msg == 0xA7)
				{
					Control target = Control.FromChildHandle(m.HWnd);
					if (target != null && IsInPopups(target))
						return false;
					IPopupChild first = (IPopupChild)popups[0];
					Control owner = first is IOwnedPopup ? ((IOwnedPopup)first).OwnerControl : null;
					if (target != null && owner != null && (owner == target || owner.Contains(target)))
						return false;
					first.HidePopup(PopupCloseType.DeActivate);
				}
				return false;
			}
		}
	}

	/// <summary>
	/// Places popups beside the rectangle they drop from.
	/// </summary>
	public class PopupUtils
	{
		/// <summary>
		/// Gives the anchor point for the first preference, or for the second when the previous
		/// try used the first.
		/// </summary>
		public static Point ComputeDefaultPopupAlignment(PopupRelativeAlignment prevAlign, out PopupRelativeAlignment newAlign, PopupRelativeAlignment firstPreference, PopupRelativeAlignment secondPreference, Rectangle bounds)
		{
			newAlign = prevAlign == firstPreference ? secondPreference : firstPreference;
			switch (newAlign)
			{
				case PopupRelativeAlignment.BottomRight:
					return new Point(bounds.Left, bounds.Bottom);
				case PopupRelativeAlignment.BottomLeft:
					return new Point(bounds.Right, bounds.Bottom);
				case PopupRelativeAlignment.TopRight:
					return new Point(bounds.Left, bounds.Top);
				case PopupRelativeAlignment.TopLeft:
				case PopupRelativeAlignment.RightTop:
					return new Point(bounds.Right, bounds.Top);
				case PopupRelativeAlignment.LeftBottom:
					return new Point(bounds.Left, bounds.Top);
			}
			return new Point(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
		}

		/// <summary>
		/// Gives the edge of bounds that the popup's border touches.
		/// </summary>
		public static Point[] ComputeDefaultBorderOverlapCue(PopupRelativeAlignment align, Rectangle bounds)
		{
			switch (align)
			{
				case PopupRelativeAlignment.BottomRight:
				case PopupRelativeAlignment.BottomLeft:
					return new Point[] { new Point(bounds.Left, bounds.Bottom), new Point(bounds.Right, bounds.Bottom) };
				case PopupRelativeAlignment.TopRight:
				case PopupRelativeAlignment.TopLeft:
					return new Point[] { new Point(bounds.Left, bounds.Top), new Point(bounds.Right, bounds.Top) };
				case PopupRelativeAlignment.RightTop:
					return new Point[] { new Point(bounds.Right, bounds.Top), new Point(bounds.Right, bounds.Bottom) };
				case PopupRelativeAlignment.LeftBottom:
					return new Point[] { new Point(bounds.Left, bounds.Top), new Point(bounds.Left, bounds.Bottom) };
			}
			return new Point[0];
		}

		/// <summary>
		/// Turns an anchor and its alignment into the top-left corner of a popup of the given size.
		/// </summary>
		internal static Point GetPopupLocation(Point anchor, PopupRelativeAlignment align, Size size)
		{
			switch (align)
			{
				case PopupRelativeAlignment.BottomLeft:
				case PopupRelativeAlignment.LeftBottom:
					return new Point(anchor.X - size.Width, anchor.Y);
				case PopupRelativeAlignment.TopRight:
					return new Point(anchor.X, anchor.Y - size.Height);
			}
			return anchor;
		}

		/// <summary>
		/// Asks the parent for a location; when the popup would leave the screen, asks once more
		/// for the other preference, then keeps it inside the working area.
		/// </summary>
		internal static Point GetPopupLocation(IPopupParent parent, Size size)
		{
			PopupRelativeAlignment align;
			Point location = GetPopupLocation(parent.GetLocationForPopupAlignment(PopupRelativeAlignment.Centered, out align), align, size);
			Rectangle screen = Screen.GetWorkingArea(location);
			if (!screen.Contains(new Rectangle(location, size)))
			{
				PopupRelativeAlignment second;
				Point other = GetPopupLocation(parent.GetLocationForPopupAlignment(align, out second), second, size);
				if (screen.Contains(new Rectangle(other, size)))
					location = other;
			}
			location.X = Math.Max(screen.Left, Math.Min(location.X, screen.Right - size.Width));
			location.Y = Math.Max(screen.Top, Math.Min(location.Y, screen.Bottom - size.Height));
			return location;
		}
	}

	/// <summary>
	/// Borderless top-level window that shows a popup without taking the focus.
	/// </summary>
	internal class PopupHostForm : Form
	{
		public PopupHostForm(Control content)
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			TopMost = true;
			content.Location = Point.Empty;
			Controls.Add(content);
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ExStyle |= 0x08000080;
				return cp;
			}
		}

		/// <summary>
		/// The control of the active form that had the focus when the host showed; mono gives a
		/// shown form the focus, so it goes back there when the host hides.
		/// </summary>
		private Control focused;

		/// <summary>
		/// Shows the host at location, sized to its content.
		/// </summary>
		public void ShowAt(Point location)
		{
			Control content = Controls[0];
			Bounds = new Rectangle(location, content.Size);
			if (!Visible)
			{
				focused = Form.ActiveForm;
				while (focused is ContainerControl && ((ContainerControl)focused).ActiveControl != null)
					focused = ((ContainerControl)focused).ActiveControl;
				Show();
			}
			content.Invalidate();
		}

		/// <summary>
		/// Gives the focus back when the host hides.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (!Visible && focused != null)
				focused.Focus();
		}
	}

	/// <summary>
	/// A control shown as a popup beside its parent.
	/// </summary>
	public class PopupControlContainer : UserControl, IPopupChild, IOwnedPopup
	{
		private IPopupParent popupParent;
		private Control parentControl;
		private Point discreetLocation = Point.Empty;
		private PopupHostForm host;

		public PopupControlContainer()
		{
			Visible = false;
		}

		public IPopupParent PopupParent
		{
			get { return popupParent; }
			set { popupParent = value; }
		}

		/// <summary>
		/// The control of the popup parent.
		/// </summary>
		public Control OwnerControl
		{
			get { return popupParent != null ? popupParent.GetPopupParentControl() : null; }
		}

		/// <summary>
		/// Control the popup drops from when it has no popup parent.
		/// </summary>
		public Control ParentControl
		{
			get { return parentControl; }
			set { parentControl = value; }
		}

		/// <summary>
		/// Fixed screen location, or Point.Empty.
		/// </summary>
		public Point DiscreetLocation
		{
			get { return discreetLocation; }
			set { discreetLocation = value; }
		}

		/// <summary>
		/// Gives the screen location of the popup.
		/// </summary>
		public virtual Point GetPreferredLocation(PopupRelativeAlignment prevAlignment, out PopupRelativeAlignment newAlignment)
		{
			newAlignment = PopupRelativeAlignment.TopLeft;
			if (popupParent != null)
				return PopupUtils.GetPopupLocation(popupParent, Size);
			if (discreetLocation != Point.Empty)
				return discreetLocation;
			if (parentControl != null)
				return parentControl.PointToScreen(new Point(0, parentControl.Height));
			return new Point(1, 1);
		}

		/// <summary>
		/// Shows the popup at location, or where GetPreferredLocation says for Point.Empty.
		/// </summary>
		public void ShowPopup(Point location)
		{
			if (location == Point.Empty)
			{
				PopupRelativeAlignment align;
				location = PopupUtils.GetPopupLocation(GetPreferredLocation(PopupRelativeAlignment.TopLeft, out align), align, Size);
			}
			if (host == null)
				host = new PopupHostForm(this);
			Visible = true;
			PopupManager.SetCurrentPopupClient(this, true, !(popupParent is IPopupChild));
			host.ShowAt(location);
		}

		public void HidePopup(PopupCloseType popupCloseType)
		{
			if (!IsShowing())
				return;
			host.Hide();
			PopupManager.SetCurrentPopupClient(this, false, false);
			if (popupParent != null)
				popupParent.ChildClosing(this, popupCloseType);
		}

		public bool IsShowing()
		{
			return host != null && host.Visible;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && host != null)
			{
				host.Controls.Remove(this);
				host.Dispose();
				host = null;
			}
			base.Dispose(disposing);
		}
	}
}
