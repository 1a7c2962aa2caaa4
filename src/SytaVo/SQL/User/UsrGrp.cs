/*
 * Manages user groups through four stored procedures on the caller's connection and transaction.
 * pUsrGrp saves a group name and returns the group id, a status code and a message. pUsrGrp_del
 * sends a group id with a name and user name, and returns only the status code and message.
 * pUsrGrp_lst and pUsrGrp_lst_usr each take a group id and return a DataTable from their own
 * procedure. None of the methods commits, rolls back or catches exceptions.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace SytaVo.SQL.User
{
    class UsrGrp
    {
        /// <summary>
        /// procedura SQL: pUsrGrp
        /// </summary>
        public static void pUsrGrp(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja,
            ref long usrgrp_id, string nazwa,
            ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pUsrGrp";
                cmd.Transaction = transakcja;
                
                // The group id is sent and returned in one parameter, so after a save usrgrp_id
                // holds whatever id the procedure wrote.
                cmd.Parameters.AddWithValue("@usrgrp_id", usrgrp_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

                // Output values become available only after the reader is closed, so reading them
                // inside this block would not yet see the procedure's results.
                using (SqlDataReader oReader = cmd.ExecuteReader())
                {
                    oReader.Read();
                    oReader.Close();
                }

                // A DBNull output makes its cast throw, leaving the ref arguments assigned after
                // it as they were.
                usrgrp_id = (long)cmd.Parameters["@usrgrp_id"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;

            }
        }

        /// <summary>
        /// procedura SQL: pUsrGrp_del
        /// </summary>
        public static void pUsrGrp_del(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja,
            long usrgrp_id, string nazwa, string usr_nazwa,
            ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pUsrGrp_del";
                cmd.Transaction = transakcja;

                // Here the id is input only, and unlike pUsrGrp no id comes back.
                cmd.Parameters.AddWithValue("@usrgrp_id", usrgrp_id);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

                using (SqlDataReader oReader = cmd.ExecuteReader())
                {
                    oReader.Read();
                    oReader.Close();
                }

                // blad and info are the only results, so the caller learns the procedure's outcome
                // only from these two values.
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;

            }
        }

        /// <summary>
        /// procedura SQL: pUsrGrp_lst
        /// </summary>
        public static System.Data.DataTable pUsrGrp_lst(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja,
            long usrgrp_id)
        {
            System.Data.DataTable tDataTable = new System.Data.DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pUsrGrp_lst";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@usrgrp_id", usrgrp_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    // The first result set fills the returned table, and any further result sets
                    // are dropped.
                    adapter.Fill(tDataTable);
                }
            }

            return (tDataTable);
        }

        /// <summary>
        /// procedura SQL: pUsrGrp_lst_usr
        /// </summary>
        public static System.Data.DataTable pUsrGrp_lst_usr(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja,
            long usrgrp_id)
        {
            System.Data.DataTable tDataTable = new System.Data.DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pUsrGrp_lst_usr";
                cmd.Transaction = transakcja;

                // This takes the same group id parameter as pUsrGrp_lst but sends it to a
                // different procedure, so the two tables can differ in columns.
                cmd.Parameters.AddWithValue("@usrgrp_id", usrgrp_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    // Only the first result set is loaded into the returned table. If the
                    // procedure returns no rows, the table is empty but not null.
                    adapter.Fill(tDataTable);
                }
            }

            return (tDataTable);
        }

    }
}
