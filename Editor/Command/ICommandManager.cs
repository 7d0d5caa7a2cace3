namespace BELTATRA.Command
{
	/// <summary>
	/// Holds the commands of one control, one per kind.
	/// </summary>
	public interface ICommandManager
	{
		void AddCommand(ICommand command);
		/// <summary>
		/// The command of the named kind, or null when there is none.
		/// </summary>
		ICommand GetCommand(string name);
	}
}
