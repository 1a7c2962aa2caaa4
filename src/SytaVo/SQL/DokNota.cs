/*
 * Wraps stored procedures for one kind of record. Each static method creates a SqlCommand on the
 * supplied connection, enlists it in the supplied transaction, binds its arguments as named
 * parameters and runs the procedure named in CommandText. The write methods return their outcome
 * through the ref blad and info arguments, and pDokNota also hands back the id the procedure
 * settles on. The read methods return the procedure's rows as a DataTable, or every result set as
 * a DataSet for rDokNota. No state is kept between calls, so ordering and commit are left to
 * whoever holds the transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    class DokNota
    {

        public static void pDokNota(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 nota_id, DateTime data_wys, Int64 kontrahent_id, string kontrahent_nazwa, 
                                    string kontrahent_adres, string kontrahent_nip, string tresc_old, string tresc_new, string usr_wys, string usr_ins,
                                    Typy.DDokNotaDok dDokNotaDok, ref Int16 blad, ref String info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDokNota";
                // This must be the transaction open on this connection, or null when none is open.
                // SqlClient rejects a command whose transaction does not match the connection's
                // pending one.
                command.Transaction = transakcja;

                // This parameter is sent with the caller's current value and read back after
                // execution, unlike the plain inputs below.
                command.Parameters.AddWithValue("@nota_id", nota_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@data_wys", data_wys);
                command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                command.Parameters.AddWithValue("@kontrahent_nazwa", kontrahent_nazwa);
                command.Parameters.AddWithValue("@kontrahent_adres", kontrahent_adres);
                command.Parameters.AddWithValue("@kontrahent_nip", kontrahent_nip);
                command.Parameters.AddWithValue("@tresc_old", tresc_old);
                command.Parameters.AddWithValue("@tresc_new", tresc_new);
                command.Parameters.AddWithValue("@usr_wys", usr_wys);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);

                // A null or empty collection leaves @dDokNotaDok out of the call entirely, so the
                // procedure uses its own declared default. When the parameter is sent, the name
                // dbo.dDokNotaDok must match a table type on the server.
                if (dDokNotaDok != null && dDokNotaDok.Count > 0)
                {
                    SqlParameter dDokNotaDok_ = command.Parameters.AddWithValue("@dDokNotaDok", dDokNotaDok);
                    dDokNotaDok_.TypeName = "dbo.dDokNotaDok";
                    dDokNotaDok_.SqlDbType = System.Data.SqlDbType.Structured;
                }

                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                // Output strings longer than 250 characters arrive truncated.
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // The reader is opened, advanced once and closed before the outputs are read,
                // because SqlClient fills output parameters only after the reader is closed. Any
                // rows the procedure returns are discarded.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // These casts assume the procedure set all three outputs. A NULL arrives as DBNull
                // and makes the cast throw InvalidCastException.
                nota_id = (Int64)command.Parameters["@nota_id"].Value;
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (String)command.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Removes a record through pDokNota_del, passing usr_del along. Unlike pDokNota, nota_id
        /// is input only here, so only blad and info come back.
        /// </summary>
        public static void pDokNota_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 nota_id, string usr_del, ref Int16 blad, ref String info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDokNota_del";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@nota_id", nota_id);
                command.Parameters.AddWithValue("@usr_del", usr_del);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (String)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Runs pDokNota_close with the flag tryb and an optional structured list in DokNag of
        /// table type dbo.dDane. pDokNota_close_undo takes the same arguments in the same shape, so
        /// a change to one parameter list should be mirrored in the other.
        /// </summary>
        public static void pDokNota_close(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja,
                                      Int16 tryb, Typy.DDane DokNag, Int64 usr_id, string usr_ins,
                                      ref Int16 blad, ref String info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                // Raises the timeout to 300 seconds from the SqlCommand default of 30. On expiry
                // ExecuteReader throws, and blad and info are never assigned.
                command.CommandTimeout = 300;
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDokNota_close";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@tryb", tryb);

                // Omitted when null or empty, as in pDokNota, so the procedure falls back to its
                // declared default.
                if (DokNag != null && DokNag.Count > 0)
                {
                    SqlParameter DokNag_ = command.Parameters.AddWithValue("@DokNag", DokNag);
                    DokNag_.TypeName = "dbo.dDane";
                    DokNag_.SqlDbType = System.Data.SqlDbType.Structured;
                }
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (String)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Takes the same parameters as pDokNota_close and sends them to pDokNota_close_undo, with
        /// the same 300-second timeout and the same rule for an empty DokNag.
        /// </summary>
        public static void pDokNota_close_undo(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja,
                                      Int16 tryb, Typy.DDane DokNag, Int64 usr_id, string usr_ins,
                                      ref Int16 blad, ref String info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandTimeout = 300;
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDokNota_close_undo";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@tryb", tryb);

                if (DokNag != null && DokNag.Count > 0)
                {
                    SqlParameter DokNag_ = command.Parameters.AddWithValue("@DokNag", DokNag);
                    DokNag_.TypeName = "dbo.dDane";
                    DokNag_.SqlDbType = System.Data.SqlDbType.Structured;
                }
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (String)command.Parameters["@info"].Value;
            }
        }



        /// <summary>
        /// Returns the rows of the first result set of pDokNota_lst. All three ids are always sent,
        /// and how each one filters is decided inside the procedure. A procedure that returns no
        /// result set leaves an empty table with no columns.
        /// </summary>
        public static System.Data.DataTable pDokNota_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 nota_id, Int64 dokzak_id, Int64 kontrahent_id)
        {
            DataTable result = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDokNota_lst";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@nota_id", nota_id);
                command.Parameters.AddWithValue("@dokzak_id", dokzak_id);
                command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                // The adapter uses this command as its SelectCommand, so the query runs inside the
                // caller's transaction.
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(result);
                }
            }
            return result;
        }

        /// <summary>
        /// Loads the rows that pDokNota_lst_dok returns for one nota_id, under the caller's
        /// transaction.
        /// </summary>
        public static System.Data.DataTable pDokNota_lst_dok(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 nota_id)
        {
            DataTable result = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDokNota_lst_dok";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@nota_id", nota_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(result);
                }
            }
            return result;
        }

        /// <summary>
        /// Fills a DataSet rather than a DataTable so that every result set of rDokNota is kept.
        /// The tables are named Table, Table1 and so on, in the order the procedure returns them.
        /// </summary>
        public static System.Data.DataSet rDokNota(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 nota_id)
        {
            DataSet result = new DataSet();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "rDokNota";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@nota_id", nota_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(result);
                }
            }
            return result;
        }
    }
}
