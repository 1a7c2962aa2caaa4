/*
 * Reads and writes the settings held in dbo.ParametryRoz. To read, Get fills a DataTable with
 * every row, wraps it in a DataTableReader and hands that to Parse, which matches columns by name
 * and builds one object per row; Get then returns the first object. Load returns the same rows as
 * a raw DataTable, without that mapping. To write, the static Update takes each editable value as
 * its own argument rather than an instance, and runs one parameterized UPDATE in the caller's
 * transaction. Instances are read-only apart from three flags with public setters, and changing
 * those reaches the table only when the caller passes them to Update.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL {
    /// <summary>
    /// Table data access class for:<br/>
    /// Table: [ParametryRoz]
    /// </summary>
    internal class ParametryRoz {
        /// <summary>
        /// Backing field for the primary key. Outside Parse, only the public constructor sets it,
        /// and Update never writes it, so the key in the table is not changed from here.
        /// </summary>
        private long _dane_id;
        private bool _czy_insert_dokban;
        private bool _czy_insert_dokkas;
        private bool _czy_insert_gotowka;
        private bool _czy_rozlicz_gotowka;
        private bool _czy_rozlicz_gotowka_add;
        /// <summary>
        /// Day counts stored as smallint. Parse unboxes them directly to short, so a column that
        /// arrives as another integer type fails the cast instead of being converted.
        /// </summary>
        private short _dni_okres_vat;
        private short _dni_okres_pod_pla;
        private short _dni_okres_pod_ksi;
        /// <summary>
        /// Colour values kept as plain strings. Parse turns a NULL or missing column into an empty
        /// string, so objects built by Parse never hold null here.
        /// </summary>
        private string _kolor_okres_vat;
        private string _kolor_okres_pod;
        private string _kolor_okres_vat_pod;
        /// <summary>
        /// Field dane_id: <b><i>long </i></b><br/>
        /// PK: dane_id
        /// </summary>
        public long Dane_id {
            get { return _dane_id; }
        }
        /// <summary>
        /// Field czy_insert_dokban: <b><i>bool </i></b>
        /// </summary>
        public bool Czy_insert_dokban {
            get { return _czy_insert_dokban; }
            // Only the three czy_insert flags have public setters. Assigning one changes this
            // object alone; the table sees the value only if the caller later passes it to Update.
            set { _czy_insert_dokban = value; }
        }
        /// <summary>
        /// Field czy_insert_dokkas: <b><i>bool </i></b>
        /// </summary>
        public bool Czy_insert_dokkas {
            get { return _czy_insert_dokkas; }
            set { _czy_insert_dokkas = value; }
        }
        /// <summary>
        /// Field czy_insert_gotowka: <b><i>bool </i></b>
        /// </summary>
        public bool Czy_insert_gotowka {
            get { return _czy_insert_gotowka; }
            set { _czy_insert_gotowka = value; }
        }
        /// <summary>
        /// Field czy_rozlicz_gotowka: <b><i>bool </i></b>
        /// </summary>
        public bool Czy_rozlicz_gotowka {
            get { return _czy_rozlicz_gotowka; }
        }
        /// <summary>
        /// Field czy_rozlicz_gotowka_add: <b><i>bool </i></b>
        /// </summary>
        public bool Czy_rozlicz_gotowka_add {
            get { return _czy_rozlicz_gotowka_add; }
        }
        /// <summary>
        /// Field dni_okres_vat: <b><i>short </i></b>
        /// </summary>
        public short Dni_okres_vat {
            get { return _dni_okres_vat; }
        }
        /// <summary>
        /// Field dni_okres_pod_pla: <b><i>short </i></b>
        /// </summary>
        public short Dni_okres_pod_pla {
            get { return _dni_okres_pod_pla; }
        }
        /// <summary>
        /// Field dni_okres_pod_ksi: <b><i>short </i></b>
        /// </summary>
        public short Dni_okres_pod_ksi {
            get { return _dni_okres_pod_ksi; }
        }
        /// <summary>
        /// Field kolor_okres_vat: <b><i>string </i></b>
        /// </summary>
        public string Kolor_okres_vat {
            get { return _kolor_okres_vat; }
        }
        /// <summary>
        /// Field kolor_okres_pod: <b><i>string </i></b>
        /// </summary>
        public string Kolor_okres_pod {
            get { return _kolor_okres_pod; }
        }
        /// <summary>
        /// Field kolor_okres_vat_pod: <b><i>string </i></b>
        /// </summary>
        public string Kolor_okres_vat_pod {
            get { return _kolor_okres_vat_pod; }
        }
        /// <summary>
        /// Field czy_fvrr_fpwio_add: <b><i>bool </i></b>
        /// </summary>
        public bool Czy_fvrr_fpwio_add { get; private set; }
        /// <summary>
        /// Field split_payment_prog: <b><i>decimal </i></b>
        /// </summary>
        public decimal Split_payment_prog {
            // Decimal threshold with a private setter, so only the constructor and Parse can
            // assign it. Parse unboxes it directly, which requires the column to arrive as
            // System.Decimal; NULL or absence gives 0M.
            get; private set; }
        /// <summary>
        /// Field split_payment_opis: <b><i>string </i></b>
        /// </summary>
        public string Split_payment_opis {
            get; private set; }
        /// <summary>
        /// Field split_payment_info: <b><i>bool </i></b>
        /// </summary>
        public bool Split_payment_info { get; private set; }
        /// <summary>
        /// Field split_payment_all: <b><i>bool </i></b>
        /// </summary>
        public bool Split_payment_all { get; private set; }
        
        /// <summary>
        /// Kept private so that Parse can create an empty instance and then fill its fields and
        /// private setters one at a time. Code outside the class must use the full constructor.
        /// </summary>
        private ParametryRoz() {}
        
        /// <summary>
        /// Constructor for ParametryRoz table data access class.
        /// </summary>
        public ParametryRoz(long dane_id, 
                    bool czy_insert_dokban, 
                    bool czy_insert_gotowka, 
                    bool czy_insert_dokkas, 
                    bool czy_rozlicz_gotowka, 
                    bool czy_rozlicz_gotowka_add, 
                    short dni_okres_vat, 
                    short dni_okres_pod_pla, 
                    short dni_okres_pod_ksi, 
                    string kolor_okres_vat, 
                    string kolor_okres_pod, 
                    string kolor_okres_vat_pod, 
                    bool czy_fvrr_fpwio_add, 
                    decimal split_payment_prog, 
                    string split_payment_opis, 
                    bool split_payment_info, 
                    bool split_payment_all) {
            // Arguments arrive in a different order from the field declarations:
            // czy_insert_gotowka comes before czy_insert_dokkas. Both are bool, so a positional
            // caller that swaps them still compiles and silently stores each value in the other
            // property.
            this._dane_id = dane_id;
            this._czy_insert_dokban = czy_insert_dokban;
            this._czy_insert_gotowka = czy_insert_gotowka;
            this._czy_insert_dokkas = czy_insert_dokkas;
            this._czy_rozlicz_gotowka = czy_rozlicz_gotowka;
            this._czy_rozlicz_gotowka_add = czy_rozlicz_gotowka_add;
            this._dni_okres_vat = dni_okres_vat;
            this._dni_okres_pod_pla = dni_okres_pod_pla;
            this._dni_okres_pod_ksi = dni_okres_pod_ksi;
            this._kolor_okres_vat = kolor_okres_vat;
            this._kolor_okres_pod = kolor_okres_pod;
            this._kolor_okres_vat_pod = kolor_okres_vat_pod;
            this.Czy_fvrr_fpwio_add = czy_fvrr_fpwio_add;
            this.Split_payment_prog = split_payment_prog;
            this.Split_payment_opis = split_payment_opis;
            this.Split_payment_info = split_payment_info;
            this.Split_payment_all = split_payment_all;
        }
        
        #region SQL
        /// <summary>
        /// Update data row in table [ParametryRoz] in MSSQL DB <br />
        /// </summary>
        public static void Update(RalberiaSQLConnection connection, SqlTransaction transakcja, bool czy_insert_dokban, bool czy_insert_gotowka, bool czy_insert_dokkas, bool czy_rozlicz_gotowka, bool czy_rozlicz_gotowka_add, short dni_okres_vat, short dni_okres_pod_pla, short dni_okres_pod_ksi, string kolor_okres_vat, string kolor_okres_pod, string kolor_okres_vat_pod, bool czy_fvrr_fpwio_add, decimal split_payment_prog, string split_payment_opis, bool split_payment_info, bool split_payment_all) {
            // Instance-free: the caller supplies every editable column except dane_id. The
            // argument order again puts czy_insert_gotowka before czy_insert_dokkas, and the two
            // are matched to their parameters by name below, not by position.
            using (SqlCommand cmd = connection.CreateCommand()) {
                // The statement has no WHERE clause, so every row in dbo.ParametryRoz receives
                // these values. The affected row count is neither returned nor checked.
                cmd.CommandText = @"
UPDATE dbo.ParametryRoz
SET 
    czy_insert_dokban = @czy_insert_dokban,
    czy_insert_gotowka = @czy_insert_gotowka,
    czy_insert_dokkas = @czy_insert_dokkas,
    czy_rozlicz_gotowka = @czy_rozlicz_gotowka,
    czy_rozlicz_gotowka_add = @czy_rozlicz_gotowka_add,
    dni_okres_vat = @dni_okres_vat,
    dni_okres_pod_pla = @dni_okres_pod_pla,
    dni_okres_pod_ksi = @dni_okres_pod_ksi,
    kolor_okres_vat = @kolor_okres_vat,
    kolor_okres_pod = @kolor_okres_pod,
    kolor_okres_vat_pod = @kolor_okres_vat_pod,
    czy_fvrr_fpwio_add = @czy_fvrr_fpwio_add,
    split_payment_prog = @split_payment_prog,
    split_payment_opis = @split_payment_opis,
    split_payment_info = @split_payment_info,
    split_payment_all = @split_payment_all";
                // Enlisting the command is required, because a SqlConnection with a pending local
                // transaction rejects commands that are not attached to it. When a transaction is
                // passed, the write commits or rolls back with it.
                cmd.Transaction = transakcja;
                // AddWithValue infers each SQL type from the .NET value: bool to bit, short to
                // smallint, decimal to decimal and string to nvarchar. A null string argument is
                // sent as no value at all, and SQL Server then rejects the statement because the
                // parameter was not supplied.
                cmd.Parameters.AddWithValue("@czy_insert_dokban", czy_insert_dokban);
                cmd.Parameters.AddWithValue("@czy_insert_gotowka", czy_insert_gotowka);
                cmd.Parameters.AddWithValue("@czy_insert_dokkas", czy_insert_dokkas);
                cmd.Parameters.AddWithValue("@czy_rozlicz_gotowka", czy_rozlicz_gotowka);
                cmd.Parameters.AddWithValue("@czy_rozlicz_gotowka_add", czy_rozlicz_gotowka_add);
                cmd.Parameters.AddWithValue("@dni_okres_vat", dni_okres_vat);
                cmd.Parameters.AddWithValue("@dni_okres_pod_pla", dni_okres_pod_pla);
                cmd.Parameters.AddWithValue("@dni_okres_pod_ksi", dni_okres_pod_ksi);
                cmd.Parameters.AddWithValue("@kolor_okres_vat", kolor_okres_vat);
                cmd.Parameters.AddWithValue("@kolor_okres_pod", kolor_okres_pod);
                cmd.Parameters.AddWithValue("@kolor_okres_vat_pod", kolor_okres_vat_pod);
                cmd.Parameters.AddWithValue("@czy_fvrr_fpwio_add", czy_fvrr_fpwio_add);
                cmd.Parameters.AddWithValue("@split_payment_prog", split_payment_prog);
                cmd.Parameters.AddWithValue("@split_payment_opis", split_payment_opis);
                cmd.Parameters.AddWithValue("@split_payment_info", split_payment_info);
                cmd.Parameters.AddWithValue("@split_payment_all", split_payment_all);
                // ExecuteNonQuery returns the number of affected rows, which is discarded here.
                cmd.ExecuteNonQuery();
            }
        }
        
        /// <summary>
        /// Load data from [ParametryRoz] table from MSSQL DB  to <i align="left">DataTable</i>.<br/>
        /// </summary>
        public static DataTable Load(RalberiaSQLConnection connection) {
            // Returns every row and column exactly as the server sends them, with none of the name
            // matching or NULL defaults that Parse applies.
            DataTable result = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand()) {
                // No transaction is attached, so this query fails on a SqlConnection that has a
                // pending local transaction.
                cmd.CommandText = "SELECT * FROM dbo.ParametryRoz";
                using (SqlDataAdapter adp = new SqlDataAdapter(cmd)) {
                    adp.Fill(result); } }
            return result; }
        /// <summary>
        /// Runs the same query as Load, also without a transaction, and routes the result through
        /// Parse so that columns are matched by name. Every row is parsed, but only the first
        /// object is returned.
        /// </summary>
        public static ParametryRoz Get(RalberiaSQLConnection connection)
        {
            DataTable result = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM dbo.ParametryRoz";
                using (SqlDataAdapter adp = new SqlDataAdapter(cmd))
                {
                    adp.Fill(result);
                }
                // Indexing [0] throws when the table has no rows, so an empty table raises an
                // exception rather than returning null.
                return ParametryRoz.Parse(result.CreateDataReader())[0];
            }
        }
        #endregion SQL
        
        #region Parse
        /// <summary>
        /// Parse data from data reader.
        /// </summary>
        public static List<ParametryRoz> Parse(IDataReader reader) {
            // Works in two passes. The first reads the reader's schema to find the ordinal of each
            // known column; the second reads every data row and copies values through those
            // ordinals.
            List<ParametryRoz> result = new List<ParametryRoz>();
            // Each ordinal starts at -1, meaning the column is absent. An absent column is skipped
            // at read time and its property gets a default, so a result that lacks some of these
            // columns still parses.
            int c_dane_id = -1 , c_czy_insert_dokban = -1 , c_czy_insert_gotowka = -1 , c_czy_insert_dokkas = -1 , c_czy_rozlicz_gotowka = -1 , c_czy_rozlicz_gotowka_add = -1 , c_dni_okres_vat = -1 , c_dni_okres_pod_pla = -1 , c_dni_okres_pod_ksi = -1 , c_kolor_okres_vat = -1 , c_kolor_okres_pod = -1 , c_kolor_okres_vat_pod = -1 , c_czy_fvrr_fpwio_add = -1 , c_split_payment_prog = -1 , c_split_payment_opis = -1 , c_split_payment_info = -1 , c_split_payment_all = -1;
            // In a schema table, column 0 holds ColumnName and column 1 holds ColumnOrdinal as a
            // boxed int, which explains the unboxing casts below.
            foreach (DataRow xrow in reader.GetSchemaTable().Rows) {
                // Names are matched exactly and case-sensitively, in any order; a column with
                // another name or spelling is ignored. For example, if dane_id is at position 0
                // and split_payment_all at position 16, c_dane_id becomes 0 and
                // c_split_payment_all becomes 16.
                switch (xrow[0].ToString()) {
                    case "split_payment_all":
                        c_split_payment_all = (int)xrow[1];
                        break;
                    case "czy_rozlicz_gotowka_add":
                        c_czy_rozlicz_gotowka_add = (int)xrow[1];
                        break;
                    case "czy_insert_gotowka":
                        c_czy_insert_gotowka = (int)xrow[1];
                        break;
                    case "split_payment_prog":
                        c_split_payment_prog = (int)xrow[1];
                        break;
                    case "dane_id":
                        c_dane_id = (int)xrow[1];
                        break;
                    case "split_payment_info":
                        c_split_payment_info = (int)xrow[1];
                        break;
                    case "kolor_okres_vat":
                        c_kolor_okres_vat = (int)xrow[1];
                        break;
                    case "dni_okres_pod_pla":
                        c_dni_okres_pod_pla = (int)xrow[1];
                        break;
                    case "dni_okres_vat":
                        c_dni_okres_vat = (int)xrow[1];
                        break;
                    case "split_payment_opis":
                        c_split_payment_opis = (int)xrow[1];
                        break;
                    case "czy_rozlicz_gotowka":
                        c_czy_rozlicz_gotowka = (int)xrow[1];
                        break;
                    case "kolor_okres_vat_pod":
                        c_kolor_okres_vat_pod = (int)xrow[1];
                        break;
                    case "czy_insert_dokkas":
                        c_czy_insert_dokkas = (int)xrow[1];
                        break;
                    case "czy_insert_dokban":
                        c_czy_insert_dokban = (int)xrow[1];
                        break;
                    case "kolor_okres_pod":
                        c_kolor_okres_pod = (int)xrow[1];
                        break;
                    case "dni_okres_pod_ksi":
                        c_dni_okres_pod_ksi = (int)xrow[1];
                        break;
                    case "czy_fvrr_fpwio_add":
                        c_czy_fvrr_fpwio_add = (int)xrow[1];
                        break;
                }
            }
            // Produces one object per row, in the reader's order. A reader with no rows yields an
            // empty list.
            while (reader.Read()) {
                ParametryRoz item = new ParametryRoz();
                // Every assignment follows the same pattern: use the value only when its column
                // was found and is not NULL, otherwise use a fixed default. The cast is an
                // unboxing, so dane_id must arrive as Int64 (bigint); an int column throws
                // InvalidCastException instead of widening.
                item._dane_id = c_dane_id >= 0 && !reader.IsDBNull(c_dane_id) ? (long)reader[c_dane_id] : 0L;
                item._czy_insert_dokban = c_czy_insert_dokban >= 0 && !reader.IsDBNull(c_czy_insert_dokban) ? (bool)reader[c_czy_insert_dokban] : false;
                item._czy_insert_gotowka = c_czy_insert_gotowka >= 0 && !reader.IsDBNull(c_czy_insert_gotowka) ? (bool)reader[c_czy_insert_gotowka] : false;
                item._czy_insert_dokkas = c_czy_insert_dokkas >= 0 && !reader.IsDBNull(c_czy_insert_dokkas) ? (bool)reader[c_czy_insert_dokkas] : false;
                item._czy_rozlicz_gotowka = c_czy_rozlicz_gotowka >= 0 && !reader.IsDBNull(c_czy_rozlicz_gotowka) ? (bool)reader[c_czy_rozlicz_gotowka] : false;
                item._czy_rozlicz_gotowka_add = c_czy_rozlicz_gotowka_add >= 0 && !reader.IsDBNull(c_czy_rozlicz_gotowka_add) ? (bool)reader[c_czy_rozlicz_gotowka_add] : false;
                // A smallint column unboxes to short; a NULL or absent column gives 0.
                item._dni_okres_vat = c_dni_okres_vat >= 0 && !reader.IsDBNull(c_dni_okres_vat) ? (short)reader[c_dni_okres_vat] : (short)0;
                item._dni_okres_pod_pla = c_dni_okres_pod_pla >= 0 && !reader.IsDBNull(c_dni_okres_pod_pla) ? (short)reader[c_dni_okres_pod_pla] : (short)0;
                item._dni_okres_pod_ksi = c_dni_okres_pod_ksi >= 0 && !reader.IsDBNull(c_dni_okres_pod_ksi) ? (short)reader[c_dni_okres_pod_ksi] : (short)0;
                // A NULL or absent column gives "" rather than null.
                item._kolor_okres_vat = c_kolor_okres_vat >= 0 && !reader.IsDBNull(c_kolor_okres_vat) ? (string)reader[c_kolor_okres_vat] : "";
                item._kolor_okres_pod = c_kolor_okres_pod >= 0 && !reader.IsDBNull(c_kolor_okres_pod) ? (string)reader[c_kolor_okres_pod] : "";
                item._kolor_okres_vat_pod = c_kolor_okres_vat_pod >= 0 && !reader.IsDBNull(c_kolor_okres_vat_pod) ? (string)reader[c_kolor_okres_vat_pod] : "";
                // Properties with private setters are assigned through those setters, which is
                // possible only because Parse is a member of the class.
                item.Czy_fvrr_fpwio_add = c_czy_fvrr_fpwio_add >= 0 && !reader.IsDBNull(c_czy_fvrr_fpwio_add) ? (bool)reader[c_czy_fvrr_fpwio_add] : false;
                // For example, a NULL split_payment_prog yields 0M, which cannot be told apart
                // from a stored zero.
                item.Split_payment_prog = c_split_payment_prog >= 0 && !reader.IsDBNull(c_split_payment_prog) ? (decimal)reader[c_split_payment_prog] : 0M;
                item.Split_payment_opis = c_split_payment_opis >= 0 && !reader.IsDBNull(c_split_payment_opis) ? (string)reader[c_split_payment_opis] : "";
                item.Split_payment_info = c_split_payment_info >= 0 && !reader.IsDBNull(c_split_payment_info) ? (bool)reader[c_split_payment_info] : false;
                item.Split_payment_all = c_split_payment_all >= 0 && !reader.IsDBNull(c_split_payment_all) ? (bool)reader[c_split_payment_all] : false;
                result.Add(item); }
            return result; }
        #endregion Parse
    }
}
#pragma warning restore 1591
