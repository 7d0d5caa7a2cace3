// Stand-in for the control library's pair of scroll buttons, which this copy lacks.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
	/// <summary>
	/// How the two buttons are arranged: side by side with left and right arrows (VSLike), or
	/// one above the other with up and down arrows (Horizontal).
	/// </summary>
	public enum ScrollButtonAppearance
	{
		VSLike,
		Horizontal
	}

	/// <summary>
	/// Two arrow buttons; pressing an active one raises UpDown with its ButtonID, 1 for the
	/// left (up) one and 2 for the right (down) one.
	/// </summary>
	[ToolboxItem(false)]
	public class ScrollButtons : Control
	{
		private bool minButtonActive = false;
		private bool maxButtonActive = false;
		private bool vsLikeButton = false;
		private bool themesEnabled = false;
		private ButtonState buttonState = ButtonState.Normal;
		private ScrollButtonAppearance appearance = ScrollButtonAppearance.VSLike;
		private int pressedButton = 0;

		public event UpDownEventHandler UpDown;

		public ScrollButtons()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.Selectable, false);
		}

		public bool MinButtonActive
		{
			get { return minButtonActive; }
			set
			{
				minButtonActive = value;
				Invalidate();
			}
		}

		public bool MaxButtonActive
		{
			get { return maxButtonActive; }
			set
			{
				maxButtonActive = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Draws the buttons flat.
		/// </summary>
		public bool VSLikeButton
		{
			get { return vsLikeButton; }
			set
			{
				vsLikeButton = value;
				Invalidate();
			}
		}

		public bool ThemesEnabled
		{
			get { return themesEnabled; }
			set { themesEnabled = value; }
		}

		public ButtonState ButtonState
		{
			get { return buttonState; }
			set
			{
				buttonState = value;
				Invalidate();
			}
		}

		public ScrollButtonAppearance ScrollButtonAppearance
		{
			get { return appearance; }
			set
			{
				appearance = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The bounds of button 1 or 2.
		/// </summary>
		protected Rectangle GetButtonRect(int buttonID)
		{
			Rectangle rc = ClientRectangle;
			if (appearance == ScrollButtonAppearance.VSLike)
			{
				int half = rc.Width / 2;
				return buttonID == 1 ? new Rectangle(0, 0, half, rc.Height) : new Rectangle(half, 0, rc.Width - half, rc.Height);
			}
			int halfHeight = rc.Height / 2;
			return buttonID == 1 ? new Rectangle(0, 0, rc.Width, halfHeight) : new Rectangle(0, halfHeight, rc.Width, rc.Height - halfHeight);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(BackColor);
			for (int id = 1; id <= 2; id++)
			{
				ButtonState state = buttonState;
				if (vsLikeButton)
					state |= ButtonState.Flat;
				if (!(id == 1 ? minButtonActive : maxButtonActive))
					state |= ButtonState.Inactive;
				else if (pressedButton == id)
					state |= ButtonState.Pushed;
				ScrollButton kind;
				if (appearance == ScrollButtonAppearance.VSLike)
					kind = id == 1 ? ScrollButton.Left : ScrollButton.Right;
				else
					kind = id == 1 ? ScrollButton.Up : ScrollButton.Down;
				ControlPaint.DrawScrollButton(e.Graphics, GetButtonRect(id), kind, state);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
				return;
			int id = GetButtonRect(1).Contains(e.X, e.Y) ? 1 : 2;
			if (!(id == 1 ? minButtonActive : maxButtonActive))
				return;
			pressedButton = id;
			Invalidate();
			if (UpDown != null)
				UpDown(this, new UpDownEventArgs(id));
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			pressedButton = 0;
			Invalidate();
		}
	}
}
