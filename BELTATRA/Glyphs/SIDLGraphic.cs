using System;
using System.Collections;
using System.Drawing;
using System.Xml;
using SIDL;

namespace BELTATRA.Glyphs
{
	/// <summary>
	/// A graphic drawn for one SIDL object; its children are the graphics of the object's pieces.
	/// </summary>
	public class SIDLGraphic : GraphicComposite
	{
		private SIDLBase mSIDLObject;
		private bool mPersist = true;

		/// <summary>
		/// The picture a graphic draws itself into before it is copied onto its parent.
		/// </summary>
		protected Image mImage;

		/// <summary>
		/// The SIDL object drawn; a change to it marks the graphic for redrawing.
		/// </summary>
		public virtual SIDLBase SIDLObject
		{
			get{return mSIDLObject;}
			set
			{
				mSIDLObject = value;
				value.NodeValueChanged += new NodeValueChangedHandler(SIDLObjectNodeValueChanged);
			}
		}

		/// <summary>
		/// When true, moving or sizing the graphic writes the new values into the SIDL object.
		/// </summary>
		public bool Persist
		{
			get{return mPersist;}
			set{mPersist = value;}
		}

		protected virtual void SIDLObjectNodeValueChanged(object sender, NodeValueChangedArgs e)
		{
			HasChanges = true;
		}

		protected void RedrawRequired(object sender, NodeValueChangedArgs e)
		{
			HasChanges = true;
		}

		/// <summary>
		/// Adds the item in node to the pieces of the SIDL object; containers override it.
		/// </summary>
		public virtual void AddPiece(XmlNode n)
		{
		}

		/// <summary>
		/// Removes the item in node from the pieces of the SIDL object; containers override it.
		/// </summary>
		public virtual void RemovePiece(XmlNode n)
		{
		}

		/// <summary>
		/// A fresh picture of the graphic's size.
		/// </summary>
		protected void RebuildImage()
		{
			mImage = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1));
			HasChanges = true;
		}

		/// <summary>
		/// Adds a graphic for each object of the array; objects without a graphic are left out.
		/// </summary>
		protected void AddRange(SIDLArray pieces)
		{
			foreach(SIDLBase b in pieces)
			{
				SIDLGraphic g = SIDLGraphicFactory.Instance.CreateObject(b, this);
				if(g != null)
					Add(g);
			}
		}

		/// <summary>
		/// Makes the children follow the array again, keeping the graphics of objects still in it.
		/// </summary>
		protected void UpdateFromSIDLArray(SIDLArray pieces)
		{
			ArrayList old = new ArrayList();
			foreach(SIDLGraphic g in this)
				old.Add(g);
			Clear();
			foreach(SIDLBase b in pieces)
			{
				SIDLGraphic found = null;
				foreach(SIDLGraphic g in old)
				{
					if(g.SIDLObject == b)
					{
						found = g;
						break;
					}
				}
				if(found == null)
					found = SIDLGraphicFactory.Instance.CreateObject(b, this);
				if(found != null)
					Add(found);
			}
		}
	}
}
