using System.Windows.Forms;
using System.ComponentModel;

namespace SIDL
{
///<summary>
///SIDL Simple Text Markup Language box - can display styled text similar to HTML
///</summary>
    [TypeConverter(typeof(ReferenceConverter))]
    public class STMLbox : Control
    {
        public STMLbox() : base()
        {
        }
        public void CreateOnParent(string elementName)
        {
            Node = Parent.Node.AppendChild(Parent.Node.OwnerDocument.CreateElement(elementName));
        }
    }
}
