/*
 * Wraps the srd_ procedures. srd_dokspr and srd_dokspr_fv return result rows and also copy header
 * values from output parameters into ref arguments. srd_dokspr_lst returns rows only, and
 * srd_dokspr_fisk returns nothing. All four methods bind the caller's transaction. The output
 * parameters are read after Fill, which has already run and closed its reader.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    internal class SRD
    {
        /// <summary>
        /// Output strings are truncated to the declared sizes (30, 50, 88, 13 and 20 characters).
        /// String outputs that come back NULL become null, while platnosc_typ_id has no such guard.
        /// </summary>
        public static DataTable srd_dokspr(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, ref string symbol, ref string usr_nazwa, ref string k_nazwa1, ref string k_nazwa2, ref string k_nip, ref string k_adres, ref long platnosc_typ_id, ref string platnosc) //Wspomaga wydruk Rzeczywistego Dokumentu Sprzedażowego (RDS)
        {
            DataTable dt_wyniki = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "srd_dokspr";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
                command.Parameters.Add("@symbol", SqlDbType.VarChar, 30);
                command.Parameters["@symbol"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@usr_nazwa", SqlDbType.VarChar, 50);
                command.Parameters["@usr_nazwa"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@k_nazwa1", SqlDbType.VarChar, 88);
                command.Parameters["@k_nazwa1"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@k_nazwa2", SqlDbType.VarChar, 88);
                command.Parameters["@k_nazwa2"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@k_nip", SqlDbType.VarChar, 13);
                command.Parameters["@k_nip"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@k_adres", SqlDbType.VarChar, 88);
                command.Parameters["@k_adres"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@platnosc_typ_id", SqlDbType.BigInt);
                command.Parameters["@platnosc_typ_id"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@platnosc", SqlDbType.VarChar, 20);
                command.Parameters["@platnosc"].Direction = ParameterDirection.Output;
                // Fill closes its reader before returning, so the output parameters are already
                // filled when they are read below.
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dt_wyniki);
                }
                // Using as string turns a DBNull result into null instead of throwing.
                symbol = command.Parameters["@symbol"].Value as string;
                usr_nazwa = command.Parameters["@usr_nazwa"].Value as string;
                k_nazwa1 = command.Parameters["@k_nazwa1"].Value as string;
                k_nazwa2 = command.Parameters["@k_nazwa2"].Value as string;
                k_nip = command.Parameters["@k_nip"].Value as string;
                k_adres = command.Parameters["@k_adres"].Value as string;
                // This direct cast throws InvalidCastException on NULL. By then the string ref
                // arguments above have already been assigned.
                platnosc_typ_id = (long)command.Parameters["@platnosc_typ_id"].Value;
                platnosc = command.Parameters["@platnosc"].Value as string;
                return dt_wyniki;
            }

        }

        /// <summary>
        /// Same outputs as srd_dokspr, plus platnosc_data and a stopka of up to 250 characters.
        /// </summary>
        public static DataTable srd_dokspr_fv(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, ref string symbol, ref string usr_nazwa, ref string k_nazwa1, ref string k_nazwa2, ref string k_nip, ref string k_adres, ref long platnosc_typ_id, ref string platnosc, ref DateTime platnosc_data, ref string stopka) // Wspomaga wydruk Faktury Sprzedażowej (z rozliczeń FV)
        {
            DataTable dt_wyniki = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "srd_dokspr_fv";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
                command.Parameters.Add("@symbol", SqlDbType.VarChar, 30);
                command.Parameters["@symbol"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@usr_nazwa", SqlDbType.VarChar, 50);
                command.Parameters["@usr_nazwa"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@k_nazwa1", SqlDbType.VarChar, 88);
                command.Parameters["@k_nazwa1"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@k_nazwa2", SqlDbType.VarChar, 88);
                command.Parameters["@k_nazwa2"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@k_nip", SqlDbType.VarChar, 13);
                command.Parameters["@k_nip"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@k_adres", SqlDbType.VarChar, 88);
                command.Parameters["@k_adres"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@platnosc_typ_id", SqlDbType.BigInt);
                command.Parameters["@platnosc_typ_id"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@platnosc", SqlDbType.VarChar, 20);
                command.Parameters["@platnosc"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@platnosc_data", SqlDbType.DateTime);
                command.Parameters["@platnosc_data"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@stopka", SqlDbType.VarChar, 250);
                command.Parameters["@stopka"].Direction = ParameterDirection.Output;
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dt_wyniki);
                }
                symbol = command.Parameters["@symbol"].Value as string;
                usr_nazwa = command.Parameters["@usr_nazwa"].Value as string;
                k_nazwa1 = command.Parameters["@k_nazwa1"].Value as string;
                k_nazwa2 = command.Parameters["@k_nazwa2"].Value as string;
                k_nip = command.Parameters["@k_nip"].Value as string;
                k_adres = command.Parameters["@k_adres"].Value as string;
                platnosc_typ_id = (long)command.Parameters["@platnosc_typ_id"].Value;
                platnosc = command.Parameters["@platnosc"].Value as string;
                // When the procedure returns NULL, platnosc_data is left untouched, so the
                // caller's value remains. Callers should set a known value before the call.
                if (command.Parameters["@platnosc_data"].Value is DateTime)
                    platnosc_data = (DateTime)command.Parameters["@platnosc_data"].Value;
                // A NULL here becomes null, and a value longer than 250 characters arrives
                // truncated.
                stopka = command.Parameters["@stopka"].Value as string;
                return dt_wyniki;
            }

        }

        /// <summary>
        /// Returns only rows, filtered by document and user id. No output parameters are read.
        /// </summary>
        public static DataTable srd_dokspr_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id, long usr_id) // Wspomaga wydruk Rzeczywistego Dokumentu Sprzedażowego (RDS)
        {
            DataTable dt_wyniki = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "srd_dokspr_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
                command.Parameters.AddWithValue("@usr_id", usr_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dt_wyniki);
                    return dt_wyniki;
                }
            }

        }

        /// <summary>
        /// Returns nothing and reads no outputs: the only row read is discarded, so any effect
        /// belongs to the procedure. ExecuteReader needs an open connection and a transaction
        /// matching any one pending on it.
        /// </summary>
        public static void srd_dokspr_fisk(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_id)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "srd_dokspr_fisk";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
            }
        }

    }
}
