/*
 * Wraps three stored procedures, pMagazyn, pMagazyn_del and pMagazyn_lst, that save, remove and
 * list records keyed by magazyn_id. The save and remove calls run in a caller-supplied transaction
 * and send their arguments by name. They return a status code and message through the @blad and
 * @info output parameters, which are read after the reader closes. pMagazyn also hands the key
 * back through magazyn_id, while the list call returns rows as a DataTable.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    class Magazyn
    {
        #region CRUD commands

        /// <summary>
        /// Sends every flag and msklad value to pMagazyn and replaces magazyn_id with the value the
        /// procedure returns. Strings are passed as given; a null string leaves its parameter's
        /// Value null, which SqlClient treats as not supplied rather than as SQL NULL.
        /// </summary>
        public static void pMagazyn
                            (ZenriBex.RalberiaSQLConnection connection,
                            SqlTransaction transakcja,
                            ref Int64 magazyn_id,
                            Boolean aktywny,
                            String symbol,
                            String nazwa,
                            String konto,
                            Boolean czy_magmat,
                            Boolean czy_magprd,
                            Boolean czy_magwyr,
                            Boolean czy_partia_add,
                            Boolean czy_pozabil,
                            Int16 msklad,
                            String msklad1,
                            String msklad2,
                            String msklad3,
                            String msklad4,
                            String msklad5,
                            String mskladm,
                            ref Int16 blad,
                            ref String info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pMagazyn";
                command.Transaction = transakcja;

                // AddWithValue infers BigInt from the Int64 argument, so the returned value
                // unboxes as Int64 below. The InputOutput direction lets the procedure overwrite
                // the key.
                command.Parameters.AddWithValue("@magazyn_id", magazyn_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@aktywny", aktywny);
                command.Parameters.AddWithValue("@symbol", symbol);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@czy_magmat", czy_magmat);
                command.Parameters.AddWithValue("@czy_magprd", czy_magprd);
                command.Parameters.AddWithValue("@czy_magwyr", czy_magwyr);
                command.Parameters.AddWithValue("@czy_partia_add", czy_partia_add);
                command.Parameters.AddWithValue("@czy_pozabil", czy_pozabil);
                // konto is added in a different position than in the signature. For stored
                // procedures SqlClient binds parameters by name, so the order here does not
                // matter.
                command.Parameters.AddWithValue("@konto", konto);
                command.Parameters.AddWithValue("@msklad", msklad);
                command.Parameters.AddWithValue("@msklad1", msklad1);
                command.Parameters.AddWithValue("@msklad2", msklad2);
                command.Parameters.AddWithValue("@msklad3", msklad3);
                command.Parameters.AddWithValue("@msklad4", msklad4);
                command.Parameters.AddWithValue("@msklad5", msklad5);
                command.Parameters.AddWithValue("@mskladm", mskladm);

                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                // Closing the reader first is needed, since SqlClient fills output values only
                // after the results are consumed.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                // Throws InvalidCastException if the procedure returns NULL for @magazyn_id, since
                // Value would then be DBNull.
                magazyn_id = (Int64)command.Parameters["@magazyn_id"].Value;

                blad = (Int16)command.Parameters["@blad"].Value;
                info = (String)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Passes the key, symbol and usr_nazwa to pMagazyn_del inside the transaction. The result
        /// is known only from blad and info.
        /// </summary>
        public static void pMagazyn_del
                            (ZenriBex.RalberiaSQLConnection connection,
                            SqlTransaction transakcja,
                            Int64 magazyn_id,
                            String symbol,
                            String usr_nazwa,
                            ref Int16 blad,
                            ref String info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pMagazyn_del";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@magazyn_id", magazyn_id);
                command.Parameters.AddWithValue("@symbol", symbol);
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);

                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                // Same DBNull rule as in the save call: a NULL @blad or @info makes these casts
                // throw.
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (String)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Runs pMagazyn_lst without a transaction and returns its first result set as a new
        /// DataTable; an empty table means no rows matched.
        /// </summary>
        public static DataTable pMagazyn_lst(ZenriBex.RalberiaSQLConnection connection, Int64 magazyn_id)
        {
            DataTable resultTable = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pMagazyn_lst";
                command.Parameters.AddWithValue("@magazyn_id", magazyn_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(resultTable);
                }
            }
            return resultTable;
        }
        #endregion
    }
}
