/*
 * Defines small docking helpers: a serializable record of how one docked controller relates to
 * another, a pair that binds a controller to such a record, an enumerator that yields one wrapped
 * object, an abstract base that tracks new, previous and transient dock placements during a drag,
 * and a recursive collector of host controllers. The state base keeps its transient placement in
 * step by subscribing to the ControllerChanged event of whichever controller that placement
 * currently names, and moving the subscription whenever that controller changes.
 */
using System;
using System.Collections;

namespace Syncfusion.Windows.Forms.Tools
{
	#region DCRelationship
	[Serializable]
	[Syncfusion.Documentation.DocumentationExcludeAttribute]
	public sealed class DCRelationship
	{
		#region Constructors

		/// <summary>
		/// Used only by CloneByReflection, which fills every field itself after construction.
		/// </summary>
		private DCRelationship()
		{}

		public DCRelationship(int relation, bool child, DockPreference priority, int index)
		{
			nRelation = relation;
			bChild = child;
			DP = priority;
			nIndex = index;
		}

		#endregion

		#region members

		public int nRelation;
		public bool bChild;
		public DockPreference DP;
		public int nIndex = 0;

		#endregion
		#region Deep Cloning

		/// <summary>
		/// Reads each public field of objthis by name and copies the four known ones into a new
		/// instance; other field names are skipped, objthis must not be null, and a matching name
		/// whose value has a different type makes the cast throw.
		/// </summary>
		internal static DCRelationship CloneByReflection(object objthis)
		{
			DCRelationship d = new DCRelationship();

			System.Reflection.FieldInfo[] fi = objthis.GetType().GetFields();
			foreach (System.Reflection.FieldInfo f in fi)
			{
				switch (f.Name)
				{
					case "nRelation":
						d.nRelation = (int)f.GetValue(objthis);
						break;
					case "bChild":
						d.bChild = (bool)f.GetValue(objthis);
						break;
					case "DP":
						d.DP = (DockPreference)f.GetValue(objthis);
						break;
					case "nIndex":
						d.nIndex = (int)f.GetValue(objthis);
						break;
				}
			}

			return d;
		}
		#endregion

	}
	#endregion

	#region ControllerDCRPair
	/// <summary>
	/// Binds a DockControllerBase to a DCRelationship
	/// </summary>
	[Syncfusion.Documentation.DocumentationExcludeAttribute]
	public sealed class ControllerDCRPair
	{
		/// <summary>
		/// Gets or sets the DockControllerBase in this pair.
		/// </summary>
		public DockControllerBase Controller = null;

		/// <summary>
		/// Gets or sets the DCRelationship in this pair.
		/// </summary>
		public DCRelationship DCR = null;

		/// <summary>
		/// Initializes a new instance of the ControllerDCRPair class.
		/// </summary>
		/// <param name="dc">The DockControllerBase to be bound.</param>
		/// <param name="dcr">The DCRelationship to be bound.</param>
		public ControllerDCRPair(DockControllerBase dc, DCRelationship dcr)
		{
			Controller = dc;
			DCR = dcr;
		}
	}
	#endregion

	#region IEnumWrapper
	[Syncfusion.Documentation.DocumentationExcludeAttribute]
	public sealed class IEnumWrapper : System.Collections.IEnumerator
	{
		// For wrapping single objects in a fake IEnumerable interface for use
		// in iterating.

		private enum Position { Begin = 0, Current, End };

		/// <summary>
		/// Presents one object as a sequence that yields it exactly once, so code that expects an
		/// enumerator can take a single item.
		/// </summary>
		public IEnumWrapper( object obj ) 
		{
			eObject = obj;
			pos = Position.Begin;
		}

		#region IEnumerator Members

		public object Current
		{
			get
			{
				// Valid only after one successful MoveNext; it throws before the first call and
				// once the end has been reached.
				if( pos == Position.Current )
					return eObject;
				throw new System.InvalidOperationException();
			}
		}

		public bool MoveNext()
		{
			// With a non-null object, the first call moves Begin to Current and returns true, and
			// the second moves Current to End and returns false; a null object returns false at
			// once and yields nothing.
			return eObject != null && pos != Position.End ? ++pos != Position.End : false;
		}

		public void Reset() 
		{
			pos = Position.Begin;
		}

		#endregion

		private Position pos;

		private object eObject = null;
	}
	#endregion

	#region DockStateControllerBase
	/// <summary>
	/// Managed the state details for a Docking or Auto-Hide operation.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExcludeAttribute]
	public abstract class DockStateControllerBase : DockControllerBase
	{
		/// <summary>
		/// All three placements start as DockInfo.NullInfo until a drag operation assigns them.
		/// </summary>
		protected DockInfo diNew = DockInfo.NullInfo;
		protected DockInfo diPrevious = DockInfo.NullInfo;
		protected DockInfo diTransient = DockInfo.NullInfo;
		public bool bInAutoHide = false;
		public bool bAutoHideSizing = false;

		/// <summary>
		/// Initializes a new instance of the DockStateControllerBase class.
		/// </summary>
		/// <param name="mgr">The DockingManager to which we will belong.</param>
		protected DockStateControllerBase(DockingManager mgr) : base (mgr)
		{
		}

		/// <summary>
		/// Gets or sets the desired DockInfo while a drag operation is current.
		/// </summary>
		public virtual DockInfo DINew 
		{
			get { return diNew; }
			set{ diNew = value; }
		}

		/// <summary>
		/// Gets or sets the DockInfo that the DockController had before any drag operation.
		/// </summary>
		public virtual DockInfo DIPrevious
		{
			get { return diPrevious; }
			set{ diPrevious = value; }
		}

		/// <summary>
		/// Gets or sets the transient DockInfo while dragging.
		/// </summary>
		public DockInfo DITransient
		{
			get { return diTransient; }
			set { diTransient = value; }
		}

		/// <summary>
		/// Gets or sets the auto-hide mode for this DockStateController.
		/// </summary>
		public virtual bool AutoHideMode
		{
			get {	return bInAutoHide; }
			set { bInAutoHide = value; }
		}

		/// <summary>
		/// Enters auto-hide mode.
		/// </summary>
		public abstract void EnterAutoHideMode();

		/// <summary>
		/// Exits auto-hide mode.
		/// </summary>
		/// <param name="bcloseonexit">True to close when mode is exited.</param>
		public abstract void ExitAutoHideMode(bool bcloseonexit);

		/// <summary>
		/// Called when the controller belonging to the transient DockInfo changes.
		/// </summary>
		/// <param name="sender">Object which generated the event</param>
		/// <param name="e">ControllerChangedEventArgs</param>
		public virtual void TransientControllerChanged(object sender, ControllerChangedEventArgs e)
		{
			// Events are expected only from the controller the transient placement names; any
			// other sender trips the assertion and the change is ignored.
			if (! sender.Equals(diTransient.dController) )
			{
				System.Diagnostics.Trace.Assert(false, "Error: Event subscriptions out of sync.\n");
				return;
			}

			// Unsubscribing first stops handlers from stacking up on the old controller once the
			// transient placement moves away from it.
			if (diTransient.dController != null)
				diTransient.dController.ControllerChanged -= new ControllerChangedEH(this.TransientControllerChanged);

			DockInfo diNew = e.NewDockInfo;
			if(diNew.dController != null)
			{
				// Takes the controller, style, priority, preference and area from the new info but
				// keeps the transient dock index, then subscribes to the new controller so its
				// later changes are followed too.
				diTransient = new DockInfo(diNew.dController, diNew.dStyle, diNew.nPriority,
					diTransient.nDockIndex, diNew.DP, diNew.rcDockArea);
				diNew.dController.ControllerChanged += new ControllerChangedEH(
					this.TransientControllerChanged);
			}
			else
			{
				diTransient.dController = null;
				// The area is replaced only when both sides are positive; for example, an area of
				// 0 by 200 leaves the previous transient area in place.
				if(! (diNew.rcDockArea.Width <= 0 || diNew.rcDockArea.Height <= 0) )
					diTransient.rcDockArea = diNew.rcDockArea;
			}
		}
	}

	#endregion
	#region DockUtilities
	[Syncfusion.Documentation.DocumentationExcludeAttribute]
	internal class DockUtilities
	{
		#region recursive GetChildControllers

		/// <summary>
		/// Walks the controller tree depth-first in child order, adding each DockHostController as
		/// a leaf without descending into it; any other controller adds nothing itself, and one
		/// with no children adds nothing at all.
		/// </summary>
		public static void RecGetChildControllers(DockControllerBase dc, ArrayList alchildren)
		{
			if(dc is DockHostController)
				alchildren.Add(dc);
			else
			{
				for(int x = 0; x < dc.ChildCount; x++)
					RecGetChildControllers(dc.GetChildAt(x), alchildren);
			}
		}
		#endregion

	}
	#endregion
}
