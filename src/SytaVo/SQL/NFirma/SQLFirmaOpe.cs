/*
 * Saves and lists operations attached to a company bank through two stored procedures, run on the
 * caller's connection and transaction. The save sends operacja_id, bank_id and symbol as plain
 * inputs and returns only the procedure's @blad code and @info message. The list returns the rows
 * the procedure selects for one bank_id as a DataTable.
 */
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL.NFirma
{
    class FirmaBankOpe
    {
        #region FirmaBankOpe()
        public FirmaBankOpe()
        { }
        #endregion

        #region pFirmaBankOpe
        /// <summary>
        /// Zapis operacji dla banku firmy
        /// </summary>
        /// <param name="blad">Kod błędu</param>
        /// <param name="info">Opis błędu</param>
        public static void pFirmaBankOpe(RalberiaSQLConnection connection, SqlTransaction transakcja, long operacja_id, long bank_id, string symbol, 
                                        ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFirmaBankOpe";
                cmd.Transaction = transakcja;

                // Every key here is input only, so unlike the attribute saves this call returns no
                // id.
                cmd.Parameters.AddWithValue("@operacja_id", operacja_id);
                cmd.Parameters.AddWithValue("@bank_id", bank_id);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;


                // The reader is closed before the outputs are read, because SqlClient fills output
                // values only after that.
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                
                // A NULL @blad or @info arrives as DBNull, and these casts then throw
                // InvalidCastException.
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion

        #region pFirmaBankOpe_lst
        /// <summary>
        /// Wykonuje procedurę pokazującą operacje dla banku firmy
        /// </summary>
        /// <returns>Tabela danych</returns>
        public static DataTable pFirmaBankOpe_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long bank_id)
        {
            DataTable dt_dane = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFirmaBankOpe_lst";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@bank_id", bank_id);

                // Fill leaves the connection state as it found it. It returns an empty table
                // rather than null when the procedure selects no rows.
                using (SqlDataAdapter Adap = new SqlDataAdapter(cmd))
                    Adap.Fill(dt_dane);
            }
            return dt_dane;
        }
        #endregion
    }
}
