/*
 * A menu item that holds a list of child forms and the active one. Clicking it opens a dialog
 * listing them. When the user confirms, the chosen form is activated and focus moves to its active
 * control.
 */
using Syncfusion.Documentation;
using Syncfusion.Windows.Forms;
using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
  [DocumentationExclude]
  public class MdiListMoreWindowsItem : StandAloneBarItem
  {
    public Form[] forms = (Form[]) null;
    public Form active = (Form) null;

    public MdiListMoreWindowsItem(Form active, Form[] all)
    {
      this.forms = all;
      this.active = active;
    }

    protected override void OnItemClicked(EventArgs args)
    {
      // Without a form list, a click does nothing.
      if (this.forms == null)
        return;
      // Any exception from showing the dialog or activating the chosen form is caught and
      // discarded, so the click handler never throws.
      try
      {
        MdiWindowDialog mdiWindowDialog = new MdiWindowDialog();
        try
        {
          mdiWindowDialog.SetItems(this.active, this.forms);
          if (mdiWindowDialog.ShowDialog() != DialogResult.OK)
            return;
          mdiWindowDialog.ActiveChildForm.Activate();
          // Focus is moved only when the chosen form has an active control that does not already
          // hold focus.
          if (mdiWindowDialog.ActiveChildForm.ActiveControl != null)
          {
            if (!mdiWindowDialog.ActiveChildForm.ActiveControl.Focused)
              mdiWindowDialog.ActiveChildForm.ActiveControl.Focus();
          }
        }
        finally
        {
          // The dialog is disposed whether the user confirmed or cancelled.
          if (mdiWindowDialog != null)
            ((IDisposable) mdiWindowDialog).Dispose();
        }
      }
      catch
      {
      }
    }
  }
}
