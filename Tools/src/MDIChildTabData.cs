/*
 * Ties a tab to an MDI child form. The tab's caption comes from the form, and its icon depends on
 * the manager's setting. The form's focus and caption events select and re-lay out the tab, from
 * the constructor until Dispose detaches them.
 */
using System;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public class MDIChildTabData : TabData
    {
        private Form mdiChild;
        private ITabPanelData tabPanelData;
        private TabbedMDIManager manager;

        public MDIChildTabData(ITabPanelData tabPanelData, Form mdiChild, TabbedMDIManager manager) :
            base()
        {
            this.manager = manager;
            this.tabPanelData = tabPanelData;
            this.mdiChild = mdiChild;
            // Until Dispose runs, the form holds a reference to this object through these
            // handlers.
            this.mdiChild.GotFocus += new EventHandler(MDIChild_Focused);
            this.mdiChild.TextChanged += new EventHandler(MDIChild_TextChanged);
        }

        public Form MdiChild
        {
            get
            {
                return mdiChild;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && mdiChild!=null)
            {
                mdiChild.GotFocus -= new EventHandler(MDIChild_Focused);
                mdiChild.TextChanged -= new EventHandler(MDIChild_TextChanged);
                mdiChild = null;
            }
            base.Dispose (disposing);
        }

        private void MDIChild_TextChanged(object sender, EventArgs e)
        {
            OnBoundsAffected();
        }

        private void MDIChild_Focused(object sender, EventArgs e)
        {
            // Selects this tab when the form gets focus; IndexOf gives -1 if this object is not in
            // the panel's TabsData.
            tabPanelData.SelectedIndex = tabPanelData.TabsData.IndexOf(this);
        }

        public override string Text
        {
            get
            {
                return mdiChild.Text;
            }
            // The caption always comes from the form, so assigned text is discarded.
            set
            {
            }
        }

        public override int ImageIndex
        {
            get
            {
                // The stored index is kept while icons are off, so turning UseIconsInTabs back on
                // shows it again.
                if (manager.UseIconsInTabs)
                {
                    return base.ImageIndex;
                }
                else
                {
                    return -1;
                }
            }
            set
            {
                base.ImageIndex = value;
            }
        }
    }
}
