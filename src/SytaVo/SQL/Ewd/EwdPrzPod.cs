/*
 * Wraps five stored procedures. pEwdPrzPod, pEwdPrzPod_del, pEwdPrzPod_close and
 * pEwdPrzPod_close_undo return the procedure's status through ref blad and info, while
 * pEwdPrzPod_lst returns a DataTable. Each method builds its own SqlCommand on the caller's open
 * connection, enlists it in the caller's transaction and keeps no state between calls. The close
 * and close_undo calls take the same parameter set: tryb, a DokNag table-valued set, usr_id and
 * usr_ins. Both run under a 300-second timeout.
 */
namespace SytaVo.SQL.Ewd {
    using ZenriBex;
    using System.Data;
    using System.Data.SqlClient;
    using SytaVo.SQL.Typy;
    
    
    /// <summary>
    /// Has only static methods; an instance carries no data.
    /// </summary>
    internal class EwdPrzPod {

        public static void pEwdPrzPod(RalberiaSQLConnection connection, SqlTransaction transakcja, long podatek_id, long okres_id, ref short blad, ref string info) {
            using (SqlCommand command = connection.CreateCommand()) {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pEwdPrzPod";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@podatek_id", podatek_id);
                command.Parameters.AddWithValue("@okres_id", okres_id);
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
        /// Calls pEwdPrzPod_del for one podatek_id and passes usr_del. The status comes back the
        /// same way as in pEwdPrzPod.
        /// </summary>
        public static void pEwdPrzPod_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long podatek_id, string usr_del, ref short blad, ref string info) {
            using (SqlCommand command = connection.CreateCommand()) {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pEwdPrzPod_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@podatek_id", podatek_id);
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
        /// Calls pEwdPrzPod_close with mode tryb and the DokNag set, and returns the status in blad
        /// and info.
        /// </summary>
        public static void pEwdPrzPod_close(RalberiaSQLConnection connection, SqlTransaction transakcja, short tryb, DDane DokNag, long usr_id, string usr_ins, ref short blad, ref string info) {
            using (SqlCommand command = connection.CreateCommand()) {
                // 300 seconds replaces SqlCommand's default of 30 seconds for this call only.
                command.CommandTimeout = 300;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pEwdPrzPod_close";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@tryb", tryb);
                // A null or empty DokNag is left off the call entirely.
                if (((DokNag != null) 
                            && (DokNag.Count > 0))) {
                    SqlParameter param = command.Parameters.AddWithValue("@DokNag", DokNag);
                    // TypeName and Structured together mark the set as a table-valued parameter of
                    // server type dbo.dDane; both are needed.
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = SqlDbType.Structured;
                }
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.AddWithValue("@usr_id", usr_id);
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
        /// Calls pEwdPrzPod_close_undo with the same parameters as pEwdPrzPod_close. This includes
        /// the 300-second timeout and leaving out a null or empty DokNag.
        /// </summary>
        public static void pEwdPrzPod_close_undo(RalberiaSQLConnection connection, SqlTransaction transakcja, short tryb, DDane DokNag, long usr_id, string usr_ins, ref short blad, ref string info) {
            using (SqlCommand command = connection.CreateCommand()) {
                command.CommandTimeout = 300;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pEwdPrzPod_close_undo";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@tryb", tryb);
                if (((DokNag != null) 
                            && (DokNag.Count > 0))) {
                    SqlParameter param = command.Parameters.AddWithValue("@DokNag", DokNag);
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = SqlDbType.Structured;
                }
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader()) {
                    reader.Read();
                    reader.Close();
                }
                // The casts need non-null outputs, as in the other status-returning calls.
                blad = ((short)(command.Parameters["@blad"].Value));
                info = ((string)(command.Parameters["@info"].Value));
            }
        }

        /// <summary>
        /// Returns the first result set of pEwdPrzPod_lst. podatnik_id, podatek_id and okres_id are
        /// always sent, whatever their values.
        /// </summary>
        public static System.Data.DataTable pEwdPrzPod_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long podatnik_id, long podatek_id, long okres_id) {
            System.Data.DataTable lst = new System.Data.DataTable();
            using (SqlCommand command = connection.CreateCommand()) {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pEwdPrzPod_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@podatnik_id", podatnik_id);
                command.Parameters.AddWithValue("@podatek_id", podatek_id);
                command.Parameters.AddWithValue("@okres_id", okres_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command)) {
                    adapter.Fill(lst);
                }
            }
            return lst;
        }
    }
}
