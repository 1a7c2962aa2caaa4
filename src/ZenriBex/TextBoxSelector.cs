/*
 * Turns a text box into a placeholder editor: typing '@' locks the box and drops a bound ComboBox
 * beside the caret, and choosing an item inserts its value as "@value@" and unlocks the box.
 * Backspace and Delete treat each "@...@" pair as one token, found by the parity of '@' characters
 * left of the caret, so the first press selects the whole token and a second press removes it. One
 * ComboBox, created in the constructor, is added to the form and removed again for every '@'.
 * ParentTextBox must be set, and the list bound, before the user types.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ZenriBex
{
    /// <summary>
    /// Keeps no state beyond the combo, the hooked text box and the klik toggle used by the Delete
    /// handler.
    /// </summary>
    class TextBoxSelector
    {
        /// <summary>
        /// The one drop-down list reused for every '@'; its events are wired once in the
        /// constructor, and while a choice is pending it sits in the form's Controls rather than
        /// the text box's parent.
        /// </summary>
        ComboBox _cmb;
        TextBoxBase _parentTextBox;

        public TextBoxBase ParentTextBox
        {
            get
            {
                return _parentTextBox;
            }
            set
            {
                // Assigning the same box again does nothing, so its handlers are never attached
                // twice.
                if (_parentTextBox != value)
                {
                    // Handlers are taken off the previous box first, so a replaced box stops
                    // reacting to '@', Backspace and Delete.
                    if (_parentTextBox != null)
                    {
                        _parentTextBox.KeyDown -= new KeyEventHandler(_parentTextBox_KeyDown);
                        _parentTextBox.KeyPress -= new KeyPressEventHandler(_parentTextBox_KeyPress);
                    }
                    this._parentTextBox = value;
                    _parentTextBox.KeyDown += new KeyEventHandler(_parentTextBox_KeyDown);
                    _parentTextBox.KeyPress += new KeyPressEventHandler(_parentTextBox_KeyPress);
                }
            }
        }


        /// <summary>
        /// Binding goes straight to the combo: items come from here, ValueMember picks what is
        /// inserted between the '@' signs, and DisplayMember picks what the list shows.
        /// </summary>
        public object DataSource
        {
            get { return _cmb.DataSource; }
            set { _cmb.DataSource = value; }
        }

        public string DisplayMember
        {
            get { return _cmb.DisplayMember; }
            set { _cmb.DisplayMember = value; }
        }
        
        public string ValueMember
        {
            get { return _cmb.ValueMember; }
            set { _cmb.ValueMember = value; }
        }

        public string Name { get; set; }




        /// <summary>
        /// Handles '@', which opens the list, and Backspace (char 8). When Backspace would remove
        /// an '@' or a character inside a token, it selects the whole token and sets Handled so
        /// nothing is deleted yet; with a selection already present neither branch matches, and the
        /// default Backspace deletes the selected token.
        /// </summary>
        void _parentTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() == "@")
            {
                string value = this._parentTextBox.Text;
                // Moves the caret to the end, so the list is placed after the last character and
                // the chosen value is appended there.
                this._parentTextBox.SelectionStart = this._parentTextBox.TextLength;
                this._parentTextBox.SelectionStart = this._parentTextBox.TextLength;
                // Locking the box keeps typing from changing it while the list is open;
                // _cmb_DropDownClosed, _cmb_KeyPress or cb_LostFocus unlock it again.
                this._parentTextBox.ReadOnly = true;           
                wstaw_combo(value);
                // Focus moves to the combo so arrow keys and Enter go to the list.
                this._cmb.Select();
            }
            //KASOWANIE ZNAKU "@"
            else if (e.KeyChar == (char)8)
            {
                //KASOWANIE ZNAKU "@" STOJĄC PRZED NIM
                if (this._parentTextBox.SelectionStart == 0)
                    return;
                // Only a plain caret, with no selection, right after an '@' reaches this branch.
                if (this._parentTextBox.Text[this._parentTextBox.SelectionStart - 1] == '@' && this._parentTextBox.SelectionLength == 0)
                {
                    // Counts the '@' characters up to and including the one just before the caret:
                    // an even count means that '@' closes a token, an odd count means it opens
                    // one.
                    string napis = this._parentTextBox.Text.Substring(0, this._parentTextBox.SelectionStart);
                    char znak = '@';
                    int ilosc = 0;
                    for (int i = 0; i < napis.Length; i++)
                    {
                        if (napis[i] == znak)
                            ilosc++;
                    };


                    if (ilosc % 2 == 0)
                    {
                        // Walks back from the character before the closing '@' to the opening one.
                        // Example: "ab@x@" with caret 5 gives a count of 2, the walk stops at
                        // index 2, and the token "@x@" (start 2, length 3) is selected.
                        int indeks = this._parentTextBox.SelectionStart - 2;
                        for (; indeks >= 0; indeks--)
                        {//ustawia na miejsce poprzedniego znaku (@)  
                            if (this._parentTextBox.Text[indeks] == '@')
                            {
                                break;
                            }
                        }

                        if (this._parentTextBox.TextLength == this._parentTextBox.SelectionStart)
                        {
                            int dlugosc = this._parentTextBox.SelectionStart - indeks;
                            this._parentTextBox.SelectionStart = indeks;
                            this._parentTextBox.SelectionLength = dlugosc;
                            e.Handled = true;
                        }
                        else
                        {
                            int dlugosc = this._parentTextBox.SelectionStart - indeks;
                            napis = this._parentTextBox.Text.Substring(0, this._parentTextBox.SelectionStart);
                            string napis1 = this._parentTextBox.Text.Substring(this._parentTextBox.SelectionStart, this._parentTextBox.TextLength - this._parentTextBox.SelectionStart);
                            // The two halves join back into the same text; the selection is set
                            // only after Text is assigned, from values computed beforehand.
                            _parentTextBox.Text = napis + napis1;
                            this._parentTextBox.SelectionStart = indeks;
                            this._parentTextBox.SelectionLength = dlugosc;
                            e.Handled = true;
                        }                   
                    }
                    else
                    {
                        //znajdz nastepny @ i wybierz do niego
                        int dlugosc = 2;
                        // Walks forward from the caret to the closing '@'; dlugosc starts at 2 for
                        // the two '@' signs and grows by one per character between them. Example:
                        // "@xy@" with caret 1 stops at index 3 with dlugosc 4.
                        int indeks = this._parentTextBox.SelectionStart;
                        for (; indeks < _parentTextBox.TextLength; indeks++)
                        {
                            if (this._parentTextBox.Text[indeks] == '@')
                            {
                                break;
                            }
                            dlugosc++;
                        }
                        // With the caret at the end there is no closing '@': the loop ends at once
                        // with indeks equal to the caret, the selection stays empty, and the key
                        // is swallowed, leaving the lone '@' in place.
                        if (this._parentTextBox.TextLength == this._parentTextBox.SelectionStart)
                        {
                            int dlugosc1 = this._parentTextBox.SelectionStart - indeks;
                            this._parentTextBox.SelectionStart = indeks;
                            this._parentTextBox.SelectionLength = dlugosc1;
                            e.Handled = true;
                        }
                        else
                        {
                            // The token starts at the opening '@' just before the caret; for
                            // "@xy@" with caret 1 this selects start 0, length 4.
                            int start = this._parentTextBox.SelectionStart - 1;
                            napis = this._parentTextBox.Text.Substring(0, this._parentTextBox.SelectionStart - 1);
                            string napis1 = this._parentTextBox.Text.Substring(this._parentTextBox.SelectionStart - 1, this._parentTextBox.TextLength - (this._parentTextBox.SelectionStart - 1));
                            this._parentTextBox.Text = napis + napis1;
                            this._parentTextBox.SelectionStart = start;
                            this._parentTextBox.SelectionLength = dlugosc;
                            e.Handled = true;
                        }
                    }
                }
                    //KASOWANIE ZNAKU "@" STOJĄC ZA NIM
                else if (this._parentTextBox.SelectionLength == 0)
                {
                    
                    // Caret right after an ordinary character: an odd count of '@' to its left
                    // means the caret is inside a token, while an even count leaves Backspace to
                    // act normally.
                    string napis = this._parentTextBox.Text.Substring(0, this._parentTextBox.SelectionStart);
                    char znak = '@';
                    int ilosc = 0;
                    for (int i = 0; i < napis.Length; i++)
                    {
                        if (napis[i] == znak)
                            ilosc++;
                    };

                  
                    if (ilosc % 2 != 0)
                    {
                        int dlugosc = 2;
                        int indeks1 = 0;

                        // Because the count is odd, an opening '@' exists to the left, so this
                        // walk stops just after it before indeks reaches 0. Example: "@abc@" with
                        // caret 3 stops at 1; the forward walk reaches the closing '@' at 4 with
                        // dlugosc 5, and start indeks1 - 1 = 0 with length 5 selects the whole
                        // token.
                        int indeks = this._parentTextBox.SelectionStart;
                        for (; indeks >= 0; indeks--)
                        {//ustawia na miejsce poprzedniego znaku (@)  
                            if (this._parentTextBox.Text[indeks - 1] == '@')
                            {
                                break;
                            }
                        }

                        indeks1 = indeks;
                        for (; indeks < _parentTextBox.TextLength; indeks++)
                        {
                            if (this._parentTextBox.Text[indeks] == '@')
                            {
                                break;
                            }
                            dlugosc++;
                        }

                        napis = this._parentTextBox.Text.Substring(0, this._parentTextBox.SelectionStart - 1);
                        string napis1 = this._parentTextBox.Text.Substring(this._parentTextBox.SelectionStart - 1, this._parentTextBox.TextLength - (this._parentTextBox.SelectionStart - 1));
                        this._parentTextBox.Text = napis + napis1;
                        this._parentTextBox.SelectionStart = indeks1 - 1;
                        this._parentTextBox.SelectionLength = dlugosc;
                        e.Handled = true;
                    }
                    else
                    {
                        return;
                    }
                }
            }
        }
        # region Delete
        /// <summary>
        /// Shared between Delete presses on an opening '@': 0 means the next press selects the
        /// token, and 1 means the token is already selected and the next press removes it. It is
        /// needed because, unlike with Backspace, the character at the caret is still '@' after
        /// selecting, so the same branch runs again.
        /// </summary>
        int klik = 0;
        /// <summary>
        /// Applies the token rules to Delete, which arrives here as a key code rather than through
        /// KeyPress; with the caret at the end of the text, Delete is left alone.
        /// </summary>
        void _parentTextBox_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Delete)//sprawdza czy użtkowinik użył klawisza delete
            {
                if (this._parentTextBox.TextLength != this._parentTextBox.SelectionStart)//kursor nie stoi na końcu tekstu
                {
                    // Caret before an ordinary character: as for Backspace, an odd count of '@' to
                    // the left means it is inside a token and the whole token is selected;
                    // otherwise Delete works normally.
                    if (this._parentTextBox.Text[this._parentTextBox.SelectionStart] != '@')
                    {
                        string napis = this._parentTextBox.Text.Substring(0, this._parentTextBox.SelectionStart);
                        char znak = '@';
                        int ilosc = 0;
                        for (int i = 0; i < napis.Length; i++)
                        {
                            if (napis[i] == znak)
                                ilosc++;
                        };

                        if (ilosc % 2 != 0)
                        {
                            int dlugosc = 2;
                            int indeks1 = 0;
                            // Same walks as the Backspace case: back to just after the opening
                            // '@', then forward counting the token length.
                            int indeks = this._parentTextBox.SelectionStart;
                            for (; indeks >= 0; indeks--)
                            {//ustawia na miejsce poprzedniego znaku (@)  
                                if (this._parentTextBox.Text[indeks - 1] == '@')
                                {
                                    break;
                                }
                            }

                            indeks1 = indeks;
                            for (; indeks < _parentTextBox.TextLength; indeks++)
                            {
                                if (this._parentTextBox.Text[indeks] == '@')
                                {
                                    break;
                                }
                                dlugosc++;
                            }

                            napis = this._parentTextBox.Text.Substring(0, this._parentTextBox.SelectionStart - 1);
                            string napis1 = this._parentTextBox.Text.Substring(this._parentTextBox.SelectionStart - 1, this._parentTextBox.TextLength - (this._parentTextBox.SelectionStart - 1));
                            this._parentTextBox.Text = napis + napis1;
                            this._parentTextBox.SelectionStart = indeks1 - 1;
                            this._parentTextBox.SelectionLength = dlugosc;
                            e.Handled = true;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else //jestem przed znakiem "@"
                    {
                        // The count includes the '@' at the caret, so even means that '@' closes a
                        // token and odd means it opens one.
                        string napis = this._parentTextBox.Text.Substring(0, this._parentTextBox.SelectionStart+1);
                        char znak = '@';
                        int ilosc = 0;
                        for (int i = 0; i < napis.Length; i++)
                        {
                            if (napis[i] == znak)
                                ilosc++;
                        };


                        if (ilosc % 2 == 0)
                        {
                            // Walks back to the opening '@'. Example: "@ab@" with caret 3 stops at
                            // 0, and dlugosc = 3 - (0 - 1) = 4 selects the whole token from 0.
                            int indeks = this._parentTextBox.SelectionStart-1;
                            for (; indeks >= 0; indeks--)
                            {//ustawia na miejsce poprzedniego znaku (@)  
                                if (this._parentTextBox.Text[indeks] == '@')
                                {
                                    break;
                                }
                            }

                            if (this._parentTextBox.TextLength == this._parentTextBox.SelectionStart)
                            {
                                int dlugosc = this._parentTextBox.SelectionStart;
                                this._parentTextBox.SelectionStart = indeks;
                                this._parentTextBox.SelectionLength = dlugosc;
                                e.Handled = true;
                            }
                            else
                            {
                                int dlugosc = this._parentTextBox.SelectionStart - (indeks - 1);
                                napis = this._parentTextBox.Text.Substring(0, this._parentTextBox.SelectionStart + 1);
                                string napis1 = this._parentTextBox.Text.Substring(this._parentTextBox.SelectionStart+1, this._parentTextBox.TextLength - this._parentTextBox.SelectionStart-1);
                                _parentTextBox.Text = napis + napis1;
                                this._parentTextBox.SelectionStart = indeks;
                                this._parentTextBox.SelectionLength = dlugosc;
                                e.Handled = true;
                            }  
                        }
                        else //jeśli ilość wszystkich @ na lewo jest niaprzysta
                        {
                            int dlugosc = 2;
                            // Looks ahead for the closing '@', counting the characters between.
                            // For "@ab@" with caret 0 it stops at indeks 2 with dlugosc 4.
                            int indeks = this._parentTextBox.SelectionStart;
                            for (; indeks < _parentTextBox.TextLength - 1; indeks++)
                            {//szuka następnego znaku (@)
                                if (this._parentTextBox.Text[indeks + 1] == '@')
                                {
                                    break;
                                }
                                dlugosc++;
                            }

                            if (this._parentTextBox.TextLength == this._parentTextBox.SelectionStart)
                            {
                                int dlugosc1 = this._parentTextBox.SelectionStart - indeks;
                                this._parentTextBox.SelectionStart = indeks;
                                this._parentTextBox.SelectionLength = dlugosc1;
                                e.Handled = true;
                                klik = 1;
                            }
                            else if (klik == 0)
                            {
                                // First press: selects the token from the caret and keeps the text
                                // as it is.
                                int start = this._parentTextBox.SelectionStart;
                                napis = this._parentTextBox.Text.Substring(0, this._parentTextBox.SelectionStart);
                                string napis1 = this._parentTextBox.Text.Substring(this._parentTextBox.SelectionStart, this._parentTextBox.TextLength - this._parentTextBox.SelectionStart);
                                this._parentTextBox.Text = napis + napis1;
                                this._parentTextBox.SelectionStart = start;
                                this._parentTextBox.SelectionLength = dlugosc;
                                e.Handled = true;
                                klik = 1;
                            }
                            else
                            {
                                // Second press: drops dlugosc characters from the caret, which
                                // removes the token recomputed from the same caret, then puts the
                                // caret back where the token began.
                                int start = this._parentTextBox.SelectionStart;
                                napis = this._parentTextBox.Text.Substring(0, this._parentTextBox.SelectionStart);
                                string napis1 = this._parentTextBox.Text.Substring(this._parentTextBox.SelectionStart + dlugosc, this._parentTextBox.TextLength - (this._parentTextBox.SelectionStart + dlugosc));
                                this._parentTextBox.Text = napis + napis1;
                                this._parentTextBox.SelectionStart = start;
                                e.Handled = true;
                                // Reset so that the next opening '@' met by Delete is selected
                                // first again.
                                klik = 0;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Creates the combo and wires its handlers once; the text box handlers are attached later
        /// through ParentTextBox.
        /// </summary>
        public TextBoxSelector()
        {
            _cmb = new ComboBox();
            _cmb.KeyPress += new KeyPressEventHandler(_cmb_KeyPress);
            _cmb.KeyDown += new KeyEventHandler(_cmb_KeyDown);
            _cmb.DropDownClosed += new EventHandler(_cmb_DropDownClosed);
            _cmb.MouseMove += new MouseEventHandler(_cmb_MouseMove);
        }

        void _cmb_KeyDown(object sender, KeyEventArgs e)
        {
            // Arrow keys reopen the list, so the choice is made from the visible list.
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                _cmb.DroppedDown = true;
            }
        }
        void _cmb_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter acts only while the combo is a child of the text box's own Controls;
            // wstaw_combo puts it on the form.
            if (e.KeyChar == '\r' && this._parentTextBox.Controls.Contains(this._cmb))
            {
                // Inserts "@" + SelectedValue + "@" at the caret; a null SelectedValue yields
                // "@@".
                this._parentTextBox.Text = this._parentTextBox.Text.Insert(this._parentTextBox.SelectionStart, "@" + _cmb.SelectedValue + "@");
                this._parentTextBox.FindForm().Controls.Remove(this._cmb);
                this._parentTextBox.ReadOnly = false;
                this._parentTextBox.Select();
                this._parentTextBox.SelectionStart = this._parentTextBox.TextLength;
            }
        }

        /// <summary>
        /// Any close of the list commits the current SelectedValue, since nothing here checks how
        /// the list was closed.
        /// </summary>
        void _cmb_DropDownClosed(object sender, EventArgs e)
        {
            // The caret was moved to the end when '@' was typed, so the value lands after the
            // existing text; wstaw_combo preselects the first item, so a value exists unless the
            // list is empty.
            this._parentTextBox.Text = this._parentTextBox.Text.Insert(this._parentTextBox.SelectionStart, "@" + _cmb.SelectedValue + "@");
            this._parentTextBox.FindForm().Controls.Remove(this._cmb);
            this._parentTextBox.ReadOnly = false;
            this._parentTextBox.Select();
            // Caret goes back to the end so typing continues after the inserted token.
            this._parentTextBox.SelectionStart = this._parentTextBox.TextLength;
            // Removing before adding keeps exactly one MouseMove handler on the text box, however
            // many times the list closes.
            this._parentTextBox.MouseMove -= new MouseEventHandler(this.TextCombo_MouseMove);
            this._parentTextBox.MouseMove += new MouseEventHandler(this.TextCombo_MouseMove);
        }
        /// <summary>
        /// Shows an arrow over the combo, undoing the I-beam that TextCombo_MouseMove sets.
        /// </summary>
        void _cmb_MouseMove(object sender, MouseEventArgs e)
        {
            this._cmb.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Nadbudowuje listę, wyszukując najdłuższą pozycję. 
        /// </summary>
        private void CalculateItemsWidth()
        {
            // Widens only the drop-down part to the longest item text, leaving the combo's own
            // width alone. Example: combo width 121 and a longest item measuring 150.4 give
            // DropDownWidth 151; when no item is wider than 121, the drop-down width is left as it
            // is.
            if (_cmb.Items.Count > 0)
            {
                Graphics graf = _cmb.CreateGraphics();
                float maxLength = _cmb.Width;

                foreach (object item in _cmb.Items)
                {
                    // GetItemText returns the text shown for the item, honouring DisplayMember.
                    SizeF sSize = graf.MeasureString(_cmb.GetItemText(item), _cmb.Font);
                    float itemLength = sSize.Width;

                    if (maxLength < itemLength)
                        maxLength = itemLength;
                }
                if (maxLength != _cmb.Width)
                    _cmb.DropDownWidth = (int)maxLength + 1;
            }
        }        

        /// <summary>
        /// Wstawia do formatki komponent ComboBox
        /// Pozycja wstawiania zależy od pozycji kursora w polu edycyjnym
        /// </summary>
        private void wstaw_combo(string napis)
        {
            
            // poz is the caret, which sits at the end of the text after the '@' key handler.
            int poz = this._parentTextBox.SelectionStart;
            Point loc = this._parentTextBox.Location;
            // Starts from the text box's top-left in its parent's coordinates and shifts right
            // past the last character's x position plus 12, so the list appears just after the
            // text; y stays at the box's top, over the text row.
            loc.X = loc.X + (this._parentTextBox.GetPositionFromCharIndex(poz-1).X) + 12;          
            this._cmb.Location = loc;
            // Preselects the first item so that closing the list without a choice still inserts a
            // value.
            if (_cmb.Items.Count > 0)
                _cmb.SelectedItem = _cmb.Items[0];
            _cmb.LostFocus += new EventHandler(cb_LostFocus);
            var form = this._parentTextBox.FindForm();
            // The combo goes onto the form, not the box's parent, so the point is converted from
            // parent coordinates through screen coordinates to form client coordinates; this keeps
            // it aligned when the box sits inside a TabPage, GroupBox or other container.
            loc = (this._parentTextBox.Parent).PointToScreen(this._cmb.Location);
            loc = form.PointToClient(loc);
            this._cmb.Location = loc;
                        
            form.Controls.Add(this._cmb);
            // Brought to the front so it draws over the text box and any other controls it
            // overlaps.
            this._cmb.BringToFront();
            this._cmb.DroppedDown = true;
            this.CalculateItemsWidth();
            
        }

        /// <summary>
        /// Leaving the combo unlocks the text box and takes the combo away; this handler inserts
        /// nothing.
        /// </summary>
        void cb_LostFocus(object sender, EventArgs e)
        {
            this._parentTextBox.ReadOnly = false;
            if (this._parentTextBox.Parent is TabPage || this._parentTextBox.Parent is GroupBox)
            {
                this._parentTextBox.Parent.Controls.Remove(this._cmb);
            }                
            else
            {
                this._parentTextBox.FindForm().Controls.Remove(this._cmb);
            }   
            // Then removes it from the form in every case, since wstaw_combo placed it there.
            this._parentTextBox.FindForm().Controls.Remove(this._cmb);
        }
        /// <summary>
        /// Runs for mouse moves over the text box but sets the cursor of the combo, not of the box.
        /// </summary>
        void TextCombo_MouseMove(object sender, MouseEventArgs e)
        {
            this._cmb.Cursor = Cursors.IBeam;
        }

    }
}
