/*
 * Contract for a grid row group: display text, grouping value, collapsed state, sort direction,
 * column, item count and height; groups compare and clone.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace ZenriBex
{
    interface IRalberiaGridGroup : IComparable, ICloneable
    {
        string Text { get; set; }
        object Value { get; set; }
        bool Collapsed { get; set; }
        ListSortDirection SortDirection { get; set; }
        DataGridViewColumn Column { get; set; }
        int ItemCount { get; set; }
        int Height { get; set; }
        bool ShowItemsCount { get; set; }
    }
}
