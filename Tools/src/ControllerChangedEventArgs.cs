/*
 * Event data that carries a dock record and a DCRelationship. Both are set once in the constructor
 * and exposed through read-only properties.
 */
using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Documentation;

namespace Syncfusion.Windows.Forms.Tools
{
    [DocumentationExclude]
    public class ControllerChangedEventArgs:EventArgs
    {
        protected DockInfo diNew = null;
        protected DCRelationship dcRS = null;

        public ControllerChangedEventArgs(DockInfo di, DCRelationship dcr)
        {
            diNew = di;
            dcRS = dcr;
        }

        public DockInfo NewDockInfo{get{return diNew;}}
        public DCRelationship DCRelation{get{return dcRS;}}
    }
}
