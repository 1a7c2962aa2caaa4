/*
 * Calls three stored procedures for DokPrz document kinds: a save that writes back rodzaj_id, a
 * delete and a list. Save and delete bind their arguments and run through a reader that is closed
 * before the @blad and @info outputs are read. They return those outputs through ref arguments.
 * The list fills a DataTable through SqlDataAdapter. Every call uses the caller's connection and
 * transaction, and the class holds no state.
 */
using System.Data;
using System.Data.SqlClient;

using ZenriBex;

namespace SytaVo.SQL
{
    /// <summary>
    /// Biblioteka procedur składowanych [SPB4BS003]
    /// </summary>
    class DokPrzRodz
    {
        /// <summary>
        /// Ustawia paramentry procedury składowanej pDokPrzRodz
        /// </summary>
        public static void pDokPrzRodz(RalberiaSQLConnection connection, SqlTransaction transakcja
            , ref long rodzaj_id, bool aktywny, string nazwa, string maska, short numer_dl, string numer_zn
            , short sort
            , ref short blad, ref string info)
        {

            // The connection must be open, because ExecuteReader below does not open it.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pDokPrzRodz";
                cmd.Transaction = transakcja;
            
                // rodzaj_id travels both ways: after the call, the caller's variable holds the
                // procedure's value.
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id ).Direction = System.Data.ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@aktywny", aktywny );
                cmd.Parameters.AddWithValue("@nazwa", nazwa );
                cmd.Parameters.AddWithValue("@maska", maska );
                // numer_dl is a short, so AddWithValue sends it as SmallInt. maska and numer_zn
                // are strings, and a null one is left out of the call.
                cmd.Parameters.AddWithValue("@numer_dl", numer_dl );
                cmd.Parameters.AddWithValue("@numer_zn", numer_zn );
                cmd.Parameters.AddWithValue("@sort", sort );
           
                // @info is sized at 250 characters, so longer text is cut to that length.
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250 ).Direction = System.Data.ParameterDirection.Output;
 
                // SqlClient fills output parameters only after the reader is closed, so the reader
                // is closed before they are read.
                using(SqlDataReader rdr = cmd.ExecuteReader())
                { 	
					rdr.Read();
                    rdr.Close();
				}	
            
				// An output the procedure leaves unset comes back as DBNull, and these casts then
				// throw InvalidCastException.
				rodzaj_id = (long)cmd.Parameters["@rodzaj_id"].Value;
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
           
                
            }

        }

        /// <summary>
        /// Ustawia paramentry procedury składowanej pDokPrzRodz_del
        /// </summary>
        public static void pDokPrzRodz_del(RalberiaSQLConnection connection, SqlTransaction transakcja
            , long rodzaj_id, string nazwa
            , string usr_del
            , ref short blad, ref string info)
        {

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pDokPrzRodz_del";
                cmd.Transaction = transakcja;
            
            
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id );
                cmd.Parameters.AddWithValue("@nazwa", nazwa );
                cmd.Parameters.AddWithValue("@usr_del", usr_del );
           
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250 ).Direction = System.Data.ParameterDirection.Output;
 
                // As in pDokPrzRodz, @blad and @info are readable only after this reader is
                // closed.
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
        /// Ustawia paramentry procedury składowanej pDokPrzRodz_lst
        /// </summary>
        public static DataTable pDokPrzRodz_lst(RalberiaSQLConnection connection, SqlTransaction transakcja
            , long rodzaj_id)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pDokPrzRodz_lst";
                cmd.Transaction = transakcja;
            
            
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id );
           
                // Fill opens a closed connection and restores its state. The first result set
                // becomes dt.
                using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                {
					sda.Fill(dt);
				}
           
                
                return dt;
            }

        }


    }
}
