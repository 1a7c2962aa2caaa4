/*
 * Wraps three stored procedures that share one record id: a save call, a delete call and a list
 * call, each run on the caller's connection. The save and delete calls join the caller's
 * transaction and report a status code and message through ref parameters. The save call also
 * returns the id the procedure writes back. The list call runs without a transaction and returns
 * the procedure's result set as a DataTable. Nothing here commits or rolls back, so the caller
 * decides the transaction's outcome.
 */
using ZenriBex;
using System;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    class DokZakRodz
    {
        /// <summary>
        /// Sends every argument as a typed input except rodzaj_id, which goes in and comes back,
        /// and blad and info, which are output only. The ref arguments change only after the
        /// procedure finishes. If ExecuteReader throws, they keep the values the caller passed.
        /// </summary>
        public static void pDokZakRodz(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 rodzaj_id, bool aktywny, string nazwa, string maska, Int16 numer_dl, string numer_zn, Int64 grupa_id, bool czy_korekta, bool czy_zaliczka, bool czy_fvrolnik, bool czy_intrastat, Int64 dokkas_rodz_id, Int64 dokmag_rodz_id, Int64 magazyn_id, bool czy_wydruk_dokkas, bool czy_wydruk_dokmag, string konto, Int16 sort, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDokZakRodz";
                command.Transaction = transakcja;
                // AddWithValue maps Int64 to bigint. InputOutput lets the procedure replace the
                // id, and that value is copied back after the reader closes.
                command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id).Direction = System.Data.ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@aktywny", aktywny);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@maska", maska);
                command.Parameters.AddWithValue("@numer_dl", numer_dl);
                command.Parameters.AddWithValue("@numer_zn", numer_zn);
                command.Parameters.AddWithValue("@grupa_id", grupa_id);
                command.Parameters.AddWithValue("@czy_korekta", czy_korekta);
                command.Parameters.AddWithValue("@czy_zaliczka", czy_zaliczka);
                command.Parameters.AddWithValue("@czy_fvrolnik", czy_fvrolnik);
                command.Parameters.AddWithValue("@czy_intrastat", czy_intrastat);
                command.Parameters.AddWithValue("@dokkas_rodz_id", dokkas_rodz_id);
                command.Parameters.AddWithValue("@dokmag_rodz_id", dokmag_rodz_id);
                command.Parameters.AddWithValue("@magazyn_id", magazyn_id);
                command.Parameters.AddWithValue("@czy_wydruk_dokkas", czy_wydruk_dokkas);
                command.Parameters.AddWithValue("@czy_wydruk_dokmag", czy_wydruk_dokmag);
                command.Parameters.AddWithValue("@konto", konto);
                command.Parameters.AddWithValue("@sort", sort);
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                // The message buffer is sized to 250 characters, so a longer message from the
                // procedure arrives cut to that length.
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // SqlClient fills output parameters only after the reader is closed, so the reader
                // is closed before any Value is read. Any rows the procedure returns are
                // discarded.
                using (SqlDataReader dr = command.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                // Each cast needs the exact type: Int64, Int16 or string. If the procedure leaves
                // an output NULL, Value is DBNull and the cast throws InvalidCastException.
                rodzaj_id = (Int64)command.Parameters["@rodzaj_id"].Value;            
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;            
            }
        }


        /// <summary>
        /// Only blad and info come back, so the caller learns whether the delete succeeded from
        /// blad alone.
        /// </summary>
        public static void pDokZakRodz_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 rodzaj_id, string nazwa, string usr_nazwa, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDokZakRodz_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader dr = command.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
            
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }


        /// <summary>
        /// No Transaction is set, so SqlClient rejects the command while the connection has a
        /// pending local transaction. Fill opens a closed connection and closes it again, but
        /// leaves an open one open. An empty result gives a table with columns and no rows.
        /// </summary>
        public static System.Data.DataTable pDokZakRodz_lst(RalberiaSQLConnection connection, Int64 rodzaj_id)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDokZakRodz_lst";
                command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);

                using (SqlDataAdapter da = new SqlDataAdapter(command))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }
    }   
}
