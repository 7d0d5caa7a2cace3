/*
 * Wraps a static screen piece that never animates and whose own Draw paints nothing; it keeps the
 * typed data object and leaves everything else to ScreenPieceGraphic.
 */
using SIDL;
using Point = System.Drawing.Point;
using System.Drawing;

namespace BELTATRA.Glyphs
{
    public class StaticScreenPieceGraphic : ScreenPieceGraphic
    {
        private SIDL.StaticScreenPiece mStaticScreenPiece;

        public StaticScreenPieceGraphic(Point graphicPosition, StaticScreenPiece staticScreenPiece)
        { SIDLObject = staticScreenPiece; Location = graphicPosition; }
        public StaticScreenPieceGraphic(StaticScreenPiece staticScreenPiece)
        { this.SIDLObject = staticScreenPiece; }
        public StaticScreenPieceGraphic(StaticScreenPiece staticScreenPiece, IGraphicComposite parent)
        { this.Parent = parent; SIDLObject = staticScreenPiece; }

        override public SIDLBase SIDLObject
        {
            set
            {
                base.SIDLObject = value;
                mStaticScreenPiece = (StaticScreenPiece)value;
            }
            get { return mStaticScreenPiece; }
        }

        override public bool IsAnimated
        {
            // Writes are ignored and reads always return false, so callers that check IsAnimated
            // treat this piece as static.
            set { }
            get { return false; }
        }

        override public void Draw(Graphics g)
        {
            if (!Visible) return;
            // Only clears the change flag when the piece is visible; a hidden piece keeps its flag
            // set.
            HasChanges = false;
        }
    }
}
