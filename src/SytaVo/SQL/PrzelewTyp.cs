/*
 * Calls three stored procedures for transfer types on the caller's connection and transaction. One
 * sends a name, code and function text and reads an id back through an input-output parameter. One
 * sends an id with a numeric user id and returns only status. One fills a DataTable. Status comes
 * back through the smallint @blad and the 250-character @info outputs, read after the reader
 * closes.
 */
using System;
using System.Data.SqlClient;
using System.Windows;

using SytaVo.SQL;
using SytaVo.SQL.Typy;
using ZenriBex;

namespace SytaVo.SQL
{
    /// <summary>
    /// Static and stateless, so its members can be called in any order.
    /// </summary>
    class PrzelewTyp
    {
        public static void pPrzelewTyp(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 przelew_typ_id, string nazwa, string strkod, string funkcja, ref Int16 blad, ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pPrzelewTyp";
                cmd.Transaction = transakcja;

                // AddWithValue infers bigint from Int64, and InputOutput sends the caller's id
                // while letting the procedure replace it. For example, an id of 7 comes back as 7
                // unless the procedure assigns another value.
                cmd.Parameters.AddWithValue("@przelew_typ_id", przelew_typ_id).Direction = System.Data.ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@strkod", strkod);
                cmd.Parameters.AddWithValue("@funkcja", funkcja);

                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader sqlReader = cmd.ExecuteReader())
                {
                    sqlReader.Read();
                    sqlReader.Close();
                }

                // Like the status outputs, this value is available only after the reader above is
                // closed; the unboxing cast expects bigint.
                przelew_typ_id = (Int64)cmd.Parameters["@przelew_typ_id"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Identifies the caller by the numeric usr_id, not by a user-name string.
        /// </summary>
        public static void pPrzelewTyp_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 przelew_typ_id, Int64 usr_id, ref Int16 blad, ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pPrzelewTyp_del";
                cmd.Transaction = transakcja;
                
                cmd.Parameters.AddWithValue("@przelew_typ_id", przelew_typ_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);

                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader sqlReader = cmd.ExecuteReader())
                {
                    sqlReader.Read();
                    sqlReader.Close();
                }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Returns whatever rows the procedure gives for przelew_typ_id, with no status outputs.
        /// </summary>
        public static System.Data.DataTable pPrzelewTyp_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 przelew_typ_id)
        {
            System.Data.DataTable tPrzelewTyp = new System.Data.DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pPrzelewTyp_lst";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@przelew_typ_id", przelew_typ_id);

                using (SqlDataAdapter tmpAdapter = new SqlDataAdapter(cmd))
                { tmpAdapter.Fill(tPrzelewTyp); }
            }

            return tPrzelewTyp;
        }
    }

}
