/*
 * Wraps two stored procedures keyed by dokspr_zbvat_id, both run in the caller's transaction.
 * pDokSprZbVat sends towar_id and nazwa and returns a status code and a message through output
 * parameters. pDokSprZbVat_lst returns the procedure's result set as a DataTable.
 */
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL {
    /// <summary>
    /// Class for running stored procedures.
    /// </summary>
    internal class ParametrySprVat {
        public static void pDokSprZbVat(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_zbvat_id, long towar_id, string nazwa, 
            ref short blad, 
            ref string info) {
            using (SqlCommand cmd = connection.CreateCommand()) {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokSprZbVat";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@dokspr_zbvat_id", dokspr_zbvat_id);
                cmd.Parameters.AddWithValue("@towar_id", towar_id);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                // The result set is read and closed first because SqlClient fills output
                // parameters only after the reader is closed.
                using (SqlDataReader rdr = cmd.ExecuteReader()) {
                    rdr.Read();
                    rdr.Close(); }
                // The incoming values of blad and info are ignored and overwritten. A NULL output
                // makes these casts throw.
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            } 
        }
        
        public static DataTable pDokSprZbVat_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_zbvat_id) {
            DataTable result = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand()) {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokSprZbVat_lst";
                cmd.Transaction = transakcja;
                
                // Only the key is sent; all returned rows and columns land in the table unchanged.
                cmd.Parameters.AddWithValue("@dokspr_zbvat_id", dokspr_zbvat_id);
                using (SqlDataAdapter adp = new SqlDataAdapter(cmd)) {
                    adp.Fill(result); } }
            return result; }
    }
}
#pragma warning restore 1591
