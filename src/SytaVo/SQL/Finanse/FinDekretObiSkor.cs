/*
 * Wraps five stored procedures around finskorobi records: a save that returns the record id, a
 * delete, and three readers that each return a single DataTable. Each command is created from the
 * caller's connection and bound to the caller's transaction. The save and the delete report @blad
 * and @info through ref arguments, copied after their reader is closed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL.Finanse
{
    /// <summary>
    /// Stateless. Every member is static and takes the connection and transaction explicitly.
    /// </summary>
    internal class FinDekretObiSkor
    {
        /// <summary>
        /// Sends obiekt_id, dane_id, plan_id, skor_id, skor_poz_id and the user to
        /// pFinDekretObiSkor. finskorobi_id goes both in and out, so after the call the caller's
        /// variable holds the procedure's value.
        /// </summary>
        public static void pFinDekretObiSkor(
            RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 finskorobi_id,
            Int64 obiekt_id, Int64 dane_id, Int64 plan_id, Int64 skor_id, Int64 skor_poz_id, String usr_ins,
            ref Int16 blad, ref string info)
        {
            using (SqlCommand Command = connection.CreateCommand())
            {
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "pFinDekretObiSkor";
                Command.Transaction = transakcja;
                Command.Parameters.AddWithValue("@finskorobi_id", finskorobi_id).Direction = ParameterDirection.InputOutput;
                Command.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                Command.Parameters.AddWithValue("@dane_id", dane_id);
                Command.Parameters.AddWithValue("@plan_id", plan_id);
                Command.Parameters.AddWithValue("@skor_id", skor_id);
                Command.Parameters.AddWithValue("@skor_poz_id", skor_poz_id);
                Command.Parameters.AddWithValue("@usr_ins", usr_ins);
                Command.Parameters.Add("@blad", SqlDbType.SmallInt);
                Command.Parameters["@blad"].Direction = ParameterDirection.Output;
                Command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                Command.Parameters["@info"].Direction = ParameterDirection.Output;
                // Reads at most one row and closes the reader before touching the outputs, because
                // SqlClient fills output parameters only after the result stream ends.
                using (SqlDataReader oReaderCustom = Command.ExecuteReader())
                {
                    oReaderCustom.Read();
                    oReaderCustom.Close();
                }
                // The unboxing casts need non-NULL outputs. A DBNull from the procedure throws
                // InvalidCastException.
                finskorobi_id = (Int64)Command.Parameters["@finskorobi_id"].Value;
                blad = (Int16)Command.Parameters["@blad"].Value;
                info = (String)Command.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Calls pFinDekretObiSkor_del with the record id alone, with no user argument, and returns
        /// the procedure's status.
        /// </summary>
        public static void pFinDekretObiSkor_del(
            RalberiaSQLConnection connection, SqlTransaction transakcja,
            Int64 finskorobi_id, ref Int16 blad, ref string info)
        {
            using (SqlCommand Command = connection.CreateCommand())
            {
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "pFinDekretObiSkor_del";
                Command.Transaction = transakcja;
                Command.Parameters.AddWithValue("@finskorobi_id", finskorobi_id);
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
        /// Reads one table from pFinDekretObiSkor_get for obiekt_id and doknag_id. No status
        /// outputs are read.
        /// </summary>
        public static DataTable pFinDekretObiSkor_get(
            RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 obiekt_id,
            Int64 doknag_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinDekretObiSkor_get";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                command.Parameters.AddWithValue("@doknag_id", doknag_id);

                using (SqlDataAdapter oDataAdapter = new SqlDataAdapter(command))
                {
                    oDataAdapter.Fill(dt);
                }
            }

            return dt;
        }

        /// <summary>
        /// Same shape as the get call, but keyed by finskorobi_id, obiekt_id and dane_id. All three
        /// are sent as given, so how a zero is treated depends on the procedure.
        /// </summary>
        public static DataTable pFinDekretObiSkor_lst(
            RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 finskorobi_id,
            Int64 obiekt_id, Int64 dane_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinDekretObiSkor_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@finskorobi_id", finskorobi_id);
                command.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                command.Parameters.AddWithValue("@dane_id", dane_id);

                using (SqlDataAdapter oDataAdapter = new SqlDataAdapter(command))
                {
                    oDataAdapter.Fill(dt);
                }
            }

            return dt;
        }

        /// <summary>
        /// Lists the rows pFinDekretObiSkor_poz returns for one skor_id into a new DataTable.
        /// </summary>
        public static DataTable pFinDekretObiSkor_poz(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 skor_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinDekretObiSkor_poz";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@skor_id", skor_id);

                using (SqlDataAdapter oDataAdapter = new SqlDataAdapter(command))
                {
                    oDataAdapter.Fill(dt);
                }
            }

            return dt;
        }
    }
}
