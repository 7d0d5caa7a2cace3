/*
 * Keeps the parent's MDI children in most-recently-active order, with index 0 as the front, and
 * cycles through them for keyboard switching. A cycle starts with StartTabBasedActivation and
 * steps with ActivateNext. StopTabBasedActivation moves the child reached to the front, so the
 * next cycle starts from it. Removing a child or activating one from outside first ends any cycle
 * in progress.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
namespace Syncfusion.Windows.Forms.Tools
{
    /// <summary>
    /// Helper class to manage mdi children. Used when tab tray is 
    /// toggled - between mdiClient(s) and mdiParent(s).
    /// </summary>
	internal class KeyboardActivationHelper
	{
        private ArrayList mdiChildList;
        /// <summary>
        /// Position of the child reached in the current cycle; 0 means the cycle is still on the
        /// front child.
        /// </summary>
        private int currentActiveChildIndex;
        private Form mdiParent;
        private bool ignoreActivation=false;

        internal KeyboardActivationHelper(Form mdiParent)
		{
			mdiChildList=new ArrayList();
			currentActiveChildIndex=0;
            this.mdiParent=mdiParent;
		}

        internal void AddMdiChild(Form mdiChild)
        {
            if(!mdiChildList.Contains(mdiChild))
                mdiChildList.Add(mdiChild);
            if(mdiChild==mdiParent.ActiveMdiChild)
                MoveChild(mdiChildList.IndexOf(mdiChild),0);
        }

        internal void RemoveMdiChild(Form mdiChild)
        {
            // Ends the pending cycle first, because removing an item shifts the indices that
            // currentActiveChildIndex refers to.
            if(currentActiveChildIndex!=0)
                StopTabBasedActivation();

            mdiChildList.Remove(mdiChild);
        }

        internal void StartTabBasedActivation()
        {
            if(currentActiveChildIndex!=0)
                StopTabBasedActivation();

            currentActiveChildIndex=0;
        }

        internal void ActivateNext(bool shiftPressed)
        {
            if(mdiChildList.Count==0)
                return;

            if(shiftPressed)
                currentActiveChildIndex--;
            else
                currentActiveChildIndex++;

            // Wraps in both directions: with three children, stepping forward from 2 gives 0 and
            // Shift from 0 gives 2.
            if(currentActiveChildIndex>mdiChildList.Count-1)
                currentActiveChildIndex=0;
            else if(currentActiveChildIndex<0)
                currentActiveChildIndex=mdiChildList.Count-1;

            // While Activate runs, BringToFront returns early, so an activation caused by the
            // cycle itself doesn't reorder the list.
            ignoreActivation=true;
            ((Form)mdiChildList[currentActiveChildIndex]).Activate();
            ignoreActivation=false;
        }

        internal void StopTabBasedActivation()
        {
            if(currentActiveChildIndex!=0 && currentActiveChildIndex<mdiChildList.Count)
                this.MoveChild(currentActiveChildIndex,0);
            currentActiveChildIndex=0;
        }

        internal void BringToFront(Form mdiChild)
        {
            if(ignoreActivation)
                return;

            if(currentActiveChildIndex!=0)
                StopTabBasedActivation();

            if(mdiChildList.Contains(mdiChild))
                MoveChild(mdiChildList.IndexOf(mdiChild),0);
        }

        private void MoveChild(int from, int to)
        {
            // Removing the item first shifts the items between to and from by one place; with to 0
            // and from 2, [A,B,C] becomes [C,A,B].
            Form child=mdiChildList[from] as Form;
            mdiChildList.RemoveAt(from);
            mdiChildList.Insert(to,child);
        }
	}
}
