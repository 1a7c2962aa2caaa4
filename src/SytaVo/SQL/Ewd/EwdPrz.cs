/*
 * Maps one record type to and from SQL Server stored procedures. The instance fields hold one
 * record's columns. Each static method builds a SqlCommand on the caller's connection, enlists it
 * in the caller's transaction and calls one named procedure. pEwdPrz, pEwdPrz_del and pEwdPrz_NrUp
 * return the procedure's status through the ref parameters blad and info, and pEwdPrz also returns
 * the record id. The read calls return the procedure's result as a DataTable or DataSet. Parse is
 * the path that builds EwdPrz objects from data, matching reader columns by name. No state is
 * shared between calls, and the connection must already be open.
 */
namespace SytaVo.SQL.Ewd {
    using ZenriBex;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using SytaVo.SQL.Typy;
    
    
    /// <summary>
    /// Holds one record's values. Every property is a plain get/set over its field with no checks,
    /// so any value is accepted, including null strings and DateTime.MinValue.
    /// </summary>
    internal class EwdPrz {
        
        /// <summary>
        /// Parse fills this from column ewdprz_id. pEwdPrz hands its id back through a ref argument
        /// and never writes this field.
        /// </summary>
        private long _ewdprz_id;
        
        private long _ewdnag_id;
        
        private bool _czy_sprzb;
        
        private long _okres_id;
        
        private int _numer;
        
        private System.DateTime _data_wpr;
        
        private System.DateTime _data_prz;
        
        private string _dokument;
        
        /// <summary>
        /// Like the other fields, the seven decimal amounts are set by the full constructor or by
        /// Parse. Parse leaves zero when the column is absent or NULL.
        /// </summary>
        private decimal _kwota20;
        
        private decimal _kwota17;
        
        private decimal _kwota08;
        
        private decimal _kwota05;
        
        private decimal _kwota03;
        
        private decimal _kwota02;
        
        private decimal _kwota10;
        
        private string _uwagi;

        public long Ewdprz_id {
            get {
                return this._ewdprz_id;
            }
            set {
                this._ewdprz_id = value;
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
        
        public bool Czy_sprzb {
            get {
                return this._czy_sprzb;
            }
            set {
                this._czy_sprzb = value;
            }
        }
        
        public long Okres_id {
            get {
                return this._okres_id;
            }
            set {
                this._okres_id = value;
            }
        }
        
        public int Numer {
            get {
                return this._numer;
            }
            set {
                this._numer = value;
            }
        }
        
        public System.DateTime Data_wpr {
            get {
                return this._data_wpr;
            }
            set {
                this._data_wpr = value;
            }
        }
        
        public System.DateTime Data_prz {
            get {
                return this._data_prz;
            }
            set {
                this._data_prz = value;
            }
        }
        
        public string Dokument {
            get {
                return this._dokument;
            }
            set {
                this._dokument = value;
            }
        }
        
        public decimal Kwota20 {
            get {
                return this._kwota20;
            }
            set {
                this._kwota20 = value;
            }
        }
        
        public decimal Kwota17 {
            get {
                return this._kwota17;
            }
            set {
                this._kwota17 = value;
            }
        }
        
        public decimal Kwota08 {
            get {
                return this._kwota08;
            }
            set {
                this._kwota08 = value;
            }
        }
        
        public decimal Kwota05 {
            get {
                return this._kwota05;
            }
            set {
                this._kwota05 = value;
            }
        }
        
        public decimal Kwota03 {
            get {
                return this._kwota03;
            }
            set {
                this._kwota03 = value;
            }
        }
        
        public decimal Kwota02 {
            get {
                return this._kwota02;
            }
            set {
                this._kwota02 = value;
            }
        }
        
        public decimal Kwota10 {
            get {
                return this._kwota10;
            }
            set {
                this._kwota10 = value;
            }
        }
        
        public string Uwagi {
            get {
                return this._uwagi;
            }
            set {
                this._uwagi = value;
            }
        }

        /// <summary>
        /// Leaves every field at its type default: ids, numer and amounts are zero, Czy_sprzb is
        /// false, both dates are DateTime.MinValue and both strings are null. Parse differs here
        /// and gives empty strings instead of null.
        /// </summary>
        public EwdPrz() {
        }

        /// <summary>
        /// Copies each argument into its field unchanged. Here kwota10 comes after kwota02, while
        /// pEwdPrz takes kwota10 right after kwota17. Both lists are positional, so check the order
        /// when passing values from one to the other.
        /// </summary>
        public EwdPrz(long ewdprz_id, long ewdnag_id, bool czy_sprzb, long okres_id, int numer, System.DateTime data_wpr, System.DateTime data_prz, string dokument, decimal kwota20, decimal kwota17, decimal kwota08, decimal kwota05, decimal kwota03, decimal kwota02, decimal kwota10, string uwagi) {
            this._ewdprz_id = ewdprz_id;
            this._ewdnag_id = ewdnag_id;
            this._czy_sprzb = czy_sprzb;
            this._okres_id = okres_id;
            this._numer = numer;
            this._data_wpr = data_wpr;
            this._data_prz = data_prz;
            this._dokument = dokument;
            this._kwota20 = kwota20;
            this._kwota17 = kwota17;
            this._kwota08 = kwota08;
            this._kwota05 = kwota05;
            this._kwota03 = kwota03;
            this._kwota02 = kwota02;
            this._kwota10 = kwota10;
            this._uwagi = uwagi;
        }

        public static void pEwdPrz(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long ewdprz_id, int numer, System.DateTime data_wpr, System.DateTime data_prz, string dokument, decimal kwota20, decimal kwota17, decimal kwota10, decimal kwota08, decimal kwota05, decimal kwota03, decimal kwota02, string uwagi, string usr_ins, ref short blad, ref string info) {
            using (SqlCommand command = connection.CreateCommand()) {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pEwdPrz";
                command.Transaction = transakcja;
                // Marked InputOutput so the same parameter carries the caller's id in and the
                // procedure's value out. The parameter type is inferred from the long value, which
                // maps to bigint.
                command.Parameters.Add("@ewdprz_id", ewdprz_id).Direction = System.Data.ParameterDirection.InputOutput;
                // With CommandType.StoredProcedure the parameters are matched by name, so their
                // order here need not follow the procedure's declaration.
                command.Parameters.AddWithValue("@numer", numer);
                command.Parameters.AddWithValue("@data_wpr", data_wpr);
                command.Parameters.AddWithValue("@data_prz", data_prz);
                // A null string given to AddWithValue leaves the parameter with no value, which
                // SQL Server treats as not supplied. Sending SQL NULL needs DBNull.Value instead;
                // the same holds for uwagi and usr_ins.
                command.Parameters.AddWithValue("@dokument", dokument);
                command.Parameters.AddWithValue("@kwota20", kwota20);
                command.Parameters.AddWithValue("@kwota17", kwota17);
                command.Parameters.AddWithValue("@kwota10", kwota10);
                command.Parameters.AddWithValue("@kwota08", kwota08);
                command.Parameters.AddWithValue("@kwota05", kwota05);
                command.Parameters.AddWithValue("@kwota03", kwota03);
                command.Parameters.AddWithValue("@kwota02", kwota02);
                command.Parameters.AddWithValue("@uwagi", uwagi);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                // blad and info are outputs only: nothing is sent for them, and the procedure is
                // expected to set both.
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                // The declared size of 250 caps the text returned in @info at 250 characters.
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                // The reader advances past at most one result row, which is discarded; it is there
                // only to run the call. It must be closed before the parameters are read, because
                // SqlClient fills output parameters only once the reader is closed.
                using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader()) {
                    reader.Read();
                    reader.Close();
                }
                // These direct casts need non-null outputs. If the procedure leaves @ewdprz_id,
                // @blad or @info NULL, the value is DBNull and the cast throws
                // InvalidCastException.
                ewdprz_id = ((long)(command.Parameters["@ewdprz_id"].Value));
                blad = ((short)(command.Parameters["@blad"].Value));
                info = ((string)(command.Parameters["@info"].Value));
            }
        }

        /// <summary>
        /// Calls pEwdPrz_del with a set of records passed as one table-valued parameter, plus
        /// usr_id and usr_ins. The status comes back in blad and info.
        /// </summary>
        public static void pEwdPrz_del(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dEwdPrz, long usr_id, string usr_ins, ref short blad, ref string info) {
            using (SqlCommand command = connection.CreateCommand()) {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pEwdPrz_del";
                command.Transaction = transakcja;
                // A null or empty set is not sent, so the procedure runs without @dEwdPrz.
                if (((dEwdPrz != null) 
                            && (dEwdPrz.Count > 0))) {
                    SqlParameter param = command.Parameters.AddWithValue("@dEwdPrz", dEwdPrz);
                    // A table-valued parameter needs both the server type name and
                    // SqlDbType.Structured, and the name must match a table type on the server,
                    // here dbo.dDane.
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = SqlDbType.Structured;
                }
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader()) {
                    reader.Read();
                    reader.Close();
                }
                // The same order as in pEwdPrz applies: close the reader first, then read the
                // outputs, which must be non-null for the casts.
                blad = ((short)(command.Parameters["@blad"].Value));
                info = ((string)(command.Parameters["@info"].Value));
            }
        }

        /// <summary>
        /// Calls pEwdPrz_NrUp with the DokNag set and usr_id; unlike pEwdPrz_del, it sends no
        /// usr_ins. The status comes back in blad and info under the same closed-reader and
        /// non-null rules as pEwdPrz.
        /// </summary>
        public static void pEwdPrz_NrUp(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane DokNag, long usr_id, ref short blad, ref string info) {
            using (SqlCommand command = connection.CreateCommand()) {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pEwdPrz_NrUp";
                command.Transaction = transakcja;
                if (((DokNag != null) 
                            && (DokNag.Count > 0))) {
                    // Sent only when DokNag holds at least one entry, under the same table-type
                    // rules as in pEwdPrz_del.
                    SqlParameter param = command.Parameters.AddWithValue("@DokNag", DokNag);
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = SqlDbType.Structured;
                }
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader()) {
                    reader.Read();
                    reader.Close();
                }
                blad = ((short)(command.Parameters["@blad"].Value));
                info = ((string)(command.Parameters["@info"].Value));
            }
        }

        /// <summary>
        /// Returns the first result set of pEwdPrz_lst for the given ewdprz_id and okres_id. Both
        /// values are sent whatever they are, and the columns come from the procedure, not from
        /// this class.
        /// </summary>
        public static System.Data.DataTable pEwdPrz_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long ewdprz_id, long okres_id) {
            System.Data.DataTable lst = new System.Data.DataTable();
            using (SqlCommand command = connection.CreateCommand()) {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pEwdPrz_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@ewdprz_id", ewdprz_id);
                command.Parameters.AddWithValue("@okres_id", okres_id);
                // Fill keeps only the first result set when the target is a DataTable. An empty
                // result gives a table with the procedure's columns and no rows.
                using (SqlDataAdapter adapter = new SqlDataAdapter(command)) {
                    adapter.Fill(lst);
                }
            }
            return lst;
        }

        /// <summary>
        /// Same shape as pEwdPrz_lst, but calls pEwdPrz_lst_sum and is keyed only by the int rok.
        /// </summary>
        public static System.Data.DataTable pEwdPrz_lst_sum(RalberiaSQLConnection connection, SqlTransaction transakcja, int rok) {
            System.Data.DataTable lst = new System.Data.DataTable();
            using (SqlCommand command = connection.CreateCommand()) {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pEwdPrz_lst_sum";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@rok", rok);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command)) {
                    adapter.Fill(lst);
                }
            }
            return lst;
        }

        /// <summary>
        /// Runs rEwdPrz for one okres_id and returns its first result set.
        /// </summary>
        public static System.Data.DataTable rEwdPrz(RalberiaSQLConnection connection, SqlTransaction transakcja, long okres_id) {
            System.Data.DataTable lst = new System.Data.DataTable();
            using (SqlCommand command = connection.CreateCommand()) {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "rEwdPrz";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@okres_id", okres_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command)) {
                    adapter.Fill(lst);
                }
            }
            return lst;
        }

        /// <summary>
        /// Runs rEwdPrz_rok for one rok value, giving the same single-table shape as rEwdPrz.
        /// </summary>
        public static System.Data.DataTable rEwdPrz_rok(RalberiaSQLConnection connection, SqlTransaction transakcja, int rok) {
            System.Data.DataTable lst = new System.Data.DataTable();
            using (SqlCommand command = connection.CreateCommand()) {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "rEwdPrz_rok";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@rok", rok);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command)) {
                    adapter.Fill(lst);
                }
            }
            return lst;
        }

        /// <summary>
        /// Unlike the other read calls, this fills a DataSet. Each result set rEwdPrz_pod returns
        /// becomes its own table, named Table, Table1 and so on in order.
        /// </summary>
        public static System.Data.DataSet rEwdPrz_pod(RalberiaSQLConnection connection, SqlTransaction transakcja, long podatek_id) {
            System.Data.DataSet results = new System.Data.DataSet();
            using (SqlCommand command = connection.CreateCommand()) {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "rEwdPrz_pod";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@podatek_id", podatek_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command)) {
                    adapter.Fill(results);
                }
            }
            return results;
        }

        /// <summary>
        /// Builds EwdPrz objects from a reader positioned before its first row. It first looks up
        /// each known column's ordinal in the schema table, then reads every remaining row of the
        /// current result set into a new item. The reader is neither closed nor moved to the next
        /// result set. Columns absent from the reader keep ordinal -1 and give defaults, and extra
        /// columns are ignored.
        /// </summary>
        public static System.Collections.Generic.List<EwdPrz> Parse(System.Data.IDataReader reader) {
            System.Collections.Generic.List<EwdPrz> items = new System.Collections.Generic.List<EwdPrz>();
            int fieldEwdprz_id = -1;
            int fieldEwdnag_id = -1;
            int fieldCzy_sprzb = -1;
            int fieldOkres_id = -1;
            int fieldNumer = -1;
            int fieldData_wpr = -1;
            int fieldData_prz = -1;
            int fieldDokument = -1;
            int fieldKwota20 = -1;
            int fieldKwota17 = -1;
            int fieldKwota08 = -1;
            int fieldKwota05 = -1;
            int fieldKwota03 = -1;
            int fieldKwota02 = -1;
            int fieldKwota10 = -1;
            int fieldUwagi = -1;
            // Relies on the schema table holding the column name at position 0 and the ordinal at
            // position 1, as SqlDataReader's does. The (int) casts unbox those ordinals.
            foreach (DataRow row in reader.GetSchemaTable().Rows) {
                string value = row[0].ToString();
                // Names must match exactly and case-sensitively, so a column returned as Numer
                // stays unmatched; if two columns share a name, the later ordinal wins. For
                // example, numer at ordinal 4 sets fieldNumer to 4.
                switch (value) {
                    case "ewdprz_id":
                        fieldEwdprz_id = ((int)(row[1]));
                        break;
                    case "ewdnag_id":
                        fieldEwdnag_id = ((int)(row[1]));
                        break;
                    case "czy_sprzb":
                        fieldCzy_sprzb = ((int)(row[1]));
                        break;
                    case "okres_id":
                        fieldOkres_id = ((int)(row[1]));
                        break;
                    case "numer":
                        fieldNumer = ((int)(row[1]));
                        break;
                    case "data_wpr":
                        fieldData_wpr = ((int)(row[1]));
                        break;
                    case "data_prz":
                        fieldData_prz = ((int)(row[1]));
                        break;
                    case "dokument":
                        fieldDokument = ((int)(row[1]));
                        break;
                    case "kwota20":
                        fieldKwota20 = ((int)(row[1]));
                        break;
                    case "kwota17":
                        fieldKwota17 = ((int)(row[1]));
                        break;
                    case "kwota08":
                        fieldKwota08 = ((int)(row[1]));
                        break;
                    case "kwota05":
                        fieldKwota05 = ((int)(row[1]));
                        break;
                    case "kwota03":
                        fieldKwota03 = ((int)(row[1]));
                        break;
                    case "kwota02":
                        fieldKwota02 = ((int)(row[1]));
                        break;
                    case "kwota10":
                        fieldKwota10 = ((int)(row[1]));
                        break;
                    case "uwagi":
                        fieldUwagi = ((int)(row[1]));
                        break;
                }
            }
            // A field takes the column's data only when its ordinal was found and the value is not
            // NULL; otherwise it gets a default. For example, a row with NULL at ordinal 4 yields
            // Numer 0.
            while (reader.Read()) {
                EwdPrz item = new EwdPrz();
                // These casts unbox, so each database type must match exactly: bigint for the long
                // ids, int for numer, bit for czy_sprzb, and decimal, numeric or money for the
                // amounts. An int column read into a long field throws InvalidCastException.
                item._ewdprz_id = ((fieldEwdprz_id >= 0) 
                            && !reader.IsDBNull(fieldEwdprz_id)) ? ((long)(reader[fieldEwdprz_id])) : ((long)(0));
                item._ewdnag_id = ((fieldEwdnag_id >= 0) 
                            && !reader.IsDBNull(fieldEwdnag_id)) ? ((long)(reader[fieldEwdnag_id])) : ((long)(0));
                item._czy_sprzb = ((fieldCzy_sprzb >= 0) 
                            && !reader.IsDBNull(fieldCzy_sprzb)) ? ((bool)(reader[fieldCzy_sprzb])) : ((bool)(false));
                item._okres_id = ((fieldOkres_id >= 0) 
                            && !reader.IsDBNull(fieldOkres_id)) ? ((long)(reader[fieldOkres_id])) : ((long)(0));
                item._numer = ((fieldNumer >= 0) 
                            && !reader.IsDBNull(fieldNumer)) ? ((int)(reader[fieldNumer])) : ((int)(0));
                // A missing date becomes DateTime.MinValue, the same value the parameterless
                // constructor leaves.
                item._data_wpr = ((fieldData_wpr >= 0) 
                            && !reader.IsDBNull(fieldData_wpr)) ? ((System.DateTime)(reader[fieldData_wpr])) : System.DateTime.MinValue;
                item._data_prz = ((fieldData_prz >= 0) 
                            && !reader.IsDBNull(fieldData_prz)) ? ((System.DateTime)(reader[fieldData_prz])) : System.DateTime.MinValue;
                // Missing text becomes an empty string, never null.
                item._dokument = ((fieldDokument >= 0) 
                            && !reader.IsDBNull(fieldDokument)) ? ((string)(reader[fieldDokument])) : "";
                item._kwota20 = ((fieldKwota20 >= 0) 
                            && !reader.IsDBNull(fieldKwota20)) ? ((decimal)(reader[fieldKwota20])) : decimal.Zero;
                item._kwota17 = ((fieldKwota17 >= 0) 
                            && !reader.IsDBNull(fieldKwota17)) ? ((decimal)(reader[fieldKwota17])) : decimal.Zero;
                item._kwota08 = ((fieldKwota08 >= 0) 
                            && !reader.IsDBNull(fieldKwota08)) ? ((decimal)(reader[fieldKwota08])) : decimal.Zero;
                item._kwota05 = ((fieldKwota05 >= 0) 
                            && !reader.IsDBNull(fieldKwota05)) ? ((decimal)(reader[fieldKwota05])) : decimal.Zero;
                item._kwota03 = ((fieldKwota03 >= 0) 
                            && !reader.IsDBNull(fieldKwota03)) ? ((decimal)(reader[fieldKwota03])) : decimal.Zero;
                item._kwota02 = ((fieldKwota02 >= 0) 
                            && !reader.IsDBNull(fieldKwota02)) ? ((decimal)(reader[fieldKwota02])) : decimal.Zero;
                item._kwota10 = ((fieldKwota10 >= 0) 
                            && !reader.IsDBNull(fieldKwota10)) ? ((decimal)(reader[fieldKwota10])) : decimal.Zero;
                item._uwagi = ((fieldUwagi >= 0) 
                            && !reader.IsDBNull(fieldUwagi)) ? ((string)(reader[fieldUwagi])) : "";
                items.Add(item);
            }
            // An empty result set returns an empty list, not null.
            return items;
        }
    }
}
