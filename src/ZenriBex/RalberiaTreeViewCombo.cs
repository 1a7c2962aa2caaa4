/*
 * A ComboBox whose native drop-down list is replaced by a ToolStripDropDown hosting a TreeView
 * built from the combo's own Items, using parent, value, display and active members. WndProc
 * intercepts the reflected CBN_DROPDOWN notification and shows the tree popup instead, unless
 * ReadOnly is set. Picking a node with the mouse or Enter writes the node's item into SelectedItem
 * and closes the popup. In the other direction, OnSelectedItemChanged and dropDown_Opened
 * highlight nodes from the combo's selection. Every member read goes through GetItemMember, which
 * understands DataRowView, DataRow and plain objects with public properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Security.Permissions;

namespace ZenriBex
{
    class RalberiaTreeViewCombo : ComboBox
    {
        #region WŁAŚCIWOŚCI

        #region Zachownia
                
        private Color disabledColor = Color.Gray;
        [DefaultValue(typeof(Color),"Gray"), Description("TextBoxReadOnlyDescr"), RefreshProperties(RefreshProperties.Repaint), Category("CatBehavior")]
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

        private Font disabledFont;
        [AmbientValue(null), Description("TextBoxReadOnlyDescr"), RefreshProperties(RefreshProperties.Repaint), Category("CatBehavior")]
        public Font DisabledFont
        {
            get
            {
                // Unset means the control's own Font, so the getter never returns null. Assigning
                // the control's own Font object stores null again, so the value keeps following
                // Font.
                if (disabledFont == null)
                    return Font;
                return this.disabledFont; 
            }
            set
            {
                if (value == Font)
                    disabledFont = null;
                else
                    disabledFont = value; 
            }
        }
        /// <summary>
        /// Tells the designer to write DisabledFont only when an explicit font is stored.
        /// </summary>
        public bool ShouldSerializeDisabledFont()
        {
            return disabledFont != null;
        }

        /// <summary>
        /// Read by WndProc, which then opens no popup, by the tree's KeyDown, which swallows keys,
        /// and by OnMouseEnter, which places the overlay label.
        /// </summary>
        private bool readonl = false;
        [DefaultValue(false), Description("TextBoxReadOnlyDescr"), RefreshProperties(RefreshProperties.Repaint), Category("CatBehavior")]
        public bool ReadOnly
        {
            get
            {
                return readonl;
            }
            set
            {
                readonl = value;
            }
        }

        private int wysokoscDrop = 100;
        [Category("CatBehavior"), Description("ComboBoxDropDownWidthDescr")]
        public new int DropDownHeight
        {
            get
            {
                return wysokoscDrop;
            }
            set
            {
                // Kept here because the getter returns this value rather than the base one.
                // ShowDropDown resizes the popup from it again on every opening.
                wysokoscDrop = value;
                this.dropDown.Height = wysokoscDrop;
                base.DropDownHeight = wysokoscDrop;
            }
        }

        private int szerokoscDrop = 100;
        [Category("CatBehavior"), Description("ComboBoxDropDownWidthDescr")]
        public new int DropDownWidth
        {
            // The setter keeps the base value equal to the stored one, so this getter matches what
            // was set.
            get { return base.DropDownWidth; }
            set
            {
                szerokoscDrop = value;
                this.dropDown.Width = szerokoscDrop;
                // The host is one pixel wider than the popup. ShowDropDown later sets it to two
                // pixels narrower than DropDownWidth.
                this.treeViewHost.Width = szerokoscDrop + 1;
                base.DropDownWidth = szerokoscDrop;
            }
        }

        #endregion

        #region Dane

        private object _datasource;
        [DefaultValue(null), AttributeProvider(typeof(IListSource)), RefreshProperties(RefreshProperties.Repaint), Category("CatData"), Description("ListControlDataSourceDescr")]
        public new object DataSource
        {
            get
            {
                return _datasource;
            }
            set
            {
                _datasource = value;
                // The base DataSource fills Items, which BuildTree then reads, so it has to be set
                // before the rebuild.
                base.DataSource = value;
                BuildTree();
            }
        }

        private string _parentMember = "";

        [DefaultValue(""), Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), Category("CatData"), Description("ListControlValueMemberDescr")]
        public string ParentMember
        {
            get
            {
                return _parentMember;
            }
            set
            {
                _parentMember = value;
                BuildTree();
            }
        }

        private string _valueMember = "";
        [DefaultValue(""), Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), Category("CatData"), Description("ListControlValueMemberDescr")]
        public new string ValueMember
        {
            get { return _valueMember; }
            set
            {
                _valueMember = value;
                // BuildTree reads the stored field, so it can run before the base ValueMember
                // changes. SelectedValue, which dropDown_Opened and OnSelectedItemChanged use,
                // comes from the base one.
                BuildTree();
                base.ValueMember = value;
            }
        }


        private string _displayMember = "";
        [DefaultValue(""), TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), Category("CatData"), Description("ListControlDisplayMemberDescr")]
        public new string DisplayMember
        {
            get
            {
                return _displayMember;
            }
            set
            {
                _displayMember = value;
                BuildTree();
                base.DisplayMember = value;
            }
        }

        private string _activMember = "";
        [DefaultValue(""), Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), Category("CatData"), Description("ListControlValueMemberDescr")]
        public string ActivMember
        {
            get
            {
                return _activMember;
            }
            set
            {
                _activMember = value;
                BuildTree();
            }
        }

        #endregion

        #region Strona techniczna
        /// <summary>
        /// The TreeView hosted in the popup. All node work goes through this property.
        /// </summary>
        public TreeView TreeView
        {
            get
            {
                return (this.treeViewHost.Control as TreeView);
            }
        }
        #endregion

        #endregion

        #region OPERACJE
        
        /// <summary>
        /// Name of the last key pressed in the tree. treeView_AfterSelect ignores selections while
        /// it is Up or Down. It keeps its value until another key is pressed in the tree, so the
        /// check also covers a later mouse selection.
        /// </summary>
        string ostatniKlawisz = "";
        private TransparentLabel readOnlyLabel;

        public RalberiaTreeViewCombo() : base()
        {
            // Docked left inside the host; OnResize keeps its width equal to the combo's width.
            TreeView treeView = new TreeView();
            treeView.BorderStyle = BorderStyle.None;
            treeView.Dock = DockStyle.Left;
            treeView.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);
            treeView.BeforeSelect += new TreeViewCancelEventHandler(treeView_BeforeSelect);
            treeView.KeyDown += new KeyEventHandler(treeView_KeyDown);

            treeViewHost = new ToolStripControlHost(treeView);
            treeViewHost.AutoSize = false;
            treeViewHost.Width = this.DropDownWidth + 1;
            treeViewHost.Height = this.DropDownHeight;
            treeViewHost.GotFocus += new EventHandler(treeViewHost_GotFocus);

            dropDown = new ToolStripDropDown();
            dropDown.AutoSize = false;
            dropDown.Opened += new EventHandler(dropDown_Opened);
            dropDown.Items.Add(treeViewHost);
            // MaxDropDownItems and a base height of 1 keep the native list as small as possible;
            // the popup built above takes its place.
            this.MaxDropDownItems = 1;
            base.DropDownHeight = 1;
        }

        /// <summary>
        /// On each opening, highlights the node whose value equals the combo's SelectedValue,
        /// matched with Equals, so the types must agree.
        /// </summary>
        void dropDown_Opened(object sender, EventArgs e)
        {
            if (this.SelectedValue != null)
            {
                TreeNode tn = FindUnderNodeByValue(TreeView.Nodes, this.SelectedValue);
                if (tn != null)
                    TreeView.SelectedNode = tn;
            }
        }

        void treeView_KeyDown(object sender, KeyEventArgs e)
        {
            ostatniKlawisz = e.KeyCode.ToString();
            if (readonl)
            {
                e.Handled = true;
            }
            // Enter commits the highlighted node by calling AfterSelect directly, since choosing
            // the node that is already selected raises no event. The ByKeyboard action lets the
            // call pass the filter there.
            if (ostatniKlawisz == "Return" && TreeView.SelectedNode != null)
            {
                TreeViewEventArgs etv = new TreeViewEventArgs(TreeView.SelectedNode, TreeViewAction.ByKeyboard);
                treeView_AfterSelect(sender, etv);
            }
        }
        void treeViewHost_GotFocus(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When read-only, puts a label over the rightmost 17 pixels of the combo inside the
        /// parent. Example: a combo at X 10 and 120 wide gets a label at X 113 that is 17 wide,
        /// since 120 minus (120 minus 17) is 17. Parent must not be null.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            if (readonl)
            {
                if (readOnlyLabel == null)
                    readOnlyLabel = new TransparentLabel();
                Point p = this.Location;
                p.X = p.X + (this.Width - 17);
                readOnlyLabel.Location = p;

                Size s = new Size(this.Size.Width - (this.Size.Width - 17), this.Height);
                readOnlyLabel.Size = s;

                if (!this.Parent.Controls.Contains(readOnlyLabel))
                    this.Parent.Controls.Add(readOnlyLabel);
                // Sending the combo to the back leaves the label above it in the parent's z-order.
                // When the combo is not read-only, it is brought to the front instead, over any
                // label.
                this.SendToBack();
            }
            else
            {
                this.BringToFront();
            }
        }

        protected override void OnSelectedItemChanged(EventArgs e)
        {
            base.OnSelectedItemChanged(e);
            if (this.SelectedValue != null)
            {
                // FindSubNodeByTag matches the selected item's parent member, so the node that
                // gets selected and expanded is the item's parent. A root item matches nothing and
                // changes nothing.
                TreeNode tn = FindSubNodeByTag(TreeView.Nodes, this.SelectedItem);
                if (tn != null)
                {
                    TreeView.SelectedNode = tn;
                    for (TreeNode tn1 = tn; tn1 != null; tn1 = tn1.Parent)
                    {
                        tn1.Expand();
                    }
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            TreeView.Width = this.Width;
        }

        /// <summary>
        /// First orders the Items so that parents come before their children, then creates nodes in
        /// that order. Items whose value is null get no node.
        /// </summary>
        public void BuildTree()
        {
            this.TreeView.Font = this.Font;
            this.TreeView.Nodes.Clear();
            List<object> oczekujace = new List<object>();
            foreach (object item in Items)
            {
                oczekujace.Add(item);
            }
            List<object> kolejnosc = new List<object>();
            bool dodano = true;
            while (oczekujace.Count > 0 && dodano)
            {
                dodano = false;
                for (int i = 0; i < oczekujace.Count; i++)
                {
                    object pid = GetItemMember(oczekujace[i], _parentMember);
                    // An item is ready when it has no parent or its parent is already ordered.
                    // Example: A(value 1, no parent), B(value 2, parent 3), C(value 3, parent 1)
                    // orders A and C in the first pass and B in the second.
                    if (pid == null || kolejnosc.Exists(k => pid.Equals(GetItemMember(k, _valueMember))))
                    {
                        kolejnosc.Add(oczekujace[i]);
                        oczekujace.RemoveAt(i);
                        i--;
                        dodano = true;
                    }
                }
            }
            // Items whose parent never appears, such as orphans or members of a cycle, are
            // appended last.
            kolejnosc.AddRange(oczekujace);
            foreach (object item in kolejnosc)
            {
                object id = GetItemMember(item, _valueMember);
                if (id != null)
                {
                    object pid = GetItemMember(item, _parentMember);
                    object txt = GetItemMember(item, _displayMember);
                    if (txt == null)
                        txt = "";
                    object aktiv = GetItemMember(item, _activMember);
                    if (aktiv == null)
                        aktiv = true;
                    TreeNodeCollection nodes = TreeView.Nodes;
                    if (pid != null)
                    {
                        // Returns the node whose value equals this item's parent member. After the
                        // ordering it exists, except for appended leftovers, which throw here with
                        // the item's own value in the message.
                        TreeNode node2 = FindSubNodeByTag(TreeView.Nodes, item);
                        if (node2 != null)
                            nodes = node2.Nodes;
                        else
                            throw new Exception("Nie znaleziono węzła rodzica [ID=" + id + "] !");
                    }
                    TreeNode nn = nodes.Add(txt.ToString());
                    nn.Tag = item;
                    // disabledFont is the raw field here, so with no override NodeFont stays null
                    // and the node uses the tree's font.
                    if (!Convert.ToBoolean(aktiv))
                    {
                        nn.ForeColor = this.disabledColor;
                        nn.NodeFont = this.disabledFont;
                        nn.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Compares the item's parent member with each node's value member and returns the first
        /// depth-first match, or null for root items.
        /// </summary>
        private TreeNode FindSubNodeByTag(TreeNodeCollection nodes, object tag)
        {
            object gId = GetItemMember(tag, _parentMember);
            if (gId!=null)
            {
                foreach (TreeNode tn in nodes)
                {
                    object id = GetItemMember(tn.Tag, _valueMember);
                    if (gId.Equals(id))
                    {
                        return tn;
                    }
                    else
                    {
                        TreeNode tnn = FindSubNodeByTag(tn.Nodes, tag);
                        if (tnn!=null) 
                            return tnn;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Callers must pass a non-null value; it is compared with each node's value member,
        /// depth-first.
        /// </summary>
        private TreeNode FindUnderNodeByValue(TreeNodeCollection nodes, object value)
        {
            foreach (TreeNode tn in nodes)
            {
                object id = GetItemMember(tn.Tag, _valueMember);
                if (value.Equals(id))
                {
                    return tn;
                }
                else
                {
                    TreeNode tnn = FindUnderNodeByValue(tn.Nodes, value);
                    if (tnn != null)
                        return tnn;
                }
            }
            return null;
        }

        #region Pomocnicze
        private object GetItemMember(object item, string member)
        {
            if (String.IsNullOrEmpty(member)) return null;
            if (item is DataRowView)
            {
                // A DataRowView is unwrapped so that columns are read from its DataRow.
                item = ((DataRowView)item).Row;
            }
            try
            {
                // A non-DBNull column value is returned directly. A DBNull value falls through to
                // a public property of the same name on the row. An unknown column or property
                // throws, and the catch below turns that into null.
                if ((item is DataRow) && (((DataRow)item).ItemArray[((DataRow)item).Table.Columns[member].Ordinal] != DBNull.Value))
                {
                    return ((DataRow)item).ItemArray[((DataRow)item).Table.Columns[member].Ordinal];
                }
                // Plain objects are read through a public instance property with this name.
                return item.GetType().InvokeMember(member, BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance, null, item, null);
            }
            catch (Exception)
            {
            }
            return null;
        }

        private bool GetBoolValueFromObject(object obj)
        {
            if (obj is bool)
            {
                return (bool)obj;
            }
            if (obj.GetType().IsValueType)
            {
                return Convert.ToDecimal(obj) > 0;
            }
            return false;
        }
        #endregion
                
        /// <summary>
        /// Cancels selection of a node whose active member is false. Nodes with no active value
        /// stay selectable.
        /// </summary>
        void treeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (!String.IsNullOrEmpty(_activMember))
            {
                object member = GetItemMember(e.Node.Tag, this._activMember);
                if (member != null)
                {
                    e.Cancel = !Convert.ToBoolean(member);
                }
            }
        }

        void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only user actions commit. Selections made in code, as in OnSelectedItemChanged and
            // dropDown_Opened, carry the Unknown action and so neither change SelectedItem nor
            // close the popup.
            if ((e.Action == TreeViewAction.ByKeyboard) || (e.Action == TreeViewAction.ByMouse))
                if (ostatniKlawisz != "Down" && ostatniKlawisz != "Up")
                {
                    // Setting SelectedItem raises OnSelectedItemChanged, which sets the tree
                    // selection again from code.
                    this.SelectedItem = e.Node.Tag;
                    this.DroppedDown = false;
                    dropDown.Hide();
                    this.Select();
                }
        }

        void ShowDropDown()
        {
            if (dropDown != null)
            {
                treeViewHost.Width = this.DropDownWidth - 2;
                treeViewHost.Height = this.DropDownHeight;
                this.dropDown.Width = this.DropDownWidth;
                this.dropDown.Height = this.DropDownHeight + 4;
                // Opens directly below the combo, in the combo's own coordinates. The tree gets
                // focus through BeginInvoke, so that call runs only after the popup has finished
                // showing.
                dropDown.Show(this, 0, this.Height);
                this.BeginInvoke((MethodInvoker)delegate
                {
                    (treeViewHost.Control as TreeView).Focus();
                });
            }
        }

        /// <summary>
        /// Upper 16 bits of a message parameter; for example 0x00070111 gives 7.
        /// </summary>
        public static int HIWORD(int n)
        {
            return (n >> 16) & 0xffff;
        }

        private const int WM_USER = 0x400;
        /// <summary>
        /// The combo's parent reflects WM_COMMAND notifications back to it at WM_REFLECT plus the
        /// message number, here 0x2111.
        /// </summary>
        private const int WM_REFLECT = WM_USER + 0x1C00;
        private const int WM_COMMAND = 0x111;
        private const int CBN_DROPDOWN = 7;
        private ToolStripDropDown dropDown;
        private ToolStripControlHost treeViewHost;

        /// <summary>
        /// Swallows the drop-down notification so the base class never opens the native list. When
        /// read-only, no popup opens either.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            //if parent is notifying us that combo box dropdown
            //is about to show itself
            if (m.Msg == (WM_REFLECT + WM_COMMAND) &&
                HIWORD((int)m.WParam) == CBN_DROPDOWN)
            {
                //show the dropdown and suppress DropDown event
                if (!readonl)
                    ShowDropDown();
            }
            else
            {
                base.WndProc(ref m);
            }
        }        

        protected override void Dispose(bool disposing)
        {
            //dispose the control host first,
            //because it will not automatically dispose our attached control
            if (disposing && dropDown != null)
            {
                dropDown.Dispose();
                // Clearing the field makes ShowDropDown do nothing if a drop-down is requested
                // after disposal.
                dropDown = null;
            }
            base.Dispose(disposing);
        }                

        #endregion
    }
}
