namespace Syncfusion.Windows.Forms.Tools {
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Text;

	public class TabData : ITabData, IDisposable {
		
    private Font font;

    // Colors
    private Color backColor = Color.Empty;

    // Strings
    protected string text = "";

    // Strings
    private string tooltip = "";

    // Numerics
    protected int imageIndex = -1;

    public TabData() {
    }

    /// <summary>
    /// Gets and sets the font for a given tab.
    /// </summary>
    public virtual Font Font {
      get {
        return font;
      }
      set {
        if (font != value) {
          font = value;
          this.OnBoundsAffected();
        }
      }
    }

    /// <summary>
    /// Gets and sets the background color of a given tab.
    /// </summary>
    public virtual Color BackColor {
      get {
        return backColor;
      }
      set {
        if (backColor != value) {
          backColor = value;

          OnPropertyChanged();
        }
      }
    }

    /// <summary>
    /// Gets and sets the text for a given tab.
    /// </summary>
    public virtual string Text {
      get {
        return text;
      }
      set {
        if (text != value) {
          text = value;

          OnBoundsAffected();
        }
      }
    }

    /// <summary>
    /// Gets and sets the ToolTip text for a given tab.
    /// </summary>
    public virtual string ToolTip {
      get {
        return tooltip;
      }
      set {
        tooltip = value;
      }
    }

    /// <summary>
    /// Gets and sets the image index for a given tab.
    /// </summary>
    public virtual int ImageIndex {
      get {
        return imageIndex;
      }
      set {

        if (imageIndex != value) {
          imageIndex = value;

          OnBoundsAffected();
        }
      }
    }

    /// <summary>
    /// Occurs to give notification that the bounds of a tab have changed.
    /// </summary>
    public event EventHandler BoundsAffected;

    /// <summary>
    /// Occurs when a property change.
    /// </summary>
    public event EventHandler PropertyChanged;

    /// <summary>
    /// Signals that the bounds of a given tab have changed.
    /// </summary>
    protected virtual void OnBoundsAffected() {
      if (BoundsAffected != null) {
        BoundsAffected(this, new EventArgs());
      }
    }

    /// <summary>
    /// Occurs when a property is changed.
    /// </summary>
    protected virtual void OnPropertyChanged() {
      if (PropertyChanged != null) {
        PropertyChanged(this, new EventArgs());
      }
    }


		~TabData() {
			Dispose(false);
		}

		public void Dispose() {			
			Dispose( true );
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose( bool disposing ) {
		}
	}



}
