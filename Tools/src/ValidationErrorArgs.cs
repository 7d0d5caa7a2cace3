/*
 * Event data for a validation error in masked edit input: the rejected text and the position where
 * it starts, set once in the constructor and only read afterwards.
 */
using System;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	 public class ValidationErrorArgs : System.EventArgs
    {
        private string invalidText;
        private int startPosition;

        public ValidationErrorArgs(string invalidText, int startPosition)
        {
            // Values are stored as given; null text or a negative position is not checked.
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
