namespace BELTATRA.Command
{
	/// <summary>
	/// A control that offers its commands through a command manager.
	/// </summary>
	public interface ICommandManagerHolder
	{
		ICommandManager CommandManager { get; }
	}
}
