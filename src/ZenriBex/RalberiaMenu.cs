/*
 * A top-down FlowLayoutPanel that shows its MenuItems as full-width rows. ItemsChanged rebuilds
 * the child controls from the collection and wires the Click and Left/Right key handlers on each
 * row. Activating a row marks it selected, removes every visible sub-item row, and, unless that
 * row's own sub-items were already showing, inserts them directly after it and raises
 * ItemDropDown. Tab order is renumbered after each change, and widths are reduced while the
 * vertical scrollbar is visible.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Design;

namespace ZenriBex
{
    partial class RalberiaMenu : FlowLayoutPanel
    {
        #region Properties

        /// <summary>
        /// Hidden from the designer and not serialized; the child rows are always rebuilt from
        /// MenuItems by ItemsChanged.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        new public Control.ControlCollection Controls
        {
            get { return base.Controls; }
        }

        #endregion

        #region Events

        public event RalberiaMenuItemDropDown ItemDropDown;

        /// <summary>
        /// Raised by Rozwin after an item's sub-items are inserted, with the menu as sender.
        /// </summary>
        protected virtual void OnItemDropDown(object sender, MenuItemDropDownEventArgs e)
        {
            if (ItemDropDown != null)
            {
                ItemDropDown(sender, e);
            }
        }

        #endregion

        private RalberiaMenuItemCollection _items;
        [Description("ToolStripItemsDescr")]
        [MergableProperty(false)]
        [Category("CatData")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RalberiaMenuItemCollection MenuItems
        {
            get { return _items; }
            // Assigning a collection rebuilds the rows at once; assigning null leaves the menu
            // empty.
            set
            {
                _items = value;
                ItemsChanged();
            }
        }

        public RalberiaMenu()
        {
            InitializeComponent();

            BackColor = Color.Red;
            // The collection keeps a reference to this menu so the collection editor can call
            // ItemsChanged after edits.
            _items = new RalberiaMenuItemCollection(this);
        }

        /// <summary>
        /// uaktualnia wygląd i właściwości (dzieci) elementów głównego menu.
        /// </summary>
        public void ItemsChanged()
        {
            SuspendLayout();
            // Clearing also removes any shown sub-items, so every open row is collapsed by a
            // rebuild.
            Controls.Clear();
            if (_items != null)
            {
                foreach (var item in _items)
                {
                    Controls.Add(item);

                    SetItemDefaultProperty(item);

                    item.ItemsChanged();

                    // Removing before adding leaves exactly one handler per row even though
                    // ItemsChanged runs many times, such as on every resize in the designer.
                    item.Click -= i_Click;
                    item.Click += i_Click;

                    item.KeyDown -= i_KeyDown;
                    item.KeyDown += i_KeyDown;
                }
            }

            ResumeLayout(true);
        }

        private void i_KeyDown(object sender, KeyEventArgs e)
        {
            RalberiaMenuItem item = sender as RalberiaMenuItem;
            if (item != null)
            {
                if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
                {
                    // Left and Right both toggle the row; RalberiaMenuItem marks these keys as
                    // input keys so they reach KeyDown.
                    zwinRozwin(item);
                }
            }
        }
        private void i_Click(object sender, EventArgs e)
        {
            RalberiaMenuItem item = sender as RalberiaMenuItem;
            if (item != null)
            {
                zwinRozwin(item);
            }
        }
        /// <summary>
        /// Toggles a row: its open state is read before ZwinAll removes the evidence, so activating
        /// an open row just closes it, while activating another row closes the old one and opens
        /// the new one.
        /// </summary>
        private void zwinRozwin(RalberiaMenuItem ss)
        {
            foreach (RalberiaMenuItem ralberiaMenuItem in _items)
            {
                ralberiaMenuItem.Selected = (ss == ralberiaMenuItem);
            }

            bool rozwin = Rozwiniety(ss);
            ZwinAll();
            if (!rozwin)
            {
                Rozwin(ss);
            }

            CheckScrollbar();
        }

        /// <summary>
        /// sprawdza czy element posiada dzieci, które są pokazane
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Rozwiniety(RalberiaMenuItem item)
        {
            // A row counts as open when any sub-item control now in the menu belongs to its
            // MenuItems.
            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i] is RalberiaMenuItemI)
                {
                    if (item.MenuItems.Contains((RalberiaMenuItemI)Controls[i]))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// dodaje widoczne dzieci danego elementu
        /// </summary>
        /// <param name="item"></param>
        public void Rozwin(RalberiaMenuItem item)
        {
            // Each sub-item is appended and then moved to the index just after its row; a row at
            // index 2 with three sub-items puts them at 3, 4 and 5 and pushes later rows down,
            // since the panel flows children in index order.
            int i = Controls.IndexOf(item);
            SuspendLayout();
            foreach (var itemI in item.MenuItems)
            {
                i++;
                Controls.Add(itemI);
                PerformLayout();
                Controls.SetChildIndex(itemI, i);
            }

            // Renumbering makes Tab follow the visual top-to-bottom order.
            resetTabIndex();

            ResumeLayout();
            OnItemDropDown(this, new MenuItemDropDownEventArgs(item));
        }

        /// <summary>
        /// wymusza przekciecie szerokości poprzez scrollbar
        /// </summary>
        private void CheckScrollbar()
        {
            // Reserves 20 pixels while the vertical scrollbar shows; for Width 267 and a 1-pixel
            // margin on each side, every row becomes 267 - 20 - 2 = 245 wide.
            var s = Width;

            if (VerticalScroll != null && VerticalScroll.Visible)
                s -= 20;

            foreach (Control control in Controls)
            {
                control.Width = s - control.Margin.Horizontal;
            }
        }

        /// <summary>
        /// wyłącza wszystkie widoczne dzieci menu
        /// </summary>
        public void ZwinAll()
        {
            SuspendLayout();
            int i = 0;
            // The index advances only when nothing was removed, because RemoveAt shifts the
            // following controls down by one.
            while (i < Controls.Count)
            {
                if (Controls[i] is RalberiaMenuItemI)
                {
                    Controls.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }

            resetTabIndex();

            ResumeLayout(true);
        }

        private void resetTabIndex()
        {
            for (int i = 0; i < Controls.Count; i++)
            {
                Controls[i].TabIndex = i;
            }
        }

        private void SetItemDefaultProperty(RalberiaMenuItem item)
        {
            // Width-2 matches the one-pixel left and right margins; the zero bottom margin packs
            // rows together.
            item.Width = Width - 2;
            item.Margin = new Padding(1, 1, 1, 0);
        }
        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);

            // Parsed as (Site != null && Site.DesignMode) || Controls.Count == 0: rows are rebuilt
            // at the new width on every designer resize, and at run time only while the menu has
            // no child controls.
            if (Site != null && Site.DesignMode || Controls.Count == 0)
                ItemsChanged();
        }
    }
}
