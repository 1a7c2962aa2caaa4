/*
 * Wraps the procedures and two direct UPDATE statements for dbo.UsrInfo rows. Each static method
 * runs one command on the given connection within the caller's transaction. pUsrInfo writes
 * through its procedure and returns an id along with @blad and @info. The _lst, Lista and Tree
 * methods return the first result set as a DataTable. The last two methods each update columns of
 * one row, selected by info_id, with plain SQL.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using ZenriBex;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL.User
{
    class UsrInfo
    {
        public static void pUsrInfo(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long info_id, long info_id_nad, long usr_id_nad, long usr_id_odb, string temat, string tresc, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pUsrInfo";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@info_id", info_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@info_id_nad", info_id_nad);
                cmd.Parameters.AddWithValue("@usr_id_nad", usr_id_nad);
                cmd.Parameters.AddWithValue("@usr_id_odb", usr_id_odb);
                cmd.Parameters.AddWithValue("@temat", temat);
                cmd.Parameters.AddWithValue("@tresc", tresc);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                info_id = (long)cmd.Parameters["@info_id"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        public static DataTable pUsrInfo_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long info_id, long usr_id)
        {
            DataTable tabela = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pUsrInfo_lst";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@info_id", info_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
	            {
                    da.Fill(tabela);
	            }
            }

            return tabela;
        }

        /// <summary>
        /// Returns the first result set of pUsrInfoLista. liczba_new travels both ways and is read
        /// after Fill has closed its reader, which is when the output value becomes available.
        /// </summary>
        public static DataTable pUsrInfoLista(RalberiaSQLConnection connection, SqlTransaction transakcja, long info_id, long usr_id, bool? czy_get, bool czy_put, ref int liczba_new)
        {
            DataTable tabela = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pUsrInfoLista";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@info_id", info_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                // A null bool? boxes to a null reference, which SqlClient treats as an unsupplied
                // parameter, so DBNull.Value is passed explicitly to send SQL NULL.
                if (czy_get.HasValue) cmd.Parameters.AddWithValue("@czy_get", czy_get);
                else cmd.Parameters.AddWithValue("@czy_get", DBNull.Value);
                cmd.Parameters.AddWithValue("@czy_put", czy_put);
                cmd.Parameters.AddWithValue("@liczba_new", liczba_new).Direction = ParameterDirection.InputOutput;

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
	            {
                    da.Fill(tabela);
	            }

                liczba_new = (int)cmd.Parameters["@liczba_new"].Value;
            }

            return tabela;
        }

        /// <summary>
        /// Returns the first result set of pUsrInfoTree for info_id; any further result sets are
        /// dropped by Fill(DataTable).
        /// </summary>
        public static DataTable pUsrInfoTree(RalberiaSQLConnection connection, SqlTransaction transakcja, long info_id)
        {
            DataTable tabela = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pUsrInfoTree";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@info_id", info_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
	            {
                    da.Fill(tabela);
	            }
            }

            return tabela;
        }

        /// <summary>
        /// Sets czy_get on one dbo.UsrInfo row and stamps data_get with the server clock through
        /// GETDATE(), not the client's time. An info_id that matches nothing updates zero rows
        /// without an error, because the affected-row count is ignored.
        /// </summary>
        public static void UsrInfoDoArchiwum(RalberiaSQLConnection connection, SqlTransaction transakcja, long info_id, bool czy_get)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@info_id", info_id);
                cmd.Parameters.AddWithValue("@czy_get", czy_get);

                cmd.CommandText = "UPDATE dbo.UsrInfo SET czy_get = @czy_get, data_get = GETDATE() WHERE info_id = @info_id";

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Changes only czy_new on the row; czy_get and data_get are left as they are, and the
        /// affected-row count is likewise ignored.
        /// </summary>
        public static void UsrInfoCzyNew(RalberiaSQLConnection connection, SqlTransaction transakcja, long info_id, bool czy_new)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@info_id", info_id);
                cmd.Parameters.AddWithValue("@czy_new", czy_new);

                cmd.CommandText = "UPDATE dbo.UsrInfo SET czy_new = @czy_new WHERE info_id = @info_id";

                cmd.ExecuteNonQuery();
            }
        }
    }
}
