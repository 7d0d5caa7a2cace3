/*
 * Holds a snapshot of a command bar's layout values and moves them to and from a serialization
 * stream. GetCommandBarData copies the values out of a live CommandBar. GetObjectData then writes
 * them under fixed string keys, and the protected constructor reads them back under the same keys.
 * The two key sets must stay identical.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
    #region BackwardCompatibility_Classes
    [Serializable()]
    [System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
    [Syncfusion.Documentation.DocumentationExcludeAttribute]
    public class CommandBarExtSerializer : ISerializable, ICommandBarSerializer
    {
        protected int nMaxLength;
        protected int nMinLength;
        protected CommandBarDockState cbDockState;
        protected int nRowOffsetDir;
        protected int nRowOffsetInDir;
        protected int nRCIndex;
        protected Point  ptFloat;

    #region Constructor

        /// <summary>
        /// Every field keeps its default (zero, the default dock state, Point.Empty) until
        /// GetCommandBarData is called.
        /// </summary>
        public CommandBarExtSerializer()
        {
        }

        /// <summary>
        /// Copies fields straight from cbar, so cbar must be non-null. Only the floating location
        /// is kept, not the floating size.
        /// </summary>
        public void  GetCommandBarData(CommandBar cbar)
        {
            nMaxLength		= cbar.nMaxLength;
            nMinLength		= cbar.nMinLength;
            cbDockState		= cbar.dockState;
            nRowOffsetDir	= cbar.nRowOffsetDir;
            nRowOffsetInDir = cbar.nRowOffsetInDir;
            nRCIndex		= cbar.nRCIndex;
            ptFloat			= cbar.FloatBounds.Location;
        }

        public void SetCommandBarData(CommandBar cbar)
        {
            cbar.nMaxLength		= nMaxLength;
            cbar.nMinLength		= nMinLength;
            cbar.dockState		= cbDockState;
            cbar.nRowOffsetDir	= nRowOffsetDir;
            cbar.nRowOffsetInDir = nRowOffsetInDir;
            cbar.nRCIndex		= nRCIndex;
            cbar.FloatBounds	= new Rectangle(ptFloat, cbar.FloatBounds.Size);
        }

        #endregion Constructor

    #region ISerializable members

        /// <summary>
        /// The formatter calls this during deserialization. A key absent from the stored data makes
        /// GetInt32 or GetValue throw SerializationException.
        /// </summary>
        protected CommandBarExtSerializer(SerializationInfo info, StreamingContext context)
        {
            nMaxLength = info.GetInt32(@"MaxLength");
            nMinLength = info.GetInt32(@"MinLength");
            cbDockState= (CommandBarDockState)info.GetValue(@"CommandBarDockState", typeof(CommandBarDockState));
            nRowOffsetDir = info.GetInt32(@"RowOffsetDir");
            nRowOffsetInDir = info.GetInt32(@"RowOffsetInDir");
            nRCIndex	  = info.GetInt32(@"RCIndex");
            ptFloat		  = (Point)info.GetValue(@"FloatLocation", typeof(Point));
        }

        /// <summary>
        /// These key names and value types form the stored contract. Renaming a key stops existing
        /// data from loading.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(@"MaxLength", nMaxLength);
            info.AddValue(@"MinLength", nMinLength);
            info.AddValue(@"CommandBarDockState", cbDockState);
            info.AddValue(@"RowOffsetDir", nRowOffsetDir);
            info.AddValue(@"RowOffsetInDir", nRowOffsetInDir);
            info.AddValue(@"RCIndex", nRCIndex);
            info.AddValue(@"FloatLocation", ptFloat);
        }

        #endregion ISerializable members
    }
    #endregion BackwardCompatibility_Classes
}
