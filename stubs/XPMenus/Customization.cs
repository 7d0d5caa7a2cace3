// Stand-in for the control library's menu customization pieces (dialog, drag-and-drop, persisted changes), which this copy lacks; no job of the editor customizes menus.
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	/// <summary>
	/// Marks the forms of menu customization.
	/// </summary>
	public interface IAmACustomizationForm
	{
	}

	/// <summary>
	/// A panel shown in the customization dialog.
	/// </summary>
	public class CustomizationPanel : Panel
	{
	}

	/// <summary>
	/// The dialog in which the user customizes bars; this copy shows an empty form.
	/// </summary>
	public class BarCustomizationDialog : Form, IAmACustomizationForm
	{
		private IDesignerHost designerHost;

		public BarCustomizationDialog(BarManager manager)
		{
			Text = "Customize";
		}

		public IDesignerHost DesignerHost
		{
			get { return designerHost; }
			set { designerHost = value; }
		}

		public void SetCustomizationPanel(CustomizationPanel panel)
		{
		}
	}

	/// <summary>
	/// Moves bar items by drag and drop while customizing; this copy moves nothing.
	/// </summary>
	public class CustomizationDndHelper
	{
		private bool dragging;
		private IBarItemContainer parentItem;

		public CustomizationDndHelper(IDndTrackingControl trackingControl)
		{
		}

		public bool Dragging
		{
			get { return dragging; }
			set { dragging = value; }
		}

		public IBarItemContainer ParentItem
		{
			get { return parentItem; }
			set { parentItem = value; }
		}

		public void InsertItem(BarItem adjacentItem, BarItem sourceItem, bool before, bool record)
		{
		}

		public void RemoveItem(BarItem item)
		{
		}

		public void RemoveItem(BarItem item, bool record)
		{
		}

		public void ResetItem(BarItem item)
		{
		}

		public void Reset()
		{
		}

		public void OnDragOver(DragEventArgs e)
		{
		}

		public void OnDragDrop(DragEventArgs e)
		{
		}

		public void PaintCueCursor(Graphics g)
		{
		}
	}

	/// <summary>
	/// One recorded user change of the bars, kept between runs.
	/// </summary>
	[Serializable]
	public class BarUpdateInfo
	{
		public BarItemID source;
		public BarItemID adjacentItem;
		public object destination;
		public UpdateType updateType;
		public object updateData;

		public BarUpdateInfo(BarItemID source, BarItemID adjacentItem, object destination, UpdateType updateType, object updateData)
		{
			this.source = source;
			this.adjacentItem = adjacentItem;
			this.destination = destination;
			this.updateType = updateType;
			this.updateData = updateData;
		}
	}

	/// <summary>
	/// Watches the main form's messages while customizing; this copy watches none.
	/// </summary>
	public class MainFormWndSubclass : NativeWindow
	{
		public void AssignHandleCustom(IntPtr handle)
		{
		}

		public void ReleaseHandleCustom()
		{
		}
	}

	/// <summary>
	/// Renders the editable combo box of a ComboBoxBarItem on a toolbar; no toolbar of the editor
	/// holds one.
	/// </summary>
	public class EditableComboRenderer : BarItemRenderer
	{
		public EditableComboRenderer(IBarRenderer parent) : base(parent)
		{
		}

		public void HitReturn()
		{
		}

		public void HitEscape()
		{
		}

		public void OnDoubleClick()
		{
		}

		public void TextBoxValueChanged()
		{
		}

		public void TextBoxMouseEnter()
		{
		}

		public void TextBoxMouseLeave()
		{
		}

		public void TextBoxGotFocus()
		{
		}

		public void TextBoxLostFocus()
		{
		}
	}
}
