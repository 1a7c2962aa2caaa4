/*
 * Calls the stored procedures pDokZadRodz, pDokZadRodz_del and pDokZadRodz_lst on the caller's
 * connection and transaction, one static method each, using the same pattern as the DokZad calls.
 * The save and delete calls return their outcome through the @blad and @info output parameters,
 * and the save call also reads back @rodzaj_id. The listing call returns the first result set as a
 * DataTable. No state is kept between calls.
 */
using ZenriBex;
using System;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    class DokZadRodz
    {
        public static void pDokZadRodz(RalberiaSQLConnection connection, SqlTransaction transakcja
            , ref long rodzaj_id
            , bool aktywny
            , string nazwa
            , string maska
            , Int16 numer_dl
            , string numer_zn
            , string konto
            , long wdrdok_id
            , string prefiks
            , Int16 sort

            , ref Int16 blad
            , ref string info
            )
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZadRodz";
                // Required when the connection has an open local transaction, otherwise SqlClient
                // refuses to execute.
                cmd.Transaction = transakcja;

                // InputOutput lets the procedure both receive the caller's id and return the id it
                // settles on.
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id).Direction=ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@aktywny", aktywny);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@maska", maska);
                cmd.Parameters.AddWithValue("@numer_dl", numer_dl);
                cmd.Parameters.AddWithValue("@numer_zn", numer_zn);
                cmd.Parameters.AddWithValue("@konto", konto);
                cmd.Parameters.AddWithValue("@wdrdok_id", wdrdok_id);
                cmd.Parameters.AddWithValue("@prefiks", prefiks);
                cmd.Parameters.AddWithValue("@sort", sort);
                
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Output parameters are filled only after the reader is closed, so it is opened
                // and closed just to complete the call.
                using (SqlDataReader readcmd = cmd.ExecuteReader())
                {
                    readcmd.Read();
                    readcmd.Close();
                }

                // A NULL in any output arrives as DBNull and makes its cast throw, leaving the
                // later ref arguments unchanged.
                rodzaj_id = (long)cmd.Parameters["@rodzaj_id"].Value;
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;

            }
        }

        /// <summary>
        /// Passes the id, name and user data to pDokZadRodz_del and returns only the status code
        /// and message.
        /// </summary>
        public static void pDokZadRodz_del(RalberiaSQLConnection connection, SqlTransaction transakcja
            , long rodzaj_id
            , string nazwa
            , long usr_id
            , string usr_nazwa

            , ref Int16 blad
            , ref string info
            )
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZadRodz_del";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader readcmd = cmd.ExecuteReader())
                {
                    readcmd.Read();
                    readcmd.Close();
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;

            }
        }

        /// <summary>
        /// Returns the first result set of pDokZadRodz_lst for the given rodzaj_id, or an empty
        /// table when the procedure returns no rows.
        /// </summary>
        public static DataTable pDokZadRodz_lst(RalberiaSQLConnection connection, SqlTransaction transakcja
            , long rodzaj_id
            )
        {
            var dt = new DataTable();
            
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZadRodz_lst";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }

            }

            return dt;
        }

    }
}
