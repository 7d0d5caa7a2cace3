/*
 * Event data carrying the SIDL object that became selected; it is set once in the constructor and
 * exposed read-only.
 */
using System;
using SIDL;

namespace SIDLControls
{
    public class SelectionChangedEventArgs : EventArgs
    {
        SIDLBase mSelectedObject;
        
        public SelectionChangedEventArgs(SIDLBase selectedObject)
        {
            mSelectedObject = selectedObject;
        }

        public SIDLBase SelectedObject
        {
            get { return mSelectedObject; }
        }
    }
}
