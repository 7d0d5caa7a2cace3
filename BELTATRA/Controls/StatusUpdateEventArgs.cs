/*
 * Event data for StatusUpdate: an update type, the related selection, a message, and optionally a
 * point and an amount. The short constructor leaves Coordinates at (0,0) and Amount at 0. The long
 * one chains to it and then sets both, so every value is fixed at construction.
 */
using System;
using System.Drawing;
using BELTATRA.Glyphs;

namespace BELTATRA.Controls
{
	#region StatusUpdateEventArgs
	public class StatusUpdateEventArgs : EventArgs
	{
		#region Fields / Properties

		private StatusUpdateType mUpdateType;
		private GraphicComposite mSelectedObjects;
		private string  mMessage; 
		private System.Drawing.Point mCoord;
		private float mAmount;

		public StatusUpdateEventArgs(StatusUpdateType updateType, GraphicComposite selection, string statusMessage, Point coord, float amount) : this(updateType, selection, statusMessage)
		{
			this.mCoord = coord;
			this.mAmount = amount;
		}

		public StatusUpdateEventArgs(StatusUpdateType updateType, GraphicComposite selection, string statusMessage)
		{
			this.mUpdateType = updateType;
			this.mSelectedObjects = selection;
			this.mMessage = statusMessage;
		}

		public StatusUpdateType Type
		{
			get { return this.mUpdateType; }
		}
		public GraphicComposite SelectedObject
		{
			get { return this.mSelectedObjects; }
		}
		public string Message
		{
			get { return mMessage; }
		}
		public Point Coordinates
		{
			get { return this.mCoord; }
		}
		public float Amount
		{
			get { return this.mAmount; }
		}

		#endregion
	}
	#endregion
}
