/*
 * Pixel surface that keeps its selection in a SIDLSelectedObjects and can animate its drawn
 * objects with a timer. The timer runs on a pool thread, so each tick marshals onto the UI thread
 * with Invoke before it touches the drawing. Turning animation off still fires the timer once, so
 * the objects are told to stop and the surface repaints.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using SIDL;
using BELTATRA.Glyphs;
using System.Threading;

namespace BELTATRA.Controls
{
	/// <summary>
	/// Summary description for SIDLSurface.
	/// </summary>
	public class SIDLSurface :	GraphicPixelSurface
	{
		private System.ComponentModel.IContainer components = null;
		private BELTATRA.Glyphs.SIDLSelectedObjects mSelectedObjects = new BELTATRA.Glyphs.SIDLSelectedObjects();

		#region Constructors/Destructors
		public SIDLSurface()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		/// <summary>
		/// Dispose of this instance.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// The timer is disposed on both the disposing and the finalizer paths.
			if(mTimer != null)
				mTimer.Dispose();
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion Constructors/Destructors

		#region Windows.Forms code
		private void InitializeComponent()
		{
			// 
			// SIDLSurface
			// 
			this.Name = "SIDLSurface";
			this.Load += new System.EventHandler(this.SIDLSurface_Load);

		}
		#endregion Windows.Forms code

		public override GraphicComposite SelectedObjects
		{
			get{return mSelectedObjects;}
			// The setter requires a SIDLSelectedObjects; any other GraphicComposite throws
			// InvalidCastException.
			set{mSelectedObjects = (SIDLSelectedObjects)value;this.Invalidate();}
		}

		private void SIDLSurface_Load(object sender, System.EventArgs e)
		{
		}

		private System.Threading.Timer mTimer = null;
		private bool mAnimate = false;

		/// <summary>
		/// Turns the animation of the drawn objects on or off.
		/// </summary>
		public bool Animate
		{
			set
			{
				mAnimate = value;
				if(value)
				{
					// Ticks start at once and repeat every 100 ms.
					if(mTimer==null)
						mTimer = new System.Threading.Timer(new TimerCallback(DoAnimation), this, 0, 100);
					else
						mTimer.Change(0,100);
				}
				else
				{
					// A due time of 0 with an infinite period fires one last tick, which runs the
					// stop branch of DoAnimationSafe.
					if(mTimer==null)
						mTimer = new System.Threading.Timer(new TimerCallback(DoAnimation), this, 0, Timeout.Infinite);
					else
						mTimer.Change(0,Timeout.Infinite);
				}
			}
			get
			{
				return mAnimate;
			}
		}
		private void DoAnimationSafe()
		{
			if(mAnimate)
			{
				if(drawingObjects!=null)
				{
					drawingObjects.CheckAnimation();
					// Only direct children flagged IsAnimated are advanced, but on stop every
					// child is told to stop.
					for(int i=0;i<drawingObjects.Count;i++)
					{
						if(drawingObjects[i].IsAnimated)
						{
							drawingObjects[i].CheckAnimation();
						}
					}
				}
			}
			else
			{
				if(drawingObjects!=null)
				{
					drawingObjects.StopAnimation();
					for(int i=0;i<drawingObjects.Count;i++)
					{
						drawingObjects[i].StopAnimation();
					}
				}
			}
			this.Invalidate();
		}
		private void DoAnimation(Object obj)
		{
			System.Windows.Forms.Control surface = (System.Windows.Forms.Control)obj;
		 
			try
			{
				// Invoke blocks the timer thread until the UI thread has run the tick. The handle
				// check skips surfaces not yet shown or already disposed, and the catch covers a
				// close between that check and the call.
				if(surface.IsHandleCreated && !surface.IsDisposed)
					surface.Invoke(new MethodInvoker(DoAnimationSafe));
			}
			catch(InvalidOperationException)
			{
				// The surface was closed while this callback was pending.
			}
		}
	}
}
