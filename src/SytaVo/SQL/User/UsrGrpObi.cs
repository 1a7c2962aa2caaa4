/*
 * Reads and changes what a user group is linked to, through four stored procedures on the caller's
 * connection and transaction. pUsrGrpObi sends a group, object, list and data id together with a
 * czy_delete flag. pUsrGrpObiOnly sends a group, object and list id with a czy_only flag. Both
 * report only blad and info. pUsrGrp_lst_dane returns every result set for a group, object and
 * list, and passes back the procedure's czy_only value through a ref argument. pUsrGrp_lst_obiekt
 * takes no arguments and returns all result sets of its procedure.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace SytaVo.SQL.User
{
    class UsrGrpObi
    {
        /// <summary>
        /// procedura SQL: pUsrGrpObi
        /// </summary>
        public static void pUsrGrpObi(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja,
            long usrgrp_id, long obiekt_id, long lista_id, long dane_id, bool czy_delete,
            ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pUsrGrpObi";
                cmd.Transaction = transakcja;

                // All four ids are inputs only, and no id comes back from this call.
                cmd.Parameters.AddWithValue("@usrgrp_id", usrgrp_id);
                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.AddWithValue("@lista_id", lista_id);
                cmd.Parameters.AddWithValue("@dane_id", dane_id);
                // czy_delete is sent as a bit, and what it changes is decided inside the
                // procedure.
                cmd.Parameters.AddWithValue("@czy_delete", czy_delete);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

                using (SqlDataReader oReader = cmd.ExecuteReader())
                {
                    // Output values are set only once the reader is closed, so this block has to
                    // run before they are read.
                    oReader.Read();
                    oReader.Close();
                }

                // A DBNull in blad makes this cast throw before info is assigned.
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;

            }
        }

        /// <summary>
        /// procedura SQL: pUsrGrpObiOnly
        /// </summary>
        public static void pUsrGrpObiOnly(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja,
            long usrgrp_id, long obiekt_id, long lista_id, bool czy_only,
            ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pUsrGrpObiOnly";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@usrgrp_id", usrgrp_id);
                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.AddWithValue("@lista_id", lista_id);
                // czy_only goes to the procedure as a bit alongside the group, object and list
                // ids.
                cmd.Parameters.AddWithValue("@czy_only", czy_only);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

                using (SqlDataReader oReader = cmd.ExecuteReader())
                {
                    oReader.Read();
                    oReader.Close();
                }

                // Like pUsrGrpObi, this returns no id, only the status code and message.
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;

            }
        }

        /// <summary>
        /// procedura SQL: pUsrGrp_lst_dane
        /// </summary>
        public static System.Data.DataSet pUsrGrp_lst_dane(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja,
            long usrgrp_id, long obiekt_id, long lista_id, ref bool czy_only)
        {
            System.Data.DataSet tDataSet = new System.Data.DataSet();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pUsrGrp_lst_dane";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@usrgrp_id", usrgrp_id);
                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.AddWithValue("@lista_id", lista_id);
                // @czy_only is output only, so the incoming value of the ref argument is never
                // sent. The argument only receives the procedure's result.
                cmd.Parameters.Add("@czy_only", SqlDbType.Bit).Direction = ParameterDirection.Output;

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    // Fill(DataSet) loads every result set as tables named Table, Table1 and so
                    // on, then closes its reader, which makes the output parameter readable
                    // afterwards.
                    adapter.Fill(tDataSet);
                }
                // The Bit output unboxes to bool. If the value is DBNull, this cast throws after
                // the DataSet was filled, so the caller gets the exception and not the data.
                czy_only = (bool)cmd.Parameters["@czy_only"].Value;

            }

            return (tDataSet);
        }

        /// <summary>
        /// procedura SQL: pUsrGrp_lst_obiekt
        /// </summary>
        public static System.Data.DataSet pUsrGrp_lst_obiekt(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja)
        {
            System.Data.DataSet tDataSet = new System.Data.DataSet();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pUsrGrp_lst_obiekt";
                cmd.Transaction = transakcja;

                // No parameters are added, so the procedure is called with none.
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    // Each result set becomes its own table in the returned DataSet, in the order
                    // the procedure returns them.
                    adapter.Fill(tDataSet);
                }
            }

            return (tDataSet);
        }


    }
}
