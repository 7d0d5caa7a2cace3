using System.Windows.Forms;

namespace BELTATRA.Command
{
	/// <summary>
	/// Command manager of a rich text box; its commands are added by the box's owner.
	/// </summary>
	public class RichBoxCommandManager : ConcreteCommandManager
	{
		public RichBoxCommandManager(RichTextBox box)
		{
		}
	}

	/// <summary>
	/// A named command acting on a rich text box.
	/// </summary>
	public abstract class RichBoxCommand : ICommand
	{
		protected RichTextBox mBox;
		private string mName;

		protected RichBoxCommand(string name, RichTextBox box)
		{
			mName = name;
			mBox = box;
		}

		public string Name
		{
			get { return mName; }
		}

		public abstract void Execute();
	}

	/// <summary>
	/// Deletes the selected text of an editable box.
	/// </summary>
	public class RichBoxDeleteCommand : RichBoxCommand
	{
		public RichBoxDeleteCommand(RichTextBox box) : base("Delete", box) { }

		public override void Execute()
		{
			if (!mBox.ReadOnly)
				mBox.SelectedText = "";
		}
	}

	/// <summary>
	/// Pastes the clipboard into the box.
	/// </summary>
	public class RichBoxPasteCommand : RichBoxCommand
	{
		public RichBoxPasteCommand(RichTextBox box) : base("Paste", box) { }

		public override void Execute()
		{
			mBox.Paste();
		}
	}

	/// <summary>
	/// Cuts the selected text to the clipboard.
	/// </summary>
	public class RichBoxCutCommand : RichBoxCommand
	{
		public RichBoxCutCommand(RichTextBox box) : base("Cut", box) { }

		public override void Execute()
		{
			mBox.Cut();
		}
	}

	/// <summary>
	/// Copies the selected text to the clipboard.
	/// </summary>
	public class RichBoxCopyCommand : RichBoxCommand
	{
		public RichBoxCopyCommand(RichTextBox box) : base("Copy", box) { }

		public override void Execute()
		{
			mBox.Copy();
		}
	}
}
