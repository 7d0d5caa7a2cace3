using System.Collections;

namespace BELTATRA.Command
{
	/// <summary>
	/// Command manager that keeps its commands by name.
	/// </summary>
	public class ConcreteCommandManager : ICommandManager
	{
		private Hashtable mCommands = new Hashtable();

		public void AddCommand(ICommand command)
		{
			mCommands[command.Name] = command;
		}

		public ICommand GetCommand(string name)
		{
			return (ICommand)mCommands[name];
		}
	}
}
