namespace BELTATRA.Command
{
	/// <summary>
	/// An action that a menu entry can run, known by the name of its kind ("Cut", "Copy", ...).
	/// </summary>
	public interface ICommand
	{
		string Name { get; }
		void Execute();
	}
}
