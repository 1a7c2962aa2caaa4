/*
 * Delegate signature for menu item drop-down events with MenuItemDropDownEventArgs.
 */
using System.Windows.Forms;

namespace ZenriBex
{
    delegate void RalberiaMenuItemDropDown(object sender, MenuItemDropDownEventArgs e);

}
