/*
 * Exposes an XmlNodeList through IList so it can be a data-binding source. Reads go to the wrapped
 * list, while every mutating member does nothing and IsReadOnly and IsFixedSize report true. The
 * class also acts as its own enumerator through a position cursor that is separate from the one
 * GetEnumerator returns.
 */
using System;
using System.Collections;
using System.Xml;

namespace SIDL {

  public class XmlNodeBindableList : IList , IEnumerable , IEnumerator {
    private XmlNodeList mList;
    /// <summary>
    /// Creates a class that wraps an XmlNodeList so it can be a data source for a 
    /// DataGrid that has a DataTableStyle. That in conjunction with a custom DataColumnStyle
    /// (XmlBindableColumn) allows you to bind to a background color.
    /// </summary>
    /// <param name="xnl">XmlNodeList to wrap.</param>
    private XmlNodeList List {
      get {
        return mList;
      }
      set {
        mList=value;
      }
    }
    /// <summary>
    /// Cursor for the IEnumerator members: -1 is before the first node, and Reset restores it.
    /// </summary>
    private int position=-1;
    public XmlNodeBindableList(XmlNodeList xnl) {
      List=xnl;
    }

    #region IList Members

    public void RemoveAt(int index)
    {
    }

    public void Insert(int index, object value)
    {
    }

    public void Remove(object value)
    {
    }

    /// <summary>
    /// Reports true for any value without looking at the list.
    /// </summary>
    public bool Contains(object value)
    {
      return true;
    }

    public void Clear()
    {
    }

    /// <summary>
    /// Compares by reference, so an equal but distinct node gives -1; a value that is not an
    /// XmlNode throws InvalidCastException at the cast.
    /// </summary>
    public int IndexOf(object value)
    {
      XmlNode xn=(XmlNode)value;
      for (int i=0;i<this.List.Count;i++) {
        if (xn==this.List[i]) {
          return i;
        }
      }
      return -1; 
    }

    public int Add(object value)
    {
      return 0;
    }

    public bool IsReadOnly
    {
      get
      {
        return true;
      }
    }

    object System.Collections.IList.this[int index]
    {
      get
      {
        return List[index];
      }
      set
      {
      }
    }
    public XmlNode this [int index] {
      get {
        return List[index];
      }
      set {
      }
    }

    public bool IsFixedSize
    {
      get
      {
        return true;
      }
    }

    #endregion

    #region ICollection Members

    /// <summary>
    /// Copies the nodes into an ArrayList first so ArrayList.CopyTo does the bounds and type checks
    /// on array.
    /// </summary>
    public void CopyTo(Array array, int index)
    {
      ArrayList al=new ArrayList();
      for (int i=0;i<List.Count;i++) {
        al.Add(List[i]);
      }
      al.CopyTo(array,index); 
    }

    public bool IsSynchronized
    {
      get
      {
        return false;
      }
    }

    public int Count
    {
      get
      {
        return List.Count;  
      }
    }

    public object SyncRoot
    {
      get
      {
        return this;
      }
    }

    #endregion

    #region IEnumerable Members

    /// <summary>
    /// Returns the XmlNodeList's own enumerator, which neither uses nor moves position.
    /// </summary>
    public IEnumerator GetEnumerator()
    {
      return List.GetEnumerator();
    }

    #endregion

    #region IEnumerator Members

    public void Reset()
    {
      position=-1;
    }

    public bool MoveNext()
    {
      // With 3 nodes, calls starting from -1 move to 0, 1 and 2 and return true; the fourth moves
      // to 3 and returns false.
      position++;
      if (position<List.Count) {
        return true;
      }
      return false; 
    }

    object System.Collections.IEnumerator.Current
    {
      get
      {    
        return List[position];
      }
    }
    public XmlNode Current {
      get {
        return List[position];
      }
    }

    #endregion
  }
}
