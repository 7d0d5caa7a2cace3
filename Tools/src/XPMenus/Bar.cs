/*
 * A toolbar component that keeps an ordered item list and two linked records of where groups
 * begin. One is a hashtable keyed by item reference, which IsGroupBeginning reads. The other is
 * the serialized index list SeparatorIndices. A change to the index list rebuilds the hashtable
 * through SeparatorList_Changed. BeginGroupAt and RemoveGroupAt edit the hashtable and then
 * rebuild the index list by walking Items. Adding or removing items marks the manager's designer
 * dirty and tells each item it was added or removed. Name, style and group edits are reported
 * through PropertyChanged.
 */
using Syncfusion.Collections;
using Syncfusion.ComponentModel;
using Syncfusion.Documentation;
using Syncfusion.Windows.Forms.Design;
using Syncfusion.Windows.Forms.Tools.Design;
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
  [ToolboxItem(false)]
  [TypeConverter("Syncfusion.Windows.Forms.Tools.Design.BarTypeConverter, Syncfusion.Tools.Design, Version=1.0.2.4, Culture=neutral, PublicKeyToken=3d67ed1f87d44c89")]
  [DesignTimeVisible(false)]
  public class Bar : Component, IChangeNotifyingItem, IBarItemContainer, IDesignable
  {
    private VisuallyInheritableIntList separatorList;
    private BarItems barItems;
    private BarStyle barStyle;
    private string barName;
    /// <summary>
    /// Set while the constructor applies its separator indices, so each BeginGroupAt call skips the
    /// rebuild and a single rebuild runs at the end.
    /// </summary>
    private bool suspendSeparatorListUpdate;
    /// <summary>
    /// Maps each item that begins a group to a non-null marker. Keys are item references, so an
    /// item keeps its group mark when its position changes.
    /// </summary>
    private Hashtable separators;
    internal BarManager manager;
    private PaintEventHandler DrawBackgroundEvent;
    private SyncfusionPropertyChangedEventHandler PropertyChangedEvent;

    [Browsable(false)]
    public BarManager Manager
    {
      get
      {
        return this.manager;
      }
      set
      {
        this.manager = value;
      }
    }

    /// <summary>
    /// Exposes the protected Component.DesignMode to the lists that receive this bar as their
    /// IDesignable owner.
    /// </summary>
    bool IDesignable.DesignMode
    {
      get
      {
        return this.DesignMode;
      }
    }

    [Browsable(false)]
    [DocumentationExclude]
    public event PaintEventHandler DrawBackground
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add
      {
        this.DrawBackgroundEvent += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        this.DrawBackgroundEvent -= value;
      }
    }

    /// <summary>
    /// Returns true only when at least one handler is attached and has been invoked, so the caller
    /// can tell whether background painting was taken over.
    /// </summary>
    [Browsable(false)]
    [DocumentationExclude]
    protected internal virtual bool OnDrawBackground(PaintEventArgs args)
    {
      if (this.DrawBackgroundEvent == null)
        return false;
      this.DrawBackgroundEvent(this, args);
      return true;
    }

    public event SyncfusionPropertyChangedEventHandler PropertyChanged
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add
      {
        this.PropertyChangedEvent += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        this.PropertyChangedEvent -= value;
      }
    }

    protected virtual void OnPropertyChanged(SyncfusionPropertyChangedEventArgs args)
    {
      if (this.PropertyChangedEvent == null)
        return;
      this.PropertyChangedEvent(this, args);
    }

    /// <summary>
    /// Type.GetType with a name that is not assembly-qualified searches only the executing assembly
    /// and mscorlib. When the converter is not found there, the designer assembly is loaded before
    /// any bar is created.
    /// </summary>
    static Bar()
    {
      if (Type.GetType("Syncfusion.Windows.Forms.Tools.Design.BarTypeConverter") != null)
        return;
      DesignTimeHelpers.LoadDesignerAssembly();
    }

    public Bar()
      : this((BarManager) null)
    {
    }

    public Bar(BarManager manager)
      : this(manager, "")
    {
    }

    public Bar(BarManager manager, int[] separatorIndices)
      : this(manager, "", BarStyle.AllowQuickCustomizing | BarStyle.Visible | BarStyle.DrawDragBorder, (BarItemsDesignTime) null, separatorIndices)
    {
    }

    public Bar(BarManager manager, string barName)
      : this(manager, barName, BarStyle.AllowQuickCustomizing | BarStyle.Visible | BarStyle.DrawDragBorder, (BarItemsDesignTime) null, (int[]) null)
    {
    }

    /// <summary>
    /// Items from barItemsDesignTime are copied before the change handlers are attached, so the
    /// copy neither marks the designer dirty nor sends containment notices.
    /// </summary>
    public Bar(BarManager manager, string barName, BarStyle barStyle, BarItemsDesignTime barItemsDesignTime, int[] separatorIndices)
    {
      this.separatorList = new VisuallyInheritableIntList(this);
      this.manager = manager;
      this.barName = barName;
      this.barStyle = barStyle;
      this.barItems = new BarItems(this);
      if (barItemsDesignTime != null)
      {
        foreach (BarItem barItem in (ArrayList) barItemsDesignTime)
          ((ArrayList) this.barItems).Add(barItem);
      }
      ((ArrayListExt) this.separatorList).CollectionChanged += new CollectionChangeEventHandler(this.SeparatorList_Changed);
      ((ArrayListExt) this.barItems).CollectionChanged += new CollectionChangeEventHandler(this.BarItemsCollectionChanged);
      this.separators = new Hashtable();
      this.suspendSeparatorListUpdate = true;
      // Indices at or past the item count are skipped. With 4 items and indices {0, 2, 5}, items 0
      // and 2 begin groups and SeparatorIndices ends as [0, 2].
      if (separatorIndices != null && this.barItems != null)
      {
        foreach (int index in separatorIndices)
        {
          if (index < ((ArrayList) this.barItems).Count)
            this.BeginGroupAt(this.barItems[index]);
        }
      }
      this.suspendSeparatorListUpdate = false;
      this.UpdateSeparatorIndices();
    }

    [DocumentationExclude]
    public new bool DesignMode
    {
      get
      {
        return base.DesignMode;
      }
    }

    [DefaultValue(null)]
    [Browsable(false)]
    public IntListDesignTime UpdatedBarItemPositions
    {
      get
      {
        return this.barItems.DesignTimeChanges;
      }
      set
      {
        this.Items.DesignTimeChanges = value;
      }
    }

    [Browsable(false)]
    [DefaultValue(null)]
    public IntListDesignTime UpdatedSeparatorPositions
    {
      get
      {
        return ((VisuallyInheritableList) this.separatorList).DesignTimeChanges;
      }
      set
      {
        ((VisuallyInheritableList) this.separatorList).DesignTimeChanges = value;
      }
    }

    /// <summary>
    /// Rebuilds the item lookup from scratch after any change to the index list. Indices beyond the
    /// current item count are ignored, so they mark nothing.
    /// </summary>
    private void SeparatorList_Changed(object sender, CollectionChangeEventArgs e)
    {
      this.separators.Clear();
      foreach (int index in (ArrayList) this.separatorList)
      {
        if (index < ((ArrayList) this.barItems).Count)
          this.separators[this.barItems[index]] = 1;
      }
    }

    /// <summary>
    /// Recomputes SeparatorIndices from the item lookup in item order: for items A, B and C with B
    /// and C marked, the result is [1, 2]. List events are suspended during the rebuild because
    /// Clear would otherwise trigger SeparatorList_Changed, which would empty the lookup while it
    /// is still being read.
    /// </summary>
    protected virtual void UpdateSeparatorIndices()
    {
      if (this.suspendSeparatorListUpdate)
        return;
      ((ArrayListExt) this.separatorList).SuspendEvents();
      ((ArrayList) this.separatorList).Clear();
      int num = -1;
      foreach (BarItem barItem in (ArrayList) this.Items)
      {
        ++num;
        if (this.IsGroupBeginning(barItem))
          ((ArrayList) this.separatorList).Add(num);
      }
      ((ArrayListExt) this.separatorList).ResumeEvents(false);
    }

    private void BarItemsCollectionChanged(object sender, CollectionChangeEventArgs args)
    {
      // Any add or remove marks the designer dirty, even when the element is not a BarItem.
      this.SetDirtyOnDesigner();
      BarItem barItem = args.Element as BarItem;
      if (barItem == null)
        return;
      // Every action other than Add, including Refresh, is reported to the item as a removal.
      if (args.Action == CollectionChangeAction.Add)
        barItem.OnContainmentChanged(new ContainmentChangedEventArgs(this, true));
      else
        barItem.OnContainmentChanged(new ContainmentChangedEventArgs(this, false));
    }

    private void SetDirtyOnDesigner()
    {
      // Does nothing outside design mode or when there is no manager. The designer is found
      // through the manager's IDesignerHost.
      if (this.manager == null || !this.manager.DesignMode)
        return;
      IBarManagerDesigner designer = (this.manager.GetService(typeof (IDesignerHost)) as IDesignerHost).GetDesigner((IComponent) this.manager) as IBarManagerDesigner;
      if (designer == null)
        return;
      designer.SetDirty();
    }

    /// <summary>
    /// Clears only the lookup that IsGroupBeginning and SeparatorCount read. SeparatorIndices is
    /// left as it is and no PropertyChanged is raised.
    /// </summary>
    public void ClearSeparators()
    {
      this.separators.Clear();
    }

    /// <summary>
    /// Marking an item that already begins a group raises no second PropertyChanged, but the index
    /// list is still rebuilt.
    /// </summary>
    public void BeginGroupAt(BarItem barItem)
    {
      if (this.separators[barItem] == null)
      {
        this.separators[barItem] = 1;
        this.OnPropertyChanged(new SyncfusionPropertyChangedEventArgs(PropertyChangeEffect.Document, "SeparatorIndices", null, null));
      }
      this.UpdateSeparatorIndices();
    }

    /// <summary>
    /// An unmarked item raises no event; the index list is rebuilt either way.
    /// </summary>
    public void RemoveGroupAt(BarItem barItem)
    {
      if (this.separators[barItem] != null)
      {
        this.separators.Remove(barItem);
        this.OnPropertyChanged(new SyncfusionPropertyChangedEventArgs(PropertyChangeEffect.Document, "SeparatorIndices", null, null));
      }
      this.UpdateSeparatorIndices();
    }

    public bool IsGroupBeginning(BarItem barItem)
    {
      return this.separators[barItem] != null;
    }

    /// <summary>
    /// Counts the lookup's keys, so it follows BeginGroupAt, RemoveGroupAt and ClearSeparators
    /// rather than the length of SeparatorIndices.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [DocumentationExclude]
    public int SeparatorCount
    {
      get
      {
        return this.separators.Keys.Count;
      }
    }

    /// <summary>
    /// Serialized as content, so the designer writes the index list itself. Any change to that list
    /// refills the lookup through SeparatorList_Changed.
    /// </summary>
    [Localizable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(false)]
    public VisuallyInheritableIntList SeparatorIndices
    {
      get
      {
        return this.separatorList;
      }
    }

    /// <summary>
    /// The group mark is dropped before the item leaves the collection, so the lookup holds no
    /// reference to the removed item.
    /// </summary>
    public virtual void RemoveItem(BarItem item)
    {
      this.RemoveGroupAt(item);
      ((ArrayList) this.barItems).Remove(item);
      this.UpdateSeparatorIndices();
    }

    [Description("A unique name for the toolbar.")]
    [Category("Data")]
    public virtual string BarName
    {
      get
      {
        return this.barName;
      }
      set
      {
        // Assigning the current name does nothing. An empty name, or a bar with no manager, skips
        // the uniqueness check.
        if (!(this.barName != value))
          return;
        if (this.manager != null && value != "")
        {
          foreach (Bar bar in (ArrayList) this.manager.Bars)
          {
            if (bar != this && bar.BarName == value)
            {
              // A duplicate shows a warning and returns. The old name is kept, no PropertyChanged
              // is raised and nothing is thrown.
              MessageBox.Show(SR.GetString("DuplicateNameWarning", value));
              return;
            }
          }
        }
        // The old name is kept so that PropertyChanged can report both the previous and the new
        // value.
        string barName = this.barName;
        this.barName = value;
        this.OnPropertyChanged(new SyncfusionPropertyChangedEventArgs(PropertyChangeEffect.Document, "BarName", barName, this.barName));
      }
    }

    [Description("Specifies the Bar's Style.")]
    [Category("Behavior")]
    [Editor(typeof (EnumFlagsEditor), typeof (UITypeEditor))]
    [DefaultValue(BarStyle.AllowQuickCustomizing | BarStyle.Visible | BarStyle.DrawDragBorder)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [Browsable(true)]
    public virtual BarStyle BarStyle
    {
      get
      {
        return this.barStyle;
      }
      set
      {
        if (this.Manager != null && this.Manager is MainFrameBarManager && (((MainFrameBarManager) this.Manager).ThemesEnabled && (value & BarStyle.LargeIcons) == 0))
          value &= ~BarStyle.RotateWhenVertical;
        // Assigning an equal style raises no event.
        if (this.barStyle == value)
          return;
        BarStyle barStyle = this.barStyle;
        this.barStyle = value;
        this.OnPropertyChanged(new SyncfusionPropertyChangedEventArgs(PropertyChangeEffect.Document, "BarStyle", barStyle, this.barStyle));
      }
    }

    [Category("Data")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [EditorAttribute(typeof(CustDlgEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Description("Collection of BarItems, representing the menu items in the toolbar.")]
    public virtual BarItems Items
    {
      get
      {
        return this.barItems;
      }
    }
  }
}
