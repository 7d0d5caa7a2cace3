/*
 * Glyph that shows one texture item: assigning the SIDL object sets the glyph's Size from the
 * texture's size, and Draw paints the texture's image into Bounds.
 */
using System.Drawing;
using SIDL;

namespace BELTATRA.Glyphs
{
	/// <summary>
	/// Draws a whole texture at the size its TextureInfo gives.
	/// </summary>
	public class TextureGraphic : SIDLGraphic
	{
		private TextureInfo mTexture;

		public TextureGraphic(TextureInfo texture, IGraphicComposite parent)
		{
			Parent = parent;
			SIDLObject = texture;
		}

		public override SIDLBase SIDLObject
		{
			get{return mTexture;}
			set
			{
				base.SIDLObject = value;
				mTexture = (TextureInfo)value;
				Size = mTexture.Size.SystemSize;
			}
		}

		public override void Draw(Graphics g)
		{
			if(!Visible)
				return;
			Image image = SIDLBrowser.Instance.GetTexture(mTexture.item);
			// The source rectangle is the whole image as the browser loaded it, at its own pixel
			// size.
			FrameGraphic.DrawTexture(g, mTexture.item, Bounds, new Rectangle(0, 0, image.Width, image.Height), null);
			HasChanges = false;
		}
	}
}
