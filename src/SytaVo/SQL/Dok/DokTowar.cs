/*
 * Lookup wrappers for goods used while building documents: the goods linked to a document, a
 * lookup by EAN code, a filtered goods list, batch stock and price-list rows. Each one runs a
 * stored procedure on the caller's open connection inside the caller's transaction and returns its
 * first result set as a new DataTable. None of them writes through output parameters, and none of
 * them closes the connection or ends the transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL.Dok
{
    class DokTowar
    {
        /// <summary>
        /// Returns the rows of pDok_Towar_Dok for one goods id within a document header and object.
        /// All three ids are sent as bigint.
        /// </summary>
        public static DataTable pDok_Towar_Dok(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long towar_id, long obiekt_id, long doknag_id)
        {
            DataTable dt = new DataTable();
            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.CommandText = "pDok_Towar_Dok";
                sqlCommand.Transaction = transakcja;
                sqlCommand.Parameters.AddWithValue("@towar_id", towar_id);
                sqlCommand.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                sqlCommand.Parameters.AddWithValue("@doknag_id", doknag_id);
                using (SqlDataAdapter sda = new SqlDataAdapter(sqlCommand))
                {
                    sda.Fill(dt);
                }
            }

            return dt;
        }
        /// <summary>
        /// Looks up goods by their EAN text in the context of a price-list type, document and
        /// object. The decimal kurs is passed as is and can affect any prices the procedure
        /// returns. A null ean leaves the parameter without a value, so SqlClient treats it as not
        /// supplied.
        /// </summary>
        public static DataTable pDok_TowarEanGet(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long usr_id, string ean, long cennik_rodzaj_id, long doknag_id, long obiekt_id, decimal kurs)
        {
            DataTable dt = new DataTable();
            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.CommandText = "pDok_TowarEanGet";
                sqlCommand.Transaction = transakcja;
                sqlCommand.Parameters.AddWithValue("@usr_id", usr_id);
                sqlCommand.Parameters.AddWithValue("@ean", ean);
                sqlCommand.Parameters.AddWithValue("@cennik_rodzaj_id", cennik_rodzaj_id);
                sqlCommand.Parameters.AddWithValue("@doknag_id", doknag_id);
                sqlCommand.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                sqlCommand.Parameters.AddWithValue("@kurs", kurs);
                using (SqlDataAdapter sda = new SqlDataAdapter(sqlCommand))
                {
                    sda.Fill(dt);
                }
            }

            return dt;
        }
        /// <summary>
        /// Main goods list query with fourteen filters. Two are nullable and are sent as DBNull
        /// when they hold no value; the rest are always sent, including zero ids.
        /// </summary>
        public static DataTable pDok_Towar_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long towar_id, long usr_id, bool? czy_towar, long rodzaj_id, long cennik_rodzaj_id, long kontrahent_id, long magazyn_id, DateTime? data, bool czy_stan_min, long doknag_id, long obiekt_id, long waluta_id, decimal kurs)
        {
            DataTable dt = new DataTable();
            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.CommandText = "pDok_Towar_lst";
                sqlCommand.Transaction = transakcja;
                sqlCommand.Parameters.AddWithValue("@towar_id", towar_id);
                sqlCommand.Parameters.AddWithValue("@usr_id", usr_id);
                // The cast to object is needed because the two branches of ?: would otherwise have
                // no common type. The procedure receives bit 1, bit 0 or SQL NULL.
                sqlCommand.Parameters.AddWithValue("@czy_towar", czy_towar.HasValue ? (object)czy_towar.Value : System.DBNull.Value);
                sqlCommand.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                sqlCommand.Parameters.AddWithValue("@cennik_rodzaj_id", cennik_rodzaj_id);
                sqlCommand.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                sqlCommand.Parameters.AddWithValue("@magazyn_id", magazyn_id);
                // A DateTime? with a value is boxed as a plain DateTime, so AddWithValue infers
                // datetime. Without a value DBNull is sent explicitly, because a null Value would
                // leave the parameter unsent.
                if (data.HasValue)
                {
                    sqlCommand.Parameters.AddWithValue("@data", data);
                }
                else
                {
                    sqlCommand.Parameters.AddWithValue("@data", System.DBNull.Value);
                }
                sqlCommand.Parameters.AddWithValue("@czy_stan_min", czy_stan_min);
                sqlCommand.Parameters.AddWithValue("@doknag_id", doknag_id);
                sqlCommand.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                sqlCommand.Parameters.AddWithValue("@waluta_id", waluta_id);
                sqlCommand.Parameters.AddWithValue("@kurs", kurs);
                using (SqlDataAdapter sda = new SqlDataAdapter(sqlCommand))
                {
                    sda.Fill(dt);
                }
            }

            return dt;
        }
        /// <summary>
        /// Lists the batches of one goods item in one warehouse. czy_zerowe is passed as a bit to
        /// the procedure, which interprets it.
        /// </summary>
        public static DataTable pDok_Towar_lst_partia(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long magazyn_id, long towar_id, long partia_id, bool czy_zerowe, long doknag_id, long obiekt_id)
        {
            DataTable dt = new DataTable();
            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.CommandText = "pDok_Towar_lst_partia";
                sqlCommand.Transaction = transakcja;
                sqlCommand.Parameters.AddWithValue("@magazyn_id", magazyn_id);
                sqlCommand.Parameters.AddWithValue("@towar_id", towar_id);
                sqlCommand.Parameters.AddWithValue("@partia_id", partia_id);
                sqlCommand.Parameters.AddWithValue("@czy_zerowe", czy_zerowe);
                sqlCommand.Parameters.AddWithValue("@doknag_id", doknag_id);
                sqlCommand.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                using (SqlDataAdapter sda = new SqlDataAdapter(sqlCommand))
                {
                    sda.Fill(dt);
                }
            }

            return dt;
        }
        /// <summary>
        /// Returns price-list rows for one goods item, price-list type and contractor. cenaz and
        /// kurs go as decimals, and the procedure uses the given currency and date.
        /// </summary>
        public static DataTable pDok_Towar_lst_cennik(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long towar_id, long cennik_rodzaj_id, decimal cenaz, long kontrahent_id, DateTime? data, long waluta_id, decimal kurs)
        {
            DataTable dt = new DataTable();
            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.CommandText = "pDok_Towar_lst_cennik";
                sqlCommand.Transaction = transakcja;
                sqlCommand.Parameters.AddWithValue("@towar_id", towar_id);
                sqlCommand.Parameters.AddWithValue("@cennik_rodzaj_id", cennik_rodzaj_id);
                sqlCommand.Parameters.AddWithValue("@cenaz", cenaz);
                sqlCommand.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                // The date uses the same rule as pDok_Towar_lst: no value means SQL NULL.
                if (data.HasValue)
                {
                    sqlCommand.Parameters.AddWithValue("@data", data);
                }
                else
                {
                    sqlCommand.Parameters.AddWithValue("@data", System.DBNull.Value);
                }
                sqlCommand.Parameters.AddWithValue("@waluta_id", waluta_id);
                sqlCommand.Parameters.AddWithValue("@kurs", kurs);
                using (SqlDataAdapter sda = new SqlDataAdapter(sqlCommand))
                {
                    sda.Fill(dt);
                }
            }

            return dt;
        }
    }
}
