/*
 * An MDI parent implements this so each frmSIDLBase child can forward its selection changes to it.
 */
namespace SIDL
{
	public interface SelectionChangedInterface 
	{
		BELTATRA.Controls.SelectionChangedHandler SelectionChangedHandler
		{get;} 
	}
}
