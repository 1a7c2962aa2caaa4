using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    /// <summary>
    /// TowarDiet - definicja
    /// </summary>
    class TowarDietaDef
    {
        /// <summary>
        /// Wywołanie procedury składowanej pTowarDietaDef
        /// TowarDiet - definicja
        /// </summary>
        /// <param name="connection">Połączenie do bazy danych</param>
        /// <param name="transakcja">Zmienna odpowiedzialna za transakcję</param>
        /// <param name="dieta_id">Id wiersza definicji diety</param>
        /// <param name="dieta_id_nad">Id wiersza nadrzędnego</param>
        /// <param name="nazwa">Nazwa</param>
        /// <param name="czy_podstawowy">Czy element podstawowy</param>
        /// <param name="energia">Energia 100g</param>
        /// <param name="jm_id">Id jednostki miary</param>
        /// <param name="sort">Kolejność</param>
        /// <param name="blad">Wartość błędu - jeżeli 0 brak błędu, -1 wystąpił błąd</param>
        /// <param name="info">Informacja o prawidłowym lub błędnym zakończeniu procedury</param>
        public static void pTowarDietaDef(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 dieta_id, Int64 dieta_id_nad, String nazwa, Boolean czy_podstawowy, Decimal energia, Int64 jm_id, Int16 sort, ref Int16 blad, ref String info)
        {
            using (SqlCommand mySqlCommand = connection.CreateCommand())
            {
                mySqlCommand.CommandType = CommandType.StoredProcedure;
                mySqlCommand.CommandText = "pTowarDietaDef";
                mySqlCommand.Transaction = transakcja;

                // InputOutput: on return, dieta_id holds whatever id the procedure wrote back, so
                // the caller's variable is always overwritten on success. An Int64 value is sent
                // as bigint.
                mySqlCommand.Parameters.AddWithValue("@dieta_id", dieta_id).Direction = ParameterDirection.InputOutput;

                mySqlCommand.Parameters.AddWithValue("@dieta_id_nad", dieta_id_nad);

                mySqlCommand.Parameters.AddWithValue("@nazwa", nazwa);

                mySqlCommand.Parameters.AddWithValue("@czy_podstawowy", czy_podstawowy);

                // AddWithValue takes precision and scale from the decimal value itself. The server
                // then converts it to the procedure's declared type, which rounds extra digits.
                // For example, 12.345 into decimal(10,2) becomes 12.35.
                mySqlCommand.Parameters.AddWithValue("@energia", energia);

                mySqlCommand.Parameters.AddWithValue("@jm_id", jm_id);

                // Int16 is sent as smallint, so the procedure's @sort must accept -32768..32767.
                mySqlCommand.Parameters.AddWithValue("@sort", sort);

                mySqlCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                mySqlCommand.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                mySqlCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                mySqlCommand.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
 
                // Closing the reader first is what makes @dieta_id, @blad and @info readable.
                using (SqlDataReader reader = mySqlCommand.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                // A NULL @dieta_id from the procedure makes this cast throw before blad and info
                // are set. A SqlException from the call leaves all three ref arguments unchanged.
                dieta_id = (Int64)mySqlCommand.Parameters["@dieta_id"].Value;
                blad = (Int16)mySqlCommand.Parameters["@blad"].Value;
                info = (String)mySqlCommand.Parameters["@info"].Value;
            }
        }
    
        /// <summary>
        /// Wywołanie procedury składowanej pTowarDietaDef_del
        /// Usunięcie szczegółu definicji diet
        /// </summary>
        /// <param name="connection">Połączenie do bazy danych</param>
        /// <param name="transakcja">Zmienna odpowiedzialna za transakcję</param>
        /// <param name="dieta_id">Id wiersza definicji diety</param>
        /// <param name="nazwa">Nazwa</param>
        /// <param name="usr_nazwa">Nazwa użytkownika</param>
        /// <param name="blad">Wartość błędu - jeżeli 0 brak błędu, -1 wystąpił błąd</param>
        /// <param name="info">Informacja o prawidłowym lub błędnym zakończeniu procedury</param>
        public static void pTowarDietaDef_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 dieta_id, String nazwa, String usr_nazwa, ref Int16 blad, ref String info)
        {
            using (SqlCommand mySqlCommand = connection.CreateCommand())
            {
                mySqlCommand.CommandType = CommandType.StoredProcedure;
                mySqlCommand.CommandText = "pTowarDietaDef_del";
                mySqlCommand.Transaction = transakcja;

                mySqlCommand.Parameters.AddWithValue("@dieta_id", dieta_id);

                mySqlCommand.Parameters.AddWithValue("@nazwa", nazwa);

                mySqlCommand.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);

                mySqlCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                mySqlCommand.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                mySqlCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                mySqlCommand.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
 
                // No rows are expected. The single Read and Close only release the reader so the
                // outputs below are filled.
                using (SqlDataReader reader = mySqlCommand.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                blad = (Int16)mySqlCommand.Parameters["@blad"].Value;
                info = (String)mySqlCommand.Parameters["@info"].Value;
            }
        }
    
        /// <summary>
        /// Wywołanie procedury składowanej pTowarDietaDef_lst
        /// Lista definicji diet
        /// </summary>
        /// <param name="connection">Połączenie do bazy danych</param>
        /// <param name="transakcja">Zmienna odpowiedzialna za transakcję</param>
        /// <param name="dieta_id">Id wiersza definicji diety</param>
        public static DataTable pTowarDietaDef_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 dieta_id)
        {
            // Only the first result set is returned; a procedure returning more loses the rest.
            DataTable data = new DataTable();
            
            using (SqlCommand mySqlCommand = connection.CreateCommand())
            {
                mySqlCommand.CommandType = CommandType.StoredProcedure;
                mySqlCommand.CommandText = "pTowarDietaDef_lst";
                mySqlCommand.Transaction = transakcja;

                mySqlCommand.Parameters.AddWithValue("@dieta_id", dieta_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(mySqlCommand))
                {
                    adapter.Fill(data);
                }
            }
            
            return data;
        }
    }
}
