using System;

namespace SIDL {

  public class RuntimeBrowsableFilter:Attribute {
    public string Name=null;
    public int TheNumber=0;
    /// <summary>
    /// Named filter numbers; 0 is the default filter.
    /// </summary>
    public enum Filter {
      NotBrowsable=0
    }
    /// <summary>
		/// Create a BrowsableFilter, By default, TheNumber will be set to 0.
		/// </summary>
		/// <param name="number">Integer</param>
		public RuntimeBrowsableFilter(int number){
			TheNumber=number;
		}

		/// <summary>
		/// Create a BrowsableFilter from one of the named filters.
		/// </summary>
		public RuntimeBrowsableFilter(Filter filter):this((int)filter){
		}

		/// <summary>
		/// Override IsDefaultAttribute 
		/// This property is generally inherited from a base class
		/// but really there is no concept of a default filer
		/// so overriding to set it to false unless really mean that the number is 0.
		/// </summary>
		/// <returns>boolean</returns>
		public override bool IsDefaultAttribute(){
      if (TheNumber==0) {
        return true;
      }
      return false;
		}
  }
}
