/*
 * Static wrappers for folder stored procedures plus one direct query: they list a folder, save and
 * delete folders, send a folder's user set, and store, list and delete folder icons. Writes run in
 * the caller's transaction, call ExecuteReader, close the reader and then read the @blad code and
 * @info text. Apart from those outputs, the only result a write returns is the id from pFinFolder.
 * Reads run without a transaction and return data filled by SqlDataAdapter. A folder carries a
 * findoktyp_id that ties it to a document type, and an icon sent as bytes.
 */
using SytaVo.SQL.Typy;
using ZenriBex;
using System;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL.Finanse
{
    class FinFolder
    {
        /// <summary>
        /// Loads only the first result set of pFinFolder_lst for the given folder_id.
        /// </summary>
        public static DataTable pFinFolder_lst(RalberiaSQLConnection connection, Int64 folder_id)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                DataTable dt = new DataTable();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinFolder_lst";

                cmd.Parameters.AddWithValue("@folder_id", folder_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }

                return dt;
            }
        }

        /// <summary>
        /// Sends the user set of one folder as the dbo.dDane table type and returns only the
        /// procedure's blad and info.
        /// </summary>
        public static void pFinFolderUsr(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 folder_id, DDane dUsr, ref Int16 blad, ref string info)
        {
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinFolderUsr";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@folder_id", folder_id);
                // A null or empty dUsr omits the parameter, which the server then treats as an
                // empty table.
                if (dUsr != null && dUsr.Count > 0)
                {
                    SqlParameter param = cmd.Parameters.AddWithValue("@dUsr", (object)dUsr);
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = System.Data.SqlDbType.Structured;
                }

                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;

                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;


                // Closing the reader first is what lets SqlClient populate @blad and @info.
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Every result set of the procedure ends up in the returned DataSet under the default
        /// names Table, Table1 and so on.
        /// </summary>
        public static DataSet pFinFolderUsr_lst_Usr(RalberiaSQLConnection connection, Int64 folder_id)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                DataSet ds = new DataSet();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinFolderUsr_lst_Usr";

                cmd.Parameters.AddWithValue("@folder_id", folder_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(ds);
                }

                return ds;
            }
        }

        /// <summary>
        /// Stores one icon given as raw bytes; no id is returned, so the outcome is known only from
        /// blad and info.
        /// </summary>
        public static void pFinFolderIco(RalberiaSQLConnection connection, SqlTransaction transakcja, byte[] ikonka, ref Int16 blad, ref string info)
        {
            using (var cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinFolderIco";

                // AddWithValue maps a byte[] to varbinary and takes the length from the array; a
                // null array is treated as an unsupplied parameter.
                cmd.Parameters.AddWithValue("@ikonka", ikonka);

                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Unlike the other methods, this one runs plain SQL text, since CommandType stays at its
        /// default of Text. It returns every icon row with its id and bytes, with no filter and no
        /// ordering.
        /// </summary>
        public static DataTable pIco_lst(RalberiaSQLConnection connection)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                DataTable dt = new DataTable();

                cmd.CommandText = "SELECT ikonka_id, ikonka FROM dbo.FinFolderIco";

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }

                return dt;
            }
        }

        public static void pFinFolder(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 folder_id,
            string nazwa, Int16 sort, bool aktywny, Int64 findoktyp_id, byte[] ikonka, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinFolder";

                cmd.Parameters.AddWithValue("@folder_id", folder_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@sort", sort);
                cmd.Parameters.AddWithValue("@aktywny", aktywny);
                cmd.Parameters.AddWithValue("@findoktyp_id", findoktyp_id);
                // The icon bytes go with every save, with the same varbinary and null handling as
                // in pFinFolderIco.
                cmd.Parameters.AddWithValue("@ikonka", ikonka);

                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                // The id is read only after the reader has closed, and the cast needs a non-NULL
                // bigint back.
                folder_id = (Int64)cmd.Parameters["@folder_id"].Value;
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Deletes a folder inside the caller's transaction; tryb, nazwa, usr_id and usr_del reach
        /// the procedure unchanged, and the result is known only from blad and info.
        /// </summary>
        public static void pFinFolder_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int16 tryb, Int64 folder_id,
            string nazwa, Int64 usr_id, string usr_del, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinFolder_del";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@folder_id", folder_id);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_del", usr_del);

                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                // If the procedure leaves either output NULL, Value is DBNull and these casts
                // throw InvalidCastException.
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Deletes one icon by ikonka_id, the same key that pIco_lst returns in its first column,
        /// inside the caller's transaction, passing tryb, usr_id and usr_del through unchanged.
        /// </summary>
        public static void pFinFolderIco_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int16 tryb, Int64 ikonka_id,
            Int64 usr_id, string usr_del, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinFolderIco_del";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@ikonka_id", ikonka_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_del", usr_del);

                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
    }
}
