/*
 * Calls the stored procedures for DokPrz documents: saving a header with its positions, deleting,
 * the _close and _close_undo procedures over a batch of headers, several lists, a summary keyed by
 * dokwyd_id and the rDokPrz report. Write calls return @blad and @info through ref arguments, read
 * only after the reader is closed. List and report calls fill a DataTable or DataSet through
 * SqlDataAdapter. Batches travel as table-valued parameters of server types dbo.dDokPoz and
 * dbo.dDane, and each is sent only when its collection is non-null and non-empty. Every command
 * runs on the caller's connection and transaction, and the class keeps no state.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using ZenriBex;

using SytaVo.SQL.Typy;

namespace SytaVo.SQL
{
    /// <summary>
    /// Biblioteka procedur składowanych [SPB4BS003]
    /// </summary>
    class DokPrz
    {
        /// <summary>
        /// Ustawia paramentry procedury składowanej pDokPrz
        /// </summary>
        public static void pDokPrz(RalberiaSQLConnection connection, SqlTransaction transakcja
            , ref long dokprz_id, long rodzaj_id, string symbol, DateTime data, string dostawa
            , long kontrahent_id, string kontrahent_nazwa, string kontrahent_adres, string kontrahent_nip, string kontrahent_pesel
            , string opis, string usr_ins
            , long usr_id, DDokPoz DokPoz
            , ref short blad, ref string info)
        {

            // The connection must be open before ExecuteReader runs below, and the command is
            // disposed when the block ends.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pDokPrz";
                cmd.Transaction = transakcja;
            
                // dokprz_id is InputOutput: after the call, the value the procedure writes back
                // replaces the caller's variable.
                cmd.Parameters.AddWithValue("@dokprz_id", dokprz_id ).Direction = System.Data.ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id );
                cmd.Parameters.AddWithValue("@symbol", symbol );
                // AddWithValue maps DateTime to SQL datetime, so a value before the year 1753,
                // such as DateTime.MinValue, is rejected by SqlClient before the call.
                cmd.Parameters.AddWithValue("@data", data );
                cmd.Parameters.AddWithValue("@dostawa", dostawa );
                // A null string among these has a null Value, which SqlClient leaves out of the
                // call, so the procedure treats it as not supplied.
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id );
                cmd.Parameters.AddWithValue("@kontrahent_nazwa", kontrahent_nazwa );
                cmd.Parameters.AddWithValue("@kontrahent_adres", kontrahent_adres );
                cmd.Parameters.AddWithValue("@kontrahent_nip", kontrahent_nip );
                cmd.Parameters.AddWithValue("@kontrahent_pesel", kontrahent_pesel );
                cmd.Parameters.AddWithValue("@opis", opis );
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins );
                cmd.Parameters.AddWithValue("@usr_id", usr_id );
                // Table Valued Parameters
                if (DokPoz != null && DokPoz.Count > 0)
                {
                    // Added only for a non-empty DokPoz. Otherwise the parameter is omitted, and
                    // SQL Server gives the procedure an empty table. TypeName must name the
                    // server's table type, and the collection's columns must match that type in
                    // order, or the call fails.
                    SqlParameter sqlParam = cmd.Parameters.AddWithValue("@DokPoz", DokPoz );
                    sqlParam.TypeName = "dbo.dDokPoz";
                    sqlParam.SqlDbType = System.Data.SqlDbType.Structured;
                }
           
                // @blad and @info are output-only, so their types are given explicitly; @info
                // holds at most 250 characters.
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250 ).Direction = System.Data.ParameterDirection.Output;
 
                // Output parameters are set only once the reader is closed, so the reader is
                // opened, read and closed before the values below are taken.
                using(SqlDataReader rdr = cmd.ExecuteReader())
                { 	
					rdr.Read();
                    rdr.Close();
				}	
            
				// If the procedure leaves any of these outputs unset, the DBNull value makes the
				// cast throw InvalidCastException, and the ref arguments keep their old values.
				dokprz_id = (long)cmd.Parameters["@dokprz_id"].Value;
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
           
                
            }

        }

        /// <summary>
        /// Ustawia paramentry procedury składowanej pDokPrz_del
        /// </summary>
        public static void pDokPrz_del(RalberiaSQLConnection connection, SqlTransaction transakcja
            , long dokprz_id, string symbol, DateTime data_dok
            , long usr_id, string usr_del
            , ref short blad, ref string info)
        {

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pDokPrz_del";
                cmd.Transaction = transakcja;
            
            
                // The identifier is sent together with the document's symbol and date and the
                // deleting user. data_dok is subject to the same datetime range as in pDokPrz.
                cmd.Parameters.AddWithValue("@dokprz_id", dokprz_id );
                cmd.Parameters.AddWithValue("@symbol", symbol );
                cmd.Parameters.AddWithValue("@data_dok", data_dok );
                cmd.Parameters.AddWithValue("@usr_id", usr_id );
                cmd.Parameters.AddWithValue("@usr_del", usr_del );
           
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250 ).Direction = System.Data.ParameterDirection.Output;
 
                // The same order as in pDokPrz applies: close the reader first, then read @blad
                // and @info.
                using(SqlDataReader rdr = cmd.ExecuteReader())
                { 	
					rdr.Read();
                    rdr.Close();
				}	
            
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
           
                
            }

        }

        /// <summary>
        /// Ustawia paramentry procedury składowanej pDokPrz_close
        /// </summary>
        public static void pDokPrz_close(RalberiaSQLConnection connection, SqlTransaction transakcja
            , DDane DokNag
            , long usr_id, string usr_ins
            , ref short blad, ref string info)
        {

            using (SqlCommand cmd = connection.CreateCommand())
            {
				// Allows 300 seconds instead of SqlClient's default of 30. A run past 300 seconds
				// ends in a SqlException.
				cmd.CommandTimeout = 300;
				
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pDokPrz_close";
                cmd.Transaction = transakcja;
            
                // Table Valued Parameters
                if (DokNag != null && DokNag.Count > 0)
                {
                    // DokNag goes as dbo.dDane only when it has rows. A null or empty batch leaves
                    // the parameter out, so the procedure sees an empty table.
                    SqlParameter sqlParam = cmd.Parameters.AddWithValue("@DokNag", DokNag );
                    sqlParam.TypeName = "dbo.dDane";
                    sqlParam.SqlDbType = System.Data.SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@usr_id", usr_id );
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins );
           
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250 ).Direction = System.Data.ParameterDirection.Output;
 
                // The outputs below become readable only after this reader is closed.
                using(SqlDataReader rdr = cmd.ExecuteReader())
                { 	
					rdr.Read();
                    rdr.Close();
				}	
            
				// An unset output would arrive as DBNull and make these casts throw.
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
           
                
            }

        }

        /// <summary>
        /// Ustawia paramentry procedury składowanej pDokPrz_close_undo
        /// </summary>
        public static void pDokPrz_close_undo(RalberiaSQLConnection connection, SqlTransaction transakcja
            , DDane DokNag
            , long usr_id, string usr_ins
            , ref short blad, ref string info)
        {

            using (SqlCommand cmd = connection.CreateCommand())
            {
				// Uses the same 300-second limit as pDokPrz_close. The two methods send identical
				// parameters and differ only in the procedure name.
				cmd.CommandTimeout = 300;
				
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pDokPrz_close_undo";
                cmd.Transaction = transakcja;
            
            
                // Table Valued Parameters
                if (DokNag != null && DokNag.Count > 0)
                {
                    // Omitted for a null or empty DokNag, exactly as in pDokPrz_close.
                    SqlParameter sqlParam = cmd.Parameters.AddWithValue("@DokNag", DokNag );
                    sqlParam.TypeName = "dbo.dDane";
                    sqlParam.SqlDbType = System.Data.SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@usr_id", usr_id );
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins );
           
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250 ).Direction = System.Data.ParameterDirection.Output;
 
                using(SqlDataReader rdr = cmd.ExecuteReader())
                { 	
					rdr.Read();
                    rdr.Close();
				}	
            
				// Read after the reader is closed, for the same reason as in the other write
				// calls.
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
           
                
            }

        }

        /// <summary>
        /// Ustawia paramentry procedury składowanej pDokPrz_lst
        /// </summary>
        public static DataTable pDokPrz_lst(RalberiaSQLConnection connection, SqlTransaction transakcja
            , long dokprz_id, long usr_id, long rodzaj_id, long kontrahent_id, DateTime? data_od, DateTime? data_do, string opis, long towar_id, string towar)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pDokPrz_lst";
                cmd.Transaction = transakcja;
            
            
                cmd.Parameters.AddWithValue("@dokprz_id", dokprz_id );
                cmd.Parameters.AddWithValue("@usr_id", usr_id );
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id );
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id );
                // A boxed null DateTime? would be a null Value, which SqlClient omits from the
                // call. Passing DBNull.Value instead sends SQL NULL explicitly. A non-null value
                // boxes to a plain DateTime, which AddWithValue sends as datetime.
                if (data_od != null)
                {
                    cmd.Parameters.AddWithValue("@data_od", data_od );
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_od", DBNull.Value);
                }
                if (data_do != null)
                {
                    cmd.Parameters.AddWithValue("@data_do", data_do );
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_do", DBNull.Value);
                }
                // opis and towar are passed as given. Unlike the dates above, a null string here
                // is left out of the call rather than sent as NULL.
                cmd.Parameters.AddWithValue("@opis", opis );
                cmd.Parameters.AddWithValue("@towar_id", towar_id );
                
                cmd.Parameters.AddWithValue("@towar", towar );
           
                // Fill opens a closed connection and restores its state afterwards. The
                // procedure's first result set becomes dt.
                using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                {
					sda.Fill(dt);
				}
           
                
                return dt;
            }

        }

        /// <summary>
        /// Ustawia paramentry procedury składowanej pDokPrz_lst_poz
        /// </summary>
        public static DataTable pDokPrz_lst_poz(RalberiaSQLConnection connection, SqlTransaction transakcja
            , DDane dDokPrz)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pDokPrz_lst_poz";
                cmd.Transaction = transakcja;
            
                // Table Valued Parameters
                if (dDokPrz != null && dDokPrz.Count > 0)
                {
                    // Without a non-empty dDokPrz no parameter is added, so the procedure runs
                    // with an empty table.
                    SqlParameter sqlParam = cmd.Parameters.AddWithValue("@dDokPrz", dDokPrz );
                    sqlParam.TypeName = "dbo.dDane";
                    sqlParam.SqlDbType = System.Data.SqlDbType.Structured;
                }
           
                using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                {
					sda.Fill(dt);
				}
           
                
                return dt;
            }

        }

        /// <summary>
        /// Ustawia paramentry procedury składowanej pDokWyd_lst_sum
        /// </summary>
        public static DataTable pDokWyd_lst_sum(RalberiaSQLConnection connection, SqlTransaction transakcja
            , long dokwyd_id)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pDokWyd_lst_sum";
                cmd.Transaction = transakcja;
            
            
                // A single dokwyd_id is the only input. dt's columns are whatever the procedure's
                // first result set declares.
                cmd.Parameters.AddWithValue("@dokwyd_id", dokwyd_id );
           
                using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                {
					sda.Fill(dt);
				}
           
                
                return dt;
            }

        }

        /// <summary>
        /// Ustawia paramentry procedury składowanej pDokPrzDokMag
        /// </summary>
        public static DataTable pDokPrzDokMag(RalberiaSQLConnection connection, SqlTransaction transakcja
            , DDane dDokPrz)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pDokPrzDokMag";
                cmd.Transaction = transakcja;
            
                // Table Valued Parameters
                if (dDokPrz != null && dDokPrz.Count > 0)
                {
                    // The batch is passed only when it has rows, as in pDokPrz_lst_poz.
                    SqlParameter sqlParam = cmd.Parameters.AddWithValue("@dDokPrz", dDokPrz );
                    sqlParam.TypeName = "dbo.dDane";
                    sqlParam.SqlDbType = System.Data.SqlDbType.Structured;
                }
           
                using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                {
					sda.Fill(dt);
				}
           
                
                return dt;
            }

        }

        /// <summary>
        /// Ustawia paramentry procedury składowanej pDokPrzDokMagPoz
        /// </summary>
        public static DataTable pDokPrzDokMagPoz(RalberiaSQLConnection connection, SqlTransaction transakcja
            , DDane dDokPrz, long magazyn_id
            , ref short blad, ref string info)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pDokPrzDokMagPoz";
                cmd.Transaction = transakcja;
            
                // Table Valued Parameters
                if (dDokPrz != null && dDokPrz.Count > 0)
                {
                    // Sent only when dDokPrz has rows. magazyn_id is always sent.
                    SqlParameter sqlParam = cmd.Parameters.AddWithValue("@dDokPrz", dDokPrz );
                    sqlParam.TypeName = "dbo.dDane";
                    sqlParam.SqlDbType = System.Data.SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@magazyn_id", magazyn_id );
           
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250 ).Direction = System.Data.ParameterDirection.Output;
 
				using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
				{
					sda.Fill(dt);
					
					// Fill has closed its reader by this point, so @blad and @info are already
					// set. An unset output would come back as DBNull and fail the cast, so no
					// table would be returned.
					blad = (short)cmd.Parameters["@blad"].Value;
					info = (string)cmd.Parameters["@info"].Value;
				}
			
                return dt;
            }

        }

        /// <summary>
        /// Ustawia paramentry procedury składowanej rDokPrz
        /// </summary>
        public static DataSet rDokPrz(RalberiaSQLConnection connection, SqlTransaction transakcja
            , long dokprz_id, long usr_id)
        {
            DataSet ds = new DataSet();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "rDokPrz";
                cmd.Transaction = transakcja;
            
            
                cmd.Parameters.AddWithValue("@dokprz_id", dokprz_id );
                cmd.Parameters.AddWithValue("@usr_id", usr_id );
           
                using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                {
					// Fill on a DataSet adds one table per result set, named Table, Table1, Table2
					// and so on in order. Callers therefore reach each part by position or by
					// those names.
					sda.Fill(ds);
				}
           
                
                return ds;
            }

        }


    }
}
