/*
 * TextWriter that appends everything written to a Windows Forms text box, so it can back a trace
 * listener as Output does. Each Write overload appends its text and then sends a fixed message to
 * the box's window handle, keeping the newest lines in view.
 */
using System;
using System.Text;
using System.Windows.Forms;

using BELTATRA.Utilities.Win32;

namespace SIDLControls
{            
    public class TextBoxWriter : System.IO.TextWriter
    {

        System.Windows.Forms.TextBoxBase fTextBox;    // the textbox to use for this instance

        /// <summary>
        /// Constructor
        /// </summary>
        private TextBoxWriter() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="textBox">the textbox to write to</param>
        public TextBoxWriter(System.Windows.Forms.TextBoxBase textBox)
        {
            // A null box is rejected here, so fTextBox is never null in instances made through
            // this constructor.
            if (textBox != null)
            {
                fTextBox = textBox;        // the textbox to write to
            }
            else
            {
                throw new ArgumentNullException("textBox");
            }

        }

        /// <summary>
        /// return our encoding (unicode)
        /// </summary>
        public override System.Text.Encoding Encoding
        {
            // The writes append .NET strings straight to the box, so this value is only reported
            // and never used to encode.
            get { return System.Text.Encoding.Unicode; }
        }

        private void DoScroll()
        {
            // Reading Handle creates the window if it does not exist yet.
            WindowsAPI.SendMessage(fTextBox.Handle, 0x0115, 1, 2);
        }

        /// <summary>
        /// Write a single character
        /// </summary>
        /// <param name="c"></param>
        public override void Write(char c)
        {
            // Single characters are appended one at a time, each followed by its own scroll
            // message.
            fTextBox.AppendText(c.ToString());
            DoScroll();
        }

        /// <summary>
        /// Write a character array
        /// </summary>
        /// <param name="text"></param>
        public override void Write(char[] text)
        {
            // Covers the whole array by passing start 0 and the full length to the ranged
            // overload.
            Write(text, 0, text.Length);
        }

        /// <summary>
        /// write from an array, starting at index, going until characters written = count
        /// </summary>
        /// <param name="text"></param>
        /// <param name="index"></param>
        /// <param name="count"></param>
        public override void Write(char[] text, int index, int count)
        {
            // A null array appends nothing but the scroll message is still sent.
            if (text != null)
                fTextBox.AppendText(new string(text, index, count));
            DoScroll();
        }

        /// <summary>
        /// write a string
        /// </summary>
        /// <param name="text"></param>
        public override void Write(string text)
        {
            // A null string appends nothing but still scrolls.
            if (text != null)
                fTextBox.AppendText(text);
            DoScroll();
        }
    }
}
