/*
 * A TreeView that builds its nodes from any list a BindingContext can manage, using named members
 * for each item's value, parent value, caption and active flag. BuildTree gets a CurrencyManager
 * from a fresh BindingContext, adds parents before their children, and subscribes to the manager's
 * ItemChanged and the list's ListChanged. After that, edits, additions and deletions update nodes
 * in place, and a list reset rebuilds the whole tree. Every member read goes through
 * GetItemMember, which turns DBNull into null and returns null on any failure. Items whose active
 * member is false are drawn in DisabledColor with the DisabledFont style, and OnBeforeSelect keeps
 * them from being selected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ZenriBex
{
    class RalberiaTreeView : TreeView
    {
        // Fileds
        private BindingManagerBase dataManager;
        private Color disabledColor = Color.Gray;
        /// <summary>
        /// A style, not a font. SetAktywnyStyle combines it with the control's Font for inactive
        /// nodes. Its default is Regular.
        /// </summary>
        private FontStyle disabledFont;
        private Hashtable ht = new Hashtable();
        
        // Properties
        #region Zachownia
                
        [Description("TextBoxReadOnlyDescr"), RefreshProperties(RefreshProperties.Repaint), Category("CatBehavior")]
        public Color DisabledColor
        {
            get
            {
                return this.disabledColor; 
            }
            set
            {
                this.disabledColor = value; 
            }
        }
        [Description("TextBoxReadOnlyDescr"), RefreshProperties(RefreshProperties.Repaint), Category("CatBehavior")]
        public FontStyle DisabledFont
        {
            get
            {
                return this.disabledFont; 
            }
            set
            {
                this.disabledFont = value; 
            }
        }

        #endregion

        #region Dane
                        
        private object _datasource;
        [DefaultValue(null)]
        public object DataSource
        {
            get
            {
                return _datasource;
            }
            set 
            { 
                _datasource = value;
                // Rebuilds at once, but BuildTree returns without doing anything until
                // DisplayMember and ValueMember are also non-empty.
                BuildTree(true);
            }
        }

        /// <summary>
        /// Name of the member that holds the parent's value. A null or DBNull value makes an item a
        /// root node, and an empty name makes every item a root, because GetItemMember then returns
        /// null.
        /// </summary>
        private string _parentMember;
        [DefaultValue(null)]
        public string ParentMember
        {
            get
            {
                return _parentMember;
            }
            set
            { 
                _parentMember = value;
                BuildTree(true);
            }
        }

        private PropertyDescriptor descriptorValueMember;
        private string _valueMember;
        [DefaultValue(null)]
        public string ValueMember
        {
            // Reports the name of the descriptor that BuildTree resolved, not the stored string.
            // It therefore reads as empty until a build has run, and also when the list has no
            // such property.
            get { return descriptorValueMember == null ? "" : descriptorValueMember.Name; }
            set
            {
                _valueMember = value;
                BuildTree(true);
            }
        }

        private string _displayMember;
        [DefaultValue(null)]
        public string DisplayMember
        {
            get 
            { 
                return _displayMember; 
            }
            set
            { 
                _displayMember = value; 
                BuildTree(true);
            }
        }

        private string _activMember;
        [DefaultValue(null)]
        public string ActivMember
        {
            get
            {
                return _activMember;
            }
            set
            {
                _activMember = value;
                // Only restyles the nodes already in the tree; unlike the other data members, this
                // setter does not rebuild.
                SetAktywnyStyle(this.Nodes);
            }
        }

        [DefaultValue(null)]
        public object SelectedValue
        {
            get
            {
                // Reads the value member of the selected node's item, or gives null when nothing
                // is selected.
                return SelectedNode == null ? null : GetItemMember(SelectedNode.Tag, ValueMember);
            }
            set
            {
                // Collapses the tree first so that redraw leaves only the path to the new
                // selection expanded. Matching uses Equals on boxed values, so the types must
                // agree: a boxed int 5 does not find an item whose value is a long 5.
                this.CollapseAll();
                if (value != null)
                    this.SelectedNode = FindNodeByValue(Nodes, value);
                else
                    this.SelectedNode = null;
                redraw(Nodes);
            }
        }

        #endregion

        #region OPERACJE

        public RalberiaTreeView()
            : base()
        {
            this.MouseDown += new MouseEventHandler(RalberiaTreeView_MouseDown);
        }

        /// <summary>
        /// Selects the node under the pointer for any mouse button, so a right click also moves the
        /// selection. A click on empty space clears it, because GetNodeAt then returns null.
        /// </summary>
        void RalberiaTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            this.SelectedNode = this.GetNodeAt(e.X, e.Y);
        }

        public void BuildTree(bool refresh)
        {
            // All three checks let the properties be set one by one in any order; the tree is
            // built only once the last of them is present.
            if (_datasource == null) return;
            if (String.IsNullOrEmpty(_displayMember)) return;
            if (String.IsNullOrEmpty(_valueMember)) return;

            // A new BindingContext gives this control its own CurrencyManager, whose position is
            // separate from that of other controls bound to the same source.
            this.BindingContext = new BindingContext();
            dataManager = this.BindingContext[_datasource];
            CurrencyManager CM = (CurrencyManager)dataManager;
            if (refresh)
            {
                // manager_ListChanged passes false here, because its reset notification comes from
                // the list itself.
                CM.Refresh();
            }
            PropertyDescriptorCollection props = CM.GetItemProperties();
            descriptorValueMember = props.Find(_valueMember, true);

            // The handlers are removed before they are added, so repeated builds over the same
            // list attach ListChanged only once.
            CM.ItemChanged -= new ItemChangedEventHandler(manager_ItemChanged);
            IBindingList bindingList = CM.List as IBindingList;
            if (bindingList != null)
                bindingList.ListChanged -= new ListChangedEventHandler(manager_ListChanged);

            CM.ItemChanged += new ItemChangedEventHandler(manager_ItemChanged);
            if (bindingList != null)
                bindingList.ListChanged += new ListChangedEventHandler(manager_ListChanged);

            Nodes.Clear();
            // Items are copied into a pending list and added in passes. Each pass adds every item
            // that is a root or whose parent node already exists. Example: A(value 1, no parent),
            // B(value 2, parent 3), C(value 3, parent 1) adds A and C in the first pass and B in
            // the second.
            List<object> pending = new List<object>();
            foreach (object item in ((CurrencyManager)dataManager).List)
            {
                pending.Add(item);
            }
            bool added = true;
            // Stops when a pass adds nothing. What is left then are items whose parent never
            // appears, such as orphans or items in a parent cycle.
            while (pending.Count > 0 && added)
            {
                added = false;
                for (int i = 0; i < pending.Count; i++)
                {
                    object item = pending[i];
                    if (GetItemMember(item, _parentMember) == null || FindParentForNodeByTag(Nodes, item) != null)
                    {
                        AddNode(item);
                        pending.RemoveAt(i);
                        // Steps the index back so the item that slid into the removed slot is not
                        // skipped.
                        i--;
                        added = true;
                    }
                }
            }
            // Leftovers go through AddNode as well. Any leftover with a non-null value throws
            // there, because its parent node is still missing.
            foreach (object item in pending)
            {
                AddNode(item);
            }
            this.CollapseAll();
            this.SelectedNode = null;
        }

        /// <summary>
        /// Handles the bound list's notifications. A reset rebuilds the tree, a deletion prunes
        /// nodes whose items are no longer in the list, and an addition appends one node. Other
        /// change types are ignored here.
        /// </summary>
        void manager_ListChanged(object sender, ListChangedEventArgs e)
        {
            IList lista = null;
            // The sender is normally the IBindingList that BuildTree subscribed to. A
            // CurrencyManager sender is unwrapped to its list.
            if (sender is IList)
            {
                lista = sender as IList;
            }
            if ((lista == null) && (sender is CurrencyManager))
            {
                lista = (sender as CurrencyManager).List;
            }
            if (lista == null)
            {
                return;
            }
            if (e.ListChangedType == ListChangedType.Reset || e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // The selection is captured before the tree changes, so that a neighbour of it can
                // be chosen afterwards.
                TreeNode tn = this.SelectedNode;
                if (e.ListChangedType == ListChangedType.Reset)
                {
                    BuildTree(false);
                }
                else
                {
                    TreeNode tn2 = null;
                    // The search restarts from the roots after each removal, because changing the
                    // tree would break an enumeration in progress. Removing a node also removes
                    // its whole subtree.
                    while ((tn2 = FindNodeNotInList(Nodes, lista)) != null)
                    {
                        Nodes.Remove(tn2);
                    }
                }
                TreeNode tn3 = null;
                #region Znajduje obiekt do zaznaczenie po Usunięciu
                // Order of preference is the node visually above, then the one below, then the
                // parent. When none of these exists, the selection is cleared.
                if (tn != null)
                {
                    if (tn.PrevVisibleNode != null)
                    {
                        tn3 = tn.PrevVisibleNode;
                    }
                    else if (tn.NextVisibleNode != null)
                    {
                        tn3 = tn.NextVisibleNode;
                    }
                    else if (tn.Parent != null)
                    {
                        tn3 = tn.Parent;
                    }
                }
                #endregion
                if (tn3 != null)
                {
                    this.SelectedNode = tn3;
                    tn3.EnsureVisible();
                    return;
                }
                this.SelectedNode = null;
            }
            else if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // Reads the new item at e.NewIndex. AddNode throws if the item names a parent that
                // has no node yet.
                AddNode(lista[e.NewIndex]);
            }
        }

        /// <summary>
        /// Depth-first search for SelectedNode. When it finds the node, it expands it and each
        /// ancestor, scrolls it into view and stops. It does nothing when nothing is selected.
        /// </summary>
        private void redraw(TreeNodeCollection nodes)
        {
            if (this.SelectedNode == null) return;
            foreach (TreeNode tn in nodes)
            {
                if (tn == SelectedNode)
                {
                    for (TreeNode tn1 = tn; tn1 != null; tn1 = tn1.Parent)
                    {
                        tn1.Expand();
                    }
                    this.SelectedNode = tn;
                    tn.EnsureVisible();
                    return;
                }
                if (tn.Nodes != null)
                {
                    redraw(tn.Nodes);
                }
            }

        }

        /// <summary>
        /// Refreshes one node in place when its item's values change. A temporary node from
        /// CreateNode supplies the caption, colour, check state and item. The node's position and
        /// parent are not changed here.
        /// </summary>
        void manager_ItemChanged(object sender, ItemChangedEventArgs e)
        {
            // Negative indexes do not name a single item and are ignored.
            if (e.Index >= 0)
            {
                object item = ((CurrencyManager)sender).List[e.Index];
                TreeNode tn = FindNodeByTag(Nodes, item);
                TreeNode tn2 = CreateNode(item);
                if ((tn != null) && (tn2 != null))
                {
                    tn.Text = tn2.Text;
                    tn.ForeColor = tn2.ForeColor;
                    tn.Checked = tn2.Checked;
                    tn.Tag = tn2.Tag;
                }
            }
        }

        private void AddNode(object item)
        {
            // The value is read through the cached descriptor and the parent through its name. An
            // item whose value is null gets no node at all.
            object id = GetItemMember(item, this.descriptorValueMember);
            object pid = GetItemMember(item, _parentMember);
            if (id != null)
            {
                TreeNodeCollection nodes = null;
                if (pid != null)
                {
                    // The parent is found by its value member anywhere in the tree, depth-first,
                    // and the first match wins.
                    TreeNode node2 = FindParentForNodeByTag(Nodes, item);
                    if (node2 != null)
                        nodes = node2.Nodes;
                    else
                        throw new Exception("Nie znaleziono węzła rodzica !");
                }
                else
                {
                    nodes = Nodes;
                }
                TreeNode nn = CreateNode(item);
                nodes.Add(nn);
            }
        }

        private TreeNode CreateNode(object item)
        {
            TreeNode tn = new TreeNode();
            // A null caption, including one that was DBNull, becomes an empty string.
            object txt = this.GetItemMember(item, this._displayMember);
            if (txt == null)
                tn.Text = "";
            else
                tn.Text = txt.ToString();
            // The Tag holds the item itself; every later lookup reads members back from it.
            tn.Tag = item;
            SetAktywnyStyle(tn);
            return tn;
        }

        private void SetAktywnyStyle(TreeNode node)
        {
            // Nodes without an item count as active.
            bool aktiv = true;
            if (node.Tag != null)
            {
                aktiv = GetItemActiv(node.Tag);
            }
            if (aktiv)
            {
                //Wartość aktywna
                node.ForeColor = this.ForeColor;
                node.Checked = false;
            }
            else
            {
                node.ForeColor = this.disabledColor;
                // Inactive nodes get a new Font built from the control's Font with the
                // DisabledFont style.
                node.NodeFont = new Font(this.Font, this.disabledFont);
                node.Checked = false;
            }
        }

        /// <summary>
        /// Applies the style to every node in the collection and, recursively, to all of their
        /// descendants.
        /// </summary>
        private void SetAktywnyStyle(TreeNodeCollection nodes)
        {
            if (nodes != null)
            {
                foreach (TreeNode node in nodes)
                {
                    SetAktywnyStyle(node);
                    SetAktywnyStyle(node.Nodes);
                }
            }
        }

        /// <summary>
        /// Depth-first, returns the first node whose item the list no longer contains, as judged by
        /// the list's own Contains. Children of nodes that are still present are checked too.
        /// </summary>
        private TreeNode FindNodeNotInList(TreeNodeCollection nodes, IList lista)
        {
            foreach(TreeNode tn in nodes)
            {
                if (!lista.Contains(tn.Tag))
                    return tn;
                else
                {
                    TreeNode tnn = FindNodeNotInList(tn.Nodes, lista);
                    if (tnn != null)
                        return tnn;
                }
            }
            return null;
        }

        /// <summary>
        /// Depth-first search that compares the given value with each node's value member using
        /// Equals. A null value finds nothing.
        /// </summary>
        private TreeNode FindNodeByValue(TreeNodeCollection nodes, object value)
        {
            if (value!=null)
            foreach (TreeNode tn in nodes)
            {
                object id = GetItemMember(tn.Tag, descriptorValueMember);
                if (value.Equals(id))
                {
                    return tn;
                }
                else
                {
                    TreeNode tnn = FindNodeByValue(tn.Nodes, value);
                    if (tnn != null)
                        return tnn;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches by value member, not by reference, so a different object with the same value
        /// still finds the node. An item whose value is null matches nothing.
        /// </summary>
        private TreeNode FindNodeByTag(TreeNodeCollection nodes, object tag)
        {
            object gId = GetItemMember(tag, this.descriptorValueMember);
            if (gId==null) return null;
            foreach (TreeNode tn in nodes)
            {
                object id = GetItemMember(tn.Tag, this.descriptorValueMember);
                if (gId.Equals(id))
                {
                    return tn;
                }
                else
                {
                    TreeNode tnn = FindNodeByTag(tn.Nodes, tag);
                    if (tnn != null)
                        return tnn;
                }
            }
            return null;
        }

        /// <summary>
        /// Compares the item's parent member with each node's value member and returns the first
        /// depth-first match, which is the node to hang the item under. For root items it returns
        /// null.
        /// </summary>
        private TreeNode FindParentForNodeByTag(TreeNodeCollection nodes, object tag)
        {
            object gId = GetItemMember(tag, this._parentMember);
            if (gId!=null)
            {
                foreach (TreeNode tn in nodes)
                {
                    object id = GetItemMember(tn.Tag, this.descriptorValueMember);
                    if (gId.Equals(id))
                        return tn;
                    else
                    {
                        TreeNode tnn = FindParentForNodeByTag(tn.Nodes, tag);
                        if (tnn != null)
                            return tnn;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the member by name among the manager's item properties, ignoring case. An empty or
        /// unknown name, a DBNull value or any exception all give null, and so does a call made
        /// before BuildTree has set dataManager.
        /// </summary>
        public object GetItemMember(object item, string member)
        {
            if (String.IsNullOrEmpty(member)) return null;
            try
            {
                object val = null;
                PropertyDescriptorCollection props = ((CurrencyManager)dataManager).GetItemProperties();
                PropertyDescriptor desc = props.Find(member, true);
                if (desc != null)
                {
                    val = desc.GetValue(item);
                }
                if (val == DBNull.Value) val = null;
                return val;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Works like the name-based overload but takes an already resolved descriptor, so no
        /// lookup is needed on each call. A null descriptor gives null.
        /// </summary>
        public object GetItemMember(object item, PropertyDescriptor descriptor)
        {
            try
            {
                object val = null;
                if (descriptor != null)
                {
                    val = descriptor.GetValue(item);
                }
                if (val == DBNull.Value) val = null;
                return val;
            }
            catch { }
            return null;
        }                

        /// <summary>
        /// A missing or null active value counts as active. Otherwise Convert.ToBoolean decides, so
        /// true, a non-zero number or the string True all mean active.
        /// </summary>
        public bool GetItemActiv(object item)
        {
            if (item == null) throw new ArgumentNullException("item");

            object member = null;
            if (!String.IsNullOrEmpty(_activMember))
                member = GetItemMember(item, _activMember);

            if (member == null) return true;

            return Convert.ToBoolean(member);
        }

        private bool GetBoolValueFromObject(object obj)
        {
            if (obj is bool)
            {
                return (bool)obj;
            }
            if (obj.GetType().IsValueType)
            {
                return Convert.ToDecimal(obj) > 0m;
            }
            return false;
        }

        #endregion

        #region Zdarzenia

        /// <summary>
        /// Cancels selection of a node whose active member is false. Nodes with no active value
        /// stay selectable.
        /// </summary>
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            if (!String.IsNullOrEmpty(_activMember))
            {
                object member = GetItemMember(e.Node.Tag, this._activMember);
                if (member != null)
                {
                    e.Cancel = !Convert.ToBoolean(member);
                }
            }
        }

        #endregion
    }
}
