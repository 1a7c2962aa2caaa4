/*
 * Calls three stored procedures, pDokZaoRodz, pDokZaoRodz_del and pDokZaoRodz_lst, one command per
 * call, all keyed by rodzaj_id. Each method builds its command from the caller's connection and
 * enlists it in the caller's transaction, so opening, committing and rolling back stay with the
 * caller. The first two return their outcome through ref arguments filled from output parameters:
 * a short code in blad and a message in info. The third loads the rows the procedure returns into
 * a DataTable.
 */
using System.Data;        
using System.Data.SqlClient;  

namespace SytaVo.SQL{
	internal class DokZaoRodz
	{   
		/// <param name="connection"> połączenie z bazą danych</param>
		public static void pDokZaoRodz(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja,  ref long rodzaj_id, bool aktywny, string nazwa, string maska, short numer_dl, string numer_zn, bool czy_brutto, bool czy_rezerwacja, string konto, long wdrdok_id, string prefiks, string mail_temat, string mail_tresc, long dokspr_rodz_id, short dokspr_cykl_data, string wdr_opis, short sort, ref short blad, ref string info) 
		{
			using(SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = @"pDokZaoRodz";
				cmd.Transaction = transakcja;
                         
				// @rodzaj_id is InputOutput: the caller's value is sent, and whatever the
				// procedure leaves in it is copied back into the ref argument after execution.
				System.Data.SqlClient.SqlParameter paramrodzaj_id = cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
								paramrodzaj_id.Direction = ParameterDirection.InputOutput;
				cmd.Parameters.AddWithValue("@aktywny", aktywny);
				cmd.Parameters.AddWithValue("@nazwa", nazwa);
				cmd.Parameters.AddWithValue("@maska", maska);
				cmd.Parameters.AddWithValue("@numer_dl", numer_dl);
				cmd.Parameters.AddWithValue("@numer_zn", numer_zn);
				// A stored procedure call binds parameters by name, so adding @czy_rezerwacja
				// before @czy_brutto, unlike the argument order, has no effect.
				cmd.Parameters.AddWithValue("@czy_rezerwacja", czy_rezerwacja);
				cmd.Parameters.AddWithValue("@czy_brutto", czy_brutto);
				cmd.Parameters.AddWithValue("@konto", konto);
				cmd.Parameters.AddWithValue("@wdrdok_id", wdrdok_id);
				cmd.Parameters.AddWithValue("@prefiks", prefiks);
				cmd.Parameters.AddWithValue("@mail_temat", mail_temat);
				cmd.Parameters.AddWithValue("@mail_tresc", mail_tresc);
				cmd.Parameters.AddWithValue("@dokspr_rodz_id", dokspr_rodz_id);
				cmd.Parameters.AddWithValue("@dokspr_cykl_data", dokspr_cykl_data);
				cmd.Parameters.AddWithValue("@wdr_opis", wdr_opis);
				cmd.Parameters.AddWithValue("@sort", sort);
				cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
				// A variable-length output parameter needs a size, so the returned message holds
				// at most 250 characters.
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                
				// Output parameters are filled only after the reader is closed, so the reader is
				// opened, read and closed before any parameter value is taken.
				using(SqlDataReader reader = cmd.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				// Each cast needs the procedure to set its output, because a NULL arrives as
				// DBNull.Value and the cast then throws InvalidCastException.
				rodzaj_id = (long)cmd.Parameters["@rodzaj_id"].Value;
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}


		/// <summary>
		/// Here rodzaj_id is input only, sent with the user id and name, and only blad and info
		/// come back.
		/// </summary>
		public static void pDokZaoRodz_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja,  long rodzaj_id, string nazwa, long usr_id, string usr_nazwa, ref short blad, ref string info) 
		{
			using(SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = @"pDokZaoRodz_del";
				cmd.Transaction = transakcja;
                         
				cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				cmd.Parameters.AddWithValue("@nazwa", nazwa);
				cmd.Parameters.AddWithValue("@usr_id", usr_id);
				cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
				cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                
				using(SqlDataReader reader = cmd.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}


		public static DataTable pDokZaoRodz_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja,  long rodzaj_id) 
		{
			DataTable dane = new DataTable();
			using(SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = @"pDokZaoRodz_lst";
				cmd.Transaction = transakcja;
                         
				cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                
				using(SqlDataAdapter adapter = new SqlDataAdapter(cmd))
				{
					// Fill runs the command and loads the procedure's first result set, so the
					// columns come from the procedure and no rows gives an empty table rather than
					// null.
					adapter.Fill(dane);
				}
				
			}
			return dane;
		}

	}
}
