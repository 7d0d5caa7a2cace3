/*
 * Signature for selection-change handlers: a sender and SelectionChangedEventArgs.
 */
namespace SIDLControls
{
	public delegate void SelectionChangedHandler(
		object sender, SelectionChangedEventArgs e);
}
