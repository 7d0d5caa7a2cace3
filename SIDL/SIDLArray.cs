/*
 * Holds SIDL objects in an ArrayList that the property grid edits through CustomCollectionEditor,
 * with an indexer typed to SIDLBase.
 */
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace SIDL {
  [Editor(typeof(SIDL.CustomCollectionEditor),typeof(System.Drawing.Design.UITypeEditor))]
  public class SIDLArray : ArrayList {
    public SIDLArray():base()
    {
    }
    public SIDLArray(ICollection ic):base(ic)
    {
    }
    /// <summary>
    /// Fills the list with i null slots so callers such as CreateObjects can assign by index.
    /// </summary>
    public SIDLArray(int i):base() {
      for (int x=0;x<i;x++) {
        Add(null);
      }
    }
    public new SIDLBase this [int index] {
      get {
        return (SIDLBase)base[index];
      }
      set {
        base[index]=value;
      }
    }
  }
}
