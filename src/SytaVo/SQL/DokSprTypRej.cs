/*
 * Wraps the pDokSprTypRej procedures: a save with typ_rej_id as InputOutput, a delete, and a list.
 * Save and delete bind the caller's transaction, run ExecuteReader, and read @blad and @info after
 * the reader is closed. The list fills a DataTable without a transaction.
 */
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    internal class DokSprTypRej
    {
        /// <summary>
        /// The private constructor prevents instances. Only the static methods are used.
        /// </summary>
        private DokSprTypRej()
        {
        }

        /// <summary>
        /// Sends the name and flags to pDokSprTypRej. The caller's typ_rej_id is replaced by the
        /// value the procedure writes back.
        /// </summary>
        public static void pDokSprTypRej(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long typ_rej_id, string nazwa, bool aktywny, bool czy_vat, bool czy_vat_ue, bool czy_ksi, bool czy_jpk, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokSprTypRej";
                command.Transaction = transakcja;
                // The same statement makes the parameter InputOutput.
                command.Parameters.AddWithValue("@typ_rej_id", typ_rej_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@aktywny", aktywny);
                command.Parameters.AddWithValue("@czy_vat", czy_vat);
                command.Parameters.AddWithValue("@czy_vat_ue", czy_vat_ue);
                command.Parameters.AddWithValue("@czy_ksi", czy_ksi);
                command.Parameters.AddWithValue("@czy_jpk", czy_jpk);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // The first row is read and ignored. Output parameters are filled only once the
                // reader is closed.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // These casts throw InvalidCastException if a parameter comes back NULL.
                typ_rej_id = (long)command.Parameters["@typ_rej_id"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Sends typ_rej_id, nazwa and usr_nazwa. The outcome comes back only in blad and info.
        /// </summary>
        public static void pDokSprTypRej_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long typ_rej_id, string nazwa, string usr_nazwa, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokSprTypRej_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@typ_rej_id", typ_rej_id);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// No transaction is bound. The call throws InvalidOperationException while a local
        /// transaction is pending on this connection.
        /// </summary>
        public static DataTable pDokSprTypRej_lst(RalberiaSQLConnection connection, long typ_rej_id)
        {
            DataTable wyniki = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokSprTypRej_lst";
                command.Parameters.AddWithValue("@typ_rej_id", typ_rej_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(wyniki);
                }
                return wyniki;
            }
        }
    }
}
