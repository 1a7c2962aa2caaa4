/*
 * Wraps the stored procedures that save, delete, run, list, export and import automat records, and
 * turns a result set into typed FinAutomat objects. Every command is created from the caller's
 * connection and bound to the caller's transaction, so committing or rolling back stays with the
 * caller. The calls that report status copy the @blad and @info outputs into ref arguments.
 * pFinAutomat also writes back the record id. Parse finds columns by name from the reader's
 * schema, so columns may be missing or in any order, and missing ones get defaults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;
using SytaVo.SQL.Typy;
namespace SytaVo.SQL.Finanse.Automaty
{
    /// <summary>
    /// Holds one automat row as a mutable object. Instances come from the public constructor or
    /// from Parse.
    /// </summary>
    internal class FinAutomat
    {
        #region Skladowe

        /// <summary>
        /// Backing fields. Parse assigns them directly instead of going through the property
        /// setters.
        /// </summary>
        private Int64 _automat_id;
        private String _nazwa;
        private Int64 _plan_id;
        private Boolean _czy_dowod;
        private Boolean _czy_pozycja;
        private Boolean _aktywny;
        private Int16 _sort;
        private String _usr_ins;
        private DateTime _data_ins;
        #endregion

        #region Wlasciwosci
        public Int64 Automat_id { get { return _automat_id; } set { _automat_id = value; } }
        /// <summary>
        /// Nazwa
        /// </summary>
        public String Nazwa { get { return _nazwa; } set { _nazwa = value; } }
        /// <summary>
        /// Id planu kont
        /// </summary>
        public Int64 Plan_id { get { return _plan_id; } set { _plan_id = value; } }
        /// <summary>
        /// Automat dla dowodu ksiegowego
        /// </summary>
        public Boolean Czy_dowod { get { return _czy_dowod; } set { _czy_dowod = value; } }
        /// <summary>
        /// Automat dla pozycji dowodu ksiegowego
        /// </summary>
        public Boolean Czy_pozycja { get { return _czy_pozycja; } set { _czy_pozycja = value; } }
        /// <summary>
        /// Aktywny 1 - aktywny, 0 - nie
        /// </summary>
        public Boolean Aktywny { get { return _aktywny; } set { _aktywny = value; } }
        /// <summary>
        /// Kolejnosc wykonywania
        /// </summary>
        public Int16 Sort { get { return _sort; } set { _sort = value; } }
        /// <summary>
        /// Identyfikator pracownika wprowadzajacego
        /// </summary>
        public String Usr_ins { get { return _usr_ins; } set { _usr_ins = value; } }
        /// <summary>
        /// Data dodania rekordu
        /// </summary>
        public DateTime Data_ins { get { return _data_ins; } set { _data_ins = value; } }

        #endregion

        #region Konstruktory
        /// <summary>
        /// Used by Parse to create an empty instance, whose fields it then assigns one by one.
        /// </summary>
        private FinAutomat() { }

        /// <summary>
        /// Copies every argument into its field without checks, so a null name or user is kept as
        /// given. Parse, by contrast, turns database NULLs into empty strings.
        /// </summary>
        public FinAutomat(Int64 automat_id, String nazwa, Int64 plan_id, Boolean czy_dowod, Boolean czy_pozycja, Boolean aktywny, Int16 sort, String usr_ins, DateTime data_ins)
        {
            _automat_id = automat_id;
            _nazwa = nazwa;
            _plan_id = plan_id;
            _czy_dowod = czy_dowod;
            _czy_pozycja = czy_pozycja;
            _aktywny = aktywny;
            _sort = sort;
            _usr_ins = usr_ins;
            _data_ins = data_ins;
        }
        #endregion

        #region Procedury SQL
        public static void pFinAutomat(
            RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 automat_id,
            String nazwa, Int64 plan_id, Boolean czy_dowod, Boolean czy_pozycja,
            Boolean aktywny, Int16 sort, String usr_ins,
            ref Int16 blad, ref string info)
        {
            using (SqlCommand Command = connection.CreateCommand())
            {
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "pFinAutomat";
                Command.Transaction = transakcja;
                // Bound as InputOutput so the caller's id goes in and the procedure's value comes
                // back. AddWithValue infers bigint from the Int64 argument.
                Command.Parameters.AddWithValue("@automat_id", automat_id).Direction = ParameterDirection.InputOutput;
                Command.Parameters.AddWithValue("@nazwa", nazwa);
                Command.Parameters.AddWithValue("@plan_id", plan_id);
                Command.Parameters.AddWithValue("@czy_dowod", czy_dowod);
                Command.Parameters.AddWithValue("@czy_pozycja", czy_pozycja);
                Command.Parameters.AddWithValue("@aktywny", aktywny);
                Command.Parameters.AddWithValue("@sort", sort);
                Command.Parameters.AddWithValue("@usr_ins", usr_ins);
                Command.Parameters.Add("@blad", SqlDbType.SmallInt);
                Command.Parameters["@blad"].Direction = ParameterDirection.Output;
                // @info is sized to 250 characters, so any longer message the procedure sets
                // arrives cut to that length.
                Command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                Command.Parameters["@info"].Direction = ParameterDirection.Output;
                // Any result set the procedure returns is read for at most one row and then
                // discarded. The reader must be closed before the outputs below are read, because
                // SqlClient sets output parameters only once the result stream is finished.
                using (SqlDataReader oReaderCustom = Command.ExecuteReader())
                {
                    oReaderCustom.Read();
                    oReaderCustom.Close();
                }
                // These casts unbox directly, so the procedure must set all three outputs. A NULL
                // would arrive as DBNull and make the cast throw InvalidCastException.
                automat_id = (Int64)Command.Parameters["@automat_id"].Value;
                blad = (Int16)Command.Parameters["@blad"].Value;
                info = (String)Command.Parameters["@info"].Value;
            }
        }
        public static void pFinAutomat_del(
            RalberiaSQLConnection connection, SqlTransaction transakcja, 
            Int64 automat_id, String usr_nazwa,
            ref Int16 blad, ref string info)
        {
            using (SqlCommand Command = connection.CreateCommand())
            {
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "pFinAutomat_del";
                Command.Transaction = transakcja;
                Command.Parameters.AddWithValue("@automat_id", automat_id);
                Command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                Command.Parameters.Add("@blad", SqlDbType.SmallInt);
                Command.Parameters["@blad"].Direction = ParameterDirection.Output;
                Command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                Command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader oReaderCustom = Command.ExecuteReader())
                {
                    oReaderCustom.Read();
                    oReaderCustom.Close();
                }
                blad = (Int16)Command.Parameters["@blad"].Value;
                info = (String)Command.Parameters["@info"].Value;
            }
        }

        public static void pFinAutomatRun(
            RalberiaSQLConnection connection, SqlTransaction transakcja,
            Int64 findok_id, Int64 findokpoz_id, Int64 automat_id, String usr_nazwa,
            ref Int16 blad, ref string info)
        {
            using (SqlCommand Command = connection.CreateCommand())
            {
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "pFinAutomatRun";
                Command.Transaction = transakcja;
                Command.Parameters.AddWithValue("@findok_id", findok_id);
                Command.Parameters.AddWithValue("@findokpoz_id", findokpoz_id);
                Command.Parameters.AddWithValue("@automat_id", automat_id);
                Command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                Command.Parameters.Add("@blad", SqlDbType.SmallInt);
                Command.Parameters["@blad"].Direction = ParameterDirection.Output;
                Command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                Command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader oReaderCustom = Command.ExecuteReader())
                {
                    oReaderCustom.Read();
                    oReaderCustom.Close();
                }
                blad = (Int16)Command.Parameters["@blad"].Value;
                info = (String)Command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Fills a new DataTable from the first result set of pFinAutomat_lst for automat_id. The
        /// columns are whatever the procedure returns, and an empty result leaves the table with no
        /// rows.
        /// </summary>
        public static DataTable pFinAutomat_lst(
            RalberiaSQLConnection connection, SqlTransaction transakcja, 
            Int64 automat_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinAutomat_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@automat_id", automat_id);
                using (SqlDataAdapter oDataAdapter = new SqlDataAdapter(command))
                {
                    oDataAdapter.Fill(dt);
                }
            }

            return dt;
        }

        public static DataSet pFinAutomatXMLExport(
            RalberiaSQLConnection connection, SqlTransaction transakcja,
            Int64 automat_id,
            ref Int16 blad, ref string info)
        {
            DataSet ds = new DataSet();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinAutomatXMLExport";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@automat_id", automat_id);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataAdapter o = new SqlDataAdapter(command))
                {
                    o.Fill(ds);
                }
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (String)command.Parameters["@info"].Value;
            }
            return ds;
        }


        public static void pFinAutomatXMLImport(
            RalberiaSQLConnection connection, SqlTransaction transakcja,
            Int64 automat_id, String usr_ins, DFinAutomatPoz dFinAutomatPoz, DFinAutomatZmn dFinAutomatZmn,
            ref Int16 blad, ref string info)
        {
            using (SqlCommand Command = connection.CreateCommand())
            {
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "pFinAutomatXMLImport";
                Command.Transaction = transakcja;
                Command.Parameters.AddWithValue("@automat_id", automat_id);
                Command.Parameters.AddWithValue("@usr_ins", usr_ins);
                // A null or empty collection is left out entirely, and SQL Server then treats the
                // omitted table-valued parameter as an empty table. TypeName must match a
                // user-defined table type on the server, or the call fails.
                if (dFinAutomatPoz != null && dFinAutomatPoz.Count > 0)
                {
                    SqlParameter parametrDane = Command.Parameters.AddWithValue("@dFinAutomatPoz", dFinAutomatPoz);
                    parametrDane.TypeName = "dbo.dFinAutomatPoz";
                    parametrDane.SqlDbType = SqlDbType.Structured;
                }
                if (dFinAutomatZmn != null && dFinAutomatZmn.Count > 0)
                {
                    SqlParameter parametrDane = Command.Parameters.AddWithValue("@dFinAutomatZmn", dFinAutomatZmn);
                    parametrDane.TypeName = "dbo.dFinAutomatZmn";
                    parametrDane.SqlDbType = SqlDbType.Structured;
                }
                Command.Parameters.Add("@blad", SqlDbType.SmallInt);
                Command.Parameters["@blad"].Direction = ParameterDirection.Output;
                Command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                Command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader oReaderCustom = Command.ExecuteReader())
                {
                    oReaderCustom.Read();
                    oReaderCustom.Close();
                }
                blad = (Int16)Command.Parameters["@blad"].Value;
                info = (String)Command.Parameters["@info"].Value;
            }
        }

        #endregion
        /// <summary>
        /// Turns every remaining row of an open reader into a FinAutomat, reading until Read
        /// returns false. This leaves the reader at the end of its current result set. Column
        /// positions are looked up once, before the first row, not per row.
        /// </summary>
        public static List<FinAutomat> Parse(IDataReader reader)
        {
            List<FinAutomat> lista_Typ = new List<FinAutomat>();
            int automat_idOrdinal = -1;
            int nazwaOrdinal = -1;
            int plan_idOrdinal = -1;
            int czy_dowodOrdinal = -1;
            int czy_pozycjaOrdinal = -1;
            int aktywnyOrdinal = -1;
            int sortOrdinal = -1;
            int usr_insOrdinal = -1;
            int data_insOrdinal = -1;
            // In the SqlClient schema table, each row describes one result column: its first value
            // is the column name and its second is the ordinal. For example, a column named "sort"
            // at position 5 sets sortOrdinal to 5. Names are matched case-sensitively, unknown
            // columns are ignored, and if two columns share a name the later one's ordinal wins.
            foreach (DataRow Row in reader.GetSchemaTable().Rows)
            {
                switch (Row[0].ToString())
                {
                    case "automat_id": automat_idOrdinal = (int)Row[1]; break;
                    case "nazwa": nazwaOrdinal = (int)Row[1]; break;
                    case "plan_id": plan_idOrdinal = (int)Row[1]; break;
                    case "czy_dowod": czy_dowodOrdinal = (int)Row[1]; break;
                    case "czy_pozycja": czy_pozycjaOrdinal = (int)Row[1]; break;
                    case "aktywny": aktywnyOrdinal = (int)Row[1]; break;
                    case "sort": sortOrdinal = (int)Row[1]; break;
                    case "usr_ins": usr_insOrdinal = (int)Row[1]; break;
                    case "data_ins": data_insOrdinal = (int)Row[1]; break;
                }
            }
            // A column that is missing (ordinal still -1) or NULL gets a default: 0, false, an
            // empty string or DateTime.MinValue. Values are unboxed without conversion, so the
            // database types must match exactly. An int in automat_id instead of bigint, or an int
            // in sort instead of smallint, throws InvalidCastException.
            while (reader.Read())
            {
                FinAutomat finautomat = new FinAutomat();
                finautomat._automat_id = (automat_idOrdinal >= 0 && !reader.IsDBNull(automat_idOrdinal)) ? (Int64)reader[automat_idOrdinal] : 0;
                finautomat._nazwa = (nazwaOrdinal >= 0 && !reader.IsDBNull(nazwaOrdinal)) ? (String)reader[nazwaOrdinal] : "";
                finautomat._plan_id = (plan_idOrdinal >= 0 && !reader.IsDBNull(plan_idOrdinal)) ? (Int64)reader[plan_idOrdinal] : 0;
                finautomat._czy_dowod = (czy_dowodOrdinal >= 0 && !reader.IsDBNull(czy_dowodOrdinal)) ? (Boolean)reader[czy_dowodOrdinal] : false;
                finautomat._czy_pozycja = (czy_pozycjaOrdinal >= 0 && !reader.IsDBNull(czy_pozycjaOrdinal)) ? (Boolean)reader[czy_pozycjaOrdinal] : false;
                finautomat._aktywny = (aktywnyOrdinal >= 0 && !reader.IsDBNull(aktywnyOrdinal)) ? (Boolean)reader[aktywnyOrdinal] : false;
                finautomat._sort = (sortOrdinal >= 0 && !reader.IsDBNull(sortOrdinal)) ? (Int16)reader[sortOrdinal] : (Int16)0;
                finautomat._usr_ins = (usr_insOrdinal >= 0 && !reader.IsDBNull(usr_insOrdinal)) ? (String)reader[usr_insOrdinal] : "";
                finautomat._data_ins = (data_insOrdinal >= 0 && !reader.IsDBNull(data_insOrdinal)) ? (DateTime)reader[data_insOrdinal] : DateTime.MinValue;
                lista_Typ.Add(finautomat);
            }
            return lista_Typ;
        }
    }
}
