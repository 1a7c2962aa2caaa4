/*
 * Wraps three stored procedures on the caller's connection and transaction: one saves a record and
 * writes its id back, one deletes by id and code with a user name, and one lists rows for two ids.
 * The save and delete calls report their outcome only through the ref error code and message read
 * from output parameters. The list call returns the first result set as a DataTable, and nothing
 * is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL
{
	class MagazynMSkl
    {
		/// <summary>
		/// miejsce_id is in-out: the value passed in reaches the procedure and is replaced by what
		/// it writes back. The other arguments get SQL types inferred by AddWithValue, so long
		/// becomes bigint, Int16 smallint and string nvarchar.
		/// </summary>
		public static void pMagazynMSkl(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja
			, ref long miejsce_id, long miejsce_id_nad, long magazyn_id, string kod
			, Int16 ilosc, Int16 dlugosc, Int16 start, decimal obciazenie
			, ref short blad, ref string info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pMagazynMSkl";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@miejsce_id", miejsce_id).Direction = System.Data.ParameterDirection.InputOutput;
				cmd.Parameters.AddWithValue("@miejsce_id_nad", miejsce_id_nad);
				cmd.Parameters.AddWithValue("@magazyn_id", magazyn_id);
				cmd.Parameters.AddWithValue("@kod", kod);
				cmd.Parameters.AddWithValue("@ilosc", ilosc);
				cmd.Parameters.AddWithValue("@dlugosc", dlugosc);
				cmd.Parameters.AddWithValue("@start", start);
				cmd.Parameters.AddWithValue("@obciazenie", obciazenie);

				cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

				// Output parameter values are only filled in once the reader is closed, so the
				// reader is read and closed before the values are taken below.
				using (SqlDataReader dr = cmd.ExecuteReader())
				{
					dr.Read();
					dr.Close();
				}

				// These are unboxing casts, so a NULL left in any output throws
				// InvalidCastException instead of giving a default.
				miejsce_id = (long)cmd.Parameters["@miejsce_id"].Value;
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}

		public static void pMagazynMSkl_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja
			, long miejsce_id, string kod, string usr_nazwa
			, ref short blad, ref string info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pMagazynMSkl_del";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@miejsce_id", miejsce_id);
				cmd.Parameters.AddWithValue("@kod", kod);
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
		/// Fill loads only the first result set, so no matching rows give an empty table, never
		/// null.
		/// </summary>
		public static DataTable pMagazynMSkl_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja
			, long magazyn_id, long miejsce_id)
		{
			DataTable dtLista = new DataTable();

			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pMagazynMSkl_lst";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@magazyn_id", magazyn_id);
				cmd.Parameters.AddWithValue("@miejsce_id", miejsce_id);

				using (SqlDataAdapter da = new SqlDataAdapter(cmd))
				{
					da.Fill(dtLista);
				}
			}

			return dtLista;
		}

    }
}
