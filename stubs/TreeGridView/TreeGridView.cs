// Stand-in for the third-party TreeGridView control (a tree shown in a DataGridView), which is not served
// as a package. Written from its callers in src/ (ZenriBex.TreeGridViewCombo, RalberiaGridEventHandlers.cs)
// with just the members they use: the tree is built from a DataTable by the id, parent-id and active
// columns that the TreeGridColumn names, and drawn into the grid's rows by redraw.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ZenriBex
{
    public class TreeGridView : DataGridView
    {
        private readonly TreeGridNodeCollection nodes = new TreeGridNodeCollection();

        public TreeGridView()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
        }

        public TreeGridNodeCollection Nodes
        {
            get { return nodes; }
        }

        public bool ShowLines { get; set; }

        public object SelectedValue
        {
            set
            {
                ClearSelection();
                foreach (DataGridViewRow row in Rows)
                {
                    DataRow dane = Dane(row);
                    if (dane != null && value != null && value.Equals(dane[TreeColumn.DataPropertyNameForId]))
                        row.Selected = true;
                }
            }
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);
            if (DataSource is DataTable)
                BuildTree((DataTable)DataSource);
        }

        private TreeGridColumn TreeColumn
        {
            get
            {
                foreach (DataGridViewColumn column in Columns)
                    if (column is TreeGridColumn)
                        return (TreeGridColumn)column;
                throw new InvalidOperationException("Brak kolumny TreeGridColumn.");
            }
        }

        /// <summary>
        /// Buduje węzły drzewa z wierszy tabeli: rodzic wskazany kolumną DataPropertyNameForParentId.
        /// </summary>
        public void BuildTree(DataTable table)
        {
            nodes.Clear();
            if (table == null)
                return;
            TreeGridColumn column = TreeColumn;
            foreach (DataRow row in table.Rows)
            {
                DataRow rodzic = Rodzic(table, row, column);
                if (rodzic == null)
                    nodes.Add(Wezel(table, row, column, 0));
            }
        }

        private static TreeGridNode Wezel(DataTable table, DataRow row, TreeGridColumn column, int poziom)
        {
            TreeGridNode node = new TreeGridNode(row, poziom,
                string.IsNullOrEmpty(column.DataPropertyNameForAktywny) || Convert.ToBoolean(row[column.DataPropertyNameForAktywny]));
            foreach (DataRow dziecko in table.Rows)
                if (Rodzic(table, dziecko, column) == row)
                    node.Nodes.Add(Wezel(table, dziecko, column, poziom + 1));
            return node;
        }

        private static DataRow Rodzic(DataTable table, DataRow row, TreeGridColumn column)
        {
            object parentId = row[column.DataPropertyNameForParentId];
            if (parentId == DBNull.Value)
                return null;
            foreach (DataRow r in table.Rows)
                if (r != row && parentId.Equals(r[column.DataPropertyNameForId]))
                    return r;
            return null;
        }

        /// <summary>
        /// Przenosi węzły (rozwinięte gałęzie) do wierszy siatki, z wcięciem według poziomu.
        /// </summary>
        public void redraw(TreeGridNodeCollection nodes)
        {
            DataSource = null;
            Rows.Clear();
            Dodaj(nodes);
        }

        private void Dodaj(TreeGridNodeCollection nodes)
        {
            foreach (TreeGridNode node in nodes)
            {
                DataGridViewRow row = new DataGridViewRow { Tag = node };
                row.CreateCells(this);
                for (int i = 0; i < Columns.Count; i++)
                    if (!string.IsNullOrEmpty(Columns[i].DataPropertyName))
                        row.Cells[i].Value = node.Row[Columns[i].DataPropertyName];
                row.Cells[TreeColumn.Index].Style.Padding = new Padding(node.Level * 16, 0, 0, 0);
                if (!node.Aktywny)
                    row.DefaultCellStyle.ForeColor = Color.Gray;
                Rows.Add(row);
                if (node.IsExpanded)
                    Dodaj(node.Nodes);
            }
        }

        private static DataRow Dane(DataGridViewRow row)
        {
            if (row.Tag is TreeGridNode)
                return ((TreeGridNode)row.Tag).Row;
            DataRowView widok = row.DataBoundItem as DataRowView;
            return widok != null ? widok.Row : null;
        }
    }

    public class TreeGridNode
    {
        private readonly TreeGridNodeCollection nodes = new TreeGridNodeCollection();

        public TreeGridNode(DataRow row, int level, bool aktywny)
        {
            Row = row;
            Level = level;
            Aktywny = aktywny;
        }

        public DataRow Row { get; private set; }
        public int Level { get; private set; }
        public bool Aktywny { get; private set; }
        public bool IsExpanded { get; private set; }

        public TreeGridNodeCollection Nodes
        {
            get { return nodes; }
        }

        public bool Expand()
        {
            IsExpanded = true;
            return true;
        }
    }

    public class TreeGridNodeCollection : Collection<TreeGridNode> { }

    public class TreeGridColumn : DataGridViewTextBoxColumn
    {
        public string DataPropertyNameForId { get; set; }
        public string DataPropertyNameForParentId { get; set; }
        public string DataPropertyNameForAktywny { get; set; }
    }

    public class CollapsedEventArgs : EventArgs { }
    public class CollapsingEventArgs : CancelEventArgs { }
    public class ExpandedEventArgs : EventArgs { }
    public class ExpandingEventArgs : CancelEventArgs { }
}
