/*
 * Wraps the pDokSprTypKsi procedures: a list keyed by typ_ksi_id, a save that returns the id
 * through an InputOutput parameter, and a delete. Save and delete run inside the caller's
 * transaction and report @blad and @info by ref after the reader closes. The list binds no
 * transaction.
 */
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    internal class DokSprTypKsi
    {
        /// <summary>
        /// Without a Transaction set, this fails with InvalidOperationException while a local
        /// transaction is pending on the connection. Fill opens and closes a closed connection
        /// itself.
        /// </summary>
        public static DataTable pDokSprTypKsi_lst(RalberiaSQLConnection connection, long typ_ksi_id)
        {
            DataTable wyniki = new DataTable();

            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokSprTypKsi_lst";
                command.Parameters.AddWithValue("@typ_ksi_id", typ_ksi_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(wyniki);
                }
                // The adapter is disposed before the return, but the filled DataTable stays
                // usable.
                return wyniki;
            }
        }

        public static void pDokSprTypKsi(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long typ_ksi_id, string nazwa, bool aktywny, short sort, string konto, long podrycz_id, bool czy_towar, bool czy_usluga, bool czy_stw, string usr_ins, ref short blad, ref string info)
        {

            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokSprTypKsi";
                command.Transaction = transakcja;
                // The parameter returned by AddWithValue is switched to InputOutput in the same
                // statement.
                command.Parameters.AddWithValue("@typ_ksi_id", typ_ksi_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@aktywny", aktywny);
                command.Parameters.AddWithValue("@sort", sort);
                command.Parameters.AddWithValue("@konto", konto);
                command.Parameters.AddWithValue("@podrycz_id", podrycz_id);
                command.Parameters.AddWithValue("@czy_towar", czy_towar);
                command.Parameters.AddWithValue("@czy_usluga", czy_usluga);
                command.Parameters.AddWithValue("@czy_stw", czy_stw);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // The reader must close before the output values below are read.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // Direct casts throw InvalidCastException if the procedure returns NULL in any of
                // these parameters.
                typ_ksi_id = (long)command.Parameters["@typ_ksi_id"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Sends typ_ksi_id, nazwa and usr_nazwa. The result is reported only through blad and
        /// info.
        /// </summary>
        public static void pDokSprTypKsi_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long typ_ksi_id, string nazwa, string usr_nazwa, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokSprTypKsi_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@typ_ksi_id", typ_ksi_id);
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

    }
}
