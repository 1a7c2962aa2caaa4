/*
 * Wraps five stored procedures for attribute definitions on the caller's connection and
 * transaction. The save writes the definition id back and can carry a table-valued list, and a
 * delete goes by id with a user name. Three listing calls are keyed by the definition id, one also
 * by an item id, and each returns the first result set as a DataTable. Save and delete report
 * status through a ref error code and message read from output parameters after the reader closes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL
{
    class TowarAtrybutDef
    {
		/// <summary>
		/// atrybut_id is in-out: the passed value is sent and then overwritten with the value the
		/// procedure returns.
		/// </summary>
		public static void pTowarAtrybutDef(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja
			, ref long atrybut_id, string nazwa, Int16 typ, string format, bool aktywny, Int16 sort, DDane dRodzaj
			, ref short blad, ref string info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pTowarAtrybutDef";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@atrybut_id", atrybut_id).Direction = System.Data.ParameterDirection.InputOutput;
				cmd.Parameters.AddWithValue("@nazwa", nazwa);
				cmd.Parameters.AddWithValue("@typ", typ);
				cmd.Parameters.AddWithValue("@format", format);
				cmd.Parameters.AddWithValue("@aktywny", aktywny);
				cmd.Parameters.AddWithValue("@sort", sort);

				// @dRodzaj is added only for a non-null, non-empty list. Otherwise it is left out,
				// and SQL Server gives the procedure an empty table, since an unsupplied
				// table-valued parameter defaults to empty.
				if ((dRodzaj != null) && (dRodzaj.Count > 0))
				{
					SqlParameter param = cmd.Parameters.AddWithValue("@dRodzaj", dRodzaj);
					// A table-valued parameter needs both the server table type name and
					// SqlDbType.Structured so the list is sent as rows of dbo.dDane.
					param.TypeName = "dbo.dDane";
					param.SqlDbType = SqlDbType.Structured;
				}

				cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

				using (SqlDataReader dr = cmd.ExecuteReader())
				{
					dr.Read();
					dr.Close();
				}

				// Each cast throws InvalidCastException if the procedure leaves that output NULL.
				atrybut_id = (long)cmd.Parameters["@atrybut_id"].Value;
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}

		public static void pTowarAtrybutDef_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja
			, long atrybut_id, string usr_nazwa
			, ref short blad, ref string info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pTowarAtrybutDef_del";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@atrybut_id", atrybut_id);
				cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);

				cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

				using (SqlDataReader dr = cmd.ExecuteReader())
				{
					dr.Read();
					dr.Close();
				}

				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Fill loads only the first result set into dtLista, and no rows give an empty table, not
		/// null.
		/// </summary>
		public static DataTable pTowarAtrybutDef_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja
			, long atrybut_id)
		{
			DataTable dtLista = new DataTable();

			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pTowarAtrybutDef_lst";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@atrybut_id", atrybut_id);

				using (SqlDataAdapter da = new SqlDataAdapter(cmd))
				{
					da.Fill(dtLista);
				}
			}

			return dtLista;
		}

		/// <summary>
		/// Same pattern as the single-id listing, with atrybut_poz_id sent as a second input
		/// parameter.
		/// </summary>
		public static DataTable pTowarAtrybutDef_lst_poz(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja
			, long atrybut_id, long atrybut_poz_id)
		{
			DataTable dtLista = new DataTable();

			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pTowarAtrybutDef_lst_poz";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@atrybut_id", atrybut_id);
				cmd.Parameters.AddWithValue("@atrybut_poz_id", atrybut_poz_id);

				using (SqlDataAdapter da = new SqlDataAdapter(cmd))
				{
					da.Fill(dtLista);
				}
			}

			return dtLista;
		}

		public static DataTable pTowarAtrybutDef_lst_rodzaj(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja
			, long atrybut_id)
		{
			DataTable dtLista = new DataTable();

			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pTowarAtrybutDef_lst_rodzaj";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@atrybut_id", atrybut_id);

				using (SqlDataAdapter da = new SqlDataAdapter(cmd))
				{
					da.Fill(dtLista);
				}
			}

			return dtLista;
		}

    }
}
