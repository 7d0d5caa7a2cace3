using System;

namespace SIDLControls
{
    /// <summary>
    /// Text plus icon index for GListBox entries. An index of -1 tells GListBox to draw text alone.
    /// ToString returns the text, which GListBox also uses in its fallback drawing. The
    /// parameterless form uses an empty string.
    /// </summary>
    public class GListBoxItem
    {
        string _myText;
        public string Text
        {
            get { return _myText; }
            set { _myText = value; }
        }

        int _myImageIndex;
        public int ImageIndex
        {
            get { return _myImageIndex; }
            set { _myImageIndex = value; }
        }


        public GListBoxItem(string text, int index)
        {
            _myText = text;
            _myImageIndex = index;
        }

        public GListBoxItem(string text) : this(text, -1) { }

        public GListBoxItem() : this("") { }

        public override String ToString()
        {
            return _myText;
        }
    }
}
