/*
 * Holds the positions of a document as a bindable list and keeps each position's prices, discount
 * and totals consistent as fields are edited. It also loads positions from a data reader and
 * streams them out as SQL records. Setting a price, quantity, discount or VAT property on a Poz
 * recalculates the dependent fields. The calculation runs either forward from the list price Cena
 * through Cenan/Cenab to Netto/Vat/Brutto, or backward from a total when Czy_wartosc is set, and
 * raises PropertyChanged for each field it touched. Czy_cena_brutto decides whether Cena and the
 * discount are measured against gross or net prices. Parse and Clone write fields directly,
 * bypassing these recalculations, so loaded values stay as stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.SqlServer.Server;
using System.Data;

namespace SytaVo.SQL.Typy
{
	/// <summary>
	///   Typ danych reprezentujący pozycje dokumentu w bazie danych
	/// </summary>
	internal class DDokPoz: BindingList<DDokPoz.Poz>, IEnumerable<DDokPoz.Poz>, IEnumerable<SqlDataRecord>, IComparable
	{
		/// <summary>
		/// Pozycja dokumentu w bazie danych
		/// </summary>
		public class Poz: INotifyPropertyChanged, IComparable, ICloneable
		{
			/// <summary>
			/// Określa liczbę miejsc po przecinku używanych do obliczania rabatu
			/// </summary>
			public const int RABAT_DECIMAL_PLACES = 1;

			#region Protected fields

			/// <summary>
			/// Odniesienie wewnętrzne do dokpoz_id pozycji nadrzędnej
			/// </summary>
			protected long _dokPoz_id_nad = 0;
			/// <summary>
			/// Identyfikator pozycji dokumentu
			/// </summary>
			protected long _dokPoz_id = 0;
			/// <summary>
			/// Identyfikator dokumentu
			/// </summary>
			protected long _dokNag_id = 0;
			/// <summary>
			/// Typ dokumentu nadrzędnego (używane przy pozycjach typu zdarzenie)
			/// </summary>
			/// <remarks>
			/// Typ dokumentu nadrzędnego (używane przy pozycjach typu zdarzenie).
			/// Wartości możliwe tylko: DOKUMNAG, DOKUMNAGZ, DOKUMRMZZ, SADDSFZ, SADCHSFZ
			/// W innym przypadku używana wartość 0
			/// </remarks>
			protected Obiekt _dokNad_Typ = (Obiekt)0;
			/// <summary>
			/// Liczba porządkowa pozycji
			/// </summary>
			protected short _nrPoz = 0;
			/// <summary>
			/// Identyfikator partii
			/// </summary>
			protected long _partia_id = 0;
			/// <summary>
			/// Identyfikator towaru
			/// </summary>
			protected long _towar_id = 0;
			/// <summary>
			/// Ilość towaru w pozycji
			/// </summary>
			protected Decimal _ilosc = 0;
			/// <summary>
			/// Jednostka miary towaru w pozycji
			/// </summary>
			protected string _jm = "";
			/// <summary>
			/// Cena bazowa za jednostkę miary towaru
			/// </summary>
			protected Decimal _cenbaz = 0;
			/// <summary>
			/// Cena netto za jednostkę miary towaru
			/// </summary>
			protected Decimal _cena = 0;
			/// <summary>
			/// Procentowa wartość upustu (rabatu) do ceny
			/// </summary>
			protected Decimal _rabat = 0;
			/// <summary>
			/// Cena netto po uwzględnieniu upustu (rabatu)
			/// </summary>
			protected Decimal _cenan = 0;
			/// <summary>
			/// Cena brutto po uwzględnieniu upustu (rabatu)
			/// </summary>
			protected Decimal _cenab = 0;
			/// <summary>
			/// Procent VATu
			/// </summary>
			protected Decimal _vat_prc = 0;
			/// <summary>
			/// Wartość netto pozycji
			/// </summary>
			protected Decimal _netto = 0;
			/// <summary>
			/// Wartość VATu pozycji
			/// </summary>
			protected Decimal _vat = 0;
			/// <summary>
			/// Wartość brutto pozycji
			/// </summary>
			protected Decimal _brutto = 0;
			/// <summary>
			/// Identyfikator magazynu
			/// </summary>
			protected long _magazyn_id = 0;
			/// <summary>
			/// Identyfikator typu dokumentu
			/// </summary>
			protected long _typ_id = 0;
			/// <summary>
			/// Data zakończenia usługi
			/// </summary>
			protected DateTime? _data_kon = null;
			/// <summary>
			/// Określa czy towar to materiał
			/// </summary>
			protected bool _czy_material = false;
			/// <summary>
			/// Identyfikator danych dodatkowych
			/// </summary>
			protected long _dane_id = 0;
			/// <summary>
			/// Identyfikator miejscao
			/// </summary>
			protected long _miejsce_id = 0;
			/// <summary>
			/// Nazwa miejsca
			/// </summary>
			protected string _miejsce = "";
			/// <summary>
			/// Określa czy cena jednostkowa pozycji jest brutto
			/// </summary>
			protected bool _czy_cena_brutto = false;
			/// <summary>
			/// Określa czy wartości ilościowe powstały z wartości
			/// </summary>
			protected bool _czy_wartosc = false;
			/// <summary>
			/// Nazwa towaru
			/// </summary>
			protected string _towar = "";
			/// <summary>
			/// Symbol towaru
			/// </summary>
			protected string _symbol = "";
			/// <summary>
			/// Identyfikator stawki VAT
			/// </summary>
			protected long _vat_id = 1;
			/// <summary>
			/// Jednostka miary identyfikowana przez identyfikator
			/// </summary>
			protected long _jm_id = 1;
			/// <summary>
			/// Opis pozycji
			/// </summary>
			protected string _opis = "";
			/// <summary>
			/// Cecha produkcji
			/// </summary>
			protected string _cecha = "";
			/// <summary>
			/// Data cechy
			/// </summary>
			protected DateTime? _cechad = null;
			/// <summary>
			/// Kolekcja dodatkowych pozycji na dokumencie
			/// </summary>
			protected DDokPozP _pozycje = new DDokPozP();
			/// <summary>
			/// Dodatkowe informacje tylko do wyświetlania
			/// </summary>
			protected string _info;

			#endregion

			#region Public Properties

			/// <summary>
			/// Odniesienie wewnętrzne do dokpoz_id pozycji nadrzędnej
			/// </summary>
			public long DokPoz_id_nad
			{
				get
				{
					return _dokPoz_id_nad;
				}
				set
				{
					_dokPoz_id_nad = value;
					OnPropertyChanged("DokPoz_id_nad");
				}
			}

			/// <summary>
			/// Identyfikator pozycji dokumentu
			/// </summary>
			public long DokPoz_id
			{
				get
				{
					return _dokPoz_id;
				}
				set
				{
					// Changing the id is not passed on to items already in Pozycje; AddPozycja
					// copies it only at the moment an item is added.
					_dokPoz_id = value;
					OnPropertyChanged("DokPoz_id");
				}
			}

			/// <summary>
			/// Identyfikator dokumentu
			/// </summary>
			public long DokNag_id
			{
				get
				{
					return _dokNag_id;
				}
				set
				{
					_dokNag_id = value;
					OnPropertyChanged("DokNag_id");
				}
			}

			/// <summary>
			/// Typ dokumentu nadrzędnego (używane przy pozycjach typu zdarzenie)
			/// </summary>
			/// <remarks>
			/// Typ dokumentu nadrzędnego (używane przy pozycjach typu zdarzenie).
			/// Wartości możliwe tylko: DOKUMNAG, DOKUMNAGZ, DOKUMRMZZ, SADDSFZ, SADCHSFZ
			/// W innym przypadku używana wartość 0
			/// </remarks>
			public Obiekt DokNad_Typ
			{
				get
				{
					return _dokNad_Typ;
				}
				set
				{
					_dokNad_Typ = value;
					OnPropertyChanged("DokNad_Typ");
				}
			}

			/// <summary>
			/// Liczba porządkowa pozycji
			/// </summary>
			public short NrPoz
			{
				get
				{
					return _nrPoz;
				}
				set
				{
					_nrPoz = value;
					OnPropertyChanged("NrPoz");
				}
			}

			/// <summary>
			/// Identyfikator partii
			/// </summary>
			public long Partia_id
			{
				get
				{
					return _partia_id;
				}
				set
				{
					_partia_id = value;
					OnPropertyChanged("Partia_id");
				}
			}

			/// <summary>
			/// Identyfikator towaru
			/// </summary>
			public long Towar_id
			{
				get
				{
					return _towar_id;
				}
				set
				{
					_towar_id = value;
					OnPropertyChanged("Towar_id");
				}
			}

			/// <summary>
			/// Nazwa towaru
			/// </summary>
			public string Towar
			{
				get
				{
					return _towar;
				}
				set
				{
					_towar = value;
					OnPropertyChanged("Towar");
				}
			}

			/// <summary>
			/// Symbol towaru
			/// </summary>
			public string Symbol
			{
				get
				{
					return _symbol;
				}
				set
				{
					_symbol = value;
					OnPropertyChanged("Symbol");
				}
			}

			/// <summary>
			/// Ilość towaru w pozycji
			/// </summary>
			public Decimal Ilosc
			{
				get
				{
					return _ilosc;
				}
				set
				{
					// Recalculates only on a real change. Even when Czy_wartosc is set, a new
					// quantity reprices forward from Cena through CalculateFromCena, not from the
					// stored totals.
					if (_ilosc != value)
					{
						_ilosc = value;
						CalculateFromCena("Ilosc");
						OnPropertyChanged("Ilosc");
					}
				}
			}

			/// <summary>
			/// Jednostka miary identyfikowana przez identyfikator
			/// </summary>
			public long Jm_id
			{
				get
				{
					return _jm_id;
				}
				set
				{
					_jm_id = value;
					OnPropertyChanged("Jm_id");
				}
			}

			/// <summary>
			/// Jednostka miary towaru w pozycji
			/// </summary>
			public string Jm
			{
				get
				{
					return _jm;
				}
				set
				{
					_jm = value;
					OnPropertyChanged("Jm");
				}
			}

			/// <summary>
			/// Cena bazowa za jednostkę miary towaru
			/// </summary>
			public Decimal Cenbaz
			{
				get
				{
					return _cenbaz;
				}
				set
				{
					_cenbaz = value;
					OnPropertyChanged("Cenbaz");
				}
			}

			/// <summary>
			/// Cena netto za jednostkę miary towaru
			/// </summary>
			public Decimal Cena
			{
				get
				{
					return _cena;
				}
				set
				{
					// The change is announced before the dependent prices and totals are
					// recalculated from the new list price, so handlers of the Cena event still
					// see the old Cenan, Cenab and totals.
					if (_cena != value)
					{
						_cena = value;
						OnPropertyChanged("Cena");
						CalculateFromCena("Cena");
					}
				}
			}

			/// <summary>
			/// Procentowa wartość upustu (rabatu) do ceny
			/// </summary>
			public Decimal Rabat
			{
				get
				{
					return _rabat;
				}
				set
				{
					// The discount is kept to RABAT_DECIMAL_PLACES digits, midpoint away from
					// zero, before it is used: 12.35 becomes 12.4 and -12.35 becomes -12.4. There
					// is no change check, so assigning the same value still recalculates and
					// notifies.
					_rabat = Decimal.Round(value, Poz.RABAT_DECIMAL_PLACES, MidpointRounding.AwayFromZero);
					CalculateFromCena("Rabat");
					OnPropertyChanged("Rabat");
				}
			}

			/// <summary>
			/// Cena netto po uwzględnieniu upustu (rabatu)
			/// </summary>
			public Decimal Cenan
			{
				get
				{
					return _cenan;
				}
				set
				{
					// The entered net price first fixes the discount, then CalculateFromCena
					// rebuilds Cenan from Cena and that rounded discount, so the stored value can
					// move. With Cena 1000 and Cenan set to 999.99, Rabat rounds to 0.0 and Cenan
					// becomes 1000.00.
					_cenan = value;
					calculateRabat("Cenan");
					CalculateFromCena("Cenan");
					OnPropertyChanged("Cenan");
				}
			}

			/// <summary>
			/// Cena brutto po uwzględnieniu upustu (rabatu)
			/// </summary>
			public Decimal Cenab
			{
				get
				{
					return _cenab;
				}
				set
				{
					// Same path as Cenan: the gross price derives the discount (in net mode via a
					// recomputed Cenan) and is then rebuilt from Cena, so rounding can adjust it.
					_cenab = value;
					calculateRabat("Cenab");
					CalculateFromCena("Cenab");
					OnPropertyChanged("Cenab");
				}
			}

			/// <summary>
			/// Identyfikator stawki VAT
			/// </summary>
			public Int64 Vat_id
			{
				get
				{
					return _vat_id;
				}
				set
				{
					if (_vat_id != value)
					{
						// The id is stored before the lookup, so if reloadVat throws for an
						// unknown rate, _vat_id already holds the new value.
						_vat_id = value;
						// reloadVat assigns Vat_prc through its property, which recalculates only
						// when the percentage changes; the Calculate call below also covers a new
						// id whose rate equals the old one.
						reloadVat();
						Calculate("Vat_id");
						OnPropertyChanged("Vat_id");
					}
				}
			}

			/// <summary>
			/// Procent VATu
			/// </summary>
			public Decimal Vat_prc
			{
				get
				{
					return _vat_prc;
				}
				set
				{
					if (_vat_prc != value)
					{
						// Recalculation follows the current mode: from totals when Czy_wartosc is
						// set, otherwise from Cena.
						_vat_prc = value;
						Calculate("Vat_prc");
						OnPropertyChanged("Vat_prc");
					}
				}
			}

			/// <summary>
			/// Wartość netto pozycji
			/// </summary>
			public Decimal Netto
			{
				get
				{
					return _netto;
				}
				set
				{
					if (_netto != value)
					{
						// Editing the net total makes the total the source of the prices and
						// zeroes the discount. In gross mode the entered Netto is grossed up and
						// then re-derived from Brutto.
						_netto = value;
						calculateFromWartosc("Netto");
						OnPropertyChanged("Netto");
					}
				}
			}

			/// <summary>
			/// Wartość VATu pozycji
			/// </summary>
			public Decimal Vat
			{
				get
				{
					return _vat;
				}
				set
				{
					// Setting the VAT amount directly triggers no recalculation; the next price or
					// total change overwrites it.
					_vat = value;
					OnPropertyChanged("Vat");
				}
			}

			/// <summary>
			/// Wartość brutto pozycji
			/// </summary>
			public Decimal Brutto
			{
				get
				{
					return _brutto;
				}
				set
				{
					if (_brutto != value)
					{
						// Same as Netto: prices are derived back from the gross total with the
						// discount set to 0.
						_brutto = value;
						calculateFromWartosc("Brutto");
						OnPropertyChanged("Brutto");
					}
				}
			}

			/// <summary>
			/// Opis pozycji
			/// </summary>
			public string Opis
			{
				get
				{
					return _opis;
				}
				set
				{
					_opis = value;
					OnPropertyChanged("Opis");
				}
			}

			/// <summary>
			/// Identyfikator magazynu
			/// </summary>
			public long Magazyn_id
			{
				get
				{
					return _magazyn_id;
				}
				set
				{
					_magazyn_id = value;
					OnPropertyChanged("Magazyn_id");
				}
			}

			/// <summary>
			/// Identyfikator typu dokumentu
			/// </summary>
			public long Typ_id
			{
				get
				{
					return _typ_id;
				}
				set
				{
					_typ_id = value;
					OnPropertyChanged("Typ_id");
				}
			}

			/// <summary>
			/// Data zakończenia usługi
			/// </summary>
			public DateTime? Data_kon
			{
				get
				{
					return _data_kon;
				}
				set
				{
					_data_kon = value;
					OnPropertyChanged("Data_kon");
				}
			}

			/// <summary>
			/// Określa czy towar to materiał
			/// </summary>
			public bool Czy_material
			{
				get
				{
					return _czy_material;
				}
				set
				{
					_czy_material = value;
					OnPropertyChanged("Czy_material");
				}
			}

			/// <summary>
			/// Identyfikator danych dodatkowych
			/// </summary>
			public long Dane_id
			{
				get
				{
					return _dane_id;
				}
				set
				{
					_dane_id = value;
					OnPropertyChanged("Dane_id");
				}
			}

			/// <summary>
			/// Identyfikator miejscao
			/// </summary>
			public long Miejsce_id
			{
				get
				{
					return _miejsce_id;
				}
				set
				{
					_miejsce_id = value;
					OnPropertyChanged("Miejsce_id");
				}
			}

			/// <summary>
			/// Nazwa miejsca
			/// </summary>
			public string Miejsce
			{
				get
				{
					return _miejsce;
				}
				set
				{
					_miejsce = value;
					OnPropertyChanged("Miejsce");
				}
			}

			/// <summary>
			/// Określa czy cena jednostkowa pozycji jest brutto
			/// </summary>
			public bool Czy_cena_brutto
			{
				get
				{
					return _czy_cena_brutto;
				}
				set
				{
					if (_czy_cena_brutto != value)
					{
						// Rebases Cena to the new mode while keeping the current discounted
						// prices, choosing Cena so that the discount applied to it gives Cenab
						// (gross mode) or Cenan (net mode). Example with Cenan 80, Rabat 20, VAT
						// 23%: Cenab is 98.40, so switching to gross gives Cena 98.40 / 0.8 =
						// 123.00.
						_czy_cena_brutto = value;
						// At a 100% discount the divisor 1 - Rabat/100 is zero, so Cena is instead
						// converted by the VAT factor alone, multiplied going to gross and divided
						// going to net.
						if (_rabat == 100)
							_cena = Decimal.Round(_czy_cena_brutto ? _cena * (1 + (_vat_prc / 100)) : _cena / (1 + (_vat_prc / 100)), 2, MidpointRounding.AwayFromZero);
						else if (_czy_cena_brutto)
							_cena = Decimal.Round(_cenab / (1 - (_rabat / 100)), 2, MidpointRounding.AwayFromZero);
						else
							_cena = Decimal.Round(_cenan / (1 - (_rabat / 100)), 2, MidpointRounding.AwayFromZero);

						// Notification comes before Calculate, which then rebuilds Cenan, Cenab
						// and totals from the rebased Cena, or from the totals in Czy_wartosc
						// mode.
						OnPropertyChanged("Czy_cena_brutto");
						Calculate("Czy_cena_brutto");

					}
				}
			}
			/// <summary>
			/// Określa czy wartości ilościowe powstały z wartości
			/// </summary>
			public bool Czy_wartosc
			{
				get
				{
					return _czy_wartosc;
				}
				set
				{
					if (_czy_wartosc != value)
					{
						_czy_wartosc = value;
						// Turning the flag on reprices from the stored totals. Turning it off
						// makes the current discounted price (Cenab or Cenan, per mode) the new
						// Cena and reprices forward from it.
						if (_czy_wartosc)
							calculateFromWartosc("Czy_wartosc");
						else
							CalculateCenaFromCenaNettoBrutto("Czy_wartosc");
						OnPropertyChanged("Czy_wartosc");
					}
				}
			}

			/// <summary>
			/// Cecha produkcji
			/// </summary>
			public string Cecha
			{
				get
				{
					return _cecha;
				}
				set
				{
					_cecha = value;
					OnPropertyChanged("Cecha");
				}
			}

			/// <summary>
			/// Data cechy
			/// </summary>
			public DateTime? Cechad
			{
				get
				{
					return _cechad;
				}
				set
				{
					_cechad = value;
					OnPropertyChanged("Cechad");
				}
			}

			/// <summary>
			/// Dodatkowe informacje tylko do wyświetlania
			/// </summary>
			public string Info { get { return _info; } }

			/// <summary>
			/// Kolekcja dodatkowych pozycji na dokumencie
			/// </summary>
			public DDokPozP Pozycje
			{
				get
				{
					return _pozycje;
				}
				// Replaces the whole collection without notification and without stamping
				// DokPoz_id/Towar_id onto its items, unlike AddPozycja.
				set
				{
					_pozycje = value;
				}
			}

			#endregion Public Properties

			#region Public Methods

			/// <summary>
			/// Dodanie pozycji do listy
			/// </summary>
			/// <param name="item">pozycja</param>
			public void AddPozycja(DDokPozP.Poz item)
			{
				// Copies the parent's current DokPoz_id and Towar_id onto the child before adding
				// it; later changes to the parent do not reach children already added.
				item.DokPoz_id = DokPoz_id;
				item.Towar_id = Towar_id;
				_pozycje.Add(item);
			}

			#endregion

			#region Protected Methods

			/// <summary>
			/// Obliczenie rabatu / narzutu
			/// </summary>
			/// <param name="sender">nazwa właściwości</param>
			protected virtual void calculateRabat(string sender)
			{
				// In gross mode Rabat measures Cenab against Cena; in net mode it measures Cenan
				// against Cena. Net example: Cena 50 and Cenan 45 give (1 - 0.9) * 100 = 10.0.
				if (Czy_cena_brutto)
				{
					// Only an edited Cenan needs the gross price rebuilt first; an edited Cenab is
					// already in _cenab.
					if (sender == "Cenan")
						_cenab = Decimal.Round(_cenan * (1 + (_vat_prc / 100)), 2, MidpointRounding.AwayFromZero);
					// A zero list price would divide by zero, so the discount falls back to 0.
					if (_cena != 0)
						_rabat = Decimal.Round((1 - (_cenab / _cena)) * 100, Poz.RABAT_DECIMAL_PLACES, MidpointRounding.AwayFromZero);
					else
						_rabat = 0;
				}
				else
				{
					// Mirror of the gross case: an edited Cenab is converted to net by dividing by
					// 1 + VAT, so 123.00 at 23% gives 100.00.
					if (sender == "Cenab")
						_cenan = Decimal.Round(_cenab / (1 + (_vat_prc / 100)), 2, MidpointRounding.AwayFromZero);
					if (_cena != 0)
						_rabat = Decimal.Round((1 - (_cenan / _cena)) * 100, Poz.RABAT_DECIMAL_PLACES, MidpointRounding.AwayFromZero);
					else
						_rabat = 0;
				}
				// Only Rabat is announced here; the caller's following CalculateFromCena announces
				// the prices and totals.
				OnPropertyChanged("Rabat");
			}

			/// <summary>
			/// Obliczenie wartości
			/// </summary>
			/// <param name="sender">nazwa właściwości</param>
			protected virtual void Calculate(string sender)
			{
				// Dispatch point for VAT and mode changes. With Czy_wartosc set the totals are the
				// source and prices follow; otherwise Cena, Rabat and Ilosc are the source.
				if (_czy_wartosc)
					calculateFromWartosc(sender);
				else
					CalculateFromCena(sender);
			}

			/// <summary>
			/// Obliczenie wartości na podstawie danych ceny i rabatu (upustu)
			/// bez odnosznia się do wartości pozycji (ilość, wartość) i bez ich obliczania!
			/// </summary>
			/// <param name="sender">nazwa właściwości</param>
			protected virtual void CalculateFromCena(string sender)
			{
				// Each price is rounded to 2 decimals before the next is derived from it. With
				// Cena 100, Rabat 10 and VAT 23%, net mode gives Cenan 90.00 and Cenab 110.70;
				// gross mode gives Cenab 90.00 and Cenan 73.17.
				if (_czy_cena_brutto)
				{
					_cenab = Decimal.Round(_cena * (1 - (_rabat / 100)), 2, MidpointRounding.AwayFromZero);
					_cenan = Decimal.Round(_cenab / (1 + (_vat_prc / 100)), 2, MidpointRounding.AwayFromZero);
				}
				else
				{
					_cenan = Decimal.Round(_cena * (1 - (_rabat / 100)), 2, MidpointRounding.AwayFromZero);
					_cenab = Decimal.Round(_cenan * (1 + (_vat_prc / 100)), 2, MidpointRounding.AwayFromZero);
				}
				OnPropertyChanged("Cenan");
				OnPropertyChanged("Cenab");
				// Totals are recomputed from the new prices on every call; the Czy_wartosc flag is
				// not consulted on this path.
				CalculateWartoscFromCena(sender);
			}

			/// <summary>
			/// Obliczenie wartości pozycji na podstawie danych ceny
			/// </summary>
			/// <param name="sender">nazwa właściwości</param>
			protected virtual void CalculateWartoscFromCena(string sender)
			{
				// The total in the price's own mode is computed first and the other is derived
				// from it, so Netto + Vat equals Brutto exactly. Gross example: 110.70 × 3 =
				// 332.10, Vat = 332.10 / 1.23 × 0.23 = 62.10, Netto = 270.00.
				if (_czy_cena_brutto)
				{
					_brutto = Decimal.Round(_cenab * _ilosc, 2, MidpointRounding.AwayFromZero);
					_vat = Decimal.Round(_brutto / (1 + (_vat_prc / 100)) * (_vat_prc / 100), 2, MidpointRounding.AwayFromZero);
					_netto = _brutto - _vat;
				}
				else
				{
					// Net example: Cenan 90.00 × 3 gives Netto 270.00, Vat 62.10 and Brutto
					// 332.10. A zero quantity makes all three totals 0.
					_netto = Decimal.Round(_cenan * _ilosc, 2, MidpointRounding.AwayFromZero);
					_vat = Decimal.Round(_netto * (_vat_prc / 100), 2, MidpointRounding.AwayFromZero);
					_brutto = _netto + _vat;
				}

				OnPropertyChanged("Netto");
				OnPropertyChanged("Brutto");
				OnPropertyChanged("Vat");

			}
			/// <summary>
			/// Obliczanie cen na podstawie VATu
			/// </summary>
			protected virtual void CalculateCenaFromCenaNettoBrutto(string sender)
			{
				// Only the Czy_wartosc switch copies the discounted price into Cena; for any other
				// sender this just reprices from the existing Cena.
				if (sender == "Czy_wartosc")
				{
					if (_czy_cena_brutto)
						_cena = _cenab;
					else
						_cena = _cenan;
				}
				CalculateFromCena(sender);
			}

			/// <summary>
			/// Reverses the price chain: the total is the source, and Rabat is forced to 0 so the
			/// mode's discounted price equals Cena. Cena is the total divided by Ilosc.
			/// </summary>
			protected virtual void calculateFromWartosc(string sender)
			{
				_rabat = 0;
				if (_czy_cena_brutto)
				{
					// Gross mode works from Brutto, so an edited Netto is first grossed up; for
					// any other sender the stored Brutto is used as it is.
					if (sender == "Netto")
						_brutto = _netto + Decimal.Round(_netto * (_vat_prc / 100), 2, MidpointRounding.AwayFromZero);
					// With zero quantity the whole total becomes the unit price instead of
					// dividing by zero.
					if (_ilosc != 0)
						_cena = Decimal.Round(_brutto / _ilosc, 2, MidpointRounding.AwayFromZero);
					else
						_cena = _brutto;

					_cenab = _cena;
					_cenan = Decimal.Round(_cenab / (1 + (_vat_prc / 100)), 2, MidpointRounding.AwayFromZero);
					// Vat and Netto are re-derived from Brutto so the three totals always satisfy
					// Netto + Vat = Brutto.
					_vat = Decimal.Round(_brutto / (1 + (_vat_prc / 100)) * (_vat_prc / 100), 2, MidpointRounding.AwayFromZero);
					_netto = _brutto - _vat;
				}
				else
				{
					// Net-mode mirror: an edited Brutto has its VAT part extracted to give Netto.
					// Example: Brutto 100 at 23% gives Netto 100 - 18.70 = 81.30; with Ilosc 2,
					// Cena and Cenan are 40.65 and Cenab is 50.00.
					if (sender == "Brutto")
						_netto = _brutto - Decimal.Round(_brutto / (1 + (_vat_prc / 100)) * (_vat_prc / 100), 2, MidpointRounding.AwayFromZero);
					if (_ilosc != 0)
						_cena = Decimal.Round(_netto / _ilosc, 2, MidpointRounding.AwayFromZero);
					else
						_cena = _netto;

					_cenan = _cena;
					_cenab = Decimal.Round(_cenan * (1 + (_vat_prc / 100)), 2, MidpointRounding.AwayFromZero);
					_vat = Decimal.Round(_netto * (_vat_prc / 100), 2, MidpointRounding.AwayFromZero);
					_brutto = _netto + _vat;
				}
				// Every derived field is announced, since any of them may have changed on either
				// branch.
				OnPropertyChanged("Cena");
				OnPropertyChanged("Cenan");
				OnPropertyChanged("Cenab");
				OnPropertyChanged("Netto");
				OnPropertyChanged("Brutto");
				OnPropertyChanged("Vat");

			}
			#endregion

			#region Private Methods

			/// <summary>
			/// Określenie procentu VATu na podstawie identyfikatora stawki
			/// </summary>
			private void reloadVat()
			{
				// Id 0 means no rate and gives 0%. Any other id is looked up in StawkiVAT, and any
				// exception from the lookup is replaced by ArgumentOutOfRangeException naming the
				// id.
				if (_vat_id != 0)
					try
					{
						// Assigning through Vat_prc rather than the field triggers its
						// recalculation and notification when the percentage differs.
						this.Vat_prc = (Decimal)StawkiVAT.Get(_vat_id).Procent;
					}
					catch { throw new ArgumentOutOfRangeException("Nie znaleziono stawki VAT o ID=" + _vat_id); }
				else
					this.Vat_prc = 0;
			}

			#endregion

			#region static Methods

			/// <summary>
			/// Wczytanie pozycji z IDataReader
			/// </summary>
			/// <param name="reader">czytnik danych IDataReader</param>
			/// <returns>lista pozycji</returns>
			public static List<Poz> Parse(IDataReader reader)
			{
				// Each ordinal stays -1 when its column is absent from the result, which leaves
				// the matching field at its default below.
				List<Poz> ret = new List<Poz>();
				int id_dokpoz_id_nad = -1;
				int id_dokpoz_id = -1;
				int id_doknag_id = -1;
				int id_doknag_typ = -1;
				int id_czy_brutto = -1;
				int id_towar_id = -1;
				int id_partia_id = -1;
				int id_magazyn_id = -1;
				int id_typ = -1;
				int id_typ_id = -1;
				int id_vat_id = -1;
				int id_jm_id = -1;
				int id_jm = -1;
				int id_nrpoz = -1;
				int id_towar = -1;
				int id_symbol = -1;
				int id_ilosc = -1;
				int id_cenbaz = -1;
				int id_cena = -1;
				int id_rabat = -1;
				int id_cenan = -1;
				int id_cenab = -1;
				int id_vat_prc = -1;
				int id_netto = -1;
				int id_vat = -1;
				int id_brutto = -1;
				int id_opis = -1;
				int id_info = -1;
				int id_data_kon = -1;
				int id_czy_material = -1;
				int id_dane_id = -1;
				int id_miejsce_id = -1;
				int id_miejsce = -1;
				int id_cecha = -1;
				int id_cechad = -1;

				// Each schema-table row describes one result column, with item[0] its name and
				// item[1] its ordinal. Names must match exactly, and columns not listed are
				// ignored.
				foreach (DataRow item in reader.GetSchemaTable().Rows)
					switch (item[0].ToString())
					{
						case "dokpoz_id_nad": id_dokpoz_id_nad = (int)item[1]; break;
						case "dokpoz_id": id_dokpoz_id = (int)item[1]; break;
						case "doknag_id": id_doknag_id = (int)item[1]; break;
						case "doknag_typ": id_doknag_typ = (int)item[1]; break;
						case "czy_brutto": id_czy_brutto = (int)item[1]; break;
						case "towar_id": id_towar_id = (int)item[1]; break;
						case "partia_id": id_partia_id = (int)item[1]; break;
						case "magazyn_id": id_magazyn_id = (int)item[1]; break;
						case "typ": id_typ = (int)item[1]; break;
						case "typ_id": id_typ_id = (int)item[1]; break;
						case "vat_id": id_vat_id = (int)item[1]; break;
						case "jm_id": id_jm_id = (int)item[1]; break;
						case "jm": id_jm = (int)item[1]; break;
						case "nrpoz": id_nrpoz = (int)item[1]; break;
						case "towar": id_towar = (int)item[1]; break;
						case "symbol": id_symbol = (int)item[1]; break;
						case "ilosc": id_ilosc = (int)item[1]; break;
						case "cenbaz": id_cenbaz = (int)item[1]; break;
						case "cena": id_cena = (int)item[1]; break;
						case "rabat": id_rabat = (int)item[1]; break;
						case "cenan": id_cenan = (int)item[1]; break;
						case "cenab": id_cenab = (int)item[1]; break;
						case "vat_prc": id_vat_prc = (int)item[1]; break;
						case "netto": id_netto = (int)item[1]; break;
						case "vat": id_vat = (int)item[1]; break;
						case "brutto": id_brutto = (int)item[1]; break;
						case "opis": id_opis = (int)item[1]; break;
						case "info": id_info = (int)item[1]; break;
						case "data_kon": id_data_kon = (int)item[1]; break;
						case "czy_material": id_czy_material = (int)item[1]; break;
						case "dane_id": id_dane_id = (int)item[1]; break;
						case "miejsce_id": id_miejsce_id = (int)item[1]; break;
						case "miejsce": id_miejsce = (int)item[1]; break;
						case "cecha": id_cecha = (int)item[1]; break;
						case "cechad": id_cechad = (int)item[1]; break;
					}

				// Fields are set directly, so no recalculation or PropertyChanged runs and stored
				// prices and totals are kept as read. The casts need exact provider types: bigint
				// ids, smallint nrpoz, decimal amounts and bit flags; doknag_typ is read as bigint
				// and narrowed to short. DBNull gives 0, "", false or null.
				while (reader.Read())
				{
					Poz poz = new Poz()
					{
						_dokPoz_id = id_dokpoz_id < 0 || reader.IsDBNull(id_dokpoz_id) ? 0 : (long)reader[id_dokpoz_id],
						_dokPoz_id_nad = id_dokpoz_id_nad < 0 || reader.IsDBNull(id_dokpoz_id_nad) ? 0 : (long)reader[id_dokpoz_id_nad],
						_dokNag_id = id_doknag_id < 0 || reader.IsDBNull(id_doknag_id) ? 0 : (long)reader[id_doknag_id],
						_dokNad_Typ = (Obiekt)(id_doknag_typ < 0 || reader.IsDBNull(id_doknag_typ) ? 0 : (short)(long)reader[id_doknag_typ]),
						_towar_id = id_towar_id < 0 || reader.IsDBNull(id_towar_id) ? 0 : (long)reader[id_towar_id],
						_partia_id = id_partia_id < 0 || reader.IsDBNull(id_partia_id) ? 0 : (long)reader[id_partia_id],
						_czy_cena_brutto = id_czy_brutto < 0 || reader.IsDBNull(id_czy_brutto) ? false : (bool)reader[id_czy_brutto],
						_magazyn_id = id_magazyn_id < 0 || reader.IsDBNull(id_magazyn_id) ? 0 : (long)reader[id_magazyn_id],
						_typ_id = id_typ_id < 0 || reader.IsDBNull(id_typ_id) ? 0 : (long)reader[id_typ_id],
						_vat_id = id_vat_id < 0 || reader.IsDBNull(id_vat_id) ? 0 : (long)reader[id_vat_id],
						_jm_id = id_jm_id < 0 || reader.IsDBNull(id_jm_id) ? 0 : (long)reader[id_jm_id],
						_jm = id_jm < 0 || reader.IsDBNull(id_jm) ? "" : (string)reader[id_jm],
						_nrPoz = id_nrpoz < 0 || reader.IsDBNull(id_nrpoz) ? (Int16)0 : (Int16)reader[id_nrpoz],
						_towar = id_towar < 0 || reader.IsDBNull(id_towar) ? "" : (string)reader[id_towar],
						_symbol = id_symbol < 0 || reader.IsDBNull(id_symbol) ? "" : (string)reader[id_symbol],
						_ilosc = id_ilosc < 0 || reader.IsDBNull(id_ilosc) ? (Decimal)0 : (Decimal)reader[id_ilosc],
						_cenbaz = id_cenbaz < 0 || reader.IsDBNull(id_cenbaz) ? (Decimal)0 : (Decimal)reader[id_cenbaz],
						_cena = id_cena < 0 || reader.IsDBNull(id_cena) ? (Decimal)0 : (Decimal)reader[id_cena],
						_rabat = id_rabat < 0 || reader.IsDBNull(id_rabat) ? (Decimal)0 : (Decimal)reader[id_rabat],
						_cenan = id_cenan < 0 || reader.IsDBNull(id_cenan) ? (Decimal)0 : (Decimal)reader[id_cenan],
						_cenab = id_cenab < 0 || reader.IsDBNull(id_cenab) ? (Decimal)0 : (Decimal)reader[id_cenab],
						_vat_prc = id_vat_prc < 0 || reader.IsDBNull(id_vat_prc) ? (Decimal)0 : (Decimal)reader[id_vat_prc],
						_netto = id_netto < 0 || reader.IsDBNull(id_netto) ? (Decimal)0 : (Decimal)reader[id_netto],
						_vat = id_vat < 0 || reader.IsDBNull(id_vat) ? (Decimal)0 : (Decimal)reader[id_vat],
						_brutto = id_brutto < 0 || reader.IsDBNull(id_brutto) ? (Decimal)0 : (Decimal)reader[id_brutto],
						_opis = id_opis < 0 || reader.IsDBNull(id_opis) ? "" : (string)reader[id_opis],
						_info = id_info < 0 || reader.IsDBNull(id_info) ? "" : (string)reader[id_info],
						_data_kon = id_data_kon < 0 || reader.IsDBNull(id_data_kon) ? null : (DateTime?)reader[id_data_kon],
						_czy_material = id_czy_material < 0 || reader.IsDBNull(id_czy_material) ? false : (bool)reader[id_czy_material],
						_dane_id = id_dane_id < 0 || reader.IsDBNull(id_dane_id) ? 0 : (long)reader[id_dane_id],
						_miejsce_id = id_miejsce_id < 0 || reader.IsDBNull(id_miejsce_id) ? 0 : (long)reader[id_miejsce_id],
						_miejsce = id_miejsce < 0 || reader.IsDBNull(id_miejsce) ? "" : (string)reader[id_miejsce],
						_cecha = id_cecha < 0 || reader.IsDBNull(id_cecha) ? "" : (string)reader[id_cecha],
						_cechad = id_cechad < 0 || reader.IsDBNull(id_cechad) ? null : (DateTime?)reader[id_cechad],
					};
					poz.Czy_cena_brutto = poz._czy_cena_brutto;
					ret.Add(poz);
				}

				// An empty reader yields an empty list.
				return ret;
			}

			#endregion

			#region INotifyPropertyChanged Members

			/// <summary>
			/// Raises one event per name, in order, synchronously on the caller's thread; with no
			/// subscribers nothing happens.
			/// </summary>
			protected virtual void OnPropertyChanged(params string[] propertyNames)
			{
				if (PropertyChanged != null)
					foreach (string item in propertyNames)
						PropertyChanged(this, new PropertyChangedEventArgs(item));
			}

			public event PropertyChangedEventHandler PropertyChanged;
			#endregion

			/// <summary>
			/// Compares the other object's fields against this one's, so larger values on this
			/// instance sort first, with NrPoz as primary key and the following fields as
			/// successive tie-breakers. A non-Poz argument, including null, gives -1.
			/// </summary>
			public int CompareTo(object obj)
			{
				if (obj is Poz)
				{
					Poz other = obj as Poz;
					// Reference check: the very same instance is equal without comparing fields.
					if (other == this)
						return 0;

					int x = -1;

					x = other._nrPoz.CompareTo(this._nrPoz);
					if (x != 0) return x;

					x = -1;
					x = other._brutto.CompareTo(this._brutto);
					if (x != 0) return x;

					x = -1;
					x = other._cenbaz.CompareTo(this._cenbaz);
					if (x != 0) return x;

					x = -1;
					x = other._cena.CompareTo(this._cena);
					if (x != 0) return x;

					x = -1;
					x = other._cenab.CompareTo(this._cenab);
					if (x != 0) return x;

					x = -1;
					x = other._cenan.CompareTo(this._cenan);
					if (x != 0) return x;

					x = -1;
					x = other._czy_cena_brutto.CompareTo(this._czy_cena_brutto);
					if (x != 0) return x;

					x = -1;
					x = other._dokNag_id.CompareTo(this._dokNag_id);
					if (x != 0) return x;

					x = -1;
					x = other._dokPoz_id.CompareTo(this._dokPoz_id);
					if (x != 0) return x;

					x = -1;
					x = other._dokPoz_id_nad.CompareTo(this._dokPoz_id_nad);
					if (x != 0) return x;

					x = -1;
					x = other._ilosc.CompareTo(this._ilosc);
					if (x != 0) return x;

					x = -1;
					x = other._jm_id.CompareTo(this._jm_id);
					if (x != 0) return x;

					x = -1;
					x = other._magazyn_id.CompareTo(this._magazyn_id);
					if (x != 0) return x;

					x = -1;
					x = other._netto.CompareTo(this._netto);
					if (x != 0) return x;

					x = -1;
					// String fields use String.CompareTo, which is culture-sensitive.
					x = other._opis.CompareTo(this._opis);
					if (x != 0) return x;

					x = -1;
					x = other._partia_id.CompareTo(this._partia_id);
					if (x != 0) return x;

					x = -1;
					x = other._rabat.CompareTo(this._rabat);
					if (x != 0) return x;

					x = -1;
					x = other._symbol.CompareTo(this._symbol);
					if (x != 0) return x;

					x = -1;
					x = other._towar.CompareTo(this._towar);
					if (x != 0) return x;

					x = -1;
					x = other._towar_id.CompareTo(this._towar_id);
					if (x != 0) return x;

					x = -1;
					x = other._typ_id.CompareTo(this._typ_id);
					if (x != 0) return x;

					x = -1;
					x = other._vat.CompareTo(this._vat);
					if (x != 0) return x;

					x = -1;
					x = other._vat_id.CompareTo(this._vat_id);
					if (x != 0) return x;

					x = -1;
					x = other._vat_prc.CompareTo(this._vat_prc);
					if (x != 0) return x;

					x = -1;
					// Data_kon is only tested for equality: any difference, including null on one
					// side, returns 1 whichever date is later, and equal values fall through.
					var y = other._data_kon;
					var z = this._data_kon;
					if ((y == null && z != null) || (y != null && (z == null || y != z))) return 1;

					x = -1;
					x = other._czy_material.CompareTo(this._czy_material);
					if (x != 0) return x;

					x = -1;
					x = other._dane_id.CompareTo(this._dane_id);
					if (x != 0) return x;

					x = other._cecha.CompareTo(this._cecha);
					if (x != 0) return x;

					// A null Cechad compares as DateTime.MinValue, so null and MinValue count as
					// equal.
					x = other._cechad.GetValueOrDefault().CompareTo(this._cechad.GetValueOrDefault());
					if (x != 0) return x;

					// Reaches 0 only when every compared field matches; Jm, Miejsce_id, Miejsce,
					// Info, DokNad_Typ and Pozycje are not compared.
					return 0;
				}
				else
					return -1;
			}

			/// <summary>
			/// Copies the listed fields straight into a new object, so no recalculation or event
			/// fires. Jm, Miejsce_id, Miejsce, Info and DokNad_Typ keep their defaults, Pozycje
			/// starts as a new empty collection, and event subscribers are not carried over.
			/// </summary>
			public object Clone()
			{
				return new Poz()
				{
					_brutto = _brutto,
					_cena = _cena,
					_cenab = _cenab,
					_cenan = _cenan,
					_cenbaz = _cenbaz,
					_czy_cena_brutto = _czy_cena_brutto,
					_dokNag_id = _dokNag_id,
					_dokPoz_id = _dokPoz_id,
					_dokPoz_id_nad = _dokPoz_id_nad,
					_ilosc = _ilosc,
					_jm_id = _jm_id,
					_magazyn_id = _magazyn_id,
					_netto = _netto,
					_nrPoz = _nrPoz,
					_opis = _opis,
					_partia_id = _partia_id,
					_rabat = _rabat,
					_symbol = _symbol,
					_towar = _towar,
					_towar_id = _towar_id,
					_typ_id = _typ_id,
					_vat = _vat,
					_vat_id = _vat_id,
					_vat_prc = _vat_prc,
					_data_kon = _data_kon,
					_czy_material = _czy_material,
					_dane_id = _dane_id,
					_cecha = _cecha,
					_cechad = _cechad,
				};
			}
		}

		#region Private Methods

		/// <summary>
		/// Dodaje pozycję do kolekcji. Operacja jest bezpieczna wątkowo.
		/// </summary>
		/// <param name="item">pozycja do dodania</param>
		private void Add(Poz item)
		{
			// Locks on the list instance; only calls to this private overload take the lock, not
			// BindingList's public Add or other changes to the list.
			lock (this)
				base.Add(item);
		}

		#endregion

		#region IEnumerable<SqlDataRecord> Members

		/// <summary>
		/// Builds one SqlDataRecord with a fixed column layout and overwrites it for every
		/// position, so each yielded record is valid only until the enumerator advances. The
		/// SetValue sequence below must follow this column order exactly.
		/// </summary>
		IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator()
		{
			SqlDataRecord ret = new SqlDataRecord(
				new SqlMetaData("dokpoz_id_nad", System.Data.SqlDbType.BigInt),
				new SqlMetaData("dokpoz_id", System.Data.SqlDbType.BigInt),
				new SqlMetaData("doknag_id", System.Data.SqlDbType.BigInt),
				new SqlMetaData("nrpoz", System.Data.SqlDbType.SmallInt),
				new SqlMetaData("partia_id", System.Data.SqlDbType.BigInt),
				new SqlMetaData("towar_id", System.Data.SqlDbType.BigInt),
				new SqlMetaData("towar", System.Data.SqlDbType.VarChar, 100),
				new SqlMetaData("ilosc", System.Data.SqlDbType.Decimal, 10, 3),
				new SqlMetaData("jm_id", System.Data.SqlDbType.BigInt),
				new SqlMetaData("cenbaz", System.Data.SqlDbType.Money),
				new SqlMetaData("cena", System.Data.SqlDbType.Money),
				new SqlMetaData("rabat", System.Data.SqlDbType.Decimal, 5, 2),
				new SqlMetaData("cenan", System.Data.SqlDbType.Money),
				new SqlMetaData("cenab", System.Data.SqlDbType.Money),
				new SqlMetaData("vat_id", System.Data.SqlDbType.BigInt),
				new SqlMetaData("vat_prc", System.Data.SqlDbType.Decimal, 4, 2),
				new SqlMetaData("netto", System.Data.SqlDbType.Money),
				new SqlMetaData("vat", System.Data.SqlDbType.Money),
				new SqlMetaData("brutto", System.Data.SqlDbType.Money),
				new SqlMetaData("opis", System.Data.SqlDbType.VarChar, 250),
				new SqlMetaData("cecha", System.Data.SqlDbType.VarChar, 40),
				new SqlMetaData("cechad", System.Data.SqlDbType.DateTime),
				new SqlMetaData("magazyn_id", System.Data.SqlDbType.BigInt),
				new SqlMetaData("typ_id", System.Data.SqlDbType.BigInt),
				new SqlMetaData("data_kon", System.Data.SqlDbType.Date),
				new SqlMetaData("czy_material", System.Data.SqlDbType.Bit),
				new SqlMetaData("dane_id", System.Data.SqlDbType.BigInt),
				new SqlMetaData("symbol", System.Data.SqlDbType.VarChar, 100)
				);

			Int32 i = 0;
			// The cast selects the position enumeration, since the class implements both
			// IEnumerable<Poz> and IEnumerable<SqlDataRecord>.
			foreach (Poz item in (IEnumerable<DDokPoz.Poz>)this)
			{
				// The column index restarts at 0 for each position.
				i = 0;
				ret.SetValue(i++, item.DokPoz_id_nad);
				ret.SetValue(i++, item.DokPoz_id);
				ret.SetValue(i++, item.DokNag_id);
				ret.SetValue(i++, item.NrPoz);
				ret.SetValue(i++, item.Partia_id);
				ret.SetValue(i++, item.Towar_id);
				ret.SetValue(i++, item.Towar);
				ret.SetValue(i++, item.Ilosc);
				ret.SetValue(i++, item.Jm_id);
				ret.SetValue(i++, item.Cenbaz);
				ret.SetValue(i++, item.Cena);
				ret.SetValue(i++, item.Rabat);
				ret.SetValue(i++, item.Cenan);
				ret.SetValue(i++, item.Cenab);
				ret.SetValue(i++, item.Vat_id);
				ret.SetValue(i++, item.Vat_prc);
				ret.SetValue(i++, item.Netto);
				ret.SetValue(i++, item.Vat);
				ret.SetValue(i++, item.Brutto);
				ret.SetValue(i++, item.Opis);
				ret.SetValue(i++, item.Cecha);
				// A null Cechad is sent explicitly as DBNull.
				if (item.Cechad.HasValue) ret.SetValue(i++, item.Cechad.Value); else ret.SetValue(i++, DBNull.Value);
				ret.SetValue(i++, item.Magazyn_id);
				ret.SetValue(i++, item.Typ_id);
				ret.SetValue(i++, item.Data_kon);
				ret.SetValue(i++, item.Czy_material);
				ret.SetValue(i++, item.Dane_id);
				ret.SetValue(i++, item.Symbol);

				// The same record instance is yielded each time, refilled with the next position's
				// values.
				yield return ret;
			}
		}

		#endregion
		#region IEnumerable<Poz> Members

		/// <summary>
		/// Both the Poz and the non-generic enumeration delegate to the enumerator inherited from
		/// BindingList's base collection.
		/// </summary>
		IEnumerator<Poz> IEnumerable<Poz>.GetEnumerator()
		{
			return this.GetEnumerator();
		}
		#endregion
		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
		#endregion

		#region IComparable Members

		/// <summary>
		/// Lists compare equal only with the same count and every pair at the same index comparing
		/// 0. Differing counts or a non-DDokPoz argument give -1; otherwise the first unequal pair
		/// decides.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj is DDokPoz)
			{
				DDokPoz other = obj as DDokPoz;
				if (other != this)
				{
					if (other.Count != this.Count)
						return -1;
					else
					{
						int i = 0,
							retval = -1;
						for (; i < other.Count; i++)
						{
							// other[i] is compared against this[i], keeping the same orientation
							// as Poz.CompareTo.
							retval = other[i].CompareTo(this[i]);
							if (retval != 0)
								return retval;
						}
					}
				}
				// Reached for the same instance or when every pair matched.
				return 0;
			}
			else
				return -1;
		}

		#endregion
	}
}
