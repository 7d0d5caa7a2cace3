/*
 * Pairs a SIDL object with an icon index for SIDLComboBox, which shows the object's string form
 * and looks up ImageIndex in its ImageList. The shorter constructors leave the index at -1, and
 * the parameterless one also leaves the object null.
 */
using SIDL;

namespace SIDLControls
{
    public class GComboBoxSIDLItem
    {
        private SIDLBase mObject;
        public SIDLBase SIDLObject
        {
            get { return mObject; }
            set { mObject = value; }
        }

        int _myImageIndex;
        public int ImageIndex
        {
            get { return _myImageIndex; }
            set { _myImageIndex = value; }
        }

        public GComboBoxSIDLItem(SIDLBase b, int index)
        {
            SIDLObject = b;
            _myImageIndex = index;
        }

        public GComboBoxSIDLItem(SIDLBase b) : this(b, -1) { }

        public GComboBoxSIDLItem() : this(null) { }
    }
}
