/*
 * Submenu header for the Syncfusion XP menus that also holds an ICommand through ICommandHolder,
 * matching CBarItem for entries that open child items. Its constructors forward to ParentBarItem
 * and never set a command, so Command is null until it is assigned.
 */
using System;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using System.Windows.Forms;
using BELTATRA.Command;

namespace SIDLControls
{
    public class CParentBarItem : ParentBarItem, ICommandHolder
    {

        private ICommand command;

        public ICommand Command
        {
            get { return command; }
            set { command = value; }
        }

        #region constructors

        public CParentBarItem() : base() { }

        public CParentBarItem(string text) : base(text) { }

        public CParentBarItem(string text, Shortcut s) : base(text, s) { }

        public CParentBarItem(MenuMerge mergeType, int mergeOrder, Shortcut shortcut, string text,
            EventHandler onPopup, EventHandler onSelect): 
            base(mergeType, mergeOrder, shortcut, text, onPopup, onSelect){ }
        #endregion
    }
}
