using System.Drawing;

namespace BELTATRA.Glyphs
{
	/// <summary>
	/// The selected graphics of a surface. Its location is the top-left of their union:
	/// the anchor a drag moves them by.
	/// </summary>
	public class SelectedObjectsCollection : GraphicComposite
	{
		public override void Add(GraphicComposite gc)
		{
			base.Add(gc);
			Bounds = GetSelectionBounds();
		}

		public override void Remove(GraphicComposite gc)
		{
			base.Remove(gc);
			Bounds = GetSelectionBounds();
		}

		public override void Clear()
		{
			base.Clear();
			Bounds = Rectangle.Empty;
		}

		/// <summary>
		/// The region r grown by the area the selection covers.
		/// </summary>
		public Region ClipRegion(Region r)
		{
			r.Union(GetSelectionBounds());
			return r;
		}
	}

	/// <summary>
	/// A selection of graphics of SIDL objects.
	/// </summary>
	public class SIDLSelectedObjects : SelectedObjectsCollection
	{
		/// <summary>
		/// Sets whether moving or sizing the selected graphics writes to their SIDL objects.
		/// </summary>
		public void Persist(bool persist)
		{
			foreach(SIDLGraphic g in this)
				g.Persist = persist;
		}

		/// <summary>
		/// Takes the selected pieces out of the container's SIDL object and empties the selection.
		/// </summary>
		public void DeleteAllFrom(SIDLGraphic container)
		{
			foreach(SIDLGraphic g in this)
				container.RemovePiece(g.SIDLObject.Node);
			Clear();
		}
	}
}
