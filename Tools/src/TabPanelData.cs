//
// this component is just a convenient way for grouping 
// several properties in a control. It is recommended to
// make these data structures public to facilitate data 
// sharing among applications.
//

namespace Syncfusion.Windows.Forms.Tools {

	using System;
	using System.Drawing;
  using System.Windows.Forms;

	public class TabPanelData : ITabPanelData {

    private String tabStyle = TabRenderer3D.TabStyleName;
    private ImageList imageList;
    private TabAlignment alignment = TabAlignment.Top;
    private SizeF tabSize = SizeF.Empty;
    private int tabGap = 0;

    private TabDataCollection tabCollection;
    private Control parent;

    private bool multiline = false;

    private int selectedIndex = -1;
    private TabSizeMode sizeMode = TabSizeMode.Normal;

    // Colors
    private Color backColor = Color.Empty;

    // Fonts
    private Font font = null;

    private StringAlignment textAlignmentH = StringAlignment.Center;
    private StringAlignment textAlignmentV = StringAlignment.Center;

    private RelativeImageAlignment imageAlignmentR = RelativeImageAlignment.LeftOfText;

    private bool rotateWhenVertical = false;

    // Padding
    private Point padding = TabControlExt.DEFAULT_PADDING;

    private Font activeTabFont;
    private Color activeTabColor, inactiveTabColor;

    private bool hotTrack = false; 
    private bool showToolTips = false;
    private bool dragAndDrop = false;

    // Behavior

    /// <summary>
    /// Gets and sets the tab style.
    /// </summary>
    public string TabStyle {
      get {
        return tabStyle;
      }
      set {
        if (tabStyle != value) {
          string old = tabStyle;
          tabStyle = value;

          OnPropertyChanged("TabStyle", old, tabStyle);
        }
      }
    }

    /// <summary>
    /// Gets and sets the alignment for the tabs.
    /// </summary>
    public TabAlignment Alignment {
      get {
        return alignment;
      }
      set {
        if (alignment != value) {
          TabAlignment old = alignment;
          alignment = value;

          OnPropertyChanged("Alignment", old, alignment);
        }
      }
    }

    /// <summary>
    /// Gets and sets the tab size for the tabs.
    /// </summary>
    public SizeF TabSize {
      get {
        return tabSize;
      }
      set {
        if (tabSize != value) {
          SizeF old = tabSize;
          tabSize = value;

          OnPropertyChanged("TabSize", old, tabSize);
        }
      }
    }

    /// <summary>
    /// Gets and sets how far apart tabs are.
    /// </summary>
    public int TabGap {
      get {
        return tabGap;
      }
      set {
        if (tabGap != value) {
          int old = tabGap;
          tabGap = value;

          OnPropertyChanged("TabGap", old, tabGap);
        }
      }
    }

    /// <summary>
    /// Gets and sets whether tabs should be multiline.
    /// </summary>
    public bool Multiline {
      get {
        return multiline;
      }
      set {
        if (multiline != value) {
          bool old = multiline;
          multiline = value;

          OnPropertyChanged("Multiline", old, multiline);
        }
      }
    }

    /// <summary>
    /// Gets and sets the image list from which tab icons are pulled.
    /// </summary>
    public virtual ImageList ImageList {
      get {
        return imageList;
      }
      set {
        if (imageList != value) {
          ImageList old = imageList;
          imageList = value;

          OnPropertyChanged("ImageList", old, imageList);

          if (old != null) {
            old.RecreateHandle -=  new EventHandler(ImageList_Recreated);
          }
          
          if (imageList != null) {
            imageList.RecreateHandle += new EventHandler(ImageList_Recreated);
          }
        }
      }
    }

    private void ImageList_Recreated(object sender, EventArgs e) {
      this.OnPropertyChanged("ImageList", ImageList, ImageList);
    }

    /// <summary>
    /// Gets and sets the index of the selected tab.
    /// </summary>
    public int SelectedIndex {
      get {
        //if selected index is more than the tab count then
        //make the selected element as last element and return.
        if (selectedIndex >= tabCollection.Count) {
          ChangeSelectedIndex(tabCollection.Count - 1);
        }
        //if selected index is -1 or greater than the tabcount, then make the selected index as the first item.
        if (selectedIndex < 0 || selectedIndex >= tabCollection.Count) {
          if (tabCollection.Count > 0) {
            ChangeSelectedIndex(0);
          }
        }

        return selectedIndex;
      }
      set {
        if (selectedIndex != value) {
          ChangeSelectedIndex(value);
        }
      }
    }

    /// <summary>
    /// Changes the selected index to the specified new index.
    /// </summary>
    /// <param name="index">The new selected index.</param>
    protected virtual void ChangeSelectedIndex(int index) {
      if (tabCollection.Count <= index) {
        throw new ArgumentOutOfRangeException();
      }
      
      // perform index validation
      if (index == -1) {
        if (tabCollection.Count > 0) {
          return;
        }
      }

      int oldIndex = selectedIndex;
      selectedIndex = index;

      // Selected index could be set to -1 before there are tabs in the control.
      // If that's the case, there's no need to notify anyone that the selected index changed.

      if (oldIndex != -1) {
        ((ITabPanelData) this).OnSelectedIndexChanged(oldIndex, selectedIndex);
      }
    }

    void ITabPanelData.OnSelectedIndexChanged(int previousIndex, int curIndex) {
     this.OnPropertyChanged("SelectedIndex", previousIndex, curIndex);
    }

    /// <summary>
    /// Gets and sets how tabs act when they run out of room to show themselves in a row.
    /// </summary>
    public TabSizeMode SizeMode {
      get {
        return sizeMode;
      }
      set {
        if (sizeMode != value) {
          TabSizeMode old = sizeMode;
          sizeMode = value;

          OnPropertyChanged("SizeMode", old, sizeMode);
        }
      }
    }

    /// <summary>
    /// Gets and sets the background color of the tabs.
    /// </summary>
    public Color BackColor {
      get {
        return backColor;
      }
      set {
        if (value != backColor) {
          Color oldValue = backColor;
          backColor = value;

          OnPropertyChanged("BackColor", oldValue, value);
        }
      }
    }

    /// <summary>
    /// Gets and sets the font for text in the tab panel.
    /// </summary>
    public Font Font {
      get {
        return font;
      }
      set {
        if (value != font) {
          Font old = font;
          font = value;

          OnPropertyChanged("Font", old, value);
        }
      }
    }

    /// <summary>
    /// Gets and sets the text alignment inside each tab.
    /// </summary>
    public StringAlignment TextAlignment {
      get {
        return textAlignmentH;
      }
      set {
        if (textAlignmentH != value) {
          StringAlignment old = textAlignmentH;
          textAlignmentH = value;

          OnPropertyChanged("TextAlignment", old, textAlignmentH);
        }
      }
    }

    /// <summary>
    /// Gets and sets the text alignment inside each tab.
    /// </summary>
    public StringAlignment TextLineAlignment {
      get {
        return textAlignmentV;
      }
      set {
        if (textAlignmentV != value) {
          StringAlignment old = textAlignmentV;
          textAlignmentV = value;

          OnPropertyChanged("TextLineAlignment", old, textAlignmentV);
        }
      }
    }

    /// <summary>
    /// Gets and sets where the icon is in relation to tab text.
    /// </summary>
    public RelativeImageAlignment ImageAlignmentR {
      get {
        return imageAlignmentR;
      }
      set {
        if (imageAlignmentR != value) {
          RelativeImageAlignment old = imageAlignmentR;
          imageAlignmentR = value;

          OnPropertyChanged("ImageAlignmentR", old, imageAlignmentR);
        }
      }
    }

    /// <summary>
    /// Defines whether the text should be rotated for right or left tab alignment
    /// </summary>
    public bool RotateTextWhenVertical {
      get {
        return rotateWhenVertical;
      }
      set {
        if (rotateWhenVertical != value) {
          this.rotateWhenVertical = value;

          OnPropertyChanged("RotateTextWhenVertical", !rotateWhenVertical, rotateWhenVertical);
        }
      }
    }

    /// <summary>
    /// Gets and sets the padding for the text inside of tabs.
    /// </summary>
    public Point Padding {
      get {
        return padding;
      }
      set {
        if (padding != value) {
          Point old = padding;
          padding = value;

          OnPropertyChanged("Padding", old, padding);
        }
      }
    }

    /// <summary>
    /// Gets and sets whether tabs should animate highlighting when the mouse hovers over them.
    /// </summary>
    public bool HotTrack {
      get {
        return hotTrack;
      }
      set {
        this.hotTrack = value;
      }
    }

    /// <summary>
    /// Gets and sets whether tooltips for tab individual tabs are shown.
    /// </summary>
    public bool ShowToolTips {
      get {
        return showToolTips;
      }
      set {
        this.showToolTips = value;
      }
    }

    /// <summary>
    /// Gets and sets whether the user is allowed to move tabs by dragging them.
    /// </summary>
    public bool UserMoveTabs {
      get {
        return dragAndDrop;
      }
      set {
        this.dragAndDrop = value;
      }
    }

    /// <summary>
    /// Gets a collection of all of the tabs in the tab panel.
    /// </summary>
    public TabDataCollection TabsData {
      get {
        return tabCollection;
      }
    }

    /// <summary>
    /// Creates a new instance of tab data. Used each time a tab is added to the collection.
    /// </summary>
    /// <returns>The new tab data.</returns>
    public virtual ITabData CreateNewTabData() {
      return new TabData();
    }

    /// <summary>
    /// Constructs a new instance of TabPanelData for the specified parent control.
    /// </summary>
    /// <param name="parent">The control that owns the tab panel.</param>
    public TabPanelData(Control parent) {
      tabCollection = new TabDataCollection(this);
      this.parent = parent;
    }

    public Font ActiveTabFont {
      get {
        return activeTabFont;
      }
      set {
        if (activeTabFont != value) {
          Font old = activeTabFont;
          activeTabFont = value;

          OnPropertyChanged("ActiveTabFont", old, activeTabFont); 
        }
      }
    }

    public Color ActiveTabColor {
      get {
        return activeTabColor;
      }
      set {
        if (activeTabColor != value) {
          Color old = activeTabColor;
          activeTabColor = value;

          OnPropertyChanged("ActiveTabColor", old, activeTabColor);
        }
      }
    }

    public Color InactiveTabColor {
      get {
        return inactiveTabColor;
      }
      set {
        if (inactiveTabColor != value) {
          Color old = inactiveTabColor;
          inactiveTabColor = value;

          OnPropertyChanged("InactiveTabColor", old, inactiveTabColor);
        }
      }
    }

    /// <summary>
    /// Occurs when any properties in the tabpanel data change.
    /// </summary>
    public event TabPanelPropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Fires the PropertyChanged event.
    /// </summary>
    /// <param name="property">The name of the changed property.</param>
    /// <param name="oldValue">The previous value.</param>
    /// <param name="newValue">The new value.</param>
    protected void OnPropertyChanged(string property, Object oldValue, Object newValue) {
      if (PropertyChanged != null) {
        PropertyChanged(this, new TabPanelPropertyChangedEventArgs(property, oldValue, newValue));
      }
    }
	}
}
