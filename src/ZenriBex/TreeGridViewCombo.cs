/*
 * A combo box that replaces its native list with a popup tree grid built from a DataTable.
 * Assigning DataSource runs BuildTree, which creates one tree column and up to three hidden
 * columns from the table, binds the grid, and places it in a ToolStripDropDown sized from
 * DropDownWidth and DropDownHeight. When the native drop-down notification arrives, WndProc calls
 * ShowDropDown instead of the base handler; ShowDropDown expands and highlights the tree and shows
 * the popup. Clicking a row or pressing Enter runs select, which writes SelectedValue and Text
 * back to the combo. The ReadOnly flag blocks opening the popup and typing, and shows an overlay
 * label on the button area.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZenriBex
{
    /// <summary>
    /// Kontrolka drzewkowa z combo
    /// <para>SzerokoscDrzewka ustawienie szerokości drzewka</para>
    /// </summary>
    class TreeGridViewCombo : ComboBox
    {
        #region Variables

        /// <summary>
        /// https://msdn.microsoft.com/en-us/library/66abd30t.aspx
        /// </summary>
        private const int WM_USER = 0x0400;
        /// <summary>
        /// WM_USER + 0x1C00 gives 0x2000, so WM_REFLECT + WM_COMMAND below is 0x2111: a WM_COMMAND
        /// that the parent reflects back to this control.
        /// </summary>
        private const int WM_REFLECT = WM_USER + 0x1C00;

        private const int WM_COMMAND = 0x0111;
        /// <summary>
        /// Notification code carried in the high word of a reflected WM_COMMAND's wParam when the
        /// list is about to drop down.
        /// </summary>
        private const int CBN_DROPDOWN = 7;

        /// <summary>
        /// The grid is wrapped in treeViewHost, which is placed in dropDown; BuildTree creates a
        /// new host on every call and replaces the popup's items with it.
        /// </summary>
        private TreeGridView treeView;
        private ToolStripControlHost treeViewHost;
        private ToolStripDropDown dropDown;

        #endregion

        #region Properties

        private Color disabledColor = Color.Gray;
        [Description("TextBoxReadOnlyDescr")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("CatBehavior")]

        public Color DisabledColor
        {
            get { return disabledColor; }
            set { disabledColor = value; }
        }

        private FontStyle disabledFont = FontStyle.Italic;
        [Description("TextBoxReadOnlyDescr")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("CatBehavior")]

        public FontStyle DisabledFont
        {
            get { return disabledFont; }
            set { disabledFont = value; }
        }

        private List<DataGridViewColumn> columnList;

        /// <summary>
        /// Extra grid columns supplied by the caller; BuildTree appends them after the four columns
        /// it builds itself, so their indexes start at 4.
        /// </summary>
        public List<DataGridViewColumn> ColumnListAdd
        {
            get { return columnList; }
            set { columnList = value;
            // Setting a non-null list clears the tree nodes, appends each column, and rebuilds the
            // tree from the current table; setting null only stores it.
            if (columnList != null)
            {
                treeView.Nodes.Clear();
                foreach (var _col in columnList)
                {
                    treeView.Columns.Add(_col);
                }
                treeView.BuildTree(_datasource);
            }
            }
        }


        /// <summary>
        /// Width of the first (tree) column; BuildTree reads it when it creates that column.
        /// </summary>
        private int szerokosc = 100;
        public int SzerokoscDrzewka
        {
            get { return szerokosc; }
            set {
                szerokosc = value;
                // The live column is resized only when the new width differs from 100 and columns
                // exist, so setting 100 again does not change a column that is already wider.
                if (szerokosc != 100 && treeView.Columns.Count > 0)
                {
                    treeView.Columns[0].Width = szerokosc;
                }               
            }
        }

        /// <summary>
        /// Gets/Sets the width of the drop-down portion of a combo box.
        /// </summary>
        [Category("CatBehavior")]
        [Description("ComboBoxDropDownWidthDescr")]
        public new int DropDownWidth
        {
            get
            {
                // BuildTree reads this value into the popup width, so a change takes effect only
                // on the next BuildTree.
                return base.DropDownWidth;
            }
            set
            {
                base.DropDownWidth = value;
            }
        }



        /// <summary>
        /// Gets/Sets the height of the drop-down portion of a combo box.
        /// </summary>
        public new int DropDownHeight
        {
            get
            {
                return base.DropDownHeight;
            }
            set
            {
                // MaxDropDownItems writes here through the computed row height; like the width,
                // BuildTree reads it when sizing the popup.
                if (base.DropDownHeight != value)
                {
                    base.DropDownHeight = value;
                }
            }
        }

        /// <summary>
        /// Dostęp do kontrolki TreeGrid
        /// </summary>
        public TreeGridView WyciagTreeGridView
        {
            get { return treeView; }
        }

        private bool readonl;
        private TransparentLabel readOnlyLabel;

        /// <summary>
        /// To retrieve or hide the cursor in ComboBox.
        /// </summary>
        [DefaultValue(false)]
        [Description("TextBoxReadOnlyDescr")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("CatBehavior")]
        public bool ReadOnly
        {
            // Stored only; TreeGridViewCombo_MouseEnter, the key handlers and WndProc read it at
            // the moment they run.
            get { return readonl; }
            set
            {
                readonl = value;
            }
        }

        public object SelectedValue
        {
            get
            {
                // Only a DataRow item gives a value, read from its ValueMember column; any other
                // object, or no selection, gives null.
                if (_selectedItem != null && _selectedItem is DataRow)
                    return (_selectedItem as DataRow)[this.ValueMember];
                return null;
            }
            set
            {
                // Setting null clears the selection; otherwise the table is searched row by row
                // and the first row whose ValueMember cell Equals the value becomes SelectedItem,
                // and SelectedValueChanged is raised whether or not a row matched.
                if (SelectedValue != value)
                {
                    SelectedItem = null;
                    if (value != null)
                        for (int i = 0; i < _datasource.Rows.Count; i++)
                        {
                            if (_datasource.Rows[i][this.ValueMember].Equals(value))
                            {
                                SelectedItem = _datasource.Rows[i];
                                break;
                            }
                        }
                    OnSelectedValueChanged(new EventArgs());
                }
            }
        }

        private object _selectedItem;
        public object SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                // The item is cleared and Text emptied first, so if the value is not a row of the
                // table, nothing stays selected and Text stays "".
                if (_selectedItem != value)
                {
                    _selectedItem = null;
                    this.Text = "";
                    if (value != null)
                    {
                        for (int i = 0; i < _datasource.Rows.Count; i++)
                        {
                            if (_datasource.Rows[i].Equals(value))
                            {
                                this.Text = _datasource.Rows[i][this.DisplayMember].ToString();
                                _selectedItem = value;
                                // Both the grid and the base ComboBox receive the new value so
                                // that all three agree.
                                treeView.SelectedValue = SelectedValue;
                                base.SelectedValue = SelectedValue;

                                // Scrolls the grid to the row's table index i, or to the last grid
                                // row when the grid has fewer rows; e.g. i = 40 with 30 grid rows
                                // scrolls to row 29.
                                if (treeView.Rows.Count > 0)
                                {
                                    if (treeView.Rows.Count > i)
                                    {
                                        treeView.FirstDisplayedScrollingRowIndex = i;
                                    }
                                    else
                                    {
                                        treeView.FirstDisplayedScrollingRowIndex = treeView.Rows.Count - 1;
                                    }
                                }
                                break;
                            }
                        }
                    }

                    OnSelectedItemChanged(EventArgs.Empty);
                }
            }
        }

        public new int MaxDropDownItems
        {
            get
            {
                return base.MaxDropDownItems;
            }
            set
            {
                // The item count is capped at the table's row count, e.g. 8 requested with 5 rows
                // stores 5.
                if (_datasource != null)
                {
                    base.MaxDropDownItems = Math.Min(value, _datasource.Rows.Count);
                }
                else
                {
                    base.MaxDropDownItems = value;
                }
                // The height fits the header plus the visible rows plus 3 pixels; with a 23 px
                // header, 8 items and 22 px rows this gives 23 + 176 + 3 = 202.
                DropDownHeight = treeView.ColumnHeadersHeight
                               + (base.MaxDropDownItems * treeView.RowTemplate.Height) + 3;
            }
        }

        private bool _canWrite;
        public bool CanWrite
        {
            get
            {
                return _canWrite;
            }
            set
            {
                _canWrite = value;
            }
        }

        private System.Data.DataTable _datasource;
        [DefaultValue(typeof(object), null)]
        public new System.Data.DataTable DataSource
        {
            get
            {
                return _datasource;
            }
            set
            {
                // A null table is stored without rebuilding, so the grid keeps its earlier columns
                // and data.
                _datasource = value;
                if (_datasource != null)
                    this.BuildTree();
            }
        }

        #region Tree

        /// <summary>
        /// BuildTree passes this column name to the tree column as its parent-id source, so it must
        /// be set before DataSource to take effect.
        /// </summary>
        [Browsable(true)]
        [Category("Dane")]
        [Editor("System.Windows.Forms.Design.DataGridViewColumnDataPropertyNameEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [Description("DataGridView_ColumnDataPropertyNameDescr")]
        [DefaultValue(null)]
        public string ValueParentMember { get; set; }

        /// <summary>
        /// BuildTree passes this column name to the tree column as its flag source; like
        /// ValueParentMember, it is read only when the tree is built.
        /// </summary>
        [Browsable(true)]
        [Category("Dane")]
        [Editor("System.Windows.Forms.Design.DataGridViewColumnDataPropertyNameEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [Description("DataGridView_ColumnDataPropertyNameDescr")]
        [DefaultValue(null)]
        public string AktywnyMember { get; set; }

        #endregion

        #endregion

        public TreeGridViewCombo()
        {
            dropDown = new ToolStripDropDown();
            dropDown.AutoSize = false;
            // When the popup gains focus, focus moves on to the grid so that arrow keys and Enter
            // reach it.
            dropDown.GotFocus += new EventHandler(dropDown_GotFocus);
            // treeView
            treeView = new TreeGridView();
            // Single full-row selection, with no resizing or reordering, keeps one highlighted row
            // that select can read.
            treeView.MultiSelect = false;
            treeView.AutoSize = false;
            treeView.ShowLines = true;
            treeView.CellBorderStyle = DataGridViewCellBorderStyle.None;
            treeView.RowHeadersVisible = false;
            treeView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            treeView.AllowUserToOrderColumns = false;
            treeView.AllowUserToResizeColumns = false;
            treeView.AllowUserToResizeRows = false;
            treeView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            treeView.BorderStyle = BorderStyle.None;
            treeView.CellMouseClick += new DataGridViewCellMouseEventHandler(treeView_CellMouseClick);
            treeView.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(treeView_CellMouseDoubleClick);
            treeView.KeyPress += new KeyPressEventHandler(treeView_KeyPress);
            treeView.KeyDown += new KeyEventHandler(treeView_KeyDown);
        }

        void treeView_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits the single selected row; the key is marked handled whether or not a
            // row was selected.
            if (e.KeyCode == Keys.Return)
            {
                if (treeView.SelectedRows.Count == 1)
                {
                    select(treeView.SelectedRows[0]);
                }
                e.Handled = true;
            }
        }

        void dropDown_GotFocus(object sender, EventArgs e)
        {
            treeView.Focus();
        }

        void treeView_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' && treeView.SelectedRows.Count == 1)
            {
                select(treeView.SelectedRows[0]);
            }
        }

        private void select(DataGridViewRow row)
        {
            // A row is accepted only when its fourth grid column (the table's fourth column)
            // converts to true; otherwise the click or key leaves the value unchanged and the
            // popup open.
            if (Convert.ToBoolean(row.Cells[3].Value))
            {
                // The third grid column holds the table's third column, which is compared to
                // SelectedValue here and in ShowDropDown.
                SelectedValue = row.Cells[2].Value;
                // Text is set after SelectedValue, so the tree cell's text replaces what the
                // SelectedItem setter wrote.
                this.Text = (row.Cells[0].Value != null) ? row.Cells[0].Value.ToString() : "";
                dropDown.Hide();
            }
        }

        void treeView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Negative row indexes come from header clicks, which are ignored.
            if (e.RowIndex >= 0)
                select(treeView.Rows[e.RowIndex]);
        }

        void treeView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0)
                select(treeView.Rows[e.RowIndex]);
        }

        public void BuildTree()
        {
            // The popup takes its size from the current DropDownWidth and DropDownHeight; the host
            // and grid are made 3 px smaller so they fit inside it.
            dropDown.Width = this.DropDownWidth;
            dropDown.Height = this.DropDownHeight;

            //Build columns
            treeView.Columns.Clear();
            int i = 0;
            // The counter advances only on branches that add a column, so the first table column
            // becomes the tree column and the second to fourth become hidden text columns; columns
            // after the fourth are skipped. A table with fewer than four columns leaves grid
            // indexes 2 or 3 missing, which select and ShowDropDown read.
            foreach (DataColumn _column in _datasource.Columns)
            {
                if (i == 0)
                {
                    TreeGridColumn _col = new TreeGridColumn();
                    _col.Width = szerokosc;
                    // The tree column binds to DisplayMember and ValueMember rather than to the
                    // table column being visited, so only its position is taken from the loop.
                    _col.DataPropertyName = this.DisplayMember;
                    _col.DataPropertyNameForId = this.ValueMember;
                    _col.DataPropertyNameForParentId = ValueParentMember;
                    _col.DataPropertyNameForAktywny = AktywnyMember;

                    treeView.Columns.Add(_col);
                    i++;
                }
                else if (i == 1 || i == 2 || i == 3)
                {
                    DataGridViewTextBoxColumn _col = new DataGridViewTextBoxColumn();
                    _col.Visible = false;
                    _col.DataPropertyName = _column.ColumnName;
                    treeView.Columns.Add(_col);
                    i++;
                }
            }

            if (columnList != null)
                treeView.Columns.AddRange(columnList.ToArray());

            //Now build the tree
            treeView.DataSource = _datasource;

            treeViewHost = new ToolStripControlHost(treeView);
            treeViewHost.AutoSize = false; // false ustawienie wartośći // true default wartość
            treeViewHost.Height = dropDown.Height - 3;
            treeViewHost.Width = dropDown.Width - 3;

            treeView.Height = treeViewHost.Height; //Potrzebne dla przewijania
            // The mouse and key handlers are attached on each BuildTree call, not once in the
            // constructor.
            this.MouseEnter += new EventHandler(TreeGridViewCombo_MouseEnter);
            this.KeyPress += new KeyPressEventHandler(TreeGridViewCombo_KeyPress);
            dropDown.Items.Clear();
            dropDown.Items.Add(treeViewHost);
        }

        private void TreeGridViewCombo_MouseEnter(object sender, EventArgs e)
        {
            // In read-only mode a label is laid over the right 17 pixels (the width works out to
            // Width - (Width - 17) = 17) and the combo is sent behind it, covering the drop
            // button; otherwise the combo is brought to the front over any label.
            if (readonl)
            {
                if (readOnlyLabel == null)
                    readOnlyLabel = new TransparentLabel();
                Point _p = this.Location; _p.X = _p.X + (this.Width - 17);
                readOnlyLabel.Location = _p;
                Size _s = new Size(this.Size.Width - (this.Size.Width - 17), this.Height);
                readOnlyLabel.Size = _s;
                // The label is added to the parent only once, but it is moved each time the mouse
                // enters.
                if (!this.Parent.Controls.Contains(readOnlyLabel))
                    this.Parent.Controls.Add(readOnlyLabel);
                this.SendToBack();
            }
            else
            {
                this.BringToFront();
            }
        }

        private void TreeGridViewCombo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallows typed characters while read-only; OnKeyPress does the same after the base
            // handler runs.
            if (readonl)
            {
                e.Handled = true;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (readonl)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Rozwijanie wszystkich gałęzi drzewa
        /// </summary>
        /// <param name="node"></param>
        public void ExpandAll(TreeGridNodeCollection node)
        {
            // Depth-first recursion: each node with children is expanded and then its children are
            // visited; leaf nodes are left alone.
            foreach (TreeGridNode n in node)
            {
                if (n.Nodes.Count > 0)
                {
                    n.Expand();
                    ExpandAll(n.Nodes);
                }
            }
        }

        #region Events

        private void ShowDropDown()
        {
            if (dropDown != null)
            {
                //Rozwiniecie wszystkich gałęzi 
                ExpandAll(treeView.Nodes);
                // Prznoszenie z List do grida
                treeView.redraw(treeView.Nodes);
                // Zaznaczyć wiersz z aktualnym  SelectedValue
                treeView.ClearSelection();
                // Every row's Selected flag is set, so only rows whose third grid cell Equals
                // SelectedValue stay highlighted.
                if (SelectedValue != null)
                {
                    foreach (DataGridViewRow c in treeView.Rows)
                    {
                        c.Selected = SelectedValue.Equals(c.Cells[2].Value);
                        if (c.Selected)
                        {
                            // Przewinięcie listy aby aktywny element był najblizej środka wyświetlanego okienka listy - uwaga
                            // wielkość odchylenia moze sie róznić ze wzgledu na rózną wysowkość wiersza itd ma zadanie optymalizacyjne
                            if (c.Index > 5)
                            {
                                // The matched row is shown about five rows below the top, e.g.
                                // index 12 scrolls to row 7, while indexes 0 to 5 scroll to the
                                // top.
                                treeView.FirstDisplayedScrollingRowIndex = c.Index - 5;
                            }
                            else
                            {
                                treeView.FirstDisplayedScrollingRowIndex = 0;
                            }

                            treeView.CurrentCell = treeView[0, c.Index];
                        }
                    }
                }

                // The popup opens directly under the combo, aligned to its left edge.
                dropDown.Show(this, 0, this.Height);
                // Runs after the current message has been handled, so the native list, which is
                // opening when CBN_DROPDOWN arrives, is closed again and focus goes to the grid.
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    DroppedDown = false;
                    //Fokus na listę mozliwych wartosci
                    treeView.Focus();
                }));
            }
        }

        #endregion

        #region Wnd Proc

        /// <summary>
        /// Returns the HIWORD value of the specified 32-bit value.  
        /// </summary>
        /// <param name="n">A 32-bit value from which to retrieve the HIWORD value.</param>
        /// <returns>The HIWORD value for the specified 32-bit value.</returns>
        public static int HIWORD(int n)
        {
            // Shifts right 16 bits and masks to 16 bits, e.g. 0x00070000 gives 7.
            return (n >> 16) & 0xffff;
        }

        #endregion
        /// <summary>
        /// The reflected CBN_DROPDOWN is not passed to the base handler; it opens the tree popup
        /// unless the control is read-only, and every other message goes to the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // WM_REFLECT and CBN_DROPDOWN
            if (m.Msg == (WM_REFLECT + WM_COMMAND) && HIWORD((int)m.WParam) == CBN_DROPDOWN)
            {
                //This opens the drop down window when the dropdown is clicked on.
                if (!readonl)
                {
                    this.ShowDropDown();
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }    
    }
}
