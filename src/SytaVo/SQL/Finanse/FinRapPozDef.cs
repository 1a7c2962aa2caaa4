/*
 * Wraps the stored procedures for report-line definitions: a delete, a save and two list calls
 * that fill DataTables. The save sends one definition as twenty fixed inputs plus an optional
 * zaokr. It reads the definition id back along with @blad and @info. The delete and the save run
 * in the caller's transaction. Both list calls set no transaction, so they need a connection with
 * no pending local transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL.Finanse
{
    class FinRapPozDef
    {


        /// <summary>
        /// Usuwa definicję wiersza raportu
        /// </summary>
        /// <param name="finrap_def_id">ID definicji</param>
        /// <param name="konto">Symbol konta rozrachunkowego dla którego występuje definicja</param>
        public static void pFinRapPozDef_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long finrap_def_id, string konto, string usr_nazwa, ref short blad, ref string info)
        {
            // Deletes by finrap_def_id and also passes konto and usr_nazwa. The outputs reach the
            // ref arguments only after the reader is closed.
            using (SqlCommand command = connection.CreateCommand())
            {

                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinRapPozDef_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@finrap_def_id", finrap_def_id);
                command.Parameters.AddWithValue("@konto", konto);
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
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
        /// Definicja wiersza raportu
        /// </summary>
        public static void pFinRapPozDef(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, ref long finrap_def_id, long finrap_poz_id, long finrap_id, bool czy_minus, long konto0_id, long konto1_id, long konto2_id, long konto3_id, long konto4_id, long konto5_id, long konto6_id, long konto7_id, long konto8_id, long konto9_id, short funkcja_id, long finrap_poz_id_get, string konto, bool strona, decimal wartosc, short @operator, decimal stala, short? zaokr, ref short blad, ref string info)
        {



            // Every parameter is bound by name to the stored procedure, so the order of the Add
            // calls need not match the procedure's declaration; only the names must match.
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinRapPozDef";
                command.Transaction = transakcja;
                // finrap_def_id is sent and then replaced by the value the procedure writes back.
                command.Parameters.AddWithValue("@finrap_def_id", finrap_def_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@finrap_poz_id", finrap_poz_id);
                command.Parameters.AddWithValue("@finrap_id", finrap_id);
                command.Parameters.AddWithValue("@czy_minus", czy_minus);
                // The ten konto ids and the other inputs are sent as given, with no null handling;
                // zaokr is the only value that can go out as SQL NULL.
                command.Parameters.AddWithValue("@konto0_id", konto0_id);
                command.Parameters.AddWithValue("@konto1_id", konto1_id);
                command.Parameters.AddWithValue("@konto2_id", konto2_id);
                command.Parameters.AddWithValue("@konto3_id", konto3_id);
                command.Parameters.AddWithValue("@konto4_id", konto4_id);
                command.Parameters.AddWithValue("@konto5_id", konto5_id);
                command.Parameters.AddWithValue("@konto6_id", konto6_id);
                command.Parameters.AddWithValue("@konto7_id", konto7_id);
                command.Parameters.AddWithValue("@konto8_id", konto8_id);
                command.Parameters.AddWithValue("@konto9_id", konto9_id);
                command.Parameters.AddWithValue("@funkcja_id", funkcja_id);
                command.Parameters.AddWithValue("@finrap_poz_id_get", finrap_poz_id_get);
                command.Parameters.AddWithValue("@konto", konto);
                command.Parameters.AddWithValue("@strona", strona);
                command.Parameters.AddWithValue("@wartosc", wartosc);
                // The C# argument needs the @ prefix because operator is a keyword. The SQL
                // parameter name is just the string.
                command.Parameters.AddWithValue("@operator", @operator);
                command.Parameters.AddWithValue("@stala", stala);

                // A null zaokr must be sent as DBNull.Value, because a parameter whose value is
                // null is not sent and the procedure would treat it as not supplied. For example,
                // zaokr = 2 is sent as the short 2, and zaokr = null is sent as SQL NULL.
                if (zaokr.HasValue)
                {
                    command.Parameters.AddWithValue("@zaokr", zaokr);
                }
                else
                {
                    command.Parameters.AddWithValue("@zaokr", DBNull.Value);
                }

                command.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

                using (SqlDataReader odczyt = command.ExecuteReader())
                {
                    odczyt.Read();
                    odczyt.Close();
                }

                // If @finrap_def_id comes back NULL, this cast throws before blad and info are
                // assigned.
                finrap_def_id = (long)command.Parameters["@finrap_def_id"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;

            }
        }

                

        /// <summary>
        /// Lists by finrap_poz_id and finrap_def_id into one DataTable. Both ids are always sent,
        /// and no transaction is attached.
        /// </summary>
        public static DataTable pFinRapPozDef_lst(ZenriBex.RalberiaSQLConnection connection,
            long finrap_poz_id, long finrap_def_id)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                DataTable dTable = new DataTable();

                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinRapPozDef_lst";
                command.Parameters.AddWithValue("@finrap_poz_id", finrap_poz_id);
                command.Parameters.AddWithValue("@finrap_def_id", finrap_def_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                    adapter.Fill(dTable);

                return dTable;
            }
        }

       

        /// <summary>
        /// Pobiera definicję dla wiersza raportu
        /// </summary>
        /// <param name="finrap_poz_id">ID linii raportu</param>
        public static DataTable pFinRapPozDef_get(ZenriBex.RalberiaSQLConnection connection, long finrap_poz_id)
        {
            // Takes only the line id. The returned table holds whatever columns the procedure
            // selects, and it is empty rather than null when nothing matches.
            using (SqlCommand command = connection.CreateCommand())
            {
                DataTable dTable = new DataTable();

                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinRapPozDef_get";
                command.Parameters.AddWithValue("@finrap_poz_id", finrap_poz_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                    adapter.Fill(dTable);

                return dTable;
            }

        }

    }
}
