/*
 * Chooses which editor form opens a given SIDL object, by the simple name of its runtime type. One
 * shared instance is reached through Instance, since the constructor is protected.
 */
namespace SIDL
{
	public class SIDLFormFactory
	{
		// The singleton instance
		static SIDLFormFactory _instance=new SIDLFormFactory();
		protected SIDLFormFactory()
		{
		}
		public static SIDLFormFactory Instance
		{
			get
			{
				return _instance;
			}
		}

		public frmSIDLBase CreateObject(SIDL.SIDLBase bObj)
		{
			switch(bObj.GetType().Name)
			{
				case "Listbox":
				case "Button":
				case "Gauge":
				case "SpellGem":
				case "InvSlot":
				case "Editbox":
				case "Slider":
				case "Label":
				case "STMLbox":
				case "Combobox":
				case "Page":
				case "TabBox":
				case "StaticAnimation":
				case "StaticText":
				case "StaticScreenPiece":
				case "StaticFrame":
				case "StaticHeader":
				case "Screen":
					return new frmScreenPiece(bObj);
				case "Ui2DAnimation":
				case "TextureInfo":
				case "Frame":
					return new frmSIDLBase(bObj);
			}
			// Any other type gets null, and LoadGraphic reports that to the user with a message
			// box.
			return null;
		}
	}
}
