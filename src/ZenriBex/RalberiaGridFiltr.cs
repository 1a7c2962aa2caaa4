/*
 * Turns input for one data column into a filter expression and raises FilterChange whenever that
 * expression changes. The visible instance has a button and a text box. Typing (except for the
 * date type), Enter or Space run enterKeyTop, which reads an optional leading '<', '>' or '=' and
 * builds LIKE, comparison or #date# expressions according to Typ. The button builds, through
 * createPan, a panel under the control holding two child instances whose TopControl points back
 * here. Leaving those children or pressing Enter in them runs enterKey, which builds one- or
 * two-sided bounds and summarises them in the main box. ComputeFilter joins the filters of several
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


namespace ZenriBex
{
    /// <summary>
    /// Each instance is one of two kinds. The visible filter has TopControl null; the other kind is
    /// one of the two children that createPan puts in the drop-down panel. Typ must be set before
    /// the control is created, because OnCreateControl chooses between a text box and a date picker
    /// from it. It must also be set before any Text assignment that reaches ustawFiltr.
    /// FilterChange is the event the designer wires by default.
    /// </summary>
    [DefaultEvent("FilterChange")]
    class RalberiaGridFiltr:Panel
    {
        /// <summary>
        /// Chooses both the input handling and the shape of the expression. txt builds LIKE
        /// patterns. wartoscInt compares the raw text with &lt;, &gt; or =. wartoscDec2 and
        /// wartoscDec3 parse decimals and round them to two or three places. data uses date pickers
        /// in the children and #...# date literals. txt is the first member, so it is also the
        /// default value of Typ.
        /// </summary>
        public enum FiltrTyp
        {
            txt, wartoscInt, wartoscDec2, wartoscDec3, data
        }

        /// <summary>
        /// Holds 0 until createPan runs and 1 from then on. While it is 0, the Text setter passes
        /// new text through ustawFiltr and enterKeyTop builds the panel first. b_Click and tabpres
        /// read it to tell whether pan exists.
        /// </summary>
        Int32 createpan = 0;
        /// <summary>
        /// The drop-down panel that holds mniejszy_box and wiekszy_box. It is added to this
        /// control's Parent rather than to this control, so it can extend below the 20-pixel box.
        /// It stays null until createPan runs, and any code that touches it before then throws.
        /// </summary>
        Panel pan;
        /// <summary>
        /// The current filter expression; an empty string means no filter. It is normally changed
        /// through setFilter, which raises FilterChange. The direct assignments of "" in enterKey
        /// and enterKeyTop clear it without raising the event.
        /// </summary>
        string _filter="";
        /// <summary>
        /// Column name placed verbatim, without quoting, in front of each operator in the generated
        /// expressions. When it is null, most branches produce an empty filter. createPan copies it
        /// into both children when they are made, so later changes do not reach them.
        /// </summary>
        string _dataColumn;
        Int32 create = 0;
        /// <summary>
        /// b is the button at the left edge. box1 is the text box of the visible filter and of
        /// non-date children. pick1 is the date picker that replaces box1 in date-type children.
        /// All three are created in OnCreateControl, so they are null until the control has been
        /// created.
        /// </summary>
        Button b;
        TextBox box1;
        DateTimePicker pick1;
        /// <summary>
        /// The two children built by createPan: "Mniejszy" in the top row and "Wiekszy" in the
        /// second row. enterKey reads their Text as the bounds, and enterKeyTop writes a parsed
        /// one-sided value back into the matching one. Writing their Text runs their own Text
        /// setter and so their ustawFiltr, which can show a message box for a number that does not
        /// parse.
        /// </summary>
        RalberiaGridFiltr mniejszy_box;
        RalberiaGridFiltr wiekszy_box;
        /// <summary>
        /// Null on the visible filter. On each child, createPan sets it to the owning filter. The
        /// focus, Tab and Enter handlers test it to decide whether to act on this instance's own
        /// box or to forward to TopControl.enterKey.
        /// </summary>
        protected RalberiaGridFiltr TopControl;
        /// <summary>
        /// The Text setter sets this to false while it rewrites box1. box1_TextChanged requires it
        /// to be true, so it does not call enterKeyTop on text the code wrote itself. OnTextChanged
        /// requires the opposite value.
        /// </summary>
        bool user_chenging = true;
        /// <summary>
        /// Counts every click on b: b_Click opens the panel on odd counts and applies it on even
        /// counts. The counter is never reset. If the panel was closed some other way, for example
        /// by focus loss, the next click is even, so it applies instead of reopening.
        /// </summary>
        int i = 0;
        /// <summary>
        /// Live-filter switch. The key, text-change and ustawFiltr paths all test it. It starts
        /// true, and the AktFiltr property returns it.
        /// </summary>
        bool _aktFiltr = true;

        /// <summary>
        /// Raised through OnFilterChange whenever setFilter stores a different expression. One
        /// enterKey or enterKeyTop run can raise it several times: often first with an empty
        /// string, then with each intermediate expression.
        /// </summary>
        public event EventHandler FilterChange;


        #region Właściwości

        /// <summary>
        /// The column name used in every expression (see _dataColumn). Set it before createPan runs
        /// so that the children receive it.
        /// </summary>
        [DescriptionAttribute("Pobiera nazwę kolumny po której będzie filtrowane.")]
        [CategoryAttribute("CatWindowStyle")]
        [DefaultValueAttribute(null)]
        public string DataColumn
        {
            get { return _dataColumn; }
            set { _dataColumn = value; }
        }

        [DescriptionAttribute("Definiuje czy przy wpisywaniu danych w oknie glównym kontrolki , filtr ma być odświeżany na bieżco. ")]
        [CategoryAttribute("CatWindowStyle")]
        [DefaultValueAttribute(null)]
        public bool AktFiltr
        {
            get { return _aktFiltr; }
            set
            {
            }
        }

        [DescriptionAttribute("")]
        [CategoryAttribute("CatWindowStyle")]
        [DefaultValueAttribute(null)]
        public Image Image
        {
            get;
            set;
        }

        /// <summary>
        /// OnCreateControl reads this, so it must be set before the control is created. Changing it
        /// later switches the parsing in ustawFiltr, enterKey and enterKeyTop, but not the inner
        /// controls or children that already exist.
        /// </summary>
        [DescriptionAttribute("FormIconDescr")]
        [CategoryAttribute("CatWindowStyle")]
        [DefaultValueAttribute(FiltrTyp.txt)]
        public FiltrTyp Typ
        {
            get;
            set;
        }

        /// <summary>
        /// The expression last stored by setFilter or cleared directly. ComputeFilter reads this
        /// from each instance it is given.
        /// </summary>
        public string Filter
        {
            get { return _filter; }
        }

        /// <summary>
        /// Strips line breaks from the new expression. Only when the result differs from _filter
        /// does it store the result and raise FilterChange, so repeating an expression raises
        /// nothing. Example: starting from "", the calls setFilter(""), setFilter("A = 1"),
        /// setFilter("A = 1") raise a single event, with "A = 1". Stripping is needed because box1
        /// is multiline, so typed text can contain Environment.NewLine.
        /// </summary>
        private void setFilter(string filter)
        {
            if (_filter != filter.Replace(Environment.NewLine, ""))
            {
                _filter = filter.Replace(Environment.NewLine, "");
                OnFilterChange(_filter.Replace(Environment.NewLine, ""));
            }
        }
        /// <summary>
        /// Invokes FilterChange with this control as sender and FilterChangeEventArgs built from
        /// the expression. Nothing happens when there are no subscribers.
        /// </summary>
        protected virtual void OnFilterChange(string filter)
        {

            if (FilterChange != null)
            {
                FilterChange(this, new FilterChangeEventArgs(filter));
            }
        }

        #endregion

        #region Konstruktor
        /// <summary>
        /// The default size matches the rest of the layout code. createPan places the panel 20
        /// pixels below this control, and OnCreateControl sizes the inner box from Width and
        /// Height.
        /// </summary>
        public RalberiaGridFiltr()
        {
            Width = 120;
            Height = 20;
            BorderStyle = BorderStyle.Fixed3D;
        }

        #endregion

        #region Metody




        /// <summary>
        /// Builds the inner controls once the control is created, in one of three layouts. Text and
        /// numeric types get a button plus a text box. The visible date filter gets a button plus a
        /// text box with only KeyPress handled, so typing does not filter live. Date children built
        /// by createPan get a button plus a date picker. base.OnCreateControl is called after the
        /// inner controls are added and before the handlers are attached.
        /// </summary>
        protected override void OnCreateControl()
        {


            if (Typ == FiltrTyp.txt || Typ == FiltrTyp.wartoscInt || Typ == FiltrTyp.wartoscDec3 || Typ == FiltrTyp.wartoscDec2)
            {
                b = new Button();
                // The button is Height+3 high and offset by -3, so its edges sit under the Fixed3D
                // border. The text box starts at x 15, which overlaps the button's right edge at x
                // 17 by two pixels.
                b.Size = new Size(20, Height + 3);
                b.Location = new Point(-3, -3);
                b.TextAlign = ContentAlignment.TopCenter;
                b.Font = new Font("Tahoma", 7);
                b.ForeColor = Color.White;
                b.FlatStyle = FlatStyle.Flat;
                b.Image = Resource.down_black;
                b.ImageAlign = ContentAlignment.MiddleCenter;

                box1 = new TextBox();
                // Multiline lets the box take the explicit Height+2 height instead of a font-based
                // one. It also means Enter could insert Environment.NewLine. That is why
                // box1_KeyPress marks Enter as handled and the filter code strips new lines.
                box1.Multiline = true;
                box1.AllowDrop = false;
                box1.Size = new Size(Width - 16, Height + 2);
                box1.Location = new Point(15, -3);
                Controls.Add(box1);
                Controls.Add(b);
                BackColor = Color.White;
                b.Click += new EventHandler(b_Click);
                base.OnCreateControl();

                // GotFocus and LostFocus open and close the drop-down for the visible filter and
                // forward to TopControl on children. TextChanged drives live filtering.
                box1.KeyPress += new KeyPressEventHandler(box1_KeyPress);
                box1.TextChanged += new EventHandler(box1_TextChanged);
                box1.LostFocus += new EventHandler(box1_LostFocus);
                box1.GotFocus += new EventHandler(box1_GotFocus);


            }
            else if (Typ == FiltrTyp.data && TopControl == null)
            {
                // Visible date filter: a plain text box in which the user types the date text that
                // enterKeyTop wraps in # marks. The drop-down children get pickers instead.
                b = new Button();
                b.Size = new Size(20, Height + 3);
                b.Location = new Point(-3, -3);
                b.TextAlign = ContentAlignment.TopCenter;
                b.Font = new Font("Tahoma", 7);
                b.ForeColor = Color.White;
                b.FlatStyle = FlatStyle.Flat;
                b.Image = Resource.down_black;
                b.ImageAlign = ContentAlignment.MiddleCenter;

                box1 = new TextBox();
                box1.Multiline = true;
                box1.AllowDrop = false;
                box1.Size = new Size(Width - 16, Height + 2);
                box1.Location = new Point(15, -3);
                Controls.Add(box1);
                Controls.Add(b);
                BackColor = Color.White;
                b.Click += new EventHandler(b_Click);
                base.OnCreateControl();

                // No TextChanged or focus handlers are attached here, so this box filters only on
                // Enter or through the drop-down.
                box1.KeyPress += new KeyPressEventHandler(box1_KeyPress);
            }
            else
            {
               
                    // Date child: a DateTimePicker replaces the text box. Text then returns
                    // pick1.Text, so enterKey receives the date in the custom format set below.
                    b = new Button();
                    b.Size = new Size(20, Height + 3);
                    b.Location = new Point(-3, -3);
                    b.TextAlign = ContentAlignment.TopCenter;
                    b.Font = new Font("Tahoma", 7);
                    b.ForeColor = Color.White;
                    b.FlatStyle = FlatStyle.Flat;
                    b.Image = Resource.down_black;
                    b.ImageAlign = ContentAlignment.MiddleCenter;
                    pick1 = new DateTimePicker();
                    pick1.AllowDrop = false;
                    pick1.Size = new Size(Width - 16, Height + 2);
                    pick1.Location = new Point(15, -3);
                    // In a custom format, '/' stands for the culture's date separator. The text
                    // that enterKey puts between # marks is therefore month first and uses the
                    // current culture's separator.
                    pick1.Format = DateTimePickerFormat.Custom;
                    pick1.CustomFormat = "MM/dd/yyyy";
                    Controls.Add(pick1);
                    Controls.Add(b);
                    BackColor = Color.White;
                    b.Click += new EventHandler(b_Click);
                    base.OnCreateControl();
                    pick1.KeyPress += new KeyPressEventHandler(pick1_KeyPress);
                    pick1.LostFocus += new EventHandler(pick1_LostFocus);
                    pick1.GotFocus += new EventHandler(pick1_GotFocus);
                
            }


        }





        /// <summary>
        /// pick1.Parent is this control, so the Name tests ask whether this instance is one of the
        /// children named by createPan. On either child, focusing the picker shows the drop-down
        /// panel, which is this.Parent, again.
        /// </summary>
        void pick1_GotFocus(object sender, EventArgs e)
        {

            if (pick1.Parent.Name != "Wiekszy" && pick1.Parent.Name != "Mniejszy")
            {
                if (pan != null)
                {
                    if (pan.Visible == true)
                    {
                        enterKeyTop();
                        pan.Hide();
                    }
                }
            }
            if (pick1.Parent.Name == "Wiekszy")
            {
                this.Parent.Show();

            }
            if (pick1.Parent.Name == "Mniejszy")
            {
                this.Parent.Show();

            }

        }

        /// <summary>
        /// On a child, losing focus applies both bounds through TopControl.enterKey and hides the
        /// panel. When focus merely moves to the other picker, that picker's GotFocus shows the
        /// panel again.
        /// </summary>
        void pick1_LostFocus(object sender, EventArgs e)
        {
            if (pick1.Parent.Name == "Mniejszy")
            {
                TopControl.enterKey();
                this.Parent.Hide();
            }
            else if (pick1.Parent.Name == "Wiekszy")
            {
                TopControl.enterKey();
                this.Parent.Hide();
            }

            else if (TopControl == null && pan != null)
            {
                if (pan.Visible == true)
                {
                    enterKey();
                    pan.Hide();
                }
            }
        }

        /// <summary>
        /// On the visible filter, returning to the main box while the panel is open re-applies the
        /// main text with enterKeyTop and closes the panel. On a child it only shows the panel,
        /// which is this.Parent.
        /// </summary>
        void box1_GotFocus(object sender, EventArgs e)
        {

            if (TopControl == null)
            {
                if (pan != null)
                {
                    if (pan.Visible == true)
                    {
                        enterKeyTop();
                        pan.Hide();
                    }
                }
            }
            else
            {
                this.Parent.Show();
            }


        }

        /// <summary>
        /// Counterpart of box1_GotFocus. Leaving the main box while the panel is open applies the
        /// drop-down bounds with enterKey. Leaving a child applies them through TopControl and
        /// hides the panel. So moving from the "Mniejszy" box to the "Wiekszy" box runs enterKey
        /// and hides the panel, and the second box's GotFocus then shows it again.
        /// </summary>
        void box1_LostFocus(object sender, EventArgs e)
        {
            if (TopControl == null)
            {
                if (pan != null)
                {
                    if (pan.Visible == true)
                    {
                        enterKey();
                        pan.Hide();
                    }
                }
            }
            else
            {
                TopControl.enterKey();
                this.Parent.Hide();
            }

        }
        /// <summary>
        /// Live filtering for the visible box: every change reruns enterKeyTop. This includes code
        /// that writes box1.Text directly, as enterKey and enterKeyTop do when they rewrite the
        /// box. It excludes the Text setter's rewrite, which sets user_chenging to false first.
        /// </summary>
        void box1_TextChanged(object sender, EventArgs e)
        {
            if (_aktFiltr == true && TopControl == null && user_chenging == true && !string.IsNullOrEmpty(sender.ToString()))
            {
                enterKeyTop();


            }

        }
        /// <summary>
        /// Maps the control's text onto its inner input. base.Text is neither read nor written.
        /// </summary>
        public override string Text
        {
            get
            {
                // A date child has no box1, so it reports pick1.Text, the date in the picker's
                // custom format. Every other instance reports box1.Text.
                if (Typ == FiltrTyp.txt || Typ == FiltrTyp.wartoscInt || Typ == FiltrTyp.wartoscDec3 || Typ == FiltrTyp.wartoscDec2 ||
                    (Typ==FiltrTyp.data && TopControl==null))
                    return box1.Text;
                else
                    return pick1.Text;
            }
            set
            {

                // Text and numeric types. Before the panel exists, the trimmed value goes through
                // ustawFiltr; afterwards it is shown as it is. Example on wartoscInt before
                // createPan: Text = " >5 " calls ustawFiltr(">5"). That call builds the hidden
                // panel, checks that 5 parses and returns true without setting a filter, so box1
                // shows ">5".
                if (Typ == FiltrTyp.txt || Typ == FiltrTyp.wartoscInt || Typ == FiltrTyp.wartoscDec3 || Typ == FiltrTyp.wartoscDec2)
                {
                    bool ustaw = true;
                    if (createpan == 0)
                    {
                        ustaw = ustawFiltr(value.Trim());
                    }
                    if (ustaw == true)
                    {
                        // Both box1.Clear and the assignment raise box1_TextChanged. With
                        // user_chenging false, that handler skips enterKeyTop, so rewriting the
                        // text does not rebuild the filter again.
                        user_chenging = false;
                        box1.Clear();
                        box1.Text = value.Trim();
                        user_chenging = true;
                    }
                    else
                        box1.Text = "";
                }
                else
                {
                    // Date type: the value is passed to ustawFiltr untrimmed. ustawFiltr returns
                    // false for blank text, and in that case box1 keeps its old text.
                    bool ustaw = true;
                    if (createpan == 0)
                    {
                        ustaw = ustawFiltr(value);
                    }
                    if (ustaw == true)
                    {
                        box1.Text = value;
                    }

                }

            }
        }

        /// <summary>
        /// Tab is caught here only so that tabpres can run. Returning the base result keeps
        /// ordinary Tab navigation.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Tab)
            {
                tabpres(Keys.Tab);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// On the visible filter with the panel open, Tab sends focus to the "Mniejszy" child. On
        /// the "Wiekszy" child, Tab applies both bounds through TopControl.enterKey. Tab on the
        /// "Mniejszy" child triggers nothing here, so focus simply moves on.
        /// </summary>
        void tabpres(Keys k)
        {
            if (TopControl == null)
            {

                if (createpan == 1)
                {
                    if (pan.Visible == true)
                    {
                        mniejszy_box.Focus();
                    }
                }
            }
            else
            {
                if (this.Name == "Wiekszy")
                {
                    TopControl.enterKey();
                }
            }

        }

        /// <summary>
        /// createPan subscribes this on the form. Form.MouseClick is raised for clicks on the
        /// form's own surface. When such a click's point is outside pan.DisplayRectangle and the
        /// panel is visible, the drop-down bounds are applied.
        /// </summary>
        void gridfiltr_MouseClick(object sender, MouseEventArgs e)
        {
            if (pan.DisplayRectangle.Contains(e.Location) == false)
            {
                if (pan.Visible == true)
                    enterKey();
            }
        }

        /// <summary>
        /// Filters keys and triggers filtering. On the visible box, control keys other than Enter,
        /// and the operator characters '&lt;' and '&gt;', pass through untouched. Other keys are
        /// limited by Typ; then Enter applies the main text with enterKeyTop, and Space applies it
        /// immediately. Ordinary characters are left to box1_TextChanged. On a child, keys are
        /// limited the same way minus '=', and Enter applies the drop-down through
        /// TopControl.enterKey.
        /// </summary>
        void box1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (TopControl == null)
            {
                // Control characters other than Enter are left to the TextBox itself here.
                // Deletions therefore reach enterKeyTop only through box1_TextChanged.
                if ((Char.IsControl(e.KeyChar) && e.KeyChar != (Char)13) || e.KeyChar == '>' || e.KeyChar == '<')
                {
                    e.Handled = false;
                }
                else
                {

                    // Decimal types accept digits, ',', '-' and '='; the '=' prefix selects
                    // equality in enterKeyTop. Integers accept digits and '-', and txt accepts
                    // everything. Setting Handled to true drops the character.
                    if (Typ == FiltrTyp.wartoscDec2)
                    {
                        e.Handled = (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != '-' && e.KeyChar != '=');
                    }
                    if (Typ == FiltrTyp.wartoscDec3)
                    {
                        e.Handled = (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != '-' && e.KeyChar != '=');
                    }
                    if (Typ == FiltrTyp.wartoscInt)
                    {
                        e.Handled = (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != '-');
                    }
                    // Enter always reaches this block. Other characters reach it only while live
                    // filtering is on, and of those only Space leads to any further action.
                    if (e.KeyChar == (Char)13 || (_aktFiltr == true && e.KeyChar != (Char)8))
                    {
                        if (_aktFiltr == true && e.KeyChar != (Char)8 && e.KeyChar != (Char)13 && e.KeyChar == ' ')
                        {

                            if (e.KeyChar != ' ')
                            {
                                Text += e.KeyChar.ToString();
                                enterKeyTop();
                                Text = Text.Substring(0, Text.Length - 1);
                                box1.SelectionStart = box1.TextLength;
                            }
                            else
                            {
                                // The space is appended through the Text setter and the filter is
                                // rebuilt at once. The caret is then moved to the end, because
                                // replacing a TextBox's text puts the caret back at the start.
                                Text += e.KeyChar.ToString();
                                enterKeyTop();
                                box1.SelectionStart = box1.TextLength;
                            }

                        }
                        else if (e.KeyChar == (Char)13)
                        {
                            // Enter applies the main text and is marked handled, so the multiline
                            // box does not insert a line break.
                            enterKeyTop();

                            e.Handled = true;
                        }
                        else if (e.KeyChar == (Char)8)
                        {
                            Text += e.KeyChar.ToString();
                            Text = Text.Substring(0, Text.Length - 1);
                            e.Handled = true;
                            enterKeyTop();
                            box1.SelectionStart = box1.TextLength;
                        }
                    }
                    this.Enabled = true;
                }
            }
            else
            {

                // Child boxes hold plain bound values, which enterKey parses directly, so the
                // decimal filters here do not admit '='.
                if (Typ == FiltrTyp.wartoscDec2)
                {
                    e.Handled = (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != '-');
                }
                if (Typ == FiltrTyp.wartoscDec3)
                {
                    e.Handled = (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != '-');
                }
                if (Typ == FiltrTyp.wartoscInt)
                {
                    e.Handled = (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != '-');
                }
                // Enter in a child applies both bounds, and Handled keeps the line break out of
                // the box.
                if (e.KeyChar == (Char)13)
                {
                    e.Handled = true;

                    TopControl.enterKey();


                }
            }


        }

        /// <summary>
        /// Only Enter does anything. On a child it applies both bounds through TopControl.enterKey;
        /// the TopControl-null branch runs enterKeyTop instead.
        /// </summary>
        void pick1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (TopControl == null)
            {
                if (e.KeyChar == (Char)13)
                {
                    enterKeyTop();

                }
                this.Enabled = true;
            }
            else
            {
                if (e.KeyChar == (Char)13)
                {
                    TopControl.enterKey();
                }

            }

        }



        /// <summary>
        /// Toggles the drop-down. Odd clicks create or show pan; even clicks, or an odd click while
        /// pan is already visible, apply the bounds with enterKey, which also hides the panel.
        /// Example for a text type: click 1 builds the panel and focuses the "Mniejszy" box, click
        /// 2 applies the bounds and closes the panel, and click 3 shows the same panel again.
        /// </summary>
        private void b_Click(object sender, EventArgs e)
        {
            i++;
            if (i % 2 == 0)
            {
                enterKey();
            }
            else
            {
                // Text and numeric children contain a text box while date children contain a
                // picker, hence the two otherwise matching branches.
                if (Typ != FiltrTyp.data)
                {
                    if (createpan == 1)
                    {
                        if (pan.Visible == true)
                            enterKey();
                        else
                        {
                            pan.Show();
                            mniejszy_box.box1.Focus();
                        }
                    }
                    else
                    {
                        createPan();
                        createpan = 1;

                        if (Typ != FiltrTyp.data)
                        {
                            mniejszy_box.box1.Focus();
                        }
                    }
                }
                else
                {
                    if (createpan == 1)
                    {
                        if (pan.Visible == true)
                            enterKey();
                        else
                        {
                            pan.Show();
                            mniejszy_box.pick1.Focus();
                        }
                    }
                    else
                    {
                        createPan();
                        createpan = 1;

                        if (Typ != FiltrTyp.data)
                        {
                            mniejszy_box.pick1.Focus();
                        }
                    }
                }

            }
        }



        /// <summary>
        /// Builds the drop-down. Two child filters get TopControl set to this instance, the same
        /// Typ and column, and disabled buttons with arrow images. They go inside a new Panel
        /// placed directly under this control in its Parent and raised to the front. A Parent and
        /// an owning form are required; otherwise the Parent.Controls and FindForm uses throw. Each
        /// call makes new children and a new panel and replaces the references. ustawFiltr calls it
        /// for every '&lt;' or '&gt;' value; enterKeyTop and b_Click call it only while createpan
        /// is 0.
        /// </summary>
        public void createPan()
        {
            createpan = 1;
            if (Typ == FiltrTyp.txt || Typ == FiltrTyp.wartoscInt || Typ == FiltrTyp.wartoscDec3 || Typ == FiltrTyp.wartoscDec2)
            {
                // Typ and TopControl are set before the children are added, so their
                // OnCreateControl picks the text-box layout.
                mniejszy_box = new RalberiaGridFiltr();
                mniejszy_box.Location = new Point(0, 0);
                mniejszy_box.Width = Width;
                mniejszy_box.ForeColor = Color.White;
                mniejszy_box.TopControl = this;
                mniejszy_box.Typ = Typ;
                mniejszy_box.Name = "Mniejszy";

                wiekszy_box = new RalberiaGridFiltr();
                wiekszy_box.Location = new Point(0, 18);
                wiekszy_box.Width = Width;
                wiekszy_box.ForeColor = Color.White;
                wiekszy_box.TopControl = this;
                wiekszy_box.Typ = Typ;
                wiekszy_box.Name = "Wiekszy";





                // Height 38 fits the two 20-pixel children at y 0 and y 18, which overlap by two
                // pixels.
                pan = new Panel();
                pan.Dock = DockStyle.None;
                pan.BackColor = Color.White;

                pan.Size = new Size(Width, 38);

                // Location is in Parent coordinates, the same space as this control's Location.
                // The panel therefore starts 20 pixels below this control's top, just under its
                // default height.
                pan.Location = new Point(Location.X, Location.Y + 20);
                pan.Controls.Add(mniejszy_box);
                pan.Controls.Add(wiekszy_box);
                // Index 0 is the front of the Parent's z-order, so the panel draws above any
                // sibling it overlaps.
                Parent.Controls.Add(pan);
                Parent.Controls.SetChildIndex(pan, 0);
                // The children's b fields are assigned only in their OnCreateControl. These lines
                // therefore depend on the children having been created once pan joined Parent's
                // controls, and they must stay after the Add calls.
                mniejszy_box.b.Enabled = false;
                wiekszy_box.b.Enabled = false;

                mniejszy_box.b.FlatStyle = FlatStyle.Flat;
                wiekszy_box.b.FlatStyle = FlatStyle.Flat;
                // Direct field copy. A child uses the column only in its own ustawFiltr, when its
                // Text is written.
                mniejszy_box._dataColumn = _dataColumn;
                wiekszy_box._dataColumn = _dataColumn;
                wiekszy_box.b.Image = Resource.left;
                mniejszy_box.b.Image = Resource.right;
                // Removing the handler before adding it keeps a single subscription, even though
                // createPan can run several times.
                Form myForm = FindForm();
                myForm.MouseClick -= gridfiltr_MouseClick;
                myForm.MouseClick += gridfiltr_MouseClick;
            }
            if (Typ == FiltrTyp.data)
            {
                mniejszy_box = new RalberiaGridFiltr();
                mniejszy_box.Location = new Point(0, 0);
                mniejszy_box.Width = Width;
                mniejszy_box.ForeColor = Color.White;
                mniejszy_box.Typ = FiltrTyp.data;
                mniejszy_box.TopControl = this;
                mniejszy_box.Name = "Mniejszy";

                wiekszy_box = new RalberiaGridFiltr();
                wiekszy_box.Location = new Point(0, 20);
                wiekszy_box.Width = Width;
                wiekszy_box.ForeColor = Color.White;
                wiekszy_box.Typ = FiltrTyp.data;
                wiekszy_box.TopControl = this;
                wiekszy_box.Name = "Wiekszy";





                pan = new Panel();
                pan.Dock = DockStyle.None;
                pan.BackColor = Color.White;
                // Narrow date filters still get a panel and children 120 pixels wide. Wider
                // filters use this control's width.
                if (Width < 120)
                {


                    pan.Size = new Size(120, 40);
                    mniejszy_box.Width = 120;
                    wiekszy_box.Width = 120;
                }
                else
                {
                    pan.Size = new Size(Width, 40);
                }
                pan.Location = new Point(Location.X, Location.Y + 20);
                pan.Controls.Add(mniejszy_box);
                pan.Controls.Add(wiekszy_box);
                Parent.Controls.Add(pan);
                Parent.Controls.SetChildIndex(pan, 0);
                mniejszy_box.b.Enabled = false;
                wiekszy_box.b.Enabled = false;

                mniejszy_box.b.FlatStyle = FlatStyle.Flat;
                wiekszy_box.b.FlatStyle = FlatStyle.Flat;
                mniejszy_box._dataColumn = _dataColumn;
                wiekszy_box._dataColumn = _dataColumn;
                wiekszy_box.b.Image = Resource.left;
                mniejszy_box.b.Image = Resource.right;
                mniejszy_box.pick1.Format = DateTimePickerFormat.Custom;
                mniejszy_box.pick1.CustomFormat = "MM/dd/yyyy";


                wiekszy_box.pick1.Format = DateTimePickerFormat.Custom;
                wiekszy_box.pick1.CustomFormat = "MM/dd/yyyy";

                // ShowCheckBox adds a tick box to each picker. Starting unchecked means neither
                // bound is used until the user ticks it, because enterKey only uses a date whose
                // picker is Checked.
                mniejszy_box.pick1.ShowCheckBox = true;
                wiekszy_box.pick1.ShowCheckBox = true;



                mniejszy_box.pick1.Checked = false;
                wiekszy_box.pick1.Checked = false;

                Form myForm = FindForm();
                myForm.MouseClick -= gridfiltr_MouseClick;
                myForm.MouseClick += gridfiltr_MouseClick;
            }
        }

        /// <summary>
        /// Checks text assigned through the Text setter before the panel exists, and returns
        /// whether the box should show that text. For txt, for wartoscInt without a prefix, and for
        /// data, it also sets the filter. The '&lt;' and '&gt;' numeric branches and the unprefixed
        /// decimal branches only validate: on a failed parse they show "Nieprawidłowe dane" and
        /// return false. A '&lt;' or '&gt;' prefix builds a hidden panel first.
        /// </summary>
        public bool ustawFiltr(string daneText)
        {
            bool poprawne = false;

            if (Typ == FiltrTyp.txt)
            {



                // Blank text clears the filter and returns false, so the Text setter empties the
                // box.
                if (string.IsNullOrEmpty(daneText))
                {

                    setFilter("");
                    return false;
                }
                else if (daneText.Substring(0, 1).ToString() == "<")
                {
                    // Here '<' followed by text becomes a starts-with pattern: "<ab" gives "Col
                    // LIKE 'ab%'". Single quotes are doubled, so "<O'k" gives 'O''k%'.
                    createPan();
                    pan.Hide();

                    if (_aktFiltr == true)
                    {

                        string str2 = daneText;

                        str2 = str2.Substring(1, str2.Length - 1).Replace(Environment.NewLine, "");

                        setFilter(_dataColumn + " LIKE '" + str2.Replace("'", "''") + "%'");

                    }
                    return true;
                }
                else if (daneText.Substring(0, 1).ToString() == ">")
                {
                    // Here '>' followed by text becomes an ends-with pattern: ">ab" gives "Col
                    // LIKE '%ab'".
                    createPan();
                    pan.Hide();

                    if (_aktFiltr == true)
                    {
                        string str2 = daneText;

                        str2 = str2.Substring(1, str2.Length - 1).Replace(Environment.NewLine, "");

                        setFilter(_dataColumn + " LIKE '%" + str2.Replace("'", "''") + "'");
                    }
                    return true;
                }
                else if (daneText.Replace(Environment.NewLine, "") != "" && _dataColumn != null)
                {
                    if (_aktFiltr == true)
                    {
                        string teststr = "";
                        
                        // Plain text: each '*'-separated piece must occur somewhere in the column.
                        // Example: "ab*cd" builds " AND Col LIKE '%ab%' AND Col LIKE '%cd%'", and
                        // Remove(0, 5) drops the leading " AND ". An empty piece, as in "ab*",
                        // produces LIKE '%%'.
                        foreach (string v in daneText.Split('*'))
                        {
                            teststr = teststr + " AND " + _dataColumn + " LIKE '%" + v.Replace("'", "''") + "%'";
                          
                        }
                        setFilter(teststr.Remove(0, 5));
                    }

                    return true;
                }
                else
                {
                    setFilter("");

                    return false;
                }

            }
            else if (Typ == FiltrTyp.wartoscDec2)
            {
                // wartoscDec2: the text after an optional '<' or '>' is cut to at most two digits
                // after the first '.' or ',' and then test-parsed. The parsed number is discarded,
                // and no filter is set in this branch.
                char _kropka = '.';
                char _przecinek = ',';

                string znak = "znak";
                if (string.IsNullOrEmpty(daneText.Trim()))
                {

                    setFilter("");
                    return false;
                }
                znak = daneText.Trim().Substring(0, 1).ToString().Trim();
                if (znak == "<")
                {
                    createPan();
                    pan.Hide();

                    string str2 = daneText.Trim().Substring(1, daneText.Trim().Length - 1).Replace(Environment.NewLine, "");
                    int ilealosc = 0;
                    int ileszyfr = 0;
                    string _wartosc = "";
                    // ileszyfr tracks the position relative to the separator. It is 0 before the
                    // separator and 1 on it, moving to 2 in the same pass. It becomes 3 after the
                    // first decimal digit; the next character is then appended and the loop stops.
                    // ilealosc marks that a separator was seen. Example: "12.345" builds "1",
                    // "12", "12.", "12.3", "12.34" and stops. "12.3" stops at its last character
                    // with "12.3".
                    for (int i = 0; i < str2.Length; i++)
                    {



                        if (i == str2.Length - 1 && ileszyfr != 3)
                        {
                            _wartosc += str2[i].ToString();
                            break;
                        }
                        else if (ileszyfr == 3)
                        {
                            _wartosc += str2[i].ToString();
                            break;
                        }
                        else if (str2[i] == _kropka || str2[i] == _przecinek)
                        {
                            if (ilealosc == 1)
                            {
                                _wartosc = _wartosc.Substring(0, _wartosc.Length - 1);
                                break;
                            }
                            else
                            {
                                _wartosc += str2[i].ToString();
                                ileszyfr = 1;
                                ilealosc = 1;
                            }

                        }
                        else if (ileszyfr == 2)
                        {
                            ileszyfr = 3;
                            _wartosc += str2[i].ToString();
                        }
                        if (ileszyfr == 1)
                        {
                            ileszyfr = 2;

                        }

                        if (ileszyfr == 0)
                        {
                            _wartosc += str2[i].ToString();
                        }
                    }

                    // Only validity matters here. '.' is turned into ',' before Decimal.Parse,
                    // which uses the current culture. Under a culture with ',' as its decimal
                    // separator, "12,34" is read as 12.34; other cultures may read it differently.
                    try
                    {

                        Decimal.Parse(_wartosc.Replace(".", ","));
                        poprawne = true;
                    }
                    catch
                    {

                        MessageBox.Show(this, "Nieprawidłowe dane");
                        poprawne = false;

                    }
                    return poprawne;

                }
                else if (znak == ">")
                {
                    createPan();
                    pan.Hide();

                    string str2 = daneText.Trim().Substring(1, daneText.Trim().Length - 1).Replace(Environment.NewLine, "").Trim();
                    int ilealosc = 0;
                    int ileszyfr = 0;
                    string _wartosc = "";
                    for (int i = 0; i < str2.Length; i++)
                    {



                        if (i == str2.Length - 1 && ileszyfr != 3)
                        {
                            _wartosc += str2[i].ToString();
                            break;
                        }
                        else if (ileszyfr == 3)
                        {
                            _wartosc += str2[i].ToString();
                            break;
                        }
                        else if (str2[i] == _kropka || str2[i] == _przecinek)
                        {
                            if (ilealosc == 1)
                            {
                                _wartosc = _wartosc.Substring(0, _wartosc.Length - 1);
                                break;
                            }
                            else
                            {
                                _wartosc += str2[i].ToString();
                                ileszyfr = 1;
                                ilealosc = 1;
                            }

                        }
                        else if (ileszyfr == 2)
                        {
                            ileszyfr = 3;
                            _wartosc += str2[i].ToString();
                        }
                        if (ileszyfr == 1)
                        {
                            ileszyfr = 2;

                        }

                        if (ileszyfr == 0)
                        {
                            _wartosc += str2[i].ToString();
                        }
                    }
                    try
                    {

                        Decimal.Parse(_wartosc.Replace(".", ","));
                        poprawne = true;
                    }
                    catch
                    {

                        MessageBox.Show(this, "Nieprawidłowe dane");
                        poprawne = false;

                    }
                }

                else
                {

                    // Unprefixed value: the same two-digit trimming, with the kept text copied
                    // into _nowazmienna, ',' as '.', at each stopping point. The loop always stops
                    // at or before the last character through one of those points, so _nowazmienna
                    // is set for any non-blank text.
                    string str2 = daneText.Trim().Substring(0, daneText.Trim().Length);
                    int ilealosc = 0;
                    int ileszyfr = 0;
                    string _wartosc = "";
                    string _nowazmienna = "";
                    for (int i = 0; i < str2.Length; i++)
                    {



                        if (i == str2.Length - 1 && ileszyfr != 3)
                        {
                            _wartosc += str2[i].ToString();
                            _nowazmienna = _wartosc.ToString().Replace(",", ".");

                            break;
                        }
                        else if (ileszyfr == 3)
                        {
                            _wartosc += str2[i].ToString();
                            _nowazmienna = _wartosc.ToString().Replace(",", ".");
                            break;
                        }
                        else if (str2[i] == _kropka || str2[i] == _przecinek)
                        {
                            if (ilealosc == 1)
                            {
                                _wartosc = _wartosc.Substring(0, _wartosc.Length - 1);
                                _nowazmienna = _wartosc.ToString().Replace(",", ".");
                                break;
                            }
                            else
                            {
                                _wartosc += str2[i].ToString();
                                ileszyfr = 1;
                                ilealosc = 1;
                            }

                        }
                        else if (ileszyfr == 2)
                        {
                            ileszyfr = 3;
                            _wartosc += str2[i].ToString();
                        }
                        if (ileszyfr == 1)
                        {
                            ileszyfr = 2;

                        }

                        if (ileszyfr == 0)
                        {
                            _wartosc += str2[i].ToString();
                        }

                    }

                    try
                    {

                        Decimal.Parse(_nowazmienna.Replace(".", ","));
                        poprawne = true;

                    }
                    catch
                    {

                        MessageBox.Show(this, "Nieprawidłowe dane");
                        poprawne = false;

                    }


                }



            }

            else if (Typ == FiltrTyp.wartoscDec3)
            {
                // wartoscDec3 follows the same structure as the wartoscDec2 branches. The '<' and
                // unprefixed loops keep up to three decimal digits.
                char _kropka = '.';
                char _przecinek = ',';
                string znak = "znak";

                if (string.IsNullOrEmpty(daneText.Trim()))
                {

                    setFilter("");
                    return false;
                }
                znak = daneText.Trim().Substring(0, 1).ToString().Trim();
                if (znak == "<")
                {
                    createPan();
                    pan.Hide();

                    string str2 = daneText.Trim().Substring(1, daneText.Trim().Length - 1).Replace(Environment.NewLine, "");
                    int ilealosc = 0;
                    int ileszyfr = 0;
                    string _wartosc = "";
                    // Here the digit states are checked before the separator test. The separator
                    // sets state 1, the next two characters move it to 2 and 3, and the one after
                    // that is appended before the loop stops. Example: "12.3456" keeps "12.345". A
                    // second separator arriving in state 1 or 2 is appended, and then the last two
                    // characters are removed, so "1.2.5" ends as "1.".
                    for (int i = 0; i < str2.Length; i++)
                    {



                        if (i == str2.Length - 1 && ileszyfr != 3)
                        {
                            _wartosc += str2[i].ToString();
                            break;
                        }
                        else if (ileszyfr == 3)
                        {
                            _wartosc += str2[i].ToString();
                            break;
                        }
                        else if (ileszyfr == 2)
                        {
                            ileszyfr = 3;
                            _wartosc += str2[i].ToString();
                        }
                        else if (ileszyfr == 1)
                        {
                            ileszyfr = 2;
                            _wartosc += str2[i].ToString();

                        }
                        if (str2[i] == _kropka || str2[i] == _przecinek)
                        {
                            if (ilealosc == 1)
                            {
                                _wartosc = _wartosc.Substring(0, _wartosc.Length - 2);
                                break;
                            }
                            else
                            {
                                _wartosc += str2[i].ToString();
                                ileszyfr = 1;
                                ilealosc = 1;
                            }

                        }
                        if (ileszyfr == 0)
                        {
                            _wartosc += str2[i].ToString();
                        }
                    }


                    try
                    {

                        Decimal.Parse(_wartosc.Replace(".", ","));
                        poprawne = true;
                    }
                    catch
                    {

                        MessageBox.Show(this, "Nieprawidłowe dane");
                        poprawne = false;

                    }
                    return poprawne;
                }
                else if (znak == ">")
                {
                    // The '>' branch uses the same two-digit trimming loop as the wartoscDec2
                    // branches, with si as the separator flag.
                    int si = 0;
                    createPan();
                    pan.Hide();

                    string str2 = daneText.Trim().Substring(1, daneText.Trim().Length - 1).Replace(Environment.NewLine, "");
                    int ileszyfr = 0;
                    string _wartosc = "";
                    for (int i = 0; i < str2.Length; i++)
                    {



                        if (i == str2.Length - 1 && ileszyfr != 3)
                        {
                            _wartosc += str2[i].ToString();
                            break;
                        }
                        else if (ileszyfr == 3)
                        {
                            _wartosc += str2[i].ToString();
                            break;
                        }
                        else if (str2[i] == _kropka || str2[i] == _przecinek)
                        {
                            if (si == 1)
                            {
                                _wartosc = _wartosc.Substring(0, _wartosc.Length - 1);
                                break;
                            }
                            else
                            {
                                _wartosc += str2[i].ToString();
                                ileszyfr = 1;
                                si = 1;
                            }


                        }
                        else if (ileszyfr == 2)
                        {
                            ileszyfr = 3;
                            _wartosc += str2[i].ToString();
                        }
                        if (ileszyfr == 1)
                        {
                            ileszyfr = 2;

                        }
                        if (ileszyfr == 0)
                        {
                            _wartosc += str2[i].ToString();
                        }

                    }
                    try
                    {

                        Decimal.Parse(_wartosc.Replace(".", ","));
                        poprawne = true;
                    }
                    catch
                    {

                        MessageBox.Show(this, "Nieprawidłowe dane");
                        poprawne = false;

                    }

                    return poprawne;
                }

                else
                {

                    // Unprefixed wartoscDec3 value: the three-digit loop of the '<' branch,
                    // recording the kept text in _nowazmienna with ',' as '.'.
                    string str2 = daneText.Trim().Substring(0, daneText.Trim().Length);
                    int ileszyfr = 0;
                    string _wartosc = "";
                    string _nowazmienna = "";
                    int si = 0;
                    for (int i = 0; i < str2.Length; i++)
                    {



                        if (i == str2.Length - 1 && ileszyfr != 3)
                        {
                            _wartosc += str2[i].ToString();
                            _nowazmienna = _wartosc.ToString().Replace(",", ".");
                            break;
                        }
                        else if (ileszyfr == 3)
                        {
                            _wartosc += str2[i].ToString();
                            _nowazmienna = _wartosc.ToString().Replace(",", ".");
                            break;
                        }
                        else if (ileszyfr == 2)
                        {
                            ileszyfr = 3;
                            _wartosc += str2[i].ToString();
                        }
                        else if (ileszyfr == 1)
                        {
                            ileszyfr = 2;
                            _wartosc += str2[i].ToString();

                        }
                        if (str2[i] == _kropka || str2[i] == _przecinek)
                        {
                            if (si == 1)
                            {
                                _wartosc = _wartosc.Substring(0, _wartosc.Length - 2);
                                _nowazmienna = _wartosc.ToString().Replace(",", ".");
                                break;
                            }
                            else
                            {
                                _wartosc += str2[i].ToString();
                                ileszyfr = 1;
                                si++;
                            }

                        }
                        if (ileszyfr == 0)
                        {
                            _wartosc += str2[i].ToString();
                        }


                    }
                    try
                    {
                        Decimal.Parse(_nowazmienna.Replace(".", ","));
                        poprawne = true;



                    }
                    catch
                    {

                        MessageBox.Show(this, "Nieprawidłowe dane");
                        poprawne = false;

                    }


                }


            }

            else if (Typ == FiltrTyp.wartoscInt)
            {
                if (string.IsNullOrEmpty(daneText.Trim()))
                {

                    setFilter("");
                    return false;
                }
                string znak = "znak";
                znak = daneText.Trim().Substring(0, 1).ToString().Trim();
                if (znak == "<")
                {
                    createPan();
                    pan.Hide();

                    // '<' and '>' integer values are only checked with Int32.Parse; no filter is
                    // set here.
                    string str2 = daneText.Trim().Substring(1, daneText.Trim().Length - 1);

                    
                    try
                    {
                        
                        Int32.Parse(str2.Replace(".", ","));
                        poprawne = true;


                    }
                    catch
                    {

                        MessageBox.Show(this, "Nieprawidłowe dane");
                        poprawne = false;

                    }

                    return poprawne;
                }
                else if (znak == ">")
                {
                    createPan();
                    pan.Hide();

                    string str2 = daneText.Trim().Substring(1, daneText.Trim().Length - 1);

                    
                    try
                    {
                        
                        Int32.Parse(str2.Replace(".", ","));
                        poprawne = true;
                    }
                    catch
                    {

                        MessageBox.Show(this, "Nieprawidłowe dane");
                        poprawne = false;

                    }


                    return poprawne;
                }

                else
                {
                    // The filter "Col = text" is set from the raw text before the parse check. The
                    // check only decides the return value and whether the message is shown.
                    String _wartosc = daneText;
                    setFilter(_dataColumn + " = " + _wartosc);
                    try
                    {
                        
                        Int32.Parse(_wartosc.Replace(".", ","));
                        poprawne = true;
                    }
                    catch
                    {

                        MessageBox.Show(this, "Nieprawidłowe dane");
                        poprawne = false;

                    }
                    return poprawne;
                }

            }

            else if (Typ == FiltrTyp.data)
            {
                // Date text is not parsed. Non-blank text T is wrapped as "Col = #T#". Blank text
                // returns false without touching the filter.
                if (string.IsNullOrEmpty(daneText.Trim()))
                {

                    return false;
                }
                    setFilter(_dataColumn + " = #" + daneText + "#");
                    return true;

            }
            else
            {
                setFilter("");

                return false;
            }
            return poprawne;
        }

        /// <summary>
        /// Applies the two drop-down children as bounds, summarises them in the main box and closes
        /// the panel. It starts from an empty filter. According to Typ, it builds a one-sided
        /// filter from whichever child has text or a ticked date, and a two-sided AND filter when
        /// both do. The main box then shows '&gt;' plus the "Mniejszy" value, '&lt;' plus the
        /// "Wiekszy" value, or ZAKRES. It needs pan and both children, so it may run only after
        /// createPan.
        /// </summary>
        public void enterKey()
        {




            // Clearing first raises FilterChange with "" when a filter was set, before any new
            // expression is raised.
            setFilter("");

            if (Typ == FiltrTyp.txt)
            {



                // Each later if overwrites the filter set by the earlier one. With both boxes
                // filled, the sequence is: starts-with from "Mniejszy", ends-with from "Wiekszy",
                // then their AND, each raising FilterChange. Example: "ab" and "yz" end as "Col
                // LIKE 'ab%' AND Col LIKE '%yz'".
                if (mniejszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() != "" && _dataColumn != null)
                {

                    setFilter(_dataColumn + " LIKE '" + mniejszy_box.Text.Replace("'", "''") + "%' ");

                    // These writes go through the Text setter. Now that the panel exists, the
                    // setter only replaces box1's text, with user_chenging false, so
                    // box1_TextChanged does not rerun enterKeyTop.
                    Text = Text.Remove(0, Text.Length);
                    Text = ">" + mniejszy_box.Text;



                }
                if (wiekszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() != "" && _dataColumn != null)
                {
                    setFilter(_dataColumn + " LIKE '%" + wiekszy_box.Text.Replace("'", "''") + "'");

                    Text = Text.Remove(0, Text.Length);
                    Text = "<" + wiekszy_box.Text;




                }
                if (mniejszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() != "" && wiekszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() != "" && _dataColumn != null)
                {
                    setFilter(_dataColumn + " LIKE '" + mniejszy_box.Text.Replace("'", "''") + "%' AND " + _dataColumn + " LIKE '%" + wiekszy_box.Text.Replace("'", "''") + "'");

                    Text.Remove(0, Text.Length);
                    Text =  "ZAKRES";



                }
                // && binds tighter than ||, so the boxes are reset either when both are blank or
                // when no column is set.
                if (mniejszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() == "" && wiekszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() == "" || _dataColumn == null)
                {

                    setFilter("");
                    Text = "";

                    mniejszy_box.Text = "";
                    wiekszy_box.Text = "";
                }
                pan.Hide();
                this.Enabled = true;
                b.Select();

            }
            else if (Typ == FiltrTyp.wartoscDec2)
            {
                // Decimal range. Each bound is TryParsed with '.' turned into ',', rounded to two
                // places and set as a one-sided filter, one after the other; then the AND
                // expression replaces them. A bound that fails to parse clears _filter without
                // raising FilterChange, shows "Nieprawidłowe dane" and returns with the panel
                // still open.
                if (mniejszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() != "" && wiekszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() != "" && _dataColumn != null)
                {
                    // znak is the last character of the "Mniejszy" text. When it is ',' or '.',
                    // the boxes keep the raw text instead of the rounded value, so a number still
                    // being typed, such as "12.", is not reformatted.
                    string znak = mniejszy_box.Text.Trim().Substring(mniejszy_box.Text.Trim().Length - 1, 1).ToString().Trim();

                    string _wartoscmniejszy = mniejszy_box.Text.Trim();
                    Decimal _mniejszy;
                    if (!Decimal.TryParse(_wartoscmniejszy.Replace(".", ","), out _mniejszy))
                    {
                        _filter = "";
                        MessageBox.Show(this, "Nieprawidłowe dane");
                        return;
                    }
                    // Decimal.Round uses banker's rounding: 2.345 becomes 2.34 and 2.355 becomes
                    // 2.36.
                    _mniejszy = Decimal.Round(_mniejszy, 2);

                    try
                    {
                        // ToString uses the current culture, so any ',' is turned into '.' to
                        // write the number into the expression.
                        setFilter(_dataColumn.ToString() + " > " + _mniejszy.ToString().Replace(",", "."));
                        // Text.Remove(0, Text.Length) is always the empty string, so the child box
                        // is cleared first and then given its display value.
                        mniejszy_box.Text = Text.Remove(0, Text.Length);
                        if (znak == "," || znak == ".")
                        {

                            mniejszy_box.Text = _wartoscmniejszy.ToString().Replace(",", ".");
                        }
                        else
                        {
                            mniejszy_box.Text = _mniejszy.ToString().Replace(",", ".");
                        }
                    }
                    catch
                    {

                        _filter = "";
                        MessageBox.Show(this, "Nieprawidłowe dane");
                    }
                    _wartoscmniejszy = "";
                    _wartoscmniejszy = wiekszy_box.Text.Trim();
                    Decimal _wiekszy;
                    if (!Decimal.TryParse(_wartoscmniejszy.Replace(".", ","), out _wiekszy))
                    {
                        _filter = "";
                        MessageBox.Show(this, "Nieprawidłowe dane");
                        return;
                    }
                    _wiekszy = Decimal.Round(_wiekszy, 2);
                    try
                    {
                        setFilter(_dataColumn.ToString() + " < " + _wiekszy.ToString().Replace(",", "."));
                        wiekszy_box.Text = Text.Remove(0, Text.Length);
                        if (znak == "," || znak == ".")
                        {

                            wiekszy_box.Text = _wartoscmniejszy.ToString().Replace(",", ".");

                        }
                        else
                        {
                            wiekszy_box.Text = _wiekszy.ToString().Replace(",", ".");
                        }
                    }
                    catch
                    {

                        _filter = "";
                        MessageBox.Show(this, "Nieprawidłowe dane");
                    }
                    // Final two-sided expression. Bounds are strict, so "1,5" and "5,257" under a
                    // ',' culture give "Col > 1.5 AND Col < 5.26".
                    setFilter(_dataColumn.ToString() + " > " + _mniejszy.ToString().Replace(",", ".") + " AND " + _dataColumn.ToString() + " < " + _wiekszy.ToString().Replace(",", "."));

                    // ZAKRES in the main box marks a two-sided range; enterKeyTop returns on that
                    // word without parsing it.
                    box1.Text =  "ZAKRES";
                    box1.Select();

                    pan.Hide();

                }
                else
                {
                    // Only one box is filled: it gets the same parse and rounding, and the main
                    // box shows the operator plus the rounded value in the culture's own format.
                    if (mniejszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() != "" && _dataColumn != null)
                    {

                        string znak = mniejszy_box.Text.Trim().Substring(mniejszy_box.Text.Trim().Length - 1, 1).ToString().Trim();
                        string _wartoscmniejszy = mniejszy_box.Text.Trim();
                        Decimal _mniejszy;
                        if (!Decimal.TryParse(_wartoscmniejszy.Replace(".", ","), out _mniejszy))
                        {
                            _filter = "";
                            MessageBox.Show(this, "Nieprawidłowe dane");
                            return;
                        }
                        _mniejszy = Decimal.Round(_mniejszy, 2);

                        try
                        {
                            setFilter(_dataColumn.ToString() + " > " + _mniejszy.ToString().Replace(",", "."));
                            mniejszy_box.Text = Text.Remove(0, Text.Length);
                            if (znak == "," || znak == ".")
                            {

                                mniejszy_box.Text = _wartoscmniejszy.ToString().Replace(",", ".");
                            }
                            else
                            {
                                mniejszy_box.Text = _mniejszy.ToString().Replace(",", ".");
                            }
                        }
                        catch
                        {

                            _filter = "";
                            MessageBox.Show(this, "Nieprawidłowe dane");
                        }



                        // This writes box1 directly rather than through the Text setter.
                        // box1_TextChanged therefore runs enterKeyTop, which parses ">value" again
                        // and sets the filter from it.
                        box1.Text = ">" + _mniejszy.ToString();
                        box1.SelectionStart = box1.Text.Length;
                        box1.Select();

                        pan.Hide();
                    }
                    else if (wiekszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() != "" && _dataColumn != null)
                    {

                        string znak = wiekszy_box.Text.Trim().Substring(wiekszy_box.Text.Trim().Length - 1, 1).ToString().Trim();
                        string _wartoscwiekszy = wiekszy_box.Text.Trim();
                        Decimal _wiekszy;
                        if (!Decimal.TryParse(_wartoscwiekszy.Replace(".", ","), out _wiekszy))
                        {
                            _filter = "";
                            MessageBox.Show(this, "Nieprawidłowe dane");
                            return;
                        }
                        _wiekszy = Decimal.Round(_wiekszy, 2);
                        try
                        {

                            setFilter(_dataColumn.ToString() + " < " + _wiekszy.ToString().Replace(",", "."));
                            wiekszy_box.Text = Text.Remove(0, Text.Length);
                            if (znak == "," || znak == ".")
                            {

                                wiekszy_box.Text = _wartoscwiekszy.ToString().Replace(",", ".");
                            }
                            else
                            {
                                wiekszy_box.Text = _wiekszy.ToString().Replace(",", ".");
                            }

                        }
                        catch
                        {

                            _filter = "";
                            MessageBox.Show(this, "Nieprawidłowe dane");
                        }



                        box1.Text = "<" + _wiekszy.ToString();
                        box1.SelectionStart = box1.Text.Length;
                        box1.Select();
                        pan.Hide();
                    }
                    else
                    {

                        // Nothing to apply: when both boxes are blank or no column is set, the
                        // main box and both children are reset. The filter was already cleared at
                        // the start.
                        if (mniejszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() == "" && wiekszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() == "" || _dataColumn == null)
                        {

                            _filter = "";
                            Text = "";

                            mniejszy_box.Text = "";
                            wiekszy_box.Text = "";
                        }
                        pan.Hide();
                        this.Enabled = true;
                        b.Select();
                    }
                }



            }

            else if (Typ == FiltrTyp.wartoscDec3)
            {

                // Same flow as wartoscDec2, but rounding to three places: 2.3455 becomes 2.346 and
                // 2.3445 becomes 2.344.
                if (mniejszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() != "" && wiekszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() != "" && _dataColumn != null)
                {
                    string znak = mniejszy_box.Text.Trim().Substring(mniejszy_box.Text.Trim().Length - 1, 1).ToString().Trim();

                    string _wartoscmniejszy = mniejszy_box.Text.Trim();
                    Decimal _mniejszy;
                    if (!Decimal.TryParse(_wartoscmniejszy.Replace(".", ","), out _mniejszy))
                    {
                        _filter = "";
                        MessageBox.Show(this, "Nieprawidłowe dane");
                        return;
                    }
                    _mniejszy = Decimal.Round(_mniejszy, 3);

                    try
                    {
                        setFilter(_dataColumn.ToString() + " > " + _mniejszy.ToString().Replace(",", "."));
                        mniejszy_box.Text = Text.Remove(0, Text.Length);
                        if (znak == "," || znak == ".")
                        {

                            mniejszy_box.Text = _wartoscmniejszy.ToString().Replace(",", ".");
                        }
                        else
                        {
                            mniejszy_box.Text = _mniejszy.ToString().Replace(",", ".");
                        }
                    }
                    catch
                    {

                        _filter = "";
                        MessageBox.Show(this, "Nieprawidłowe dane");
                    }
                    _wartoscmniejszy = "";
                    _wartoscmniejszy = wiekszy_box.Text.Trim();
                    Decimal _wiekszy;
                    if (!Decimal.TryParse(_wartoscmniejszy.Replace(".", ","), out _wiekszy))
                    {
                        _filter = "";
                        MessageBox.Show(this, "Nieprawidłowe dane");
                        return;
                    }
                    _wiekszy = Decimal.Round(_wiekszy, 3);
                    try
                    {
                        setFilter(_dataColumn.ToString() + " < " + _wiekszy.ToString().Replace(",", "."));
                        wiekszy_box.Text = Text.Remove(0, Text.Length);
                        if (znak == "," || znak == ".")
                        {

                            wiekszy_box.Text = _wartoscmniejszy.ToString().Replace(",", ".");

                        }
                        else
                        {
                            wiekszy_box.Text = _wiekszy.ToString().Replace(",", ".");
                        }
                    }
                    catch
                    {

                        _filter = "";
                        MessageBox.Show(this, "Nieprawidłowe dane");
                    }
                    setFilter(_dataColumn.ToString() + " > " + _mniejszy.ToString().Replace(",", ".") + " AND " + _dataColumn.ToString() + " < " + _wiekszy.ToString().Replace(",", "."));

                    box1.Text = "ZAKRES";
                    box1.Select();
                
                    pan.Hide();

                }
                else
                {
                    if (mniejszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() != "" && _dataColumn != null)
                    {

                        string znak = mniejszy_box.Text.Trim().Substring(mniejszy_box.Text.Trim().Length - 1, 1).ToString().Trim();
                        string _wartoscmniejszy = mniejszy_box.Text.Trim();
                        Decimal _mniejszy;
                        if (!Decimal.TryParse(_wartoscmniejszy.Replace(".", ","), out _mniejszy))
                        {
                            _filter = "";
                            MessageBox.Show(this, "Nieprawidłowe dane");
                            return;
                        }
                        _mniejszy = Decimal.Round(_mniejszy, 3);

                        try
                        {
                            setFilter(_dataColumn.ToString() + " > " + _mniejszy.ToString().Replace(",", "."));
                            mniejszy_box.Text = Text.Remove(0, Text.Length);
                            if (znak == "," || znak == ".")
                            {

                                mniejszy_box.Text = _wartoscmniejszy.ToString().Replace(",", ".");
                            }
                            else
                            {
                                mniejszy_box.Text = _mniejszy.ToString().Replace(",", ".");
                            }
                        }
                        catch
                        {

                            _filter = "";
                            MessageBox.Show(this, "Nieprawidłowe dane");
                        }



                        box1.Text = ">" + _mniejszy.ToString();
                        box1.SelectionStart = box1.Text.Length;
                        
                        box1.Select();
                        pan.Hide();
                    }
                    else if (wiekszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() != "" && _dataColumn != null)
                    {

                        string znak = wiekszy_box.Text.Trim().Substring(wiekszy_box.Text.Trim().Length - 1, 1).ToString().Trim();
                        string _wartoscwiekszy = wiekszy_box.Text.Trim();

                        Decimal _wiekszy;
                        if (!Decimal.TryParse(_wartoscwiekszy.Replace(".", ","), out _wiekszy))
                        {
                            _filter = "";
                            MessageBox.Show(this, "Nieprawidłowe dane");
                            return;
                        }
                        _wiekszy = Decimal.Round(_wiekszy, 3);
                        try
                        {

                            setFilter(_dataColumn.ToString() + " < " + _wiekszy.ToString().Replace(",", "."));
                            wiekszy_box.Text = Text.Remove(0, Text.Length);
                            if (znak == "," || znak == ".")
                            {

                                wiekszy_box.Text = _wartoscwiekszy.ToString().Replace(",", ".");
                            }
                            else
                            {
                                wiekszy_box.Text = _wiekszy.ToString().Replace(",", ".");
                            }

                        }
                        catch
                        {

                            _filter = "";
                            MessageBox.Show(this, "Nieprawidłowe dane");
                        }

                        box1.Text = "<" + _wiekszy.ToString();
                        box1.SelectionStart = box1.Text.Length;
                        box1.Select();
                        pan.Hide();
                    }
                    else
                    {

                        if (mniejszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() == "" && wiekszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() == "" || _dataColumn == null)
                        {

                            _filter = "";
                            Text = "";

                            mniejszy_box.Text = "";
                            wiekszy_box.Text = "";
                        }
                        pan.Hide();
                        this.Enabled = true;
                        b.Select();
                    }
                }



            }
            else if (Typ == FiltrTyp.wartoscInt)
            {
                // Integer bounds are not parsed here. The trimmed child text goes straight into
                // "Col > x" or "Col < y", and both untrimmed texts go into the AND form.
                if (mniejszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() != "" && _dataColumn != null)
                {
                    string _wartosc = mniejszy_box.Text.Trim();
                    _wartosc = _wartosc.Substring(0, _wartosc.Length).Replace(Environment.NewLine, "");

                    setFilter(_dataColumn.ToString() + " > " + _wartosc);
                    Text =  ">" + _wartosc;
                    // Reassigning the child's Text runs the child's Text setter and so its
                    // ustawFiltr. That validates the number and shows "Nieprawidłowe dane" if
                    // Int32.Parse fails.
                    mniejszy_box.Text = mniejszy_box.Text;
                }
                if (wiekszy_box.Text.Trim().Replace(Environment.NewLine, "") != "" && _dataColumn != null)
                {
                    string _wartosc = wiekszy_box.Text.Trim();
                    _wartosc = _wartosc.Substring(0, _wartosc.Length).Replace(Environment.NewLine, "");

                    setFilter(_dataColumn.ToString() + " < " + _wartosc);
                    Text = "<" + _wartosc;
                    wiekszy_box.Text = wiekszy_box.Text;
                }
                if (mniejszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() != "" && wiekszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() != "" && _dataColumn != null)
                {
                    setFilter(_dataColumn.ToString() + " > " + mniejszy_box.Text.ToString() + " AND " + _dataColumn.ToString() + " < " + wiekszy_box.Text.ToString());

                    Text =  "ZAKRES";
                    mniejszy_box.Text = mniejszy_box.Text;
                    wiekszy_box.Text = wiekszy_box.Text;

                }
                if (mniejszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() == "" && wiekszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() == "" || _dataColumn == null)
                {

                    _filter = "";
                    Text ="";

                    mniejszy_box.Text = "";
                    wiekszy_box.Text = "";
                }
                pan.Hide();
                this.Enabled = true;
                b.Select();


            }

            else if (Typ == FiltrTyp.data)
            {

                // A date counts only when its picker is ticked. Each date is inserted as the
                // picker's text between # marks. The last matching if wins, so two ticked dates
                // give the AND of both comparisons.
                if (mniejszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() != "" && mniejszy_box.pick1.Checked == true && _dataColumn != null)
                {
                   
                        setFilter(_dataColumn + " > #" + mniejszy_box.Text.ToString() + "#");
                    mniejszy_box.pick1.Checked = mniejszy_box.pick1.Checked;
                    mniejszy_box.pick1.Value = mniejszy_box.pick1.Value;

                    Text = ">" + mniejszy_box.Text.ToString();
                }
                if (wiekszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() != "" && wiekszy_box.pick1.Checked == true && _dataColumn != null)
                {
                    
                        setFilter(_dataColumn + " < #" + wiekszy_box.Text.ToString() + "#");
                        wiekszy_box.pick1.Checked = wiekszy_box.pick1.Checked;
                        wiekszy_box.pick1.Value = wiekszy_box.pick1.Value;

                    Text = "<" + wiekszy_box.Text.ToString();
                }
                if (mniejszy_box.Text.Trim().Replace(Environment.NewLine, "").Trim() != "" && wiekszy_box.Text.Replace(Environment.NewLine, "").Trim() != "" && mniejszy_box.pick1.Checked == true && wiekszy_box.pick1.Checked == true && _dataColumn != null)
                {
                    setFilter(_dataColumn.ToString() + " > #" + mniejszy_box.Text.ToString() + "# AND " + _dataColumn.ToString() + "  < #" + wiekszy_box.Text.ToString() + "#");

                    mniejszy_box.pick1.Checked = mniejszy_box.pick1.Checked;

                    wiekszy_box.pick1.Checked = wiekszy_box.pick1.Checked;

                    wiekszy_box.pick1.Value = wiekszy_box.pick1.Value;
                    mniejszy_box.pick1.Value = mniejszy_box.pick1.Value;
                    Text = "ZAKRES";

                }
                
                
                // With exactly one picker ticked, neither the range branch nor this reset runs, so
                // the one-sided filter stays.
                if ((mniejszy_box.pick1.Checked == false && wiekszy_box.pick1.Checked == false)|| _dataColumn == null)
                {

                    setFilter("");
                    Text = "";
                }
                pan.Hide();
                this.Enabled = true;
                b.Select();

            }
        }

        /// <summary>
        /// Builds the filter from the main box. An optional first character '&lt;', '&gt;' or '='
        /// selects the comparison, and the rest is parsed according to Typ. For one-sided bounds,
        /// the value is also copied into the matching child so the drop-down shows it. If needed,
        /// it builds the hidden panel first, because those children must exist. It always clears
        /// the filter first, so a non-empty filter is raised as "" before the new one.
        /// </summary>
        public void enterKeyTop()
        {
            if (createpan == 0)
            {
                createPan();
                pan.Hide();
            }

            setFilter("");
            // Hides the panel only for non-date types.
            if (createpan == 1 && Typ != FiltrTyp.data)
            {
                pan.Hide();
            }
            // Blank main text also empties both children.
            if (string.IsNullOrEmpty(box1.Text.Trim()))
            {
                mniejszy_box.Text = "";
                wiekszy_box.Text = "";
                box1.Text = "";
                setFilter("");
            }
            else if (String.IsNullOrEmpty(_dataColumn) || string.IsNullOrEmpty(box1.Text))
            {
                setFilter("");
            }
            else
            {
                string _wartosc = box1.Text;
                char znakPierwszy = _wartosc[0];
                if (Typ == FiltrTyp.txt)
                {
                    // In this method '<' means ends-with and '>' means starts-with, matching the
                    // operators enterKey writes. "<yz" gives "Col LIKE '%yz'" and fills "Wiekszy";
                    // ">ab" gives "Col LIKE 'ab%'" and fills "Mniejszy". A lone operator leaves
                    // the filter empty.
                    if (znakPierwszy == '<' || znakPierwszy == '>')
                    {
                        _wartosc = _wartosc.Substring(1);
                        if (_wartosc.Length > 0)
                        {
                            if (znakPierwszy == '<') 
                            {
                                setFilter(_dataColumn + " LIKE '%" + _wartosc.Replace("'", "''") + "'");
                                wiekszy_box.Text = _wartosc;
                            }
                            else
                            {
                                setFilter(_dataColumn + " LIKE '" + _wartosc.Replace("'", "''") + "%'");
                                mniejszy_box.Text = _wartosc;
                            }
                        }
                        else
                        {
                            setFilter("");
                        }
                    }
                    else
                    {
                        // Unprefixed text uses the same '*' rule as ustawFiltr: every piece must
                        // be contained in the column value.
                        string teststr = "";

                        foreach (string v in _wartosc.Split('*'))
                        {
                            teststr = teststr + " AND " + _dataColumn + " LIKE '%" + v.Replace("'", "''") + "%'";

                        }
                        setFilter(teststr.Remove(0, 5));

                        box1.SelectionStart = box1.Text.Length;
                    }
                }

                else if (Typ == FiltrTyp.wartoscDec2)
                {
                    // znak is the last character, read only for texts longer than one character.
                    // znakkk is the first character and selects the branch.
                    string znakkk = "znak";

                    if (string.IsNullOrEmpty(box1.Text))
                    {
                        mniejszy_box.Text = "";
                        wiekszy_box.Text = "";
                        box1.Text = "";
                        setFilter("");
                    }
                    else
                    {
                        
                        string _wartoscKoncowa = box1.Text.Trim();
                        string znak ="";

                        if (_wartoscKoncowa.Length > 1)
                        {
                            znak = box1.Text.Trim().Substring(_wartoscKoncowa.Length - 1, 1).ToString().Trim();
                        }
                        znakkk = box1.Text.Trim().Substring(0, 1).ToString().Trim();
                        // ZAKRES is the two-sided summary written by enterKey. It is not parsed;
                        // the method returns after the earlier setFilter("").
                        if (box1.Text.Trim() == "ZAKRES")
                        {

                            return;
                        }
                        else
                        {
                            // Example under a culture with ',' as its decimal separator: "<12,345"
                            // parses as 12.345, rounds to 12.34, sets "Col < 12.34", puts "12.34"
                            // into "Wiekszy" and rewrites the box as "<12,34". A trailing
                            // separator, as in "<12,", keeps the typed text so the user can
                            // continue typing.
                            if (znakkk == "<")
                            {
                                _wartoscKoncowa = box1.Text.Trim();
                              
                                if (_wartoscKoncowa.Length > 1)
                                {
                                    _wartoscKoncowa = _wartoscKoncowa.Substring(1, _wartoscKoncowa.Length - 1).Replace(Environment.NewLine, "");
                                    try
                                    {
                                        Decimal _mniejszy = Decimal.Parse(_wartoscKoncowa.Replace(".", ","));

                                        
                                            _mniejszy = Decimal.Round(_mniejszy, 2);
                                            setFilter(_dataColumn.ToString() + " < " + _mniejszy.ToString().Replace(",", "."));
                                            wiekszy_box.Text = Text.Remove(0, Text.Length);
                                            if (znak == "," || znak == ".")
                                            {

                                                wiekszy_box.Text = _wartoscKoncowa.ToString().Replace(",", ".");
                                            }
                                            else
                                            {
                                                wiekszy_box.Text = _mniejszy.ToString().Replace(",", ".");
                                            }

                                            
                                        
                                        box1.Text = "<" + (znak == "," || znak == "." ? _wartoscKoncowa : _mniejszy.ToString());
                                        box1.SelectionStart = box1.Text.Length;
                                    }
                                    catch
                                    {

                                        // A failed parse sets _filter to "" directly, without
                                        // FilterChange, and shows the message. The box keeps the
                                        // typed text.
                                        _filter = "";
                                        MessageBox.Show(this, "Nieprawidłowe dane");
                                    }
                                }
                                else
                                {
                                    // A lone operator leaves the filter empty and clears the
                                    // "Mniejszy" child.
                                    setFilter("");
                                    mniejszy_box.Text = "";
                                }

                            }
                            else if (znakkk == ">")
                            {

                                _wartoscKoncowa = box1.Text.Trim();

                                if (_wartoscKoncowa.Length > 1)
                                {
                                    _wartoscKoncowa = _wartoscKoncowa.Substring(1, _wartoscKoncowa.Length - 1).Replace(Environment.NewLine, "");
                                    try
                                    {
                                        Decimal _tempr = Decimal.Parse(_wartoscKoncowa.Replace(".", ","));

                                            _tempr = Decimal.Round(_tempr, 2);
                                            setFilter(_dataColumn.ToString() + " > " + _tempr.ToString().Replace(",", "."));
                                            mniejszy_box.Text = Text.Remove(0, Text.Length);
                                            if (znak == "," || znak == ".")
                                            {

                                                mniejszy_box.Text = _wartoscKoncowa.ToString().Replace(",", ".");
                                            }
                                            else
                                            {
                                                mniejszy_box.Text = _tempr.ToString().Replace(",", ".");
                                            }

                                        box1.Text = ">" + (znak == "," || znak == "." ? _wartoscKoncowa : _tempr.ToString());
                                        box1.SelectionStart = box1.Text.Length;
                                    }
                                    catch
                                    {

                                        _filter = "";
                                        MessageBox.Show(this, "Nieprawidłowe dane");
                                    }
                                }
                                else
                                {
                                    setFilter("");
                                    mniejszy_box.Text = "";
                                }
                            }

                            else if (znakkk == "=")
                            {

                                // '=' followed by a number sets "Col = n" after the same parsing
                                // and rounding. A lone '=' returns, and text that does not parse
                                // is ignored, which leaves the filter empty.
                                _wartoscKoncowa = box1.Text.Trim();

                                if (_wartoscKoncowa.Length == 1)
                                {
                                    if (_wartoscKoncowa == "<" || _wartoscKoncowa == ">" || _wartoscKoncowa == "=")
                                    {
                                        return;
                                    }
                                }
                                _wartoscKoncowa = _wartoscKoncowa.Substring(1, _wartoscKoncowa.Length - 1).Replace(Environment.NewLine, "");

                                if (!string.IsNullOrEmpty(_wartoscKoncowa))
                                {
                                    try
                                    {
                                        Decimal _tempr = Decimal.Parse(_wartoscKoncowa.Replace(".", ","));
                                        _tempr = Decimal.Round(_tempr, 2);
                                        setFilter(_dataColumn + " = " + _tempr.ToString().Replace(",", "."));
                                    }
                                    catch
                                    {

                                       
                                    }

                                }


                            }

                            else
                            {
                                // Text without an operator is matched as a substring of the
                                // number's string form through CONVERT. For example, "12" gives
                                // "CONVERT(Col, System.String) LIKE '%12%'".
                                _wartoscKoncowa = box1.Text.Trim();
                                setFilter("CONVERT(" + _dataColumn + ", System.String) LIKE '%" + _wartoscKoncowa + "%'");

                                box1.Text = _wartoscKoncowa;
                                box1.SelectionStart = box1.TextLength;

                            }
                        }



                    }

                }
                else if (Typ == FiltrTyp.wartoscDec3)
                {
                    // Same operator handling as wartoscDec2, with three decimal places. A lone
                    // '<', '>' or '=' returns before any parsing, and a failed '=' parse also
                    // returns.
                    string znakkk = "znak";
                    if (string.IsNullOrEmpty(box1.Text))
                    {
                        mniejszy_box.Text = "";
                        wiekszy_box.Text = "";
                        box1.Text = "";
                        setFilter("");
                    }
                    else if (box1.Text.Trim() == "ZAKRES")
                    {

                        return;
                    }
                    else
                    {

                        string _wartoscKoncowa = box1.Text.Trim();
                        // znak is read without a length check; for a one-character text it is that
                        // character itself.
                        string znak = box1.Text.Trim().Substring(_wartoscKoncowa.Length - 1, 1).ToString().Trim();
                        znakkk = box1.Text.Trim().Substring(0, 1).ToString().Trim();
                        if (znakkk == "<")
                        {
                            _wartoscKoncowa = box1.Text.Trim();

                            if (_wartoscKoncowa.Length == 1)
                            {
                                if (_wartoscKoncowa == "<" || _wartoscKoncowa == ">" || _wartoscKoncowa == "=")
                                {
                                    return;
                                }
                            }
                            _wartoscKoncowa = _wartoscKoncowa.Substring(1, _wartoscKoncowa.Length - 1).Replace(Environment.NewLine, "");
                            try
                            {
                                Decimal _mniejszy = Decimal.Parse(_wartoscKoncowa.Replace(".", ","));
                                _mniejszy = Decimal.Round(_mniejszy, 3);
                                setFilter(_dataColumn.ToString() + " < " + _mniejszy.ToString().Replace(",", "."));
                                wiekszy_box.Text = Text.Remove(0, Text.Length);
                                if (znak == "," || znak == ".")
                                {

                                    wiekszy_box.Text = _wartoscKoncowa.ToString().Replace(",", ".");
                                }
                                else
                                {
                                    wiekszy_box.Text = _mniejszy.ToString().Replace(",", ".");
                                }

                                box1.Text = "<" + (znak == "," || znak == "." ? _wartoscKoncowa : _mniejszy.ToString());
                                box1.SelectionStart = box1.Text.Length;

                            }
                            catch
                            {

                                _filter = "";
                                MessageBox.Show(this, "Nieprawidłowe dane");
                            }




                        }
                        else if (znakkk == ">")
                        {

                            _wartoscKoncowa = box1.Text.Trim();
                            if (_wartoscKoncowa.Length == 1)
                            {
                                if (_wartoscKoncowa == "<" || _wartoscKoncowa == ">" || _wartoscKoncowa == "=")
                                {
                                    return;
                                }
                            }
                            _wartoscKoncowa = _wartoscKoncowa.Substring(1, _wartoscKoncowa.Length - 1).Replace(Environment.NewLine, "");
                            try
                            {
                                Decimal _tempr = Decimal.Parse(_wartoscKoncowa.Replace(".", ","));
                                _tempr = Decimal.Round(_tempr, 3);
                                setFilter(_dataColumn.ToString() + " > " + _tempr.ToString().Replace(",", "."));
                                mniejszy_box.Text = Text.Remove(0, Text.Length);
                                if (znak == "," || znak == ".")
                                {

                                    mniejszy_box.Text = _wartoscKoncowa.ToString().Replace(",", ".");

                                }
                                else
                                {
                                    mniejszy_box.Text = _tempr.ToString().Replace(",", ".");
                                }

                                box1.Text = ">" + (znak == "," || znak == "." ? _wartoscKoncowa : _tempr.ToString());
                                box1.SelectionStart = box1.Text.Length;
                            }
                            catch
                            {

                                _filter = "";
                                MessageBox.Show(this, "Nieprawidłowe dane");
                            }

                        }
                        else if (znakkk == "=")
                        {

                            _wartoscKoncowa = box1.Text.Trim();

                            if (_wartoscKoncowa.Length == 1)
                            {
                                if (_wartoscKoncowa == "<" || _wartoscKoncowa == ">" || _wartoscKoncowa == "=")
                                {
                                    return;
                                }
                            }
                            _wartoscKoncowa = _wartoscKoncowa.Substring(1, _wartoscKoncowa.Length - 1).Replace(Environment.NewLine, "");

                            if (!string.IsNullOrEmpty(_wartoscKoncowa))
                            {
                                try
                                {
                                    Decimal _tempr = Decimal.Parse(_wartoscKoncowa.Replace(".", ","));
                                    _tempr = Decimal.Round(_tempr, 3);
                                    setFilter(_dataColumn + " = " + _tempr.ToString().Replace(",", "."));
                                }
                                catch
                                {

                                    return;
                                }

                            }


                        }

                        else
                        {
                            _wartoscKoncowa = box1.Text.Trim();
                            setFilter("CONVERT(" + _dataColumn + ", System.String) LIKE '%" + _wartoscKoncowa + "%'");

                            box1.Text = _wartoscKoncowa;
                            box1.SelectionStart = box1.TextLength;

                        }
                    }
                }
                else if (Typ == FiltrTyp.wartoscInt)
                {
                    // Integer operators: the text after '<', '>' or '=' goes into the expression
                    // unparsed. For example, "<10" gives "Col < 10" and puts "10" into "Wiekszy";
                    // text without an operator gives "Col = text". A lone operator only trims the
                    // box and returns, after the filter has been cleared.
                    if (string.IsNullOrEmpty(box1.Text))
                    {
                        mniejszy_box.Text = "";
                        wiekszy_box.Text = "";
                        box1.Text = "";
                        setFilter("");
                    }
                    else if (box1.Text.Trim() == "ZAKRES")
                    {
                        return;
                    }
                    
                    else
                    {
                       
                        string znak = "znak";
                        znak = box1.Text.Trim().Substring(0, 1).ToString().Trim();
                        if (box1.TextLength == 1)
                        {
                            if (znak =="<" || znak =="=" || znak ==">")
                            {
                                string testvar = box1.Text.Trim();
                                box1.Text=testvar;
                                box1.SelectionStart = testvar.Length;
                            
                            return;
                            }
                        }
                        if (znak == "<")
                        {
                            string _wartoscKoncowa = box1.Text.Trim();
                            
                            _wartoscKoncowa = _wartoscKoncowa.Substring(1, _wartoscKoncowa.Length - 1).Replace(Environment.NewLine, "");
                            
                            
                            setFilter(_dataColumn + " < " + _wartoscKoncowa.ToString());
                            wiekszy_box.Text = _wartoscKoncowa;
                        

                        }
                        else if (znak == ">")
                        {

                            string _wartoscKoncowa = box1.Text.Trim();
                            
                            _wartoscKoncowa = _wartoscKoncowa.Substring(1, _wartoscKoncowa.Length - 1).Replace(Environment.NewLine, "");
                            
                            
                            setFilter(_dataColumn + " > " + _wartoscKoncowa);
                            mniejszy_box.Text = _wartoscKoncowa;
                           

                        }
                        else if (znak == "=")
                        {
                            string _wartoscKoncowa = box1.Text.Trim();
                            
                            _wartoscKoncowa = _wartoscKoncowa.Substring(1, _wartoscKoncowa.Length - 1).Replace(Environment.NewLine, "");
                            

                            

                           setFilter(_dataColumn + " = " + _wartoscKoncowa);
                        }

                        else if (znak !="<" && znak !=">" && znak !="=" )
                        {
                            string _wartoscKoncowa = box1.Text.Trim();
                            setFilter(_dataColumn + " = " +_wartoscKoncowa);

                            box1.Text = _wartoscKoncowa;
                            box1.SelectionStart = box1.TextLength;

                        }
                    }
                }
                else if (Typ == FiltrTyp.data)
                {
                    // Date text is not parsed: "Col = #text#" is set, and the text, minus line
                    // breaks, is written back through the Text setter. With the panel now built,
                    // the setter only replaces box1's text.
                    setFilter(_dataColumn + " = #" + box1.Text.ToString() + "#");

                    Text = box1.Text.Replace(Environment.NewLine, "");

                }
            }
        }



        /// <summary>
        /// Runs enterKeyTop only while user_chenging is false, the inverse of the box1_TextChanged
        /// condition. base.OnTextChanged is not called, so TextChanged subscribers of this control
        /// are not notified from here.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            if (_aktFiltr == true && TopControl == null && user_chenging == false)
            {

            
                enterKeyTop();

            }
        }

        #endregion
        /// <summary>
        /// Joins the non-empty Filter values of the given instances with AND, in argument order.
        /// Remove(0, 4) drops " AND" but keeps the following space, so filters "A = 1" and "B &gt;
        /// 2" give " A = 1 AND B &gt; 2". No arguments, or only empty filters, give "". A null
        /// element throws when its Filter is read.
        /// </summary>
        public static string ComputeFilter(params RalberiaGridFiltr[] filtr)
        {
            string wynik = "";

            foreach (RalberiaGridFiltr pole in filtr)
            {

                if (!string.IsNullOrEmpty(pole.Filter))
                {
                    wynik += " AND " + pole.Filter;
                }

            }

            if (!string.IsNullOrEmpty(wynik))
            {
                wynik = wynik.Remove(0, 4);
            }

            return wynik;

        }
    }
}
