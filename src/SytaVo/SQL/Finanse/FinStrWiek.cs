/*
 * Saves, lists and deletes records that carry a name and a day range (dni_od to dni_do), and runs
 * two report procedures. The save and the delete send their inputs, close the reader, then copy
 * @blad and @info into ref arguments. The list call and rFinStrWiek return a new DataTable, while
 * rFinStrWiekAll fills a DataSet the caller supplies. All commands are bound to the caller's
 * transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL.Finanse
{
    internal class FinStrWiek
    {
        /// <summary>
        /// Sends the name, the day range and the user to pFinStrWiek. dni_od and dni_do are Int16,
        /// so each bound is limited to 32767. They are passed through without this method comparing
        /// one to the other.
        /// </summary>
        public static void pFinStrWiek(
            RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 finwiek_id,
            String nazwa, Int16 dni_od, Int16 dni_do, 
            String usr_ins,
            ref Int16 blad, ref string info)
        {
            using (SqlCommand Command = connection.CreateCommand())
            {
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "pFinStrWiek";
                Command.Transaction = transakcja;
                // This overload binds finwiek_id as the value, typed bigint from the Int64. The
                // next line makes the parameter InputOutput, so the procedure's id replaces the
                // caller's variable after the call.
                Command.Parameters.Add("@finwiek_id", finwiek_id);
                Command.Parameters["@finwiek_id"].Direction = ParameterDirection.InputOutput;
                Command.Parameters.AddWithValue("@nazwa", nazwa);
                Command.Parameters.AddWithValue("@dni_od", dni_od);
                Command.Parameters.AddWithValue("@dni_do", dni_do);
                Command.Parameters.AddWithValue("@usr_ins", usr_ins);
                Command.Parameters.Add("@blad", SqlDbType.SmallInt);
                Command.Parameters["@blad"].Direction = ParameterDirection.Output;
                Command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                Command.Parameters["@info"].Direction = ParameterDirection.Output;
                // Closing the reader first is what makes the output values readable below.
                using (SqlDataReader oReaderCustom = Command.ExecuteReader())
                {
                    oReaderCustom.Read();
                    oReaderCustom.Close();
                }
                finwiek_id = (Int64)Command.Parameters["@finwiek_id"].Value;
                blad = (Int16)Command.Parameters["@blad"].Value;
                info = (String)Command.Parameters["@info"].Value;
            }
        }

        public static DataTable pFinStrWiek_lst(
            RalberiaSQLConnection connection, SqlTransaction transakcja, 
            Int64 finwiek_id)
        {
            // The DataTable is created inside the using block and returned from it. Only the
            // command is disposed; the table stays usable by the caller.
            using (SqlCommand command = connection.CreateCommand())
            {
                DataTable dt = new DataTable();
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinStrWiek_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@finwiek_id", finwiek_id);
                using (SqlDataAdapter o = new SqlDataAdapter(command))
                {
                    o.Fill(dt);
                }
                return dt;
            }
        }


        public static void pFinStrWiek_del(
            RalberiaSQLConnection connection, SqlTransaction transakcja,
            Int64 finwiek_id,
            string nazwa,
            String usr_del,
            ref Int16 blad, ref string info)
        {
            using (SqlCommand Command = connection.CreateCommand())
            {
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "pFinStrWiek_del";
                Command.Transaction = transakcja;
                Command.Parameters.AddWithValue("@finwiek_id", finwiek_id);
                Command.Parameters.AddWithValue("@nazwa", nazwa);
                Command.Parameters.AddWithValue("@usr_del", usr_del);
                Command.Parameters.Add("@blad", SqlDbType.SmallInt);
                Command.Parameters["@blad"].Direction = ParameterDirection.Output;
                Command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                Command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader oReaderCustom = Command.ExecuteReader())
                {
                    oReaderCustom.Read();
                    oReaderCustom.Close();
                }
                blad = (Int16)Command.Parameters["@blad"].Value;
                info = (String)Command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Runs rFinStrWiekAll for the given date and writes into the caller's DataSet, returning
        /// nothing.
        /// </summary>
        public static void rFinStrWiekAll(
            RalberiaSQLConnection connection, SqlTransaction transakcja,
            DateTime data,
            DataSet ds)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "rFinStrWiekAll";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@data", data);
                using (SqlDataAdapter o = new SqlDataAdapter(command))
                {
                    // Only the first result set is renamed, to WiekAll; a second one would still
                    // land in Table1. If ds already holds a WiekAll table, Fill adds rows to it
                    // rather than replacing them, so filling the same DataSet twice duplicates
                    // rows unless that table has a primary key.
                    o.TableMappings.Add("Table", "WiekAll");
                    o.Fill(ds);
                }
            }
        }

        /// <summary>
        /// Returns one table from rFinStrWiek for the czy_naleznosc flag and the date. dKontrahent
        /// is sent as a dbo.dDane table-valued parameter only when it has rows; otherwise the
        /// procedure receives an empty table.
        /// </summary>
        public static DataTable rFinStrWiek(RalberiaSQLConnection connection, SqlTransaction transakcja,
            bool czy_naleznosc, DateTime data, DDane dKontrahent)
        {
            DataTable dt = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "rFinStrWiek";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@czy_naleznosc", czy_naleznosc);
                command.Parameters.AddWithValue("@data", data);
                if (dKontrahent != null && dKontrahent.Count > 0)
                {
                    SqlParameter parametrDane = command.Parameters.AddWithValue("@dKontrahent", dKontrahent);
                    parametrDane.TypeName = "dbo.dDane";
                    parametrDane.SqlDbType = SqlDbType.Structured;
                }
                using (SqlDataAdapter o = new SqlDataAdapter(command))
                {
                    o.Fill(dt);
                }
            }
            return dt;
        }
    }
}
