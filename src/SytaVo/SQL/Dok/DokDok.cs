/*
 * Static wrappers over document stored procedures, all using one pattern: create a command on the
 * caller's connection, attach the caller's transaction, bind arguments, then run it. Lookups fill
 * a new DataTable through a SqlDataAdapter. pDok_Dok_Nr instead runs a reader and copies the
 * output parameters back into its ref arguments. The connection must already be open, and the
 * transaction must belong to it. The caller owns both, and no method here commits, rolls back or
 * closes anything. TypySortowania is a separate static table of sort-option labels.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL.Dok
{
    class DokDok
    {
        /// <summary>
        /// Fixed codes 1 to 7, each paired with a display label for a sort option. The dictionary
        /// is static and mutable, so any change made to it at run time is seen by all callers.
        /// </summary>
        public static Dictionary<int, string> TypySortowania = new Dictionary<int, string> 
        {
            {1, "Symbol towaru"}, 
            {2, "Nazwa towaru"}, 
            {3, "Towary, usługi wg nazwy"},
            {4, "Towary, usługi wg symbolu"},
            {5, "Rodzaj towaru wg nazwy i symbol towaru"},
            {6, "Rodzaj towaru wg sortu i symbol towaru"},
            {7, "Magazyn i symbol towaru"}
        };

        public static void pDok_Dok_Nr(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokument_id, long obiekt_id, ref string symbol, string symbol_put, int numer, long usr_id, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.CommandText = "pDok_Dok_Nr";
                sqlCommand.Transaction = transakcja;
                sqlCommand.Parameters.AddWithValue("@dokument_id", dokument_id);
                sqlCommand.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                // The symbol parameter has a fixed size of 30. SqlClient truncates a longer input
                // to that length, so a 40-character symbol reaches the procedure as its first 30
                // characters.
                sqlCommand.Parameters.Add("@symbol", SqlDbType.VarChar, 30);
                sqlCommand.Parameters["@symbol"].Value = symbol;
                sqlCommand.Parameters["@symbol"].Direction = ParameterDirection.InputOutput;
                sqlCommand.Parameters.AddWithValue("@symbol_put", symbol_put);
                sqlCommand.Parameters.AddWithValue("@numer", numer);
                sqlCommand.Parameters.AddWithValue("@usr_id", usr_id);
                sqlCommand.Parameters.AddWithValue("@usr_ins", usr_ins);
                sqlCommand.Parameters.Add("@blad", SqlDbType.SmallInt);
                sqlCommand.Parameters["@blad"].Direction = ParameterDirection.Output;
                sqlCommand.Parameters.Add("@info", SqlDbType.VarChar, 250);
                sqlCommand.Parameters["@info"].Direction = ParameterDirection.Output;
                // The reader is read once and closed before the output parameters are inspected.
                // SqlClient fills output parameter values only after the reader is closed. Reading
                // them while it is still open would give stale or null values.
                using (SqlDataReader dr = sqlCommand.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                // These direct casts require the procedure to set each output. A DBNull in @symbol
                // or @info, or in @blad, makes the cast throw InvalidCastException.
                symbol = (string)sqlCommand.Parameters["@symbol"].Value;
                blad = (short)sqlCommand.Parameters["@blad"].Value;
                info = (string)sqlCommand.Parameters["@info"].Value;
            }
        }
        public static DataTable pDok_Poz_Sort(RalberiaSQLConnection connection, SqlTransaction transakcja, DDokPoz Pozycje, Int16 typ)
        {
            DataTable dt = new DataTable();
            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.CommandText = "pDok_Poz_Sort";
                sqlCommand.Transaction = transakcja;
                // The table-valued @Pozycje parameter is added only for a non-null, non-empty
                // list. With null or zero items the procedure receives no @Pozycje argument at
                // all, and only @typ is sent.
                if (Pozycje != null && Pozycje.Count > 0)
                {
                    SqlParameter p = sqlCommand.Parameters.AddWithValue("@Pozycje", Pozycje);
                    // A structured parameter must name a user-defined table type that exists in
                    // the database. The collection's shape has to match the columns of
                    // dbo.dDokPoz.
                    p.TypeName = "dbo.dDokPoz";
                    p.SqlDbType = SqlDbType.Structured;
                }
                sqlCommand.Parameters.AddWithValue("@typ", typ);
                // Fill opens and closes the connection itself only if it was closed. Any result
                // sets after the first are not loaded into the single DataTable.
                using (SqlDataAdapter sda = new SqlDataAdapter(sqlCommand))
                {
                    sda.Fill(dt);
                }
            }

            return dt;
        }
        public static DataTable pDok_Alokacja(RalberiaSQLConnection connection, SqlTransaction transakcja, long doknag_id, long obiekt_id)
        {
            DataTable dt = new DataTable();
            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.CommandText = "pDok_Alokacja";
                sqlCommand.Transaction = transakcja;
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
        /// Sends the scalar filters every time. The dDokNag header list goes as a dbo.dDane
        /// table-valued parameter only when it is non-null and has items.
        /// </summary>
        public static DataTable pDok_Dok_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long dokument_id, long usr_id, long okres_id, long obiekt_id, long obiekt_id_nag, DDane dDokNag)
        {
            DataTable dt = new DataTable();
            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.CommandText = "pDok_Dok_lst";
                sqlCommand.Transaction = transakcja;
                sqlCommand.Parameters.AddWithValue("@dokument_id", dokument_id);
                sqlCommand.Parameters.AddWithValue("@usr_id", usr_id);
                sqlCommand.Parameters.AddWithValue("@okres_id", okres_id);
                sqlCommand.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                sqlCommand.Parameters.AddWithValue("@obiekt_id_nag", obiekt_id_nag);
                if (dDokNag != null && dDokNag.Count > 0)
                {
                    SqlParameter p = sqlCommand.Parameters.AddWithValue("@dDokNag", dDokNag);
                    p.TypeName = "dbo.dDane";
                    p.SqlDbType = SqlDbType.Structured;
                }
                using (SqlDataAdapter sda = new SqlDataAdapter(sqlCommand))
                {
                    sda.Fill(dt);
                }
            }

            return dt;
        }
        public static DataTable pDok_Dok_lst_poz(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, DDane DokPoz, long obiekt_id, long obiekt_id_cel)
        {
            DataTable dt = new DataTable();
            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.CommandText = "pDok_Dok_lst_poz";
                sqlCommand.Transaction = transakcja;
                if (DokPoz != null && DokPoz.Count > 0)
                {
                    SqlParameter p = sqlCommand.Parameters.AddWithValue("@DokPoz", DokPoz);
                    p.TypeName = "dbo.dDane";
                    p.SqlDbType = SqlDbType.Structured;
                }
                sqlCommand.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                sqlCommand.Parameters.AddWithValue("@obiekt_id_cel", obiekt_id_cel);
                using (SqlDataAdapter sda = new SqlDataAdapter(sqlCommand))
                {
                    sda.Fill(dt);
                }
            }

            return dt;
        }
    }
}
