using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BELTATRA.Glyphs
{
	/// <summary>
	/// A positioned graphic that is also a list of child graphics.
	/// Its geometry lives in fields; subclasses that override it call base.X etc. to reach them.
	/// </summary>
	public class GraphicComposite : IGraphicComposite, IEnumerable
	{
		private ArrayList mItems = new ArrayList();
		private Rectangle mBounds;
		private IGraphicComposite mParent;
		private bool mVisible = true;
		private bool mHasChanges = true;
		private bool mIsAnimated;

		#region Geometry
		public virtual int X
		{
			get{return mBounds.X;}
			set{mBounds.X = value;}
		}

		public virtual int Y
		{
			get{return mBounds.Y;}
			set{mBounds.Y = value;}
		}

		public virtual int Width
		{
			get{return mBounds.Width;}
			set{mBounds.Width = value;}
		}

		public virtual int Height
		{
			get{return mBounds.Height;}
			set{mBounds.Height = value;}
		}

		public virtual Point Location
		{
			get{return mBounds.Location;}
			set{mBounds.Location = value;}
		}

		public virtual Size Size
		{
			get{return mBounds.Size;}
			set{mBounds.Size = value;}
		}

		public virtual Rectangle Bounds
		{
			get{return mBounds;}
			set{mBounds = value;}
		}

		/// <summary>
		/// The inner area that holds the children, relative to this graphic: all of it.
		/// </summary>
		public virtual Rectangle WindowBounds
		{
			get{return new Rectangle(0, 0, mBounds.Width, mBounds.Height);}
		}

		public IGraphicComposite Parent
		{
			get{return mParent;}
			set{mParent = value;}
		}

		public bool Visible
		{
			get{return mVisible;}
			set{mVisible = value;}
		}

		/// <summary>
		/// Whether the surface shows resize handles for this graphic.
		/// </summary>
		public bool Resize
		{
			get{return true;}
		}
		#endregion

		#region Drawing and animation
		/// <summary>
		/// Whether the graphic must be drawn again.
		/// </summary>
		public virtual bool HasChanges
		{
			get{return mHasChanges;}
			set{mHasChanges = value;}
		}

		public virtual bool IsAnimated
		{
			get{return mIsAnimated;}
			set{mIsAnimated = value;}
		}

		/// <summary>
		/// Steps the animated children; true when one of them changed.
		/// </summary>
		public virtual bool CheckAnimation()
		{
			bool changed = false;
			foreach(GraphicComposite gc in mItems)
			{
				if(gc.CheckAnimation())
					changed = true;
			}
			return changed;
		}

		public virtual void StopAnimation()
		{
			foreach(GraphicComposite gc in mItems)
				gc.StopAnimation();
		}

		/// <summary>
		/// Draws the children in order, the last on top.
		/// </summary>
		public virtual void Draw(Graphics g)
		{
			if(!Visible)
				return;
			foreach(GraphicComposite gc in mItems)
				gc.Draw(g);
		}

		/// <summary>
		/// Draws the children scaled by zoom, on top of what is already drawn.
		/// </summary>
		public void Draw(Graphics g, float zoom)
		{
			GraphicsState state = g.Save();
			g.ScaleTransform(zoom, zoom);
			foreach(GraphicComposite gc in mItems)
				gc.Draw(g);
			g.Restore(state);
		}
		#endregion

		#region Containment
		public virtual bool IsComposite
		{
			get{return false;}
		}

		/// <summary>
		/// Whether an object of the given SIDL type may be dropped into this graphic.
		/// </summary>
		public virtual bool CanContain(Type type)
		{
			return false;
		}
		#endregion

		#region Mouse
		public virtual void OnMouseEnter(MouseEventArgs e)
		{
		}

		public virtual void OnMouseLeave(MouseEventArgs e)
		{
		}

		public virtual void OnMouseDown(MouseEventArgs e)
		{
		}

		public virtual void OnMouseMove(MouseEventArgs e)
		{
		}

		public virtual void OnMouseUp(MouseEventArgs e)
		{
		}
		#endregion

		#region Children
		public int Count
		{
			get{return mItems.Count;}
		}

		public GraphicComposite this[int index]
		{
			get{return (GraphicComposite)mItems[index];}
		}

		public IEnumerator GetEnumerator()
		{
			return mItems.GetEnumerator();
		}

		public virtual void Add(GraphicComposite gc)
		{
			mItems.Add(gc);
		}

		public virtual void Remove(GraphicComposite gc)
		{
			mItems.Remove(gc);
		}

		public bool Contains(GraphicComposite gc)
		{
			return mItems.Contains(gc);
		}

		public virtual void Clear()
		{
			mItems.Clear();
		}

		/// <summary>
		/// The topmost visible child whose bounds hold p, or null.
		/// </summary>
		public GraphicComposite FindObjectAtPoint(Point p)
		{
			for(int i = mItems.Count - 1; i >= 0; i--)
			{
				if(this[i].Visible && this[i].Bounds.Contains(p))
					return this[i];
			}
			return null;
		}

		/// <summary>
		/// The child under p, or null when p is over none of them.
		/// </summary>
		public GraphicComposite HitTest(Point p)
		{
			return FindObjectAtPoint(p);
		}

		public bool IntersectsWith(Rectangle r)
		{
			return Bounds.IntersectsWith(r);
		}

		/// <summary>
		/// Moves every child by the distance from this graphic's location to (x, y);
		/// the caller then moves this graphic itself.
		/// </summary>
		public void MoveObjects(int x, int y)
		{
			int dx = x - mBounds.X;
			int dy = y - mBounds.Y;
			foreach(GraphicComposite gc in mItems)
				gc.Location = new Point(gc.X + dx, gc.Y + dy);
		}

		/// <summary>
		/// The union of the children's bounds.
		/// </summary>
		public Rectangle GetSelectionBounds()
		{
			Rectangle r = Rectangle.Empty;
			for(int i = 0; i < mItems.Count; i++)
			{
				if(i == 0)
					r = this[i].Bounds;
				else
					r = Rectangle.Union(r, this[i].Bounds);
			}
			return r;
		}
		#endregion
	}
}
