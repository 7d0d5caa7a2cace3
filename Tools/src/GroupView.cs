/*
 * Defines the event data, popup window and item type that a grouped list control uses. Rename
 * events carry the item's index with its old and new labels, or just a new name. ToolTipForm is a
 * borderless topmost popup tied to one host GroupView: it hides itself on mouse-down, maps each
 * press and release into the host's client coordinates and re-sends them there as native messages,
 * and on leaving the host it hides and sets the host's nHighlightedItem to -1. GroupViewItem
 * stores text, an image index and a free-form tag, and can raise PropertyChanged for subclasses.
 */
namespace Syncfusion.Windows.Forms.Tools
{
	using Microsoft.Win32;

	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Runtime.InteropServices.ComTypes ;
	using System.Drawing.Design;
	using System.Windows.Forms.Design;

	using Syncfusion.Runtime.InteropServices;
	using Syncfusion.Shared;
	using Syncfusion.Documentation;

	#region RenameCompleteEventArgs
#pragma warning disable 1591

	[DocumentationExclude]
    public sealed class RenameCompleteEventArgs : EventArgs
    {
		#region Declarations
		/// <summary>
		/// Starts empty, but the constructor always overwrites it with the argument as given, so
		/// NewName can be null if null was passed.
		/// </summary>
		private string strName = String.Empty ;
		#endregion

		#region Properties
		public string NewName
		{
			get
			{
				return strName ;
			}
		}
		#endregion

		#region Constructor
		public RenameCompleteEventArgs( string newname )
			: base()
		{
			strName = newname;
		}
		#endregion
    }
	#endregion

	#region GroupItemRenamedEventArgs
	/// <summary>
	/// Encapsulates additional information when a GroupView item is renamed.
	/// </summary>
	public sealed class GroupItemRenamedEventArgs : EventArgs
	{
		#region Declarations
		/// <summary>
		/// These defaults are always replaced by the constructor, so Index is -1 only when the
		/// caller passes -1.
		/// </summary>
		private int nIndex = -1 ;
		private string strNew = null ;
		private string strOld = null ;
		#endregion

		#region Properties
		/// <summary>
		/// Gets the index of the item being renamed in the item's collection.
		/// </summary>
		public int Index
		{
			get
			{
				return nIndex ;
			}
		}

		/// <summary>
		/// Gets the new label of the item. This is the new text after the modification.
		/// </summary>
		public string NewLabel
		{
			get
			{
				return strNew ;
			}
		}

		/// <summary>
		/// Gets the old label of the item. This is the old label before the modification.
		/// </summary>
		public string OldLabel
		{
			get
			{
				return strOld ;
			}
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Creates a new instance of GroupItemRenamedEventArgs class.
		/// </summary>
		/// <param name="nindex">The index of the item being renamed in the item's collection.</param>
		/// <param name="oldtext">The old text of the item.</param>
		/// <param name="newtext">The new text of the item.</param>
		public GroupItemRenamedEventArgs( int nindex , string oldtext , string newtext )
			: base()
		{
			nIndex = nindex ;
			strNew = newtext ;
			strOld = oldtext ;
		}
		#endregion
	}
	#endregion

	#region ToolTipForm
	[DocumentationExclude , DesignTimeVisible( false ) , ToolboxItem( false )]
	public class ToolTipForm : Form
	{
		/// <summary>
		/// Set once in the constructor; the constructor and every mouse handler dereference it, so
		/// a null host throws NullReferenceException.
		/// </summary>
		private GroupView ctrlHost = null ;

		/// <summary>
		/// Initializes a new instance of the ToolTipForm class
		/// </summary>
		/// <param name="ctrl">The hosting GroupView control.</param>
		public ToolTipForm( GroupView ctrl )
		{
			ctrlHost = ctrl ;
			// The popup must never take focus or join tab order, so clicks on it do not pull focus
			// from the host.
			this.SetStyle(ControlStyles.Selectable , false ) ;
			this.TabStop = false ;
			this.BackColor = ctrl.BackColor ;
			this.FormBorderStyle = FormBorderStyle.None ;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false ;
			this.TopMost = true ;
			this.Owner = this.ParentForm ;
			// Forces the window handle to exist now, because the native calls below need a valid
			// Handle.
			this.CreateControl() ;

			// Parks the window off-screen at zero size, so the show-and-hide sequence below
			// happens out of sight.
			NativeMethods.MoveWindow( this.Handle , -1000 , -1000 , 0 , 0 , false ) ;
			
			this.Size = new Size(1 , 1 ) ;
			// The flags keep position and size and do not activate the window while showing it, so
			// the host keeps its focus.
			NativeMethods.SetWindowPos( this.Handle , new IntPtr(-1) , 0 , 0 , 0 , 0 , (NativeMethods.SWP_NOSIZE | NativeMethods.SWP_NOMOVE | NativeMethods.SWP_NOACTIVATE | NativeMethods.SWP_SHOWWINDOW) ) ;
			// Showing and then hiding leaves the window fully created but hidden, ready to be
			// shown later.
			this.Visible = true ;
			this.Visible = false ;
		}

		/// <summary>
		/// Hides first so the host, not the popup, sits under the pointer when the forwarded press
		/// arrives. Example: popup client (5,5) with popup origin at screen (200,100) gives screen
		/// (205,105); with host origin at screen (150,80) the host gets (55,25). Only the left and
		/// right buttons are forwarded.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			this.Visible = false ;
			
			Point pt = ctrlHost.PointToClient( this.PointToScreen( new Point( e.X , e.Y ) ) ) ;
	
			if( e.Button == MouseButtons.Left )
			{
				NativeMethods.SendMessage( ctrlHost.Handle , NativeMethods.WM_LBUTTONDOWN , (IntPtr)1 , (IntPtr)NativeMethods.MAKELPARAM( pt.X , pt.Y ) ) ;
			}
			else if( e.Button == MouseButtons.Right )
			{
				NativeMethods.SendMessage( ctrlHost.Handle , NativeMethods.WM_RBUTTONDOWN , (IntPtr)2 , (IntPtr)NativeMethods.MAKELPARAM( pt.X , pt.Y ) ) ;
			}
		}

		/// <summary>
		/// Does not hide, because the matching mouse-down already did; the release goes to the host
		/// in host client coordinates so its press-release pair completes.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			Point pt = ctrlHost.PointToClient( this.PointToScreen( new Point( e.X , e.Y ) ) ) ;

			if( e.Button == MouseButtons.Left )
			{
				NativeMethods.SendMessage( ctrlHost.Handle , NativeMethods.WM_LBUTTONUP , (IntPtr)1 , (IntPtr)NativeMethods.MAKELPARAM( pt.X , pt.Y ) ) ;
			}
			else if( e.Button == MouseButtons.Right )
			{
				NativeMethods.SendMessage( ctrlHost.Handle , NativeMethods.WM_RBUTTONUP , (IntPtr)2 , (IntPtr)NativeMethods.MAKELPARAM( pt.X , pt.Y ) ) ;
			}
		}

		/// <summary>
		/// The pointer is tested against the host's screen rectangle, not the popup's, so the popup
		/// stays up while the pointer moves within the host.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			Point pt = this.PointToScreen( new Point( e.X , e.Y ) ) ;

			if( ctrlHost.RectangleToScreen(ctrlHost.ClientRectangle).Contains( pt ) == false )
			{
				this.Visible = false ;
				// Resets the host's field directly, which requires it to stay reachable from this
				// class.
				ctrlHost.nHighlightedItem = -1 ;
			}
		}

		/// <summary>
		/// Hides only if the cursor is really outside the popup's own screen rectangle, so a leave
		/// event fired while the cursor is still over it does nothing.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			if( this.RectangleToScreen( this.ClientRectangle ).Contains( Cursor.Position ) == false )
			{
				this.Visible = false ;
				ctrlHost.nHighlightedItem = -1 ;
			}
		}

	}
	#endregion

	#region GroupViewItem
	/// <summary>
	/// Represents a GroupView Item Object in GroupViewCollection.
	/// </summary>
	[TypeConverter("Syncfusion.Windows.Forms.Tools.Design.GroupViewItemConverter, Syncfusion.Tools.Design, Version=1.0.2.4, Culture=neutral, PublicKeyToken=3d67ed1f87d44c89" ) , DefaultProperty("Text") , ToolboxItem( false )]
	public class GroupViewItem 
	{
		#region Events and Delegates
		/// <summary>
		/// Occurs when the value of a property of the GroupViewItem has changed.
		/// </summary>
		[DocumentationExclude]
		[Browsable( false )]
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion

		#region Constructor
		/// <summary>
		/// Runs once before first use of the type. Type.GetType with a name lacking an assembly
		/// searches only the calling assembly and mscorlib, so a null result triggers loading the
		/// designer assembly, where the converter named in the TypeConverter attribute lives.
		/// </summary>
		static GroupViewItem()
		{
			if( System.Type.GetType( "Syncfusion.Windows.Forms.Tools.Design.GroupViewItemConverter" ) == null )
			{
				DesignTimeHelpers.LoadDesignerAssembly() ;
			}
		}

		/// <summary>
		/// Initializes a new instance of the GroupViewItem class.
		/// </summary>
		public GroupViewItem()
		{
		}

		/// <summary>
		/// Initializes a new instance of the GroupViewItem class for the specified values.
		/// </summary>
		/// <param name="name">User-defined name of the object.</param>
		/// <param name="image">The Image Index displayed as a graphical representation of the Item.</param>
		public GroupViewItem( string name , int image )
		{
			strText = name ;
			nImage = image ;
		}


		/// <summary>
		/// Initializes a new instance of the GroupViewItem class for the specified values.
		/// </summary>
		/// <param name="name">User-defined name of the object.</param>
		/// <param name="image">The Image Index displayed as a graphical representation of the Item.</param>
		/// <param name="tagobject">The object containing data about the item.</param>
		public GroupViewItem( string name , int image , object tagobject )
		{
			strText = name ;
			nImage = image ;
			tag = tagobject ;
		}
		#endregion

		#region Variables
		/// <summary>
		/// The parameterless constructor leaves these defaults: empty text, image index -1 and a
		/// null tag.
		/// </summary>
		protected string strText = string.Empty ;
		protected int nImage = -1 ;
		protected object tag = null ;
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets or sets the user-defined name of the object.
		/// </summary>
		public string Text
		{
			get
			{
				return strText ;
			}
			set
			{
				if( strText != value )
				{
					strText = value ;
				}
			}
		}

		/// <summary>
		/// Gets or sets the image displayed as a graphical representation of the Item.
		/// </summary>
		public int ImageIndex
		{
			get
			{
				return nImage ;
			}
			set
			{
				if( nImage != value )
				{
					nImage = value ;
				}
			}
		}

		/// <summary>
		/// Gets or sets the object that contains data about the GroupViewItem.
		/// </summary>
		[TypeConverter(typeof( StringConverter) ) ] 
		[Category("Data") , Description("Gets or sets the object that contains data about the GroupViewItem.") , DefaultValue( null )]
		public object Tag 
		{
			get
			{
				return tag; 
			}
			set
			{ 
				tag = value;
			}
		}
		#endregion

		#region Event Raisers

		/// <summary>
		/// Notifies the GroupViewItem that a change has occurred in order to raise the PropertyChange event.
		/// </summary>
		protected void OnPropertyChanged(PropertyChangedEventArgs args)
		{
			// The null check makes raising with no subscribers a no-op; subclasses call this to
			// notify listeners.
			if(PropertyChanged!=null)
				PropertyChanged(this,args);
		}

		#endregion
	}
	#endregion
}
