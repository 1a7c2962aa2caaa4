/*
 * Calls the pFinDekretObiSkorObi procedures to add or change, delete and list rows keyed by
 * obifinskor_id. Each method creates its own command on the caller's connection and transaction.
 * The edit call sends obifinskor_id in and copies the procedure's value back to the caller. The
 * edit and delete calls report status through blad and info, and the list call returns the
 * procedure's first result set as a DataTable.
 */
using System;
using System.Data; 
using System.Data.SqlClient;
using System.Windows.Forms;
using SytaVo.SQL;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL.Finanse
{
    /// <summary>
    /// The class is stateless, so calls affect one another only through the database and the shared
    /// transaction.
    /// </summary>
    internal class FinDekretObiSkorObi
    {
        // Edycja dekretacji na obcych skorowidzach
        public static void pFinDekretObiSkorObi(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 obifinskor_id, Int64 obiekt_id, Int64 rodzaj_id, Int64 plan_id, Int64 skor_id, String usr_ins, out short blad, out String info)
        {
            // The call pattern matches the other edit calls: inputs go in, and then the id and
            // status are read back after the reader is closed.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretObiSkorObi";
                cmd.Transaction = transakcja;
                // InputOutput lets the caller pass an existing obifinskor_id and receive the id
                // the procedure settles on.
                cmd.Parameters.AddWithValue("@obifinskor_id", obifinskor_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@skor_id", skor_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                // Output parameters are filled only when the reader closes, so this block must
                // finish before the assignments below.
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                // The cast requires a non-NULL bigint from the procedure; DBNull here would throw.
                obifinskor_id = (Int64)cmd.Parameters["@obifinskor_id"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        // Usuwa plan dla skorowidza obcego
        public static void pFinDekretObiSkorObi_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 obifinskor_id, out short blad, out String info)
        {
            // Deletion is keyed only by obifinskor_id; the result is known only from blad and
            // info.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretObiSkorObi_del";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@obifinskor_id", obifinskor_id);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        // Pobiera dane o planach dla skorowidza obcego
        public static DataTable pFinDekretObiSkorObi_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 obifinskor_id, Int64 obiekt_id, Int64 rodzaj_id)
        {
            // The rows come from the procedure's first result set, filtered by the three ids
            // passed in.
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretObiSkorObi_lst";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@obifinskor_id", obifinskor_id);
                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                using (SqlDataAdapter da = new SqlDataAdapter(cmd)) da.Fill(dt);                
            }
            return dt;
        }
    }
}
