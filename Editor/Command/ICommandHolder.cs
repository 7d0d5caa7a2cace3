namespace BELTATRA.Command
{
	/// <summary>
	/// Something that carries a command, such as a menu entry.
	/// </summary>
	public interface ICommandHolder
	{
		ICommand Command { get; set; }
	}
}
