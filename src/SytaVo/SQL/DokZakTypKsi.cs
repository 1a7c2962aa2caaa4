/*
 * Wraps three stored procedures for one record type: a list call, a save call and a delete call.
 * Save and delete run inside the caller's transaction and return a status code and message through
 * ref parameters. Save also returns the id the procedure writes back. The list call returns a
 * DataTable and attaches no transaction.
 */
using ZenriBex;
using System;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    class DokZakTypKsi
    {
        /// <summary>
        /// Without a Transaction, this command is rejected while the connection has a pending local
        /// transaction. If no rows come back, the table is empty but keeps its columns.
        /// </summary>
        public static System.Data.DataTable pDokZakTypKsi_lst(RalberiaSQLConnection connection, Int64 typ_ksi_id)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDokZakTypKsi_lst";
                command.Parameters.AddWithValue("@typ_ksi_id", typ_ksi_id);

                using (SqlDataAdapter da = new SqlDataAdapter(command))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }

        
        /// <summary>
        /// Besides the data fields, sends usr_ins as a plain input. typ_ksi_id goes in and comes
        /// back, and blad and info are output only. The ref arguments change only after the
        /// procedure completes.
        /// </summary>
        public static void pDokZakTypKsi(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 typ_ksi_id, string nazwa, bool aktywny, Int16 sort, string konto, string usr_ins, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDokZakTypKsi";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@typ_ksi_id", typ_ksi_id).Direction = System.Data.ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@aktywny", aktywny);
                command.Parameters.AddWithValue("@sort", sort);
                command.Parameters.AddWithValue("@konto", konto);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // The reader must be closed before output parameters hold values, so this block
                // comes first. Any rows are discarded.
                using (SqlDataReader dr = command.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                // If the procedure leaves any output NULL, the cast meets DBNull and throws
                // InvalidCastException.
                typ_ksi_id = (Int64)command.Parameters["@typ_ksi_id"].Value;            
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;            
            }
        }



        /// <summary>
        /// Returns only blad and info, so the caller must check blad to know whether the delete
        /// took effect.
        /// </summary>
        public static void pDokZakTypKsi_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 typ_ksi_id, string nazwa, string usr_nazwa, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDokZakTypKsi_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@typ_ksi_id", typ_ksi_id);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader dr = command.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
            
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
    }
}
