/*
 * Hosts one SIDL object as an MDI child editor. Assigning SIDLObject builds a graphic tree through
 * SIDLGraphicFactory and hands it to a GraphicCompositeSurface that fills the form. Selection
 * changes on the surface are raised again as this form's SelectionChanged event, and on Load the
 * MDI parent's handler is subscribed to that event. Double-clicking a selected graphic opens
 * another child form for that object, or brings an existing one forward. Derived forms change the
 * surface type by overriding NewSurface.
 */
using BELTATRA.Controls;
using BELTATRA.Glyphs;
using SIDLControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SIDL
{
	/// <summary>
	/// Summary description for frmSIDLBase.
	/// </summary>
	public class frmSIDLBase : System.Windows.Forms.Form
	{
		private BELTATRA.Glyphs.GraphicComposite mGraphic;

		protected BELTATRA.Controls.GraphicCompositeSurface gcSurface;

		private BELTATRA.Controls.SelectionChangedHandler selectionChangedHandler;
		public event BELTATRA.Controls.SelectionChangedHandler SelectionChanged
		{
			add{ selectionChangedHandler += value; }
			remove{ selectionChangedHandler -= value; }
		}
		public virtual void OnSelectionChanged(BELTATRA.Controls.SelectionChangedEventArgs e)
		{
			if( selectionChangedHandler != null )
				selectionChangedHandler(this,e);
		}
		
		private SIDLBase mSIDLObject = null;

		private System.ComponentModel.IContainer components = null;

		[DllImport("user32.dll")]
		private static extern bool DestroyIcon(IntPtr hIcon);

		public frmSIDLBase()
		{
			// NewSurface is virtual and runs before any derived constructor body, so the override
			// alone decides the surface type; the surface must exist before it is configured
			// below.
			this.gcSurface = this.NewSurface();

			InitializeComponent();
			this.SuspendLayout();
		 
			this.gcSurface.AutoScroll = true;
			this.gcSurface.AutoScrollMargin = new System.Drawing.Size(1, 1);
			this.gcSurface.AutoScrollMinSize = new System.Drawing.Size(640, 480);
			this.gcSurface.BackColor = System.Drawing.SystemColors.Window;
			this.gcSurface.CompositeQuality = System.Drawing.Drawing2D.CompositingQuality.Default;
			this.gcSurface.DrawnSelectionRect = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.gcSurface.HasChanges = true;
			this.gcSurface.InterpolateMode = System.Drawing.Drawing2D.InterpolationMode.Default;
			this.gcSurface.Location = new System.Drawing.Point(0, 0);
			this.gcSurface.Name = "gcSurface";
			this.gcSurface.NonPrintingAreaColor = System.Drawing.Color.Gray;
			this.gcSurface.Dock = DockStyle.Fill;
			this.gcSurface.SmoothMode = System.Drawing.Drawing2D.SmoothingMode.Default;
			this.gcSurface.SurfaceBounds = new System.Drawing.Rectangle(0, 0, 128, 128);
			this.gcSurface.TabIndex = 0;
			this.gcSurface.Zoom = 1F;

			this.Controls.Add(gcSurface);

			this.ResumeLayout();

			this.gcSurface.SelectionChanged += new BELTATRA.Controls.SelectionChangedHandler(this.gcSurface_SelectionChanged);
			this.gcSurface.DoubleClick += new System.EventHandler(this.gcSurface_DoubleClick);
			// New editors start with animation off; the Animate property switches it on or off.
			gcSurface.Animate = false;
		}

		public bool Animate
		{
			get{ return gcSurface.Animate;}
			set{ gcSurface.Animate = value;}
		}

		public frmSIDLBase(SIDLBase bObj) : this()
		{
			this.SIDLObject = bObj;
		}
		
		public virtual BELTATRA.Controls.GraphicCompositeSurface NewSurface()
		{
			return new BELTATRA.Controls.GraphicCompositeSurface();
		}

		public BELTATRA.Glyphs.GraphicComposite Graphic
		{
			get
			{
				return mGraphic;
			}
			set
			{
				mGraphic = value;
			}
		}

		public virtual SIDL.SIDLBase SIDLObject
		{
			get
			{
				return mSIDLObject;
			}
			set
			{
				mSIDLObject = value;
				// Every assignment rebuilds the graphic tree from the new object and replaces what
				// the surface draws.
				mGraphic = BELTATRA.Glyphs.SIDLGraphicFactory.Instance.CreateObject(mSIDLObject,null);
				gcSurface.drawingObjects = mGraphic;
			}
		}

		/// <summary>
		/// Selects the graphic whose SIDLObject is b and repaints. If several match, the last one
		/// found stays selected; if none match, the selection is left as it was.
		/// </summary>
		public virtual void SetSelectedObject(SIDL.SIDLBase b)
		{
			foreach(BELTATRA.Glyphs.SIDLGraphic c in Graphic)
			{
				if (c.SIDLObject == b)
				{
					gcSurface.SelectedObjects.Clear();
					gcSurface.SelectedObjects.Add(c);
				}
			}
			this.gcSurface.Invalidate();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(429, 377);
			this.Name = "frmSIDLBase";
			this.Text = "frmSIDLBase";
			this.Load += new System.EventHandler(this.frmSIDLBase_Load);
		}

		private void gcSurface_SelectionChanged(object sender, BELTATRA.Controls.SelectionChangedEventArgs e)
		{
			OnSelectionChanged(e);
		}

		private void LoadGraphic(SIDLBase b)
		{
			if (b == null)
				return;
			
			// An open child that already edits b is activated instead of opening a duplicate.
			// Every MDI child is cast to frmSIDLBase, so all of them must be of that type.
			if (ParentForm.MdiChildren != null)
			{
				for(int i = 0; i < ParentForm.MdiChildren.Length; i++)
				{
					if (((frmSIDLBase)(ParentForm.MdiChildren[i])).SIDLObject == b)
					{
						ParentForm.MdiChildren[i].Activate();
						return;
					}
				}
			}
			
			frmSIDLBase f = SIDLFormFactory.Instance.CreateObject(b);
			if(f == null)
			{
				MessageBox.Show("No visual editor exists yet for this type");
				return;
			}
			f.MdiParent = MdiParent;
			f.Show();
		}

		private void gcSurface_DoubleClick(object sender, System.EventArgs e)
		{
			if (this.gcSurface.SelectedObjects.Count > 0)
			{
				SIDLBase b = ((SIDLGraphic)this.gcSurface.SelectedObjects[0]).SIDLObject;
				// For a tab box whose active tab index is in range, the page on that tab is opened
				// instead of the tab box. For example, ActiveTabIndex 1 on a box of three pages
				// opens the second page.
				if (b.GetType().Name == "TabBox" && ((TabBoxGraphic)this.gcSurface.SelectedObjects[0]).ActiveTabIndex < ((TabBoxGraphic)this.gcSurface.SelectedObjects[0]).Count) 
				{
					PageGraphic g = (PageGraphic)((TabBoxGraphic)gcSurface.SelectedObjects[0])[((TabBoxGraphic)this.gcSurface.SelectedObjects[0]).ActiveTabIndex];
					b = g.SIDLObject;
				}
				LoadGraphic(b);
			}
		}

		private void frmSIDLBase_Load(object sender, System.EventArgs e)
		{
			if(SIDLObject!=null)
				this.Text = "["+SIDLObject.GetType().Name+"] "+SIDLObject.item;
			Icon i = null;
			if(SIDLObject!=null)
			{
				int index = SIDLIcons.ImageIndex(this.SIDLObject.GetType().Name);
				// GetHicon makes an unmanaged icon handle that Icon.FromHandle does not own, so
				// the icon is cloned and the original handle is released with DestroyIcon.
				IntPtr hIcon = ((Bitmap)SIDLIcons.ImageList.Images[index]).GetHicon();
				Icon tmp = System.Drawing.Icon.FromHandle(hIcon);
				i = (Icon)tmp.Clone();
				tmp.Dispose();
				if(Environment.OSVersion.Platform == PlatformID.Win32NT)
					DestroyIcon(hIcon);
			}
			// This subscription happens at Load, so MdiParent must be set before the form is
			// shown, and it must implement SelectionChangedInterface.
			this.SelectionChanged += new BELTATRA.Controls.SelectionChangedHandler(((SelectionChangedInterface)this.MdiParent).SelectionChangedHandler);
			if(i!=null)
				this.Icon = i;
		}
	}
}
