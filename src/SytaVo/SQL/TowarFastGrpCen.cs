/*
 * Wraps three stored procedures for TowarFastGrpCen rows: save with an input-output id, delete by
 * id with the deleting user, and list by id and group id. Save and delete report their outcome
 * through @blad and a 250-character @info returned via ref arguments. Every call runs on the
 * caller's connection and transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    internal class TowarFastGrpCen
    {
        #region pTowarFastGrpCen
        /// <summary>
        /// Sends every column of the row as a typed parameter. AddWithValue infers the SQL type
        /// from each CLR type: DateTime goes as datetime, Int16 as smallint, and decimal as decimal
        /// with precision and scale taken from the value, for example 12.50m with scale 2.
        /// </summary>
        public static void pTowarFastGrpCen(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 fast_grp_cen_id, Int64 fast_grp_id, bool czy_aktywny, bool czy_prime, DateTime okres_od, DateTime okres_do, TimeSpan godz_od, TimeSpan godz_do, Int16 rodzaj_dnia, decimal cena, bool czy_cena_add, decimal rabat, decimal zaokr, Int16 zaokr_typ, string usr_ins, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowarFastGrpCen";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@fast_grp_cen_id", fast_grp_cen_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@fast_grp_id", fast_grp_id);
                command.Parameters.AddWithValue("@czy_aktywny", czy_aktywny);
                command.Parameters.AddWithValue("@czy_prime", czy_prime);
                command.Parameters.AddWithValue("@okres_od", okres_od);
                command.Parameters.AddWithValue("@okres_do", okres_do);
                // These TimeSpan values travel as SQL time, which holds only 00:00:00 to
                // 23:59:59.9999999, so a span of a day or more cannot be sent.
                command.Parameters.AddWithValue("@godz_od", godz_od);
                command.Parameters.AddWithValue("@godz_do", godz_do);
                command.Parameters.AddWithValue("@rodzaj_dnia", rodzaj_dnia);
                command.Parameters.AddWithValue("@cena", cena);
                command.Parameters.AddWithValue("@czy_cena_add", czy_cena_add);
                command.Parameters.AddWithValue("@rabat", rabat);
                command.Parameters.AddWithValue("@zaokr", zaokr);
                command.Parameters.AddWithValue("@zaokr_typ", zaokr_typ);
                // A null usr_ins makes SqlClient treat the parameter as not supplied rather than
                // sending NULL.
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // The result set is discarded. Closing the reader first is what lets the output
                // parameters below carry the procedure's values.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // The id comes back as the procedure left it. Any NULL output here throws
                // InvalidCastException, leaving the later ref arguments unchanged.
                fast_grp_cen_id = (Int64)command.Parameters["@fast_grp_cen_id"].Value;
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        #endregion pTowarFastGrpCen

        #region pTowarFastGrpCen_del
        public static void pTowarFastGrpCen_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 fast_grp_cen_id, string usr_del, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowarFastGrpCen_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@fast_grp_cen_id", fast_grp_cen_id);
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
                info = (string)command.Parameters["@info"].Value;
            }
        }
        #endregion pTowarFastGrpCen_del

        #region pTowarFastGrpCen_lst
        /// <summary>
        /// Returns the first result set of pTowarFastGrpCen_lst, filtered by the row id and the
        /// group id, as a DataTable.
        /// </summary>
        public static DataTable pTowarFastGrpCen_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 fast_grp_cen_id, Int64 fast_grp_id)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowarFastGrpCen_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@fast_grp_cen_id", fast_grp_cen_id);
                command.Parameters.AddWithValue("@fast_grp_id", fast_grp_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
					adapter.Fill(dataTable);
				}
			}
            return dataTable;
        }
        #endregion pTowarFastGrpCen_lst
    }
}
