/*
 * Editor form for the screen-piece kinds of SIDL object; it differs from frmSIDLBase only in
 * drawing on a SIDLScreenPieceSurface.
 */
using System.ComponentModel;

namespace SIDL
{
	/// <summary>
	/// Summary description for frmScreenPiece.
	/// </summary>
	public class frmScreenPiece : frmSIDLBase
	{
		private System.ComponentModel.IContainer components = null;

		public frmScreenPiece()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Implicitly runs the base parameterless constructor first, which already uses the
		/// NewSurface override below, and then sets the object.
		/// </summary>
		public frmScreenPiece(SIDL.SIDLBase bObj)
		{
			InitializeComponent();
			this.SIDLObject = bObj;
		}

		public override BELTATRA.Controls.GraphicCompositeSurface NewSurface()
		{
			return new BELTATRA.Controls.SIDLScreenPieceSurface();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
