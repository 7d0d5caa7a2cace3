/*
 * Wraps in a typed list the objects that the shared SIDLBrowser builds for each node of an
 * XmlNodeList.
 */
using System;
using System.Collections;
using System.Xml;

namespace SIDL {
  public class SIDLCollection : CollectionBase {
    public SIDLCollection(XmlNodeList xl) {
      Clear();
      for (int i=0;i<xl.Count;i++) {
        Add(SIDLBrowser.Instance.CreateObject(xl[i]));
      }
    }
    public SIDLBase this[int index]  {
      get {
        return (SIDLBase)List[index];
      }
      // Assignments through the indexer are ignored; entries come only from Add.
      set { 
      }
    }
    public int Add(SIDLBase value)  {
      return List.Add(value);
    }
    public bool Contains(SIDLBase value)  {
      return(List.Contains(value));
    }
  }
}
