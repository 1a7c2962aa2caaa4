using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;

namespace SytaVo.SQL
{
    /// <summary>
    /// klasa przechowuje dodatkowe parametry decydujące o statusie i zachowaniu modułu Księgi w całej bazie. 
    /// </summary>
    internal class ParametryKsi
    {
        /// <summary>
        /// identyfikator firmy dla której obowiązują opisane w klasie parametry modułu
        /// </summary>
        private long _dane_id;
        private bool _czy_kpir;
        private bool _czy_ewdprz;

        /// <summary>
        /// Status modułu: 0- disactive>1-active wraz z generowaniem automatycznym dekretów dla faktur /dokumentów zakupu
        /// </summary>
        private bool _czy_ksi_dekret;

        /// <summary>
        /// Wyłączenie obsługi dokumentów sprzedaży w KPiR dla; 
        /// True > moduł wyłączony. 
        /// </summary>
        private bool _czy_ksi_dokspr;
        /// <summary>
        /// Status modułu: 0- disactive>1-active wraz z bezpośrednim księgowaniem dokumentów zakupu w KPiR w celu umożliwienia generowania dekretu
        /// </summary>
        private bool _czy_ksi_dokzak;
        /// <summary>
        /// Status modułu: 0- disactive>1-active z grupowaniem operacji bezpośrednio na ilość dokumentów odkładką do podatków
        /// </summary>
        private bool _czy_ksi_dokzak_grup;
        /// <summary>
        /// Status modułu: 0- wysyłka-licz deklaracie co miesiąc>1 wysyłka deklaracji co kwartał
        /// </summary>
        private bool _czy_dekvat_kwartal;
        /// <summary>
        /// Status modułu: 0- wysyłki rejestru ewidencji/odpowiedzi korespondencyjnej-wyłączona> 1 - włączona
        /// </summary>
        private bool _czy_dekvat_ewd;

        /// <summary>
        /// Status modułu: wysyłki deklaracji VAT-UE: 0- wysyłka-licz deklaracje miesiąc>1 wysyłka co kwartał
        /// </summary>
        private bool _czy_dekvat_ue_kwartal;

        /// <summary>
        /// Status modułu: 0- normalnie> 1- wysyłka deklaracji zero-śladomiarowa
        /// </summary>
        private bool _czy_dekvat_ue_zerowa;

        /// <summary>
        /// Data od ktorej rozpocząc generowanie deklaracji VAT_UE
        /// </summary>
        private DateTime? _dekvat_ue_start;

        /// <summary>
        /// Kolor dokumentów ewidencji pobrany z klasy ogólnej Parametary
        /// </summary>
        private Color _kolor_zaksieg;

        /// <summary>
        /// Kolor dokumentów  ewidencji detalicznej odkładanej na zakup bez podatku i pr;
        /// </summary>
        private Color _kolor_zaksieg_bez;

        /// <summary>
        /// Kolor odkłądki dokumentu ewidencji; zaznacza na ile operacja jest zaksięgowana do podatków z zaznaczeniem : brak, cześć lub pełna. 
        /// </summary>
        private Color _kolor_odrocz_vat;

        /// <summary>
        ///  Symbol kontrahenta dla wiersza rejestru ewidencji sumarycznej generowanej z KPiR;
        /// </summary>
        private short _kontrahent_symbol;

        /// <summary>
        /// Maska nazewnictwa dokumentu ewidencji generowanego na najwyższej lub koncentrującej warstwie modułu; 
        /// </summary>
        private string _maska_dw;

        /// <summary>
        /// Znak nazewnictwa dokumentu ewidencji generowanego na najwyższej lub koncentrującej warstwie modułu; 
        /// </summary>
        private string _maska_dw_zn;

        /// <summary>
        /// Ilość miejsc w masce nazewnictwa;
        /// </summary>
        private short _maska_dw_dl;

        /// <summary>
        /// Nazwa pozycji w KPiR-K dla innych dochodów/wydatków nie związanych z księgowaniem z faktur
        /// </summary>
        private string _kpir_inne_nazwa;

        /// <summary>
        /// Status modułu: - dla wplat / wypłat gotówkowych;  0- dokumenty rozliczone z sobą ale wysyłane do KPiR jako wyplata), 1- dokumenty bez skutków dla KPiR
        /// </summary>
        private bool _czy_finroz_skip_gotowka;

        /// <summary>
        /// Status modułu: - dla rozliczeń: 0- dokumenty rozliczane są automatycznie w systemie. 1- dokumenty rozliczeń (nawet tych z optymalizacji) są rozliczane przy usera dyspozycji 
        /// </summary>
        private bool _czy_finroz_roz_auto;

        private bool _czy_findokspr_blokuj;

        private bool _czy_findokzak_blokuj;

        /// <summary>
        /// Rodzaj masek konta księgowanej wartości: 0 bez konta: 1 z syntetycznem kontem.
        /// </summary>
        private short _czy_dokzakpoz_opis_ksi;

        private string _dekvat_imie;

        private string _dekvat_nazwisko;

        private string _dekvat_telefon;

        /// <summary>
        /// Współczynnik kosztów naturalnych % od wartości . Powinien się znaleźć w widoku
        /// </summary>
        private decimal _koszty_wsp;

        /// <summary>
        ///  Katalog finansowy dla raportów rozliczeń kosztów naturalnych
        /// </summary>
        private long _rk_folder_id;

        /// <summary>
        /// Typ dokumentu finasowego dla raportów rozliczeń kosztów naturalnych
        /// </summary>
        private long _rk_findoktyp_id;

        /// <summary>
        /// Katalog finansowy dla rozliczeńa kosztów naturalnych
        /// </summary>
        private long _rkr_folder_id;

        /// <summary>
        /// Typ dokumentu finansowego dla rozliczeńa kosztów naturalnych
        /// </summary>
        private long _rkr_findoktyp_id;

        /// <summary>
        ///  Pozycja w KPiR-P dla kosztów rozliczonych na NALEŻNOŚCI
        /// </summary>
        private string _rk_kpir_przych;

        /// <summary>
        ///  Pozycja w KPiR-K dla kosztów rozliczonych na NALEŻNOŚCI
        /// </summary>
        private string _rk_kpir_koszty;

        /// <summary>
        /// Konto wprowadzane na dokumnety KSH zdekretowane z faktur sprzedaży
        /// </summary>
        private string _konto_nal;

        /// <summary>
        /// Konto wprowadzane na dokumnety KSH zdekretowane z faktur zakupu
        /// </summary>
        private string _konto_zob;

        /// <summary>
        /// Maska wprowadzana przy generowaniu numeracji dla not
        /// </summary>
        private string _maska_nota;

        /// <summary>
        /// Znak wprowadzany przy generowaniu numeracji dla not
        /// </summary>
        private string _maska_nota_zn;

        /// <summary>
        /// Ilość miejsc w masce numeracji not
        /// </summary>
        private short _maska_nota_dl;

        /// <summary>
        /// Status modułu rozdzielania ZUS-ów płaconych ze składek wspólników lub overdrafta firmy;
        /// 0- ( wyplata finansowa w modułze księgowań dla jednego budżetu; 1- wyplata finansowa w modułze KPiR z rozdzieleniem na wspólników)>
        /// </summary>
        private bool _czy_kpir_lp_wyn_dwyp;

        /// <summary>
        /// Status modułu rozdzielania ZUS-ów płaconych ze składek wspólników lub overdrafta firmy;
        /// 0- ( wyplata finansowa w modułze księgowań dla jednego budżetu; 1- wyplata finansowa w modułze KPiR z rozdzieleniem na wspólników)>
        /// </summary>
        private bool _czy_kpir_lp_zus_dwyp;

        /// <summary>
        /// ID aktulanego rekordu danych
        /// </summary>
        public long Dane_id
        {
            // Dane_id is set only through the constructor. Update never writes dane_id, so the
            // stored row keeps its own value whatever is saved.
            get
            {
                return this._dane_id;
            }
        }
        /// <summary>
        /// /Status modułu:
        ///  TwK_ID > ID ewidencji dla wysyłki w rejestrze zapłatyo dla KPiR
        /// </summary>
        /// Status modułu: Rejestr dla wskazanej ewidencji: 0- zarejestrowano do wysyłki z FAkturę Potwierdzoną
        ///                                                  1- zarejestrowano do wysyłki z Fakturą Księgowaną
        public bool Czy_kpir
        {
            get
            {
                return this._czy_kpir;
            }
        }
        /// <summary>
        /// Wyłączenie modułu w całościim wyłączenie Rejestru Ewidencji dla budżetu
        /// </summary>
        public bool Czy_ewdprz
        {
            get
            {
                return this._czy_ewdprz;
            }
        }
        /// <summary>
        /// Status modułu: 0- disactive>1-active wraz z generowaniem automatycznym dekretów dla faktur /dokumentów zakupu
        /// </summary>
        public bool Czy_ksi_dekret
        {
            get
            {
                return this._czy_ksi_dekret;
            }
        }
        /// <summary>
        /// Wyłączenie obsługi dokumentów sprzedaży w KPiR dla; 
        /// True > moduł wyłączony. 
        /// </summary>
        public bool Czy_ksi_dokspr
        {
            get
            {
                return this._czy_ksi_dokspr;
            }
        }
        /// <summary>
        /// Status modułu: 0- disactive>1-active wraz z bezpośrednim księgowaniem dokumentów zakupu w KPiR w celu umożliwienia generowania dekretu
        /// </summary>
        public bool Czy_ksi_dokzak
        {
            get
            {
                return this._czy_ksi_dokzak;
            }
        }
        /// <summary>
        /// Status modułu: 0- disactive>1-active z grupowaniem operacji bezpośrednio na ilość dokumentów odkładką do podatków
        /// </summary>
        public bool Czy_ksi_dokzak_grup
        {
            get
            {
                return this._czy_ksi_dokzak_grup;
            }
        }
        /// <summary>
        /// Status modułu: 0- wysyłka-licz deklaracie co miesiąc>1 wysyłka deklaracji co kwartał
        /// </summary>
        public bool Czy_dekvat_kwartal
        {
            get
            {
                return this._czy_dekvat_kwartal;
            }
        }
        /// <summary>
        /// Status modułu: 0- wysyłki rejestru ewidencji/odpowiedzi korespondencyjnej-wyłączona> 1 - włączona
        /// </summary>
        public bool Czy_dekvat_ewd
        {
            get
            {
                return this._czy_dekvat_ewd;
            }
        }
        /// <summary>
        /// Status modułu: wysyłki deklaracji VAT-UE: 0- wysyłka-licz deklaracje miesiąc>1 wysyłka co kwartał
        /// </summary>
        public bool Czy_dekvat_ue_kwartal
        {
            get
            {
                return this._czy_dekvat_ue_kwartal;
            }
            // Setting this changes only this object in memory. Nothing in the class writes it
            // back; the database is written only through Update, which takes all its values as
            // arguments. The other public setters in this class behave the same way.
            set
            {
                this._czy_dekvat_ue_kwartal = value;
            }
        }
        /// <summary>
        /// Status modułu: 0- normalnie> 1- wysyłka deklaracji zero-śladomiarowa
        /// </summary>
        public bool Czy_dekvat_ue_zerowa
        {
            get
            {
                return this._czy_dekvat_ue_zerowa;
            }
            set
            {
                this._czy_dekvat_ue_zerowa = value;
            }
        }
        /// <summary>
        /// Data od ktorej rozpoczęc generowanie deklaracji VAT_UE
        /// </summary>
        public DateTime? Dekvat_ue_start
        {
            get
            {
                return this._dekvat_ue_start;
            }
            set
            {
                this._dekvat_ue_start = value;
            }
        }
        /// <summary>
        /// Kolor dokumentów ewidencji pobrany z klasy ogólnej Parametary: < kolor_zaksieg >
        /// </summary>
        public Color Kolor_zaksieg
        {
            get
            {
                return this._kolor_zaksieg;
            }
        }
        /// <summary>
        /// Kolor dokumentów  ewidencji detalicznej odkładanej na zakup bez podatku i pr; < kolor_zaksieg >
        /// </summary>
        public Color Kolor_zaksieg_bez
        {
            get
            {
                return this._kolor_zaksieg_bez;
            }
        }
        /// <summary>
        /// Kolor odkłądki dokumentu ewidencji; zaznacza na ile operacja jest zaksięgowana do podatków z zaznaczeniem : brak, cześć lub pełna. Domyślny Kolor: <kolor_odrocz>. 
        /// </summary>
        public Color Kolor_odrocz_vat
        {
            get
            {
                return this._kolor_odrocz_vat;
            }
        }
        /// <summary>
        ///  Symbol kontrahenta dla wiersza rejestru ewidencji sumarycznej generowanej z KPiR;
        /// </summary>
        public short Kontrahent_symbol
        {
            get
            {
                return this._kontrahent_symbol;
            }
        }
        /// <summary>
        /// Maska nazewnictwa dokumentu ewidencji generowanego na najwyższej lub koncentrującej warstwie modułu; 
        /// </summary>
        public string Maska_dw
        {
            get
            {
                return this._maska_dw;
            }
        }
        /// <summary>
        /// Znak nazewnictwa dokumentu ewidencji generowanego na najwyższej lub koncentrującej warstwie modułu; 
        /// </summary>
        public string Maska_dw_zn
        {
            get
            {
                return this._maska_dw_zn;
            }
        }
        /// <summary>
        /// Ilość miejsc w masce nazewnictwa;
        /// </summary>
        public short Maska_dw_dl
        {
            get
            {
                return this._maska_dw_dl;
            }
        }
        /// <summary>
        /// Nazwa pozycji w KPiR-K dla innych dochodów/wydatków nie związanych z księgowaniem z faktur
        /// </summary>
        public string Kpir_inne_nazwa
        {
            get
            {
                return this._kpir_inne_nazwa;
            }
        }
        /// <summary>
        /// Status modułu: - dla wplat / wypłat gotówkowych;  0- dokumenty rozliczone z sobą ale wysyłane do KPiR jako wyplata), 1- dokumenty bez skutków dla KPiR
        /// </summary>
        public bool Czy_finroz_skip_gotowka
        {
            get
            {
                return this._czy_finroz_skip_gotowka;
            }
            set
            {
                this._czy_finroz_skip_gotowka = value;
            }
        }
        /// <summary>
        /// Status modułu: - dla rozliczeń: 0- dokumenty rozliczane są automatycznie w systemie. 1- dokumenty rozliczeń (nawet tych z optymalizacji) są rozliczane przy usera dyspozycji 
        /// </summary>
        public bool Czy_finroz_roz_auto
        {
            get
            {
                return this._czy_finroz_roz_auto;
            }
            set
            {
                this._czy_finroz_roz_auto = value;
            }
        }
        public bool Czy_findokspr_blokuj
        {
            get
            {
                return this._czy_findokspr_blokuj;
            }
            set
            {
                this._czy_findokspr_blokuj = value;
            }
        }
        public bool Czy_findokzak_blokuj
        {
            get
            {
                return this._czy_findokzak_blokuj;
            }
            set
            {
                this._czy_findokzak_blokuj = value;
            }
        }
        /// <summary>
        /// Rodzaj masek konta księgowanej wartości: 0 bez konta: 1 z syntetycznem kontem.
        /// </summary>
        public short Czy_dokzakpoz_opis_ksi
        {
            get
            {
                return this._czy_dokzakpoz_opis_ksi;
            }
            set
            {
                this._czy_dokzakpoz_opis_ksi = value;
            }
        }
        public string Dekvat_imie
        {
            get
            {
                return this._dekvat_imie;
            }
            set
            {
                this._dekvat_imie = value;
            }
        }
        public string Dekvat_nazwisko
        {
            get
            {
                return this._dekvat_nazwisko;
            }
            set
            {
                this._dekvat_nazwisko = value;
            }
        }
        public string Dekvat_telefon
        {
            get
            {
                return this._dekvat_telefon;
            }
            set
            {
                this._dekvat_telefon = value;
            }
        }
        /// <summary>
        /// Unlike Dekvat_imie, Dekvat_nazwisko and Dekvat_telefon, this property has a private
        /// setter. It is therefore set only by the constructor.
        /// </summary>
        public string Dekvat_email
        {
            get;
            private set;
        }
        /// <summary>
        /// Współczynnik kosztów naturalnych % od wartości . Powinien się znaleźć w widoku
        /// </summary>
        public decimal Koszty_wsp
        {
            get
            {
                return this._koszty_wsp;
            }
            set
            {
                this._koszty_wsp = value;
            }
        }
        /// <summary>
        /// Katalog finansowy dla rozliczeń kosztów naturalnych
        /// </summary>
        public long Rk_folder_id
        {
            get
            {
                return this._rk_folder_id;
            }
            set
            {
                this._rk_folder_id = value;
            }
        }
        /// <summary>
        /// Typ dokumentu finasowego dla rozliczeń kosztów naturalnych
        /// </summary>
        public long Rk_findoktyp_id
        {
            get
            {
                return this._rk_findoktyp_id;
            }
            set
            {
                this._rk_findoktyp_id = value;
            }
        }
        /// <summary>
        /// Konto syntetyczne dla rozliczeń kosztów naturalnych
        /// </summary>
        public string Rk_konto_koszty
        {
            // Like the other konto auto-properties below, this is set only in the constructor. A
            // changed value reaches the database only when it is passed to Update.
            get;
            private set;
        }
        /// <summary>
        /// Konto syntetyczne dla rozliczeń kosztów naturalnych
        /// </summary>
        public string Rk_konto_przych
        {
            get;
            private set;
        }
        /// <summary>
        /// Katalog finansowy dla rozliczeńa kosztów naturalnych
        /// </summary>
        public long Rkr_folder_id
        {
            get
            {
                return this._rkr_folder_id;
            }
            set
            {
                this._rkr_folder_id = value;
            }
        }
        /// <summary>
        /// Typ dokumentu finansowego dla rozliczeńa kosztów naturalnych
        /// </summary>
        public long Rkr_findoktyp_id
        {
            get
            {
                return this._rkr_findoktyp_id;
            }
            set
            {
                this._rkr_findoktyp_id = value;
            }
        }
        /// <summary>
        /// Konto syntetyczne dla rozliczeńa kosztów naturalnych
        /// </summary>
        public string Rkr_konto_koszty
        {
            get;
            private set;
        }
        /// <summary>
        /// Konto syntetyczne dla rozliczeńa kosztów naturalnych
        /// </summary>
        public string Rkr_konto_przych
        {
            get;
            private set;
        }
        /// <summary>
        ///  Pozycja w KPiR-P dla kosztów rozliczonych na NALEŻNOŚCI
        /// </summary>
        public string Rk_kpir_przych
        {
            get
            {
                return this._rk_kpir_przych;
            }
            set
            {
                this._rk_kpir_przych = value;
            }
        }
        /// <summary>
        ///   Pozycja w KPiR-K dla kosztów rozliczonych na KOSZTY UPZEDNIE ROZLICZONE
        /// </summary>
        public string Rk_kpir_koszty
        {
            get
            {
                return this._rk_kpir_koszty;
            }
            set
            {
                this._rk_kpir_koszty = value;
            }
        }
        /// <summary>
        /// Konto wprowadzane na dokumnety KSH zdekretowane z faktur sprzedaży
        /// </summary>
        public string Konto_nal
        {
            get
            {
                return this._konto_nal;
            }
            set
            {
                this._konto_nal = value;
            }
        }
        /// <summary>
        /// Konto wprowadzane na dokumnety KSH zdekretowane z faktur zakupu
        /// </summary>
        public string Konto_zob
        {
            get
            {
                return this._konto_zob;
            }
            set
            {
                this._konto_zob = value;
            }
        }
        /// <summary>
        /// Maska wprowadzana przy generowaniu numeracji dla not
        /// </summary>
        public string Maska_nota
        {
            get
            {
                return this._maska_nota;
            }
        }
        /// <summary>
        /// Znak wprowadzany przy generowaniu numeracji dla not
        /// </summary>
        public string Maska_nota_zn
        {
            get
            {
                return this._maska_nota_zn;
            }
        }
        /// <summary>
        /// Ilość miejsc w masce numeracji not
        /// </summary>
        public short Maska_nota_dl
        {
            get
            {
                return this._maska_nota_dl;
            }
        }
        /// <summary>
        /// Status modułu rozdzielania ZUS-ów płaconych ze składek wspólników lub overdrafta firmy;
        /// 0- ( wyplata finansowa w modułze księgowań dla jednego budżetu; 1- wyplata finansowa w modułze KPiR z rozdzieleniem na wspólników)>
        /// </summary>
        public bool Czy_kpir_lp_wyn_dwyp
        {
            get
            {
                return this._czy_kpir_lp_wyn_dwyp;
            }
        }
        /// <summary>
        /// Status modułu rozdzielania ZUS-ów płaconych ze składek wspólników lub overdrafta firmy;
        /// 0- ( wyplata finansowa w modułze księgowań dla jednego budżetu; 1- wyplata finansowa w modułze KPiR z rozdzieleniem na wspólników)>
        /// </summary>
        public bool Czy_kpir_lp_zus_dwyp
        {
            get
            {
                return this._czy_kpir_lp_zus_dwyp;
            }
        }
        /// <summary>
        /// włączenie używania fakutry sprzedaży jako dokumentu źródłowego dla operacji finansowych
        /// </summary>
        public bool Czy_dokspr_zal_ksi
        {
            get;
            private set;
        }
        /// <summary>
        /// Set only by the constructor. GetKsi reads it without ISNULL, so the column must be
        /// non-null.
        /// </summary>
        public long Dokspr_zal_typ_ksi
        {
            get;
            private set;
        }
        /// <summary>
        /// Blokowanie wprowadzania dat z przeszłości o więcej miesięcy niż skonfigurowano
        /// </summary>
        public bool Czy_finroz_bo_blokada
        {
            get;
            private set;
        }
        /// <summary>
        /// Rozliczenie wszystkich wierszy dokumentu z wsystkich wierszami innego dokumentu
        /// </summary>
        public bool Czy_rodzaj_id_group
        {
            get;
            private set;
        }

        public bool Czy_magazyn_id_group
        {
            get;
            private set;
        }

        /// <summary>
        /// pobranie konta analitycznego z INtSetow
        /// </summary>
        public bool Czy_detal_konto
        {
            get;
            private set;
        }

        public bool Czy_funexcel_robocze
        {
            get;
            private set;
        }

        /// <summary>
        /// Typ dokumentu ewidencji wyslany na dane podatkowe na potrzeby import deklaracji podatkwyc z KPiR
        /// </summary>
        public long Podrycz_id
        {
            // Set only by the constructor. As with dokspr_zal_typ_ksi, a NULL in the table makes
            // GetKsi throw, and Update stores a 0 as 0.
            get;
            private set;
        }

        /// <summary>
        /// Copies every argument into its field or auto-property without any check, so null
        /// strings, Color.Empty or a 0 id pass through unchanged. Within this class, only GetKsi
        /// builds instances, after converting the database values.
        /// </summary>
        public ParametryKsi(long dane_id, bool czy_kpir, bool czy_ewdprz, bool czy_ksi_dekret, bool czy_ksi_dokspr, bool czy_ksi_dokzak, bool czy_ksi_dokzak_grup, bool czy_dekvat_kwartal, bool czy_dekvat_ue_kwartal, bool czy_dekvat_ue_zerowa, DateTime? dekvat_ue_start, bool czy_dekvat_ewd, Color kolor_zaksieg, Color kolor_zaksieg_bez, Color kolor_odrocz_vat, short kontrahent_symbol, string maska_dw, string maska_dw_zn, short maska_dw_dl, string kpir_inne_nazwa, bool czy_finroz_skip_gotowka, bool czy_finroz_roz_auto, string dekvat_imie, string dekvat_nazwisko, string dekvat_telefon, string dekvat_email, decimal koszty_wsp, long rk_folder_id, long rk_findoktyp_id, string rk_konto_koszty, string rk_konto_przych, long rkr_folder_id, long rkr_findoktyp_id, string rkr_konto_koszty, string rkr_konto_przych, string rk_kpir_przych, string rk_kpir_koszty, bool czy_findokspr_blokuj, bool czy_findokzak_blokuj, short czy_dokzakpoz_opis_ksi, string konto_nal, string konto_zob, string maska_nota, string maska_nota_zn, short maska_nota_dl, bool czy_kpir_lp_wyn_dwyp, bool czy_kpir_lp_zus_dwyp, bool czy_dokspr_zal_ksi, long dokspr_zal_typ_ksi, bool czy_finroz_bo_blokada, bool czy_rodzaj_id_group, bool czy_magazyn_id_group, bool czy_detal_konto, bool czy_funexcel_robocze, long podrycz_id)
        {
            this._dane_id = dane_id;
            this._czy_kpir = czy_kpir;
            this._czy_ewdprz = czy_ewdprz;
            this._czy_ksi_dekret = czy_ksi_dekret;
            this._czy_ksi_dokspr = czy_ksi_dokspr;
            this._czy_ksi_dokzak = czy_ksi_dokzak;
            this._czy_ksi_dokzak_grup = czy_ksi_dokzak_grup;
            this._czy_dekvat_kwartal = czy_dekvat_kwartal;
            this._czy_dekvat_ue_kwartal = czy_dekvat_ue_kwartal;
            this._czy_dekvat_ue_zerowa = czy_dekvat_ue_zerowa;
            this._dekvat_ue_start = dekvat_ue_start;
            this._czy_dekvat_ewd = czy_dekvat_ewd;
            this._kolor_zaksieg = kolor_zaksieg;
            this._kolor_zaksieg_bez = kolor_zaksieg_bez;
            this._kolor_odrocz_vat = kolor_odrocz_vat;
            this._kontrahent_symbol = kontrahent_symbol;
            this._maska_dw = maska_dw;
            this._maska_dw_zn = maska_dw_zn;
            this._maska_dw_dl = maska_dw_dl;
            this._kpir_inne_nazwa = kpir_inne_nazwa;
            this._czy_finroz_skip_gotowka = czy_finroz_skip_gotowka;
            this._czy_finroz_roz_auto = czy_finroz_roz_auto;
            this._dekvat_imie = dekvat_imie;
            this._dekvat_nazwisko = dekvat_nazwisko;
            this._dekvat_telefon = dekvat_telefon;
            this.Dekvat_email = dekvat_email;
            this._koszty_wsp = koszty_wsp;
            this._rk_folder_id = rk_folder_id;
            this._rk_findoktyp_id = rk_findoktyp_id;
            this.Rk_konto_koszty = rk_konto_koszty;
            this.Rk_konto_przych = rk_konto_przych;
            this._rkr_folder_id = rkr_folder_id;
            this._rkr_findoktyp_id = rkr_findoktyp_id;
            this.Rkr_konto_koszty = rkr_konto_koszty;
            this.Rkr_konto_przych = rkr_konto_przych;
            this._rk_kpir_przych = rk_kpir_przych;
            this._rk_kpir_koszty = rk_kpir_koszty;
            this._czy_findokspr_blokuj = czy_findokspr_blokuj;
            this._czy_findokzak_blokuj = czy_findokzak_blokuj;
            this._czy_dokzakpoz_opis_ksi = czy_dokzakpoz_opis_ksi;
            this._konto_nal = konto_nal;
            this._konto_zob = konto_zob;
            this._maska_nota = maska_nota;
            this._maska_nota_zn = maska_nota_zn;
            this._maska_nota_dl = maska_nota_dl;
            this._czy_kpir_lp_wyn_dwyp = czy_kpir_lp_wyn_dwyp;
            this._czy_kpir_lp_zus_dwyp = czy_kpir_lp_zus_dwyp;
            this.Czy_dokspr_zal_ksi = czy_dokspr_zal_ksi;
            this.Dokspr_zal_typ_ksi = dokspr_zal_typ_ksi;
            this.Czy_finroz_bo_blokada = czy_finroz_bo_blokada;
            this.Czy_rodzaj_id_group = czy_rodzaj_id_group;
            this.Czy_magazyn_id_group = czy_magazyn_id_group;
            this.Czy_detal_konto = czy_detal_konto;
            this.Czy_funexcel_robocze = czy_funexcel_robocze;
            this.Podrycz_id = podrycz_id;
        }
        
        /// <summary>
        /// Aktualizacja ustawien modułu Ksiąg Handlowych
        /// </summary>
        public static void Update(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, bool czy_kpir, bool czy_ewdprz, bool czy_ksi_dekret, bool czy_ksi_dokspr, bool czy_ksi_dokzak, bool czy_ksi_dokzak_grup, bool czy_dekvat_kwartal, bool czy_dekvat_ewd, bool czy_dekvat_ue_kwartal, bool czy_dekvat_ue_zerowa, DateTime? dekvat_ue_start, string dekvat_imie, string dekvat_nazwisko, string dekvat_telefon, string dekvat_email, decimal koszty_wsp, string kolor_zaksieg, string kolor_zaksieg_bez, string kolor_odrocz_vat, short kontrahent_symbol, string maska_dw, short maska_dw_dl, string maska_dw_zn, string kpir_inne_nazwa, bool czy_finroz_skip_gotowka, bool czy_finroz_roz_auto, long rk_folder_id, long rk_findoktyp_id, string rk_konto_koszty, string rk_konto_przych, long rkr_folder_id, long rkr_findoktyp_id, string rkr_konto_koszty, string rkr_konto_przych, string rk_kpir_przych, string rk_kpir_koszty, bool czy_findokspr_blokuj, bool czy_findokzak_blokuj, short czy_dokzakpoz_opis_ksi, string maska_nota, short maska_nota_dl, string maska_nota_zn, bool czy_kpir_lp_wyn_dwyp, bool czy_kpir_lp_zus_dwyp, bool czy_dokspr_zal_ksi, long dokspr_zal_typ_ksi, bool czy_finroz_bo_blokada, bool czy_rodzaj_id_group, bool czy_magazyn_id_group, bool czy_detal_konto, bool czy_funexcel_robocze, long podrycz_id)
        {
            // Writes the module settings inside the caller's transaction. The argument order
            // differs from the constructor's. czy_dekvat_ewd comes before the VAT-UE flags here
            // but after dekvat_ue_start there. The dekvat strings and koszty_wsp also sit
            // elsewhere, and the colours are strings rather than Color. A positional call copied
            // from the constructor would therefore shift same-typed bool or string values without
            // a compile error. An already loaded ParametryKsi is not refreshed; call GetKsi again
            // to see the stored values.
            using (SqlCommand command = connection.CreateCommand())
            {
                // With no WHERE clause, every row of dbo.ParametryKsi is overwritten. This matches
                // the single-row rule that GetKsi checks. dane_id, konto_nal and konto_zob are not
                // in this statement; the account pair is written only by UpdateKonto. The CASE
                // expressions store a 0 id as NULL, the inverse of the ISNULL in Load.
                command.CommandText = @"
UPDATE dbo.ParametryKsi
SET 
    czy_kpir = @czy_kpir,
    czy_ewdprz = @czy_ewdprz,
    czy_ksi_dekret = @czy_ksi_dekret,
    czy_ksi_dokspr = @czy_ksi_dokspr,
    czy_ksi_dokzak = @czy_ksi_dokzak,
    czy_ksi_dokzak_grup = @czy_ksi_dokzak_grup,
    czy_dekvat_kwartal = @czy_dekvat_kwartal,
    czy_dekvat_ewd = @czy_dekvat_ewd,
    czy_dekvat_ue_kwartal = @czy_dekvat_ue_kwartal,
    czy_dekvat_ue_zerowa = @czy_dekvat_ue_zerowa,
    dekvat_ue_start = @dekvat_ue_start,
    dekvat_imie = @dekvat_imie,
    dekvat_nazwisko = @dekvat_nazwisko,
    dekvat_telefon = @dekvat_telefon,
    dekvat_email = @dekvat_email,
    koszty_wsp = @koszty_wsp,
    kolor_zaksieg = @kolor_zaksieg,
    kolor_zaksieg_bez = @kolor_zaksieg_bez,
    kolor_odrocz_vat = @kolor_odrocz_vat,
    kontrahent_symbol = @kontrahent_symbol,
    maska_dw = @maska_dw,
    maska_dw_dl = @maska_dw_dl,
    maska_dw_zn = @maska_dw_zn,
    kpir_inne_nazwa = @kpir_inne_nazwa,
    czy_finroz_skip_gotowka = @czy_finroz_skip_gotowka,
    czy_finroz_roz_auto = @czy_finroz_roz_auto,
    rk_folder_id = CASE WHEN @rk_folder_id = 0 THEN NULL ELSE @rk_folder_id END,
    rk_findoktyp_id = CASE WHEN @rk_findoktyp_id = 0 THEN NULL ELSE @rk_findoktyp_id END,
    rk_konto_koszty = @rk_konto_koszty,
    rk_konto_przych = @rk_konto_przych,
    rkr_folder_id = CASE WHEN @rkr_folder_id = 0 THEN NULL ELSE @rkr_folder_id END,
    rkr_findoktyp_id = CASE WHEN @rkr_findoktyp_id = 0 THEN NULL ELSE @rkr_findoktyp_id END,
    rkr_konto_koszty = @rkr_konto_koszty,
    rkr_konto_przych = @rkr_konto_przych,
    rk_kpir_przych = @rk_kpir_przych,
    rk_kpir_koszty = @rk_kpir_koszty,
    czy_findokspr_blokuj = @czy_findokspr_blokuj,
    czy_findokzak_blokuj = @czy_findokzak_blokuj,
    czy_dokzakpoz_opis_ksi = @czy_dokzakpoz_opis_ksi,
    maska_nota = @maska_nota,
    maska_nota_dl = @maska_nota_dl,
    maska_nota_zn = @maska_nota_zn,
    czy_kpir_lp_wyn_dwyp = @czy_kpir_lp_wyn_dwyp,
    czy_kpir_lp_zus_dwyp = @czy_kpir_lp_zus_dwyp,
    czy_dokspr_zal_ksi = @czy_dokspr_zal_ksi,
    dokspr_zal_typ_ksi = @dokspr_zal_typ_ksi,
    czy_finroz_bo_blokada = @czy_finroz_bo_blokada,
    czy_rodzaj_id_group = @czy_rodzaj_id_group,
    czy_magazyn_id_group = @czy_magazyn_id_group,
    czy_detal_konto = @czy_detal_konto,
    czy_funexcel_robocze = @czy_funexcel_robocze,
    podrycz_id = @podrycz_id";

                // A command on a connection with an open local transaction must carry that
                // transaction, or SqlClient refuses to run it. The caller owns the transaction and
                // decides on commit or rollback.
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@czy_kpir", czy_kpir);
                command.Parameters.AddWithValue("@czy_ewdprz", czy_ewdprz);
                command.Parameters.AddWithValue("@czy_ksi_dekret", czy_ksi_dekret);
                command.Parameters.AddWithValue("@czy_ksi_dokspr", czy_ksi_dokspr);
                command.Parameters.AddWithValue("@czy_ksi_dokzak", czy_ksi_dokzak);
                command.Parameters.AddWithValue("@czy_ksi_dokzak_grup", czy_ksi_dokzak_grup);
                command.Parameters.AddWithValue("@czy_dekvat_kwartal", czy_dekvat_kwartal);
                command.Parameters.AddWithValue("@czy_dekvat_ewd", czy_dekvat_ewd);
                command.Parameters.AddWithValue("@czy_dekvat_ue_kwartal", czy_dekvat_ue_kwartal);
                command.Parameters.AddWithValue("@czy_dekvat_ue_zerowa", czy_dekvat_ue_zerowa);
                // A missing date must be sent as DBNull.Value. SqlClient treats a parameter whose
                // value is null as not supplied, and the command then fails. The string arguments
                // below get no such handling, so a null string passed to Update makes
                // ExecuteNonQuery throw rather than store NULL.
                if (dekvat_ue_start.HasValue)
                {
                    command.Parameters.AddWithValue("@dekvat_ue_start", dekvat_ue_start);
                }
                else
                {
                    command.Parameters.AddWithValue("@dekvat_ue_start", DBNull.Value);
                }
                command.Parameters.AddWithValue("@dekvat_imie", dekvat_imie);
                command.Parameters.AddWithValue("@dekvat_nazwisko", dekvat_nazwisko);
                command.Parameters.AddWithValue("@dekvat_telefon", dekvat_telefon);
                command.Parameters.AddWithValue("@dekvat_email", dekvat_email);
                command.Parameters.AddWithValue("@koszty_wsp", koszty_wsp);
                // The three colour strings are saved exactly as given. GetKsi reads them back
                // through ColorTranslator.FromHtml, so a string it cannot parse is stored without
                // complaint here but breaks the next load. A form such as "#RRGGBB" round-trips.
                command.Parameters.AddWithValue("@kolor_zaksieg", kolor_zaksieg);
                command.Parameters.AddWithValue("@kolor_zaksieg_bez", kolor_zaksieg_bez);
                command.Parameters.AddWithValue("@kolor_odrocz_vat", kolor_odrocz_vat);
                command.Parameters.AddWithValue("@kontrahent_symbol", kontrahent_symbol);
                command.Parameters.AddWithValue("@maska_dw", maska_dw);
                command.Parameters.AddWithValue("@maska_dw_dl", maska_dw_dl);
                command.Parameters.AddWithValue("@maska_dw_zn", maska_dw_zn);
                command.Parameters.AddWithValue("@kpir_inne_nazwa", kpir_inne_nazwa);
                command.Parameters.AddWithValue("@czy_finroz_skip_gotowka", czy_finroz_skip_gotowka);
                command.Parameters.AddWithValue("@czy_finroz_roz_auto", czy_finroz_roz_auto);
                // A 0 here is what the CASE in the statement turns into NULL. Any other value,
                // including a negative one, is stored as given. The same applies to the other
                // three rk and rkr ids.
                command.Parameters.AddWithValue("@rk_folder_id", rk_folder_id);
                command.Parameters.AddWithValue("@rk_findoktyp_id", rk_findoktyp_id);
                command.Parameters.AddWithValue("@rk_konto_koszty", rk_konto_koszty);
                command.Parameters.AddWithValue("@rk_konto_przych", rk_konto_przych);
                command.Parameters.AddWithValue("@rkr_folder_id", rkr_folder_id);
                command.Parameters.AddWithValue("@rkr_findoktyp_id", rkr_findoktyp_id);
                command.Parameters.AddWithValue("@rkr_konto_koszty", rkr_konto_koszty);
                command.Parameters.AddWithValue("@rkr_konto_przych", rkr_konto_przych);
                command.Parameters.AddWithValue("@czy_findokspr_blokuj", czy_findokspr_blokuj);
                command.Parameters.AddWithValue("@czy_findokzak_blokuj", czy_findokzak_blokuj);
                command.Parameters.AddWithValue("@czy_dokzakpoz_opis_ksi", czy_dokzakpoz_opis_ksi);
                command.Parameters.AddWithValue("@rk_kpir_przych", rk_kpir_przych);
                command.Parameters.AddWithValue("@rk_kpir_koszty", rk_kpir_koszty);
                command.Parameters.AddWithValue("@maska_nota", maska_nota);
                command.Parameters.AddWithValue("@maska_nota_dl", maska_nota_dl);
                command.Parameters.AddWithValue("@maska_nota_zn", maska_nota_zn);
                command.Parameters.AddWithValue("@czy_kpir_lp_wyn_dwyp", czy_kpir_lp_wyn_dwyp);
                command.Parameters.AddWithValue("@czy_kpir_lp_zus_dwyp", czy_kpir_lp_zus_dwyp);
                command.Parameters.AddWithValue("@czy_dokspr_zal_ksi", czy_dokspr_zal_ksi);
                // Unlike the four rk and rkr ids, a 0 is stored here as 0, not as NULL. The same
                // holds for podrycz_id. GetKsi needs these columns non-null, because it unboxes
                // them without ISNULL.
                command.Parameters.AddWithValue("@dokspr_zal_typ_ksi", dokspr_zal_typ_ksi);
                command.Parameters.AddWithValue("@czy_finroz_bo_blokada", czy_finroz_bo_blokada);
                command.Parameters.AddWithValue("@czy_rodzaj_id_group", czy_rodzaj_id_group);
                command.Parameters.AddWithValue("@czy_magazyn_id_group", czy_magazyn_id_group);
                command.Parameters.AddWithValue("@czy_detal_konto", czy_detal_konto);
                command.Parameters.AddWithValue("@czy_funexcel_robocze", czy_funexcel_robocze);
                command.Parameters.AddWithValue("@podrycz_id", podrycz_id);

                // The affected row count is ignored. On an empty table nothing is written and no
                // error is raised, and the next GetKsi then throws on the zero row count.
                command.ExecuteNonQuery();
            }
        }
        
        /// <summary>
        /// Aktualizacja kont księgowych dla poingu sprzedaży
        /// </summary>
        public static void UpdateKonto(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, string konto_nal, string konto_zob)
        {
            // Writes only the two account columns, inside the caller's transaction, to every row,
            // as Update does for the other settings. All other columns keep their values. A null
            // account string fails in the same way as a null string in Update, because it is
            // passed to AddWithValue unchanged.
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandText = @"
UPDATE dbo.ParametryKsi
SET 
    konto_nal = @konto_nal,
    konto_zob = @konto_zob";

                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@konto_nal", konto_nal);
                command.Parameters.AddWithValue("@konto_zob", konto_zob);

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Wczytuje parametry konfiguracji modułu Księgowania z bazy danych
        /// </summary>
        public static DataTable Load(ZenriBex.RalberiaSQLConnection connection)
        {
            // Returns every row of the table, possibly none, with no count check; GetKsi adds that
            // check. The command gets no transaction. On a connection with an open local
            // transaction, SqlClient would refuse to run it.
            DataTable result = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                // The four rk and rkr folder and document type ids are wrapped in ISNULL, so a
                // NULL comes back as 0. Update turns 0 back into NULL, so 0 is the in-memory form
                // of an unset id. Example: rk_folder_id stored as NULL loads as 0, and saving that
                // 0 writes NULL again. dokspr_zal_typ_ksi and podrycz_id have no such wrapping, so
                // a NULL in either makes the (long) cast in GetKsi throw.
                command.CommandText = @"
SELECT	pk.dane_id,
        pk.czy_kpir,
        pk.czy_ewdprz,
        pk.czy_ksi_dekret,
        pk.czy_ksi_dokspr,
        pk.czy_ksi_dokzak,
        pk.czy_ksi_dokzak_grup,
        pk.czy_dekvat_kwartal,
        pk.czy_dekvat_ewd,
        pk.czy_dekvat_ue_kwartal,
        pk.czy_dekvat_ue_zerowa,
        pk.dekvat_ue_start,
        pk.dekvat_imie,
        pk.dekvat_nazwisko,
        pk.dekvat_telefon,
        pk.dekvat_email,
        pk.koszty_wsp,
        pk.kolor_zaksieg,
        pk.kolor_zaksieg_bez,
        pk.kolor_odrocz_vat,
        pk.kontrahent_symbol,
        pk.maska_dw,
        pk.maska_dw_zn,
        pk.maska_dw_dl,
        pk.kpir_inne_nazwa,
        pk.czy_finroz_skip_gotowka,
        pk.czy_finroz_roz_auto,
        ISNULL(pk.rk_folder_id, 0) as rk_folder_id,
        ISNULL(pk.rk_findoktyp_id, 0) as rk_findoktyp_id,
        pk.rk_konto_koszty,
        pk.rk_konto_przych,
        ISNULL(pk.rkr_folder_id, 0) as rkr_folder_id,
        ISNULL(pk.rkr_findoktyp_id, 0) as rkr_findoktyp_id,
        pk.rkr_konto_koszty,
        pk.rkr_konto_przych,
        pk.rk_kpir_przych,
        pk.rk_kpir_koszty,
        pk.czy_findokspr_blokuj,
        pk.czy_findokzak_blokuj,
        pk.czy_dokzakpoz_opis_ksi,
        pk.konto_nal,
        pk.konto_zob,
        pk.maska_nota,
        pk.maska_nota_zn,
        pk.maska_nota_dl,
        pk.czy_kpir_lp_wyn_dwyp,
        pk.czy_kpir_lp_zus_dwyp,
        pk.czy_dokspr_zal_ksi,
        pk.dokspr_zal_typ_ksi,
        pk.czy_finroz_bo_blokada,
        pk.czy_rodzaj_id_group,
        pk.czy_magazyn_id_group,
        pk.czy_detal_konto,
        pk.czy_funexcel_robocze,
        pk.podrycz_id
FROM dbo.ParametryKsi pk";

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    // Fill opens the connection if it is closed and closes it again afterwards. If
                    // the connection is already open, Fill leaves it open.
                    adapter.Fill(result);
                }
            }
            // A new DataTable is returned on each call, so callers may change it without affecting
            // later loads.
            return result;
        }
        
        /// <summary>
        /// pobranie danych konfiguracyjnych modułu ksiąg 
        /// </summary>
        public static ParametryKsi GetKsi(ZenriBex.RalberiaSQLConnection connection)
        {
            // Each call queries the table again and builds a new object; nothing is cached in this
            // class.
            DataTable result = Load(connection);
            // The settings are read as a single row. Zero rows or more than one both throw here,
            // and the message carries the row count. Update and UpdateKonto have no WHERE clause
            // and set every row, so both sides agree only while the table holds exactly one row.
            if (result.Rows.Count != 1)
                throw new Exception("Pobranie parametrów księgowości zwróciło nieprawidłową liczbę wierszy (" + result.Rows.Count + ")");

            // This is the one row left after the count check above. The direct unboxing casts in
            // this method need the exact stored types: bigint for long, smallint for short, bit
            // for bool, a decimal column for koszty_wsp and a character column for strings. If a
            // column were changed to int, for example, the (long) cast would throw even though the
            // value fits.
            long dane_id = (long)result.Rows[0]["dane_id"];
            bool czy_kpir = (bool)result.Rows[0]["czy_kpir"];
            bool czy_ewdprz = (bool)result.Rows[0]["czy_ewdprz"];
            bool czy_ksi_dekret = (bool)result.Rows[0]["czy_ksi_dekret"];
            bool czy_ksi_dokspr = (bool)result.Rows[0]["czy_ksi_dokspr"];
            bool czy_ksi_dokzak = (bool)result.Rows[0]["czy_ksi_dokzak"];
            bool czy_ksi_dokzak_grup = (bool)result.Rows[0]["czy_ksi_dokzak_grup"];
            bool czy_dekvat_kwartal = (bool)result.Rows[0]["czy_dekvat_kwartal"];
            bool czy_dekvat_ue_kwartal = (bool)result.Rows[0]["czy_dekvat_ue_kwartal"];
            bool czy_dekvat_ue_zerowa = (bool)result.Rows[0]["czy_dekvat_ue_zerowa"];
            // Only this column is read with "as", so a NULL stored here arrives as DBNull and
            // becomes null. Every other column is unboxed with a direct cast, and a NULL in any of
            // them throws InvalidCastException. Those columns must hold a value for GetKsi to
            // succeed.
            DateTime? dekvat_ue_start = result.Rows[0]["dekvat_ue_start"] as DateTime?;
            // Colours are stored as strings and turned into Color by ColorTranslator.FromHtml. A
            // stored value it cannot parse makes GetKsi throw. rk_folder_id, rk_findoktyp_id,
            // rkr_folder_id and rkr_findoktyp_id arrive as 0 when the table holds NULL, because of
            // the ISNULL in Load.
            return new ParametryKsi(
                dane_id: dane_id, 
                czy_kpir: czy_kpir, 
                czy_ewdprz: czy_ewdprz, 
                czy_ksi_dekret: czy_ksi_dekret, 
                czy_ksi_dokspr: czy_ksi_dokspr, 
                czy_ksi_dokzak: czy_ksi_dokzak, 
                czy_ksi_dokzak_grup: czy_ksi_dokzak_grup, 
                czy_dekvat_kwartal: czy_dekvat_kwartal,
                czy_dekvat_ue_kwartal: czy_dekvat_ue_kwartal,
                czy_dekvat_ue_zerowa: czy_dekvat_ue_zerowa,
                dekvat_ue_start: dekvat_ue_start,
                czy_dekvat_ewd: (bool)result.Rows[0]["czy_dekvat_ewd"], 
                kolor_zaksieg: ColorTranslator.FromHtml((string)result.Rows[0]["kolor_zaksieg"]),
                kolor_zaksieg_bez: ColorTranslator.FromHtml((string)result.Rows[0]["kolor_zaksieg_bez"]),
                kolor_odrocz_vat: ColorTranslator.FromHtml((string)result.Rows[0]["kolor_odrocz_vat"]), 
                kontrahent_symbol: (short)result.Rows[0]["kontrahent_symbol"], 
                maska_dw: (string)result.Rows[0]["maska_dw"], 
                maska_dw_zn: (string)result.Rows[0]["maska_dw_zn"], 
                maska_dw_dl: (short)result.Rows[0]["maska_dw_dl"],
                kpir_inne_nazwa: (string)result.Rows[0]["kpir_inne_nazwa"], 
                czy_finroz_skip_gotowka: (bool)result.Rows[0]["czy_finroz_skip_gotowka"], 
                czy_finroz_roz_auto: (bool)result.Rows[0]["czy_finroz_roz_auto"], 
                dekvat_imie: (string)result.Rows[0]["dekvat_imie"],
                dekvat_nazwisko: (string)result.Rows[0]["dekvat_nazwisko"],
                dekvat_telefon: (string)result.Rows[0]["dekvat_telefon"],
                dekvat_email: (string)result.Rows[0]["dekvat_email"],
                koszty_wsp: (decimal)result.Rows[0]["koszty_wsp"], 
                rk_folder_id: (long)result.Rows[0]["rk_folder_id"], 
                rk_findoktyp_id: (long)result.Rows[0]["rk_findoktyp_id"], 
                rk_konto_koszty: (string)result.Rows[0]["rk_konto_koszty"], 
                rk_konto_przych: (string)result.Rows[0]["rk_konto_przych"], 
                rkr_folder_id: (long)result.Rows[0]["rkr_folder_id"], 
                rkr_findoktyp_id: (long)result.Rows[0]["rkr_findoktyp_id"], 
                rkr_konto_koszty: (string)result.Rows[0]["rkr_konto_koszty"], 
                rkr_konto_przych: (string)result.Rows[0]["rkr_konto_przych"], 
                rk_kpir_przych: (string)result.Rows[0]["rk_kpir_przych"], 
                rk_kpir_koszty: (string)result.Rows[0]["rk_kpir_koszty"],
                czy_findokspr_blokuj: (bool)result.Rows[0]["czy_findokspr_blokuj"],
                czy_findokzak_blokuj: (bool)result.Rows[0]["czy_findokzak_blokuj"],
                czy_dokzakpoz_opis_ksi: (short)result.Rows[0]["czy_dokzakpoz_opis_ksi"],
                konto_nal: (string)result.Rows[0]["konto_nal"],
                konto_zob: (string)result.Rows[0]["konto_zob"],
                maska_nota: (string)result.Rows[0]["maska_nota"],
                maska_nota_zn: (string)result.Rows[0]["maska_nota_zn"],
                maska_nota_dl: (short)result.Rows[0]["maska_nota_dl"],
                czy_kpir_lp_wyn_dwyp: (bool)result.Rows[0]["czy_kpir_lp_wyn_dwyp"],
                czy_kpir_lp_zus_dwyp: (bool)result.Rows[0]["czy_kpir_lp_zus_dwyp"],
                czy_dokspr_zal_ksi: (bool)result.Rows[0]["czy_dokspr_zal_ksi"],
                dokspr_zal_typ_ksi: (long)result.Rows[0]["dokspr_zal_typ_ksi"],
                czy_finroz_bo_blokada: (bool)result.Rows[0]["czy_finroz_bo_blokada"],
                czy_rodzaj_id_group: (bool)result.Rows[0]["czy_rodzaj_id_group"],
                czy_magazyn_id_group: (bool)result.Rows[0]["czy_magazyn_id_group"],
                czy_detal_konto: (bool)result.Rows[0]["czy_detal_konto"],
                czy_funexcel_robocze: (bool)result.Rows[0]["czy_funexcel_robocze"],
                podrycz_id: (long)result.Rows[0]["podrycz_id"]
                );
        }
    }
}
