/*
 * Static wrappers that call SQL Server stored procedures for document types: they list a type,
 * list its user assignments, save a type and get its id back, delete a type, and send its user
 * set. The writing methods run inside the caller's transaction. They report the outcome only
 * through the @blad code and @info text that the procedure sets, so the caller decides whether to
 * commit or roll back. The reading methods attach no transaction and return tables filled by
 * SqlDataAdapter.
 */
using SytaVo.SQL.Typy;
using ZenriBex;
using System;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL.Finanse
{
    class FinDokTyp
    {
        /// <summary>
        /// Sends the user set for one document type as a table-valued parameter and returns the
        /// procedure's status through blad and info; no rows are taken from the result set.
        /// </summary>
        public static void pFinDokTypUsr(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 findoktyp_id, DDane dUsr, ref Int16 blad, ref string info)
        {
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDokTypUsr";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@findoktyp_id", findoktyp_id);
                // A null or empty set leaves @dUsr out of the call, and SQL Server treats an
                // omitted table-valued parameter as an empty table.
                if (dUsr != null && dUsr.Count > 0)
                {
                    SqlParameter param = cmd.Parameters.AddWithValue("@dUsr", (object)dUsr);
                    // TypeName must name the server's user-defined table type, and the rows in
                    // dUsr must match its columns in order and type, or the call fails before the
                    // procedure runs.
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = System.Data.SqlDbType.Structured;
                }

                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;

                // This size caps the returned message at 250 characters.
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;


                // SqlClient fills output parameters only after the reader is closed, so the reader
                // is opened, advanced once and closed before @blad and @info are read below.
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                // The casts need both outputs to be set; a NULL comes back as DBNull and the cast
                // throws InvalidCastException.
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Filling a DataSet keeps every result set the procedure returns; two result sets give
        /// ds.Tables[0] named "Table" and ds.Tables[1] named "Table1".
        /// </summary>
        public static DataSet pFinDokTypUsr_lst_Usr(RalberiaSQLConnection connection, Int64 findoktyp_id)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                DataSet ds = new DataSet();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDokTypUsr_lst_Usr";

                cmd.Parameters.AddWithValue("@findoktyp_id", findoktyp_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(ds);
                }

                return ds;
            }
        }

        /// <summary>
        /// Filling a DataTable keeps only the first result set; the adapter opens a closed
        /// connection for the call and closes it again.
        /// </summary>
        public static DataTable pFinDokTyp_lst(RalberiaSQLConnection connection, Int64 findoktyp_id)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                DataTable dt = new DataTable();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDokTyp_lst";

                cmd.Parameters.AddWithValue("@findoktyp_id", findoktyp_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }

                return dt;
            }
        }

        public static void pFinDokTyp(RalberiaSQLConnection connection, SqlTransaction transakcja,
            ref Int64 findoktyp_id, bool aktywny, string nazwa, string maska, Int16 numer_dl, string numer_zn,
            Int16 sort, Int64 dziennik_id, bool czy_zaplata, string usr_ins, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDokTyp";

                // AddWithValue infers bigint from the Int64, and InputOutput lets this one
                // parameter carry the id both ways.
                cmd.Parameters.AddWithValue("@findoktyp_id", findoktyp_id).Direction = ParameterDirection.InputOutput;
                // A null string is sent as an unsupplied parameter, so the procedure uses its
                // declared default or fails if it has none; the same holds for maska, numer_zn and
                // usr_ins.
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@aktywny", aktywny);
                cmd.Parameters.AddWithValue("@maska", maska);
                cmd.Parameters.AddWithValue("@numer_dl", numer_dl);
                cmd.Parameters.AddWithValue("@numer_zn", numer_zn);
                cmd.Parameters.AddWithValue("@sort", sort);
                cmd.Parameters.AddWithValue("@dziennik_id", dziennik_id);
                cmd.Parameters.AddWithValue("@czy_zaplata", czy_zaplata);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                // Read only after the reader has closed; a NULL id would make this cast throw.
                findoktyp_id = (Int64)cmd.Parameters["@findoktyp_id"].Value;
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }


        /// <summary>
        /// Runs the delete procedure with tryb, the id, the name, usr_id and usr_del passed through
        /// unchanged, and returns only blad and info.
        /// </summary>
        public static void pFinDokTyp_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int16 tryb, Int64 findoktyp_id, string nazwa,
           Int64 usr_id, string usr_del, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDokTyp_del";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@findoktyp_id", findoktyp_id);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_del", usr_del);

                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;

                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;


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
