/*
 * Wraps three stored procedures keyed by podatek_odl_id. pEwdPrzPodOdl saves one record and
 * returns its id, pEwdPrzPodOdl_del is called for one id, and pEwdPrzPodOdl_lst returns rows as a
 * DataTable. Each call creates its own SqlCommand on the caller's open connection and enlists it
 * in the caller's transaction.
 */
namespace SytaVo.SQL.Ewd {
    using ZenriBex;
    using System.Data;
    using System.Data.SqlClient;
    using SytaVo.SQL.Typy;
    
    
    internal class EwdPrzPodOdl {

        public static void pEwdPrzPodOdl(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long podatek_odl_id, long podatek_id, bool czy_przychod, string opis, decimal kwota, bool czy_odlicz, bool czy_blokada, string usr_ins, ref short blad, ref string info) {
            using (SqlCommand command = connection.CreateCommand()) {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pEwdPrzPodOdl";
                command.Transaction = transakcja;
                // AddWithValue infers bigint from the long. Setting Direction afterwards makes the
                // parameter carry a value both ways.
                command.Parameters.AddWithValue("@podatek_odl_id", podatek_odl_id).Direction = System.Data.ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@podatek_id", podatek_id);
                command.Parameters.AddWithValue("@czy_przychod", czy_przychod);
                // A null opis or usr_ins leaves its parameter with no value, which SQL Server
                // treats as not supplied.
                command.Parameters.AddWithValue("@opis", opis);
                command.Parameters.AddWithValue("@kwota", kwota);
                command.Parameters.AddWithValue("@czy_odlicz", czy_odlicz);
                command.Parameters.AddWithValue("@czy_blokada", czy_blokada);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader()) {
                    reader.Read();
                    reader.Close();
                }
                podatek_odl_id = ((long)(command.Parameters["@podatek_odl_id"].Value));
                blad = ((short)(command.Parameters["@blad"].Value));
                info = ((string)(command.Parameters["@info"].Value));
            }
        }

        /// <summary>
        /// Calls pEwdPrzPodOdl_del for one podatek_odl_id with usr_del, and returns the status in
        /// blad and info under the same closed-reader and non-null rules.
        /// </summary>
        public static void pEwdPrzPodOdl_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long podatek_odl_id, string usr_del, ref short blad, ref string info) {
            using (SqlCommand command = connection.CreateCommand()) {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pEwdPrzPodOdl_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@podatek_odl_id", podatek_odl_id);
                command.Parameters.AddWithValue("@usr_del", usr_del);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader()) {
                    reader.Read();
                    reader.Close();
                }
                blad = ((short)(command.Parameters["@blad"].Value));
                info = ((string)(command.Parameters["@info"].Value));
            }
        }

        /// <summary>
        /// Returns the first result set of pEwdPrzPodOdl_lst for podatek_odl_id and podatek_id.
        /// Both are sent whatever their values.
        /// </summary>
        public static System.Data.DataTable pEwdPrzPodOdl_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long podatek_odl_id, long podatek_id) {
            System.Data.DataTable lst = new System.Data.DataTable();
            using (SqlCommand command = connection.CreateCommand()) {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pEwdPrzPodOdl_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@podatek_odl_id", podatek_odl_id);
                command.Parameters.AddWithValue("@podatek_id", podatek_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command)) {
                    adapter.Fill(lst);
                }
            }
            return lst;
        }
    }
}
