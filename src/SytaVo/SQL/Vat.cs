/*
 * Calls two stored procedures for Vat records. pVat saves one record from its codes, account, two
 * wdr strings and a sort value, and returns the id, a status code and a message through ref
 * parameters. pVat_lst returns the rows for an id as a DataTable.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    class Vat
    {
        public static void pVat(ZenriBex.RalberiaSQLConnection connection,
                                  SqlTransaction transakcja,
                                  ref Int64 vat_id,
                                  String kod_df,
                                  String edikod,
                                  String konto,
                                  String wdr_kod,
                                  String wdr_opis,
                                  Int16 sort,
                                  ref Int16 blad,
                                  ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pVat";
                cmd.Transaction = transakcja;

                // InputOutput lets the procedure replace the caller's id; the new value is copied
                // back into vat_id after the call.
                cmd.Parameters.AddWithValue("@vat_id", vat_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@kod_df", kod_df);
                cmd.Parameters.AddWithValue("@edikod", edikod);
                cmd.Parameters.AddWithValue("@konto", konto);
                cmd.Parameters.AddWithValue("@wdr_kod", wdr_kod);
                cmd.Parameters.AddWithValue("@wdr_opis", wdr_opis);
                // sort is an Int16, so AddWithValue infers a smallint parameter.
                cmd.Parameters.AddWithValue("@sort", sort);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Output parameters are filled only after the reader is closed, which is why
                // vat_id, blad and info are read after this block.
                using (SqlDataReader reader = cmd.ExecuteReader()) {
                    reader.Read();
                    reader.Close();
                }

                // These unboxing casts expect all three outputs to be set; a DBNull value throws
                // InvalidCastException.
                vat_id = (Int64)cmd.Parameters["@vat_id"].Value;
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Takes no transaction, so unlike pVat its command has no Transaction attached.
        /// </summary>
        public static System.Data.DataTable pVat_lst(ZenriBex.RalberiaSQLConnection connection, Int64 vat_id)
        {
            System.Data.DataTable table = new System.Data.DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pVat_lst";

                cmd.Parameters.AddWithValue("@vat_id", vat_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    // Fill opens the connection when needed, puts it back in its earlier state and
                    // loads the first result set.
                    adapter.Fill(table);
                }
            }

            return table;
        }
    }
}
