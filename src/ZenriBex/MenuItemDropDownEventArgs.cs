/*
 * Event arguments for a menu item drop-down that carry one menu item, set once in the constructor
 * and exposed read-only through Item.
 */
using System;

namespace ZenriBex
{
    #region Events Stuff

    internal class MenuItemDropDownEventArgs : EventArgs
    {
        private RalberiaMenuItem _item;

        /// <summary>
        /// The menu item being accessed.
        /// </summary>
        public RalberiaMenuItem Item => _item;

        /// <summary>
        /// The item is stored without a null check, so Item returns whatever was passed, including
        /// null.
        /// </summary>
        public MenuItemDropDownEventArgs(RalberiaMenuItem item)
        {
            _item = item;
        }
    }

    #endregion

}
