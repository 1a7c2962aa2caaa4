/*
 * Thin wrappers that run konto stored procedures, plus one parameterised query, on a
 * RalberiaSQLConnection. Each method builds a fresh SqlCommand, binds its arguments by name and
 * disposes the command before returning. Calls that change data join the caller's SqlTransaction
 * and return results through ref arguments. These are read from output parameters once the data
 * reader has closed, with @blad and @info carrying the procedure's status code and message. Lookup
 * calls attach no transaction and return a DataTable filled by SqlDataAdapter. Every member is
 * static and nothing is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL.Finanse
{
    class FinKonto
    {
        /// <summary>
        /// Sends tryb, the two konto ids and usr_ins to pFinKontoR inside the caller's transaction
        /// and reports the outcome through blad and info; no rows are consumed, and the reader only
        /// drives execution.
        /// </summary>
        public static void pFinKontoR(RalberiaSQLConnection connection, SqlTransaction transakcja, short tryb, long konto_id, long kontoR_id, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinKontoR";
                cmd.Transaction = transakcja;

                // AddWithValue infers the SQL type from the C# type, so tryb goes as smallint and
                // the ids as bigint; changing an argument's C# type changes what the procedure
                // receives.
                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@konto_id", konto_id);
                cmd.Parameters.AddWithValue("@kontoR_id", kontoR_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                // Output parameters need an explicit type, and a size for strings: a message
                // longer than 250 characters in @info comes back cut to that length.
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                
                // SqlClient fills output parameters only once the reader is closed, so Read and
                // Close must come before the values below are read; reading them earlier yields
                // nothing.
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                // The procedure must set both @blad and @info: a DBNull in either makes these
                // casts throw InvalidCastException, and the caller gets no status at all.
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Runs pFinKontoKonto for a konto, a plan position and skor_id inside the caller's
        /// transaction; there are no outputs, so a failure shows up only as a SqlException from
        /// ExecuteReader.
        /// </summary>
        public static void pFinKontoKonto(RalberiaSQLConnection connection, SqlTransaction transakcja, long konto_id, long plan_poz_id, long skor_id)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinKontoKonto";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@konto_id", konto_id);
                cmd.Parameters.AddWithValue("@plan_poz_id", plan_poz_id);
                cmd.Parameters.AddWithValue("@skor_id", skor_id);

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
            }
        }

        /// <summary>
        /// Returns the rows pFinKontoWybor yields for plan_id, or an empty table when there are
        /// none. No transaction is attached, so this runs outside any transaction the caller holds,
        /// and SqlClient rejects such a command while the connection has a pending local
        /// transaction.
        /// </summary>
        public static DataTable pFinKontoWybor(RalberiaSQLConnection connection, long plan_id)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                DataTable tabela = new DataTable();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinKontoWybor";

                cmd.Parameters.AddWithValue("@plan_id", plan_id);

                // Fill opens the connection if it is closed and closes it again afterwards; an
                // already open connection is left open.
                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd))
                {
                    dataAdapter.Fill(tabela);
                }
                return tabela;
            }
        }

        /// <summary>
        /// Identical to pFinKontoWybor apart from the extra kontoX_id; as there, an empty table
        /// means no rows, not an error.
        /// </summary>
        public static DataTable pFinKontoWyborX(RalberiaSQLConnection connection, long plan_id, long kontoX_id)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                DataTable tabela = new DataTable();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinKontoWyborX";

                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@kontoX_id", kontoX_id);

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd))
                {
                    dataAdapter.Fill(tabela);
                }
                return tabela;
            }
        }

        public static DataTable pFinKontoWyborXD(RalberiaSQLConnection connection, ref long plan_id, long kontoX_id, DateTime data)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                DataTable tabela = new DataTable();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinKontoWyborXD";

                // InputOutput sends the caller's plan_id and lets the procedure return a different
                // one in the same parameter.
                cmd.Parameters.AddWithValue("@plan_id", plan_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@kontoX_id", kontoX_id);
                cmd.Parameters.AddWithValue("@data", data);

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd))
                {
                    dataAdapter.Fill(tabela);
                }

                // Output values are in place once Fill has finished. Anything other than a long,
                // such as DBNull, resets plan_id to 0 rather than keeping the caller's value: for
                // example, sending 7 and getting NULL back leaves plan_id at 0.
                if (cmd.Parameters["@plan_id"].Value is long)
                {
                    plan_id = (long)cmd.Parameters["@plan_id"].Value;
                }
                else
                {
                    plan_id = 0;
                }

                return tabela;
            }
        }

        /// <summary>
        /// Fills a table from pFinKontoWyborZmn for plan_id, outside any transaction.
        /// </summary>
        public static DataTable pFinKontoWyborZmn(RalberiaSQLConnection connection, long plan_id)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                DataTable tabela = new DataTable();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinKontoWyborZmn";

                cmd.Parameters.AddWithValue("@plan_id", plan_id);

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd))
                {
                    dataAdapter.Fill(tabela);
                }
                return tabela;
            }
        }

        /// <summary>
        /// Calls pFinKontoGet in the caller's transaction and returns konto, nazwa, the konto,
        /// kontrahent and pracownik ids, and the status, all through ref arguments.
        /// </summary>
        public static void pFinKontoGet(RalberiaSQLConnection connection, SqlTransaction transakcja, long plan_id, DFinKonto dKontoX, ref long konto_id, ref string konto, ref string nazwa, ref long kontrahent_id, ref long pracownik_id, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinKontoGet";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                // A null or empty dKontoX is left out entirely, so the procedure runs without
                // @dKontoX; a non-empty one is sent as a table-valued parameter.
                if (dKontoX != null && dKontoX.Count > 0)
                {
                    // Setting SqlDbType to Structured and naming the server type is what makes
                    // SqlClient send the collection as a table-valued parameter; the name must
                    // match the table type defined on the server.
                    var dFinKonto = cmd.Parameters.AddWithValue("@dKontoX", dKontoX);
                    dFinKonto.TypeName = "dbo.dFinKonto";
                    dFinKonto.SqlDbType = SqlDbType.Structured;
                }

                // These sizes bound what comes back: a konto longer than 150 characters or a nazwa
                // longer than 1000 would arrive truncated.
                cmd.Parameters.Add("@konto_id", SqlDbType.BigInt);
                cmd.Parameters["@konto_id"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@konto", SqlDbType.VarChar, 150);
                cmd.Parameters["@konto"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@nazwa", SqlDbType.VarChar, 1000);
                cmd.Parameters["@nazwa"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@kontrahent_id", SqlDbType.BigInt);
                cmd.Parameters["@kontrahent_id"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@pracownik_id", SqlDbType.BigInt);
                cmd.Parameters["@pracownik_id"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                // Each id is copied only when the procedure returned a long. On DBNull the ref
                // argument keeps whatever the caller passed in, so a stale id survives unless the
                // caller resets it first.
                if (cmd.Parameters["@konto_id"].Value is long)
                {
                    konto_id = (long)cmd.Parameters["@konto_id"].Value;
                }
                // konto and nazwa are cast without a check, so the procedure must return non-null
                // strings; a DBNull throws here, after konto_id may already have been assigned.
                konto = (string)cmd.Parameters["@konto"].Value;
                nazwa = (string)cmd.Parameters["@nazwa"].Value;

                if (cmd.Parameters["@kontrahent_id"].Value is long)
                {
                    kontrahent_id = (long)cmd.Parameters["@kontrahent_id"].Value;
                }
                if (cmd.Parameters["@pracownik_id"].Value is long)
                {
                    pracownik_id = (long)cmd.Parameters["@pracownik_id"].Value;
                }
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Returns the rows of pFinKontoGetX for one konto_id, outside any transaction.
        /// </summary>
        public static DataTable pFinKontoGetX(RalberiaSQLConnection connection, long konto_id)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                DataTable tabela = new DataTable();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinKontoGetX";

                cmd.Parameters.AddWithValue("@konto_id", konto_id);

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd))
                {
                    dataAdapter.Fill(tabela);
                }
                return tabela;
            }
        }

        /// <summary>
        /// Fills the caller's DataSet rather than returning a table, inside the caller's
        /// transaction.
        /// </summary>
        public static void rFinKontoR(RalberiaSQLConnection connection, SqlTransaction transakcja, long plan_id, long plan_poz_id, DataSet ds)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rFinKontoR";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@plan_poz_id", plan_poz_id);

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd))
                {
                    // Maps the first result set to a table named KontoR. If ds already has that
                    // table, Fill adds rows to it, merging by primary key when one is defined; any
                    // further result sets would land in default-named tables such as Table1.
                    dataAdapter.TableMappings.Add("Table", "KontoR");
                    dataAdapter.Fill(ds);
                }
            }
        }

        /// <summary>
        /// Looks up dbo.FinKonto rows that match plan_id and konto exactly, using plain text rather
        /// than a stored procedure. The result is empty when nothing matches and may hold several
        /// rows if konto repeats within a plan.
        /// </summary>
        public static DataTable GetKontoByKonto(RalberiaSQLConnection connection, long plan_id, string konto)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                DataTable tabela = new DataTable();

                // CommandType stays at its default, Text. Values go in only as parameters, so
                // konto is never spliced into the SQL; a null konto counts as not supplied, and
                // the query then fails.
                cmd.CommandText = @"
SELECT * 
FROM dbo.FinKonto 
WHERE plan_id=@plan_id AND konto=@konto";

                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@konto", konto);

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd))
                {
                    dataAdapter.Fill(tabela);
                }
                return tabela;
            }
        }

        /// <summary>
        /// Passes a konto string and the czy_format flag to pFinKontoStringDekret, outside any
        /// transaction, and receives a status plus ten bigint ids, konto0_id through konto9_id.
        /// </summary>
        public static void pFinKontoStringDekret(RalberiaSQLConnection connection, long plan_id, string konto, bool czy_format, ref short blad, ref string info, ref long konto0_id, ref long konto1_id, ref long konto2_id, ref long konto3_id, ref long konto4_id, ref long konto5_id, ref long konto6_id, ref long konto7_id, ref long konto8_id, ref long konto9_id)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinKontoStringDekret";

                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@konto", konto);
                cmd.Parameters.AddWithValue("@czy_format", czy_format);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@konto0_id", SqlDbType.BigInt);
                cmd.Parameters["@konto0_id"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@konto1_id", SqlDbType.BigInt);
                cmd.Parameters["@konto1_id"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@konto2_id", SqlDbType.BigInt);
                cmd.Parameters["@konto2_id"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@konto3_id", SqlDbType.BigInt);
                cmd.Parameters["@konto3_id"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@konto4_id", SqlDbType.BigInt);
                cmd.Parameters["@konto4_id"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@konto5_id", SqlDbType.BigInt);
                cmd.Parameters["@konto5_id"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@konto6_id", SqlDbType.BigInt);
                cmd.Parameters["@konto6_id"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@konto7_id", SqlDbType.BigInt);
                cmd.Parameters["@konto7_id"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@konto8_id", SqlDbType.BigInt);
                cmd.Parameters["@konto8_id"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@konto9_id", SqlDbType.BigInt);
                cmd.Parameters["@konto9_id"].Direction = ParameterDirection.Output;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
                // Unlike pFinKontoGet, all ten ids are cast without a null check, so the procedure
                // must set every one of them. A single DBNull throws InvalidCastException after
                // blad and info are assigned but before the remaining ids are.
                konto0_id = (long)cmd.Parameters["@konto0_id"].Value;
                konto1_id = (long)cmd.Parameters["@konto1_id"].Value;
                konto2_id = (long)cmd.Parameters["@konto2_id"].Value;
                konto3_id = (long)cmd.Parameters["@konto3_id"].Value;
                konto4_id = (long)cmd.Parameters["@konto4_id"].Value;
                konto5_id = (long)cmd.Parameters["@konto5_id"].Value;
                konto6_id = (long)cmd.Parameters["@konto6_id"].Value;
                konto7_id = (long)cmd.Parameters["@konto7_id"].Value;
                konto8_id = (long)cmd.Parameters["@konto8_id"].Value;
                konto9_id = (long)cmd.Parameters["@konto9_id"].Value;
            }
        }
    }
}
