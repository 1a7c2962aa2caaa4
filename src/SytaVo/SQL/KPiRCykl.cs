/*
 * Wraps stored-procedure calls and one UPDATE statement for a cycle record and its positions. Each
 * method builds a SqlCommand from the given connection and enlists it in the caller's transaction.
 * Write calls report their outcome through the @blad code and @info message, handed back in ref
 * arguments. Read calls return the first result set as a DataTable. Nothing is kept between calls,
 * and the caller owns the connection and the transaction, including commit and rollback.
 */
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
	/// <summary>
	/// Holds no state; every member is static and works only through the connection and transaction
	/// passed in.
	/// </summary>
	class KPiRCykl
	{
        /// <summary>
        /// Runs pKsiKPiRCykl with a header record's fields and the six amounts, then returns the
        /// procedure's id, status code and message through the ref arguments. AddWithValue infers
        /// each parameter's SQL type from the .NET type, so the amounts go as decimal and the dates
        /// as datetime.
        /// </summary>
        public static void pKsiKPiRCykl(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, ref long kpircykl_id, string symbol, string maska, System.DateTime data, System.DateTime data_od, System.DateTime data_do,
            long kontrahent_id, string kontrahent_nazwa, string kontrahent_adres, string kontrahent_nip, string kontrahent_pesel, string opis, decimal przyspr, decimal przypoz, decimal zaktow, decimal zakubo, decimal wydwyn, decimal wydpoz, string uwagi, string usr_ins,
            ref short blad, ref string info)
        {
            using (System.Data.SqlClient.SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pKsiKPiRCykl";
                // SqlClient rejects a command on a connection with a pending local transaction
                // unless the command carries that transaction, so every method in this class sets
                // it.
                cmd.Transaction = transakcja;

                // InputOutput: the caller's id goes in, and whatever the procedure leaves in
                // @kpircykl_id replaces kpircykl_id after the call. If the procedure does not
                // assign it, the input value simply comes back.
                cmd.Parameters.AddWithValue("@kpircykl_id", kpircykl_id).Direction = System.Data.ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@maska", maska);
                cmd.Parameters.AddWithValue("@data", data);
                cmd.Parameters.AddWithValue("@data_od", data_od);
                cmd.Parameters.AddWithValue("@data_do", data_do);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                cmd.Parameters.AddWithValue("@kontrahent_nazwa", kontrahent_nazwa);
                cmd.Parameters.AddWithValue("@kontrahent_adres", kontrahent_adres);
                cmd.Parameters.AddWithValue("@kontrahent_nip", kontrahent_nip);
                cmd.Parameters.AddWithValue("@kontrahent_pesel", kontrahent_pesel);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@przyspr", przyspr);
                cmd.Parameters.AddWithValue("@przypoz", przypoz);
                cmd.Parameters.AddWithValue("@zaktow", zaktow);
                cmd.Parameters.AddWithValue("@zakubo", zakubo);
                cmd.Parameters.AddWithValue("@wydwyn", wydwyn);
                cmd.Parameters.AddWithValue("@wydpoz", wydpoz);
                cmd.Parameters.AddWithValue("@uwagi", uwagi);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                // Pure output parameters get no value from AddWithValue, so their type is given
                // explicitly; @info is capped at 250 varchar characters.
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // SqlClient fills output parameters only once the reader is closed, so the Read
                // and Close must finish before the values are taken below. Any rows the procedure
                // returns are discarded.
                using (System.Data.SqlClient.SqlDataReader results = cmd.ExecuteReader())
                {
                    results.Read();
                    results.Close();
                }

                // Each cast unboxes directly, so a DBNull in any of these three outputs would
                // throw InvalidCastException rather than yield a default.
                kpircykl_id = (long)cmd.Parameters["@kpircykl_id"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Updates one KsiKPiRCyklPoz row by its id with a plain text command, since CommandType
        /// stays Text. An id that matches no row changes nothing, and because no row count is read,
        /// the caller is not told.
        /// </summary>
        public static void pKsiKPiRCykl_poz(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long kpircykl_poz_id, System.DateTime data, decimal przyspr, decimal przypoz, decimal zaktow, decimal zakubo, decimal wydwyn, decimal wydpoz)
        {
            using (System.Data.SqlClient.SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = @"
UPDATE dbo.KsiKPiRCyklPoz
    SET data = @data,
      przyspr = @przyspr,
      przypoz = @przypoz,
      zaktow = @zaktow,
      zakubo = @zakubo,
      wydwyn = @wydwyn,
      wydpoz = @wydpoz
WHERE kpircykl_poz_id = @kpircykl_poz_id";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@kpircykl_poz_id", kpircykl_poz_id);
                cmd.Parameters.AddWithValue("@data", data);
                cmd.Parameters.AddWithValue("@przyspr", przyspr);
                cmd.Parameters.AddWithValue("@przypoz", przypoz);
                cmd.Parameters.AddWithValue("@zaktow", zaktow);
                cmd.Parameters.AddWithValue("@zakubo", zakubo);
                cmd.Parameters.AddWithValue("@wydwyn", wydwyn);
                cmd.Parameters.AddWithValue("@wydpoz", wydpoz);

                using (System.Data.SqlClient.SqlDataReader results = cmd.ExecuteReader())
                {
                    results.Read();
                    results.Close();
                }
            }
        }

		public static void pKsiKPiRCykl_del(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long kpircykl_id, long usr_id, string usr_ins, ref short blad, ref string info)
		{
			using (System.Data.SqlClient.SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pKsiKPiRCykl_del";
                cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@kpircykl_id", kpircykl_id);
				cmd.Parameters.AddWithValue("@usr_id", usr_id);
				cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

				cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;
			
				using (System.Data.SqlClient.SqlDataReader results = cmd.ExecuteReader())
				{
					results.Read();
					results.Close();
				}

				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}		
		}

		/// <summary>
		/// Returns the first result set of pKsiKPiRCykl_lst as a new DataTable. An empty result
		/// still gives the columns, with no rows.
		/// </summary>
		public static System.Data.DataTable pKsiKPiRCykl_lst(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja,  long kpircykl_id, long okres_id)
		{
			System.Data.DataTable dt = new System.Data.DataTable();

			using (System.Data.SqlClient.SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pKsiKPiRCykl_lst";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@kpircykl_id", kpircykl_id);
				cmd.Parameters.AddWithValue("@okres_id", okres_id);

				using (System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(cmd))
				{
					adapter.Fill(dt);
				}
			}
		
			return dt;
        }

        /// <summary>
        /// Same pattern as pKsiKPiRCykl_lst, keyed only by the record id, for pKsiKPiRCykl_lst_poz.
        /// </summary>
        public static System.Data.DataTable pKsiKPiRCykl_lst_poz(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long kpircykl_id)
        {
            System.Data.DataTable dt = new System.Data.DataTable();

            using (System.Data.SqlClient.SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pKsiKPiRCykl_lst_poz";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@kpircykl_id", kpircykl_id);

                using (System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }
            }

            return dt;
        }
    }
}
