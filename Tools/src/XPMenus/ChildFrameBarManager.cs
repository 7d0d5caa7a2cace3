using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Syncfusion.XPMenus;
using Syncfusion.Runtime.Serialization;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	/// <summary>
	/// The ChildFrameBarManager is a component that manages bars and menus.
	/// The ChildFrameBarManager is not MDI Aware, and hence docked bars are not supported.
	/// Use the ChildFrameBarManager only in Child forms. Otherwise the Parent MainFrameBarManager,
	/// child ChildFrameBarManager bars layout will be corrupted.
	/// </summary>
	[
	ToolboxItem(true),
	TypeConverter("Syncfusion.Windows.Forms.Tools.Design.BarManagerConverter, Syncfusion.Tools.Design, Version=1.0.2.4, Culture=neutral, PublicKeyToken=3d67ed1f87d44c89"),
	ToolboxBitmap(typeof(TabControlExt),"ToolboxIcons.ChildFrameBarManager.ico")
	]
	public class ChildFrameBarManager : BarManager
	{		
		/// <summary>
		/// Creates a new instance of ChildFrameBarManager class.
		/// </summary>
		/// <param name="form"> Parent MdiChild form to which this barmanager must be realted.</param>
		public ChildFrameBarManager(Form form)
			: base(form)
		{
		}

		/// <summary>
		/// Creates a new instance of ChildFrameBarManager class.
		/// </summary>
		/// <param name="container"> The container class to which his barmanager should be added.</param>
		/// <param name="form"> Parent Form to which this barmanager must be realted.</param>
		public ChildFrameBarManager(IContainer container, Form form) : this(form)
		{	
			if(container != null)
				container.Add(this);
		}
		public ChildFrameBarManager() {}

	}

	/// <summary>
	/// A collection of Bar objects belonging to a BarManager.
	/// </summary>
	public class Bars : Syncfusion.Collections.ArrayListExt
	{
		internal BarManager manager;
		private bool validating = false;

		/// <summary>
		/// Creates a new instance of the Bars class.
		/// </summary>
		public Bars() : base() {}

		/// <summary>
		/// Gets/Sets the Bar at the specified index.
		/// </summary>
		public new Bar this[int index] 
		{
			get { return (Bar)base[index]; }
			set { base[index] = value; }
		}
		
		/// <summary>
		/// Adds a new Bar to the collection.
		/// </summary>
		/// <param name="value">
		/// The Bar to be added to the collection.
		/// </param>
		/// <returns>The position of the object in the collection.</returns>
		public override int Add(object value)
		{
			if(manager.Designer != null && manager.Designer.DesignerHost.GetDesigner(value as IComponent) == null)
			{
				Bar tempBar = (Bar) value;
				Bar newBar = (Bar) manager.Designer.DesignerHost.CreateComponent(typeof(Bar));
				newBar.Manager = tempBar.Manager;
				newBar.BarName = tempBar.BarName;
				newBar.BarStyle = tempBar.BarStyle;
				foreach(BarItem item in tempBar.Items)
					newBar.Items.Add(item);
				foreach(int i in tempBar.SeparatorIndices)
					newBar.SeparatorIndices.Add(i);
				value = newBar;
			}
			return base.Add(value);
		}

		/// <summary>
		/// Overrides the ArrayListExt.AddHandlers method.
		/// </summary>
		/// <param name="item">The item to add to the collection.</param>
		protected override void AddHandlers(object item)
		{
			if(!(item is Bar))
				throw new ArrayTypeMismatchException();
			ValidateBarStyles((Bar) item);
			base.AddHandlers(item);
		}

		/// <summary>
		/// Handles the PropertyChanged event.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">An Syncfusion.ComponentModel.SyncfusionPropertyChangedEventArgs that contains the event data.</param>
		protected override void OnItemPropertyChanged(object sender, Syncfusion.ComponentModel.SyncfusionPropertyChangedEventArgs e)
		{
			ValidateBarStyles((Bar) sender);
			base.OnItemPropertyChanged(sender, e);
		}

		private void ValidateBarStyles(Bar newBar)
		{
			if(validating) return;
			if(manager != null && manager is MainFrameBarManager && ((MainFrameBarManager)manager).ThemesEnabled)
				if((newBar.BarStyle & BarStyle.PlatformDefault) <= 0)
					newBar.BarStyle &= ~BarStyle.RotateWhenVertical;

			validating = true;
			bool hasMenuBar = (newBar.BarStyle & BarStyle.HasMenu) > 0;
			foreach(Bar bar in this)
			{
				if(bar != newBar)
				{
					if(bar.BarName == newBar.BarName)
					{
						if(newBar.BarName != string.Empty || !newBar.DesignMode)
						{
							validating = false;
							throw new Exception("Bar name " + newBar.BarName + " is not unique.");
						}
					}
					if(hasMenuBar && (bar.BarStyle & BarStyle.HasMenu) > 0)
						newBar.BarStyle &= ~BarStyle.HasMenu;
				}
			}
			validating = false;
		}
	}
}
