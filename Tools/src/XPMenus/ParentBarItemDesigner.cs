/*
 * Supplies the design-time verb for a ParentBarItem. The verb collection is built once, on first
 * request, and holds a single verb whose handler clears the item's recorded item and separator
 * position changes.
 */
using Syncfusion.Collections;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
  internal class ParentBarItemDesigner : ComponentDesigner
  {
    private static string VerbCaption = "Fallback to Inherited State";
    private DesignerVerbCollection verbs;

    public override DesignerVerbCollection Verbs
    {
      get
      {
        if (this.verbs == null)
        {
          this.verbs = new DesignerVerbCollection();
          this.verbs.Add(new DesignerVerb(ParentBarItemDesigner.VerbCaption, new EventHandler(this.OnFallback)));
        }
        return this.verbs;
      }
    }

    private void OnFallback(object sender, EventArgs eevent)
    {
      ParentBarItem component = this.Component as ParentBarItem;
      if (component == null)
        return;
      // Both lists are nulled together, so item order and separator order are reset as a pair and
      // do not drift out of step.
      component.UpdatedBarItemPositions = (IntListDesignTime) null;
      component.UpdatedSeparatorPositions = (IntListDesignTime) null;
    }
  }
}
