/*
 * Wraps the stored procedures for report lines: a list call, a delete, a save that returns the
 * line id, a definition copy, a call that sends wartosc_bo, and a sort call with a direction flag.
 * Write calls take the caller's transaction and run the procedure through a reader, which they
 * close before reading any output. They hand @blad and @info back through ref arguments. The list
 * call sets no transaction on its command.
 */
using System.Data;
using System.Data.SqlClient;
using SytaVo.SQL;

namespace SytaVo.SQL.Finanse
{
    class FinRapPoz
    {

        /// <summary>
        /// Pobiera linie raportu
        /// </summary>
        public static DataTable pFinRapPoz_lst(ZenriBex.RalberiaSQLConnection connection, long finrap_id, long finrap_poz_id)
        {
            // No transaction is attached here, so this works only while the connection has no
            // pending local transaction; otherwise SqlClient rejects the command.
            using (SqlCommand command = connection.CreateCommand())
            {
                // The table is created inside the using block but outlives it, because disposing
                // the command does not touch the filled rows.
                DataTable dTable = new DataTable();

                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinRapPoz_lst";
                command.Parameters.AddWithValue("@finrap_id", finrap_id);
                command.Parameters.AddWithValue("@finrap_poz_id", finrap_poz_id);

                // When the procedure returns no rows, the result is an empty table rather than
                // null.
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                    adapter.Fill(dTable);

                return dTable;
            }

        }

        /// <summary>
        /// Deletes by finrap_poz_id and also sends nazwa and usr_nazwa. A null string leaves the
        /// parameter value null, which SqlClient does not send, so the procedure sees that argument
        /// as missing.
        /// </summary>
        public static void pFinRapPoz_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long finrap_poz_id, string nazwa, string usr_nazwa, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinRapPoz_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@finrap_poz_id", finrap_poz_id);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                command.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

                // The reader exists only to execute the procedure. The outputs below can be read
                // only once it is closed.
                using (SqlDataReader odczyt = command.ExecuteReader())
                {
                    odczyt.Read();
                    odczyt.Close();
                }

                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }


        /// <summary>
        /// finrap_poz_id is sent and then overwritten with the id the procedure returns.
        /// finrap_poz_id_tmp, czy_podrzedny, nazwa, finrap_id, czy_znak and czy_nie_sumuj are plain
        /// inputs.
        /// </summary>
        public static void pFinRapPoz(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, ref long finrap_poz_id, long finrap_poz_id_tmp, bool czy_podrzedny, string nazwa, long finrap_id, short czy_znak, bool czy_nie_sumuj, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinRapPoz";
                command.Transaction = transakcja;
                // The caller's current id goes in and the procedure's value replaces it after the
                // call. BigInt is inferred from the long.
                command.Parameters.AddWithValue("@finrap_poz_id", finrap_poz_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@finrap_poz_id_tmp", finrap_poz_id_tmp);
                command.Parameters.AddWithValue("@czy_podrzedny", czy_podrzedny);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@finrap_id", finrap_id);
                command.Parameters.AddWithValue("@czy_znak", czy_znak);
                command.Parameters.AddWithValue("@czy_nie_sumuj", czy_nie_sumuj);
                command.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

                using (SqlDataReader odczyt = command.ExecuteReader())
                {
                    odczyt.Read();
                    odczyt.Close();
                }

                // The three outputs are copied in this order. If the id cast fails on a NULL, blad
                // and info are not updated either.
                finrap_poz_id = (long)command.Parameters["@finrap_poz_id"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }


        public static void pFinRapPozDefCopy(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long finrap_poz_id_get, long finrap_poz_id_put, string usr_ins, ref short blad, ref string info)
        {

            using (SqlCommand command = connection.CreateCommand())
            {
                // Here the transaction is attached before the command text. The order of these
                // settings does not matter as long as all are set before execution.
                command.Transaction = transakcja;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinRapPozDefCopy";
                
                command.Parameters.AddWithValue("@finrap_poz_id_get", finrap_poz_id_get);
                command.Parameters.AddWithValue("@finrap_poz_id_put", finrap_poz_id_put);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;
                
                using (SqlDataReader odczyt = command.ExecuteReader())
                {
                    odczyt.Read();
                    odczyt.Close();
                }
                
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;

            }

        }

        /// <summary>
        /// Sends wartosc_bo for one line. AddWithValue infers Decimal, taking precision and scale
        /// from the value itself.
        /// </summary>
        public static void pFinRapPozBO(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long finrap_poz_id, decimal wartosc_bo, ref short blad, ref string info)
        {

            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinRapPozBO";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@finrap_poz_id", finrap_poz_id);
                command.Parameters.AddWithValue("@wartosc_bo", wartosc_bo);
                command.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

                using (SqlDataReader odczyt = command.ExecuteReader())
                {
                    odczyt.Read();
                    odczyt.Close();
                }

                finrap_poz_id = (long)command.Parameters["@finrap_poz_id"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// This call declares no outputs, so the caller learns of a failure only through an
        /// exception.
        /// </summary>
        public static void pFinRapPozSort(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long finrap_poz_id, bool czy_up)
        {
            using (SqlCommand command = connection.CreateCommand())
            {

                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinRapPozSort";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@finrap_poz_id", finrap_poz_id);
                command.Parameters.AddWithValue("@czy_up", czy_up);
                // The procedure runs when the reader opens, and nothing is read from it.
                using (SqlDataReader odczyt = command.ExecuteReader())
                {
                    odczyt.Read();
                    odczyt.Close();
                }

            }

        }




    }
}
