using System.Drawing;
using System.Xml;
using System.ComponentModel ;
using System.Windows.Forms ;
using System.Drawing.Drawing2D ;
using System.Drawing.Design;
using System.Drawing.Imaging ;
using System.ComponentModel.Design;
using System.Runtime.Serialization.Formatters.Binary; 
using System.Runtime.Remoting.Messaging; 
using System.Xml.XPath ;

namespace SIDL
{
	/// <summary>
	/// RGBEditor provides the user interface for the RGB color.
	/// </summary>
	public class RGBEditor : System.Drawing.Design.UITypeEditor
	{
		/// <summary>
		/// Returns true because the class paints the value.
		/// </summary>
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{ 
			return true;
		}

	
		public override void PaintValue(System.Drawing.Design.PaintValueEventArgs pe)
		{

			RGB r = (RGB)pe.Value;
			using(SolidBrush brush = new SolidBrush(Color.FromArgb(r.Alpha, r.R, r.G, r.B)))
			{

				pe.Graphics.FillRectangle(brush,pe.Bounds);
			}
		}
	}

	/// <summary>
	/// ReferenceEditor provides the user interface for the Reference
	/// class because it's a class not just a string
	/// </summary>
	public class ReferenceEditor : UITypeEditor
	{
		public ReferenceEditor()
		{
		}
	}

	public class XML : Class
	{
		public XML()
		{
		}
	}

	/// <summary>
	/// Event triggered when a node attribute has changed.
	/// </summary>
	public delegate void ItemAttributeChangedHandler(object sender, XmlNodeChangedEventArgs e);

	public delegate void NodeValueChangedHandler (object sender, NodeValueChangedArgs e);
}
