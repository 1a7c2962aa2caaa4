/*
 * Wraps stored procedures for rows identified by skor_poz_id: a save that returns the row id, a
 * delete driven by a tryb value, and a list filtered by three ids. A second list overload runs SQL
 * text given by the caller instead of a procedure. The save and the delete use the caller's
 * transaction. They return @blad and @info through ref arguments after their reader is closed.
 * Neither list overload sets a transaction.
 */
using System.Data;
using System.Data.SqlClient;


namespace SytaVo.SQL.Finanse
{
    class FinSkorPoz
    {

        /// <summary>
        /// Dodaje lub zmienia wiersz skonsolidowanego planu finansowego
        /// </summary>
        public static void pFinSkorPoz(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, ref long skor_poz_id, long skor_id, string symbol, string nazwa, string konto, string opis, bool czy_aktywny, string usr_ins, ref short blad, ref string info)
        {
            // Saves one row. skor_poz_id travels both ways, while skor_id, symbol, nazwa, konto,
            // opis, czy_aktywny and usr_ins are plain inputs.
            using (SqlCommand command = connection.CreateCommand())
            {
                command.Transaction = transakcja;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinSkorPoz";
                // The caller's id goes in, and the procedure's value replaces it after the call.
                command.Parameters.AddWithValue("@skor_poz_id", skor_poz_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@skor_id", skor_id);
                command.Parameters.AddWithValue("@symbol", symbol);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@konto", konto);
                command.Parameters.AddWithValue("@opis", opis);
                command.Parameters.AddWithValue("@czy_aktywny", czy_aktywny);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);                

                command.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

                // The procedure runs when the reader opens. The outputs read below are filled only
                // once the reader is closed.
                using (SqlDataReader odczyt = command.ExecuteReader())
                {
                    odczyt.Read();
                    odczyt.Close();
                }
                
                // A NULL @skor_poz_id makes this cast throw, which leaves all three ref arguments
                // unchanged.
                skor_poz_id = (long)command.Parameters["@skor_poz_id"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;

            }
        }
       
        /// <summary>
        /// Usuwa wiersz planu finansowego
        /// </summary>
        public static void pFinSkorPoz_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, short tryb,
            long skor_poz_id, string nazwa, long usr_id, string usr_del, ref short blad, ref string info) 
        {
            // Sends tryb with the row id, nazwa, usr_id and usr_del. The procedure decides how
            // tryb affects the delete.
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinSkorPoz_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@tryb", tryb);
                command.Parameters.AddWithValue("@skor_poz_id", skor_poz_id);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_del", usr_del);
                command.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

                // The reader only triggers execution, and closing it makes @blad and @info
                // readable.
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
        /// Pobiera liste wierszy skonsolidowanego planu finansowego wg podanych filtrów
        /// </summary>
        /// <param name="plan_id">Opcjonalnie plan finansowy</param>
        /// <param name="skor_id">Opcjonalnie wiersz skonsolidowanego planu</param>
        public static DataTable pFinSkorPoz_lst(ZenriBex.RalberiaSQLConnection connection,
            long skor_poz_id, long plan_id, long skor_id)
        {
            // The three filter ids are always sent as given, and the procedure decides how each
            // one narrows the list.
            using (SqlCommand command = connection.CreateCommand())
            {
                DataTable dTable = new DataTable();
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinSkorPoz_lst";
                command.Parameters.AddWithValue("@skor_poz_id", skor_poz_id);
                command.Parameters.AddWithValue("@plan_id", plan_id);
                command.Parameters.AddWithValue("@skor_id", skor_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                    adapter.Fill(dTable);

                return dTable;
            }
        }


        /// <summary>
        /// Uses the caller's text as a plain SQL batch with no parameters and no transaction, and
        /// returns the batch's result as a DataTable.
        /// </summary>
        public static DataTable pFinSkorPoz_lst(ZenriBex.RalberiaSQLConnection connection, string command)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                DataTable dTable = new DataTable();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = command;
                cmd.ExecuteNonQuery();
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    adapter.Fill(dTable);

                return dTable;
            }
        }


    }
}
