/*
 * Shows one root GraphicComposite, held in its own field, with a SIDLSelectedObjects selection,
 * and animates the root and its direct children. Setting Animate schedules a single thread-pool
 * timer whose ticks go through DoAnimation, which marshals onto the UI thread to run
 * DoAnimationSafe. That pass advances or stops animation and then repaints. Assigning
 * drawingObjects resizes SurfaceBounds to the root's size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELTATRA.Glyphs;
using System.Threading;

namespace BELTATRA.Controls
{
	public class GraphicCompositeSurface : GraphicPixelSurface
	{
		/// <summary>
		/// Animate - Represents whether or not objects with customDraws implementd should animate themselves via thier 
		///				own calls to CheckAnimation()
		/// </summary>
		public bool Animate
		{
			get
			{
				return this.mAnimate;
			}
			// true fires the timer now and every 100 ms; false fires it once now with no period,
			// so one stop pass runs. The timer is created on first use and is only rescheduled
			// after that.
			set
			{
				this.mAnimate = value;

				if (value)
				{
					if (mTimer == null)
					{
						mTimer = new System.Threading.Timer(new TimerCallback(DoAnimation), this, 0, 100);
					}
					else
					{
						mTimer.Change(0, 100);
					}
				}
				else
				{
					if (mTimer == null)
					{
						mTimer = new System.Threading.Timer(new TimerCallback(DoAnimation), this, 0, Timeout.Infinite);
					}
					else
					{
						mTimer.Change(0, Timeout.Infinite);
					}
				}
			} 
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private GraphicComposite mDrawingObjects = new GraphicComposite();

		private SIDLSelectedObjects mSelectedObjects = new SIDLSelectedObjects();

		private System.Threading.Timer mTimer = null;

		private bool mAnimate = false;

		/// <summary>
		/// Constructor
		/// </summary>
		public GraphicCompositeSurface()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Released regardless of disposing; a tick already running is caught by the IsDisposed
			// check in DoAnimation.
			if (mTimer != null) mTimer.Dispose();
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		public override Point drawingObjectOffset
		{
			get
			{
				return new Point(this.drawingObjects.X, this.drawingObjects.Y );
			}
		}
		[System.ComponentModel.Browsable(false)]
		public override Point AdjustedDrawOrigin
		{
			get
			{
				// Adds the root's zoomed window position: DrawOrigin.X 10, Zoom 2, WindowBounds.X
				// 5 and scroll -20 give 10 + 10 - 20 = 0.
				return new Point((int) (this.DrawOrigin.X + this.Zoom * this.mDrawingObjects.WindowBounds.X + this.AutoScrollPosition.X), 
					(int) (this.DrawOrigin.Y + this.Zoom * this.mDrawingObjects.WindowBounds.Y + this.AutoScrollPosition.Y));
			}
		}
		public override GraphicComposite SelectedObjects
		{
			get{ return this.mSelectedObjects; }
			set{ this.mSelectedObjects = (SIDLSelectedObjects)value; this.Invalidate(); }
		}

		public override GraphicComposite drawingObjects
		{
			get
			{
				return(mDrawingObjects);
			}

			set
			{
				mDrawingObjects = value ;

				if (mDrawingObjects != null)
				{
					// Reallocates the page bitmap at the root's size; null is stored without
					// resizing.
					SurfaceBounds = new  Rectangle(new Point(0,0), mDrawingObjects.Size);
				}
			}
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// GraphicCompositeSurface
			// 
			this.AutoScrollMargin = new System.Drawing.Size(1, 1);
			this.AutoScrollMinSize = new System.Drawing.Size(640, 480);
			this.Name = "GraphicCompositeSurface";
			this.Size = new System.Drawing.Size(636, 611);
			this.Load += new System.EventHandler(this.GraphicCompositeSurface_Load);

		}
		#endregion

		private void GraphicCompositeSurface_Load(object sender, System.EventArgs e)
		{

		}

		private void DoAnimationSafe()
		{
			if (mAnimate)
			{
				if (this.drawingObjects != null)
				{
					this.drawingObjects.CheckAnimation();

					// After the root, only direct children flagged IsAnimated are advanced.
					for (int i = 0; i < this.drawingObjects.Count; i++)
					{
						if (this.drawingObjects[i].IsAnimated)
						{
							this.drawingObjects[i].CheckAnimation();
						}
					}
				}
			}
			else
			{
				if (this.drawingObjects != null)
				{
					this.drawingObjects.StopAnimation();

					// Stopping is applied to every direct child regardless of IsAnimated.
					for(int i = 0; i < this.drawingObjects.Count; i++)
					{
						this.drawingObjects[i].StopAnimation();
					}
				}
			}

			this.Invalidate();
		}

		private void DoAnimation(object obj)
		{
			System.Windows.Forms.Control c = (System.Windows.Forms.Control)obj;

			// this is being used so that onto the main thread can invoke the method we need it to

			if (c.IsDisposed || !c.IsHandleCreated) return;

			// Invoke blocks the timer thread until the UI thread finishes; an
			// InvalidOperationException, raised if the handle goes away after the check, ends the
			// tick quietly.
			try
			{
				c.Invoke(new MethodInvoker(DoAnimationSafe));
			}
			catch (InvalidOperationException)
			{
			}
		}
	}
}
