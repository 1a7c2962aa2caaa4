/*
 * A RalberiaButton preset by Typ: setting it applies base looks (black on white, silver border,
 * 120x30, 9-point font) and then the label, tint and resource icon for that kind. The redeclared
 * BackColor and BackImageColor also remember the last colours requested, so Enabled can paint both
 * Gainsboro while disabled and put the requested colours back when enabled again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZenriBex
{
    class RalberiaPanelButton : RalberiaButton
    {
        /// <summary>
        /// Values are numbered with gaps; Undefinied is not handled by the Typ setter and so
        /// changes nothing about the appearance.
        /// </summary>
        public enum PanelButtonType
        {
            /// <summary>
            /// Nie zdefiniowany
            /// </summary>
            Undefinied = 0,
            /// <summary>
            /// dodaje nowy element
            /// </summary>
            Dodaj = 1,
            /// <summary>
            /// edytuje zaznaczony element.
            /// </summary>
            Edytuj = 2,
            /// <summary>
            /// usuwa zaznaczony element
            /// </summary>
            Usun = 3,
            /// <summary>
            /// realizuje operacje dla wybranej opcji (powoduje zaznaczenie elementu)
            /// </summary>
            OK = 10,
            /// <summary>
            /// wycofuje wprowadzone zmiany i zamyka więdżet
            /// </summary>
            Anuluj = 20,
            /// <summary>
            /// zamyka okno bez przepisywania danych
            /// </summary>
            Zamknij = 30,
            /// <summary>
            /// taki jak "OK", ale wykonuje się, gdy okno nie jest w trybie zarządzania tylko wyboru.
            /// </summary>
            Wybierz = 40
        }

        PanelButtonType _typ;
        /// <summary>
        /// ustawia wygląd przycisku opowiednio do funckji z paneli buttonami.
        /// </summary>
        [DefaultValue(PanelButtonType.Undefinied)]
        public PanelButtonType Typ
        {
            get { return _typ; }
            set
            {
                // The value is stored before the switch, so Typ reports the new kind even when no
                // case matches.
                _typ = value;

                switch (_typ)
                {
                    case PanelButtonType.Dodaj:
                        // Each case resets the defaults first, so setting Typ again overwrites any
                        // custom Text, colours, size or font.
                        SetDefoultProperties();
                        Text = "Dodaj";
                        ForeColor = Color.Black;
                        BackColor = Color.White;
                        BackImageColor = Color.LightGreen;
                        Image = ZenriBex.Resource.Create;
                        break;

                    case PanelButtonType.Edytuj:
                        SetDefoultProperties();
                        Text = "Edytuj";
                        ForeColor = Color.Black;
                        BackColor = Color.White;
                        BackImageColor = Color.LightSkyBlue;
                        Image = ZenriBex.Resource.Notes;
                        break;

                    case PanelButtonType.Usun:
                        SetDefoultProperties();
                        Text = "Usuń";
                        ForeColor = Color.Black;
                        BackColor = Color.White;
                        BackImageColor = Color.LightSalmon;
                        Image = ZenriBex.Resource.Delete;
                        break;

                    // Zamknij, Anuluj, OK and Wybierz rely on SetDefoultProperties for black text
                    // on white.
                    case PanelButtonType.Zamknij:
                        SetDefoultProperties();
                        Text = "Zamknij";
                        BackImageColor = Color.LightGray;
                        Image = ZenriBex.Resource.Exit;
                        break;

                    case PanelButtonType.Anuluj:
                        SetDefoultProperties();
                        this.Text = "Anuluj";
                        BackImageColor = Color.Khaki;
                        Image = ZenriBex.Resource.No_entry;
                        break;

                    case PanelButtonType.OK:
                        SetDefoultProperties();
                        Text = "OK";
                        BackImageColor = Color.LightGreen;
                        Image = ZenriBex.Resource.OK;
                        break;

                    case PanelButtonType.Wybierz:
                        SetDefoultProperties();
                        Text = "Wybierz";
                        BackImageColor = Color.Gold;
                        Image = ZenriBex.Resource.Red_pin;
                        break;
                }
            }
        }

        #region Properties

        [DefaultValue(typeof(Color), "White")]
        new public Color BackColor
        {
            get { return base.BackColor; }
            // The base tint is written only when it changes, but the requested colour is always
            // recorded so re-enabling can restore it.
            set
            {
                if (!base.BackColor.Equals(value))
                {
                    base.BackColor = value;
                }
                backColor = value;
            }
        }
        /// <summary>
        /// Last BackColor requested through this class; Enabled restores it.
        /// </summary>
        Color backColor;

        [DefaultValue(typeof(Color), "White")]
        new public Color BackImageColor
        {
            get { return base.BackImageColor; }
            set
            {
                if (!base.BackImageColor.Equals(value))
                {
                    base.BackImageColor = value;
                }
                backImageColor = value;
            }
        }
        /// <summary>
        /// Color.Empty until BackImageColor is first set; Enabled restores whatever value is held
        /// here.
        /// </summary>
        private Color backImageColor = Color.Empty;

        [DefaultValue(true)]
        new public bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                // Disabled colours are written through the base setters, bypassing this class's
                // setters, so they are not recorded and the remembered colours survive for
                // re-enabling.
                if (base.Enabled != value)
                {
                    base.Enabled = value;
                    if (!base.Enabled)
                    {
                        base.BackColor = Color.Gainsboro;
                        base.BackImageColor = Color.Gainsboro;
                    }
                    else
                    {
                        base.BackColor = backColor;
                        base.BackImageColor = backImageColor;
                    }
                }
            }
        }

        #endregion

        public RalberiaPanelButton()
        {
            InitializeComponent();
        }

        protected void SetDefoultProperties()
        {
            ForeColor = Color.Black;
            // BackColor goes through the redeclared setter, so White is also recorded for
            // restoring after Enabled is set back to true.
            BackColor = Color.White;

            InnerBorderColor = Color.Silver;

            Size = new Size(120, 30);

            // A new Font object is created on every call.
            Font = new Font("Franklin Gothic", 9);
        }

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
