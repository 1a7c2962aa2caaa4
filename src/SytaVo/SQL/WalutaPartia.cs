/*
 * Saves and lists records through three stored procedures on the caller's connection and
 * transaction. The save sends bank, cash and rate values, writes the procedure's id back into
 * partia_id, and reports a ref error code and message. One listing takes ids, two flags and four
 * optional date bounds and returns every result set in a DataSet. The other takes two ids and
 * returns the first result set as a DataTable.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL
{
    class WalutaPartia
    {
		/// <summary>
		/// Both flags and both bank_id and kasa_id are always sent. The wrapper does not check that
		/// they agree and leaves that to the procedure.
		/// </summary>
		public static void pWalutaPartia(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja
			, ref long partia_id, bool czy_bank, bool czy_kasa, DateTime data
			, long bank_id, long kasa_id, long waluta_id, decimal kurs, long kurs_id, decimal ilosc
			, ref short blad, ref string info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pWalutaPartia";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@partia_id", partia_id).Direction = System.Data.ParameterDirection.InputOutput;
				cmd.Parameters.AddWithValue("@czy_bank", czy_bank);
				cmd.Parameters.AddWithValue("@czy_kasa", czy_kasa);
				cmd.Parameters.AddWithValue("@data", data);
				cmd.Parameters.AddWithValue("@bank_id", bank_id);
				cmd.Parameters.AddWithValue("@kasa_id", kasa_id);
				cmd.Parameters.AddWithValue("@waluta_id", waluta_id);
				cmd.Parameters.AddWithValue("@kurs", kurs);
				cmd.Parameters.AddWithValue("@kurs_id", kurs_id);
				cmd.Parameters.AddWithValue("@ilosc", ilosc);

				cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

				using (SqlDataReader dr = cmd.ExecuteReader())
				{
					dr.Read();
					dr.Close();
				}

				partia_id = (long)cmd.Parameters["@partia_id"].Value;
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Each result set the procedure returns goes into its own table of the DataSet, named
		/// Table, Table1 and so on, in the order returned.
		/// </summary>
		public static DataSet pWalutaPartia_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja
			, long usr_id, long partia_id, long waluta_id, bool czy_kasa, bool czy_bank, long kasa_id, long bank_id, DateTime? p_data_od, DateTime? p_data_do, DateTime? r_data_od, DateTime? r_data_do)
		{
			DataSet dtLista = new DataSet();

			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pWalutaPartia_lst";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@usr_id", usr_id);
				cmd.Parameters.AddWithValue("@partia_id", partia_id);
				cmd.Parameters.AddWithValue("@waluta_id", waluta_id);
				cmd.Parameters.AddWithValue("@czy_kasa", czy_kasa);
				cmd.Parameters.AddWithValue("@czy_bank", czy_bank);
				cmd.Parameters.AddWithValue("@kasa_id", kasa_id);
				cmd.Parameters.AddWithValue("@bank_id", bank_id);

				// A missing date is sent as DBNull rather than null, because SqlClient does not
				// send a parameter whose Value is null. For example, r_data_do = null reaches the
				// procedure as @r_data_do = NULL, while a set value is sent as datetime.
				if (p_data_od.HasValue)
					cmd.Parameters.AddWithValue("@p_data_od", p_data_od);
				else
					cmd.Parameters.AddWithValue("@p_data_od", DBNull.Value);

				if (p_data_do.HasValue)
					cmd.Parameters.AddWithValue("@p_data_do", p_data_do);
				else
					cmd.Parameters.AddWithValue("@p_data_do", DBNull.Value);

				if (r_data_od.HasValue)
					cmd.Parameters.AddWithValue("@r_data_od", r_data_od);
				else
					cmd.Parameters.AddWithValue("@r_data_od", DBNull.Value);

				if (r_data_do.HasValue)
					cmd.Parameters.AddWithValue("@r_data_do", r_data_do);
				else
					cmd.Parameters.AddWithValue("@r_data_do", DBNull.Value);


				using (SqlDataAdapter da = new SqlDataAdapter(cmd))
				{
					da.Fill(dtLista);
				}

				// Returning inside the using block still disposes the command before the caller
				// gets the DataSet.
				return dtLista;
			}
		}

		/// <summary>
		/// Only the first result set is loaded, and no rows give an empty table.
		/// </summary>
		public static DataTable pWalutaPartiaDok_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja
			, long obiekt_id, long dokument_id)
		{
			DataTable dtLista = new DataTable();

			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pWalutaPartiaDok_lst";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
				cmd.Parameters.AddWithValue("@dokument_id", dokument_id);

				using (SqlDataAdapter da = new SqlDataAdapter(cmd))
				{
					da.Fill(dtLista);
				}
			}

			return dtLista;
		}

    }
}
