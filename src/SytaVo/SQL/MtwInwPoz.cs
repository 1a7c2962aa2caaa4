/*
 * Wraps three stored procedures for positions identified by mtwinw_poz_id under a parent
 * mtwinw_id: write one position, list positions, and fetch positions for a date. The static
 * methods share no state and run on the caller's open connection inside the caller's transaction.
 * The write reports through @blad and @info after its reader closes, and the two reads fill new
 * DataTables.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    internal class MtwInwPoz
    {
        /// <summary>
        /// The id is InputOutput: the caller's value goes in and is replaced by the procedure's.
        /// Two sets of place, person and quantity are sent, one plain and one with the _s suffix.
        /// Both quantities are short, so each is limited to -32768..32767.
        /// </summary>
        public static void pMtwInwPoz(RalberiaSQLConnection connection, SqlTransaction transakcja,
            ref long mtwinw_poz_id, long mtwinw_id,
            long karta_id, string symbol, string nazwa,
            long miejsce_id, long osoba_id, short ilosc,
            long miejsce_id_s, long osoba_id_s, short ilosc_s,
            bool czy_blokada_ope, string opis, string usr_ins,
            ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pMtwInwPoz";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@mtwinw_poz_id", mtwinw_poz_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@mtwinw_id", mtwinw_id);
                command.Parameters.AddWithValue("@karta_id", karta_id);
                command.Parameters.AddWithValue("@symbol", symbol);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@miejsce_id", miejsce_id);
                command.Parameters.AddWithValue("@osoba_id", osoba_id);
                command.Parameters.AddWithValue("@ilosc", ilosc);
                command.Parameters.AddWithValue("@miejsce_id_s", miejsce_id_s);
                command.Parameters.AddWithValue("@osoba_id_s", osoba_id_s);
                command.Parameters.AddWithValue("@ilosc_s", ilosc_s);
                command.Parameters.AddWithValue("@czy_blokada_ope", czy_blokada_ope);
                command.Parameters.AddWithValue("@opis", opis);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // These casts need the procedure to set all three outputs; a NULL arrives as
                // DBNull and throws.
                mtwinw_poz_id = (long)command.Parameters["@mtwinw_poz_id"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Stored-procedure parameters bind by name, so adding mtwinw_id before mtwinw_poz_id has
        /// no effect on matching. Filtering is done by the procedure.
        /// </summary>
        public static DataTable pMtwInwPoz_lst(RalberiaSQLConnection connection, SqlTransaction transakcja,
            long mtwinw_id, long mtwinw_poz_id)
        {
            DataTable tabela = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pMtwInwPoz_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@mtwinw_id", mtwinw_id);
                command.Parameters.AddWithValue("@mtwinw_poz_id", mtwinw_poz_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(tabela);
                }
            }
            return tabela;
        }
        /// <summary>
        /// A DateTime passed through AddWithValue goes as SQL datetime, whose range starts in year
        /// 1753, so DateTime.MinValue is rejected by SqlClient.
        /// </summary>
        public static DataTable pMtwInwPozGet(RalberiaSQLConnection connection, SqlTransaction transakcja,
            DateTime data, long mtwinw_id)
        {
            DataTable tabela = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pMtwInwPozGet";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@data", data);
                command.Parameters.AddWithValue("@mtwinw_id", mtwinw_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(tabela);
                }
            }
            return tabela;
        }
    }
}
