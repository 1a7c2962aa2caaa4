/*
 * Wraps three stored procedures through static methods that follow one pattern: bind named
 * parameters on a command in the caller's transaction, then either drain a reader to read outputs
 * or fill a DataTable. The save method sends rodzaj_id in and reads it back, and the save and
 * delete methods return status through blad and info without checking it themselves.
 */
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    /// <summary>
    /// Stateless; parameter names must match the procedure signatures, since binding is by name.
    /// </summary>
    class DokWydRodz
    {
        /// <summary>
        /// Saves one kind record and overwrites rodzaj_id with the value the procedure returns;
        /// numer_dl is a short, so AddWithValue infers smallint for it.
        /// </summary>
        public static void pDokWydRodz(
            ZenriBex.RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            ref long rodzaj_id,
            bool aktywny,
            string nazwa,
            string maska,
            short numer_dl,
            string numer_zn,
            ref short blad,
            ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokWydRodz";
                cmd.Transaction = transakcja;
                // Input and output in one parameter: for example, passing 0 and getting 57 back
                // leaves the caller's rodzaj_id at 57.
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@aktywny", aktywny);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@maska", maska);
                cmd.Parameters.AddWithValue("@numer_dl", numer_dl);
                cmd.Parameters.AddWithValue("@numer_zn", numer_zn);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                // The outputs are set only once the reader closes; a NULL output makes the casts
                // below throw InvalidCastException.
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                rodzaj_id = (long)cmd.Parameters["@rodzaj_id"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Deletes one kind record by id and name for the given user name; only the status outputs
        /// are returned.
        /// </summary>
        public static void pDokWydRodz_del(
            ZenriBex.RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long rodzaj_id,
            string nazwa,
            string usr_del, 
            ref short blad, 
            ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokWydRodz_del";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@usr_del", usr_del);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Returns the first result set of the listing procedure for the given id as a DataTable,
        /// running inside the caller's transaction.
        /// </summary>
        public static DataTable pDokWydRodz_lst(
            ZenriBex.RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long rodzaj_id)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokWydRodz_lst";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                using (SqlDataAdapter ad = new SqlDataAdapter(cmd))
                {
                    ad.Fill(dt);
                }
            }
            return dt;
        }

    }
}
