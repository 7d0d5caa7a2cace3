/*
 * Menu bar item for the Syncfusion XP menus that also carries an ICommand, so code that works
 * through ICommandHolder can find the command bound to a menu entry. Every constructor only
 * forwards to BarItem, so Command stays null until it is assigned.
 */
using System;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using BELTATRA.Command;
using System.Windows.Forms;

namespace SIDLControls
{
    public class CBarItem : BarItem, ICommandHolder
    {
        /// <summary>
        /// A plain stored reference with no default and no checks; setting it twice keeps only the
        /// last command.
        /// </summary>
        private ICommand command;

        public ICommand Command
        {
            get { return command; }
            set { command = value; }
        }


        public CBarItem() : base() { }
        public CBarItem(string text) : base(text) { }
        public CBarItem(string text, EventHandler e) : base(text, e) { }
        public CBarItem(string text, EventHandler e, Shortcut s) : base(text, e, s) { }
        public CBarItem(MenuMerge mergeType, int mergeOrder, Shortcut shortcut, string text,
            EventHandler onClick, EventHandler onPopup, EventHandler onSelect): 
            base(mergeType, mergeOrder, shortcut, text, onClick, onPopup, onSelect){ }
    }
}
