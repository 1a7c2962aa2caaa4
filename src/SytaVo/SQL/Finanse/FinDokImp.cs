/*
 * Wraps four stored procedures as static calls on a shared connection and the caller's
 * transaction. The three write calls send their data and run the procedure through a reader that
 * is read once and then closed. They then copy the @blad smallint and @info text outputs into the
 * caller's ref arguments. A row collection is sent as a structured table-valued parameter only
 * when it holds rows. Output values become readable only after the reader is closed, so that order
 * must be kept in each write call; the list call fills and returns a DataTable instead.
 */
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL.Finanse
{
    class FinDokImp
    {

        /// <summary>
        /// Sends the rows as the server table type dbo.dFinDokImp together with usr_nazwa. blad and
        /// info are assigned only after the call and both casts succeed, so on an exception the
        /// caller's values stay as they were.
        /// </summary>
        public static void pFinDokImp(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, SytaVo.SQL.Typy.DFinDokImp  dFinDokImp, string usr_nazwa, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinDokImp";
                command.Transaction = transakcja;
                
                // A null or empty collection leaves the table parameter out entirely, so the
                // procedure is called without @dFinDokImp rather than with an empty table.
                if (dFinDokImp != null && dFinDokImp.Count > 0) 
                {
                    SqlParameter par = command.Parameters.AddWithValue("@dFinDokImp", dFinDokImp);
                    // Setting the type name and the Structured kind after AddWithValue overrides
                    // whatever type was inferred from the value. The name must match a table type
                    // defined on the server.
                    par.TypeName = "dbo.dFinDokImp";
                    par.SqlDbType = SqlDbType.Structured;
                }
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                // Outputs are declared with explicit types because they carry no input value to
                // infer from. @info is capped at 250 characters.
                command.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

                // The reader is opened only to run the procedure, and any rows it returns are
                // ignored. Closing it is what makes the output parameter values available.
                using (SqlDataReader odczyt = command.ExecuteReader())
                {
                    odczyt.Read();
                    odczyt.Close();
                }


                 // If the procedure leaves either output NULL, the value arrives as DBNull and
                 // these casts throw.
                 blad = (short)command.Parameters["@blad"].Value;
                 info = (string)command.Parameters["@info"].Value;


            }
        }


        /// <summary>
        /// Follows the same steps as pFinDokImp, but passes the rows to pFinDokImp_del as the table
        /// type dbo.dDane.
        /// </summary>
        public static void pFinDokImp_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, SytaVo.SQL.Typy.DDane dFinDokImp, string usr_nazwa, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinDokImp_del";
                command.Transaction = transakcja;

                if (dFinDokImp != null && dFinDokImp.Count > 0)
                {
                    SqlParameter par = command.Parameters.AddWithValue("@dFinDokImp", dFinDokImp);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                command.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

                using (SqlDataReader odczyt = command.ExecuteReader())
                {
                    odczyt.Read();
                    odczyt.Close();
                }


                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }


        /// <summary>
        /// Sends obiekt_id, usr_ins and, when it has rows, dOkres as a dbo.dDane table. Only the
        /// two outputs come back, and any rows are discarded.
        /// </summary>
        public static void pFinDokImpGet(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long obiekt_id, SytaVo.SQL.Typy.DDane dOkres, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinDokImpGet";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@obiekt_id", obiekt_id);
              
                if (dOkres != null && dOkres.Count > 0) 
                {
                    SqlParameter par = command.Parameters.AddWithValue("@dOkres", dOkres);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }


                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;



                using (SqlDataReader odczyt = command.ExecuteReader())
                {
                    odczyt.Read();
                    odczyt.Close();
                }

                 blad = (short)command.Parameters["@blad"].Value;
                 info = (string)command.Parameters["@info"].Value;


            }

        }


        /// <summary>
        /// The table starts empty, so a procedure that returns no rows yields an empty table rather
        /// than null.
        /// </summary>
        public static DataTable pFinDokImp_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, bool czy_findok)
        {

            DataTable dTable = new DataTable();

            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinDokImp_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@czy_findok", czy_findok);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    // Fill runs under the command's transaction, so the list sees uncommitted
                    // changes made earlier in that same transaction.
                    adapter.Fill(dTable);
                }

            }

            return dTable;
        }



    }
}
