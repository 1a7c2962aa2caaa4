/*
 * A top-level menu row that owns a collection of sub-item rows and styles them: each is indented
 * past this row's icon square, sized to ChildHeight, given ChildFont, and filled with this row's
 * BackImageColor. Selection swaps BackColor, and the tint alpha comes from the pointer position
 * and selection rather than from the press state.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace ZenriBex
{
    [Serializable]
    class RalberiaMenuItem : RalberiaButton
    {
        #region Properties

        private bool _selected;

        public bool Selected
        {
            get { return _selected; }
            set
            {
                if (_selected != value)
                {
                    _selected = value;
                    // The alpha of 2 does not last: painting rebuilds the colour with
                    // Color.FromArgb(CalculateOpacity(), backColor), so only the RGB of
                    // BackImageColor is used.
                    BackColor = (_selected) ? Color.FromArgb(2, BackImageColor) : Color.White;
                }
            }
        }

        private RalberiaMenuItemICollection _menuItems;
        [Description("ToolStripItemsDescr")]
        [MergableProperty(false)]
        [Category("CatData")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [RefreshPropertiesAttribute(RefreshProperties.Repaint)]
        public RalberiaMenuItemICollection MenuItems
        {
            get { return _menuItems; }
            set { _menuItems = value; }
        }

        Font _childFont = DefaultFont;
        [Localizable(true), Category("CatAppearance"), AmbientValue(""), Description("ControlFontDescr")]
        public virtual Font ChildFont
        {
            get { return _childFont; }
            set
            {
                _childFont = value;
                // Changing the font restyles every sub-item at once.
                ItemsChanged();
            }
        }

        [Localizable(true), Category("CatAppearance"), DefaultValue(30), Description("Wysokośc elementów podmenu")]
        public int ChildHeight { get; set; }

        #endregion

        public RalberiaMenuItem()
            : base()
        {
            _menuItems = new RalberiaMenuItemICollection(this);
            // Matches the DefaultValue of 30 declared on the property.
            ChildHeight = 30;
        }

        protected override int CalculateOpacity()
        {
            // The pointer position is read at paint time instead of the hover flag; the result is
            // 180 under the pointer, 130 when selected, and 100 otherwise.
            Point ss = PointToClient(MousePosition);
            if (ClientRectangle.Contains(ss))
                return 180;

            if (_selected)
                return 130;

            return 100;
        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Left)
            {
                // Without this, Left and Right are taken as navigation keys and never raise
                // KeyDown, which RalberiaMenu uses to toggle the row.
                e.IsInputKey = true;
            }
        }

        /// <summary>
        /// Uses the current Width and Height, so it runs again from the menu's rebuild and after
        /// collection edits.
        /// </summary>
        public void ItemsChanged()
        {
            if (_menuItems != null)
            {
                foreach (RalberiaMenuItemI item in _menuItems)
                {
                    SetItemIDefaultProperty(item);
                }
            }
        }

        private void SetItemIDefaultProperty(RalberiaMenuItemI item)
        {
            item.BackColor = BackImageColor;
            item.BackImageColor = BackImageColor;
            // For a 265x40 row with ChildHeight 30, each sub-item is 225x30 and its left margin is
            // Margin.Left + 40, so it lines up where the icon square ends.
            item.Size = new Size(Width - Height, ChildHeight);
            item.Font = ChildFont;

            item.Margin = new Padding(Margin.Left + Height, 1, 1, 1);
        }
    }
}
