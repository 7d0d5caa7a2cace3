namespace BELTATRA.Controls
{
	/// <summary>
	/// Listens for a change of the selection on a surface.
	/// </summary>
	public delegate void SelectionChangedHandler(object sender, SelectionChangedEventArgs e);

	/// <summary>
	/// Listens for status news from a surface.
	/// </summary>
	public delegate void StatusUpdateHandler(object sender, StatusUpdateEventArgs e);

	/// <summary>
	/// What a status update is about.
	/// </summary>
	public enum StatusUpdateType
	{
		Message, Selection, Coordinates, Zoom
	}

	/// <summary>
	/// The selection steps a click leads to: with or without a hit, with or without shift.
	/// </summary>
	public enum SelectedState
	{
		Empty, EmptyHit, EmptyShift, EmptyHitShift, Multiple, MultipleHit, MultipleShift, MultipleHitShift
	}
}
