/*
 * Holds one record made of ids, a flag, ten konto ids and three strings, and wraps three stored
 * procedures that save, delete and list such records inside the caller's transaction. Saving sends
 * the record's values plus an optional table-valued kontoX list, and gets back the id and a
 * blad/info status pair through output parameters. Deleting returns only the status pair, and
 * listing returns a DataTable. Parse builds objects from any IDataReader by matching column names,
 * so it accepts a full or partial column set. None of the shown methods commits or rolls back the
 * transaction it is given.
 */
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Collections.Generic;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL.Finanse.Automaty
{
    /// <summary>
    /// Plain data holder; only Parse and the public constructor fill it, and it talks to the
    /// database only through its static methods.
    /// </summary>
    internal class FinAutomatZmn
    {
        private long _automat_zmn_id;
        private long _automat_id;
        private bool _strona;
        private long _funkcja_id;
        /// <summary>
        /// Ten parallel konto ids; every constructor, Parse and the save procedure's columns treat
        /// them alike, so adding an eleventh means touching each of those places.
        /// </summary>
        private long _konto0_id;
        private long _konto1_id;
        private long _konto2_id;
        private long _konto3_id;
        private long _konto4_id;
        private long _konto5_id;
        private long _konto6_id;
        private long _konto7_id;
        private long _konto8_id;
        private long _konto9_id;
        private string _zmienna;
        private string _funkcja;
        private string _konto;

        public long Automat_zmn_id
        {
            get { return this._automat_zmn_id; }
            set { this._automat_zmn_id = value; }
        }
        public long Automat_id
        {
            get { return this._automat_id; }
            set { this._automat_id = value; }
        }
        public bool Strona
        {
            get { return this._strona; }
            set { this._strona = value; }
        }
        public long Funkcja_id
        {
            get { return this._funkcja_id; }
            set { this._funkcja_id = value; }
        }
        public long Konto0_id
        {
            get { return this._konto0_id; }
            set { this._konto0_id = value; }
        }
        public long Konto1_id
        {
            get { return this._konto1_id; }
            set { this._konto1_id = value; }
        }
        public long Konto2_id
        {
            get { return this._konto2_id; }
            set { this._konto2_id = value; }
        }
        public long Konto3_id
        {
            get { return this._konto3_id; }
            set { this._konto3_id = value; }
        }
        public long Konto4_id
        {
            get { return this._konto4_id; }
            set { this._konto4_id = value; }
        }
        public long Konto5_id
        {
            get { return this._konto5_id; }
            set { this._konto5_id = value; }
        }
        public long Konto6_id
        {
            get { return this._konto6_id; }
            set { this._konto6_id = value; }
        }
        public long Konto7_id
        {
            get { return this._konto7_id; }
            set { this._konto7_id = value; }
        }
        public long Konto8_id
        {
            get { return this._konto8_id; }
            set { this._konto8_id = value; }
        }
        public long Konto9_id
        {
            get { return this._konto9_id; }
            set { this._konto9_id = value; }
        }
        public string Zmienna
        {
            get { return this._zmienna; }
            set { this._zmienna = value; }
        }
        public string Funkcja
        {
            get { return this._funkcja; }
            set { this._funkcja = value; }
        }
        public string Konto
        {
            get { return this._konto; }
            set { this._konto = value; }
        }

        /// <summary>
        /// Lets Parse create an empty object and set the fields one by one, each defaulting to 0,
        /// false or null until assigned.
        /// </summary>
        private FinAutomatZmn() { }
        /// <summary>
        /// Copies every argument unchanged; no value is checked, so zero ids and null strings are
        /// stored as given.
        /// </summary>
        public FinAutomatZmn(
            long automat_zmn_id, long automat_id, bool strona, long funkcja_id, long konto0_id, long konto1_id, long konto2_id, long konto3_id, long konto4_id, long konto5_id, long konto6_id, long konto7_id, long konto8_id, long konto9_id, string zmienna, string funkcja, string konto)
        {
            this._automat_zmn_id = automat_zmn_id;
            this._automat_id = automat_id;
            this._strona = strona;
            this._funkcja_id = funkcja_id;
            this._konto0_id = konto0_id;
            this._konto1_id = konto1_id;
            this._konto2_id = konto2_id;
            this._konto3_id = konto3_id;
            this._konto4_id = konto4_id;
            this._konto5_id = konto5_id;
            this._konto6_id = konto6_id;
            this._konto7_id = konto7_id;
            this._konto8_id = konto8_id;
            this._konto9_id = konto9_id;
            this._zmienna = zmienna;
            this._funkcja = funkcja;
            this._konto = konto;
        }

        /// <summary>
        /// Saves one record: automat_zmn_id goes in and comes back through the same ref argument,
        /// and blad and info report the procedure's status, so the caller must read blad rather
        /// than rely on an exception.
        /// </summary>
        public static void pFinAutomatZmn(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja,
            ref long automat_zmn_id, long automat_id, string zmienna, bool strona, long funkcja_id, string konto, DFinKonto kontoX, bool czy_add_bo, bool czy_iteracja, bool czy_robocze, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinAutomatZmn";
                cmd.Transaction = transakcja;
                // InputOutput lets the procedure both read the caller's id and overwrite it, for
                // example a new id generated on insert.
                cmd.Parameters.AddWithValue("@automat_zmn_id", automat_zmn_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@automat_id", automat_id);
                cmd.Parameters.AddWithValue("@zmienna", zmienna);
                cmd.Parameters.AddWithValue("@strona", strona);
                cmd.Parameters.AddWithValue("@funkcja_id", funkcja_id);
                cmd.Parameters.AddWithValue("@konto", konto);
                cmd.Parameters.AddWithValue("@czy_add_bo", czy_add_bo);
                cmd.Parameters.AddWithValue("@czy_iteracja", czy_iteracja);
                cmd.Parameters.AddWithValue("@czy_robocze", czy_robocze);
                // A null or empty kontoX leaves @kontoX out of the call altogether instead of
                // sending an empty table.
                if (kontoX != null && kontoX.Count > 0)
                {
                    // The table-valued parameter needs both the Structured type and the
                    // server-side type name dbo.dFinKonto, or SqlClient cannot send it.
                    SqlParameter tvpParam = cmd.Parameters.AddWithValue("@kontoX", kontoX);
                    tvpParam.TypeName = "dbo.dFinKonto";
                    tvpParam.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                // No input value is supplied; blad is only written by the procedure.
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                // The 250-character size caps what the procedure can return in info; longer text
                // arrives cut short.
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                // ExecuteReader is used even though no rows are consumed; SqlClient fills output
                // parameters only once the reader is closed, so the Close must come before the
                // values are read below.
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read(); reader.Close();
                }
                // The direct casts expect the procedure to set each output; a DBNull value here
                // throws InvalidCastException instead of returning a default.
                automat_zmn_id = (long)cmd.Parameters["@automat_zmn_id"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Deletes by id and reports the result only through blad and info, under the same
        /// read-after-close order as the save method.
        /// </summary>
        public static void pFinAutomatZmn_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja,
            long automat_zmn_id, string usr_nazwa, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinAutomatZmn_del";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@automat_zmn_id", automat_zmn_id);
                cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read(); reader.Close();
                }
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Lists records filtered by both ids; passing the ids straight through, whatever the
        /// procedure does with zero, is left to the server.
        /// </summary>
        public static DataTable pFinAutomatZmn_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja,
            long automat_zmn_id, long automat_id)
        {
            DataTable ds = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinAutomatZmn_lst";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@automat_zmn_id", automat_zmn_id);
                cmd.Parameters.AddWithValue("@automat_id", automat_id);
                // Fill loads the first result set into the DataTable the method returns; with no
                // rows the table is returned empty but not null.
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(ds);
                }
            }
            return ds;
        }

        /// <summary>
        /// Maps each remaining row of an already executed reader to an object, reading the column
        /// layout once from the schema before looping.
        /// </summary>
        public static List<FinAutomatZmn> Parse(IDataReader reader)
        {
            List<FinAutomatZmn> objs = new List<FinAutomatZmn>();
            // An ordinal of -1 marks a column the reader does not return; such fields then keep a
            // fixed default in every object.
            int iautomat_zmn_id = -1;
            int iautomat_id = -1;
            int istrona = -1;
            int ifunkcja_id = -1;
            int ikonto0_id = -1;
            int ikonto1_id = -1;
            int ikonto2_id = -1;
            int ikonto3_id = -1;
            int ikonto4_id = -1;
            int ikonto5_id = -1;
            int ikonto6_id = -1;
            int ikonto7_id = -1;
            int ikonto8_id = -1;
            int ikonto9_id = -1;
            int izmienna = -1;
            int ifunkcja = -1;
            int ikonto = -1;
            // In the schema table, column 0 holds the column name and column 1 its ordinal, which
            // is why the switch matches dr[0] and stores dr[1].
            foreach (DataRow dr in reader.GetSchemaTable().Rows)
            {
                // Matching is exact and case-sensitive; a column named Automat_id would be
                // ignored, and if a name appears twice the later ordinal wins.
                string columnName = dr[0].ToString();
                switch (columnName)
                {
                    // Unknown columns fall through the switch, so a reader with extra columns
                    // still parses.
                    case "automat_zmn_id": iautomat_zmn_id = (int)dr[1]; break;
                    case "automat_id": iautomat_id = (int)dr[1]; break;
                    case "strona": istrona = (int)dr[1]; break;
                    case "funkcja_id": ifunkcja_id = (int)dr[1]; break;
                    case "konto0_id": ikonto0_id = (int)dr[1]; break;
                    case "konto1_id": ikonto1_id = (int)dr[1]; break;
                    case "konto2_id": ikonto2_id = (int)dr[1]; break;
                    case "konto3_id": ikonto3_id = (int)dr[1]; break;
                    case "konto4_id": ikonto4_id = (int)dr[1]; break;
                    case "konto5_id": ikonto5_id = (int)dr[1]; break;
                    case "konto6_id": ikonto6_id = (int)dr[1]; break;
                    case "konto7_id": ikonto7_id = (int)dr[1]; break;
                    case "konto8_id": ikonto8_id = (int)dr[1]; break;
                    case "konto9_id": ikonto9_id = (int)dr[1]; break;
                    case "zmienna": izmienna = (int)dr[1]; break;
                    case "funkcja": ifunkcja = (int)dr[1]; break;
                    case "konto": ikonto = (int)dr[1]; break;
                }
            }
            // Consumes the reader to its end; the caller keeps ownership and must dispose it.
            while (reader.Read())
            {
                FinAutomatZmn obj = new FinAutomatZmn();
                // The unboxing cast needs a bigint column; an int column would throw here even
                // though the value fits. Example: a reader returning only automat_zmn_id at
                // ordinal 0 gives objects with that id and 0, false or an empty string everywhere
                // else.
                obj._automat_zmn_id = (iautomat_zmn_id >= 0 && !reader.IsDBNull(iautomat_zmn_id)) ? (long)reader[iautomat_zmn_id] : 0;
                obj._automat_id = (iautomat_id >= 0 && !reader.IsDBNull(iautomat_id)) ? (long)reader[iautomat_id] : 0;
                // A missing or NULL strona column reads as false, which cannot be told apart from
                // a stored false.
                obj._strona = (istrona >= 0 && !reader.IsDBNull(istrona)) ? (bool)reader[istrona] : false;
                obj._funkcja_id = (ifunkcja_id >= 0 && !reader.IsDBNull(ifunkcja_id)) ? (long)reader[ifunkcja_id] : 0;
                obj._konto0_id = (ikonto0_id >= 0 && !reader.IsDBNull(ikonto0_id)) ? (long)reader[ikonto0_id] : 0;
                obj._konto1_id = (ikonto1_id >= 0 && !reader.IsDBNull(ikonto1_id)) ? (long)reader[ikonto1_id] : 0;
                obj._konto2_id = (ikonto2_id >= 0 && !reader.IsDBNull(ikonto2_id)) ? (long)reader[ikonto2_id] : 0;
                obj._konto3_id = (ikonto3_id >= 0 && !reader.IsDBNull(ikonto3_id)) ? (long)reader[ikonto3_id] : 0;
                obj._konto4_id = (ikonto4_id >= 0 && !reader.IsDBNull(ikonto4_id)) ? (long)reader[ikonto4_id] : 0;
                obj._konto5_id = (ikonto5_id >= 0 && !reader.IsDBNull(ikonto5_id)) ? (long)reader[ikonto5_id] : 0;
                obj._konto6_id = (ikonto6_id >= 0 && !reader.IsDBNull(ikonto6_id)) ? (long)reader[ikonto6_id] : 0;
                obj._konto7_id = (ikonto7_id >= 0 && !reader.IsDBNull(ikonto7_id)) ? (long)reader[ikonto7_id] : 0;
                obj._konto8_id = (ikonto8_id >= 0 && !reader.IsDBNull(ikonto8_id)) ? (long)reader[ikonto8_id] : 0;
                obj._konto9_id = (ikonto9_id >= 0 && !reader.IsDBNull(ikonto9_id)) ? (long)reader[ikonto9_id] : 0;
                // Strings default to an empty string, not null, so Parse results never carry null
                // text, unlike objects made by the public constructor.
                obj._zmienna = (izmienna >= 0 && !reader.IsDBNull(izmienna)) ? (string)reader[izmienna] : "";
                obj._funkcja = (ifunkcja >= 0 && !reader.IsDBNull(ifunkcja)) ? (string)reader[ifunkcja] : "";
                obj._konto = (ikonto >= 0 && !reader.IsDBNull(ikonto)) ? (string)reader[ikonto] : "";
                objs.Add(obj);
            }
            // An empty reader yields an empty list, never null.
            return objs;
        }
    }
}
