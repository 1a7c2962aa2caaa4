/*
 * Calls SQL Server stored procedures for records keyed by dokzao_id, and maps result rows back
 * into objects. Each database method creates a command from the caller's connection, enlists it in
 * the caller's transaction, binds scalar inputs and any non-empty table-valued sets, then runs the
 * procedure through either a data reader or a data adapter. Where a procedure reports status, the
 * status comes back through the @blad and @info output parameters. These are read only after the
 * results are consumed, because SqlClient fills output values once the reader is closed. Parse
 * turns an open reader's rows into DokZao instances by column name. The methods keep no state
 * between calls.
 */
using ZenriBex;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using S = System;
using D = System.Data;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL
{
    /// <summary>
    /// Instances are plain value holders, filled either by the public constructor or by Parse. None
    /// of the stored-procedure methods create or read instances, so the two halves of the class are
    /// linked only through the column names Parse looks for.
    /// </summary>
    internal class DokZao
    {
        /// <summary>
        /// Parse writes these fields directly rather than through the setters. After Parse, a
        /// column that was absent or NULL leaves 0, an empty string or DateTime.MinValue here,
        /// never null.
        /// </summary>
        private long _dokzao_id;
        private long _rodzaj_id;
        private string _maska;
        private int _numer;
        private long _platnosc_typ_id;
        private long _kontrahent_id;
        private long _status_id;
        private string _kolor;
        /// <summary>
        /// Parse fills this by unboxing to Int16, so the source column must be a smallint. An int
        /// column would throw InvalidCastException there.
        /// </summary>
        private Int16 _rezerwacja;
        private string _firma_konto;
        private string _status;
        private string _symbol;
        private string _kontrahent_nazwa;
        private string _kontrahent_nip;
        private DateTime _data;
        private DateTime _data_kon;
        private DateTime _data_zak;
        private DateTime _data_pla;
        private string _platnosc;
        private decimal _netto;
        private decimal _vat;
        private decimal _brutto;
        private string _rezerwacja_opis;
        private string _dokspr;
        private string _opis;
        private string _kontrahent_adres;
        private string _kontrahent_pesel;
        private string _komputer;
        private string _usr_ins;
        private DateTime _data_ins;


        /// <summary>
        /// Each property passes straight through to its field with no validation. A setter can
        /// therefore store null strings or DateTime.MinValue, and nothing here keeps the values in
        /// step with the database.
        /// </summary>
        public long Dokzao_id
        {
            get { return _dokzao_id; }
            set { _dokzao_id = value; }
        }
        public long Rodzaj_id
        {
            get { return _rodzaj_id; }
            set { _rodzaj_id = value; }
        }
        public string Maska
        {
            get { return _maska; }
            set { _maska = value; }
        }
        public int Numer
        {
            get { return _numer; }
            set { _numer = value; }
        }
        public long Platnosc_typ_id
        {
            get { return _platnosc_typ_id; }
            set { _platnosc_typ_id = value; }
        }
        public long Kontrahent_id
        {
            get { return _kontrahent_id; }
            set { _kontrahent_id = value; }
        }
        public long Status_id
        {
            get { return _status_id; }
            set { _status_id = value; }
        }
        public string Kolor
        {
            get { return _kolor; }
            set { _kolor = value; }
        }
        public Int16 Rezerwacja
        {
            get { return _rezerwacja; }
            set { _rezerwacja = value; }
        }
        public string Firma_konto
        {
            get { return _firma_konto; }
            set { _firma_konto = value; }
        }
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }
        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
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
        public DateTime Data
        {
            get { return _data; }
            set { _data = value; }
        }
        public DateTime Data_kon
        {
            get { return _data_kon; }
            set { _data_kon = value; }
        }
        public DateTime Data_zak
        {
            get { return _data_zak; }
            set { _data_zak = value; }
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
        public string Rezerwacja_opis
        {
            get { return _rezerwacja_opis; }
            set { _rezerwacja_opis = value; }
        }
        public string Dokspr
        {
            get { return _dokspr; }
            set { _dokspr = value; }
        }
        public string Opis
        {
            get { return _opis; }
            set { _opis = value; }
        }
        public string Kontrahent_adres
        {
            get { return _kontrahent_adres; }
            set { _kontrahent_adres = value; }
        }
        public string Kontrahent_pesel
        {
            get { return _kontrahent_pesel; }
            set { _kontrahent_pesel = value; }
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


        /// <summary>
        /// Called by Parse, which creates an empty instance and then assigns every field itself.
        /// Keeping it private stops outside code from creating instances whose fields sit at CLR
        /// defaults such as null strings.
        /// </summary>
        private DokZao() { }

        /// <summary>
        /// Copies each argument into its field in declaration order, with no checks. Many arguments
        /// share a type, such as the strings and the DateTimes, so swapping two of them at a call
        /// site compiles silently and misplaces data.
        /// </summary>
        public DokZao(
            long dokzao_id,
            long rodzaj_id,
            string maska,
            int numer,
            long platnosc_typ_id,
            long kontrahent_id,
            long status_id,
            string kolor,
            Int16 rezerwacja,
            string firma_konto,
            string status,
            string symbol,
            string kontrahent_nazwa,
            string kontrahent_nip,
            DateTime data,
            DateTime data_kon,
            DateTime data_zak,
            DateTime data_pla,
            string platnosc,
            decimal netto,
            decimal vat,
            decimal brutto,
            string rezerwacja_opis,
            string dokspr,
            string opis,
            string kontrahent_adres,
            string kontrahent_pesel,
            string komputer,
            string usr_ins,
            DateTime data_ins)
        {
            _dokzao_id = dokzao_id;
            _rodzaj_id = rodzaj_id;
            _maska = maska;
            _numer = numer;
            _platnosc_typ_id = platnosc_typ_id;
            _kontrahent_id = kontrahent_id;
            _status_id = status_id;
            _kolor = kolor;
            _rezerwacja = rezerwacja;
            _firma_konto = firma_konto;
            _status = status;
            _symbol = symbol;
            _kontrahent_nazwa = kontrahent_nazwa;
            _kontrahent_nip = kontrahent_nip;
            _data = data;
            _data_kon = data_kon;
            _data_zak = data_zak;
            _data_pla = data_pla;
            _platnosc = platnosc;
            _netto = netto;
            _vat = vat;
            _brutto = brutto;
            _rezerwacja_opis = rezerwacja_opis;
            _dokspr = dokspr;
            _opis = opis;
            _kontrahent_adres = kontrahent_adres;
            _kontrahent_pesel = kontrahent_pesel;
            _komputer = komputer;
            _usr_ins = usr_ins;
            _data_ins = data_ins;
        }


        public static void pDokZao_add(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            ref long dokzao_id,
            long obiekt_id,
            long rodzaj_id,
            Boolean czy_split_payment,
            string symbol_zew,
            string symbol,
            DateTime data_dok,
            DateTime data_kon,
            DateTime data_zak,
            long dostawa_id,
            long platnosc_typ_id,
            DateTime data_pla,
            decimal brutto,
            long cennik_rodzaj_id,
            long waluta_id,
            long kurs_id,
            decimal kurs,
            string firma_bank,
            string firma_konto,
            long kontrahent_id,
            string kontrahent_nazwa,
            string kontrahent_adres,
            string kontrahent_nip,
            string kontrahent_pesel,
            long odbiorca_id,
            string odbiorca_nazwa,
            string odbiorca_adres,
            string odbiorca_nip,
            string odbiorca_info,
            string opis,
            string usr_ins,
            long usr_id,
            DDokPoz DokPoz,
            DDokPozP DokPozP,
            DDokPlat DokPlat,
            ref Int16 blad,
            ref string info)
        {
            // Disposing the command at the end of this block leaves the connection open. The
            // connection's lifetime stays with the caller.
            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZao_add";
                // This must be the transaction open on this connection, or null when none is open.
                // SqlClient refuses to run a command whose Transaction does not match a pending
                // transaction on its connection.
                dbCommand.Transaction = transakcja;

                // Declared with an explicit BigInt type because an output parameter has no value
                // for AddWithValue to infer a type from.
                dbCommand.Parameters.Add("@dokzao_id", System.Data.SqlDbType.BigInt);
                dbCommand.Parameters["@dokzao_id"].Direction = System.Data.ParameterDirection.Output;
                dbCommand.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                dbCommand.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                dbCommand.Parameters.AddWithValue("@czy_split_payment", czy_split_payment);
                dbCommand.Parameters.AddWithValue("@symbol_zew", symbol_zew);
                dbCommand.Parameters.AddWithValue("@symbol", symbol);
                dbCommand.Parameters.AddWithValue("@data_dok", data_dok);
                dbCommand.Parameters.AddWithValue("@data_kon", data_kon);
                // DateTime.MinValue marks a missing date and is sent as SQL NULL. SQL Server's
                // datetime range starts in 1753, so MinValue sent as-is would be rejected. Parse
                // yields MinValue for a NULL column, so a value read and then sent back becomes
                // NULL again.
                if (data_zak != DateTime.MinValue) { dbCommand.Parameters.AddWithValue("@data_zak", data_zak); }
                else { dbCommand.Parameters.AddWithValue("@data_zak", DBNull.Value); }
                dbCommand.Parameters.AddWithValue("@dostawa_id", dostawa_id);
                dbCommand.Parameters.AddWithValue("@platnosc_typ_id", platnosc_typ_id);
                dbCommand.Parameters.AddWithValue("@data_pla", data_pla);
                dbCommand.Parameters.AddWithValue("@brutto", brutto);
                dbCommand.Parameters.AddWithValue("@cennik_rodzaj_id", cennik_rodzaj_id);
                dbCommand.Parameters.AddWithValue("@waluta_id", waluta_id);
                dbCommand.Parameters.AddWithValue("@kurs_id", kurs_id);
                dbCommand.Parameters.AddWithValue("@kurs", kurs);
                dbCommand.Parameters.AddWithValue("@firma_bank", firma_bank);
                dbCommand.Parameters.AddWithValue("@firma_konto", firma_konto);
                dbCommand.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                dbCommand.Parameters.AddWithValue("@kontrahent_nazwa", kontrahent_nazwa);
                dbCommand.Parameters.AddWithValue("@kontrahent_adres", kontrahent_adres);
                dbCommand.Parameters.AddWithValue("@kontrahent_nip", kontrahent_nip);
                dbCommand.Parameters.AddWithValue("@kontrahent_pesel", kontrahent_pesel);
                dbCommand.Parameters.AddWithValue("@odbiorca_id", odbiorca_id);
                dbCommand.Parameters.AddWithValue("@odbiorca_nazwa", odbiorca_nazwa);
                dbCommand.Parameters.AddWithValue("@odbiorca_adres", odbiorca_adres);
                dbCommand.Parameters.AddWithValue("@odbiorca_nip", odbiorca_nip);
                dbCommand.Parameters.AddWithValue("@odbiorca_info", odbiorca_info);
                dbCommand.Parameters.AddWithValue("@opis", opis);
                dbCommand.Parameters.AddWithValue("@usr_ins", usr_ins);
                dbCommand.Parameters.AddWithValue("@usr_id", usr_id);
                // A null or empty set is left out of the call rather than sent. SQL Server then
                // gives the procedure an empty table, as it does for any omitted table-valued
                // parameter. When present, the set is bound as a structured parameter of the
                // server type dbo.dDokPoz, so its columns must match that type in order and type.
                if (DokPoz != null && DokPoz.Count > 0)
                {
                    SqlParameter dkPa1 = dbCommand.Parameters.AddWithValue("@DokPoz", DokPoz);
                    dkPa1.TypeName = "dbo.dDokPoz";
                    dkPa1.SqlDbType = SqlDbType.Structured;
                }
                if (DokPozP != null && DokPozP.Count > 0)
                {
                    SqlParameter dkPa1 = dbCommand.Parameters.AddWithValue("@DokPozP", DokPozP);
                    dkPa1.TypeName = "dbo.dDokPozP";
                    dkPa1.SqlDbType = SqlDbType.Structured;
                }
                // The three sets are checked independently, so any combination of them may be
                // omitted. This one must match the server type dbo.dDokPlat.
                if (DokPlat != null && DokPlat.Count > 0)
                {
                    SqlParameter datP = dbCommand.Parameters.AddWithValue("@DokPlat", DokPlat);
                    datP.TypeName = "dbo.dDokPlat";
                    datP.SqlDbType = SqlDbType.Structured;
                }


                // SqlClient binds stored-procedure parameters by name, so adding the status
                // outputs after the inputs has no effect on how they reach the procedure.
                dbCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                dbCommand.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                // Size 250 caps the message: a longer @info value from the procedure comes back
                // cut to 250 characters.
                dbCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                dbCommand.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // Reading and closing discards any result set the procedure returns. Output
                // parameter values are filled only once the reader is closed, so the assignments
                // below must stay after this block.
                using (SqlDataReader dbDataReader = dbCommand.ExecuteReader())
                {
                    dbDataReader.Read();
                    dbDataReader.Close();
                }

                // These casts expect the procedure to assign every output. An output left
                // unassigned comes back as DBNull, and the unboxing cast throws
                // InvalidCastException.
                dokzao_id = (long)dbCommand.Parameters["@dokzao_id"].Value;
                blad = (Int16)dbCommand.Parameters["@blad"].Value;
                info = (string)dbCommand.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Calls pDokZao_edit. The shared parameters are built in the same order and under the same
        /// rules as in pDokZao_add, including the data_zak NULL marker and the omitted empty sets.
        /// Here dokzao_id is an input, tryb and czy_edit_poz are passed through unchanged, and only
        /// blad and info come back.
        /// </summary>
        public static void pDokZao_edit(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokzao_id,
            long obiekt_id,
            Int16 tryb,
            Boolean czy_edit_poz,
            long rodzaj_id,
            Boolean czy_split_payment,
            string symbol_zew,
            string symbol,
            DateTime data_dok,
            DateTime data_kon,
            DateTime data_zak,
            long dostawa_id,
            long platnosc_typ_id,
            DateTime data_pla,
            decimal brutto,
            long cennik_rodzaj_id,
            long waluta_id,
            long kurs_id,
            decimal kurs,
            string firma_bank,
            string firma_konto,
            long kontrahent_id,
            string kontrahent_nazwa,
            string kontrahent_adres,
            string kontrahent_nip,
            string kontrahent_pesel,
            long odbiorca_id,
            string odbiorca_nazwa,
            string odbiorca_adres,
            string odbiorca_nip,
            string odbiorca_info,
            string opis,
            string usr_ins,
            long usr_id,
            DDokPoz DokPoz,
            DDokPozP DokPozP,
            DDokPlat DokPlat,
            ref Int16 blad,
            ref string info)
        {
            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZao_edit";
                dbCommand.Transaction = transakcja;

                // A plain input here. AddWithValue infers BigInt from the long.
                dbCommand.Parameters.AddWithValue("@dokzao_id", dokzao_id);
                dbCommand.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                dbCommand.Parameters.AddWithValue("@tryb", tryb);
                dbCommand.Parameters.AddWithValue("@czy_edit_poz", czy_edit_poz);
                dbCommand.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                dbCommand.Parameters.AddWithValue("@czy_split_payment", czy_split_payment);
                dbCommand.Parameters.AddWithValue("@symbol_zew", symbol_zew);
                dbCommand.Parameters.AddWithValue("@symbol", symbol);
                dbCommand.Parameters.AddWithValue("@data_dok", data_dok);
                dbCommand.Parameters.AddWithValue("@data_kon", data_kon);
                // Uses the same MinValue-to-NULL rule as pDokZao_add, so a date read through Parse
                // as missing goes back as NULL.
                if (data_zak != DateTime.MinValue) { dbCommand.Parameters.AddWithValue("@data_zak", data_zak); }
                else { dbCommand.Parameters.AddWithValue("@data_zak", DBNull.Value); }
                dbCommand.Parameters.AddWithValue("@dostawa_id", dostawa_id);
                dbCommand.Parameters.AddWithValue("@platnosc_typ_id", platnosc_typ_id);
                dbCommand.Parameters.AddWithValue("@data_pla", data_pla);
                dbCommand.Parameters.AddWithValue("@brutto", brutto);
                dbCommand.Parameters.AddWithValue("@cennik_rodzaj_id", cennik_rodzaj_id);
                dbCommand.Parameters.AddWithValue("@waluta_id", waluta_id);
                dbCommand.Parameters.AddWithValue("@kurs_id", kurs_id);
                dbCommand.Parameters.AddWithValue("@kurs", kurs);
                dbCommand.Parameters.AddWithValue("@firma_bank", firma_bank);
                dbCommand.Parameters.AddWithValue("@firma_konto", firma_konto);
                dbCommand.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                dbCommand.Parameters.AddWithValue("@kontrahent_nazwa", kontrahent_nazwa);
                dbCommand.Parameters.AddWithValue("@kontrahent_adres", kontrahent_adres);
                dbCommand.Parameters.AddWithValue("@kontrahent_nip", kontrahent_nip);
                dbCommand.Parameters.AddWithValue("@kontrahent_pesel", kontrahent_pesel);
                dbCommand.Parameters.AddWithValue("@odbiorca_id", odbiorca_id);
                dbCommand.Parameters.AddWithValue("@odbiorca_nazwa", odbiorca_nazwa);
                dbCommand.Parameters.AddWithValue("@odbiorca_adres", odbiorca_adres);
                dbCommand.Parameters.AddWithValue("@odbiorca_nip", odbiorca_nip);
                dbCommand.Parameters.AddWithValue("@odbiorca_info", odbiorca_info);
                dbCommand.Parameters.AddWithValue("@opis", opis);
                dbCommand.Parameters.AddWithValue("@usr_ins", usr_ins);
                dbCommand.Parameters.AddWithValue("@usr_id", usr_id);
                // As in pDokZao_add, each set is sent only when it has rows. An empty set and an
                // omitted one therefore reach the procedure the same way, as an empty table,
                // whatever czy_edit_poz says.
                if (DokPoz != null && DokPoz.Count > 0)
                {
                    SqlParameter dkPa1 = dbCommand.Parameters.AddWithValue("@DokPoz", DokPoz);
                    dkPa1.TypeName = "dbo.dDokPoz";
                    dkPa1.SqlDbType = SqlDbType.Structured;
                }
                if (DokPozP != null && DokPozP.Count > 0)
                {
                    SqlParameter dkPa1 = dbCommand.Parameters.AddWithValue("@DokPozP", DokPozP);
                    dkPa1.TypeName = "dbo.dDokPozP";
                    dkPa1.SqlDbType = SqlDbType.Structured;
                }
                if (DokPlat != null && DokPlat.Count > 0)
                {
                    SqlParameter datP = dbCommand.Parameters.AddWithValue("@DokPlat", DokPlat);
                    datP.TypeName = "dbo.dDokPlat";
                    datP.SqlDbType = SqlDbType.Structured;
                }

                dbCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                dbCommand.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                dbCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                dbCommand.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // Drained and closed before the outputs are read, for the same reason as in
                // pDokZao_add.
                using (SqlDataReader dbDataReader = dbCommand.ExecuteReader())
                {
                    dbDataReader.Read();
                    dbDataReader.Close();
                }

                blad = (Int16)dbCommand.Parameters["@blad"].Value;
                info = (string)dbCommand.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Calls pDokZao_del with the key, symbol and data_dok. The acting user goes both as usr_id
        /// and as usr_del, and tryb is passed through unchanged. No sets are sent, and only blad
        /// and info come back.
        /// </summary>
        public static void pDokZao_del(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokzao_id,
            string symbol,
            DateTime data_dok,
            Int16 tryb,
            long usr_id,
            string usr_del,
            ref Int16 blad,
            ref string info)
        {
            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZao_del";
                dbCommand.Transaction = transakcja;

                dbCommand.Parameters.AddWithValue("@dokzao_id", dokzao_id);
                dbCommand.Parameters.AddWithValue("@symbol", symbol);
                dbCommand.Parameters.AddWithValue("@data_dok", data_dok);
                dbCommand.Parameters.AddWithValue("@tryb", tryb);
                dbCommand.Parameters.AddWithValue("@usr_id", usr_id);
                dbCommand.Parameters.AddWithValue("@usr_del", usr_del);

                // Uses the same status pair as the other calls: a smallint code and a message of
                // at most 250 characters.
                dbCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                dbCommand.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                dbCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                dbCommand.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader dbDataReader = dbCommand.ExecuteReader())
                {
                    dbDataReader.Read();
                    dbDataReader.Close();
                }

                blad = (Int16)dbCommand.Parameters["@blad"].Value;
                info = (string)dbCommand.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Calls pDokZao_edit_etap with a key, an etap_id and usr_ins. It follows the same
        /// read-then-close execution and blad/info contract as the other status-returning calls.
        /// </summary>
        public static void pDokZao_edit_etap(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokzao_id,
            long etap_id,
            string usr_ins,
            ref Int16 blad,
            ref string info)
        {
            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZao_edit_etap";
                dbCommand.Transaction = transakcja;

                dbCommand.Parameters.AddWithValue("@dokzao_id", dokzao_id);
                dbCommand.Parameters.AddWithValue("@etap_id", etap_id);
                dbCommand.Parameters.AddWithValue("@usr_ins", usr_ins);

                dbCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                dbCommand.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                dbCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                dbCommand.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader dbDataReader = dbCommand.ExecuteReader())
                {
                    dbDataReader.Read();
                    dbDataReader.Close();
                }

                blad = (Int16)dbCommand.Parameters["@blad"].Value;
                info = (string)dbCommand.Parameters["@info"].Value;
            }
        }
        
        public static void pDokZao_lst_etap(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokzao_id,
            ref string etap_log)
        {
            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZao_lst_etap";
                dbCommand.Transaction = transakcja;

                dbCommand.Parameters.AddWithValue("@dokzao_id", dokzao_id);
                // 8000 is the largest size a non-max varchar allows, so a longer log from the
                // procedure arrives cut to 8000 characters.
                dbCommand.Parameters.Add("@etap_log", System.Data.SqlDbType.VarChar, 8000);
                dbCommand.Parameters["@etap_log"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader dbDataReader = dbCommand.ExecuteReader())
                {
                    dbDataReader.Read();
                    dbDataReader.Close();
                }

                // A NULL @etap_log arrives as DBNull, and this cast throws on it.
                etap_log = (string)dbCommand.Parameters["@etap_log"].Value;
            }
        }

        /// <summary>
        /// Calls pDokZao_close with a set of keys in DokNag. It returns the procedure's first
        /// result set as a DataTable, together with blad and info.
        /// </summary>
        public static DataTable pDokZao_close(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            Int16 tryb,
            DDane DokNag,
            string usr_ins,
            long usr_id,
            ref Int16 blad,
            ref string info)
        {
            // Created before the command runs, so a procedure that returns no rows still yields an
            // empty, non-null table.
            var table = new DataTable();

            using (var dbCommand = connection.CreateCommand())
            {
                // 300 seconds. This method and pDokZao_close_undo are the only ones here that set
                // a timeout. The others keep whatever timeout CreateCommand gave the command.
                dbCommand.CommandTimeout = 5 * 60;
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZao_close";
                dbCommand.Transaction = transakcja;

                dbCommand.Parameters.AddWithValue("@tryb", tryb);
                // The key set is bound as dbo.dDane only when it has rows. Otherwise the procedure
                // receives an empty table for @DokNag.
                if (DokNag != null && DokNag.Count > 0) { SqlParameter dDNag = dbCommand.Parameters.AddWithValue("@DokNag", DokNag); dDNag.TypeName = "dbo.dDane"; dDNag.SqlDbType = SqlDbType.Structured; }
                dbCommand.Parameters.AddWithValue("@usr_ins", usr_ins);
                dbCommand.Parameters.AddWithValue("@usr_id", usr_id);

                dbCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                dbCommand.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                dbCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                dbCommand.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // Fill runs a reader, loads the first result set into table and closes the reader.
                // Closing the reader is what makes the output values readable just below.
                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(dbCommand))
                {
                    dataAdapter.Fill(table);
                }

                // Read after Fill has closed its reader. A NULL status output throws on these
                // casts, as in the reader-based methods.
                blad = (Int16)dbCommand.Parameters["@blad"].Value;
                info = (string)dbCommand.Parameters["@info"].Value;
            }

            return table;
        }

        /// <summary>
        /// Takes the same parameters, timeout and return contract as pDokZao_close; only the
        /// procedure name differs.
        /// </summary>
        public static DataTable pDokZao_close_undo(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            Int16 tryb,
            DDane DokNag,
            string usr_ins,
            long usr_id,
            ref Int16 blad,
            ref string info)
        {
            var table = new DataTable();

            using (var dbCommand = connection.CreateCommand())
            {
                // This is the only other place in the class that raises the timeout, to the same
                // 300 seconds.
                dbCommand.CommandTimeout = 5 * 60;
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZao_close_undo";
                dbCommand.Transaction = transakcja;

                dbCommand.Parameters.AddWithValue("@tryb", tryb);
                if (DokNag != null && DokNag.Count > 0) { SqlParameter dDNag = dbCommand.Parameters.AddWithValue("@DokNag", DokNag); dDNag.TypeName = "dbo.dDane"; dDNag.SqlDbType = SqlDbType.Structured; }
                dbCommand.Parameters.AddWithValue("@usr_ins", usr_ins);
                dbCommand.Parameters.AddWithValue("@usr_id", usr_id);

                dbCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                dbCommand.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                dbCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                dbCommand.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(dbCommand))
                {
                    dataAdapter.Fill(table);
                }

                blad = (Int16)dbCommand.Parameters["@blad"].Value;
                info = (string)dbCommand.Parameters["@info"].Value;
            }

            return table;
        }

        /// <summary>
        /// Follows the same pattern as pDokZao_close, but sends a data value where that method
        /// sends usr_ins, and keeps the default timeout.
        /// </summary>
        public static DataTable pDokZao_end(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            Int16 tryb,
            DDane DokNag,
            DateTime data,
            long usr_id,
            ref Int16 blad,
            ref string info)
        {
            var table = new DataTable();

            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZao_end";
                dbCommand.Transaction = transakcja;

                dbCommand.Parameters.AddWithValue("@tryb", tryb);
                if (DokNag != null && DokNag.Count > 0) { SqlParameter dDNag = dbCommand.Parameters.AddWithValue("@DokNag", DokNag); dDNag.TypeName = "dbo.dDane"; dDNag.SqlDbType = SqlDbType.Structured; }
                // Sent unchanged as a datetime value; no MinValue mapping is applied here.
                dbCommand.Parameters.AddWithValue("@data", data);
                dbCommand.Parameters.AddWithValue("@usr_id", usr_id);

                dbCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                dbCommand.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                dbCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                dbCommand.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(dbCommand))
                {
                    dataAdapter.Fill(table);
                }

                blad = (Int16)dbCommand.Parameters["@blad"].Value;
                info = (string)dbCommand.Parameters["@info"].Value;
            }

            return table;
        }

        /// <summary>
        /// Has the same shape as pDokZao_end, without the data argument.
        /// </summary>
        public static DataTable pDokZao_end_undo(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            Int16 tryb,
            DDane DokNag,
            long usr_id,
            ref Int16 blad,
            ref string info)
        {
            var table = new DataTable();

            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZao_end_undo";
                dbCommand.Transaction = transakcja;

                dbCommand.Parameters.AddWithValue("@tryb", tryb);
                if (DokNag != null && DokNag.Count > 0) { SqlParameter dDNag = dbCommand.Parameters.AddWithValue("@DokNag", DokNag); dDNag.TypeName = "dbo.dDane"; dDNag.SqlDbType = SqlDbType.Structured; }
                dbCommand.Parameters.AddWithValue("@usr_id", usr_id);

                dbCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                dbCommand.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                dbCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                dbCommand.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(dbCommand))
                {
                    dataAdapter.Fill(table);
                }

                blad = (Int16)dbCommand.Parameters["@blad"].Value;
                info = (string)dbCommand.Parameters["@info"].Value;
            }

            return table;
        }

        /// <summary>
        /// Takes a single dokzao_id instead of a key set. Otherwise it follows the
        /// DataTable-plus-status pattern of pDokZao_end.
        /// </summary>
        public static DataTable pDokZao_cancel(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            Int16 tryb,
            long dokzao_id,
            DateTime data,
            long usr_id,
            ref Int16 blad,
            ref string info)
        {
            var table = new DataTable();

            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZao_cancel";
                dbCommand.Transaction = transakcja;

                dbCommand.Parameters.AddWithValue("@tryb", tryb);
                dbCommand.Parameters.AddWithValue("@dokzao_id", dokzao_id);
                dbCommand.Parameters.AddWithValue("@data", data);
                dbCommand.Parameters.AddWithValue("@usr_id", usr_id);

                dbCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                dbCommand.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                dbCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                dbCommand.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(dbCommand))
                {
                    dataAdapter.Fill(table);
                }

                blad = (Int16)dbCommand.Parameters["@blad"].Value;
                info = (string)dbCommand.Parameters["@info"].Value;
            }

            return table;
        }

        public static void pDokZaoZysk(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokzao_id,
            ref decimal zysk_wrt,
            ref decimal zysk_prc)
        {
            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZaoZysk";
                dbCommand.Transaction = transakcja;

                dbCommand.Parameters.AddWithValue("@dokzao_id", dokzao_id);

                // The SQL money type carries four decimal places, so both values arrive with at
                // most four fractional digits.
                dbCommand.Parameters.Add("@zysk_wrt", System.Data.SqlDbType.Money);
                dbCommand.Parameters["@zysk_wrt"].Direction = System.Data.ParameterDirection.Output;
                dbCommand.Parameters.Add("@zysk_prc", System.Data.SqlDbType.Money);
                dbCommand.Parameters["@zysk_prc"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader dbDataReader = dbCommand.ExecuteReader())
                {
                    dbDataReader.Read();
                    dbDataReader.Close();
                }

                // SqlClient returns money as decimal, so these unboxing casts match. A NULL output
                // would throw here.
                zysk_wrt = (decimal)dbCommand.Parameters["@zysk_wrt"].Value;
                zysk_prc = (decimal)dbCommand.Parameters["@zysk_prc"].Value;
            }
        }

        public static void pDokZaoSklR_add(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            Int16 tryb,
            ref long dokmag_id,
            long rodzaj_id,
            long dokzao_id,
            DateTime data,
            long kontrahent_id,
            string kontrahent_nazwa,
            string kontrahent_adres,
            long odbiorca_id,
            string odbiorca_nazwa,
            string odbiorca_adres,
            long magazyn_id_rw,
            long magazyn_id_pw,
            string opis,
            string usr_ins,
            DDokPozP dDane,
            ref Int16 blad,
            ref string info)
        {
            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZaoSklR_add";
                dbCommand.Transaction = transakcja;

                dbCommand.Parameters.AddWithValue("@tryb", tryb);
                // Output-only, so the caller's incoming dokmag_id is never sent. Only the value
                // the procedure assigns replaces it.
                dbCommand.Parameters.Add("@dokmag_id", System.Data.SqlDbType.BigInt);
                dbCommand.Parameters["@dokmag_id"].Direction = System.Data.ParameterDirection.Output;
                dbCommand.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                dbCommand.Parameters.AddWithValue("@dokzao_id", dokzao_id);
                dbCommand.Parameters.AddWithValue("@data", data);
                dbCommand.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                dbCommand.Parameters.AddWithValue("@kontrahent_nazwa", kontrahent_nazwa);
                dbCommand.Parameters.AddWithValue("@kontrahent_adres", kontrahent_adres);
                dbCommand.Parameters.AddWithValue("@odbiorca_id", odbiorca_id);
                dbCommand.Parameters.AddWithValue("@odbiorca_nazwa", odbiorca_nazwa);
                dbCommand.Parameters.AddWithValue("@odbiorca_adres", odbiorca_adres);
                dbCommand.Parameters.AddWithValue("@magazyn_id_rw", magazyn_id_rw);
                dbCommand.Parameters.AddWithValue("@magazyn_id_pw", magazyn_id_pw);
                dbCommand.Parameters.AddWithValue("@opis", opis);
                dbCommand.Parameters.AddWithValue("@usr_ins", usr_ins);

                // Sent only when it has rows; otherwise @dDane reaches the procedure as an empty
                // table.
                if (dDane != null && dDane.Count > 0)
                { SqlParameter dDan = dbCommand.Parameters.AddWithValue("@dDane", dDane); dDan.TypeName = "dbo.dDokPozP"; dDan.SqlDbType = SqlDbType.Structured; }

                dbCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                dbCommand.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                dbCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                dbCommand.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;


                using (SqlDataReader dbDataReader = dbCommand.ExecuteReader())
                {
                    dbDataReader.Read();
                    dbDataReader.Close();
                }

                // A NULL @dokmag_id, for example when the procedure assigns nothing, makes this
                // cast throw before blad and info are copied out.
                dokmag_id = (long)dbCommand.Parameters["@dokmag_id"].Value;
                blad = (Int16)dbCommand.Parameters["@blad"].Value;
                info = (string)dbCommand.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Calls pDokZaoPozGrupuj for one key. Only blad and info come back.
        /// </summary>
        public static void pDokZaoPozGrupuj(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokzao_id,
            ref Int16 blad,
            ref string info)
        {
            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZaoPozGrupuj";
                dbCommand.Transaction = transakcja;

                dbCommand.Parameters.AddWithValue("@dokzao_id", dokzao_id);

                dbCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                dbCommand.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                dbCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                dbCommand.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader dbDataReader = dbCommand.ExecuteReader())
                {
                    dbDataReader.Read();
                    dbDataReader.Close();
                }

                blad = (Int16)dbCommand.Parameters["@blad"].Value;
                info = (string)dbCommand.Parameters["@info"].Value;
            }
        }

        public static void pDokZaoPodziel(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            ref long dokzao_id,
            DDokPoz DokPoz,
            string usr_ins,
            ref Int16 blad,
            ref string info)
        {
            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZaoPodziel";
                dbCommand.Transaction = transakcja;

                // AddWithValue infers BigInt from the long, then Direction is switched to
                // InputOutput so that the procedure's assignment flows back.
                dbCommand.Parameters.AddWithValue("@dokzao_id", dokzao_id).Direction = System.Data.ParameterDirection.InputOutput;
                if (DokPoz != null && DokPoz.Count > 0)
                { SqlParameter dkPa1 = dbCommand.Parameters.AddWithValue("@DokPoz", DokPoz); dkPa1.TypeName = "dbo.dDokPoz"; dkPa1.SqlDbType = SqlDbType.Structured; }
                dbCommand.Parameters.AddWithValue("@usr_ins", usr_ins);

                dbCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                dbCommand.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                dbCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                dbCommand.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader dbDataReader = dbCommand.ExecuteReader())
                {
                    dbDataReader.Read();
                    dbDataReader.Close();
                }

                // Read after the reader is closed. If the procedure leaves @dokzao_id unchanged,
                // the caller gets back the value it passed in.
                dokzao_id = (long)dbCommand.Parameters["@dokzao_id"].Value;
                blad = (Int16)dbCommand.Parameters["@blad"].Value;
                info = (string)dbCommand.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Calls pDokZaoPozP with scalar values only: dokzao_pozp_id, towar_id, partia_id, the
        /// decimal ilosc and usr_nazwa. It returns blad and info.
        /// </summary>
        public static void pDokZaoPozP(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokzao_pozp_id,
            long towar_id,
            long partia_id,
            decimal ilosc,
            string usr_nazwa,
            ref Int16 blad,
            ref string info)
        {
            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZaoPozP";
                dbCommand.Transaction = transakcja;

                dbCommand.Parameters.AddWithValue("@dokzao_pozp_id", dokzao_pozp_id);
                dbCommand.Parameters.AddWithValue("@towar_id", towar_id);
                dbCommand.Parameters.AddWithValue("@partia_id", partia_id);
                // AddWithValue infers Decimal with precision and scale taken from the value; for
                // example, 2.500m goes out with scale 3. The server then converts it to the
                // procedure's declared type.
                dbCommand.Parameters.AddWithValue("@ilosc", ilosc);
                dbCommand.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);

                dbCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                dbCommand.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                dbCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                dbCommand.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader dbDataReader = dbCommand.ExecuteReader())
                {
                    dbDataReader.Read();
                    dbDataReader.Close();
                }

                blad = (Int16)dbCommand.Parameters["@blad"].Value;
                info = (string)dbCommand.Parameters["@info"].Value;
            }
        }


        /// <summary>
        /// Calls pDokZaoDokSprCykl with a key set in dZamowienia plus okres_id and data. It returns
        /// the first result set and the status pair.
        /// </summary>
        public static DataTable pDokZaoDokSprCykl(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            DDane dZamowienia,
            long okres_id,
            DateTime data,
            long usr_id,
            string usr_ins,
            ref Int16 blad,
            ref string info)
        {
            var table = new DataTable();

            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZaoDokSprCykl";
                dbCommand.Transaction = transakcja;

                dbCommand.Parameters.AddWithValue("@okres_id", okres_id);
                dbCommand.Parameters.AddWithValue("@data", data);
                // Bound as dbo.dDane only when it has rows; an omitted set arrives as an empty
                // table.
                if (dZamowienia != null && dZamowienia.Count > 0) { SqlParameter dZam = dbCommand.Parameters.AddWithValue("@dZamowienia", dZamowienia); dZam.TypeName = "dbo.dDane"; dZam.SqlDbType = SqlDbType.Structured; }
                dbCommand.Parameters.AddWithValue("@usr_ins", usr_ins);
                dbCommand.Parameters.AddWithValue("@usr_id", usr_id);

                dbCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                dbCommand.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                dbCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                dbCommand.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(dbCommand))
                {
                    dataAdapter.Fill(table);
                }

                blad = (Int16)dbCommand.Parameters["@blad"].Value;
                info = (string)dbCommand.Parameters["@info"].Value;
            }

            return table;
        }

        /// <summary>
        /// Calls pDokZao_lst with a set of filters and returns its first result set. This call has
        /// no status outputs. The long, int and string filters are sent as given, while each
        /// nullable filter without a value is sent as an explicit SQL NULL.
        /// </summary>
        public static DataTable pDokZao_lst(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokzao_id,
            long usr_id,
            long kontrahent_id,
            long rodzaj_id,
            DDane dStatus,
            DateTime? data_dok_od,
            DateTime? data_dok_do,
            DateTime? data_kon_od,
            DateTime? data_kon_do,
            DateTime? data_zak_od,
            DateTime? data_zak_do,
            DateTime? data_pla_od,
            DateTime? data_pla_do,
            bool? czy_material,
            long towar_id,
            string towar,
            bool? czy_rozliczone,
            string opis,
            long etap_id,
            int etap_warunek)
        {
            var table = new DataTable();

            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZao_lst";
                dbCommand.Transaction = transakcja;

                dbCommand.Parameters.AddWithValue("@dokzao_id", dokzao_id);
                dbCommand.Parameters.AddWithValue("@usr_id", usr_id);
                dbCommand.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                dbCommand.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                // The status set is bound as dbo.dDane only when it has rows.
                if (dStatus != null && dStatus.Count > 0) { SqlParameter dStat = dbCommand.Parameters.AddWithValue("@dStatus", dStatus); dStat.TypeName = "dbo.dDane"; dStat.SqlDbType = SqlDbType.Structured; }
                // AddWithValue with a null DateTime? would create a parameter with no value, which
                // SqlClient treats as not supplied. Mapping it to DBNull.Value sends an explicit
                // NULL instead. A set value is boxed as a plain DateTime and bound as datetime.
                if (data_dok_od != null) { dbCommand.Parameters.AddWithValue("@data_dok_od", data_dok_od); } else { dbCommand.Parameters.AddWithValue("@data_dok_od", DBNull.Value); }
                if (data_dok_do != null) { dbCommand.Parameters.AddWithValue("@data_dok_do", data_dok_do); } else { dbCommand.Parameters.AddWithValue("@data_dok_do", DBNull.Value); }
                if (data_kon_od != null) { dbCommand.Parameters.AddWithValue("@data_kon_od", data_kon_od); } else { dbCommand.Parameters.AddWithValue("@data_kon_od", DBNull.Value); }
                if (data_kon_do != null) { dbCommand.Parameters.AddWithValue("@data_kon_do", data_kon_do); } else { dbCommand.Parameters.AddWithValue("@data_kon_do", DBNull.Value); }
                if (data_zak_od != null) { dbCommand.Parameters.AddWithValue("@data_zak_od", data_zak_od); } else { dbCommand.Parameters.AddWithValue("@data_zak_od", DBNull.Value); }
                if (data_zak_do != null) { dbCommand.Parameters.AddWithValue("@data_zak_do", data_zak_do); } else { dbCommand.Parameters.AddWithValue("@data_zak_do", DBNull.Value); }
                if (data_pla_od != null) { dbCommand.Parameters.AddWithValue("@data_pla_od", data_pla_od); } else { dbCommand.Parameters.AddWithValue("@data_pla_od", DBNull.Value); }
                if (data_pla_do != null) { dbCommand.Parameters.AddWithValue("@data_pla_do", data_pla_do); } else { dbCommand.Parameters.AddWithValue("@data_pla_do", DBNull.Value); }
                // The bool? filters follow the same rule and bind as bit when set, giving three
                // states: true, false or NULL.
                if (czy_material != null) { dbCommand.Parameters.AddWithValue("@czy_material", czy_material); } else { dbCommand.Parameters.AddWithValue("@czy_material", DBNull.Value); }
                dbCommand.Parameters.AddWithValue("@towar_id", towar_id);
                dbCommand.Parameters.AddWithValue("@towar", towar);
                if (czy_rozliczone != null) { dbCommand.Parameters.AddWithValue("@czy_rozliczone", czy_rozliczone); } else { dbCommand.Parameters.AddWithValue("@czy_rozliczone", DBNull.Value); }
                dbCommand.Parameters.AddWithValue("@opis", opis);
                dbCommand.Parameters.AddWithValue("@etap_id", etap_id);
                dbCommand.Parameters.AddWithValue("@etap_warunek", etap_warunek);

                // Only the first result set is loaded. An empty result gives an empty table rather
                // than null.
                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(dbCommand))
                {
                    dataAdapter.Fill(table);
                }
            }

            return table;
        }

        /// <summary>
        /// Calls pDokZao_lst_plat for one key and returns its first result set. A procedure that
        /// returns no rows yields an empty table.
        /// </summary>
        public static DataTable pDokZao_lst_plat(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokzao_id)
        {
            var table = new DataTable();

            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZao_lst_plat";
                dbCommand.Transaction = transakcja;

                dbCommand.Parameters.AddWithValue("@dokzao_id", dokzao_id);

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(dbCommand))
                {
                    dataAdapter.Fill(table);
                }
            }

            return table;
        }

        public static DataTable pDokZao_lst_poz(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            DDane dokzao_id)
        {
            var table = new DataTable();

            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZao_lst_poz";
                dbCommand.Transaction = transakcja;

                if (dokzao_id != null && dokzao_id.Count > 0) { SqlParameter dsql = dbCommand.Parameters.AddWithValue("@dokzao_id", dokzao_id); dsql.TypeName = "dbo.dDane"; dsql.SqlDbType = SqlDbType.Structured; }

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(dbCommand))
                {
                    dataAdapter.Fill(table);
                }
            }

            return table;
        }

        /// <summary>
        /// Calls pDokZao_lst_poz_partia with three scalar keys, each bound as BigInt, and returns
        /// the first result set.
        /// </summary>
        public static DataTable pDokZao_lst_poz_partia(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokzao_id,
            long dokzao_poz_id,
            long towar_id)
        {
            var table = new DataTable();

            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZao_lst_poz_partia";
                dbCommand.Transaction = transakcja;

                dbCommand.Parameters.AddWithValue("@dokzao_id", dokzao_id);
                dbCommand.Parameters.AddWithValue("@dokzao_poz_id", dokzao_poz_id);
                dbCommand.Parameters.AddWithValue("@towar_id", towar_id);


                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(dbCommand))
                {
                    dataAdapter.Fill(table);
                }
            }

            return table;
        }

        /// <summary>
        /// Calls pDokZao_lst_mag for one key and returns the first result set.
        /// </summary>
        public static DataTable pDokZao_lst_mag(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokzao_id)
        {
            var table = new DataTable();

            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZao_lst_mag";
                dbCommand.Transaction = transakcja;

                dbCommand.Parameters.AddWithValue("@dokzao_id", dokzao_id);

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(dbCommand))
                {
                    dataAdapter.Fill(table);
                }
            }

            return table;
        }

        /// <summary>
        /// Calls pDokZao_lst_mag_poz with a key and an optional dMagazyn set. The set is sent as
        /// dbo.dDane only when it has rows.
        /// </summary>
        public static DataTable pDokZao_lst_mag_poz(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokzao_id,
            DDane dMagazyn)
        {
            var table = new DataTable();

            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZao_lst_mag_poz";
                dbCommand.Transaction = transakcja;

                dbCommand.Parameters.AddWithValue("@dokzao_id", dokzao_id);
                if (dMagazyn != null && dMagazyn.Count > 0) { SqlParameter dsql = dbCommand.Parameters.AddWithValue("@dMagazyn", dMagazyn); dsql.TypeName = "dbo.dDane"; dsql.SqlDbType = SqlDbType.Structured; }

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(dbCommand))
                {
                    dataAdapter.Fill(table);
                }
            }

            return table;
        }

        /// <summary>
        /// Calls pDokZaoDokWyd with only a key set. With a null or empty set, the procedure runs
        /// with no arguments at all and receives an empty table.
        /// </summary>
        public static DataTable pDokZaoDokWyd(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            DDane dDokZao)
        {
            var table = new DataTable();

            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZaoDokWyd";
                dbCommand.Transaction = transakcja;

                if (dDokZao != null && dDokZao.Count > 0) { SqlParameter dsql = dbCommand.Parameters.AddWithValue("@dDokZao", dDokZao); dsql.TypeName = "dbo.dDane"; dsql.SqlDbType = SqlDbType.Structured; }

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(dbCommand))
                {
                    dataAdapter.Fill(table);
                }
            }

            return table;
        }

        /// <summary>
        /// Calls pDokZao_lst_skl. czy_pozycje is bound as bit alongside the key.
        /// </summary>
        public static DataTable pDokZao_lst_skl(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokzao_id,
            Boolean czy_pozycje)
        {
            var table = new DataTable();

            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZao_lst_skl";
                dbCommand.Transaction = transakcja;

                dbCommand.Parameters.AddWithValue("@dokzao_id", dokzao_id);
                dbCommand.Parameters.AddWithValue("@czy_pozycje", czy_pozycje);

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(dbCommand))
                {
                    dataAdapter.Fill(table);
                }
            }

            return table;
        }

        /// <summary>
        /// Calls pDokZao_lst_skl_dokmag with four scalar keys and returns the first result set.
        /// </summary>
        public static DataTable pDokZao_lst_skl_dokmag(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokzao_id,
            long dokzao_poz_id,
            long dokzao_skl_id,
            long skladnik_id)
        {
            var table = new DataTable();

            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZao_lst_skl_dokmag";
                dbCommand.Transaction = transakcja;

                dbCommand.Parameters.AddWithValue("@dokzao_id", dokzao_id);
                dbCommand.Parameters.AddWithValue("@dokzao_poz_id", dokzao_poz_id);
                dbCommand.Parameters.AddWithValue("@dokzao_skl_id", dokzao_skl_id);
                dbCommand.Parameters.AddWithValue("@skladnik_id", skladnik_id);

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(dbCommand))
                {
                    dataAdapter.Fill(table);
                }
            }

            return table;
        }

        /// <summary>
        /// Returns a DataSet rather than a DataTable, so every result set the procedure produces is
        /// kept.
        /// </summary>
        public static DataSet pDokZaoSklR_add_lista(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokzao_id,
            long magazyn_id)
        {
            var table = new DataSet();

            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZaoSklR_add_lista";
                dbCommand.Transaction = transakcja;

                dbCommand.Parameters.AddWithValue("@dokzao_id", dokzao_id);
                dbCommand.Parameters.AddWithValue("@magazyn_id", magazyn_id);

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(dbCommand))
                {
                    // With no table mappings, the result sets are named Table, Table1 and so on,
                    // in the order the procedure returns them.
                    dataAdapter.Fill(table);
                }
            }

            return table;
        }

        /// <summary>
        /// Calls pDokZao_lst_sum for one key and returns the first result set.
        /// </summary>
        public static DataTable pDokZao_lst_sum(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokzao_id)
        {
            var table = new DataTable();

            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZao_lst_sum";
                dbCommand.Transaction = transakcja;

                dbCommand.Parameters.AddWithValue("@dokzao_id", dokzao_id);

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(dbCommand))
                {
                    dataAdapter.Fill(table);
                }
            }

            return table;
        }

        /// <summary>
        /// Fills the DataSet the caller passes in rather than returning one, so the caller controls
        /// which tables it already holds.
        /// </summary>
        public static void pDokZaoMagBrak(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokzao_id,
            DataSet ds)
        {
            using (var cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pDokZaoMagBrak";

                cmd.Parameters.AddWithValue("@dokzao_id", dokzao_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    // The mapping renames the first result set to DokZaoMagBrak. If ds already has
                    // a table by that name, Fill adds rows to it instead of creating a new table.
                    da.TableMappings.Add("Table", "DokZaoMagBrak");
                    da.Fill(ds);
                }
            }
        }

        /// <summary>
        /// Calls pDokZaoDokZlc with tryb, a key, an optional dDokZaoPoz set bound as dbo.dDane,
        /// rodzaj_id and the acting user. It returns the first result set and the status pair.
        /// </summary>
        public static DataTable pDokZaoDokZlc(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            Int16 tryb,
            long dokzao_id,
            DDane dDokZaoPoz,
            long rodzaj_id,
            string usr_ins,
            long usr_id,
            ref Int16 blad,
            ref string info)
        {
            var table = new DataTable();

            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "pDokZaoDokZlc";
                dbCommand.Transaction = transakcja;

                dbCommand.Parameters.AddWithValue("@tryb", tryb);
                dbCommand.Parameters.AddWithValue("@dokzao_id", dokzao_id);
                if (dDokZaoPoz != null && dDokZaoPoz.Count > 0)
                { SqlParameter dDan = dbCommand.Parameters.AddWithValue("@dDokZaoPoz", dDokZaoPoz); dDan.TypeName = "dbo.dDane"; dDan.SqlDbType = SqlDbType.Structured; }
                dbCommand.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                dbCommand.Parameters.AddWithValue("@usr_ins", usr_ins);
                dbCommand.Parameters.AddWithValue("@usr_id", usr_id);

                dbCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                dbCommand.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                dbCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                dbCommand.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(dbCommand))
                {
                    dataAdapter.Fill(table);
                }

                blad = (Int16)dbCommand.Parameters["@blad"].Value;
                info = (string)dbCommand.Parameters["@info"].Value;
            }

            return table;
        }

        /// <summary>
        /// Calls rDokZao and returns every result set in a new DataSet.
        /// </summary>
        public static DataSet rDokZao(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokzao_id,
            long usr_id)
        {
            var ds = new DataSet();

            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.Transaction = transakcja;
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "rDokZao";

                dbCommand.Parameters.AddWithValue("@dokzao_id", dokzao_id);
                dbCommand.Parameters.AddWithValue("@usr_id", usr_id);

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(dbCommand))
                {
                    // No mappings are set, so the tables come back named Table, Table1 and so on,
                    // by result-set position.
                    dataAdapter.Fill(ds);
                }
            }

            return ds;
        }

        /// <summary>
        /// Calls rDokZaoDF and returns the first result set together with blad and info.
        /// </summary>
        public static DataTable rDokZaoDF(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokzao_id,
            long komputer_df_id,
            long usr_id,
            string kwota,
            ref Int16 blad,
            ref string info)
        {
            var table = new DataTable();

            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.Transaction = transakcja;
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "rDokZaoDF";

                dbCommand.Parameters.AddWithValue("@dokzao_id", dokzao_id);
                dbCommand.Parameters.AddWithValue("@komputer_df_id", komputer_df_id);
                dbCommand.Parameters.AddWithValue("@usr_id", usr_id);
                // kwota is a string, so AddWithValue binds it as nvarchar. Any conversion to a
                // number happens inside the procedure.
                dbCommand.Parameters.AddWithValue("@kwota", kwota);

                dbCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                dbCommand.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                dbCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                dbCommand.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(dbCommand))
                {
                    dataAdapter.Fill(table);
                }

                blad = (Int16)dbCommand.Parameters["@blad"].Value;
                info = (string)dbCommand.Parameters["@info"].Value;
            }

            return table;
        }

        /// <summary>
        /// The method name lacks the r prefix, but it calls rDokZaoDokMag. It fills the caller's
        /// DataSet.
        /// </summary>
        public static void DokZaoDokMag(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokzao_id,
            DataSet ds)
        {
            using (var cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "rDokZaoDokMag";

                cmd.Parameters.AddWithValue("@dokzao_id", dokzao_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    // The first result set lands in a table named DokMagPoz. Rows are added to
                    // that table if ds already holds it.
                    da.TableMappings.Add("Table", "DokMagPoz");
                    da.Fill(ds);
                }
            }
        }

        /// <summary>
        /// Calls rDokZaoWyc with zaowyc_id and usr_id and fills the caller's DataSet with named
        /// tables.
        /// </summary>
        public static void rDokZaoWyc(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long zaowyc_id,
            long usr_id,
            DataSet ds)
        {
            using (var cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "rDokZaoWyc";

                cmd.Parameters.AddWithValue("@zaowyc_id", zaowyc_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    // Mappings assign names by result-set position: the first, second and third
                    // sets become naglowek, pozycje and platnosci. A fourth set would keep the
                    // default name Table3.
                    da.TableMappings.Add("Table", "naglowek");
                    da.TableMappings.Add("Table1", "pozycje");
                    da.TableMappings.Add("Table2", "platnosci");
                    da.Fill(ds);
                }
            }
        }

        public static void rDokZaoSklStan(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            DDane dane,
            DataSet ds)
        {
            using (var cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "rDokZaoSklStan";
                if (dane != null && dane.Count > 0)
                { SqlParameter dDan = cmd.Parameters.AddWithValue("@dDokZaoLista", dane); dDan.TypeName = "dbo.dDane"; dDan.SqlDbType = SqlDbType.Structured; }

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    // The first two result sets are named zamowienia and stany, in that order.
                    da.TableMappings.Add("Table", "zamowienia");
                    da.TableMappings.Add("Table1", "stany");
                    da.Fill(ds);
                }
            }
        }

        /// <summary>
        /// Identical to rDokZaoSklStan apart from the procedure name, including the parameter name
        /// and the table mappings.
        /// </summary>
        public static void rDokZaoSklStanAll(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            DDane dane,
            DataSet ds)
        {
            using (var cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "rDokZaoSklStanAll";
                if (dane != null && dane.Count > 0)
                { SqlParameter dDan = cmd.Parameters.AddWithValue("@dDokZaoLista", dane); dDan.TypeName = "dbo.dDane"; dDan.SqlDbType = SqlDbType.Structured; }

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.TableMappings.Add("Table", "zamowienia");
                    da.TableMappings.Add("Table1", "stany");
                    da.Fill(ds);
                }
            }
        }

        /// <summary>
        /// Reads every remaining row of the reader's current result set into a new DokZao and
        /// returns them in reader order. An empty result gives an empty list. Column positions are
        /// resolved once from the schema, and each row is then read by position. The caller keeps
        /// ownership of the reader and must dispose it.
        /// </summary>
        public static List<DokZao> Parse(System.Data.IDataReader reader)
        {
            var list = new List<DokZao>();
            // -1 marks a column absent from the result. Every ordinal starts there, so any column
            // the query omits falls back to a default value below.
            var __dokzao_id_cOrd = -1;
            var __rodzaj_id_cOrd = -1;
            var __maska_cOrd = -1;
            var __numer_cOrd = -1;
            var __platnosc_typ_id_cOrd = -1;
            var __kontrahent_id_cOrd = -1;
            var __status_id_cOrd = -1;
            var __kolor_cOrd = -1;
            var __rezerwacja_cOrd = -1;
            var __firma_konto_cOrd = -1;
            var __status_cOrd = -1;
            var __symbol_cOrd = -1;
            var __kontrahent_nazwa_cOrd = -1;
            var __kontrahent_nip_cOrd = -1;
            var __data_cOrd = -1;
            var __data_kon_cOrd = -1;
            var __data_zak_cOrd = -1;
            var __data_pla_cOrd = -1;
            var __platnosc_cOrd = -1;
            var __netto_cOrd = -1;
            var __vat_cOrd = -1;
            var __brutto_cOrd = -1;
            var __rezerwacja_opis_cOrd = -1;
            var __dokspr_cOrd = -1;
            var __opis_cOrd = -1;
            var __kontrahent_adres_cOrd = -1;
            var __kontrahent_pesel_cOrd = -1;
            var __komputer_cOrd = -1;
            var __usr_ins_cOrd = -1;
            var __data_ins_cOrd = -1;

            // GetSchemaTable describes each result column as one row. In its standard layout,
            // column 0 is ColumnName and column 1 is ColumnOrdinal, and the loop reads both by
            // position.
            foreach (DataRow __row in reader.GetSchemaTable().Rows)
            {
                var _colName = __row[0].ToString();
                // Matching is exact and case-sensitive, so a column named Dokzao_ID is ignored and
                // its field keeps the default. Unknown names are skipped. If two columns share a
                // name, the later one's ordinal wins.
                switch (_colName)
                {
                    case "dokzao_id": __dokzao_id_cOrd = (int)__row[1]; break;
                    case "rodzaj_id": __rodzaj_id_cOrd = (int)__row[1]; break;
                    case "maska": __maska_cOrd = (int)__row[1]; break;
                    case "numer": __numer_cOrd = (int)__row[1]; break;
                    case "platnosc_typ_id": __platnosc_typ_id_cOrd = (int)__row[1]; break;
                    case "kontrahent_id": __kontrahent_id_cOrd = (int)__row[1]; break;
                    case "status_id": __status_id_cOrd = (int)__row[1]; break;
                    case "kolor": __kolor_cOrd = (int)__row[1]; break;
                    case "rezerwacja": __rezerwacja_cOrd = (int)__row[1]; break;
                    case "firma_konto": __firma_konto_cOrd = (int)__row[1]; break;
                    case "status": __status_cOrd = (int)__row[1]; break;
                    case "symbol": __symbol_cOrd = (int)__row[1]; break;
                    case "kontrahent_nazwa": __kontrahent_nazwa_cOrd = (int)__row[1]; break;
                    case "kontrahent_nip": __kontrahent_nip_cOrd = (int)__row[1]; break;
                    case "data": __data_cOrd = (int)__row[1]; break;
                    case "data_kon": __data_kon_cOrd = (int)__row[1]; break;
                    case "data_zak": __data_zak_cOrd = (int)__row[1]; break;
                    case "data_pla": __data_pla_cOrd = (int)__row[1]; break;
                    case "platnosc": __platnosc_cOrd = (int)__row[1]; break;
                    case "netto": __netto_cOrd = (int)__row[1]; break;
                    case "vat": __vat_cOrd = (int)__row[1]; break;
                    case "brutto": __brutto_cOrd = (int)__row[1]; break;
                    case "rezerwacja_opis": __rezerwacja_opis_cOrd = (int)__row[1]; break;
                    case "dokspr": __dokspr_cOrd = (int)__row[1]; break;
                    case "opis": __opis_cOrd = (int)__row[1]; break;
                    case "kontrahent_adres": __kontrahent_adres_cOrd = (int)__row[1]; break;
                    case "kontrahent_pesel": __kontrahent_pesel_cOrd = (int)__row[1]; break;
                    case "komputer": __komputer_cOrd = (int)__row[1]; break;
                    case "usr_ins": __usr_ins_cOrd = (int)__row[1]; break;
                    case "data_ins": __data_ins_cOrd = (int)__row[1]; break;
                }
            }

            // Each pass creates a fresh instance through the private constructor, so no values
            // carry over between rows.
            while (reader.Read())
            {
                var row = new DokZao();

                // A field gets its default when its column is absent or NULL. The ordinal test
                // comes first, so IsDBNull is never called with -1. Otherwise the value is unboxed
                // directly, so the SQL type must map exactly: bigint for long, int for int. For
                // example, dokzao_id holding 42 gives 42L, and a missing column gives 0L.
                row._dokzao_id = __dokzao_id_cOrd<0 || reader.IsDBNull(__dokzao_id_cOrd) ? 0L : (long)reader[__dokzao_id_cOrd];
                row._rodzaj_id = __rodzaj_id_cOrd<0 || reader.IsDBNull(__rodzaj_id_cOrd) ? 0L : (long)reader[__rodzaj_id_cOrd];
                // Strings default to an empty string, so after Parse no string field is null. A
                // NULL and an empty value therefore look the same to callers.
                row._maska = __maska_cOrd<0 || reader.IsDBNull(__maska_cOrd) ? "" : (string)reader[__maska_cOrd];
                row._numer = __numer_cOrd<0 || reader.IsDBNull(__numer_cOrd) ? 0 : (int)reader[__numer_cOrd];
                row._platnosc_typ_id = __platnosc_typ_id_cOrd<0 || reader.IsDBNull(__platnosc_typ_id_cOrd) ? 0L : (long)reader[__platnosc_typ_id_cOrd];
                row._kontrahent_id = __kontrahent_id_cOrd<0 || reader.IsDBNull(__kontrahent_id_cOrd) ? 0L : (long)reader[__kontrahent_id_cOrd];
                row._status_id = __status_id_cOrd<0 || reader.IsDBNull(__status_id_cOrd) ? 0L : (long)reader[__status_id_cOrd];
                row._kolor = __kolor_cOrd<0 || reader.IsDBNull(__kolor_cOrd) ? "" : (string)reader[__kolor_cOrd];
                // The explicit (Int16)0 gives both branches of the conditional the same type. The
                // column must be smallint for the unboxing cast.
                row._rezerwacja = __rezerwacja_cOrd<0 || reader.IsDBNull(__rezerwacja_cOrd) ? (Int16)0 : (Int16)reader[__rezerwacja_cOrd];
                row._firma_konto = __firma_konto_cOrd<0 || reader.IsDBNull(__firma_konto_cOrd) ? "" : (string)reader[__firma_konto_cOrd];
                row._status = __status_cOrd<0 || reader.IsDBNull(__status_cOrd) ? "" : (string)reader[__status_cOrd];
                row._symbol = __symbol_cOrd<0 || reader.IsDBNull(__symbol_cOrd) ? "" : (string)reader[__symbol_cOrd];
                row._kontrahent_nazwa = __kontrahent_nazwa_cOrd<0 || reader.IsDBNull(__kontrahent_nazwa_cOrd) ? "" : (string)reader[__kontrahent_nazwa_cOrd];
                row._kontrahent_nip = __kontrahent_nip_cOrd<0 || reader.IsDBNull(__kontrahent_nip_cOrd) ? "" : (string)reader[__kontrahent_nip_cOrd];
                // A NULL or missing date becomes DateTime.MinValue. This is the same marker that
                // pDokZao_add and pDokZao_edit turn back into NULL for data_zak.
                row._data = __data_cOrd<0 || reader.IsDBNull(__data_cOrd) ? DateTime.MinValue : (DateTime)reader[__data_cOrd];
                row._data_kon = __data_kon_cOrd<0 || reader.IsDBNull(__data_kon_cOrd) ? DateTime.MinValue : (DateTime)reader[__data_kon_cOrd];
                row._data_zak = __data_zak_cOrd<0 || reader.IsDBNull(__data_zak_cOrd) ? DateTime.MinValue : (DateTime)reader[__data_zak_cOrd];
                row._data_pla = __data_pla_cOrd<0 || reader.IsDBNull(__data_pla_cOrd) ? DateTime.MinValue : (DateTime)reader[__data_pla_cOrd];
                row._platnosc = __platnosc_cOrd<0 || reader.IsDBNull(__platnosc_cOrd) ? "" : (string)reader[__platnosc_cOrd];
                // The column must be one SqlClient returns as decimal, such as decimal, numeric or
                // money. A float column would fail this unboxing cast.
                row._netto = __netto_cOrd<0 || reader.IsDBNull(__netto_cOrd) ? 0.0m : (decimal)reader[__netto_cOrd];
                row._vat = __vat_cOrd<0 || reader.IsDBNull(__vat_cOrd) ? 0.0m : (decimal)reader[__vat_cOrd];
                row._brutto = __brutto_cOrd<0 || reader.IsDBNull(__brutto_cOrd) ? 0.0m : (decimal)reader[__brutto_cOrd];
                row._rezerwacja_opis = __rezerwacja_opis_cOrd<0 || reader.IsDBNull(__rezerwacja_opis_cOrd) ? "" : (string)reader[__rezerwacja_opis_cOrd];
                row._dokspr = __dokspr_cOrd<0 || reader.IsDBNull(__dokspr_cOrd) ? "" : (string)reader[__dokspr_cOrd];
                row._opis = __opis_cOrd<0 || reader.IsDBNull(__opis_cOrd) ? "" : (string)reader[__opis_cOrd];
                row._kontrahent_adres = __kontrahent_adres_cOrd<0 || reader.IsDBNull(__kontrahent_adres_cOrd) ? "" : (string)reader[__kontrahent_adres_cOrd];
                row._kontrahent_pesel = __kontrahent_pesel_cOrd<0 || reader.IsDBNull(__kontrahent_pesel_cOrd) ? "" : (string)reader[__kontrahent_pesel_cOrd];
                row._komputer = __komputer_cOrd<0 || reader.IsDBNull(__komputer_cOrd) ? "" : (string)reader[__komputer_cOrd];
                row._usr_ins = __usr_ins_cOrd<0 || reader.IsDBNull(__usr_ins_cOrd) ? "" : (string)reader[__usr_ins_cOrd];
                row._data_ins = __data_ins_cOrd<0 || reader.IsDBNull(__data_ins_cOrd) ? DateTime.MinValue : (DateTime)reader[__data_ins_cOrd];

                // Rows are appended in the order the reader delivers them, so the list keeps the
                // procedure's sort order.
                list.Add(row);
            }

            return list;
        }
    }
}
