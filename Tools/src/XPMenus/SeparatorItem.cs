/*
 * A stand-alone item whose Text always reads "-" and ignores assignments.
 */
namespace Syncfusion.Windows.Forms.Tools.XPMenus {

	internal class SeparatorItem : StandAloneBarItem {

		public override string Text {
			get { 
				return "-"; 
			}
			set {
			}
		}
	}
}
