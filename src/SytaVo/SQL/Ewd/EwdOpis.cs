/*
 * Calls three stored procedures for description entries: pEwdOpis saves one and returns its id,
 * pEwdOpis_del removes one, and pEwdOpis_lst lists them. Each call runs on the caller's connection
 * and transaction. The two writing calls report a status code and message through output
 * parameters, and no exception is caught here.
 */
using System.Data;
using System.Data.SqlClient;
using ZenriBex;
namespace SytaVo.SQL.Ewd {
    class EwdOpis {
        /// <summary>
        /// opis_id is in-out: the value passed goes to the procedure and is replaced by what the
        /// procedure leaves in the parameter. czy_zakup and czy_sprzedaz are sent as bit values.
        /// The reader is closed before the outputs are read because SqlClient fills them only then.
        /// A NULL in any output makes its cast throw InvalidCastException.
        /// </summary>
        public static void pEwdOpis(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long opis_id, bool czy_zakup, bool czy_sprzedaz, string opis, string konto, ref short blad, ref string info) {
            using (SqlCommand komenda = connection.CreateCommand()) {
                komenda.CommandType = CommandType.StoredProcedure;
                komenda.CommandText = "pEwdOpis";
                komenda.Transaction = transakcja;
                komenda.Parameters.AddWithValue("@opis_id", opis_id).Direction = ParameterDirection.InputOutput;
                komenda.Parameters.AddWithValue("@czy_zakup", czy_zakup);
                komenda.Parameters.AddWithValue("@czy_sprzedaz", czy_sprzedaz);
                komenda.Parameters.AddWithValue("@opis", opis);
                komenda.Parameters.AddWithValue("@konto", konto);
                komenda.Parameters.Add("@blad", SqlDbType.SmallInt);
                komenda.Parameters["@blad"].Direction = ParameterDirection.Output;
                komenda.Parameters.Add("@info", SqlDbType.VarChar, 250);
                komenda.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = komenda.ExecuteReader()) {
                    reader.Read();
                    reader.Close();
                }
                opis_id = (long)komenda.Parameters["@opis_id"].Value;
                blad = (short)komenda.Parameters["@blad"].Value;
                info = (string)komenda.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// The parameters are added in a different order from the signature (usr_nazwa before
        /// opis). This has no effect, because stored-procedure parameters are bound by name. Only
        /// blad and info are returned.
        /// </summary>
        public static void pEwdOpis_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long opis_id, string opis, string usr_nazwa, ref short blad, ref string info) {
            using (SqlCommand komenda = connection.CreateCommand()) {
                komenda.CommandType = CommandType.StoredProcedure;
                komenda.CommandText = "pEwdOpis_del";
                komenda.Transaction = transakcja;
                komenda.Parameters.AddWithValue("@opis_id", opis_id);
                komenda.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                komenda.Parameters.AddWithValue("@opis", opis);
                komenda.Parameters.Add("@blad", SqlDbType.SmallInt);
                komenda.Parameters["@blad"].Direction = ParameterDirection.Output;
                komenda.Parameters.Add("@info", SqlDbType.VarChar, 250);
                komenda.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = komenda.ExecuteReader()) {
                    reader.Read();
                    reader.Close();
                }
                blad = (short)komenda.Parameters["@blad"].Value;
                info = (string)komenda.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Passes the id and both flags to pEwdOpis_lst and fills its first result set into a new
        /// table. No status outputs are declared here, and an empty result gives an empty table
        /// rather than null.
        /// </summary>
        public static DataTable pEwdOpis_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long opis_id, bool czy_zakup, bool czy_sprzedaz) {
            DataTable table = new DataTable();
            using (SqlCommand komenda = connection.CreateCommand()) {
                komenda.CommandType = CommandType.StoredProcedure;
                komenda.CommandText = "pEwdOpis_lst";
                komenda.Transaction = transakcja;
                komenda.Parameters.AddWithValue("@opis_id", opis_id);
                komenda.Parameters.AddWithValue("@czy_zakup", czy_zakup);
                komenda.Parameters.AddWithValue("@czy_sprzedaz", czy_sprzedaz);
                using (SqlDataAdapter da = new SqlDataAdapter(komenda)) {
                    da.Fill(table);
                }
            }
            return table;
        }
    }
}
