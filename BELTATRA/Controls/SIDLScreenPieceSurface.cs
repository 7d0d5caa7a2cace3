/*
 * Shows one ScreenPiece model as a drawing surface. The drawing's SurfaceBounds follow the model's
 * Size, SIDLDragDrop data can be dropped on it to add new pieces, and the Delete key removes the
 * selected objects after confirmation. Assigning drawingObjects unhooks the size handler from the
 * previous model and hooks it to the new one, and Dispose unhooks it again, so only the current
 * model's size changes reach UpdateSize.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using BELTATRA.Glyphs;
using SIDL;
using Point = System.Drawing.Point;
using System.Xml;

namespace BELTATRA.Controls
{
	/// <summary>
	/// Summary description for SIDLScreenPieceSurface.
	/// </summary>
	public class SIDLScreenPieceSurface :	GraphicCompositeSurface
	{
		private System.ComponentModel.IContainer components = null;
		
		public SIDLScreenPieceSurface()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// Removing the handler stops the model's Size event from holding a reference to
				// this surface after disposal.
				DetachSize();
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			// 
			// SIDLScreenPieceSurface
			// 
			this.AllowDrop=true;
			this.DrawOrigin = new System.Drawing.Point(0,49);
			this.Name = "SIDLScreenPieceSurface";
			this.Size = new System.Drawing.Size(636, 563);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.SIDLScreenPieceSurface_DragEnter);
			this.Load += new System.EventHandler(this.SIDLScreenPieceSurface_Load);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.SIDLScreenPieceSurface_DragDrop);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.SIDLScreenPieceSurface_DragOver);

		}
		public BELTATRA.Glyphs.ScreenPieceGraphic ScreenPiece
		{
			get{return((ScreenPieceGraphic)this.drawingObjects);}
			set
			{
				this.drawingObjects = value;
			}
		}

		public override BELTATRA.Glyphs.GraphicComposite drawingObjects
		{
			get{return base.drawingObjects;}
			set
			{
				// Detaching must run before the base assignment, while base.drawingObjects still
				// refers to the old model.
				DetachSize();
				base.drawingObjects = value;
				((SIDL.ScreenPiece)this.ScreenPiece.SIDLObject).Size.NodeValueChanged+=new NodeValueChangedHandler(UpdateSize);
			}
		}

		protected void UpdateSize(object sender, NodeValueChangedArgs e)
		{
			// The surface always starts at the origin; only its size follows the model.
			this.SurfaceBounds = new Rectangle(new Point(0,0), ((SIDL.ScreenPiece)ScreenPiece.SIDLObject).Size.SystemSize);
		}

		private void DetachSize()
		{
			SIDLGraphic old = base.drawingObjects as SIDLGraphic;
			if(old != null && old.SIDLObject is SIDL.ScreenPiece)
				((SIDL.ScreenPiece)old.SIDLObject).Size.NodeValueChanged-=new NodeValueChangedHandler(UpdateSize);
		}

		private void CheckDragDropOver(DragEventArgs e)
		{
			// Drops are refused unless the drawing is a composite that can hold children.
			if(!(drawingObjects!=null && drawingObjects.IsComposite))
			{
				e.Effect = DragDropEffects.None;
				return;
			}
			// Other data formats leave e.Effect as the framework set it.
			if(e.Data.GetDataPresent(typeof(SIDL.SIDLDragDrop)))
			{
				SIDL.SIDLDragDrop sdd = (SIDL.SIDLDragDrop)e.Data.GetData(typeof(SIDL.SIDLDragDrop));
				if(this.drawingObjects.CanContain(sdd.Type))
				{
					// The drop point is converted from screen to client coordinates before it is
					// tested against the surface bounds.
					if(PointOverSurfaceBounds(this.PointToClient(new Point(e.X,e.Y))))
					{
						// An item without a node item name is always copied. Otherwise Ctrl (bit 8
						// of KeyState, or the Ctrl modifier) copies, and a plain drop links.
						if(sdd.NodeItemName==string.Empty)
						{
							e.Effect = DragDropEffects.Copy;
						}
						else if((e.KeyState & 8)==8 || (ModifierKeys & Keys.Control)==Keys.Control)// Ctl
						{
							e.Effect = DragDropEffects.Copy;
						}
						else
						{
							e.Effect = DragDropEffects.Link;
						}
					}
					else
					{
						e.Effect = DragDropEffects.None;
					}
				}
				else
				{
					e.Effect = DragDropEffects.None;
				}
			}
		}

		private void SIDLScreenPieceSurface_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			this.CheckDragDropOver(e);
		}

		private void SIDLScreenPieceSurface_Load(object sender, System.EventArgs e)
		{		
		}

		private void SIDLScreenPieceSurface_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			this.CheckDragDropOver(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			System.Windows.Forms.Keys key = e.KeyData;
			switch(key)
			{
				case Keys.Delete :
					DialogResult result = System.Windows.Forms.MessageBox.Show(
						"Delete Selected Objects?",
						"Delete",
						System.Windows.Forms.MessageBoxButtons.OKCancel);

					// Cancel returns before base.OnKeyUp, so the key-up is not passed on.
					if (result == DialogResult.Cancel)
					{
						// Nothing done.  Do not process.
						return;
					}

					SIDLSelectedObjects sso = (SIDLSelectedObjects)this.SelectedObjects;
					sso.DeleteAllFrom((BELTATRA.Glyphs.SIDLGraphic)this.drawingObjects);
					// Runs the collection-changed handler directly once the selection has deleted
					// its objects from the drawing.
					this.drawingObjects_CollectionChanged(this, EventArgs.Empty);
					this.Invalidate();
					break;
			}
			base.OnKeyUp (e);
		}
		private void SIDLScreenPieceSurface_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Can't do anything till we make sure that this is a ScreenContainer,
			// not a link.(See CheckDragDropOver)
			if(!(drawingObjects!=null && drawingObjects.IsComposite))
			{
				return;
			}
			if(e.Data.GetDataPresent(typeof(SIDL.SIDLDragDrop)))
			{
				SIDL.SIDLDragDrop sdd = (SIDL.SIDLDragDrop)e.Data.GetData(typeof(SIDL.SIDLDragDrop));
				// Make sure we can be contained
				if(this.drawingObjects.CanContain(sdd.Type))
				{
					// Any failure while finishing the move or building the piece is shown in a
					// message box instead of propagating.
					try
					{
					System.Xml.XmlNode drop=null;
					// The effect chosen in CheckDragDropOver is passed to FinishMove together with
					// the owner file of this drawing's model; the returned XML node describes the
					// new piece.
					drop = sdd.FinishMove(e.Effect, null,
						SIDL.SIDLBrowser.Instance.GetOwnerFileName(((SIDLGraphic)this.drawingObjects).SIDLObject));
					// Add the object to our container.
					SIDLGraphic sg = (SIDLGraphic)this.drawingObjects;
					SIDL.ScreenPiece sp;
					sp = (SIDL.ScreenPiece)SIDL.SIDLBrowser.Instance.CreateObject(drop);
					// The point goes from screen to client coordinates, then through gscTogoc into
					// drawing coordinates.
					Point p = this.PointToClient(new Point(e.X,e.Y));
					p = gscTogoc(p);
					sp.Location.X = p.X;
					sp.Location.Y = p.Y;
					sg.AddPiece(drop);
					this.Invalidate();
					}
					catch(Exception xe){System.Windows.Forms.MessageBox.Show("Error while dropping item\n"+xe.Message);}
				}					
				else 
				{
					return;
				}
			}
		}
	}
}
