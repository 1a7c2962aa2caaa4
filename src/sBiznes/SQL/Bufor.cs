/*
 * Calls six stored procedures of the pBufor family, each through its own SqlCommand created on the
 * caller's connection and enlisted in the caller's transaction, so several calls can commit or
 * roll back together. The writing methods send their inputs as parameters and hand back what the
 * procedure reports (ids, @blad, @info, and for pBuforZakup also @status and @ilosc) through ref
 * arguments. Those ref arguments are copied from output parameters once the reader is closed. The
 * two list methods return rows through a SqlDataAdapter instead. No state is kept between calls.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using SytaVo.SQL.Typy;

namespace sBiznes.SQL
{
    /// <summary>
    /// Holds no instance state: every member is a constant or a static method.
    /// </summary>
    class Bufor
    {
        /// <summary>
        /// Fixed values -1 and 0, typed long like the bufor_id_nad parameter of pBufor and the ref
        /// bufor_id_nad of pBuforNew.
        /// </summary>
        public const long BUFOR_ID_NAD_ZAKUP = -1;
        public const long BUFOR_ID_NAD_SPRZEDAZ = 0;

        public static void pBufor(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, ref long bufor_id, long bufor_id_nad, long usr_id, long magazyn_id, long towar_id, string towar, decimal ilosc, long jm_id, decimal cenbaz, decimal cena, decimal rabat, decimal cenan, decimal cenab, long vat_id, decimal vat_prc, decimal netto, decimal vat, decimal brutto, string opis, string usr_ins, SytaVo.SQL.Typy.DDokPozP DokPozP, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pBufor";

                // Must be the transaction open on this connection, if there is one; SqlCommand
                // throws InvalidOperationException when the connection has a pending local
                // transaction that the command is not given. Null is accepted when no transaction
                // is open.
                command.Transaction = transakcja; 

                // InputOutput: the caller's bufor_id goes in, and the procedure's value comes back
                // in the same parameter; AddWithValue infers BigInt from the long.
                command.Parameters.AddWithValue("@bufor_id", bufor_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@bufor_id_nad", bufor_id_nad);
                command.Parameters.AddWithValue("@usr_id", usr_id);

                command.Parameters.AddWithValue("@magazyn_id", magazyn_id);
                command.Parameters.AddWithValue("@towar_id", towar_id);
                command.Parameters.AddWithValue("@towar", towar);
                command.Parameters.AddWithValue("@ilosc", ilosc);
                command.Parameters.AddWithValue("@jm_id", jm_id);
                command.Parameters.AddWithValue("@cenbaz", cenbaz);
                command.Parameters.AddWithValue("@cena", cena);
                command.Parameters.AddWithValue("@rabat", rabat);
                command.Parameters.AddWithValue("@cenan", cenan);
                command.Parameters.AddWithValue("@cenab", cenab);
                command.Parameters.AddWithValue("@vat_id", vat_id);
                command.Parameters.AddWithValue("@vat_prc", vat_prc);
                command.Parameters.AddWithValue("@netto", netto);
                command.Parameters.AddWithValue("@vat", vat);
                command.Parameters.AddWithValue("@brutto", brutto);
                // A null opis, towar or usr_ins leaves Value as null rather than DBNull.Value.
                // SqlClient then does not send that parameter at all, so the procedure sees it as
                // not supplied.
                command.Parameters.AddWithValue("@opis", opis);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);

                // The table-valued parameter is added only when there is at least one row; with
                // null or an empty collection, @DokPozP is left out of the call entirely.
                if (DokPozP != null && DokPozP.Count > 0)
                {
                    SqlParameter param = command.Parameters.AddWithValue("@DokPozP", DokPozP);
                    // TypeName must name the user-defined table type on the server and SqlDbType
                    // must be Structured, or SqlClient cannot send the collection as a
                    // table-valued parameter.
                    param.TypeName = "dbo.dDokPozP";
                    param.SqlDbType = SqlDbType.Structured;
                }    

                // @blad and @info are output-only; @info is sized 250, so longer text from the
                // procedure comes back cut to 250 characters.
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                // A reader with one Read is used to run the procedure: any rows it selects are
                // skipped, and the Read result is not checked, so an empty result is fine.
                using (SqlDataReader sqlReader = command.ExecuteReader())
                {
                    sqlReader.Read();
                    sqlReader.Close();
                }
                // Outputs are read only here, after the reader is closed, because SqlClient does
                // not fill output parameters while the reader is open. Each cast needs a non-NULL
                // value: a NULL arrives as DBNull, and the cast throws InvalidCastException.
                bufor_id = (long)command.Parameters["@bufor_id"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        public static void pBufor_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long bufor_id, long usr_id, string usr_ins, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pBufor_del";

                command.Transaction = transakcja; 

                command.Parameters.AddWithValue("@bufor_id", bufor_id);
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader sqlReader = command.ExecuteReader())
                {
                    sqlReader.Read();
                    sqlReader.Close();
                }
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        public static void pBuforNew(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, ref long bufor_id_nad, string naglowek, SytaVo.SQL.Typy.DDane dBuforGet, long usr_id, string usr_ins, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pBuforNew";

                command.Transaction = transakcja;

                // InputOutput as in pBufor: whatever the caller passes is sent, then replaced by
                // the procedure's value at the end of the method.
                command.Parameters.AddWithValue("@bufor_id_nad", bufor_id_nad).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@naglowek", naglowek);

                // Same rule as @DokPozP: dBuforGet is sent only when it has rows, and dbo.dDane
                // must match the server's table type.
                if (dBuforGet != null && dBuforGet.Count > 0)
                {
                    SqlParameter param = command.Parameters.AddWithValue("@dBuforGet", dBuforGet);
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = SqlDbType.Structured;
                }

                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader sqlReader = command.ExecuteReader())
                {
                    sqlReader.Read();
                    sqlReader.Close();
                }

                bufor_id_nad = (long)command.Parameters["@bufor_id_nad"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Asks pBuforZakup about one towar_id and returns four values, all through output
        /// parameters; the incoming values of bufor_id, status, info and ilosc are never sent, only
        /// overwritten.
        /// </summary>
        public static void pBuforZakup(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long towar_id, ref long bufor_id, ref string status, ref string info, ref decimal ilosc)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pBuforZakup";

                command.Transaction = transakcja; 

                command.Parameters.AddWithValue("@towar_id", towar_id);
                // Unlike the other methods, @bufor_id here is output-only; it is declared BigInt
                // so that it reads back as a long for the cast below.
                command.Parameters.Add("@bufor_id", SqlDbType.BigInt);
                command.Parameters["@bufor_id"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@status", SqlDbType.VarChar, 100);
                command.Parameters["@status"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // Money keeps four decimal places, so the quantity returned in ilosc has at most
                // four fractional digits.
                command.Parameters.Add("@ilosc", SqlDbType.Money);
                command.Parameters["@ilosc"].Direction = ParameterDirection.Output;

                using (SqlDataReader sqlReader = command.ExecuteReader())
                {
                    sqlReader.Read();
                    sqlReader.Close();
                }
                // Assigned in order, so a NULL output stops the sequence part way: if @status is
                // NULL, bufor_id has already been updated, the status cast throws, and status,
                // info and ilosc keep the caller's values.
                bufor_id = (long)command.Parameters["@bufor_id"].Value;
                status = (string)command.Parameters["@status"].Value;
                info = (string)command.Parameters["@info"].Value;
                ilosc = (decimal)command.Parameters["@ilosc"].Value;
            }
        }

        /// <summary>
        /// Returns every result set of pBufor_lst as its own table in a new DataSet, named Table,
        /// Table1 and so on by the adapter; how usr_id, bufor_id and bufor_id_nad filter the rows
        /// is up to the procedure.
        /// </summary>
        public static System.Data.DataSet  pBufor_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long usr_id, long bufor_id, long bufor_id_nad)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pBufor_lst";

                command.Transaction = transakcja; 

                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@bufor_id", bufor_id);
                command.Parameters.AddWithValue("@bufor_id_nad", bufor_id_nad);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    // Fill opens the connection if it is closed and closes it afterwards; with a
                    // transaction set, the connection is already open and stays open.
                    adapter.Fill(ds);
                }
            }
            return ds;
        }

        /// <summary>
        /// Returns the rows of pBufor_lst_partia for one bufor_id and towar_id as a single
        /// DataTable.
        /// </summary>
        public static System.Data.DataTable pBufor_lst_partia(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long bufor_id, long towar_id)
        {
            System.Data.DataTable tabela = new System.Data.DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pBufor_lst_partia";

                command.Transaction = transakcja; 

                command.Parameters.AddWithValue("@bufor_id", bufor_id);
                command.Parameters.AddWithValue("@towar_id", towar_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    // Filling a DataTable keeps only the first result set, and any later sets are
                    // dropped. With no rows, the table still comes back with its columns but
                    // empty.
                    adapter.Fill(tabela);
                }
            }
            return tabela;
        }
    }
}
