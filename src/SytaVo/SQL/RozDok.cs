/*
 * Gives C# code access to a family of SQL Server stored procedures and maps result rows into
 * RozDok objects. Every stored-procedure wrapper follows the same steps. It builds a SqlCommand
 * from the supplied connection, enlists it in the caller's transaction and binds inputs by name.
 * It then either drains a reader to reach the output parameters or fills a DataTable from the
 * procedure's result. The wrappers that declare blad and info hand those outputs back through ref
 * arguments and never act on them, so the caller must check blad and decide whether to commit or
 * roll back the transaction it owns. Parse turns any IDataReader whose column names match the
 * fields into a list of RozDok, using defaults for absent or NULL columns.
 */
namespace SytaVo.SQL {
	using ZenriBex;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.SqlClient;
	using System.Windows.Forms;
	
	
	/// <summary>
	/// Holds 22 values read from one result row, exposed through plain get/set properties with no
	/// validation. The static members below do not use any instance state. Parse is the only member
	/// that creates objects from query data.
	/// </summary>
	internal class RozDok {
		
		#region Private fields for storing property values (Fields)
		
		/// <summary>
		/// Parse leaves this at 0 when the result set has no rozdok_id column or the value is NULL,
		/// so a 0 here cannot be told apart from a missing key.
		/// </summary>
		private long _rozdok_id;
		
		/// <summary>
		/// The bool flags default to false when Parse finds no column or a NULL, so false also
		/// stands for "not returned".
		/// </summary>
		private bool _czy_rozliczony;
		
		private bool _czy_kompensata;
		
		private long _obiekt_id;
		
		private long _kontrahent_id;
		
		private long _ewdnag_id;
		
		private long _dokspr_id;
		
		private long _dokzak_id;
		
		private long _platnosc_typ_id;
		
		private bool _czy_gotowka;
		
		/// <summary>
		/// Parse stores an empty string rather than null for a missing or NULL column, but the
		/// public constructor and setters accept null. Code reading Symbol, Platnosc, Opis or Info
		/// should therefore not assume a non-null value.
		/// </summary>
		private string _symbol;
		
		/// <summary>
		/// Date fields default to DateTime.MinValue when Parse finds no value. That value lies
		/// outside the SqlDbType.DateTime range, so it cannot be sent back through the wrappers'
		/// date parameters without an error at execution.
		/// </summary>
		private DateTime _data_dok;
		
		private DateTime _data_pla;
		
		private string _platnosc;
		
		private DateTime _data_zap;
		
		private DateTime _data_vat;
		
		private DateTime _data_pod;
		
		/// <summary>
		/// Amounts are read by unboxing, so the source column must come back as a CLR decimal
		/// (decimal, numeric or money in SQL Server). Nothing in this class computes one amount
		/// from the others.
		/// </summary>
		private decimal _kwota_all;
		
		private decimal _kwota_zap;
		
		private decimal _kwota_poz;
		
		private string _opis;
		
		private string _info;
		
		#endregion Private fields for storing property values (Fields)
		
		#region Public properties exposing fields
		
		/// <summary>
		/// Each property reads or writes its backing field directly, with no change notification,
		/// range check or null check.
		/// </summary>
		public long Rozdok_id {
			get {
				return this._rozdok_id;
			}
			set {
				this._rozdok_id = value;
			}
		}
		
		public bool Czy_rozliczony {
			get {
				return this._czy_rozliczony;
			}
			set {
				this._czy_rozliczony = value;
			}
		}
		
		public bool Czy_kompensata {
			get {
				return this._czy_kompensata;
			}
			set {
				this._czy_kompensata = value;
			}
		}
		
		public long Obiekt_id {
			get {
				return this._obiekt_id;
			}
			set {
				this._obiekt_id = value;
			}
		}
		
		public long Kontrahent_id {
			get {
				return this._kontrahent_id;
			}
			set {
				this._kontrahent_id = value;
			}
		}
		
		public long Ewdnag_id {
			get {
				return this._ewdnag_id;
			}
			set {
				this._ewdnag_id = value;
			}
		}
		
		public long Dokspr_id {
			get {
				return this._dokspr_id;
			}
			set {
				this._dokspr_id = value;
			}
		}
		
		public long Dokzak_id {
			get {
				return this._dokzak_id;
			}
			set {
				this._dokzak_id = value;
			}
		}
		
		public long Platnosc_typ_id {
			get {
				return this._platnosc_typ_id;
			}
			set {
				this._platnosc_typ_id = value;
			}
		}
		
		public bool Czy_gotowka {
			get {
				return this._czy_gotowka;
			}
			set {
				this._czy_gotowka = value;
			}
		}
		
		public string Symbol {
			get {
				return this._symbol;
			}
			set {
				this._symbol = value;
			}
		}
		
		public DateTime Data_dok {
			get {
				return this._data_dok;
			}
			set {
				this._data_dok = value;
			}
		}
		
		public DateTime Data_pla {
			get {
				return this._data_pla;
			}
			set {
				this._data_pla = value;
			}
		}
		
		public string Platnosc {
			get {
				return this._platnosc;
			}
			set {
				this._platnosc = value;
			}
		}
		
		public DateTime Data_zap {
			get {
				return this._data_zap;
			}
			set {
				this._data_zap = value;
			}
		}
		
		public DateTime Data_vat {
			get {
				return this._data_vat;
			}
			set {
				this._data_vat = value;
			}
		}
		
		public DateTime Data_pod {
			get {
				return this._data_pod;
			}
			set {
				this._data_pod = value;
			}
		}
		
		public decimal Kwota_all {
			get {
				return this._kwota_all;
			}
			set {
				this._kwota_all = value;
			}
		}
		
		public decimal Kwota_zap {
			get {
				return this._kwota_zap;
			}
			set {
				this._kwota_zap = value;
			}
		}
		
		public decimal Kwota_poz {
			get {
				return this._kwota_poz;
			}
			set {
				this._kwota_poz = value;
			}
		}
		
		public string Opis {
			get {
				return this._opis;
			}
			set {
				this._opis = value;
			}
		}
		
		public string Info {
			get {
				return this._info;
			}
			set {
				this._info = value;
			}
		}
		#endregion Public properties exposing fields


		/// <summary>
		/// Parse uses this constructor and assigns every field directly afterwards. Because it is
		/// private, code outside the class can only create instances through the 22-argument
		/// constructor.
		/// </summary>
		private RozDok() {
		}

		/// <summary>
		/// Copies each argument into its field unchanged. Strings may be null here, unlike the
		/// empty-string defaults Parse produces, and dates may be any DateTime.
		/// </summary>
		public RozDok(long rozdok_id, bool czy_rozliczony, bool czy_kompensata, long obiekt_id, long kontrahent_id, long ewdnag_id, long dokspr_id, long dokzak_id, long platnosc_typ_id, bool czy_gotowka, string symbol, DateTime data_dok, DateTime data_pla, string platnosc, DateTime data_zap, DateTime data_vat, DateTime data_pod, decimal kwota_all, decimal kwota_zap, decimal kwota_poz, string opis, string info) {
			this._rozdok_id = rozdok_id;
			this._czy_rozliczony = czy_rozliczony;
			this._czy_kompensata = czy_kompensata;
			this._obiekt_id = obiekt_id;
			this._kontrahent_id = kontrahent_id;
			this._ewdnag_id = ewdnag_id;
			this._dokspr_id = dokspr_id;
			this._dokzak_id = dokzak_id;
			this._platnosc_typ_id = platnosc_typ_id;
			this._czy_gotowka = czy_gotowka;
			this._symbol = symbol;
			this._data_dok = data_dok;
			this._data_pla = data_pla;
			this._platnosc = platnosc;
			this._data_zap = data_zap;
			this._data_vat = data_vat;
			this._data_pod = data_pod;
			this._kwota_all = kwota_all;
			this._kwota_zap = kwota_zap;
			this._kwota_poz = kwota_poz;
			this._opis = opis;
			this._info = info;
		}
        
        #region Metody

        /// <summary>
        /// Tworzenie rozrachunków na podstawie faktur
        /// </summary>
        public static void pRozDok(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long rozdok_id, long obiekt_id, long ewdnag_id, long kontrahent_id, long dokspr_id, long dokzak_id, string symbol, DateTime data_dok, DateTime data_pla, long platnosc_typ_id, decimal wartosc, ref Int16 blad, ref string info) {

            // The using block disposes only the command. The connection and the transaction belong
            // to the caller, who must keep both open for the call and then commit or roll back.
            using (SqlCommand cmd = connection.CreateCommand()) {

                cmd.CommandType=CommandType.StoredProcedure;
                cmd.CommandText = "pRozDok";
                // SqlClient refuses to run a command on a connection that has a pending local
                // transaction unless the command is enlisted in it. A null transakcja therefore
                // works only when no transaction is open.
                cmd.Transaction = transakcja;

                // InputOutput means the caller's current rozdok_id goes in and is replaced by
                // whatever the procedure writes back. AddWithValue infers BigInt from long, which
                // is why the read-back below can unbox straight to long.
                cmd.Parameters.AddWithValue("@rozdok_id", rozdok_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.AddWithValue("@ewdnag_id", ewdnag_id);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                cmd.Parameters.AddWithValue("@dokspr_id", dokspr_id);
                cmd.Parameters.AddWithValue("@dokzak_id", dokzak_id);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@data_dok", data_dok);
                cmd.Parameters.AddWithValue("@data_pla", data_pla);
                cmd.Parameters.AddWithValue("@platnosc_typ_id", platnosc_typ_id);
                cmd.Parameters.AddWithValue("@wartosc", wartosc);


                // blad and info are pure outputs with no input value. blad is SmallInt to match
                // the Int16 ref argument it is copied into.
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                // The size of 250 is declared to the server, so a longer message from the
                // procedure arrives cut to 250 characters.
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Output parameter values become available only after the reader is closed. That
                // is why the reader is opened, advanced once and closed before any output is read;
                // any rows the procedure returns are discarded.
                using (SqlDataReader dr = cmd.ExecuteReader()) {
                    dr.Read();
                    dr.Close();
                }

                // These are unboxing casts and expect the procedure to set every output. A NULL
                // output comes back as DBNull.Value, and the cast then throws
                // InvalidCastException.
                rozdok_id = (long)cmd.Parameters["@rozdok_id"].Value;

                // blad is handed back without being checked here, so an error the procedure
                // reports this way raises no exception. The caller must test it.
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Dodawanie rozrachunków
        /// </summary>
        public static void pRozDokAdd(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long rozdok_id, long obiekt_id, long kontrahent_id, string symbol, DateTime data_dok, long platnosc_typ_id, DateTime data_pla, decimal wartosc, decimal split_netto, decimal split_vat, string opis, string usr_ins, ref Int16 blad, ref string info) {

            // Follows the same call pattern as pRozDok but sends opis, usr_ins, split_netto and
            // split_vat in place of ewdnag_id, dokspr_id and dokzak_id. The order of the C#
            // arguments differs from pRozDok, with platnosc_typ_id before data_pla.
            using (SqlCommand cmd = connection.CreateCommand()) {

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pRozDokAdd";
                cmd.Transaction = transakcja;

                // The caller's rozdok_id goes in and is overwritten by the procedure's output once
                // the reader is closed.
                cmd.Parameters.AddWithValue("@rozdok_id", rozdok_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@data_dok", data_dok);
                cmd.Parameters.AddWithValue("@platnosc_typ_id", platnosc_typ_id);
                cmd.Parameters.AddWithValue("@data_pla", data_pla);
                cmd.Parameters.AddWithValue("@wartosc", wartosc);
                // Both split amounts are sent exactly as given. Nothing here checks how they
                // relate to wartosc.
                cmd.Parameters.AddWithValue("@split_netto", split_netto);
                cmd.Parameters.AddWithValue("@split_vat", split_vat);
                // If opis or usr_ins is null, the parameter's Value is null, which SqlClient
                // treats as not supplied. The procedure's own default then applies, or the call
                // fails if the procedure has none.
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);


                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Closing the reader is what makes the output parameters readable in the lines
                // after this block.
                using (SqlDataReader dr = cmd.ExecuteReader()) {
                    dr.Read();
                    dr.Close();
                }

                // Read back only after the reader block has ended. The value is the key the
                // procedure reported, not the one passed in.
                rozdok_id = (long)cmd.Parameters["@rozdok_id"].Value;

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Usuwanie rozrachunków
        /// </summary>
        public static void pRozDok_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long rozdok_id, long obiekt_id, long ewdnag_id, long dokspr_id, long dokzak_id, ref Int16 blad, ref string info) {

            // Every argument besides blad and info is input only. No key comes back, so rozdok_id
            // is passed by value here.
            using (SqlCommand cmd = connection.CreateCommand()) {

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pRozDok_del";
                cmd.Transaction = transakcja;

                // All five ids are sent even when they are zero. This method does not choose among
                // them; the procedure decides which ones it uses.
                cmd.Parameters.AddWithValue("@rozdok_id", rozdok_id);
                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.AddWithValue("@ewdnag_id", ewdnag_id);
                cmd.Parameters.AddWithValue("@dokspr_id", dokspr_id);
                cmd.Parameters.AddWithValue("@dokzak_id", dokzak_id);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Same drain-and-close step as the other wrappers, needed before blad and info
                // hold their values.
                using (SqlDataReader dr = cmd.ExecuteReader()) {
                    dr.Read();
                    dr.Close();
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Modyfikacja daty płatności
        /// </summary>
        public static void pRozDokDataPla(RalberiaSQLConnection connection, SqlTransaction transakcja, long rozdok_id, DateTime data_pla, string usr_ins, ref Int16 blad, ref string info) {

            // Sends one new due date for one rozdok_id, together with the user name, and gets back
            // only blad and info.
            using (SqlCommand cmd = connection.CreateCommand()) {

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pRozDokDataPla";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@rozdok_id", rozdok_id);
                // data_pla is inferred as SqlDbType.DateTime. A value such as DateTime.MinValue is
                // outside that type's range and fails when the command executes.
                cmd.Parameters.AddWithValue("@data_pla", data_pla);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader dr = cmd.ExecuteReader()) {
                    dr.Read();
                    dr.Close();
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Rozliczanie rozrachunków
        /// </summary>
        public static void pRozDokRoz(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long rozlicz_id, long rozdok_id, long rozpla_id, string usr_ins, ref Int16 blad, ref string info) {

            // Passes one rozdok_id and one rozpla_id to pRozDokRoz. rozlicz_id is InputOutput, so
            // the caller receives the key the procedure writes back.
            using (SqlCommand cmd = connection.CreateCommand()) {

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pRozDokRoz";
                cmd.Transaction = transakcja;

                // The incoming rozlicz_id is sent as is and replaced after execution, following
                // the same InputOutput rule as rozdok_id in pRozDok.
                cmd.Parameters.AddWithValue("@rozlicz_id", rozlicz_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@rozdok_id", rozdok_id);
                cmd.Parameters.AddWithValue("@rozpla_id", rozpla_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader dr = cmd.ExecuteReader()) {
                    dr.Read();
                    dr.Close();
                }

                // Read only after the reader is closed. This is the kind of id pRozDokRoz_del
                // takes as its rozlicz_id argument.
                rozlicz_id = (long)cmd.Parameters["@rozlicz_id"].Value;

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Usuwanie rozliczeń
        /// </summary>
        public static void pRozDokRoz_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long rozlicz_id, long dokzak_id, long dokspr_id, string usr_nazwa, ref Int16 blad, ref string info) {

            // The user name is sent as @usr_nazwa rather than @usr_ins. Parameters bind by name,
            // so this spelling must match the procedure's declaration.
            using (SqlCommand cmd = connection.CreateCommand()) {

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pRozDokRoz_del";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@rozlicz_id", rozlicz_id);
                cmd.Parameters.AddWithValue("@dokzak_id", dokzak_id);
                cmd.Parameters.AddWithValue("@dokspr_id", dokspr_id);
                cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Drained and closed before the outputs are read, exactly as in the other writing
                // wrappers.
                using (SqlDataReader dr = cmd.ExecuteReader()) {
                    dr.Read();
                    dr.Close();
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Dodanie płatności
        /// </summary>
        public static void pRozPla(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long rozpla_id, bool czy_kasa, bool czy_bank, long obiekt_id, long doknag_id, long kontrahent_id, string dokument, string symbol, long dokkas_id, long dokban_id, DateTime data, decimal wartosc, ref Int16 blad, ref string info) {

            // Sends both czy_kasa and czy_bank along with dokkas_id and dokban_id. Nothing here
            // enforces that only one flag is true or that the matching id is non-zero.
            using (SqlCommand cmd = connection.CreateCommand()) {

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pRozPla";
                cmd.Transaction = transakcja;

                // The caller's rozpla_id goes in and the procedure's value replaces it. A returned
                // key of this kind is what pRozDokRoz accepts as rozpla_id.
                cmd.Parameters.AddWithValue("@rozpla_id", rozpla_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@czy_kasa", czy_kasa);
                cmd.Parameters.AddWithValue("@czy_bank", czy_bank);
                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.AddWithValue("@doknag_id", doknag_id);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                cmd.Parameters.AddWithValue("@dokument", dokument);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@dokkas_id", dokkas_id);
                cmd.Parameters.AddWithValue("@dokban_id", dokban_id);
                cmd.Parameters.AddWithValue("@data", data);
                cmd.Parameters.AddWithValue("@wartosc", wartosc);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Drained and closed before the outputs are read, so that rozpla_id, blad and info
                // hold the procedure's values.
                using (SqlDataReader dr = cmd.ExecuteReader()) {
                    dr.Read();
                    dr.Close();
                }

                rozpla_id = (long)cmd.Parameters["@rozpla_id"].Value;

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Dodanie płatności (z podpięciem kilku dokumentów)
        /// </summary>
        public static DataTable pRozPla_add(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long rozpla_id, SytaVo.SQL.Typy.DDane dRozDok, long platnosc_typ_id, DateTime data, decimal wartosc, string opis, string usr_ins, ref Int16 blad, ref string info) {

            // Created outside the using block so that it outlives the command and can be returned
            // to the caller.
            DataTable dTab = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand()) {

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pRozPla_add";
                cmd.Transaction = transakcja;

                // InputOutput, so after Fill the ref rozpla_id holds the value the procedure
                // reports.
                cmd.Parameters.AddWithValue("@rozpla_id", rozpla_id).Direction = ParameterDirection.InputOutput;

                // The table-valued parameter is added only when dRozDok has at least one entry.
                // When dRozDok is null or empty the parameter is left out, and SQL Server then
                // treats that table parameter as an empty table.
                if (dRozDok != null && dRozDok.Count > 0) {
                    var pm_dRozDok = cmd.Parameters.AddWithValue("@dRozDok", dRozDok);
                    // TypeName must name an existing user-defined table type in the database, and
                    // the values dRozDok supplies must fit that type's columns.
                    pm_dRozDok.TypeName = "dbo.dDane";
                    // Structured marks the parameter as table-valued. It is set explicitly rather
                    // than relying on whatever type AddWithValue inferred.
                    pm_dRozDok.SqlDbType = SqlDbType.Structured;
                }

                cmd.Parameters.AddWithValue("@platnosc_typ_id", platnosc_typ_id);
                cmd.Parameters.AddWithValue("@data", data);
                cmd.Parameters.AddWithValue("@wartosc", wartosc);
                // As in pRozDokAdd, a null opis or usr_ins counts as not supplied rather than as
                // SQL NULL.
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Fill loads the procedure's first result set into dTab and closes its own reader,
                // so the output parameters can be read afterwards. The caller gets back both the
                // rows and the outputs.
                using (SqlDataAdapter da = new SqlDataAdapter(cmd)) {
                    da.Fill(dTab);
                }

                // Unboxed as long, matching the BigInt inferred when the parameter was added. If
                // the procedure leaves it NULL the cast throws.
                rozpla_id = (long)cmd.Parameters["@rozpla_id"].Value;

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }

            return (dTab);
        }


        /// <summary>
        /// Aktualizacja danych nagłówkowych płatności
        /// </summary>
        public static void pRozPla_edit(RalberiaSQLConnection connection, SqlTransaction transakcja, long rozpla_id, long obiekt_id, ref Int16 blad, ref string info) {

            // Passes only rozpla_id and obiekt_id, so obiekt_id is the only new value this call
            // can carry to the procedure.
            using (SqlCommand cmd = connection.CreateCommand()) {

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pRozPla_edit";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@rozpla_id", rozpla_id);
                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Same drain-and-close step as the other wrappers, needed before blad and info can
                // be read.
                using (SqlDataReader dr = cmd.ExecuteReader()) {
                    dr.Read();
                    dr.Close();
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Aktualizacja daty zapłaty
        /// </summary>
        public static void pRozDokZap(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, long dokzak_id, long usr_id, string usr_ins, ref Int16 blad, ref string info) {

            // Identifies its target by the document ids dokspr_id and dokzak_id rather than by a
            // rozdok_id. It passes both the numeric usr_id and the name usr_ins.
            using (SqlCommand cmd = connection.CreateCommand()) {

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pRozDokZap";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@dokspr_id", dokspr_id);
                cmd.Parameters.AddWithValue("@dokzak_id", dokzak_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Drained and closed before the outputs are read; any rows the procedure returns
                // are discarded.
                using (SqlDataReader dr = cmd.ExecuteReader()) {
                    dr.Read();
                    dr.Close();
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Zmiana statusu na windykację
        /// </summary>
        public static void pRozDokWindykacja(RalberiaSQLConnection connection, SqlTransaction transakcja, long rozdok_id, long usr_id, string usr_ins, ref Int16 blad, ref string info) {

            // Acts on a single rozdok_id. The change itself is made entirely in the procedure, and
            // the caller sees its outcome only through blad and info.
            using (SqlCommand cmd = connection.CreateCommand()) {

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pRozDokWindykacja";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@rozdok_id", rozdok_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Same drain-and-close step as the other wrappers.
                using (SqlDataReader dr = cmd.ExecuteReader()) {
                    dr.Read();
                    dr.Close();
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Lista dokumentów do rozliczenia 
        /// </summary>
        public static DataTable pRozDokRoz_lst_dok(RalberiaSQLConnection connection, SqlTransaction transakcja, long usr_id, long rozdok_id, long kontrahent_id, bool czy_naleznosc, bool czy_zobowiazanie, bool czy_zaplacone_nie, bool czy_zaplacone_cze, bool czy_zaplacone_all, bool czy_termin_po, DateTime termin_data, short termin_dni, bool? czy_windykacja, bool? czy_split_payment, DateTime? data_dok_od, DateTime? data_dok_do, DateTime? data_pla_od, DateTime? data_pla_do) {

            // A read-only listing: no output parameters are declared, so the only result is the
            // table Fill produces.
            DataTable dTab = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand()) {

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pRozDokRoz_lst_dok";
                cmd.Transaction = transakcja;

                // The non-nullable filters are always sent. False flags and a zero rozdok_id or
                // kontrahent_id reach the procedure as real values, not as missing filters; what
                // zero means is up to the procedure.
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@rozdok_id", rozdok_id);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                cmd.Parameters.AddWithValue("@czy_naleznosc", czy_naleznosc);
                cmd.Parameters.AddWithValue("@czy_zobowiazanie", czy_zobowiazanie);
                cmd.Parameters.AddWithValue("@czy_zaplacone_nie", czy_zaplacone_nie);
                cmd.Parameters.AddWithValue("@czy_zaplacone_cze", czy_zaplacone_cze);
                cmd.Parameters.AddWithValue("@czy_zaplacone_all", czy_zaplacone_all);
                cmd.Parameters.AddWithValue("@czy_termin_po", czy_termin_po);
                // termin_data is always sent, so even a caller that passes czy_termin_po false
                // must supply a DateTime inside the SQL datetime range.
                cmd.Parameters.AddWithValue("@termin_data", termin_data);
                // short is inferred as SmallInt.
                cmd.Parameters.AddWithValue("@termin_dni", termin_dni);

                // A nullable filter without a value is sent as DBNull.Value, so the parameter is
                // present and SQL NULL rather than omitted. When it has a value, the nullable
                // boxes to its underlying bool or DateTime and is typed from that.
                if (czy_windykacja.HasValue) {
                    cmd.Parameters.AddWithValue("@czy_windykacja", czy_windykacja);
                }
                else {
                    cmd.Parameters.AddWithValue("@czy_windykacja", DBNull.Value);
                }

                // Uses the same mapping as czy_windykacja: no value becomes SQL NULL, and true or
                // false is sent as a bit.
                if (czy_split_payment.HasValue) {
                    cmd.Parameters.AddWithValue("@czy_split_payment", czy_split_payment);
                }
                else {
                    cmd.Parameters.AddWithValue("@czy_split_payment", DBNull.Value);
                }

                // The four date bounds are handled independently, so a range can be open on either
                // side. For example, data_dok_od set to a date and data_dok_do null sends one
                // DateTime and one NULL.
                if (data_dok_od.HasValue) {
                    cmd.Parameters.AddWithValue("@data_dok_od", data_dok_od);
                }
                else {
                    cmd.Parameters.AddWithValue("@data_dok_od", DBNull.Value);
                }

                if (data_dok_do.HasValue) {
                    cmd.Parameters.AddWithValue("@data_dok_do", data_dok_do);
                }
                else {
                    cmd.Parameters.AddWithValue("@data_dok_do", DBNull.Value);
                }

                if (data_pla_od.HasValue) {
                    cmd.Parameters.AddWithValue("@data_pla_od", data_pla_od);
                }
                else {
                    cmd.Parameters.AddWithValue("@data_pla_od", DBNull.Value);
                }

                if (data_pla_do.HasValue) {
                    cmd.Parameters.AddWithValue("@data_pla_do", data_pla_do);
                }
                else {
                    cmd.Parameters.AddWithValue("@data_pla_do", DBNull.Value);
                }

                // Fill opens the connection only if it is closed. Under a transaction the
                // connection is already open and stays open afterwards.
                using (SqlDataAdapter da = new SqlDataAdapter(cmd)) {
                    da.Fill(dTab);
                }
            }

            return (dTab);
        }

        /// <summary>
        /// Lista rozliczonych dokumentów 
        /// </summary>
        public static DataTable pRozDokRoz_lst_pla(RalberiaSQLConnection connection, SqlTransaction transakcja, long rozpla_id, long kontrahent_id) {

            // Passes rozpla_id and kontrahent_id straight through. Zero is sent as zero, and this
            // method does not treat it as absent.
            DataTable dTab = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand()) {

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pRozDokRoz_lst_pla";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@rozpla_id", rozpla_id);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);

                // The first result set becomes the returned table. No outputs exist, so nothing
                // else is read.
                using (SqlDataAdapter da = new SqlDataAdapter(cmd)) {
                    da.Fill(dTab);
                }
            }

            return (dTab);
        }

        /// <summary>
        /// Lista rozliczonych dokumentów 
        /// </summary>
        public static DataTable pRozDokRoz_lst_roz(RalberiaSQLConnection connection, SqlTransaction transakcja, long rozdok_id, long rozpla_id) {

            // Has the same shape as pRozDokRoz_lst_pla but is keyed by rozdok_id and rozpla_id.
            // The procedure decides what zero means in either.
            DataTable dTab = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand()) {

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pRozDokRoz_lst_roz";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@rozdok_id", rozdok_id);
                cmd.Parameters.AddWithValue("@rozpla_id", rozpla_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd)) {
                    da.Fill(dTab);
                }
            }

            return (dTab);
        }

        /// <summary>
        /// Pobranie danych do druku potwierdzenia wpłaty 
        /// </summary>
        public static DataTable pRozDokDanePla(RalberiaSQLConnection connection, SqlTransaction transakcja, SytaVo.SQL.Typy.DDaneDod dRozDok) {

            // Also created outside the using block so it can be returned after the command is
            // disposed.
            DataTable dTab = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand()) {

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pRozDokDanePla";
                cmd.Transaction = transakcja;

                // The table-valued parameter is the only input. With a null or empty dRozDok the
                // procedure is called with no parameters at all and sees an empty table.
                if (dRozDok != null && dRozDok.Count > 0) {
                    var pm_dRozDok = cmd.Parameters.AddWithValue("@dRozDok", dRozDok);
                    // Uses the dDaneDod table type, not the dDane type used by the other
                    // table-valued calls, matching the DDaneDod collection passed in.
                    pm_dRozDok.TypeName = "dbo.dDaneDod";
                    pm_dRozDok.SqlDbType = SqlDbType.Structured;
                }

                using (SqlDataAdapter da = new SqlDataAdapter(cmd)) {
                    da.Fill(dTab);
                }
            }

            return (dTab);
        }

        /// <summary>
        /// Pobranie danych do wezwania do zapłaty 
        /// </summary>
        public static DataTable rRozDokWezwanie(RalberiaSQLConnection connection, SqlTransaction transakcja, SytaVo.SQL.Typy.DDane dRozDok, DateTime data, bool czy_nota) {

            // The table is returned even when the procedure produces no rows. In that case it is
            // empty rather than null.
            DataTable dTab = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand()) {

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rRozDokWezwanie";
                cmd.Transaction = transakcja;

                // As in pRozPla_add, the id table is omitted when empty, while data and czy_nota
                // are sent in every case.
                if (dRozDok != null && dRozDok.Count > 0) {
                    var pm_dRozDok = cmd.Parameters.AddWithValue("@dRozDok", dRozDok);
                    pm_dRozDok.TypeName = "dbo.dDane";
                    pm_dRozDok.SqlDbType = SqlDbType.Structured;
                }

                cmd.Parameters.AddWithValue("@data", data);
                cmd.Parameters.AddWithValue("@czy_nota", czy_nota);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd)) {
                    da.Fill(dTab);
                }
            }

            return (dTab);
        }

        /// <summary>
        /// Pobranie danych dokumentów rozrachunków
        /// </summary>
        public static DataTable rRozDokDokumenty(RalberiaSQLConnection connection, SqlTransaction transakcja, SytaVo.SQL.Typy.DDane dRozDok, DateTime data) {

            // Follows rRozDokWezwanie without the czy_nota flag, using the same dDane table type.
            DataTable dTab = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand()) {

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rRozDokDokumenty";
                cmd.Transaction = transakcja;

                // The same empty-collection rule applies: with no entries the procedure sees an
                // empty table parameter.
                if (dRozDok != null && dRozDok.Count > 0) {
                    var pm_dRozDok = cmd.Parameters.AddWithValue("@dRozDok", dRozDok);
                    pm_dRozDok.TypeName = "dbo.dDane";
                    pm_dRozDok.SqlDbType = SqlDbType.Structured;
                }

                // data is always sent and must lie within the SQL datetime range.
                cmd.Parameters.AddWithValue("@data", data);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd)) {
                    da.Fill(dTab);
                }
            }

            return (dTab);
        }

        #endregion



        /// <summary>
        /// Maps every row of reader into a RozDok by column name, in two passes. The first pass
        /// reads the schema to find the ordinal of each known column; the second reads rows until
        /// Read returns false. It consumes only the current result set and neither closes nor
        /// disposes the reader.
        /// </summary>
        public static List<RozDok> Parse(IDataReader reader) {
            List<RozDok> results = new List<RozDok>();
            // -1 marks a column the result set does not contain. Such a field keeps its type
            // default in every row.
            Int32 c_rozdok_id = -1;
            Int32 c_czy_rozliczony = -1;
            Int32 c_czy_kompensata = -1;
            Int32 c_obiekt_id = -1;
            Int32 c_kontrahent_id = -1;
            Int32 c_ewdnag_id = -1;
            Int32 c_dokspr_id = -1;
            Int32 c_dokzak_id = -1;
            Int32 c_platnosc_typ_id = -1;
            Int32 c_czy_gotowka = -1;
            Int32 c_symbol = -1;
            Int32 c_data_dok = -1;
            Int32 c_data_pla = -1;
            Int32 c_platnosc = -1;
            Int32 c_data_zap = -1;
            Int32 c_data_vat = -1;
            Int32 c_data_pod = -1;
            Int32 c_kwota_all = -1;
            Int32 c_kwota_zap = -1;
            Int32 c_kwota_poz = -1;
            Int32 c_opis = -1;
            Int32 c_info = -1;
            // In the table returned by GetSchemaTable, column 0 is ColumnName and column 1 is
            // ColumnOrdinal. That is why the ordinal is unboxed as Int32.
            foreach (DataRow schemaRow in reader.GetSchemaTable().Rows) {
                String colName = schemaRow[0].ToString();
                // Names match case-sensitively and exactly, so a column returned as Symbol or
                // ROZDOK_ID is ignored. If a name appears twice, the later ordinal wins. Example:
                // columns (symbol, kwota_all, extra) give c_symbol 0 and c_kwota_all 1, extra
                // reaches the default branch, and every other ordinal stays -1.
                switch (colName) {
                    case "rozdok_id":
                        c_rozdok_id = (Int32)schemaRow[1];
                        break;
                    case "czy_rozliczony":
                        c_czy_rozliczony = (Int32)schemaRow[1];
                        break;
                    case "czy_kompensata":
                        c_czy_kompensata = (Int32)schemaRow[1];
                        break;
                    case "obiekt_id":
                        c_obiekt_id = (Int32)schemaRow[1];
                        break;
                    case "kontrahent_id":
                        c_kontrahent_id = (Int32)schemaRow[1];
                        break;
                    case "ewdnag_id":
                        c_ewdnag_id = (Int32)schemaRow[1];
                        break;
                    case "dokspr_id":
                        c_dokspr_id = (Int32)schemaRow[1];
                        break;
                    case "dokzak_id":
                        c_dokzak_id = (Int32)schemaRow[1];
                        break;
                    case "platnosc_typ_id":
                        c_platnosc_typ_id = (Int32)schemaRow[1];
                        break;
                    case "czy_gotowka":
                        c_czy_gotowka = (Int32)schemaRow[1];
                        break;
                    case "symbol":
                        c_symbol = (Int32)schemaRow[1];
                        break;
                    case "data_dok":
                        c_data_dok = (Int32)schemaRow[1];
                        break;
                    case "data_pla":
                        c_data_pla = (Int32)schemaRow[1];
                        break;
                    case "platnosc":
                        c_platnosc = (Int32)schemaRow[1];
                        break;
                    case "data_zap":
                        c_data_zap = (Int32)schemaRow[1];
                        break;
                    case "data_vat":
                        c_data_vat = (Int32)schemaRow[1];
                        break;
                    case "data_pod":
                        c_data_pod = (Int32)schemaRow[1];
                        break;
                    case "kwota_all":
                        c_kwota_all = (Int32)schemaRow[1];
                        break;
                    case "kwota_zap":
                        c_kwota_zap = (Int32)schemaRow[1];
                        break;
                    case "kwota_poz":
                        c_kwota_poz = (Int32)schemaRow[1];
                        break;
                    case "opis":
                        c_opis = (Int32)schemaRow[1];
                        break;
                    case "info":
                        c_info = (Int32)schemaRow[1];
                        break;
                    // Columns with no matching field are skipped without error.
                    default:
                        break;
                }
            }
            // Each row yields exactly one item. An empty result set gives an empty list, never
            // null.
            while (reader.Read()) {
                // The private constructor leaves every field at its default until the assignments
                // below.
                RozDok item = new RozDok();
                
                // A field takes the row's value only if its column exists and is not NULL;
                // otherwise it gets the type default. The cast is an unboxing, so the value must
                // already be a long (bigint); an int column throws InvalidCastException instead of
                // widening.
                item._rozdok_id = (c_rozdok_id < 0 || reader.IsDBNull(c_rozdok_id)) 
                        ? default(long) 
                        : ((long)reader[c_rozdok_id]);

                // bit columns arrive as bool. A flag stored as tinyint or int would fail this
                // cast.
                item._czy_rozliczony = (c_czy_rozliczony < 0 || reader.IsDBNull(c_czy_rozliczony)) 
                        ? default(bool) 
                        : ((bool)reader[c_czy_rozliczony]);

                item._czy_kompensata = (c_czy_kompensata < 0 || reader.IsDBNull(c_czy_kompensata)) 
                        ? default(bool) 
                        : ((bool)reader[c_czy_kompensata]);

                item._obiekt_id = (c_obiekt_id < 0 || reader.IsDBNull(c_obiekt_id)) 
                        ? default(long) 
                        : ((long)reader[c_obiekt_id]);

                item._kontrahent_id = (c_kontrahent_id < 0 || reader.IsDBNull(c_kontrahent_id)) 
                        ? default(long) 
                        : ((long)reader[c_kontrahent_id]);

                item._ewdnag_id = (c_ewdnag_id < 0 || reader.IsDBNull(c_ewdnag_id)) 
                        ? default(long) 
                        : ((long)reader[c_ewdnag_id]);

                item._dokspr_id = (c_dokspr_id < 0 || reader.IsDBNull(c_dokspr_id)) 
                        ? default(long) 
                        : ((long)reader[c_dokspr_id]);

                item._dokzak_id = (c_dokzak_id < 0 || reader.IsDBNull(c_dokzak_id)) 
                        ? default(long) 
                        : ((long)reader[c_dokzak_id]);

                item._platnosc_typ_id = (c_platnosc_typ_id < 0 || reader.IsDBNull(c_platnosc_typ_id)) 
                        ? default(long) 
                        : ((long)reader[c_platnosc_typ_id]);

                item._czy_gotowka = (c_czy_gotowka < 0 || reader.IsDBNull(c_czy_gotowka)) 
                        ? default(bool) 
                        : ((bool)reader[c_czy_gotowka]);

                // Text columns fall back to an empty string, never null, when missing or NULL. A
                // non-string column here throws.
                item._symbol = (c_symbol < 0 || reader.IsDBNull(c_symbol)) 
                        ? "" 
                        : ((string)reader[c_symbol]);

                // Missing or NULL dates become DateTime.MinValue. datetime, date and datetime2
                // columns all come back as DateTime and pass the cast.
                item._data_dok = (c_data_dok < 0 || reader.IsDBNull(c_data_dok)) 
                        ? default(DateTime) 
                        : ((DateTime)reader[c_data_dok]);

                item._data_pla = (c_data_pla < 0 || reader.IsDBNull(c_data_pla)) 
                        ? default(DateTime) 
                        : ((DateTime)reader[c_data_pla]);

                item._platnosc = (c_platnosc < 0 || reader.IsDBNull(c_platnosc)) 
                        ? "" 
                        : ((string)reader[c_platnosc]);

                item._data_zap = (c_data_zap < 0 || reader.IsDBNull(c_data_zap)) 
                        ? default(DateTime) 
                        : ((DateTime)reader[c_data_zap]);

                item._data_vat = (c_data_vat < 0 || reader.IsDBNull(c_data_vat)) 
                        ? default(DateTime) 
                        : ((DateTime)reader[c_data_vat]);

                item._data_pod = (c_data_pod < 0 || reader.IsDBNull(c_data_pod)) 
                        ? default(DateTime) 
                        : ((DateTime)reader[c_data_pod]);

                // Amounts fall back to 0m. With the example columns (symbol, kwota_all), a row
                // ('A', 12.50) gives Symbol "A", Kwota_all 12.50, Kwota_zap 0, Opis "" and
                // Rozdok_id 0.
                item._kwota_all = (c_kwota_all < 0 || reader.IsDBNull(c_kwota_all)) 
                        ? default(decimal) 
                        : ((decimal)reader[c_kwota_all]);

                item._kwota_zap = (c_kwota_zap < 0 || reader.IsDBNull(c_kwota_zap)) 
                        ? default(decimal) 
                        : ((decimal)reader[c_kwota_zap]);

                item._kwota_poz = (c_kwota_poz < 0 || reader.IsDBNull(c_kwota_poz)) 
                        ? default(decimal) 
                        : ((decimal)reader[c_kwota_poz]);

                item._opis = (c_opis < 0 || reader.IsDBNull(c_opis)) 
                        ? "" 
                        : ((string)reader[c_opis]);

                item._info = (c_info < 0 || reader.IsDBNull(c_info)) 
                        ? "" 
                        : ((string)reader[c_info]);

                results.Add(item);
                
            }
            // The returned objects hold copies of the row values, so they stay usable after the
            // caller closes the reader, which remains the caller's job.
            return results;
        }
    }
}
