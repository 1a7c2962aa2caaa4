/*
 * Saves and lists per-group document type settings through two stored procedures, each run on the
 * connection within the given transaction. pParametryZakDokWew sends a group id and three type ids
 * for each of the zak and spr sides, then returns the procedure's error code and message through
 * ref parameters. pParametryZakDokWew_lst returns the rows stored for one group as a DataTable.
 */
using System.Data.SqlClient;
using System.Data;

namespace SytaVo.SQL
{
    class ParametryZakDokWew
    {
        public static void pParametryZakDokWew(
            ZenriBex.RalberiaSQLConnection connection, 
            SqlTransaction transakcja, 
            long grupa_id,
            long zak_typ_id,
            long zak_typ_ksi_id,
            long zak_typ_rej_id,
            long spr_typ_id,
            long spr_typ_ksi_id,
            long spr_typ_rej_id,
            ref short blad,
            ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pParametryZakDokWew";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@grupa_id", grupa_id);
                cmd.Parameters.AddWithValue("@zak_typ_id", zak_typ_id);
                cmd.Parameters.AddWithValue("@zak_typ_ksi_id", zak_typ_ksi_id);
                cmd.Parameters.AddWithValue("@zak_typ_rej_id", zak_typ_rej_id);
                cmd.Parameters.AddWithValue("@spr_typ_id", spr_typ_id);
                cmd.Parameters.AddWithValue("@spr_typ_ksi_id", spr_typ_ksi_id);
                cmd.Parameters.AddWithValue("@spr_typ_rej_id", spr_typ_rej_id);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                // The reader is opened and closed before the outputs are read, because SqlClient
                // fills output parameters only after the reader is closed.
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read(); dr.Close();
                }
                // A NULL in either output makes its cast throw, so the procedure has to set both.
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        public static DataTable pParametryZakDokWew_lst(ZenriBex.RalberiaSQLConnection connection, 
            SqlTransaction transakcja, 
            long grupa_id)
        {
            DataTable lst = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pParametryZakDokWew_lst";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@grupa_id", grupa_id);
                using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                {
                    // Fill opens and closes the reader on its own; a group with no stored settings
                    // gives a table with no rows.
                    sda.Fill(lst);
                }
            }

            return lst;
        }

    }
}
