/*
 * Records where a dockable window sits: its docking style, priority, index, preference and area,
 * plus the controller that owns it. A record can be built from values, copied from another record,
 * or round-tripped through runtime serialization, which keeps every field except the controller. A
 * reflection-based clone likewise copies only the five value fields, matched by name.
 */
namespace Syncfusion.Windows.Forms.Tools
{
	using System;
	using System.Runtime.Serialization;
	using System.Drawing;
    using System.Reflection;
    using Syncfusion.Documentation;

    public enum RestrictionStyle{None, KeepOtherControls, KeepRects, KeepOtherAndRects};

    [DocumentationExclude]
    [Serializable]
    public sealed class DockInfo : ISerializable
    {
        /// <summary>
        /// The controller is left out of serialization, so a deserialized or reflection-cloned
        /// record has a null controller.
        /// </summary>
        [NonSerialized]
        public DockControllerBase dController;

        public DockingStyle dStyle;

        public int nPriority;

        public int nDockIndex;

        public DockPreference DP;

        public Rectangle rcDockArea;

        /// <summary>
        /// Each read builds a fresh record, so a caller can change it without affecting other
        /// callers. It uses Fill style, zero priority and index, All preference and an empty area.
        /// </summary>
        public static DockInfo NullInfo {get{return new DockInfo(null, DockingStyle.Fill, 0, 0, DockPreference.All, Rectangle.Empty);}}

        private DockInfo(){}
        public DockInfo(DockControllerBase dc, DockingStyle ds, int priority, int index, DockPreference dp, Rectangle rc)
        {
            dController = dc;
            dStyle = ds;
            nPriority = priority;
            nDockIndex = index;
            DP = dp;
            rcDockArea = rc;
        }

        /// <summary>
        /// Copies field by field, and the copy shares the same controller reference.
        /// </summary>
        public DockInfo(DockInfo di)
        {
            dController = di.dController;
            dStyle = di.dStyle;
            nPriority = di.nPriority;
            nDockIndex = di.nDockIndex;
            DP = di.DP;
            rcDockArea = di.rcDockArea;
        }

        /// <summary>
        /// The formatter calls this on deserialization, so its key names must match those written
        /// in GetObjectData.
        /// </summary>
        private DockInfo(SerializationInfo info, StreamingContext context)
        {
            dStyle = (DockingStyle) info.GetValue("DockStyle", typeof(DockingStyle));
            nPriority = info.GetInt32("Priority");
            nDockIndex = info.GetInt32("DockIndex");
            DP = (DockPreference) info.GetValue("DockPreference", typeof(DockPreference));
            rcDockArea = (Rectangle) info.GetValue("DockArea", typeof(Rectangle));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("DockStyle", dStyle, typeof(DockingStyle));
            info.AddValue("Priority", nPriority);
            info.AddValue("DockIndex", nDockIndex);
            info.AddValue("DockPreference", DP, typeof( DockPreference));
            info.AddValue("DockArea", rcDockArea, typeof(Rectangle));
        }

        /// <summary>
        /// Reads the public fields of any object whose names match, so another type with the same
        /// field names can be converted. Fields that don't match keep their defaults, and a
        /// matching name with a different type makes the cast throw.
        /// </summary>
        internal static DockInfo CloneByReflection(object objthis)
        {
            DockInfo di = new DockInfo();
            FieldInfo[] infos = objthis.GetType().GetFields();

            foreach (FieldInfo info in infos)
            {
                switch (info.Name)
                {
                    case "dStyle":
                        di.dStyle = (DockingStyle) info.GetValue(objthis);
                        break;

                    case "nPriority":
                        di.nPriority = (int) info.GetValue(objthis);
                        break;

                    case "nDockIndex":
                        di.nDockIndex = (int) info.GetValue(objthis);
                        break;

                    case "DP":
                        di.DP = (DockPreference) info.GetValue(objthis);
                        break;

                    case "rcDockArea":
                        di.rcDockArea = (Rectangle) info.GetValue(objthis);
                        break;
                }
            }

            return di;
        }
    }
}
