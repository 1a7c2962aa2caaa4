/*
 * Wraps stored procedures for TowarJm rows linking a towar_id to a jm_id: save with an
 * input-output id, and list by both ids. It also wraps pTowarJmPrzelicz, which takes a towar_id
 * and a quantity and returns its result set. Save reports through @blad and @info via ref
 * arguments, and all calls use the caller's connection and transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    internal class TowarJm
    {
        #region pTowarJm
        /// <summary>
        /// mnoznik goes as decimal with precision and scale inferred from the value (1.5m is sent
        /// with scale 1), precyzja as smallint and czy_intrastat as bit. towar_jm_id goes in, and
        /// the procedure's value comes back.
        /// </summary>
        public static void pTowarJm(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 towar_jm_id, Int64 towar_id, Int64 jm_id, decimal mnoznik, Int16 precyzja, bool czy_intrastat, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowarJm";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@towar_jm_id", towar_jm_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@towar_id", towar_id);
                command.Parameters.AddWithValue("@jm_id", jm_id);
                command.Parameters.AddWithValue("@mnoznik", mnoznik);
                command.Parameters.AddWithValue("@precyzja", precyzja);
                command.Parameters.AddWithValue("@czy_intrastat", czy_intrastat);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // Results are discarded. The reader is closed before the output parameters below
                // are read, because they receive their values only then.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // A NULL output comes back as DBNull, which makes its cast throw
                // InvalidCastException.
                towar_jm_id = (Int64)command.Parameters["@towar_jm_id"].Value;
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        #endregion pTowarJm

        #region pTowarJm_lst
        /// <summary>
        /// Takes towar_id before towar_jm_id, the reverse of the save method's order, so the two
        /// must not be swapped by callers.
        /// </summary>
        public static DataTable pTowarJm_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 towar_id, Int64 towar_jm_id)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowarJm_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@towar_id", towar_id);
                command.Parameters.AddWithValue("@towar_jm_id", towar_jm_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
					adapter.Fill(dataTable);
				}
			}
            return dataTable;
        }
        #endregion pTowarJm_lst

        #region pTowarJmPrzelicz
        /// <summary>
        /// Sends towar_id and ilosc (decimal, with scale taken from the value) and returns the
        /// first result set of pTowarJmPrzelicz as a DataTable.
        /// </summary>
        public static DataTable pTowarJmPrzelicz(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 towar_id, decimal ilosc)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowarJmPrzelicz";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@towar_id", towar_id);
                command.Parameters.AddWithValue("@ilosc", ilosc);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
					adapter.Fill(dataTable);
				}
			}
            return dataTable;
        }
        #endregion pTowarJmPrzelicz
    }
}
