/*
 * Runs two stored procedures through the caller's connection and transaction, so committing or
 * rolling back is left to the caller. One sends a type id and a rate, then hands back a status
 * code and message from output parameters. The other loads the rows returned for a type id into a
 * new DataTable.
 */
using ZenriBex;
using System;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL.Pojazdy
{
    class SamTyp
    {
        /// <summary>
        /// Whatever values blad and info hold on entry are overwritten with the procedure's
        /// outputs.
        /// </summary>
        public static void pSamPojazdTyp(   RalberiaSQLConnection connection, 
                                            System.Data.SqlClient.SqlTransaction transakcja,
                                            long pojazd_typ_id, 
                                            decimal stawka,
                                            ref short blad,
                                            ref string info)
        {
            using (SqlCommand sqlcmd = connection.CreateCommand())
            {
                sqlcmd.CommandType = System.Data.CommandType.StoredProcedure;
                sqlcmd.CommandText = "pSamPojazdTyp";
                sqlcmd.Transaction = transakcja;
                sqlcmd.Parameters.AddWithValue("@pojazd_typ_id", pojazd_typ_id);
                sqlcmd.Parameters.AddWithValue("@stawka", stawka);
                sqlcmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                sqlcmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                // The message is declared as at most 250 characters, so longer text from the
                // procedure arrives cut to that length.
                sqlcmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                sqlcmd.Parameters["@info"].Direction = ParameterDirection.Output;
                // ADO.NET fills output parameters only after the reader is closed, so the reader
                // is closed before @blad and @info are read.
                using (SqlDataReader rdr = sqlcmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                blad = Convert.ToInt16(sqlcmd.Parameters["@blad"].Value);
                info = (string)sqlcmd.Parameters["@info"].Value;
            }
        }

        public static DataTable pSamPojazdTyp_lst(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long pojazd_typ_id)
        {
            DataTable dt = new DataTable();
            using (SqlCommand sqlcmd = connection.CreateCommand())
            {
                sqlcmd.CommandType = System.Data.CommandType.StoredProcedure;
                sqlcmd.CommandText = "pSamPojazdTyp_lst";
                sqlcmd.Transaction = transakcja;
                sqlcmd.Parameters.AddWithValue("@pojazd_typ_id", pojazd_typ_id);
                using (SqlDataAdapter da = new SqlDataAdapter(sqlcmd))
                {
                    // Fill builds columns from the result's schema and adds one row per record; an
                    // empty result yields columns without rows.
                    da.Fill(dt);
                }
            }
            return dt;
        }
    }
}
