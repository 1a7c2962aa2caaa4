/*
 * Represents a payment type and wraps three stored procedures. pPlatnoscTyp saves a payment type
 * and returns the id, a numeric status (blad) and a message (info). pPlatnoscTyp_del takes an id
 * and returns the same kind of status. pPlatnoscTyp_lst returns a raw DataTable. Parse builds
 * objects from any reader, matching columns by name. Most values sit in private fields behind
 * public read-write properties. EdiKod, Czy_dokspr_zal and Sort_dokspr_zal are auto-properties
 * that only the constructors and Parse can set. The static procedure wrappers take plain arguments
 * rather than a PlatnoscTyp object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ZenriBex;


namespace SytaVo.SQL
{
    /// <summary>PlatnoscTyp class.</summary>
    internal class PlatnoscTyp
    {

        /// <summary>
        /// Builds an independent copy: later setter calls on the copy do not touch the source. It
        /// reads the source's fields and its three auto-properties in the exact order of the full
        /// constructor's parameters, so adding a member means changing both constructors. Strings
        /// are shared, which is harmless because .NET strings are immutable.
        /// </summary>
        public PlatnoscTyp(PlatnoscTyp platnoscTyp) :
            this(platnoscTyp._platnosc_typ_id, platnoscTyp._aktywny, platnoscTyp._symbol, platnoscTyp._nazwa, platnoscTyp._il_dni, platnoscTyp.EdiKod, platnoscTyp._czy_gotowka, platnoscTyp._czy_karta, platnoscTyp._czy_przelew, platnoscTyp._czy_inne, platnoscTyp._czy_dokspr, platnoscTyp.Czy_dokspr_zal, platnoscTyp.Czy_dokzak, platnoscTyp.Czy_dokzao, platnoscTyp._sort_dokspr, platnoscTyp.Sort_dokspr_zal, platnoscTyp._sort_dokzak, platnoscTyp._sort_dokzao)
        { }

        /// <summary>
        /// Assigns each argument with no checks; a null string stays null here, whereas Parse turns
        /// a NULL column into "".
        /// </summary>
        public PlatnoscTyp(long platnosc_typ_id, bool aktywny, string symbol, string nazwa, short il_dni, string edikod, bool czy_gotowka, bool czy_karta, bool czy_przelew, bool czy_inne, bool czy_dokspr, bool czy_dokspr_zal, bool czy_dokzak, bool czy_dokzao, short sort_dokspr, short sort_dokspr_zal, short sort_dokzak, short sort_dokzao)
        {
            _platnosc_typ_id = platnosc_typ_id;
            _aktywny = aktywny;
            _symbol = symbol;
            _nazwa = nazwa;
            _il_dni = il_dni;
            EdiKod = edikod;
            _czy_gotowka = czy_gotowka;
            _czy_karta = czy_karta;
            _czy_przelew = czy_przelew;
            _czy_inne = czy_inne;
            _czy_dokspr = czy_dokspr;
            Czy_dokspr_zal = czy_dokspr_zal;
            _czy_dokzak = czy_dokzak;
            _czy_dokzao = czy_dokzao;
            _sort_dokspr = sort_dokspr;
            Sort_dokspr_zal = sort_dokspr_zal;
            _sort_dokzak = sort_dokzak;
            _sort_dokzao = sort_dokzao;
        }
        /// <summary>
        /// Its flags differ from the class's properties: it sends czy_platzb and czy_zaplata but
        /// neither czy_gotowka nor czy_karta, so callers must supply these values separately. The
        /// ref id is sent to the procedure and then overwritten with the value the procedure
        /// returns.
        /// </summary>
        public static void pPlatnoscTyp(RalberiaSQLConnection connection, SqlTransaction transakcja,
                        ref long platnosc_typ_id, bool aktywny, string symbol, string nazwa, short il_dni, string edikod, bool czy_przelew,
                        bool czy_inne, bool czy_platzb, bool czy_zaplata, bool czy_dokspr, bool czy_dokspr_zal, bool czy_dokzak, bool czy_dokzao, 
                        short sort_dokspr, short sort_dokspr_zal, short sort_dokzak, short sort_dokzao, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pPlatnoscTyp";
                cmd.Transaction = transakcja;
                // AddWithValue infers BigInt from the long argument; InputOutput lets the
                // procedure both read and replace the id.
                cmd.Parameters.AddWithValue("@platnosc_typ_id", platnosc_typ_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@aktywny", aktywny);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@il_dni", il_dni);
                cmd.Parameters.AddWithValue("@edikod", edikod);
                cmd.Parameters.AddWithValue("@czy_przelew", czy_przelew);
                cmd.Parameters.AddWithValue("@czy_inne", czy_inne);
                cmd.Parameters.AddWithValue("@czy_platzb", czy_platzb);
                cmd.Parameters.AddWithValue("@czy_zaplata", czy_zaplata);
                cmd.Parameters.AddWithValue("@czy_dokspr", czy_dokspr);
                cmd.Parameters.AddWithValue("@czy_dokspr_zal", czy_dokspr_zal);
                cmd.Parameters.AddWithValue("@czy_dokzak", czy_dokzak);
                cmd.Parameters.AddWithValue("@czy_dokzao", czy_dokzao);
                cmd.Parameters.AddWithValue("@sort_dokspr", sort_dokspr);
                cmd.Parameters.AddWithValue("@sort_dokspr_zal", sort_dokspr_zal);
                cmd.Parameters.AddWithValue("@sort_dokzak", sort_dokzak);
                cmd.Parameters.AddWithValue("@sort_dokzao", sort_dokzao);
                // blad and info are added without values as pure outputs. info is sized to 250
                // characters, so any longer message the procedure sets is cut to that length.
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                // The reader consumes at most one row of any result set the procedure returns. It
                // is closed before the output values are read, because SqlClient fills output
                // parameters only after the reader is closed.
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // These casts need the procedure to set all three outputs; a NULL comes back as
                // DBNull.Value, and casting it throws InvalidCastException.
                platnosc_typ_id = (long)cmd.Parameters["@platnosc_typ_id"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Uses the same result convention as pPlatnoscTyp: success or failure comes back only
        /// through blad and info, and the id is input only.
        /// </summary>
        public static void pPlatnoscTyp_del(RalberiaSQLConnection connection, SqlTransaction transakcja, 
                        long platnosc_typ_id, string symbol, string usr_nazwa, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pPlatnoscTyp_del";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@platnosc_typ_id", platnosc_typ_id);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                // The reader is closed first for the same reason as in pPlatnoscTyp: output
                // parameters are available only after that.
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // blad and info must both be set by the procedure, or these casts throw.
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        
        /// <summary>
        /// Returns whatever columns the procedure produces, unparsed; no rows gives an empty table,
        /// not null. Callers wanting objects can pass table.CreateDataReader() to Parse.
        /// </summary>
        public static DataTable pPlatnoscTyp_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long platnosc_typ_id)
        {
            DataTable table = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pPlatnoscTyp_lst";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@platnosc_typ_id", platnosc_typ_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(table);
                }
            }
            return table;
        }

        /// <summary>
        /// Parse and the constructors write these fields directly; the public setters let callers
        /// change a loaded object without touching the database.
        /// </summary>
        private long _platnosc_typ_id;
        /// <summary>Sqlbigint</summary>
        public long Platnosc_typ_id { get { return _platnosc_typ_id; } set { _platnosc_typ_id = value; } }
        private bool _aktywny;
        /// <summary>Sqlbit</summary>
        public bool Aktywny { get { return _aktywny; } set { _aktywny = value; } }
        private string _symbol;
        /// <summary>Sqlvarchar</summary>
        public string Symbol { get { return _symbol; } set { _symbol = value; } }
        private string _nazwa;
        /// <summary>Sqlvarchar</summary>
        public string Nazwa { get { return _nazwa; } set { _nazwa = value; } }
        private short _il_dni;
        /// <summary>Sqlsmallint</summary>
        public short Il_dni { get { return _il_dni; } set { _il_dni = value; } }
        /// <summary>Sqlvarchar</summary>
        public string EdiKod { get; private set; }
        private bool _czy_gotowka;
        /// <summary>Sqlbit</summary>
        public bool Czy_gotowka { get { return _czy_gotowka; } set { _czy_gotowka = value; } }
        private bool _czy_karta;
        /// <summary>Sqlbit</summary>
        public bool Czy_karta { get { return _czy_karta; } set { _czy_karta = value; } }
        private bool _czy_przelew;
        /// <summary>Sqlbit</summary>
        public bool Czy_przelew { get { return _czy_przelew; } set { _czy_przelew = value; } }
        private bool _czy_inne;
        /// <summary>Sqlbit</summary>
        public bool Czy_inne { get { return _czy_inne; } set { _czy_inne = value; } }
        private bool _czy_dokspr;
        /// <summary>Sqlbit</summary>
        public bool Czy_dokspr { get { return _czy_dokspr; } set { _czy_dokspr = value; } }
        /// <summary>Sqlbit</summary>
        public bool Czy_dokspr_zal { get; private set; }
        private bool _czy_dokzak;
        /// <summary>Sqlbit</summary>
        public bool Czy_dokzak { get { return _czy_dokzak; } set { _czy_dokzak = value; } }
        private bool _czy_dokzao;
        /// <summary>Sqlbit</summary>
        public bool Czy_dokzao { get { return _czy_dokzao; } set { _czy_dokzao = value; } }
        private short _sort_dokspr;
        /// <summary>Sqlsmallint</summary>
        public short Sort_dokspr { get { return _sort_dokspr; } set { _sort_dokspr = value; } }
        /// <summary>Sqlsmallint</summary>
        public short Sort_dokspr_zal { get; private set; }
        private short _sort_dokzak;
        /// <summary>Sqlsmallint</summary>
        public short Sort_dokzak { get { return _sort_dokzak; } set { _sort_dokzak = value; } }
        private short _sort_dokzao;
        /// <summary>Sqlsmallint</summary>
        public short Sort_dokzao { get { return _sort_dokzao; } set { _sort_dokzao = value; } }
        #region ReadResults


        /// <summary>
        /// Used only by Parse, which fills the fields row by row after creating the object.
        /// </summary>
        private PlatnoscTyp() { }

        /// <summary>Creates Platnosc_typ list from reader.</summary>
        public static List<PlatnoscTyp> Parse(IDataReader reader)
        {
            // Uses the same two-pass approach as ParametryZao.Parse: first it finds ordinals by
            // column name, then reads rows. A missing column or a NULL value gives 0, false or "".
            List<PlatnoscTyp> results = new List<PlatnoscTyp>();
            int idx_platnosc_typ_id = -1;
            int idx_aktywny = -1;
            int idx_symbol = -1;
            int idx_nazwa = -1;
            int idx_il_dni = -1;
            int idx_edikod = -1;
            int idx_czy_gotowka = -1;
            int idx_czy_karta = -1;
            int idx_czy_przelew = -1;
            int idx_czy_inne = -1;
            int idx_czy_dokspr = -1;
            int idx_czy_dokspr_zal = -1;
            int idx_czy_dokzak = -1;
            int idx_czy_dokzao = -1;
            int idx_sort_dokspr = -1;
            int idx_sort_dokspr_zal = -1;
            int idx_sort_dokzak = -1;
            int idx_sort_dokzao = -1;
            // Schema item 0 is the column name and item 1 its ordinal; a result that lacks
            // platnosc_typ_id simply leaves every id at 0.
            foreach (DataRow row in reader.GetSchemaTable().Rows)
            {
                string columnName = row[0].ToString();
                // Names must match exactly in case; unmatched columns are ignored, and if a name
                // repeats, the last one wins.
                switch (columnName)
                {
                    case "platnosc_typ_id":
                        idx_platnosc_typ_id = (int)row[1];
                        break;
                    case "aktywny":
                        idx_aktywny = (int)row[1];
                        break;
                    case "symbol":
                        idx_symbol = (int)row[1];
                        break;
                    case "nazwa":
                        idx_nazwa = (int)row[1];
                        break;
                    case "il_dni":
                        idx_il_dni = (int)row[1];
                        break;
                    case "edikod":
                        idx_edikod = (int)row[1];
                        break;
                    case "czy_gotowka":
                        idx_czy_gotowka = (int)row[1];
                        break;
                    case "czy_karta":
                        idx_czy_karta = (int)row[1];
                        break;
                    case "czy_przelew":
                        idx_czy_przelew = (int)row[1];
                        break;
                    case "czy_inne":
                        idx_czy_inne = (int)row[1];
                        break;
                    case "czy_dokspr":
                        idx_czy_dokspr = (int)row[1];
                        break;
                    case "czy_dokspr_zal":
                        idx_czy_dokspr_zal = (int)row[1];
                        break;
                    case "czy_dokzak":
                        idx_czy_dokzak = (int)row[1];
                        break;
                    case "czy_dokzao":
                        idx_czy_dokzao = (int)row[1];
                        break;
                    case "sort_dokspr":
                        idx_sort_dokspr = (int)row[1];
                        break;
                    case "sort_dokspr_zal":
                        idx_sort_dokspr_zal = (int)row[1];
                        break;
                    case "sort_dokzak":
                        idx_sort_dokzak = (int)row[1];
                        break;
                    case "sort_dokzao":
                        idx_sort_dokzao = (int)row[1];
                        break;                        
                }
            }
            // Each row becomes a new object; reading continues until the reader runs out, so an
            // empty reader returns an empty list.
            while (reader.Read())
            {
                PlatnoscTyp rr = new PlatnoscTyp();
                // This is a direct unbox, so the column must be bigint; an int id would throw
                // InvalidCastException.
                rr._platnosc_typ_id = idx_platnosc_typ_id < 0 || reader.IsDBNull(idx_platnosc_typ_id) ? 0 : (long)reader[idx_platnosc_typ_id]; 
                // Unlike the other flags, aktywny goes through Convert.ToBoolean, which also
                // accepts numbers and text. For example, an int 0 gives false, an int 2 gives
                // true, and the string "True" gives true.
                rr._aktywny = idx_aktywny < 0 || reader.IsDBNull(idx_aktywny) ? false : Convert.ToBoolean(reader[idx_aktywny]); 
                rr._symbol = idx_symbol < 0 || reader.IsDBNull(idx_symbol) ? "" : (string)reader[idx_symbol]; 
                rr._nazwa = idx_nazwa < 0 || reader.IsDBNull(idx_nazwa) ? "" : (string)reader[idx_nazwa]; 
                rr._il_dni = idx_il_dni < 0 || reader.IsDBNull(idx_il_dni) ? (short)0 : (short)reader[idx_il_dni]; 
                // Assigned through the private setter, which Parse may use because it is declared
                // in the same class.
                rr.EdiKod = idx_edikod < 0 || reader.IsDBNull(idx_edikod) ? "" : (string)reader[idx_edikod];
                // The remaining flags use a direct unbox to bool, so these columns must be bit; an
                // int 1 here would throw rather than convert.
                rr._czy_gotowka = idx_czy_gotowka < 0 || reader.IsDBNull(idx_czy_gotowka) ? false : (bool)reader[idx_czy_gotowka];
                rr._czy_karta = idx_czy_karta < 0 || reader.IsDBNull(idx_czy_karta) ? false : (bool)reader[idx_czy_karta];
                rr._czy_przelew = idx_czy_przelew < 0 || reader.IsDBNull(idx_czy_przelew) ? false : (bool)reader[idx_czy_przelew];
                rr._czy_inne = idx_czy_inne < 0 || reader.IsDBNull(idx_czy_inne) ? false : (bool)reader[idx_czy_inne];
                rr._czy_dokspr = idx_czy_dokspr < 0 || reader.IsDBNull(idx_czy_dokspr) ? false : (bool)reader[idx_czy_dokspr];
                rr.Czy_dokspr_zal = idx_czy_dokspr_zal < 0 || reader.IsDBNull(idx_czy_dokspr_zal) ? false : (bool)reader[idx_czy_dokspr_zal];
                rr._czy_dokzak = idx_czy_dokzak < 0 || reader.IsDBNull(idx_czy_dokzak) ? false : (bool)reader[idx_czy_dokzak];
                rr._czy_dokzao = idx_czy_dokzao < 0 || reader.IsDBNull(idx_czy_dokzao) ? false : (bool)reader[idx_czy_dokzao];
                // The sort columns must be smallint for the short unbox; a NULL value gives 0.
                rr._sort_dokspr = idx_sort_dokspr < 0 || reader.IsDBNull(idx_sort_dokspr) ? (short)0 : (short)reader[idx_sort_dokspr]; 
                rr.Sort_dokspr_zal = idx_sort_dokspr_zal < 0 || reader.IsDBNull(idx_sort_dokspr_zal) ? (short)0 : (short)reader[idx_sort_dokspr_zal]; 
                rr._sort_dokzak = idx_sort_dokzak < 0 || reader.IsDBNull(idx_sort_dokzak) ? (short)0 : (short)reader[idx_sort_dokzak]; 
                rr._sort_dokzao = idx_sort_dokzao < 0 || reader.IsDBNull(idx_sort_dokzao) ? (short)0 : (short)reader[idx_sort_dokzao]; 
                // Objects are added in reader order; this method itself applies no sorting by the
                // sort_ columns.
                results.Add(rr);
            }
            return results;
        }
        #endregion


    }
} // namespace
