using System;

namespace SIDLControls
{
    /// <summary>
    /// Text plus icon index for GComboBox entries. ToString returns the text, so the plain ComboBox
    /// text display matches the owner-drawn label. Index defaults to -1, and the parameterless form
    /// uses an empty string.
    /// </summary>
    public class GComboBoxItem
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


         public GComboBoxItem(string text, int index){
            _myText = text;
            _myImageIndex = index;
        }

        public GComboBoxItem(string text) : this(text, -1) { }

        public GComboBoxItem() : this(""){ }

        public override String ToString(){
         return _myText;
        }
    }
}
