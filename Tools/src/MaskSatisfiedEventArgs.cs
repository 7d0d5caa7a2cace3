/*
 * Carries a piece of text and a start position from a masked edit event to its handlers; both
 * values are fixed once in the constructor and can only be read afterwards.
 */
using System;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	 public class MaskSatisfiedEventArgs : System.EventArgs
    {
        private string invalidText;
        private int startPosition;

        public MaskSatisfiedEventArgs(string invalidText, int startPosition)
        {
            // Both values are kept exactly as given, with no check for null text or an
            // out-of-range position.
            this.invalidText = invalidText;
            this.startPosition = startPosition;
        }

        public string InvalidText
        {
            get
            {
                return this.invalidText;
            }
        }

        public int StartPosition
        {
            get
            {
                return this.startPosition;
            }
        }
    }

}
