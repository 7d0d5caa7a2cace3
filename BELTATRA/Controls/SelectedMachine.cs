/*
 * Turns selection states chosen by MouseMachine and MovingMachine into edits of the surface's
 * SelectedObjects. ChangeState records the state and applies it at once. The states that add or
 * remove a single object act on MouseMachine.HitGC, so the caller must set HitGC before switching.
 * EmptyShift and EmptyHitShift change nothing.
 */
using System.Drawing;
using BELTATRA.Glyphs;

namespace BELTATRA.Controls
{
	/// <summary>
	/// Summary description for SelectedMachine.
	/// </summary>
	public class SelectedMachine
	{
		private MouseMachine mMouseMachine;
		private SelectedState mState = SelectedState.Empty;
		public SelectedState State
		{
			get{return mState;}
		}

		public SelectedMachine(MouseMachine m)
		{
			mMouseMachine = m;
		}

		public void ChangeState(SelectedState aState)
		{
			mState = aState;

			switch(mState)
			{
				case SelectedState.Empty:
					HandleEmpty();
					break;
				case SelectedState.EmptyHit:
					HandleEmptyHit();
					break;
				case SelectedState.EmptyShift:
					HandleEmptyShift();
					break;
				case SelectedState.EmptyHitShift:
					HandleEmptyHitShift();
					break;
				case SelectedState.Multiple:
					HandleMultiple();
					break;
				case SelectedState.MultipleHit:
					HandleMultipleHit();
					break;
				case SelectedState.MultipleShift:
					HandleMultipleShift();
					break;
				case SelectedState.MultipleHitShift:
					HandleMultipleHitShift();
					break;
			}
		}
	
		public void HandleEmpty()
		{
			ClearSelected();
		}

		public void HandleEmptyHit()
		{
			// Replaces the selection with just the hit object.
			ClearSelected();
			AddToSelected(mMouseMachine.HitGC);
		}

		public void HandleEmptyShift()
		{
		}

		public void HandleEmptyHitShift()
		{
		}

		public void HandleMultiple()
		{
			AddToSelected(mMouseMachine.HitGC);
		}

		public void HandleMultipleHit()
		{
			// The drawn rectangle is in control pixels; shifting it by the adjusted draw origin
			// and de-zooming puts it in drawing coordinates before the hit test.
			Rectangle r = mMouseMachine.GS.DrawnSelectionRect;
			r.Offset(-mMouseMachine.GS.AdjustedDrawOrigin.X, 
				-mMouseMachine.GS.AdjustedDrawOrigin.Y);
			r = mMouseMachine.GS.DeZoomRectangle(r);
			ClearSelected();
			// Only top-level drawing objects are tested, and the selection is rebuilt from every
			// one that intersects the rectangle.
			foreach( GraphicComposite gc in mMouseMachine.GS.drawingObjects)
			{
				if(gc.IntersectsWith(r))
				{
					AddToSelected(gc);
				}
			}
			mMouseMachine.GS.Invalidate();
		}

		public void HandleMultipleShift()
		{
			AddToSelected(mMouseMachine.HitGC);
		}

		public void HandleMultipleHitShift()
		{
			// Shift-clicking an object that is already selected removes it.
			RemoveFromSelected(mMouseMachine.HitGC);
		}

		private void RemoveFromSelected(GraphicComposite gc)
		{
			mMouseMachine.GS.SelectedObjects.Remove(gc);
		}
		private void AddToSelected(GraphicComposite gc)
		{
			mMouseMachine.GS.SelectedObjects.Add(gc);
		}

		private void ClearSelected()
		{
			mMouseMachine.GS.SelectedObjects.Clear();
		}
	}
}
