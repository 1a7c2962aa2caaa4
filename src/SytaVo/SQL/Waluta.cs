/*
 * Holds a Waluta record as a read-only object and calls three stored procedures for such records.
 * pWaluta saves a record and returns its id. pWaluta_del calls the delete procedure with a mode
 * value, the id, the symbol and the user details. Both report a status code and a message through
 * ref parameters. pWaluta_lst returns the rows for an id in a DataTable. No method here builds
 * Waluta objects from query results; instances come only from the public constructor.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    class Waluta
    {
        /// <summary>
        /// Set only in the constructor; the properties below expose getters only, so an instance
        /// never changes after it is built.
        /// </summary>
        private Int64 _waluta_id;
        private String _symbol;
        private String _kod;
        private String _nazwa;

        public Int64 Waluta_id
        {
            get { return _waluta_id; }
        }

        public String Symbol
        {
            get { return _symbol; }
        }

        public String Kod
        {
            get { return _kod; }
        }

        public String Nazwa
        {
            get { return _nazwa; }
        }

        public Waluta(Int64 waluta_id,
                        String symbol,
                        String kod,
                        String nazwa)
        {
            _waluta_id = waluta_id;
            _symbol = symbol;
            _kod = kod;
            _nazwa = nazwa;
        }
        
        public static void pWaluta(ZenriBex.RalberiaSQLConnection connection,
                                    SqlTransaction transakcja,
                                    ref Int64 waluta_id,
                                    String symbol,
                                    String kod,
                                    String nazwa,
                                    ref Int16 blad,
                                    ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pWaluta";

                // The id is sent in and, being InputOutput, can be replaced by the procedure; the
                // new value reaches the caller through the ref parameter below.
                cmd.Parameters.AddWithValue("@waluta_id", waluta_id);
                cmd.Parameters["@waluta_id"].Direction = ParameterDirection.InputOutput;
                // These are added in a different order from the method's parameters, which does no
                // harm because stored procedure parameters are bound by name.
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@kod", kod);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // The reader must be closed before output values can be read from the parameters.
                using (SqlDataReader reader = cmd.ExecuteReader()) {
                    reader.Read();
                    reader.Close();
                }

                // The unboxing casts expect non-null outputs; the order of these three reads does
                // not matter once the reader is closed.
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
                waluta_id = (Int64)cmd.Parameters["@waluta_id"].Value;
            }
        }

        public static System.Data.DataTable pWaluta_lst(ZenriBex.RalberiaSQLConnection connection,
                                                        SqlTransaction transakcja,
                                                        Int64 waluta_id)
        {
            System.Data.DataTable table = new System.Data.DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pWaluta_lst";

                // The transaction only needs to be set before Fill runs the command; its place
                // after CommandText has no effect.
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@waluta_id", waluta_id);

                // Fill opens the connection if needed, restores its state, and loads the first
                // result set into table.
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(table);
                }
            }

            return table;
        }

        public static void pWaluta_del(ZenriBex.RalberiaSQLConnection connection,
                                        SqlTransaction transakcja,
                                        Int16 tryb,
                                        Int64 waluta_id,
                                        String symbol,
                                        Int64 usr_id,
                                        String usr_del,
                                        ref Int16 blad,
                                        ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pWaluta_del";
                cmd.Transaction = transakcja;

                // tryb is passed unchanged; what each value does is decided inside the procedure.
                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@waluta_id", waluta_id);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_del", usr_del);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Closing the reader first is what makes @blad and @info readable below; either
                // being DBNull would make its cast throw.
                using (SqlDataReader reader = cmd.ExecuteReader()) {
                    reader.Read();
                    reader.Close();
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }
    }
}
