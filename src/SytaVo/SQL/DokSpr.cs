/*
 * Models one row of a document record as a plain object and gathers static helpers that run stored
 * procedures, plus one inline UPDATE, against a caller-supplied connection. The stored-procedure
 * helpers build a fresh SqlCommand, attach the caller's SqlTransaction and add named parameters,
 * sending table-valued parameters only when they hold rows. They then either fill a DataTable or
 * DataSet, or open a reader only to execute the call. Output values such as blad, info or new ids
 * are copied back through ref arguments once the reader is closed. No state is kept between calls;
 * the caller owns the open connection and the commit or rollback. Parse alone turns reader rows
 * into DokSpr objects, matching columns by name.
 */
namespace SytaVo.SQL
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;
	using ZenriBex;
	using System.Collections.Generic;
	using SytaVo.SQL.Typy;

	
    /// <summary>
    /// Combines a flat record of 39 fields with static data-access helpers. Instances come either
    /// from the full constructor or from Parse. The helpers return ADO.NET tables, ref values or a
    /// bool, never DokSpr objects, so the two halves of the class are independent.
    /// </summary>
    class DokSpr 
    {
        /// <summary>
        /// Schema-qualified table name kept as a public constant. The SQL text in UpdateOpisy
        /// spells its table name separately, so renaming the table means changing both places.
        /// </summary>
        public const string TABLENAME = "dbo.DokSpr";

		//-----------------------------------------------------
		private System.Int64 _dokspr_id;
		/// <summary>
		/// Backing fields for the properties below. Parse writes them directly and uses 0, false,
		/// an empty string, decimal.Zero or DateTime.MinValue when a column is missing or NULL, so
		/// afterwards those values cannot be told apart from real zeros or real empty text.
		/// </summary>
		private long _rodzaj_id;
		private long _status_id;
		private bool _czy_paragon;
		private bool _czy_faktura;
		private bool _czy_korekta;
		private bool _czy_brutto;
		private bool _czy_zaliczka;
		private bool _czy_skoryg;
		private bool _czy_fisk;
		/// <summary>
		/// Holds another document's id read from the column dokspr_id_kor; Parse leaves it 0 when
		/// that column is absent or NULL.
		/// </summary>
		private long _dokspr_id_kor;
		private string _maska;
		/// <summary>
		/// Parse unboxes numer as Int32, unlike the id fields, which are 64-bit.
		/// </summary>
		private System.Int32 _numer;
		private long _platnosc_typ_id;
		private string _firma_bank;
		private string _firma_konto;
		private System.Int64 _kontrahent_id;
		private string _symbol;
		/// <summary>
		/// These DateTime fields are not nullable, so a NULL date column arrives as
		/// DateTime.MinValue, and callers have to compare against that value rather than test for
		/// null.
		/// </summary>
		private DateTime _data_wys;
		private DateTime _data_spr;
		private DateTime _data_pla;
		private string _platnosc;
		private string _kontrahent_nazwa;
		private string _kontrahent_nip;
		private string _kontrahent_pesel;
		/// <summary>
		/// netto, vat and brutto are stored exactly as read; nothing in this class checks that
		/// netto plus vat equals brutto or recomputes any of them.
		/// </summary>
		private decimal _netto;
		private decimal _vat;
		private decimal _brutto;
		private string _opis;
		private DateTime _data_ksi;
		private DateTime _data_rej;
		private string _kontrahent_adres;
		private string _komputer;
		private string _usr_ins;
		private DateTime _data_ins;
		/// <summary>
		/// Parse fills the three fisk fields in the same way: a NULL fisk_data gives
		/// DateTime.MinValue, and NULL fisk_usr or fisk_config give empty strings.
		/// </summary>
		private DateTime _fisk_data;
		private string _fisk_usr;
		private string _fisk_config;
		private string _paragony;
		//-----------------------------------------------------

		public System.Int64 Dokspr_id
		{
			get { return _dokspr_id; }
			set { _dokspr_id = value; }
		}

		/// <summary>
		/// Plain read/write properties with no validation; setting one changes only this object and
		/// writes nothing to the database.
		/// </summary>
		public long Rodzaj_id
		{
			get { return _rodzaj_id; }
			set { _rodzaj_id = value; }
		}

		public long Status_id
		{
			get { return _status_id; }
			set { _status_id = value; }
		}

		public bool Czy_paragon
		{
			get { return _czy_paragon; }
			set { _czy_paragon = value; }
		}

		public bool Czy_faktura
		{
			get { return _czy_faktura; }
			set { _czy_faktura = value; }
		}

		public bool Czy_korekta
		{
			get { return _czy_korekta; }
			set { _czy_korekta = value; }
		}

		public bool Czy_brutto
		{
			get { return _czy_brutto; }
			set { _czy_brutto = value; }
		}

		public bool Czy_zaliczka
		{
			get { return _czy_zaliczka; }
			set { _czy_zaliczka = value; }
		}

		public bool Czy_skoryg
		{
			get { return _czy_skoryg; }
			set { _czy_skoryg = value; }
		}

		public bool Czy_fisk
		{
			get { return _czy_fisk; }
			set { _czy_fisk = value; }
		}

		public long Dokspr_id_kor
		{
			get { return _dokspr_id_kor; }
			set { _dokspr_id_kor = value; }
		}

		public string Maska
		{
			get { return _maska; }
			set { _maska = value; }
		}

		public System.Int32 Numer
		{
			get { return _numer; }
			set { _numer = value; }
		}

		public long Platnosc_typ_id
		{
			get { return _platnosc_typ_id; }
			set { _platnosc_typ_id = value; }
		}

		public string Firma_bank
		{
			get { return _firma_bank; }
			set { _firma_bank = value; }
		}

		public string Firma_konto
		{
			get { return _firma_konto; }
			set { _firma_konto = value; }
		}

		public System.Int64 Kontrahent_id
		{
			get { return _kontrahent_id; }
			set { _kontrahent_id = value; }
		}

		public string Symbol
		{
			get { return _symbol; }
			set { _symbol = value; }
		}

		public DateTime Data_wys
		{
			get { return _data_wys; }
			set { _data_wys = value; }
		}

		public DateTime Data_spr
		{
			get { return _data_spr; }
			set { _data_spr = value; }
		}

		public DateTime Data_pla
		{
			get { return _data_pla; }
			set { _data_pla = value; }
		}

		public string Platnosc
		{
			get { return _platnosc; }
			set { _platnosc = value; }
		}

		public string Kontrahent_nazwa
		{
			get { return _kontrahent_nazwa; }
			set { _kontrahent_nazwa = value; }
		}

		public string Kontrahent_nip
		{
			get { return _kontrahent_nip; }
			set { _kontrahent_nip = value; }
		}

		public string Kontrahent_pesel
		{
			get { return _kontrahent_pesel; }
			set { _kontrahent_pesel = value; }
		}

		public decimal Netto
		{
			get { return _netto; }
			set { _netto = value; }
		}

		public decimal Vat
		{
			get { return _vat; }
			set { _vat = value; }
		}

		public decimal Brutto
		{
			get { return _brutto; }
			set { _brutto = value; }
		}

		public string Opis
		{
			get { return _opis; }
			set { _opis = value; }
		}

		public DateTime Data_ksi
		{
			get { return _data_ksi; }
			set { _data_ksi = value; }
		}

		public DateTime Data_rej
		{
			get { return _data_rej; }
			set { _data_rej = value; }
		}

		public string Kontrahent_adres
		{
			get { return _kontrahent_adres; }
			set { _kontrahent_adres = value; }
		}

		public string Komputer
		{
			get { return _komputer; }
			set { _komputer = value; }
		}

		public string Usr_ins
		{
			get { return _usr_ins; }
			set { _usr_ins = value; }
		}

		public DateTime Data_ins
		{
			get { return _data_ins; }
			set { _data_ins = value; }
		}

		public DateTime Fisk_data
		{
			get { return _fisk_data; }
			set { _fisk_data = value; }
		}

		public string Fisk_usr
		{
			get { return _fisk_usr; }
			set { _fisk_usr = value; }
		}

		public string Fisk_config
		{
			get { return _fisk_config; }
			set { _fisk_config = value; }
		}

		public string Paragony
		{
			get { return _paragony; }
			set { _paragony = value; }
		}

		/// <summary>
		/// Parameterless constructor reserved for Parse, which creates an empty record and then
		/// assigns each field from the reader. Because it is private, no code outside the class can
		/// build a half-filled record this way.
		/// </summary>
		private DokSpr(){}
		
		/// <summary>
		/// Copies all 39 values into the fields in declaration order, without checks. A null string
		/// argument therefore stays null here, whereas Parse would give an empty string for a NULL
		/// column.
		/// </summary>
		public DokSpr(System.Int64 dokspr_id, long rodzaj_id, long status_id, bool czy_paragon, bool czy_faktura, bool czy_korekta, bool czy_brutto, bool czy_zaliczka, bool czy_skoryg, bool czy_fisk, long dokspr_id_kor, string maska, System.Int32 numer, long platnosc_typ_id, string firma_bank, string firma_konto, System.Int64 kontrahent_id, string symbol, DateTime data_wys, DateTime data_spr, DateTime data_pla, string platnosc, string kontrahent_nazwa, string kontrahent_nip, string kontrahent_pesel, decimal netto, decimal vat, decimal brutto, string opis, DateTime data_ksi, DateTime data_rej, string kontrahent_adres, string komputer, string usr_ins, DateTime data_ins, DateTime fisk_data, string fisk_usr, string fisk_config, string paragony)
		{
			this._dokspr_id = dokspr_id;
			this._rodzaj_id = rodzaj_id;
			this._status_id = status_id;
			this._czy_paragon = czy_paragon;
			this._czy_faktura = czy_faktura;
			this._czy_korekta = czy_korekta;
			this._czy_brutto = czy_brutto;
			this._czy_zaliczka = czy_zaliczka;
			this._czy_skoryg = czy_skoryg;
			this._czy_fisk = czy_fisk;
			this._dokspr_id_kor = dokspr_id_kor;
			this._maska = maska;
			this._numer = numer;
			this._platnosc_typ_id = platnosc_typ_id;
			this._firma_bank = firma_bank;
			this._firma_konto = firma_konto;
			this._kontrahent_id = kontrahent_id;
			this._symbol = symbol;
			this._data_wys = data_wys;
			this._data_spr = data_spr;
			this._data_pla = data_pla;
			this._platnosc = platnosc;
			this._kontrahent_nazwa = kontrahent_nazwa;
			this._kontrahent_nip = kontrahent_nip;
			this._kontrahent_pesel = kontrahent_pesel;
			this._netto = netto;
			this._vat = vat;
			this._brutto = brutto;
			this._opis = opis;
			this._data_ksi = data_ksi;
			this._data_rej = data_rej;
			this._kontrahent_adres = kontrahent_adres;
			this._komputer = komputer;
			this._usr_ins = usr_ins;
			this._data_ins = data_ins;
			this._fisk_data = fisk_data;
			this._fisk_usr = fisk_usr;
			this._fisk_config = fisk_config;
			this._paragony = paragony;
		}

		public static DataTable pDokSpr_add_zal(RalberiaSQLConnection connection, SqlTransaction transakcja, ref decimal brutto, string usr_ins, long usr_id, DDane DokZal, ref short blad, ref string info)
		{
			DataTable dataTable = new DataTable();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSpr_add_zal";
				command.Transaction = transakcja;
				
				// Add returns the new parameter, so its direction is set in the same statement; no
				// value is assigned because nothing is sent in.
				command.Parameters.Add("@brutto", SqlDbType.Money).Direction = ParameterDirection.Output;
				command.Parameters.AddWithValue("@usr_ins", usr_ins);
				command.Parameters.AddWithValue("@usr_id", usr_id);
				// A null or empty DokZal adds no parameter at all rather than an empty table, so
				// the procedure sees @DokZal as not supplied.
				if(DokZal != null && DokZal.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokZal", DokZal);
					parameter.TypeName = "dbo.dDane";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				// blad is a smallint output and info a varchar(250) output; a message longer than
				// 250 characters is cut to that size on the client.
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				// Fill reads the rows and closes its reader, which is what makes the output values
				// readable afterwards. Fill also opens and re-closes a closed connection, but with
				// a transaction attached the connection has to be open already.
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataTable);
				}
				// Each cast assumes the procedure assigned that output. A DBNull value throws
				// InvalidCastException here, before the later ref arguments are copied, so they
				// keep whatever the caller passed.
				brutto = (decimal)command.Parameters["@brutto"].Value;
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
			return dataTable;
		}

		/// <summary>
		/// Sends the DokZal rows and dokzao_id to pDokSpr_add_zal_poz and returns its first result
		/// set. With no output parameters, any status has to be read from the returned rows.
		/// </summary>
		public static DataTable pDokSpr_add_zal_poz(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane DokZal, long dokzao_id)
		{
			DataTable dataTable = new DataTable();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSpr_add_zal_poz";
				command.Transaction = transakcja;
				if(DokZal != null && DokZal.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokZal", DokZal);
					parameter.TypeName = "dbo.dDane";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				command.Parameters.AddWithValue("@dokzao_id", dokzao_id);
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataTable);
				}
			}
			return dataTable;
		}

		/// <summary>
		/// Returns the rows of pDokSprDokMagWzRodz for one usr_id. The long argument is inferred as
		/// bigint by AddWithValue.
		/// </summary>
		public static DataTable pDokSprDokMagWzRodz(RalberiaSQLConnection connection, SqlTransaction transakcja, long usr_id)
		{
			DataTable dataTable = new DataTable();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSprDokMagWzRodz";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@usr_id", usr_id);
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataTable);
				}
			}
			return dataTable;
		}

		/// <summary>
		/// Runs pDokSprDokMagWz for the rows in DokNag with a dokmag_rodz_id and the user, and
		/// reports back only through blad and info. Any rows the procedure selects are ignored.
		/// </summary>
		public static void pDokSprDokMagWz(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane DokNag, long dokmag_rodz_id, string usr_ins, long usr_id, ref short blad, ref string info)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSprDokMagWz";
				command.Transaction = transakcja;
				if(DokNag != null && DokNag.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokNag", DokNag);
					parameter.TypeName = "dbo.dDane";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				command.Parameters.AddWithValue("@dokmag_rodz_id", dokmag_rodz_id);
				command.Parameters.AddWithValue("@usr_ins", usr_ins);
				command.Parameters.AddWithValue("@usr_id", usr_id);
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				// ExecuteReader needs an open connection. Output parameters are only populated
				// once the reader is closed, so Close must come before reading blad and info;
				// Close also drains any remaining result sets.
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
		}

		public static DataTable pDokSprDokMagMatMag(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dDokspr, long usr_id)
		{
			DataTable dataTable = new DataTable();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSprDokMagMatMag";
				command.Transaction = transakcja;
				if(dDokspr != null && dDokspr.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@dDokSpr", dDokspr);
					parameter.TypeName = "dbo.dDane";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				command.Parameters.AddWithValue("@usr_id", usr_id);
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataTable);
				}
			}
			return dataTable;
		}

		/// <summary>
		/// Keyed by magazyn_id instead of usr_id, and also returns blad and info, which are read
		/// after Fill has closed its reader.
		/// </summary>
		public static DataTable pDokSprDokMagMat(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dDokspr, long magazyn_id, ref short blad, ref string info)
		{
			DataTable dataTable = new DataTable();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSprDokMagMat";
				command.Transaction = transakcja;
				if(dDokspr != null && dDokspr.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@dDokSpr", dDokspr);
					parameter.TypeName = "dbo.dDane";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				command.Parameters.AddWithValue("@magazyn_id", magazyn_id);
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataTable);
				}
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
			return dataTable;
		}

		/// <summary>
		/// Runs pDokSpr_add with a full header, three optional nullable codes and up to five
		/// table-valued parameters. It returns the procedure's dokspr_id through the ref argument
		/// together with blad and info. The order of Parameters.Add calls does not matter for a
		/// stored procedure, since binding is by name.
		/// </summary>
		public static void pDokSpr_add(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long dokspr_id, long rodzaj_id, bool czy_dokmag, bool czy_dokkas, bool czy_detal, bool czy_split_payment, bool czy_vat_marza, long? gtu, long? odp, long? ods, long obiekt_id, DateTime data_wys, DateTime data_spr, DateTime data_pla, DateTime data_ksi, DateTime data_rej, long platnosc_typ_id, long waluta_id, long kurs_id, decimal kurs, bool czy_kursc, decimal brutto, long cennik_rodzaj_id, string firma_bank, string firma_konto, long kontrahent_id, string kontrahent_nazwa, string kontrahent_adres, string kontrahent_nip, string kontrahent_pesel, long odbiorca_id, string odbiorca_nazwa, string odbiorca_adres, string odbiorca_nip, string odbiorca_info, string opis, string opis_ksi, string usr_ins, long usr_id, long kasa_id, DDokPoz DokPoz, DDokPozP DokPozP, DDokPlat DokPlat, DDane DokZao, DDane DokZal, bool czy_zaliczka_rozl, ref short blad, ref string info)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSpr_add";
				command.Transaction = transakcja;
				
				// InputOutput: the caller's long is sent as bigint and replaced after the call by
				// whatever the procedure leaves in @dokspr_id.
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id).Direction = ParameterDirection.InputOutput;
				command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				command.Parameters.AddWithValue("@czy_dokmag", czy_dokmag);
				command.Parameters.AddWithValue("@czy_dokkas", czy_dokkas);
				command.Parameters.AddWithValue("@czy_detal", czy_detal);
				command.Parameters.AddWithValue("@czy_split_payment", czy_split_payment);
				command.Parameters.AddWithValue("@czy_vat_marza", czy_vat_marza);
				// A nullable code becomes DBNull when it has no value. For example, gtu = null
				// sends SQL NULL, while gtu = 5 sends the boxed long 5 as bigint. odp and ods
				// follow the same rule.
				if(gtu.HasValue)
				{
					command.Parameters.AddWithValue("@gtu", gtu);
				}
				else
				{
					command.Parameters.AddWithValue("@gtu", DBNull.Value);
				}
				if(odp.HasValue)
				{
					command.Parameters.AddWithValue("@odp", odp);
				}
				else
				{
					command.Parameters.AddWithValue("@odp", DBNull.Value);
				}
				if(ods.HasValue)
				{
					command.Parameters.AddWithValue("@ods", ods);
				}
				else
				{
					command.Parameters.AddWithValue("@ods", DBNull.Value);
				}
				command.Parameters.AddWithValue("@obiekt_id", obiekt_id);
				command.Parameters.AddWithValue("@data_wys", data_wys);
				command.Parameters.AddWithValue("@data_spr", data_spr);
				command.Parameters.AddWithValue("@data_pla", data_pla);
				command.Parameters.AddWithValue("@data_ksi", data_ksi);
				command.Parameters.AddWithValue("@data_rej", data_rej);
				command.Parameters.AddWithValue("@platnosc_typ_id", platnosc_typ_id);
				command.Parameters.AddWithValue("@waluta_id", waluta_id);
				command.Parameters.AddWithValue("@kurs_id", kurs_id);
				command.Parameters.AddWithValue("@kurs", kurs);
				command.Parameters.AddWithValue("@czy_kursc", czy_kursc);
				// brutto is an input here, unlike in pDokSpr_add_zal. AddWithValue infers decimal
				// from the C# type rather than money.
				command.Parameters.AddWithValue("@brutto", brutto);
				command.Parameters.AddWithValue("@cennik_rodzaj_id", cennik_rodzaj_id);
				command.Parameters.AddWithValue("@firma_bank", firma_bank);
				command.Parameters.AddWithValue("@firma_konto", firma_konto);
				command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
				command.Parameters.AddWithValue("@kontrahent_nazwa", kontrahent_nazwa);
				command.Parameters.AddWithValue("@kontrahent_adres", kontrahent_adres);
				command.Parameters.AddWithValue("@kontrahent_nip", kontrahent_nip);
				command.Parameters.AddWithValue("@kontrahent_pesel", kontrahent_pesel);
				command.Parameters.AddWithValue("@odbiorca_id", odbiorca_id);
				command.Parameters.AddWithValue("@odbiorca_nazwa", odbiorca_nazwa);
				command.Parameters.AddWithValue("@odbiorca_adres", odbiorca_adres);
				command.Parameters.AddWithValue("@odbiorca_nip", odbiorca_nip);
				command.Parameters.AddWithValue("@odbiorca_info", odbiorca_info);
				command.Parameters.AddWithValue("@opis", opis);
				command.Parameters.AddWithValue("@opis_ksi", opis_ksi);
				command.Parameters.AddWithValue("@usr_ins", usr_ins);
				command.Parameters.AddWithValue("@usr_id", usr_id);
				command.Parameters.AddWithValue("@kasa_id", kasa_id);
				// Each collection becomes a structured parameter with its own user-defined table
				// type. Positions and payments use dbo.dDokPoz, dbo.dDokPozP and dbo.dDokPlat,
				// while DokZao and DokZal both use dbo.dDane. An empty collection leaves its
				// parameter out entirely.
				if(DokPoz != null && DokPoz.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokPoz", DokPoz);
					parameter.TypeName = "dbo.dDokPoz";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				if(DokPozP != null && DokPozP.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokPozP", DokPozP);
					parameter.TypeName = "dbo.dDokPozP";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				if(DokPlat != null && DokPlat.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokPlat", DokPlat);
					parameter.TypeName = "dbo.dDokPlat";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				if(DokZao != null && DokZao.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokZao", DokZao);
					parameter.TypeName = "dbo.dDane";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				if(DokZal != null && DokZal.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokZal", DokZal);
					parameter.TypeName = "dbo.dDane";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				// czy_zaliczka_rozl, like DokZao and DokZal, is sent here but not by pDokSpr_edit.
				command.Parameters.AddWithValue("@czy_zaliczka_rozl", czy_zaliczka_rozl);
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				// The reader is opened only to run the procedure; at most one row is read and
				// discarded before the close that releases the outputs.
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				// The cast to long expects a bigint in @dokspr_id. A NULL there throws before blad
				// and info are copied, leaving them as the caller passed them.
				dokspr_id = (long)command.Parameters["@dokspr_id"].Value;
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Sends the same header fields as pDokSpr_add for an existing dokspr_id, plus tryb and
		/// czy_edit_poz, and returns only blad and info. dokspr_id is input-only, so the caller's
		/// value is never changed.
		/// </summary>
		public static void pDokSpr_edit(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, short tryb, bool czy_edit_poz, long rodzaj_id, bool czy_dokmag, bool czy_dokkas, bool czy_detal, bool czy_split_payment, bool czy_vat_marza, long? gtu, long? odp, long? ods, long obiekt_id, DateTime data_wys, DateTime data_spr, DateTime data_pla, DateTime data_ksi, DateTime data_rej, long platnosc_typ_id, long waluta_id, long kurs_id, decimal kurs, bool czy_kursc, decimal brutto, long cennik_rodzaj_id, string firma_bank, string firma_konto, long kontrahent_id, string kontrahent_nazwa, string kontrahent_adres, string kontrahent_nip, string kontrahent_pesel, long odbiorca_id, string odbiorca_nazwa, string odbiorca_adres, string odbiorca_nip, string odbiorca_info, string opis, string opis_ksi, string usr_ins, long usr_id, long kasa_id, DDokPoz DokPoz, DDokPozP DokPozP, DDokPlat DokPlat, ref short blad, ref string info)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSpr_edit";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.AddWithValue("@tryb", tryb);
				command.Parameters.AddWithValue("@czy_edit_poz", czy_edit_poz);
				command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				command.Parameters.AddWithValue("@czy_dokmag", czy_dokmag);
				command.Parameters.AddWithValue("@czy_dokkas", czy_dokkas);
				command.Parameters.AddWithValue("@czy_detal", czy_detal);
				command.Parameters.AddWithValue("@czy_split_payment", czy_split_payment);
				command.Parameters.AddWithValue("@czy_vat_marza", czy_vat_marza);
				// The same null-to-DBNull rule as in pDokSpr_add applies to gtu, odp and ods.
				if(gtu.HasValue)
				{
					command.Parameters.AddWithValue("@gtu", gtu);
				}
				else
				{
					command.Parameters.AddWithValue("@gtu", DBNull.Value);
				}
				if(odp.HasValue)
				{
					command.Parameters.AddWithValue("@odp", odp);
				}
				else
				{
					command.Parameters.AddWithValue("@odp", DBNull.Value);
				}
				if(ods.HasValue)
				{
					command.Parameters.AddWithValue("@ods", ods);
				}
				else
				{
					command.Parameters.AddWithValue("@ods", DBNull.Value);
				}
				command.Parameters.AddWithValue("@obiekt_id", obiekt_id);
				command.Parameters.AddWithValue("@data_wys", data_wys);
				command.Parameters.AddWithValue("@data_spr", data_spr);
				command.Parameters.AddWithValue("@data_pla", data_pla);
				command.Parameters.AddWithValue("@data_ksi", data_ksi);
				command.Parameters.AddWithValue("@data_rej", data_rej);
				command.Parameters.AddWithValue("@platnosc_typ_id", platnosc_typ_id);
				command.Parameters.AddWithValue("@waluta_id", waluta_id);
				command.Parameters.AddWithValue("@kurs_id", kurs_id);
				command.Parameters.AddWithValue("@kurs", kurs);
				command.Parameters.AddWithValue("@czy_kursc", czy_kursc);
				command.Parameters.AddWithValue("@brutto", brutto);
				command.Parameters.AddWithValue("@cennik_rodzaj_id", cennik_rodzaj_id);
				command.Parameters.AddWithValue("@firma_bank", firma_bank);
				command.Parameters.AddWithValue("@firma_konto", firma_konto);
				command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
				command.Parameters.AddWithValue("@kontrahent_nazwa", kontrahent_nazwa);
				command.Parameters.AddWithValue("@kontrahent_adres", kontrahent_adres);
				command.Parameters.AddWithValue("@kontrahent_nip", kontrahent_nip);
				command.Parameters.AddWithValue("@kontrahent_pesel", kontrahent_pesel);
				command.Parameters.AddWithValue("@odbiorca_id", odbiorca_id);
				command.Parameters.AddWithValue("@odbiorca_nazwa", odbiorca_nazwa);
				command.Parameters.AddWithValue("@odbiorca_adres", odbiorca_adres);
				command.Parameters.AddWithValue("@odbiorca_nip", odbiorca_nip);
				command.Parameters.AddWithValue("@odbiorca_info", odbiorca_info);
				command.Parameters.AddWithValue("@opis", opis);
				command.Parameters.AddWithValue("@opis_ksi", opis_ksi);
				command.Parameters.AddWithValue("@usr_ins", usr_ins);
				command.Parameters.AddWithValue("@usr_id", usr_id);
				command.Parameters.AddWithValue("@kasa_id", kasa_id);
				// The position and payment tables are attached whenever they have rows, whatever
				// czy_edit_poz says; how that flag is used is left to the procedure.
				if(DokPoz != null && DokPoz.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokPoz", DokPoz);
					parameter.TypeName = "dbo.dDokPoz";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				if(DokPozP != null && DokPozP.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokPozP", DokPozP);
					parameter.TypeName = "dbo.dDokPozP";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				if(DokPlat != null && DokPlat.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokPlat", DokPlat);
					parameter.TypeName = "dbo.dDokPlat";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				// The outputs are read only after this reader has been closed, for the same reason
				// as in pDokSpr_add.
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Runs pDokSprPozGrupuj on one document and returns blad and info; rows produced by the
		/// procedure are not used.
		/// </summary>
		public static void pDokSprPozGrupuj(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, ref short blad, ref string info)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSprPozGrupuj";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Runs pDokSpr_del with the document id and also its symbol and data_dok, plus tryb,
		/// usr_id and the deleting user usr_del. The call reports only through blad and info, so
		/// whether anything was removed has to be judged from those.
		/// </summary>
		public static void pDokSpr_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, string symbol, DateTime data_dok, short tryb, long usr_id, string usr_del, ref short blad, ref string info)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSpr_del";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.AddWithValue("@symbol", symbol);
				command.Parameters.AddWithValue("@data_dok", data_dok);
				command.Parameters.AddWithValue("@tryb", tryb);
				command.Parameters.AddWithValue("@usr_id", usr_id);
				command.Parameters.AddWithValue("@usr_del", usr_del);
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Runs pDokSpr_kor for the document given by dokspr_id_kor, sending header data, tryb and
		/// the position and payment tables. It takes back the procedure's id through the
		/// InputOutput dokspr_id. Compared with pDokSpr_add, it sends no obiekt_id, czy_kursc,
		/// opis_ksi, DokZao or DokZal.
		/// </summary>
		public static void pDokSpr_kor(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long dokspr_id, short tryb, long dokspr_id_kor, long rodzaj_id, bool czy_dokmag, bool czy_dokkas, bool czy_detal, bool czy_split_payment, bool czy_vat_marza, long? gtu, long? odp, long? ods, DateTime data_wys, DateTime data_spr, DateTime data_pla, DateTime data_ksi, DateTime data_rej, long platnosc_typ_id, long waluta_id, long kurs_id, decimal kurs, decimal brutto, long cennik_rodzaj_id, string firma_bank, string firma_konto, long kontrahent_id, string kontrahent_nazwa, string kontrahent_adres, string kontrahent_nip, string kontrahent_pesel, long odbiorca_id, string odbiorca_nazwa, string odbiorca_adres, string odbiorca_nip, string odbiorca_info, string opis, string usr_ins, long usr_id, long kasa_id, DDokPoz DokPoz, DDokPozP DokPozP, DDokPlat DokPlat, ref short blad, ref string info)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSpr_kor";
				command.Transaction = transakcja;
				
				// The caller's dokspr_id goes in and is overwritten after the call, so a caller
				// that still needs the original value must keep it elsewhere.
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id).Direction = ParameterDirection.InputOutput;
				command.Parameters.AddWithValue("@tryb", tryb);
				command.Parameters.AddWithValue("@dokspr_id_kor", dokspr_id_kor);
				command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				command.Parameters.AddWithValue("@czy_dokmag", czy_dokmag);
				command.Parameters.AddWithValue("@czy_dokkas", czy_dokkas);
				command.Parameters.AddWithValue("@czy_detal", czy_detal);
				command.Parameters.AddWithValue("@czy_split_payment", czy_split_payment);
				command.Parameters.AddWithValue("@czy_vat_marza", czy_vat_marza);
				if(gtu.HasValue)
				{
					command.Parameters.AddWithValue("@gtu", gtu);
				}
				else
				{
					command.Parameters.AddWithValue("@gtu", DBNull.Value);
				}
				if(odp.HasValue)
				{
					command.Parameters.AddWithValue("@odp", odp);
				}
				else
				{
					command.Parameters.AddWithValue("@odp", DBNull.Value);
				}
				if(ods.HasValue)
				{
					command.Parameters.AddWithValue("@ods", ods);
				}
				else
				{
					command.Parameters.AddWithValue("@ods", DBNull.Value);
				}
				command.Parameters.AddWithValue("@data_wys", data_wys);
				command.Parameters.AddWithValue("@data_spr", data_spr);
				command.Parameters.AddWithValue("@data_pla", data_pla);
				command.Parameters.AddWithValue("@data_ksi", data_ksi);
				command.Parameters.AddWithValue("@data_rej", data_rej);
				command.Parameters.AddWithValue("@platnosc_typ_id", platnosc_typ_id);
				command.Parameters.AddWithValue("@waluta_id", waluta_id);
				command.Parameters.AddWithValue("@kurs_id", kurs_id);
				command.Parameters.AddWithValue("@kurs", kurs);
				command.Parameters.AddWithValue("@brutto", brutto);
				command.Parameters.AddWithValue("@cennik_rodzaj_id", cennik_rodzaj_id);
				command.Parameters.AddWithValue("@firma_bank", firma_bank);
				command.Parameters.AddWithValue("@firma_konto", firma_konto);
				command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
				command.Parameters.AddWithValue("@kontrahent_nazwa", kontrahent_nazwa);
				command.Parameters.AddWithValue("@kontrahent_adres", kontrahent_adres);
				command.Parameters.AddWithValue("@kontrahent_nip", kontrahent_nip);
				command.Parameters.AddWithValue("@kontrahent_pesel", kontrahent_pesel);
				command.Parameters.AddWithValue("@odbiorca_id", odbiorca_id);
				command.Parameters.AddWithValue("@odbiorca_nazwa", odbiorca_nazwa);
				command.Parameters.AddWithValue("@odbiorca_adres", odbiorca_adres);
				command.Parameters.AddWithValue("@odbiorca_nip", odbiorca_nip);
				command.Parameters.AddWithValue("@odbiorca_info", odbiorca_info);
				command.Parameters.AddWithValue("@opis", opis);
				command.Parameters.AddWithValue("@usr_ins", usr_ins);
				command.Parameters.AddWithValue("@usr_id", usr_id);
				command.Parameters.AddWithValue("@kasa_id", kasa_id);
				if(DokPoz != null && DokPoz.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokPoz", DokPoz);
					parameter.TypeName = "dbo.dDokPoz";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				if(DokPozP != null && DokPozP.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokPozP", DokPozP);
					parameter.TypeName = "dbo.dDokPozP";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				if(DokPlat != null && DokPlat.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokPlat", DokPlat);
					parameter.TypeName = "dbo.dDokPlat";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				// Copied back in the same order as in pDokSpr_add, so a NULL id also blocks the
				// copying of blad and info.
				dokspr_id = (long)command.Parameters["@dokspr_id"].Value;
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Runs pDokSpr_kor_skonto for the source document dokspr_id_get and the payment date
		/// data_plat, returning the procedure's dokspr_id through the InputOutput argument. usr_id
		/// is added before usr_ins here, which has no effect because stored-procedure parameters
		/// are bound by name, not by position.
		/// </summary>
		public static void pDokSpr_kor_skonto(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long dokspr_id, long dokspr_id_get, DateTime data_plat, long rodzaj_id, string usr_ins, long usr_id, ref short blad, ref string info)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSpr_kor_skonto";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id).Direction = ParameterDirection.InputOutput;
				command.Parameters.AddWithValue("@dokspr_id_get", dokspr_id_get);
				command.Parameters.AddWithValue("@data_plat", data_plat);
				command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				command.Parameters.AddWithValue("@usr_id", usr_id);
				command.Parameters.AddWithValue("@usr_ins", usr_ins);
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				dokspr_id = (long)command.Parameters["@dokspr_id"].Value;
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Sends dokspr_id, kasa_id and usr_ins to pDokSprKasa and returns blad and info.
		/// </summary>
		public static void pDokSprKasa(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, long kasa_id, string usr_ins, ref short blad, ref string info)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSprKasa";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.AddWithValue("@kasa_id", kasa_id);
				command.Parameters.AddWithValue("@usr_ins", usr_ins);
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Runs pDokSpr_fvat with a contractor's data and the ids in dParagony, and returns the
		/// procedure's dokspr_id. The id is declared output-only, so the value the caller passes in
		/// is ignored and only overwritten.
		/// </summary>
		public static void pDokSpr_fvat(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long dokspr_id, long rodzaj_id, long kontrahent_id, string kontrahent_nazwa, string kontrahent_adres, string kontrahent_nip, string kontrahent_pesel, DDane dParagony, long usr_id, string usr_ins, ref short blad, ref string info)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSpr_fvat";
				command.Transaction = transakcja;
				// No value is set before execution; if the procedure leaves @dokspr_id NULL, the
				// cast further down throws.
				command.Parameters.Add("@dokspr_id", SqlDbType.BigInt);
				command.Parameters["@dokspr_id"].Direction = ParameterDirection.Output;
				command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
				command.Parameters.AddWithValue("@kontrahent_nazwa", kontrahent_nazwa);
				command.Parameters.AddWithValue("@kontrahent_adres", kontrahent_adres);
				command.Parameters.AddWithValue("@kontrahent_nip", kontrahent_nip);
				command.Parameters.AddWithValue("@kontrahent_pesel", kontrahent_pesel);
				// With no rows in dParagony, the table parameter is omitted.
				if(dParagony != null && dParagony.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@dParagony", dParagony);
					parameter.TypeName = "dbo.dDane";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				command.Parameters.AddWithValue("@usr_id", usr_id);
				command.Parameters.AddWithValue("@usr_ins", usr_ins);
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				dokspr_id = (long)command.Parameters["@dokspr_id"].Value;
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Sends one dokspr_id and usr_ins to pDokSpr_fvwdr and returns blad and info.
		/// </summary>
		public static void pDokSpr_fvwdr(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, string usr_ins, ref short blad, ref string info)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSpr_fvwdr";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.AddWithValue("@usr_ins", usr_ins);
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Same shape as pDokSpr_fvwdr but runs pDokSpr_fisk. By contrast, pDokSprFisk takes more
		/// inputs and returns nothing.
		/// </summary>
		public static void pDokSpr_fisk(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, string usr_ins, ref short blad, ref string info)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSpr_fisk";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.AddWithValue("@usr_ins", usr_ins);
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Runs pDokSpr_close for the rows in DokNag with tryb, the user and kasa_id, and returns
		/// blad and info.
		/// </summary>
		public static void pDokSpr_close(RalberiaSQLConnection connection, SqlTransaction transakcja, short tryb, DDane DokNag, string usr_ins, long usr_id, long kasa_id, ref short blad, ref string info)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				// CommandTimeout is in seconds, so 1200 gives the call 20 minutes instead of the
				// 30-second default before SqlClient raises a timeout.
				command.CommandTimeout = 1200;
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSpr_close";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@tryb", tryb);
				if(DokNag != null && DokNag.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokNag", DokNag);
					parameter.TypeName = "dbo.dDane";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				command.Parameters.AddWithValue("@usr_ins", usr_ins);
				command.Parameters.AddWithValue("@usr_id", usr_id);
				command.Parameters.AddWithValue("@kasa_id", kasa_id);
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Runs pDokSpr_close_undo over the rows in DokNag with tryb and the undoing user usr_del,
		/// and returns blad and info.
		/// </summary>
		public static void pDokSpr_close_undo(RalberiaSQLConnection connection, SqlTransaction transakcja, short tryb, DDane DokNag, long usr_id, string usr_del, ref short blad, ref string info)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				// 300 seconds is 5 minutes, a quarter of the limit given to pDokSpr_close.
				command.CommandTimeout = 300;
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSpr_close_undo";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@tryb", tryb);
				if(DokNag != null && DokNag.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokNag", DokNag);
					parameter.TypeName = "dbo.dDane";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				command.Parameters.AddWithValue("@usr_id", usr_id);
				command.Parameters.AddWithValue("@usr_del", usr_del);
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Runs pDokSpr_close_EwdSpr for a single dokspr_id with the default timeout, and returns
		/// blad and info.
		/// </summary>
		public static void pDokSpr_close_EwdSpr(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, ref short blad, ref string info)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSpr_close_EwdSpr";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Asks pDokSprGetRabat for the rabat of one kontrahent_id and towar_id pair. There is no
		/// blad or info, so the money output copied into rabat is the only result.
		/// </summary>
		public static void pDokSprGetRabat(RalberiaSQLConnection connection, SqlTransaction transakcja, long kontrahent_id, long towar_id, ref decimal rabat)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSprGetRabat";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
				command.Parameters.AddWithValue("@towar_id", towar_id);
				// The output is money, which keeps four decimal places. A NULL output makes the
				// cast below throw, leaving rabat unchanged.
				command.Parameters.Add("@rabat", SqlDbType.Money);
				command.Parameters["@rabat"].Direction = ParameterDirection.Output;
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				rabat = (decimal)command.Parameters["@rabat"].Value;
			}
		}

		/// <summary>
		/// Sends one position, given by dokspr_id and dokspr_poz_id, with its DokPozP rows to
		/// pDokSprPozP, and returns blad and info.
		/// </summary>
		public static void pDokSprPozP(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, long dokspr_poz_id, string usr_ins, DDokPozP DokPozP, ref short blad, ref string info)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSprPozP";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.AddWithValue("@dokspr_poz_id", dokspr_poz_id);
				command.Parameters.AddWithValue("@usr_ins", usr_ins);
				if(DokPozP != null && DokPozP.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokPozP", DokPozP);
					parameter.TypeName = "dbo.dDokPozP";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Runs pDokSprFast with two InputOutput ids, dokspr_id_pa and dokspr_id_fv, the czy_fvat
		/// flag, contractor data and the payment and position tables. It then copies both ids, blad
		/// and info back.
		/// </summary>
		public static void pDokSprFast(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long dokspr_id_pa, ref long dokspr_id_fv, long rodzaj_id, bool czy_fvat, long kontrahent_id, string kontrahent_nazwa, string kontrahent_adres, string kontrahent_nip, string kontrahent_pesel, decimal brutto, string opis, long usr_id, string usr_ins, DDokPlat dDokPlat, DDokPoz dDokPoz, ref short blad, ref string info)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSprFast";
				command.Transaction = transakcja;
				command.Parameters.AddWithValue("@dokspr_id_pa", dokspr_id_pa).Direction = ParameterDirection.InputOutput;
				command.Parameters.AddWithValue("@dokspr_id_fv", dokspr_id_fv).Direction = ParameterDirection.InputOutput;
				command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				command.Parameters.AddWithValue("@czy_fvat", czy_fvat);
				command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
				command.Parameters.AddWithValue("@kontrahent_nazwa", kontrahent_nazwa);
				command.Parameters.AddWithValue("@kontrahent_adres", kontrahent_adres);
				command.Parameters.AddWithValue("@kontrahent_nip", kontrahent_nip);
				command.Parameters.AddWithValue("@kontrahent_pesel", kontrahent_pesel);
				command.Parameters.AddWithValue("@brutto", brutto);
				command.Parameters.AddWithValue("@opis", opis);
				command.Parameters.AddWithValue("@usr_id", usr_id);
				command.Parameters.AddWithValue("@usr_ins", usr_ins);
				// These table parameters are named @dDokPlat and @dDokPoz, not @DokPlat and
				// @DokPoz as in pDokSpr_add; each name must match this procedure's own
				// declaration.
				if(dDokPlat != null && dDokPlat.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@dDokPlat", dDokPlat);
					parameter.TypeName = "dbo.dDokPlat";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				if(dDokPoz != null && dDokPoz.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@dDokPoz", dDokPoz);
					parameter.TypeName = "dbo.dDokPoz";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				// Both ids are cast to long. If the first one is NULL, nothing after it is copied;
				// if only the second is NULL, dokspr_id_pa is already updated when the exception
				// is thrown.
				dokspr_id_pa = (long)command.Parameters["@dokspr_id_pa"].Value;
				dokspr_id_fv = (long)command.Parameters["@dokspr_id_fv"].Value;
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Runs pDokSprKasyFis with kasyfis_def_id, brutto and the DokPoz rows. It returns the
		/// procedure's dokspr_id through the InputOutput argument along with blad and info.
		/// </summary>
		public static void pDokSprKasyFis(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long dokspr_id, long kasyfis_def_id, decimal brutto, string usr_ins, DDokPoz DokPoz, ref short blad, ref string info)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSprKasyFis";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id).Direction = ParameterDirection.InputOutput;
				command.Parameters.AddWithValue("@kasyfis_def_id", kasyfis_def_id);
				command.Parameters.AddWithValue("@brutto", brutto);
				command.Parameters.AddWithValue("@usr_ins", usr_ins);
				if(DokPoz != null && DokPoz.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokPoz", DokPoz);
					parameter.TypeName = "dbo.dDokPoz";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				dokspr_id = (long)command.Parameters["@dokspr_id"].Value;
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Sends contractor fields for one dokspr_id to pDokSprKontrahent with a tryb selector. The
		/// tryb values are interpreted by the procedure, not here.
		/// </summary>
		public static void pDokSprKontrahent(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, short tryb, long kontrahent_id, string kontrahent_nazwa, string kontrahent_adres, string kontrahent_nip, string kontrahent_pesel, string usr_ins, ref short blad, ref string info)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSprKontrahent";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.AddWithValue("@tryb", tryb);
				command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
				command.Parameters.AddWithValue("@kontrahent_nazwa", kontrahent_nazwa);
				command.Parameters.AddWithValue("@kontrahent_adres", kontrahent_adres);
				command.Parameters.AddWithValue("@kontrahent_nip", kontrahent_nip);
				command.Parameters.AddWithValue("@kontrahent_pesel", kontrahent_pesel);
				command.Parameters.AddWithValue("@usr_ins", usr_ins);
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Same pattern as pDokSprKontrahent, applied to the odbiorca fields including
		/// odbiorca_info.
		/// </summary>
		public static void pDokSprOdbiorca(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, short tryb, long odbiorca_id, string odbiorca_nazwa, string odbiorca_adres, string odbiorca_nip, string odbiorca_info, string usr_ins, ref short blad, ref string info)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSprOdbiorca";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.AddWithValue("@tryb", tryb);
				command.Parameters.AddWithValue("@odbiorca_id", odbiorca_id);
				command.Parameters.AddWithValue("@odbiorca_nazwa", odbiorca_nazwa);
				command.Parameters.AddWithValue("@odbiorca_adres", odbiorca_adres);
				command.Parameters.AddWithValue("@odbiorca_nip", odbiorca_nip);
				command.Parameters.AddWithValue("@odbiorca_info", odbiorca_info);
				command.Parameters.AddWithValue("@usr_ins", usr_ins);
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Writes opis and opis_ksi for one row with an inline UPDATE and returns true when
		/// ExecuteNonQuery reports more than zero rows. It takes no SqlTransaction and does not set
		/// one on the command, unlike every other writer in this class.
		/// </summary>
		public static bool UpdateOpisy(RalberiaSQLConnection connection, long dokspr_id, string opis, string opis_ksi)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
                // CommandType stays at its default, Text, and the three values travel as
                // parameters. A dokspr_id that matches no row makes ExecuteNonQuery return 0, and
                // the method returns false.
                command.CommandText = "UPDATE DokSpr\r\nSET opis = @opis,\r\n    opis_ksi = @opis_ksi\r\nWHERE dokspr_id = @dokspr_id";
                command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
                command.Parameters.AddWithValue("@opis", opis);
                command.Parameters.AddWithValue("@opis_ksi", opis_ksi);
                return command.ExecuteNonQuery() > 0;
            }
		}

		/// <summary>
		/// Sends dokspr_id and usr_ins to pDokSpr_duplikat and returns blad and info; no rows are
		/// used.
		/// </summary>
		public static void pDokSpr_duplikat(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, string usr_ins, ref short blad, ref string info)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSpr_duplikat";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.AddWithValue("@usr_ins", usr_ins);
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Runs pDokSprZysk for one dokspr_id and returns two money outputs, zysk_wrt and zysk_prc,
		/// through ref arguments. No blad or info is exchanged.
		/// </summary>
		public static void pDokSprZysk(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, ref decimal zysk_wrt, ref decimal zysk_prc)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSprZysk";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				// Both outputs are money, so zysk_prc also carries at most four decimal places. A
				// NULL in either output makes its cast throw.
				command.Parameters.Add("@zysk_wrt", SqlDbType.Money);
				command.Parameters["@zysk_wrt"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@zysk_prc", SqlDbType.Money);
				command.Parameters["@zysk_prc"].Direction = ParameterDirection.Output;
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				zysk_wrt = (decimal)command.Parameters["@zysk_wrt"].Value;
				zysk_prc = (decimal)command.Parameters["@zysk_prc"].Value;
			}
		}

		/// <summary>
		/// Sends dokspr_id, czy_system, usr_fisk, usr_odp and tresc to pDokSprFisk and returns
		/// nothing. With no output parameters, the caller learns of a failure only through an
		/// exception from SqlClient.
		/// </summary>
		public static void pDokSprFisk(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, bool czy_system, string usr_fisk, int usr_odp, string tresc)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSprFisk";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.AddWithValue("@czy_system", czy_system);
				command.Parameters.AddWithValue("@usr_fisk", usr_fisk);
				command.Parameters.AddWithValue("@usr_odp", usr_odp);
				command.Parameters.AddWithValue("@tresc", tresc);
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
			}
		}

		/// <summary>
		/// Sends the DokSpr argument, a DDane collection, as dbo.dDane, with typ_ewd_add and the
		/// user, to pDokSprEwd. It returns blad and info.
		/// </summary>
		public static void pDokSprEwd(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane DokSpr, int typ_ewd_add, string usr_ins, long usr_id, ref short blad, ref string info)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSprEwd";
				command.Transaction = transakcja;
				
				if(DokSpr != null && DokSpr.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokSpr", DokSpr);
					parameter.TypeName = "dbo.dDane";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				command.Parameters.AddWithValue("@typ_ewd_add", typ_ewd_add);
				command.Parameters.AddWithValue("@usr_ins", usr_ins);
				command.Parameters.AddWithValue("@usr_id", usr_id);
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Fills a DataSet from pDokSprDokMagMM_lst. Each result set becomes its own table, named
		/// Table, Table1 and so on by the adapter, so callers pick tables by position or by those
		/// names.
		/// </summary>
		public static DataSet pDokSprDokMagMM_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, long magazyn_id_m, long magazyn_id_p, long magazyn_id_w)
		{
			DataSet dataSet = new DataSet();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSprDokMagMM_lst";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.AddWithValue("@magazyn_id_m", magazyn_id_m);
				command.Parameters.AddWithValue("@magazyn_id_p", magazyn_id_p);
				command.Parameters.AddWithValue("@magazyn_id_w", magazyn_id_w);
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataSet);
				}
			}
			return dataSet;
		}

		/// <summary>
		/// Runs pDokSprDokMagMM for one dokspr_id with rodzaj_id, magazyn_id_pw, a date, contractor
		/// and receiver fields, and the dDokPozP rows. It returns blad and info.
		/// </summary>
		public static void pDokSprDokMagMM(RalberiaSQLConnection connection, SqlTransaction transakcja, long rodzaj_id, long dokspr_id, long magazyn_id_pw, DateTime data, long kontrahent_id, string kontrahent_nazwa, string kontrahent_adres, long odbiorca_id, string odbiorca_nazwa, string odbiorca_adres, string opis, string usr_ins, DDokPozP dDokPozP, ref short blad, ref string info)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSprDokMagMM";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.AddWithValue("@magazyn_id_pw", magazyn_id_pw);
				command.Parameters.AddWithValue("@data", data);
				command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
				command.Parameters.AddWithValue("@kontrahent_nazwa", kontrahent_nazwa);
				command.Parameters.AddWithValue("@kontrahent_adres", kontrahent_adres);
				command.Parameters.AddWithValue("@odbiorca_id", odbiorca_id);
				command.Parameters.AddWithValue("@odbiorca_nazwa", odbiorca_nazwa);
				command.Parameters.AddWithValue("@odbiorca_adres", odbiorca_adres);
				command.Parameters.AddWithValue("@opis", opis);
				command.Parameters.AddWithValue("@usr_ins", usr_ins);
				if(dDokPozP != null && dDokPozP.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@dDokPozP", dDokPozP);
					parameter.TypeName = "dbo.dDokPozP";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Sends a handlowiec_id for one document position, given by dokspr_id and dokspr_poz_id,
		/// to pDokSprHandlowiec, and returns blad and info.
		/// </summary>
		public static void pDokSprHandlowiec(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, long dokspr_poz_id, long handlowiec_id, string usr_ins, long usr_id, ref short blad, ref string info)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSprHandlowiec";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.AddWithValue("@dokspr_poz_id", dokspr_poz_id);
				command.Parameters.AddWithValue("@handlowiec_id", handlowiec_id);
				command.Parameters.AddWithValue("@usr_ins", usr_ins);
				command.Parameters.AddWithValue("@usr_id", usr_id);
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Fills one DataTable from pDokSpr_lst with a long list of filters. The optional gtu, odp
		/// and ods default to -1, not null, so a call that omits them sends -1; only an explicit
		/// null sends SQL NULL. czy_vat_marza defaults to null and czy_refresh to false.
		/// </summary>
		public static DataTable pDokSpr_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, long usr_id, long kontrahent_id, long okres_id_pod, long okres_id_vat, DDane dRodzaj, bool? czy_paragon, bool? czy_faktura, bool? czy_paragon_fv, bool? czy_korekta, bool? czy_zaliczka, bool? czy_skoryg, bool? czy_fisk, DateTime? data_wys_od, DateTime? data_wys_do, DateTime? data_spr_od, DateTime? data_spr_do, DateTime? data_ksi_od, DateTime? data_ksi_do, DateTime? data_pla_od, DateTime? data_pla_do, long towar_id, string towar, long towar_rodzaj_id, long handlowiec_id, long vat_id, long typ_rej_id, long magazyn_id, string opis, long zmiana_id, bool? czy_gotowka, bool? czy_trans, bool czy_brak_wz, bool? czy_vat_marza = null, long? gtu = -1L, long? odp = -1L, long? ods = -1L, bool czy_refresh = false)
		{
			DataTable dataTable = new DataTable();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSpr_lst";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.AddWithValue("@usr_id", usr_id);
				command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
				command.Parameters.AddWithValue("@okres_id_pod", okres_id_pod);
				command.Parameters.AddWithValue("@okres_id_vat", okres_id_vat);
				// dRodzaj is sent only when it has rows; otherwise the procedure receives no
				// @dRodzaj.
				if(dRodzaj != null && dRodzaj.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@dRodzaj", dRodzaj);
					parameter.TypeName = "dbo.dDane";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				// These bool? and DateTime? filters are boxed straight into AddWithValue. For a
				// null filter the parameter Value is a null reference, not DBNull.Value as in the
				// explicit branches further down.
				command.Parameters.AddWithValue("@czy_paragon", czy_paragon);
				command.Parameters.AddWithValue("@czy_faktura", czy_faktura);
				command.Parameters.AddWithValue("@czy_paragon_fv", czy_paragon_fv);
				command.Parameters.AddWithValue("@czy_korekta", czy_korekta);
				command.Parameters.AddWithValue("@czy_zaliczka", czy_zaliczka);
				command.Parameters.AddWithValue("@czy_skoryg", czy_skoryg);
				command.Parameters.AddWithValue("@czy_fisk", czy_fisk);
				command.Parameters.AddWithValue("@data_wys_od", data_wys_od);
				command.Parameters.AddWithValue("@data_wys_do", data_wys_do);
				command.Parameters.AddWithValue("@data_spr_od", data_spr_od);
				command.Parameters.AddWithValue("@data_spr_do", data_spr_do);
				command.Parameters.AddWithValue("@data_ksi_od", data_ksi_od);
				command.Parameters.AddWithValue("@data_ksi_do", data_ksi_do);
				command.Parameters.AddWithValue("@data_pla_od", data_pla_od);
				command.Parameters.AddWithValue("@data_pla_do", data_pla_do);
				command.Parameters.AddWithValue("@towar_id", towar_id);
				command.Parameters.AddWithValue("@towar", towar);
				command.Parameters.AddWithValue("@towar_rodzaj_id", towar_rodzaj_id);
				command.Parameters.AddWithValue("@handlowiec_id", handlowiec_id);
				command.Parameters.AddWithValue("@vat_id", vat_id);
				command.Parameters.AddWithValue("@typ_rej_id", typ_rej_id);
				command.Parameters.AddWithValue("@magazyn_id", magazyn_id);
				command.Parameters.AddWithValue("@opis", opis);
				command.Parameters.AddWithValue("@zmiana_id", zmiana_id);
				// From czy_gotowka onward, each nullable filter is mapped to DBNull.Value when
				// empty and to its boxed value otherwise.
				if(czy_gotowka.HasValue)
				{
					command.Parameters.AddWithValue("@czy_gotowka", czy_gotowka);
				}
				else
				{
					command.Parameters.AddWithValue("@czy_gotowka", DBNull.Value);
				}
				if(czy_trans.HasValue)
				{
					command.Parameters.AddWithValue("@czy_trans", czy_trans);
				}
				else
				{
					command.Parameters.AddWithValue("@czy_trans", DBNull.Value);
				}
				command.Parameters.AddWithValue("@czy_brak_wz", czy_brak_wz);
				// Omitting czy_vat_marza sends DBNull, while passing true or false sends a bit.
				if(czy_vat_marza.HasValue)
				{
					command.Parameters.AddWithValue("@czy_vat_marza", czy_vat_marza);
				}
				else
				{
					command.Parameters.AddWithValue("@czy_vat_marza", DBNull.Value);
				}
				// For example, a caller that omits gtu sends -1, one that passes null sends SQL
				// NULL, and one that passes 3 sends 3.
				if(gtu.HasValue)
				{
					command.Parameters.AddWithValue("@gtu", gtu);
				}
				else
				{
					command.Parameters.AddWithValue("@gtu", DBNull.Value);
				}
				if(odp.HasValue)
				{
					command.Parameters.AddWithValue("@odp", odp);
				}
				else
				{
					command.Parameters.AddWithValue("@odp", DBNull.Value);
				}
				if(ods.HasValue)
				{
					command.Parameters.AddWithValue("@ods", ods);
				}
				else
				{
					command.Parameters.AddWithValue("@ods", DBNull.Value);
				}
				// czy_refresh is added unconditionally, with the default false when the caller
				// leaves it out.
				command.Parameters.AddWithValue("@czy_refresh", czy_refresh);
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataTable);
				}
			}
			return dataTable;
		}

		/// <summary>
		/// Returns the first result set of pDokSpr_lst_dok for one dokspr_id. The next helpers, up
		/// to pDokSprPozP_lst_partia, share this shape and differ only in procedure name and keys.
		/// </summary>
		public static DataTable pDokSpr_lst_dok(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id)
		{
			DataTable dataTable = new DataTable();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSpr_lst_dok";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataTable);
				}
			}
			return dataTable;
		}

		/// <summary>
		/// Also sends a date; AddWithValue maps the DateTime to SQL datetime.
		/// </summary>
		public static DataTable pDokSpr_lst_fisk(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, DateTime data)
		{
			DataTable dataTable = new DataTable();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSpr_lst_fisk";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.AddWithValue("@data", data);
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataTable);
				}
			}
			return dataTable;
		}

		/// <summary>
		/// Returns the rows of pDokSpr_lst_plat for one dokspr_id.
		/// </summary>
		public static DataTable pDokSpr_lst_plat(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id)
		{
			DataTable dataTable = new DataTable();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSpr_lst_plat";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataTable);
				}
			}
			return dataTable;
		}

		/// <summary>
		/// Returns the rows of pDokSpr_lst_poz for one dokspr_id.
		/// </summary>
		public static DataTable pDokSpr_lst_poz(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id)
		{
			DataTable dataTable = new DataTable();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSpr_lst_poz";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataTable);
				}
			}
			return dataTable;
		}

		/// <summary>
		/// Narrows pDokSpr_lst_poz_partia by dokspr_poz_id and towar_id as well as dokspr_id.
		/// </summary>
		public static DataTable pDokSpr_lst_poz_partia(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, long dokspr_poz_id, long towar_id)
		{
			DataTable dataTable = new DataTable();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSpr_lst_poz_partia";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.AddWithValue("@dokspr_poz_id", dokspr_poz_id);
				command.Parameters.AddWithValue("@towar_id", towar_id);
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataTable);
				}
			}
			return dataTable;
		}

		/// <summary>
		/// Returns the rows of pDokSpr_lst_sum for one dokspr_id.
		/// </summary>
		public static DataTable pDokSpr_lst_sum(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id)
		{
			DataTable dataTable = new DataTable();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSpr_lst_sum";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataTable);
				}
			}
			return dataTable;
		}

		/// <summary>
		/// Returns the rows of pDokSprPozP_lst for one document and position.
		/// </summary>
		public static DataTable pDokSprPozP_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, long dokspr_poz_id)
		{
			DataTable dataTable = new DataTable();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSprPozP_lst";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.AddWithValue("@dokspr_poz_id", dokspr_poz_id);
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataTable);
				}
			}
			return dataTable;
		}

		/// <summary>
		/// Adds magazyn_id and towar_id, plus the partie rows as dbo.dDokPozP when there are any.
		/// </summary>
		public static DataTable pDokSprPozP_lst_partia(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, long dokspr_poz_id, long magazyn_id, long towar_id, DDokPozP partie)
		{
			DataTable dataTable = new DataTable();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSprPozP_lst_partia";
				command.Transaction = transakcja;
				
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.AddWithValue("@dokspr_poz_id", dokspr_poz_id);
				command.Parameters.AddWithValue("@magazyn_id", magazyn_id);
				command.Parameters.AddWithValue("@towar_id", towar_id);
				if(partie != null && partie.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@partie", partie);
					parameter.TypeName = "dbo.dDokPozP";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataTable);
				}
			}
			return dataTable;
		}

		/// <summary>
		/// Fills a DataSet from rDokSpr with every result set the procedure returns. Setting
		/// Transaction before CommandType has no effect on the outcome.
		/// </summary>
		public static DataSet rDokSpr(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, long usr_id)
		{
			DataSet dataSet = new DataSet();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.Transaction = transakcja;
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "rDokSpr";
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.AddWithValue("@usr_id", usr_id);
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataSet);
				}
			}
			return dataSet;
		}

		/// <summary>
		/// Runs rDokSprDF with komputer_df_id, usr_id and a kwota given as text. It returns the
		/// first result set and copies blad and info once Fill has closed the reader.
		/// </summary>
		public static DataTable rDokSprDF(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, long komputer_df_id, long usr_id, string kwota, ref short blad, ref string info)
		{
			DataTable dataTable = new DataTable();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.Transaction = transakcja;
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "rDokSprDF";
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.AddWithValue("@komputer_df_id", komputer_df_id);
				command.Parameters.AddWithValue("@usr_id", usr_id);
				// kwota is a string, so AddWithValue sends nvarchar; any formatting of the amount
				// is done by the caller.
				command.Parameters.AddWithValue("@kwota", kwota);
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataTable);
				}
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
			return dataTable;
		}

		/// <summary>
		/// Same inputs as rDokSprDF apart from komputer_df_id, with no outputs; it returns the
		/// first result set of rDokSprTXT.
		/// </summary>
		public static DataTable rDokSprTXT(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, long usr_id, string kwota)
		{
			DataTable dataTable = new DataTable();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.Transaction = transakcja;
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "rDokSprTXT";
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.AddWithValue("@usr_id", usr_id);
				command.Parameters.AddWithValue("@kwota", kwota);
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataTable);
				}
			}
			return dataTable;
		}

		public static DataTable rZesSpr01(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dane, long towar_id, string opis, long magazyn_id, long rodzaj_id, long typ_rej_id)
		{
			DataTable dataTable = new DataTable();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.Transaction = transakcja;
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "rZesSpr01";
				if(dane != null && dane.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokSpr", dane);
					parameter.TypeName = "dbo.dDane";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				command.Parameters.AddWithValue("@towar_id", towar_id);
				command.Parameters.AddWithValue("@opis", opis);
				command.Parameters.AddWithValue("@magazyn_id", magazyn_id);
				command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				command.Parameters.AddWithValue("@typ_rej_id", typ_rej_id);
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					// Maps the adapter's default source name Table to rZesSpr01. rZesSpr03 uses
					// this same target name, and rZesSpr05 uses the one from rZesSpr02.
					adapter.TableMappings.Add("Table", "rZesSpr01");
					adapter.Fill(dataTable);
				}
			}
			return dataTable;
		}

		/// <summary>
		/// Same arguments and shape as rZesSpr01, but runs rZesSpr02.
		/// </summary>
		public static DataTable rZesSpr02(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dane, long towar_id, string opis, long magazyn_id, long rodzaj_id, long typ_rej_id)
		{
			DataTable dataTable = new DataTable();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.Transaction = transakcja;
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "rZesSpr02";
				if(dane != null && dane.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokSpr", dane);
					parameter.TypeName = "dbo.dDane";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				command.Parameters.AddWithValue("@towar_id", towar_id);
				command.Parameters.AddWithValue("@opis", opis);
				command.Parameters.AddWithValue("@magazyn_id", magazyn_id);
				command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				command.Parameters.AddWithValue("@typ_rej_id", typ_rej_id);
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.TableMappings.Add("Table", "rZesSpr02");
					adapter.Fill(dataTable);
				}
			}
			return dataTable;
		}

		/// <summary>
		/// Same arguments and shape as rZesSpr01, but runs rZesSpr03.
		/// </summary>
		public static DataTable rZesSpr03(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dane, long towar_id, string opis, long magazyn_id, long rodzaj_id, long typ_rej_id)
		{
			DataTable dataTable = new DataTable();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.Transaction = transakcja;
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "rZesSpr03";
				if(dane != null && dane.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokSpr", dane);
					parameter.TypeName = "dbo.dDane";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				command.Parameters.AddWithValue("@towar_id", towar_id);
				command.Parameters.AddWithValue("@opis", opis);
				command.Parameters.AddWithValue("@magazyn_id", magazyn_id);
				command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				command.Parameters.AddWithValue("@typ_rej_id", typ_rej_id);
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.TableMappings.Add("Table", "rZesSpr01");
					adapter.Fill(dataTable);
				}
			}
			return dataTable;
		}

		/// <summary>
		/// Takes the same filters as rZesSpr01 plus handlowiec_id, and adds no table mapping.
		/// </summary>
		public static DataTable rZesSpr04(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dane, long towar_id, string opis, long magazyn_id, long rodzaj_id, long typ_rej_id, long handlowiec_id)
		{
			DataTable dataTable = new DataTable();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.Transaction = transakcja;
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "rZesSpr04";
				if(dane != null && dane.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokSpr", dane);
					parameter.TypeName = "dbo.dDane";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				command.Parameters.AddWithValue("@towar_id", towar_id);
				command.Parameters.AddWithValue("@opis", opis);
				command.Parameters.AddWithValue("@magazyn_id", magazyn_id);
				command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				command.Parameters.AddWithValue("@typ_rej_id", typ_rej_id);
				command.Parameters.AddWithValue("@handlowiec_id", handlowiec_id);
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataTable);
				}
			}
			return dataTable;
		}

		/// <summary>
		/// Same arguments and shape as rZesSpr01, but runs rZesSpr05.
		/// </summary>
		public static DataTable rZesSpr05(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dane, long towar_id, string opis, long magazyn_id, long rodzaj_id, long typ_rej_id)
		{
			DataTable dataTable = new DataTable();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.Transaction = transakcja;
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "rZesSpr05";
				if(dane != null && dane.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokSpr", dane);
					parameter.TypeName = "dbo.dDane";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				command.Parameters.AddWithValue("@towar_id", towar_id);
				command.Parameters.AddWithValue("@opis", opis);
				command.Parameters.AddWithValue("@magazyn_id", magazyn_id);
				command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				command.Parameters.AddWithValue("@typ_rej_id", typ_rej_id);
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.TableMappings.Add("Table", "rZesSpr02");
					adapter.Fill(dataTable);
				}
			}
			return dataTable;
		}

		/// <summary>
		/// Returns every result set of rZesSpr06 in a DataSet rather than a single DataTable.
		/// rZesSpr07 and rZesSpr09 take identical arguments, and rZesSpr08 adds czy_uslugi.
		/// </summary>
		public static DataSet rZesSpr06(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dane, long towar_id, string opis, long magazyn_id, long rodzaj_id, long typ_rej_id)
		{
			DataSet dataSet = new DataSet();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.Transaction = transakcja;
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "rZesSpr06";
				if(dane != null && dane.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokSpr", dane);
					parameter.TypeName = "dbo.dDane";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				command.Parameters.AddWithValue("@towar_id", towar_id);
				command.Parameters.AddWithValue("@opis", opis);
				command.Parameters.AddWithValue("@magazyn_id", magazyn_id);
				command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				command.Parameters.AddWithValue("@typ_rej_id", typ_rej_id);
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataSet);
				}
			}
			return dataSet;
		}

		/// <summary>
		/// Same inputs and DataSet result as rZesSpr06, but runs rZesSpr07.
		/// </summary>
		public static DataSet rZesSpr07(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dane, long towar_id, string opis, long magazyn_id, long rodzaj_id, long typ_rej_id)
		{
			DataSet dataSet = new DataSet();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.Transaction = transakcja;
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "rZesSpr07";
				if(dane != null && dane.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokSpr", dane);
					parameter.TypeName = "dbo.dDane";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				command.Parameters.AddWithValue("@towar_id", towar_id);
				command.Parameters.AddWithValue("@opis", opis);
				command.Parameters.AddWithValue("@magazyn_id", magazyn_id);
				command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				command.Parameters.AddWithValue("@typ_rej_id", typ_rej_id);
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataSet);
				}
			}
			return dataSet;
		}

		/// <summary>
		/// Adds the czy_uslugi bit to the rZesSpr06 filters before filling the DataSet.
		/// </summary>
		public static DataSet rZesSpr08(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dane, long towar_id, string opis, long magazyn_id, long rodzaj_id, long typ_rej_id, bool czy_uslugi)
		{
			DataSet dataSet = new DataSet();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.Transaction = transakcja;
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "rZesSpr08";
				if(dane != null && dane.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokSpr", dane);
					parameter.TypeName = "dbo.dDane";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				command.Parameters.AddWithValue("@towar_id", towar_id);
				command.Parameters.AddWithValue("@opis", opis);
				command.Parameters.AddWithValue("@magazyn_id", magazyn_id);
				command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				command.Parameters.AddWithValue("@typ_rej_id", typ_rej_id);
				command.Parameters.AddWithValue("@czy_uslugi", czy_uslugi);
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataSet);
				}
			}
			return dataSet;
		}

		/// <summary>
		/// Same inputs and DataSet result as rZesSpr06, but runs rZesSpr09.
		/// </summary>
		public static DataSet rZesSpr09(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dane, long towar_id, string opis, long magazyn_id, long rodzaj_id, long typ_rej_id)
		{
			DataSet dataSet = new DataSet();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.Transaction = transakcja;
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "rZesSpr09";
				if(dane != null && dane.Count > 0)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@DokSpr", dane);
					parameter.TypeName = "dbo.dDane";
					parameter.SqlDbType = SqlDbType.Structured;
				}
				command.Parameters.AddWithValue("@towar_id", towar_id);
				command.Parameters.AddWithValue("@opis", opis);
				command.Parameters.AddWithValue("@magazyn_id", magazyn_id);
				command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				command.Parameters.AddWithValue("@typ_rej_id", typ_rej_id);
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataSet);
				}
			}
			return dataSet;
		}

		/// <summary>
		/// Fills a DataSet from rDokSprKor for one dokspr_id and usr_id, keeping every result set.
		/// </summary>
		public static DataSet rDokSprKor(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, long usr_id)
		{
			DataSet dataSet = new DataSet();
			using(SqlCommand command = connection.CreateCommand())
			{
				command.Transaction = transakcja;
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "rDokSprKor";
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.AddWithValue("@usr_id", usr_id);
				using(SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataSet);
				}
			}
			return dataSet;
		}

		/// <summary>
		/// Runs pDokSprPlatTP with kwota, komputer_tp_id, platnosc_tid and the czy_manual and
		/// czy_blad flags. It returns the procedure's dokspr_plat_tp_id through the InputOutput
		/// argument, along with blad and info.
		/// </summary>
		public static void pDokSprPlatTP(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long dokspr_plat_tp_id, long dokspr_id, long usr_id, decimal kwota, long komputer_tp_id, string platnosc_tid, bool czy_manual, bool czy_blad, ref short blad, ref string info)
		{
			using(SqlCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "pDokSprPlatTP";
				command.Transaction = transakcja;
				command.Parameters.AddWithValue("@dokspr_plat_tp_id", dokspr_plat_tp_id).Direction = ParameterDirection.InputOutput;
				command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				command.Parameters.AddWithValue("@usr_id", usr_id);
				command.Parameters.AddWithValue("@kwota", kwota);
				command.Parameters.AddWithValue("@komputer_tp_id", komputer_tp_id);
				command.Parameters.AddWithValue("@platnosc_tid", platnosc_tid);
				command.Parameters.AddWithValue("@czy_manual", czy_manual);
				command.Parameters.AddWithValue("@czy_blad", czy_blad);
				command.Parameters.Add("@blad", SqlDbType.SmallInt);
				command.Parameters["@blad"].Direction = ParameterDirection.Output;
				command.Parameters.Add("@info", SqlDbType.VarChar, 250);
				command.Parameters["@info"].Direction = ParameterDirection.Output;
				using(SqlDataReader reader = command.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				// The caller's dokspr_plat_tp_id is replaced by the procedure's value; a NULL
				// there throws before blad and info are copied.
				dokspr_plat_tp_id = (long)command.Parameters["@dokspr_plat_tp_id"].Value;
				blad = (short)command.Parameters["@blad"].Value;
				info = (string)command.Parameters["@info"].Value;
			}
		}
		
		/// <summary>
		/// Turns every remaining row of the reader's current result set into a DokSpr. Columns are
		/// located once by name from the schema table, so their order in the query does not matter
		/// and extra columns are ignored. The reader is advanced to the end of that result set but
		/// not closed or disposed.
		/// </summary>
		public static List<DokSpr> Parse(IDataReader reader)
		{
			List<DokSpr> result = new List<DokSpr>();
			// A value of -1 marks a column the reader does not return; the matching field then
			// gets its default for every row.
			int _IDX_dokspr_id = -1;
			int _IDX_rodzaj_id = -1;
			int _IDX_status_id = -1;
			int _IDX_czy_paragon = -1;
			int _IDX_czy_faktura = -1;
			int _IDX_czy_korekta = -1;
			int _IDX_czy_brutto = -1;
			int _IDX_czy_zaliczka = -1;
			int _IDX_czy_skoryg = -1;
			int _IDX_czy_fisk = -1;
			int _IDX_dokspr_id_kor = -1;
			int _IDX_maska = -1;
			int _IDX_numer = -1;
			int _IDX_platnosc_typ_id = -1;
			int _IDX_firma_bank = -1;
			int _IDX_firma_konto = -1;
			int _IDX_kontrahent_id = -1;
			int _IDX_symbol = -1;
			int _IDX_data_wys = -1;
			int _IDX_data_spr = -1;
			int _IDX_data_pla = -1;
			int _IDX_platnosc = -1;
			int _IDX_kontrahent_nazwa = -1;
			int _IDX_kontrahent_nip = -1;
			int _IDX_kontrahent_pesel = -1;
			int _IDX_netto = -1;
			int _IDX_vat = -1;
			int _IDX_brutto = -1;
			int _IDX_opis = -1;
			int _IDX_data_ksi = -1;
			int _IDX_data_rej = -1;
			int _IDX_kontrahent_adres = -1;
			int _IDX_komputer = -1;
			int _IDX_usr_ins = -1;
			int _IDX_data_ins = -1;
			int _IDX_fisk_data = -1;
			int _IDX_fisk_usr = -1;
			int _IDX_fisk_config = -1;
			int _IDX_paragony = -1;
			// In a SqlDataReader schema table, item 0 is ColumnName and item 1 is ColumnOrdinal,
			// which is what the switch below relies on.
			DataTable Schema = reader.GetSchemaTable();
			foreach (DataRow row in Schema.Rows)
			{
				// Names are compared exactly, including case, so a column aliased Dokspr_ID would
				// not match and its field would fall back to the default.
				string columnName = row[0].ToString();
				switch(columnName)
				{
					// If two columns share a name, the later one in the schema wins, because each
					// match overwrites the stored index.
					case "dokspr_id" : _IDX_dokspr_id = (int)row[1]; break;
					case "rodzaj_id" : _IDX_rodzaj_id = (int)row[1]; break;
					case "status_id" : _IDX_status_id = (int)row[1]; break;
					case "czy_paragon" : _IDX_czy_paragon = (int)row[1]; break;
					case "czy_faktura" : _IDX_czy_faktura = (int)row[1]; break;
					case "czy_korekta" : _IDX_czy_korekta = (int)row[1]; break;
					case "czy_brutto" : _IDX_czy_brutto = (int)row[1]; break;
					case "czy_zaliczka" : _IDX_czy_zaliczka = (int)row[1]; break;
					case "czy_skoryg" : _IDX_czy_skoryg = (int)row[1]; break;
					case "czy_fisk" : _IDX_czy_fisk = (int)row[1]; break;
					case "dokspr_id_kor" : _IDX_dokspr_id_kor = (int)row[1]; break;
					case "maska" : _IDX_maska = (int)row[1]; break;
					case "numer" : _IDX_numer = (int)row[1]; break;
					case "platnosc_typ_id" : _IDX_platnosc_typ_id = (int)row[1]; break;
					case "firma_bank" : _IDX_firma_bank = (int)row[1]; break;
					case "firma_konto" : _IDX_firma_konto = (int)row[1]; break;
					case "kontrahent_id" : _IDX_kontrahent_id = (int)row[1]; break;
					case "symbol" : _IDX_symbol = (int)row[1]; break;
					case "data_wys" : _IDX_data_wys = (int)row[1]; break;
					case "data_spr" : _IDX_data_spr = (int)row[1]; break;
					case "data_pla" : _IDX_data_pla = (int)row[1]; break;
					case "platnosc" : _IDX_platnosc = (int)row[1]; break;
					case "kontrahent_nazwa" : _IDX_kontrahent_nazwa = (int)row[1]; break;
					case "kontrahent_nip" : _IDX_kontrahent_nip = (int)row[1]; break;
					case "kontrahent_pesel" : _IDX_kontrahent_pesel = (int)row[1]; break;
					case "netto" : _IDX_netto = (int)row[1]; break;
					case "vat" : _IDX_vat = (int)row[1]; break;
					case "brutto" : _IDX_brutto = (int)row[1]; break;
					case "opis" : _IDX_opis = (int)row[1]; break;
					case "data_ksi" : _IDX_data_ksi = (int)row[1]; break;
					case "data_rej" : _IDX_data_rej = (int)row[1]; break;
					case "kontrahent_adres" : _IDX_kontrahent_adres = (int)row[1]; break;
					case "komputer" : _IDX_komputer = (int)row[1]; break;
					case "usr_ins" : _IDX_usr_ins = (int)row[1]; break;
					case "data_ins" : _IDX_data_ins = (int)row[1]; break;
					case "fisk_data" : _IDX_fisk_data = (int)row[1]; break;
					case "fisk_usr" : _IDX_fisk_usr = (int)row[1]; break;
					case "fisk_config" : _IDX_fisk_config = (int)row[1]; break;
					case "paragony" : _IDX_paragony = (int)row[1]; break;
				}
			}
			// Worked case: with columns dokspr_id, symbol and brutto at ordinals 0, 1 and 2, a row
			// (15, NULL, 123.45) yields Dokspr_id 15, an empty Symbol, Brutto 123.45, Data_wys
			// DateTime.MinValue and every other field at its default.
			while (reader.Read())
			{
				// A fresh record per row, built through the private constructor, so no value
				// carries over from the previous row.
				DokSpr record = new DokSpr();
				// Each cast unboxes the exact CLR type, so a column that comes back as int instead
				// of bigint throws InvalidCastException rather than being converted.
				record._dokspr_id = _IDX_dokspr_id >= 0 && !reader.IsDBNull(_IDX_dokspr_id) ? (System.Int64)reader[_IDX_dokspr_id] : 0;
				record._rodzaj_id = _IDX_rodzaj_id >= 0 && !reader.IsDBNull(_IDX_rodzaj_id) ? (long)reader[_IDX_rodzaj_id] : 0;
				record._status_id = _IDX_status_id >= 0 && !reader.IsDBNull(_IDX_status_id) ? (long)reader[_IDX_status_id] : 0;
				// bit columns unbox to bool; a NULL or missing flag reads as false.
				record._czy_paragon = _IDX_czy_paragon >= 0 && !reader.IsDBNull(_IDX_czy_paragon) ? (bool)reader[_IDX_czy_paragon] : false;
				record._czy_faktura = _IDX_czy_faktura >= 0 && !reader.IsDBNull(_IDX_czy_faktura) ? (bool)reader[_IDX_czy_faktura] : false;
				record._czy_korekta = _IDX_czy_korekta >= 0 && !reader.IsDBNull(_IDX_czy_korekta) ? (bool)reader[_IDX_czy_korekta] : false;
				record._czy_brutto = _IDX_czy_brutto >= 0 && !reader.IsDBNull(_IDX_czy_brutto) ? (bool)reader[_IDX_czy_brutto] : false;
				record._czy_zaliczka = _IDX_czy_zaliczka >= 0 && !reader.IsDBNull(_IDX_czy_zaliczka) ? (bool)reader[_IDX_czy_zaliczka] : false;
				record._czy_skoryg = _IDX_czy_skoryg >= 0 && !reader.IsDBNull(_IDX_czy_skoryg) ? (bool)reader[_IDX_czy_skoryg] : false;
				record._czy_fisk = _IDX_czy_fisk >= 0 && !reader.IsDBNull(_IDX_czy_fisk) ? (bool)reader[_IDX_czy_fisk] : false;
				record._dokspr_id_kor = _IDX_dokspr_id_kor >= 0 && !reader.IsDBNull(_IDX_dokspr_id_kor) ? (long)reader[_IDX_dokspr_id_kor] : 0;
				// Text columns default to the empty string, so NULL and empty text look the same
				// afterwards.
				record._maska = _IDX_maska >= 0 && !reader.IsDBNull(_IDX_maska) ? (string)reader[_IDX_maska] : "";
				record._numer = _IDX_numer >= 0 && !reader.IsDBNull(_IDX_numer) ? (System.Int32)reader[_IDX_numer] : 0;
				record._platnosc_typ_id = _IDX_platnosc_typ_id >= 0 && !reader.IsDBNull(_IDX_platnosc_typ_id) ? (long)reader[_IDX_platnosc_typ_id] : 0;
				record._firma_bank = _IDX_firma_bank >= 0 && !reader.IsDBNull(_IDX_firma_bank) ? (string)reader[_IDX_firma_bank] : "";
				record._firma_konto = _IDX_firma_konto >= 0 && !reader.IsDBNull(_IDX_firma_konto) ? (string)reader[_IDX_firma_konto] : "";
				record._kontrahent_id = _IDX_kontrahent_id >= 0 && !reader.IsDBNull(_IDX_kontrahent_id) ? (System.Int64)reader[_IDX_kontrahent_id] : 0;
				record._symbol = _IDX_symbol >= 0 && !reader.IsDBNull(_IDX_symbol) ? (string)reader[_IDX_symbol] : "";
				// A missing or NULL date becomes DateTime.MinValue.
				record._data_wys = _IDX_data_wys >= 0 && !reader.IsDBNull(_IDX_data_wys) ? (DateTime)reader[_IDX_data_wys] : DateTime.MinValue;
				record._data_spr = _IDX_data_spr >= 0 && !reader.IsDBNull(_IDX_data_spr) ? (DateTime)reader[_IDX_data_spr] : DateTime.MinValue;
				record._data_pla = _IDX_data_pla >= 0 && !reader.IsDBNull(_IDX_data_pla) ? (DateTime)reader[_IDX_data_pla] : DateTime.MinValue;
				record._platnosc = _IDX_platnosc >= 0 && !reader.IsDBNull(_IDX_platnosc) ? (string)reader[_IDX_platnosc] : "";
				record._kontrahent_nazwa = _IDX_kontrahent_nazwa >= 0 && !reader.IsDBNull(_IDX_kontrahent_nazwa) ? (string)reader[_IDX_kontrahent_nazwa] : "";
				record._kontrahent_nip = _IDX_kontrahent_nip >= 0 && !reader.IsDBNull(_IDX_kontrahent_nip) ? (string)reader[_IDX_kontrahent_nip] : "";
				record._kontrahent_pesel = _IDX_kontrahent_pesel >= 0 && !reader.IsDBNull(_IDX_kontrahent_pesel) ? (string)reader[_IDX_kontrahent_pesel] : "";
				// Both money and decimal columns unbox to decimal, and NULL gives decimal.Zero.
				record._netto = _IDX_netto >= 0 && !reader.IsDBNull(_IDX_netto) ? (decimal)reader[_IDX_netto] : decimal.Zero;
				record._vat = _IDX_vat >= 0 && !reader.IsDBNull(_IDX_vat) ? (decimal)reader[_IDX_vat] : decimal.Zero;
				record._brutto = _IDX_brutto >= 0 && !reader.IsDBNull(_IDX_brutto) ? (decimal)reader[_IDX_brutto] : decimal.Zero;
				record._opis = _IDX_opis >= 0 && !reader.IsDBNull(_IDX_opis) ? (string)reader[_IDX_opis] : "";
				record._data_ksi = _IDX_data_ksi >= 0 && !reader.IsDBNull(_IDX_data_ksi) ? (DateTime)reader[_IDX_data_ksi] : DateTime.MinValue;
				record._data_rej = _IDX_data_rej >= 0 && !reader.IsDBNull(_IDX_data_rej) ? (DateTime)reader[_IDX_data_rej] : DateTime.MinValue;
				record._kontrahent_adres = _IDX_kontrahent_adres >= 0 && !reader.IsDBNull(_IDX_kontrahent_adres) ? (string)reader[_IDX_kontrahent_adres] : "";
				record._komputer = _IDX_komputer >= 0 && !reader.IsDBNull(_IDX_komputer) ? (string)reader[_IDX_komputer] : "";
				record._usr_ins = _IDX_usr_ins >= 0 && !reader.IsDBNull(_IDX_usr_ins) ? (string)reader[_IDX_usr_ins] : "";
				record._data_ins = _IDX_data_ins >= 0 && !reader.IsDBNull(_IDX_data_ins) ? (DateTime)reader[_IDX_data_ins] : DateTime.MinValue;
				record._fisk_data = _IDX_fisk_data >= 0 && !reader.IsDBNull(_IDX_fisk_data) ? (DateTime)reader[_IDX_fisk_data] : DateTime.MinValue;
				record._fisk_usr = _IDX_fisk_usr >= 0 && !reader.IsDBNull(_IDX_fisk_usr) ? (string)reader[_IDX_fisk_usr] : "";
				record._fisk_config = _IDX_fisk_config >= 0 && !reader.IsDBNull(_IDX_fisk_config) ? (string)reader[_IDX_fisk_config] : "";
				record._paragony = _IDX_paragony >= 0 && !reader.IsDBNull(_IDX_paragony) ? (string)reader[_IDX_paragony] : "";
				result.Add(record);
			}
			// An empty result set gives an empty list, never null.
			return result;
		}
	}
}
