/*
 * Calls stored procedures for product batches and their placements, and lists a warehouse's
 * storage places, all on the caller's connection. The write methods send their arguments within
 * the caller's transaction. They return the procedure's status code and message through ref
 * parameters, and pTowarPartia and pTowarPartiaMSkl also return a key. The list methods fill a
 * DataTable within the same transaction. No state is kept between calls.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;

using ZenriBex;

namespace SytaVo.SQL
{
    class TowarPartia
    {
        #region Partie towarów
        /// <summary>
        /// Creates a batch from product, warehouse, quantity, price and date. partia_id is output
        /// only, so its incoming value is never sent and is replaced by the procedure's key.
        /// </summary>
        public static void pTowarPartia(RalberiaSQLConnection connection, SqlTransaction transakcja, long towar_id, long magazyn_id, decimal ilosc, decimal cena, DateTime data, ref long partia_id, ref short blad, ref string info)
        {
            using (SqlCommand sc = connection.CreateCommand())
            {
                sc.CommandType = CommandType.StoredProcedure;
                sc.CommandText = "pTowarPartia";
                sc.Transaction = transakcja;
                sc.Parameters.AddWithValue("@towar_id", towar_id);
                sc.Parameters.AddWithValue("@magazyn_id", magazyn_id);
                sc.Parameters.AddWithValue("@ilosc", ilosc);
                sc.Parameters.AddWithValue("@cena", cena);
                sc.Parameters.AddWithValue("@data", data);
                // The output is declared BigInt so that the unboxing cast to long below succeeds.
                // A NULL would arrive as DBNull and make the cast throw.
                sc.Parameters.Add("@partia_id", SqlDbType.BigInt);
                sc.Parameters["@partia_id"].Direction = ParameterDirection.Output;
                sc.Parameters.Add("@blad", SqlDbType.SmallInt);
                sc.Parameters["@blad"].Direction = ParameterDirection.Output;
                sc.Parameters.Add("@info", SqlDbType.VarChar, 250);
                sc.Parameters["@info"].Direction = ParameterDirection.Output;

                // Output parameters are read only after this block, because SqlClient fills them
                // once the reader is closed.
                using (SqlDataReader reader = sc.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                partia_id = (long)sc.Parameters["@partia_id"].Value;                
                blad = (short)sc.Parameters["@blad"].Value;
                info = (string)sc.Parameters["@info"].Value;
            }
        }

        public static void pTowarPartiaRebuild(RalberiaSQLConnection connection, SqlTransaction transakcja, SQL.Typy.DDane dTowar, string usr_ins, long usr_id, ref short blad, ref string info)
        {
            using (SqlCommand sc = connection.CreateCommand())
            {
                sc.CommandType = CommandType.StoredProcedure;
                sc.CommandText = "pTowarPartiaRebuild";
                sc.Transaction = transakcja;
                if (dTowar != null && dTowar.Count > 0)
                {
                    // AddWithValue cannot infer a table type, so the parameter is switched to
                    // Structured and given the server type name, which must match the type defined
                    // in the database.
                    SqlParameter sp = sc.Parameters.AddWithValue("@dTowar", dTowar);
                    sp.TypeName = "dbo.dDane";
                    sp.SqlDbType = SqlDbType.Structured;
                }
                sc.Parameters.AddWithValue("@usr_ins", usr_ins);
                sc.Parameters.AddWithValue("@usr_id", usr_id);
                sc.Parameters.Add("@blad", SqlDbType.SmallInt);
                sc.Parameters["@blad"].Direction = ParameterDirection.Output;
                sc.Parameters.Add("@info", SqlDbType.VarChar, 250);
                sc.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = sc.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (short)sc.Parameters["@blad"].Value;
                info = (string)sc.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Saves a batch quantity for a warehouse, a storage place and the document line keys.
        /// partia_mskl_id is sent and then replaced with the value the procedure returns.
        /// </summary>
        public static void pTowarPartiaMSkl(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long partia_mskl_id, long magazyn_id, long miejsce_id, long dokmag_poz_id, long dokprz_poz_id, long towar_id, long partia_id, decimal ilosc, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand sc = connection.CreateCommand())
            {
                sc.CommandType = CommandType.StoredProcedure;
                sc.CommandText = "pTowarPartiaMSkl";
                sc.Transaction = transakcja;
                sc.Parameters.AddWithValue("@partia_mskl_id", partia_mskl_id).Direction = ParameterDirection.InputOutput;
                sc.Parameters.AddWithValue("@magazyn_id", magazyn_id);
                sc.Parameters.AddWithValue("@miejsce_id", miejsce_id);
                sc.Parameters.AddWithValue("@dokmag_poz_id", dokmag_poz_id);
                sc.Parameters.AddWithValue("@dokprz_poz_id", dokprz_poz_id);
                sc.Parameters.AddWithValue("@towar_id", towar_id);
                sc.Parameters.AddWithValue("@partia_id", partia_id);
                sc.Parameters.AddWithValue("@ilosc", ilosc);
                sc.Parameters.AddWithValue("@usr_ins", usr_ins);
                sc.Parameters.Add("@blad", SqlDbType.SmallInt);
                sc.Parameters["@blad"].Direction = ParameterDirection.Output;
                sc.Parameters.Add("@info", SqlDbType.VarChar, 250);
                sc.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = sc.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                partia_mskl_id = (long)sc.Parameters["@partia_mskl_id"].Value;
                blad = (short)sc.Parameters["@blad"].Value;
                info = (string)sc.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Deletes a batch placement by key, sends usr_del with it, and returns the procedure's
        /// status code and message.
        /// </summary>
        public static void pTowarPartiaMSkl_del(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long partia_mskl_id, string usr_del, ref short blad, ref string info)
        {
            using (SqlCommand sc = connection.CreateCommand())
            {
                sc.CommandType = CommandType.StoredProcedure;
                sc.CommandText = "pTowarPartiaMSkl_del";
                sc.Transaction = transakcja;
                sc.Parameters.AddWithValue("@partia_mskl_id", partia_mskl_id).Direction = ParameterDirection.InputOutput;
                sc.Parameters.AddWithValue("@usr_del", usr_del);
                sc.Parameters.Add("@blad", SqlDbType.SmallInt);
                sc.Parameters["@blad"].Direction = ParameterDirection.Output;
                sc.Parameters.Add("@info", SqlDbType.VarChar, 250);
                sc.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = sc.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (short)sc.Parameters["@blad"].Value;
                info = (string)sc.Parameters["@info"].Value;
            }
        }

        public static DataTable pTowarPartiaMSkl_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long obiekt_id, long dokpoz_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand sc = connection.CreateCommand())
            {
                sc.CommandType = CommandType.StoredProcedure;
                sc.CommandText = "pTowarPartiaMSkl_lst";

                sc.Transaction = transakcja;                
                sc.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                sc.Parameters.AddWithValue("@doknag_id", DBNull.Value);
                sc.Parameters.AddWithValue("@dokpoz_id", dokpoz_id);                

                using (SqlDataAdapter d_a = new SqlDataAdapter(sc))
                {
                    d_a.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Returns the storage places of one warehouse as a DataTable, using the caller's
        /// transaction so that uncommitted changes in it are visible.
        /// </summary>
        public static DataTable pMagazynMSklLista(RalberiaSQLConnection connection, SqlTransaction transakcja, long magazyn_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand sc = connection.CreateCommand())
            {
                sc.CommandType = CommandType.StoredProcedure;
                sc.CommandText = "pMagazynMSklLista";

                sc.Transaction = transakcja;
                sc.Parameters.AddWithValue("@magazyn_id", magazyn_id);                              

                using (SqlDataAdapter d_a = new SqlDataAdapter(sc))
                {
                    d_a.Fill(dt);
                }
            }
            return dt;
        }
        #endregion
    }
}
