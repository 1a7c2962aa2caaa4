/*
 * Wraps the stored procedures that store, delete, restore and report consent records tied to an
 * employee, contractor or contact and to a purpose id. The write calls share one pattern: a
 * command on the caller's connection and transaction, optional dates sent as SQL NULL when absent,
 * then the outcome read from the blad/info outputs after the reader closes. Three list calls
 * return one DataTable each, filtered by ids or by optional date ranges, while the report call
 * returns a DataSet because the procedure may produce several result sets.
 */
using SytaVo;
using System;
using System.Data;
using System.Data.SqlClient;

using ZenriBex;

using System.Windows.Forms;


namespace SytaVo.SQL.Sys
{
    class SysRodo
    {
        /// <summary>
        /// Saves one consent record through pSysRodo. rodo_id goes in and is replaced by the value
        /// the procedure writes back; pracownik_id, kontrahent_id and kontakt_id are all sent as
        /// given, and the procedure decides which of them applies. data_od is required, while
        /// data_do may be left open.
        /// </summary>
        public static void pSysRodo(
        RalberiaSQLConnection connection
          , SqlTransaction transakcja
        , ref System.Int64 rodo_id
        , System.Int64 pracownik_id
        , System.Int64 kontrahent_id
        , System.Int64 kontakt_id
        , System.Int64 cel_id
        , System.DateTime data_od
        , System.DateTime? data_do
        , System.String usr_ins
        , ref System.Int16 blad
        , ref System.String info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pSysRodo";
                command.Transaction = transakcja;
                // Setting the direction on the parameter returned by AddWithValue makes rodo_id
                // both an input and an output.
                command.Parameters.AddWithValue("@rodo_id", rodo_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@pracownik_id", pracownik_id);
                command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                command.Parameters.AddWithValue("@kontakt_id", kontakt_id);
                command.Parameters.AddWithValue("@cel_id", cel_id);
                command.Parameters.AddWithValue("@data_od", data_od);
                // A null nullable would otherwise reach the server as an unsupplied parameter, so
                // DBNull.Value is substituted to send an explicit NULL end date.
                if (data_do.HasValue)
                {
                    command.Parameters.AddWithValue("@data_do", data_do);
                }
                else
                {
                    command.Parameters.AddWithValue("@data_do", DBNull.Value);
                }
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // Output parameters are populated only once this reader closes, so the reads that
                // follow depend on the block ending first.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // The casts require the procedure to set rodo_id, blad and info; a NULL in any of
                // them throws InvalidCastException.
                rodo_id = (System.Int64)command.Parameters["@rodo_id"].Value;
                blad = (System.Int16)command.Parameters["@blad"].Value;
                info = (System.String)command.Parameters["@info"].Value;
                return;
            }
        }

        /// <summary>
        /// Deletes a consent record by rodo_id, passing usr_nazwa as the user name; the result is
        /// only the blad/info pair.
        /// </summary>
        public static void pSysRodo_del(
        RalberiaSQLConnection connection
          , SqlTransaction transakcja
        , System.Int64 rodo_id
        , System.String usr_nazwa
        , ref System.Int16 blad
        , ref System.String info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pSysRodo_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@rodo_id", rodo_id);
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (System.Int16)command.Parameters["@blad"].Value;
                info = (System.String)command.Parameters["@info"].Value;
                return;
            }
        }

        /// <summary>
        /// Calls pSysRodoUndo for one record with an optional data_del and usr_del; data_del is
        /// sent as NULL when it has no value. Like the other write calls, it reports only blad and
        /// info.
        /// </summary>
        public static void pSysRodoUndo(
        RalberiaSQLConnection connection
          , SqlTransaction transakcja
        , System.Int64 rodo_id
        , System.DateTime? data_del
        , System.String usr_del
        , ref System.Int16 blad
        , ref System.String info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pSysRodoUndo";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@rodo_id", rodo_id);
                if (data_del.HasValue)
                {
                    command.Parameters.AddWithValue("@data_del", data_del);
                }
                else
                {
                    command.Parameters.AddWithValue("@data_del", DBNull.Value);
                }
                command.Parameters.AddWithValue("@usr_del", usr_del);
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // Output values become available only after the reader has closed.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (System.Int16)command.Parameters["@blad"].Value;
                info = (System.String)command.Parameters["@info"].Value;
                return;
            }
        }

        /// <summary>
        /// Lists consent records for one cel_id, narrowed by three optional date ranges (ins, end,
        /// del), each with a lower (od) and an upper (do) bound. Every bound is always sent, as
        /// NULL when not given, so a call with all six null passes only cel_id as a real value.
        /// </summary>
        public static System.Data.DataTable pSysRodo_lst(
        RalberiaSQLConnection connection
          , SqlTransaction transakcja
        , System.Int64 cel_id
        , System.DateTime? zgoda_ins_od
        , System.DateTime? zgoda_ins_do
        , System.DateTime? zgoda_end_od
        , System.DateTime? zgoda_end_do
        , System.DateTime? zgoda_del_od
        , System.DateTime? zgoda_del_do)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pSysRodo_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@cel_id", cel_id);
                // Each of the six bounds follows the same pattern: a date that is present is sent
                // as it is, an absent one as DBNull.Value. Leaving the null case to AddWithValue
                // would send no parameter at all and could fail the call.
                if (zgoda_ins_od.HasValue)
                {
                    command.Parameters.AddWithValue("@zgoda_ins_od", zgoda_ins_od);
                }
                else
                {
                    command.Parameters.AddWithValue("@zgoda_ins_od", DBNull.Value);
                }
                if (zgoda_ins_do.HasValue)
                {
                    command.Parameters.AddWithValue("@zgoda_ins_do", zgoda_ins_do);
                }
                else
                {
                    command.Parameters.AddWithValue("@zgoda_ins_do", DBNull.Value);
                }
                if (zgoda_end_od.HasValue)
                {
                    command.Parameters.AddWithValue("@zgoda_end_od", zgoda_end_od);
                }
                else
                {
                    command.Parameters.AddWithValue("@zgoda_end_od", DBNull.Value);
                }
                if (zgoda_end_do.HasValue)
                {
                    command.Parameters.AddWithValue("@zgoda_end_do", zgoda_end_do);
                }
                else
                {
                    command.Parameters.AddWithValue("@zgoda_end_do", DBNull.Value);
                }
                if (zgoda_del_od.HasValue)
                {
                    command.Parameters.AddWithValue("@zgoda_del_od", zgoda_del_od);
                }
                else
                {
                    command.Parameters.AddWithValue("@zgoda_del_od", DBNull.Value);
                }
                if (zgoda_del_do.HasValue)
                {
                    command.Parameters.AddWithValue("@zgoda_del_do", zgoda_del_do);
                }
                else
                {
                    command.Parameters.AddWithValue("@zgoda_del_do", DBNull.Value);
                }

                // Fill keeps only the first result set of the procedure in the returned table.
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dataTable);
                }
            }
            return dataTable;
        }

        /// <summary>
        /// Lists consent records by rodo_id and by employee, contractor and contact ids; all four
        /// are sent as Int64 values.
        /// </summary>
        public static System.Data.DataTable pSysRodo_lst_cel(
        RalberiaSQLConnection connection
          , SqlTransaction transakcja
        , System.Int64 rodo_id
        , System.Int64 pracownik_id
        , System.Int64 kontrahent_id
        , System.Int64 kontakt_id)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pSysRodo_lst_cel";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@rodo_id", rodo_id);
                command.Parameters.AddWithValue("@pracownik_id", pracownik_id);
                command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                command.Parameters.AddWithValue("@kontakt_id", kontakt_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dataTable);
                }
            }
            return dataTable;
        }

        /// <summary>
        /// Lists deleted consent records; the key parameter here is rodo_del_id, with the same
        /// three owner ids as the other lists.
        /// </summary>
        public static System.Data.DataTable pSysRodo_lst_del(
        RalberiaSQLConnection connection
          , SqlTransaction transakcja
        , System.Int64 rodo_del_id
        , System.Int64 pracownik_id
        , System.Int64 kontrahent_id
        , System.Int64 kontakt_id)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pSysRodo_lst_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@rodo_del_id", rodo_del_id);
                command.Parameters.AddWithValue("@pracownik_id", pracownik_id);
                command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                command.Parameters.AddWithValue("@kontakt_id", kontakt_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dataTable);
                }
            }
            return dataTable;
        }

        /// <summary>
        /// Runs the report procedure rSysRodoZgoda with two flags and the three owner ids. It
        /// returns a DataSet, not a DataTable, so that more than one result set can be kept.
        /// </summary>
        public static System.Data.DataSet rSysRodoZgoda(
        RalberiaSQLConnection connection
          , SqlTransaction transakcja
        , System.Boolean czy_zgoda_all
        , System.Boolean czy_zgoda_del
        , System.Int64 pracownik_id
        , System.Int64 kontrahent_id
        , System.Int64 kontakt_id)
        {
            DataSet dataSet = new DataSet();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "rSysRodoZgoda";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@czy_zgoda_all", czy_zgoda_all);
                command.Parameters.AddWithValue("@czy_zgoda_del", czy_zgoda_del);
                command.Parameters.AddWithValue("@pracownik_id", pracownik_id);
                command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                command.Parameters.AddWithValue("@kontakt_id", kontakt_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    // Fill(DataSet) adds one table per result set, named Table, Table1 and so on,
                    // and fills them in the order the procedure returns them.
                    adapter.Fill(dataSet);
                }
            }
            return dataSet;
        }
    }
}
