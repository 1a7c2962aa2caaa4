using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    /// <summary>
    /// TowarDieta
    /// </summary>
    class TowarDieta
    {
        /// <summary>
        /// Wywołanie procedury składowanej pTowarDieta
        /// Towar - dietetyka.
        /// </summary>
        /// <param name="connection">Połączenie do bazy danych</param>
        /// <param name="transakcja">Zmienna odpowiedzialna za transakcję</param>
        /// <param name="towar_id">Id towaru</param>
        /// <param name="usr_ins">Użytkownik tworzący</param>
        /// <param name="dTowarDieta">Tablica z Id dietetyki towarów</param>
        /// <param name="blad">Wartość błędu - jeżeli 0 brak błędu, -1 wystąpił błąd</param>
        /// <param name="info">Informacja o prawidłowym lub błędnym zakończeniu procedury</param>
        public static void pTowarDieta(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 towar_id, String usr_ins, Typy.DDaneDod dTowarDieta, ref Int16 blad, ref String info)
        {
            using (SqlCommand mySqlCommand = connection.CreateCommand())
            {
                mySqlCommand.CommandType = CommandType.StoredProcedure;
                mySqlCommand.CommandText = "pTowarDieta";
                mySqlCommand.Transaction = transakcja;

                mySqlCommand.Parameters.AddWithValue("@towar_id", towar_id);

                mySqlCommand.Parameters.AddWithValue("@usr_ins", usr_ins);
                // Left out when null or empty, so the procedure receives an empty dbo.dDaneDod
                // table.
                if(dTowarDieta != null && dTowarDieta.Count > 0)
                {
                SqlParameter mySqlPar = mySqlCommand.Parameters.AddWithValue("@dTowarDieta", dTowarDieta);
                mySqlPar.TypeName = "dbo.dDaneDod";
                mySqlPar.SqlDbType = System.Data.SqlDbType.Structured;
                }

                mySqlCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                mySqlCommand.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                mySqlCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                mySqlCommand.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
 
                // The reader must be closed before @blad and @info carry the procedure's values.
                using (SqlDataReader reader = mySqlCommand.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                // These are set only after ExecuteReader returns. A SqlException leaves blad and
                // info as passed in, and a NULL output makes the cast throw.
                blad = (Int16)mySqlCommand.Parameters["@blad"].Value;
                info = (String)mySqlCommand.Parameters["@info"].Value;
            }
        }
    
        /// <summary>
        /// Wywołanie procedury składowanej pTowarDieta_lst
        /// Lista definicji diet do towaru
        /// </summary>
        /// <param name="connection">Połączenie do bazy danych</param>
        /// <param name="transakcja">Zmienna odpowiedzialna za transakcję</param>
        /// <param name="towar_id">Id towaru</param>
        public static DataSet pTowarDieta_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 towar_id)
        {
            // A DataSet, because Fill adds one table per result set, named Table, Table1 and so
            // on.
            DataSet data = new DataSet();
            
            using (SqlCommand mySqlCommand = connection.CreateCommand())
            {
                mySqlCommand.CommandType = CommandType.StoredProcedure;
                mySqlCommand.CommandText = "pTowarDieta_lst";
                mySqlCommand.Transaction = transakcja;

                mySqlCommand.Parameters.AddWithValue("@towar_id", towar_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(mySqlCommand))
                {
                    adapter.Fill(data);
                }
            }
            
            return data;
        }
    
        /// <summary>
        /// Wywołanie procedury składowanej rTowarDieta
        /// rTowarDieta
        /// </summary>
        /// <param name="connection">Połączenie do bazy danych</param>
        /// <param name="transakcja">Zmienna odpowiedzialna za transakcję</param>
        /// <param name="dTowar">Tablica z Id towarów</param>
        public static DataSet rTowarDieta(RalberiaSQLConnection connection, SqlTransaction transakcja, Typy.DDane dTowar)
        {
            DataSet data = new DataSet();
            
            using (SqlCommand mySqlCommand = connection.CreateCommand())
            {
                mySqlCommand.CommandType = CommandType.StoredProcedure;
                mySqlCommand.CommandText = "rTowarDieta";
                mySqlCommand.Transaction = transakcja;

                // When dTowar is null or empty, the parameter is not sent and the procedure sees
                // an empty dbo.dDane table.
                if(dTowar != null && dTowar.Count > 0)
                {
                SqlParameter mySqlPar = mySqlCommand.Parameters.AddWithValue("@dTowar", dTowar);
                mySqlPar.TypeName = "dbo.dDane";
                mySqlPar.SqlDbType = System.Data.SqlDbType.Structured;
                }

                using (SqlDataAdapter adapter = new SqlDataAdapter(mySqlCommand))
                {
                    adapter.Fill(data);
                }
            }
            
            return data;
        }
    }
}
