/*
 * Holds one parameter of a report definition and wraps the stored procedures that list, save and
 * delete such parameters. Listing either builds instances from named columns or fills a DataTable
 * directly. Saving and deleting run inside the caller's transaction and report through blad and
 * info output parameters. Besides the stored fields, each instance keeps two untyped values that
 * Param1String and Param2String render as SQL-style literal text.
 */
using ZenriBex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace SytaVo.SQL.WdrRap
{
    /// <summary>
    /// WdrRapDefPrm
    /// </summary>
    /// 
    #region Class WdrRapDefPrm
    internal class WdrRapDefPrm
    {
        #region Pola
        long _exprapprm_id;
        Int64 _exprap_id;
        Int16 _combo_typ;
        Int16 _typ_id;
        Int16 _sort;
        String _label;
        String _text;
        String _param1;
        /// <summary>
        /// Untyped value set by callers through Param1Value; neither the constructor nor the list
        /// method fills it, so it starts null and renders as the word null.
        /// </summary>
        object _param1Value;
        String _param2;
        object _param2Value;
        String _combo;
        #endregion
        #region Właściwości

        public long Exprapprm_id
        {
            get { return _exprapprm_id; }
            set { _exprapprm_id = value; }
        }

        public Int64 Exprap_id
        {
            get { return _exprap_id; }
            set { _exprap_id = value; }
        }

        public Int16 _Combo_typ
        {
            get { return _combo_typ; }
            set { _combo_typ = value; }
        }

        public Int16 Typ_id
        {
            get { return _typ_id; }
            set { _typ_id = value; }
        }

        public Int16 Sort
        {
            get { return _sort; }
            set { _sort = value; }
        }

        public String Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public String _Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public String Param1
        {
            get { return _param1; }
            set { _param1 = value; }
        }

        public object Param1Value
        {
            get { return _param1Value; }
            set { _param1Value = value; }
        }

        /// <summary>
        /// Renders the untyped Param1Value, not the Param1 text, through getRapamString.
        /// </summary>
        public String Param1String
        {
            get
            {
                return getRapamString(_param1Value);
            }
        }

        public String Param2
        {
            get { return _param2; }
            set { _param2 = value; }
        }

        public String Param2String
        {
            get
            {
                return getRapamString(_param2Value);
            }
        }

        /// <summary>
        /// Turns a value into literal text. null gives the unquoted word null, and a string is
        /// wrapped in single quotes as it is. A DateTime is cut to its day and quoted in invariant
        /// format, month/day/year followed by 00:00:00. Anything else uses its own ToString under
        /// the current culture.
        /// </summary>
        private string getRapamString(object value)
        {
            if (value == null)
                return "null";
            if (value is DateTime)
            {
                const string t = "'";
                var d = (DateTime)value;
                // Date drops the time of day, so two values on the same day render the same text.
                d = d.Date;
                return t + d.ToString(CultureInfo.InvariantCulture) + t;
            }
            if (value is string)
                return "'" + value.ToString() + "'";
            return value.ToString();
        }

        public object Param2Value
        {
            get { return _param2Value; }
            set { _param2Value = value; }
        }

        public String Combo
        {
            get { return _combo; }
            set { _combo = value; }
        }

        #endregion


        #region Stałe

        /// <summary>
        /// Members take the implicit values 0 to 4 in declaration order; inserting or reordering
        /// members changes those numbers.
        /// </summary>
        public enum ExpRapPrmEnum
        {
            Text,
            combo,
            Data,
            OkresData,
            OkresGodzina
        }
        #endregion

        /// <summary>
        /// The untyped parameter values are not among the arguments and stay null after
        /// construction; text fills the _Text property.
        /// </summary>
        public WdrRapDefPrm(long exprapprm_id, long exprap_id, short typ_id, short sort, string label, string param1, string param2, string combo, String text, Int16 combo_typ)
        {

            this._exprapprm_id = exprapprm_id;
            this._exprap_id = exprap_id;
            this._typ_id = typ_id;
            this._sort = sort;
            this._label = label;
            this._param1 = param1;
            this._param2 = param2;
            this._combo = combo;
            this._text = text;
            this._combo_typ = combo_typ;
        }

        #region Metody

        /// <summary>
        /// pWdrRapDefPrm_lst
        /// </summary>
        /// <param name="connection">Obiekt połączenia SQL.</param>
        /// <returns>Lista parametrów raportu</returns>
        /// 
        public static List<WdrRapDefPrm> pWdrRapDefPrm_lst(RalberiaSQLConnection connection, long exprapprm_id, long exprap_id)
        {
            // Runs without setting a transaction, so on a connection with a transaction open
            // SqlClient rejects the command.
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pWdrRapDefPrm_lst";
                cmd.Parameters.AddWithValue("@rapdefprm_id", exprapprm_id);
                cmd.Parameters.AddWithValue("@rapdef_id", exprap_id);

                List<WdrRapDefPrm> temp_List = new List<WdrRapDefPrm>();

                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // Every column is unboxed without a NULL check. A NULL label, param1,
                        // param2 or combo therefore throws InvalidCastException, as do numeric
                        // columns of other SQL types. The text argument is always empty here.
                        temp_List.Add(new WdrRapDefPrm((Int64)dr["rapdefprm_id"], (Int64)dr["rapdef_id"], (Int16)dr["typ_id"], (Int16)dr["sort"], (String)dr["label"], (String)dr["param1"], (string)dr["param2"], (string)dr["combo"], "", (Int16)dr["combo_typ"]));
                    }
                    dr.Close();
                }
                return temp_List;
            }
        }


        /// <summary>
        /// Same procedure and arguments as the list method, but rows come back untyped in a
        /// DataTable, so NULLs arrive as DBNull instead of failing a cast.
        /// </summary>
        public static DataTable pWdrRapDefPrm_lst_table(RalberiaSQLConnection connection, long exprapprm_id, long exprap_id)
        {
            DataTable table = new DataTable();
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pWdrRapDefPrm_lst";
                cmd.Parameters.AddWithValue("@rapdefprm_id", exprapprm_id);
                cmd.Parameters.AddWithValue("@rapdef_id", exprap_id);
                using (var da = new SqlDataAdapter(cmd))
                {
                    da.Fill(table);
                }
                return table;
            }
        }

        /// <summary>
        /// Saves one parameter. exprapprm_id goes in and comes back as InputOutput, replacing the
        /// caller's variable after the reader is closed.
        /// </summary>
        public static void pWdrRapDefPrm(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long exprapprm_id, long exprap_id, short typ_id, short sort, string label, string param1, string param2, string combo, Int16 combo_typ, ref Int16 blad, ref string info)
        {
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pWdrRapDefPrm";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@rapdefprm_id", exprapprm_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@rapdef_id", exprap_id);
                cmd.Parameters.AddWithValue("@typ_id", typ_id);
                cmd.Parameters.AddWithValue("@sort", sort);
                cmd.Parameters.AddWithValue("@label", label);
                cmd.Parameters.AddWithValue("@param1", param1);
                cmd.Parameters.AddWithValue("@param2", param2);
                cmd.Parameters.AddWithValue("@combo", combo);
                cmd.Parameters.AddWithValue("@combo_typ", combo_typ);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;
                using (var dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                // The long unboxing needs a non-NULL bigint back from the procedure.
                exprapprm_id = (long)cmd.Parameters["@rapdefprm_id"].Value;
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Deletes one parameter by key; the outcome reaches the caller only through blad and info.
        /// </summary>
        public static void pWdrRapDefPrm_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long rapdefprm_id, ref Int16 blad, ref string info)
        {
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pWdrRapDefPrm_del";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@rapdefprm_id", rapdefprm_id);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;
                using (var dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;

            }
        }
        #endregion  
    }

    #endregion
}
