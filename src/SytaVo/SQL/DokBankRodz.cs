/*
 * Calls three stored procedures that work on bank document kinds, all on the caller's connection
 * and transaction. Each method builds a SqlCommand of type StoredProcedure, binds its arguments by
 * name and runs it. The save and delete calls hand back the procedure's @blad code and @info text
 * through ref arguments, and the save call also hands back the written-back @rodzaj_id. The list
 * call returns a DataTable. The class holds no state, so the calls can come in any order, and the
 * caller commits or rolls back the transaction.
 */
using System.Data;
using System.Data.SqlClient;

using ZenriBex;

namespace SytaVo.SQL
{
    /// <summary>
    /// Biblioteka procedur składowanych [SPB4BS003]
    /// </summary>
    class DokBankRodz
    {
        /// <summary>
        /// Ustawia paramentry procedury składowanej pDokBanRodz
        /// </summary>
        public static void pDokBanRodz(RalberiaSQLConnection connection, SqlTransaction transakcja
            , ref long rodzaj_id, bool aktywny, bool czy_bo, bool czy_kp, bool czy_zaliczka, bool czy_dokspr, bool czy_dokzak, bool czy_dokzao, bool czy_dokzad, bool czy_kasa, bool czy_kontrahent, bool czy_pracownik, bool czy_kurs_roznica
            , string symbol, string nazwa, string konto, string konto_get, short sort
            , ref short blad, ref string info)
        {

            // The command is disposed when the block ends. The connection must already be open,
            // because ExecuteReader below does not open it.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pDokBanRodz";
                cmd.Transaction = transakcja;
            
                // InputOutput: the caller's rodzaj_id goes in, and after the call the procedure's
                // value replaces it. AddWithValue infers BigInt from the long.
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id ).Direction = System.Data.ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@aktywny", aktywny );
                cmd.Parameters.AddWithValue("@czy_bo", czy_bo );
                cmd.Parameters.AddWithValue("@czy_kp", czy_kp );
                cmd.Parameters.AddWithValue("@czy_zaliczka", czy_zaliczka );
                cmd.Parameters.AddWithValue("@czy_dokspr", czy_dokspr );
                cmd.Parameters.AddWithValue("@czy_dokzak", czy_dokzak );
                cmd.Parameters.AddWithValue("@czy_dokzao", czy_dokzao );
                cmd.Parameters.AddWithValue("@czy_dokzad", czy_dokzad );
                cmd.Parameters.AddWithValue("@czy_kasa", czy_kasa );
                cmd.Parameters.AddWithValue("@czy_kontrahent", czy_kontrahent );
                cmd.Parameters.AddWithValue("@czy_pracownik", czy_pracownik );
                cmd.Parameters.AddWithValue("@czy_kurs_roznica", czy_kurs_roznica );
                cmd.Parameters.AddWithValue("@symbol", symbol );
                cmd.Parameters.AddWithValue("@nazwa", nazwa );
                cmd.Parameters.AddWithValue("@konto", konto );
                cmd.Parameters.AddWithValue("@konto_get", konto_get );
                cmd.Parameters.AddWithValue("@sort", sort );
           
                // Output-only parameters need an explicit type. @info is sized at 250 characters,
                // so longer text from the procedure comes back cut to that length.
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250 ).Direction = System.Data.ParameterDirection.Output;
 
                // SqlClient fills output parameters only after the reader is closed. So the reader
                // is opened, its first row (if any) is read and discarded, and it is closed before
                // the values are taken. A SqlException from the procedure escapes here and leaves
                // the ref arguments unchanged.
                using(SqlDataReader rdr = cmd.ExecuteReader())
                { 	
					rdr.Read();
                    rdr.Close();
				}	
            
				// The procedure must set all three outputs. An unset output comes back as DBNull,
				// and these casts then throw InvalidCastException.
				rodzaj_id = (long)cmd.Parameters["@rodzaj_id"].Value;
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
           
                
            }

        }

        /// <summary>
        /// Ustawia paramentry procedury składowanej pDokBanRodz_del
        /// </summary>
        public static void pDokBanRodz_del(RalberiaSQLConnection connection, SqlTransaction transakcja
            , long rodzaj_id, string symbol
            , string usr_nazwa
            , ref short blad, ref string info)
        {

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pDokBanRodz_del";
                cmd.Transaction = transakcja;
            
            
                // A null string here gives the parameter a null Value, which SqlClient leaves out
                // of the call. The procedure then sees it as not supplied and uses its declared
                // default or fails.
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id );
                cmd.Parameters.AddWithValue("@symbol", symbol );
                cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa );
           
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250 ).Direction = System.Data.ParameterDirection.Output;
 
                // As in pDokBanRodz, @blad and @info are available only once this reader has been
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
        /// Ustawia paramentry procedury składowanej pDokBanRodz_lst
        /// </summary>
        public static DataTable pDokBanRodz_lst(RalberiaSQLConnection connection, SqlTransaction transakcja
            , long rodzaj_id)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pDokBanRodz_lst";
                cmd.Transaction = transakcja;
            
            
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id );
           
                // SqlDataAdapter.Fill opens the connection if it is closed and restores that state
                // afterwards. The procedure's first result set becomes dt's columns and rows.
                using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                {
					sda.Fill(dt);
				}
           
                
                return dt;
            }

        }


    }
}
