/*
 * Calls the save, delete and list stored procedures for dbo.KontrahentAtrybutDef on the caller's
 * connection and transaction. The save returns the definition id through atrybut_id. The other
 * wrappers in this namespace take that same value as their @atrybut_id. Save and delete report
 * through the @blad code and @info message without acting on them. The list call copies the
 * procedure's rows into a new DataTable.
 */
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL.Kontrahenci
{
    class AtrybutDef
    {
        #region pKontrahentAtrybutDef(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long atrybut_id, bool czy_add_auto, bool czy_powielac, bool czy_aktywny, bool czy_slownik, string nazwa, short sort, string symbol, ref short blad, ref string info)
        /// <summary>
        /// Funkcja zapisujaca dane w tabeli dbo.KontrahentAtrybutDef
        /// </summary>
        public static void pKontrahentAtrybutDef(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long atrybut_id, bool czy_add_auto, bool czy_powielac, bool czy_aktywny, bool czy_slownik, string nazwa, short sort, string symbol, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pKontrahentAtrybutDef";
                cmd.Transaction = transakcja;

                // This Add overload takes the value as an object, so the parameter is typed from
                // the long as bigint, just as AddWithValue would type it. The InputOutput
                // direction is set on the next line because this overload returns nothing chained.
                cmd.Parameters.Add("@atrybut_id", atrybut_id);
                cmd.Parameters["@atrybut_id"].Direction = ParameterDirection.InputOutput;
                // Each bool is sent as a bit parameter and the short sort as smallint, so the
                // procedure's parameters have to accept those types.
                cmd.Parameters.AddWithValue("@czy_add_auto", czy_add_auto);
                cmd.Parameters.AddWithValue("@czy_powielac", czy_powielac);
                cmd.Parameters.AddWithValue("@czy_aktywny", czy_aktywny);
                cmd.Parameters.AddWithValue("@czy_slownik", czy_slownik);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@sort", sort);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                // The id is read before the status outputs. If the procedure leaves @atrybut_id
                // NULL, this cast throws before @blad and @info reach the caller, so the procedure
                // must return an id even when it reports an error.
                atrybut_id = (long)cmd.Parameters["@atrybut_id"].Value;

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion

        #region pKontrahentAtrybutDef_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long atrybut_id, ref short blad, ref string info)
        /// <summary>
        /// Procedura usuwa rekord w tabeli KontrahentAtrybutDef
        /// </summary>
        public static void pKontrahentAtrybutDef_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long atrybut_id, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pKontrahentAtrybutDef_del";
                cmd.Transaction = transakcja;

                // Only the id is sent, and the outcome comes back solely in @blad and @info, which
                // the caller has to inspect.
                cmd.Parameters.AddWithValue("@atrybut_id", atrybut_id);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion

        #region pKontrahentAtrybutDef_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long atrybut_id)
        /// <summary>
        /// Procedura zwraca zapytanie
        /// </summary>
        /// <param name="connection">Połączenie</param>
        /// <param name="transakcja">Transakcja</param>
        /// <param name="atrybut_id">Id atrybutu</param>
        /// <returns>Tabele danych</returns>
        public static DataTable pKontrahentAtrybutDef_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long atrybut_id)
        {
            // The table is created before the command, so the caller always gets a non-null
            // DataTable, which has zero rows when the procedure selects nothing.
            DataTable dt_dane = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pKontrahentAtrybutDef_lst";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@atrybut_id", atrybut_id);


                // Fill opens the connection if it is closed and restores that state afterwards. It
                // loads only the first result set into dt_dane.
                using (SqlDataAdapter Adap = new SqlDataAdapter(cmd))
                    Adap.Fill(dt_dane);
            }
            return dt_dane;
        }
        #endregion  
    }
}
