/*
 * Wraps three pDokSprTyp procedures: a save whose typ_id travels in and out, a delete, and a list.
 * Save and delete bind the caller's transaction, run ExecuteReader, and copy @blad and @info into
 * ref arguments once the reader is closed. The list method sets no transaction and fills a
 * DataTable through SqlDataAdapter.
 */
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    internal class DokSprTyp
    {
        /// <summary>
        /// Sends every field to pDokSprTyp. The caller's typ_id is sent and then overwritten with
        /// the value the procedure writes back.
        /// </summary>
        public static void pDokSprTyp(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long typ_id, long typ_id_tmp, bool czy_podrzedny, bool czy_grupa, bool aktywny, string nazwa, bool czy_kraj, bool czy_ue, bool czy_towar, bool czy_usluga, bool czy_stw, bool czy_dokwew, bool czy_inne, long vat_id, string konto, string opis, short sort, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokSprTyp";
                command.Transaction = transakcja;
                // AddWithValue returns the new SqlParameter, so its Direction is set in the same
                // statement.
                command.Parameters.AddWithValue("@typ_id", typ_id).Direction = ParameterDirection.InputOutput;
                // typ_id_tmp is a separate input alongside typ_id. How it is used is decided by
                // the procedure.
                command.Parameters.AddWithValue("@typ_id_tmp", typ_id_tmp);
                command.Parameters.AddWithValue("@czy_podrzedny", czy_podrzedny);
                command.Parameters.AddWithValue("@czy_grupa", czy_grupa);
                command.Parameters.AddWithValue("@aktywny", aktywny);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@czy_kraj", czy_kraj);
                command.Parameters.AddWithValue("@czy_ue", czy_ue);
                command.Parameters.AddWithValue("@czy_towar", czy_towar);
                command.Parameters.AddWithValue("@czy_usluga", czy_usluga);
                command.Parameters.AddWithValue("@czy_stw", czy_stw);
                command.Parameters.AddWithValue("@czy_dokwew", czy_dokwew);
                command.Parameters.AddWithValue("@czy_inne", czy_inne);
                command.Parameters.AddWithValue("@vat_id", vat_id);
                command.Parameters.AddWithValue("@konto", konto);
                command.Parameters.AddWithValue("@opis", opis);
                // Because sort is a short, AddWithValue infers SmallInt.
                command.Parameters.AddWithValue("@sort", sort);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // The first row is read and dropped. Output values become available only after
                // Close, which is why the copies follow this block.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // A NULL in any of these three parameters makes its cast throw
                // InvalidCastException. Assignments that already ran stay in place.
                typ_id = (long)command.Parameters["@typ_id"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Sends usr_id and usr_nazwa together with the record's typ_id and nazwa.
        /// </summary>
        public static void pDokSprTyp_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long typ_id, string nazwa, long usr_id, string usr_nazwa, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokSprTyp_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@typ_id", typ_id);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@usr_id", usr_id);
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
        /// No Transaction is set. If the connection has a pending local transaction, Fill's command
        /// throws InvalidOperationException, so call this only when none is open.
        /// </summary>
        public static DataTable pDokSprTyp_lst(RalberiaSQLConnection connection, long typ_id)
        {
            DataTable wyniki = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokSprTyp_lst";
                command.Parameters.AddWithValue("@typ_id", typ_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(wyniki);
                    return wyniki;
                }
            }
        }
    }
}
