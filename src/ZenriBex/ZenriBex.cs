/*
 * Two Windows Forms controls with extra behaviour: a NumericUpDown whose ReadOnly flag blocks keys
 * and the spin buttons and which selects its whole text on entry, and a DataGridView that copies
 * the current column of the selected rows to the clipboard on Ctrl+Shift+C.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;

namespace ZenriBex
{
    class RalberiaNumUpDown : NumericUpDown
    {
        /// <summary>
        /// Declares its own ReadOnly, hiding the one inherited from UpDownBase; only the overrides
        /// below test it.
        /// </summary>
        [Category("CatBehavior")]
        [Description("TextBoxReadOnlyDescr")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(false)]
        public bool ReadOnly { get; set; }

        public RalberiaNumUpDown() : base()
        {

        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Reporting the key message as processed stops it here, so typing cannot change the
            // value while ReadOnly is set.
            if (ReadOnly) return true;
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Steps up and down are ignored while ReadOnly is set.
        /// </summary>
        public override void UpButton()
        {
            if (!ReadOnly)
                base.UpButton();
        }

        public override void DownButton()
        {
            if (!ReadOnly)
                base.DownButton();
        }
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Selects all the text on entry so that typing replaces the value.
            this.Select(0, this.Text.Length);
        }
    }
    
    class RalberiaGrid : DataGridView
    {       
        private System.ComponentModel.IContainer components;

        protected override void OnKeyUp(KeyEventArgs e)
        {
            // The base runs first, so KeyUp subscribers see the key before the copy.
            base.OnKeyUp(e);
            if (e.KeyCode == Keys.C && e.Shift && e.Control && this.SelectedRows.Count > 0 && this.CurrentCell != null)
            {
                string str = "";
                int ostatniInd = CurrentCell.ColumnIndex;
                // Joins the current column's non-null values of every selected row, each with a
                // leading comma; values 5, null and 7 give ",5,7", trimmed to "5,7" below. If
                // every value is null, nothing is copied and the clipboard is left as it was.
                foreach (DataGridViewRow dataRow in SelectedRows)
                {
                    if (dataRow.Cells[ostatniInd].Value != null)
                        str = str + "," + dataRow.Cells[ostatniInd].Value;
                }
                if (!string.IsNullOrEmpty(str))
                {
                    str = str.Remove(0, 1);
                    DataObject dataObj = new DataObject();
                    dataObj.SetData(DataFormats.Text, str);
                    Clipboard.SetDataObject(dataObj);
                }
            }
        }
        #region inicjalizacja dll
        
        
        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the container made by InitializeComponent and is null until that
            // method runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region  Kod generowany przez Projektanta składników
        /// <summary> 
        /// Wymagana metoda obs³ugi projektanta — nie nale¿y modyfikowaæ 
        /// zawartoœci tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #endregion
    }

}
