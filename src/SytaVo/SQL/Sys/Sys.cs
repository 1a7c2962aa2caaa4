/*
 * Wraps five stored procedures as static calls. Each builds a command on the given connection,
 * joins it to the caller's transaction and binds arguments by name. The save and delete calls
 * share one shape: inputs, then the @blad smallint and @info varchar(250) outputs, then an
 * ExecuteReader whose reader is closed before the output values are read. Those values go back to
 * the caller through ref arguments. The list call instead fills and returns a DataTable. No call
 * commits or rolls back, so the outcome of the transaction stays with the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using ZenriBex;

using SytaVo.SQL.Typy;

namespace SytaVo.SQL.Sys
{
	class SysRodoDel
	{
		/// <summary>
		/// Runs pSysRodoDel and returns its outcome through the ref arguments. rodo_del_id is sent
		/// in and replaced by the value the procedure writes back, and blad and info receive its
		/// status outputs.
		/// </summary>
		public static void pSysRodoDel(
			RalberiaSQLConnection connection,
			SqlTransaction transakcja,
			ref Int64 rodo_del_id,
			Int64 pracownik_id,
			Int64 kontrahent_id,
			Int64 kontakt_id,
			DateTime data,
			string opis,
			string usr_ins,
			DateTime? noname_when,
			string noname_usr,
			DateTime? noname_data,
			string noname_dane,
			ref short blad,
			ref string info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pSysRodoDel";
				// SqlClient refuses to run a command whose Transaction does not match a local
				// transaction pending on its connection, so the caller's transaction has to be set
				// here.
				cmd.Transaction = transakcja;

				// AddWithValue infers BigInt from the Int64. InputOutput sends the caller's value
				// and also lets the procedure return one.
				cmd.Parameters.AddWithValue("@rodo_del_id", rodo_del_id).Direction = ParameterDirection.InputOutput;
				cmd.Parameters.AddWithValue("@pracownik_id", pracownik_id);
				cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
				cmd.Parameters.AddWithValue("@kontakt_id", kontakt_id);
				cmd.Parameters.AddWithValue("@data", data);
				cmd.Parameters.AddWithValue("@opis", opis);
				cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
				// A null DateTime? is sent as DBNull.Value. A parameter whose value is a C# null
				// is not sent at all, so the procedure would fall back to its default or fail for
				// a missing argument.
				if (noname_when.HasValue)
					cmd.Parameters.AddWithValue("@noname_when", noname_when);
				else
					cmd.Parameters.AddWithValue("@noname_when", DBNull.Value);
				cmd.Parameters.AddWithValue("@noname_usr", noname_usr);
				if (noname_data.HasValue)
					cmd.Parameters.AddWithValue("@noname_data", noname_data);
				else
					cmd.Parameters.AddWithValue("@noname_data", DBNull.Value);
				cmd.Parameters.AddWithValue("@noname_dane", noname_dane);

				// Output-only parameters need an explicit type, and @info also needs a size. Text
				// the procedure writes to @info comes back cut to 250 characters.
				cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;

				// Output parameter values are filled in only once the reader is closed, so the
				// close must come before the reads below. Read takes at most one row of any result
				// set and discards it.
				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}

				// The casts expect non-NULL outputs. A NULL comes back as DBNull and the cast
				// throws InvalidCastException. Because rodo_del_id is assigned first, it can
				// already be updated when the cast for blad or info throws.
				rodo_del_id = (long)cmd.Parameters["@rodo_del_id"].Value;
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Same pattern as pSysRodoDel, but rodo_del_id is input only, so the caller's variable
		/// keeps its value.
		/// </summary>
		public static void pSysRodoDel_del(
			RalberiaSQLConnection connection,
			SqlTransaction transakcja,
			Int64 rodo_del_id,
			string usr_nazwa,
			ref short blad,
			ref string info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pSysRodoDel_del";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@rodo_del_id", rodo_del_id);
				cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);

				cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;

				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}

				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}
	}

	class SysRodoCel
	{
		/// <summary>
		/// Saves through pSysRodoCel in the same way: cel_id is InputOutput and is overwritten with
		/// the procedure's value, then blad and info are set.
		/// </summary>
		public static void pSysRodoCel(
			RalberiaSQLConnection connection,
			SqlTransaction transakcja,
			ref Int64 cel_id,
			bool czy_pracownik,
			bool czy_kontrahent,
			bool czy_kontakt,
			string cel,
			string podstawa,
			bool aktywny,
			ref short blad,
			ref string info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pSysRodoCel";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@cel_id", cel_id).Direction = ParameterDirection.InputOutput;
				cmd.Parameters.AddWithValue("@czy_pracownik", czy_pracownik);
				cmd.Parameters.AddWithValue("@czy_kontrahent", czy_kontrahent);
				cmd.Parameters.AddWithValue("@czy_kontakt", czy_kontakt);
				cmd.Parameters.AddWithValue("@cel", cel);
				cmd.Parameters.AddWithValue("@podstawa", podstawa);
				cmd.Parameters.AddWithValue("@aktywny", aktywny);

				cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;

				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}

				cel_id = (long)cmd.Parameters["@cel_id"].Value;
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}

		public static void pSysRodoCel_del(
			RalberiaSQLConnection connection,
			SqlTransaction transakcja,
			Int64 cel_id,
			string usr_nazwa,
			ref short blad,
			ref string info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pSysRodoCel_del";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@cel_id", cel_id);
				cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);

				cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;

				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}

				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Has no status outputs. The result set of pSysRodoCel_lst is loaded into a new table
		/// whose columns come from that result set.
		/// </summary>
		public static DataTable pSysRodoCel_lst(
			RalberiaSQLConnection connection,
			SqlTransaction transakcja,
			Int64 cel_id,
			bool? czy_pracownik,
			bool? czy_kontrahent,
			bool? czy_kontakt)
		{
			DataTable dt = new System.Data.DataTable();

			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pSysRodoCel_lst";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@cel_id", cel_id);
				// Each null flag is sent as DBNull.Value rather than left out, so all three flag
				// parameters always reach the procedure.
				if (czy_pracownik.HasValue)
				{
					cmd.Parameters.AddWithValue("@czy_pracownik", czy_pracownik);
				}
				else
				{
					cmd.Parameters.AddWithValue("@czy_pracownik", DBNull.Value);
				}
				if (czy_kontrahent.HasValue)
				{
					cmd.Parameters.AddWithValue("@czy_kontrahent", czy_kontrahent);
				}
				else
				{
					cmd.Parameters.AddWithValue("@czy_kontrahent", DBNull.Value);
				}
				if (czy_kontakt.HasValue)
				{
					cmd.Parameters.AddWithValue("@czy_kontakt", czy_kontakt);
				}
				else
				{
					cmd.Parameters.AddWithValue("@czy_kontakt", DBNull.Value);
				}

				// Fill opens the connection itself if it is closed and closes it afterwards; a
				// connection that is already open is left open.
				using (SqlDataAdapter prateg = new SqlDataAdapter(cmd))
				{
					prateg.Fill(dt);
				}
			}

			return dt;
		}
	}
}
