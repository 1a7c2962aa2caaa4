/*
 * Calls stored procedures to save, delete, fetch and list notes tied to an object and a dane_id,
 * and turns fetched notes into display text. Save and delete bind their inputs, add the @blad and
 * @info outputs, run the procedure through a reader that is closed before the outputs are read,
 * and return those outputs through ref arguments. pObiektNota_get serves both the raw DataTable
 * fetch and GetText, which formats each row as a colored header followed by the note text.
 */
namespace SytaVo.SQL
{
	using System;
	using ZenriBex;
    using System.Data;
    using System.Data.SqlClient;

	internal class ObiektNota
	{
		/// <summary>
		/// Saves a note and reports the procedure's id, status code and message. nota_id is
		/// InputOutput, so the value sent in is replaced by the one the procedure returns.
		/// </summary>
		public static void pObiektNota(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 nota_id, Int64 obiekt_id, Int64 dane_id, String nota, Boolean czy_tajne, Int64 usr_id, Int64 usr_ins_id, String usr_ins, ref Int16 blad, ref String info)
		{
			using (SqlCommand cmdObiektNota = connection.CreateCommand())
			{
				cmdObiektNota.CommandType = CommandType.StoredProcedure;
				cmdObiektNota.CommandText = "pObiektNota";
				cmdObiektNota.Transaction = transakcja;
				cmdObiektNota.Parameters.AddWithValue("@nota_id", nota_id).Direction = ParameterDirection.InputOutput;
				cmdObiektNota.Parameters.AddWithValue("@obiekt_id", obiekt_id);
				cmdObiektNota.Parameters.AddWithValue("@dane_id", dane_id);
				cmdObiektNota.Parameters.AddWithValue("@nota", nota);
				cmdObiektNota.Parameters.AddWithValue("@czy_tajne", czy_tajne);
				cmdObiektNota.Parameters.AddWithValue("@usr_id", usr_id);
				cmdObiektNota.Parameters.AddWithValue("@usr_ins_id", usr_ins_id);
				cmdObiektNota.Parameters.AddWithValue("@usr_ins", usr_ins);
				cmdObiektNota.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
				cmdObiektNota.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;
				using (SqlDataReader cmdObiektNotaReader = cmdObiektNota.ExecuteReader())
				{
					cmdObiektNotaReader.Read();
					cmdObiektNotaReader.Close();
				}
				// These reads come after the reader is closed, because SqlClient only fills output
				// values at that point. A NULL output throws here instead of being passed back.
				blad = Convert.ToInt16(cmdObiektNota.Parameters["@blad"].Value);
				info = (String)cmdObiektNota.Parameters["@info"].Value;
				nota_id = Convert.ToInt64(cmdObiektNota.Parameters["@nota_id"].Value);
			}
		}

		/// <summary>
		/// Deletes a note by nota_id, passing both the user id and the user name, and returns the
		/// status outputs.
		/// </summary>
		public static void pObiektNota_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 nota_id, Int64 usr_id, String usr_del, ref Int16 blad, ref String info)
		{
			using (SqlCommand cmdObiektNota_del = connection.CreateCommand())
			{
				cmdObiektNota_del.CommandType = CommandType.StoredProcedure;
				cmdObiektNota_del.CommandText = "pObiektNota_del";
				cmdObiektNota_del.Transaction = transakcja;
				cmdObiektNota_del.Parameters.AddWithValue("@nota_id", nota_id);
				cmdObiektNota_del.Parameters.AddWithValue("@usr_id", usr_id);
				cmdObiektNota_del.Parameters.AddWithValue("@usr_del", usr_del);
				cmdObiektNota_del.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
				cmdObiektNota_del.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;
				using (SqlDataReader cmdObiektNota_delReader = cmdObiektNota_del.ExecuteReader())
				{
					cmdObiektNota_delReader.Read();
					cmdObiektNota_delReader.Close();
				}
				blad = Convert.ToInt16(cmdObiektNota_del.Parameters["@blad"].Value);
				info = (String)cmdObiektNota_del.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Returns the first result set of pObiektNota_get for the given note, object, dane_id and
		/// user filters.
		/// </summary>
		public static DataTable pObiektNota_get(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 nota_id, Int64 obiekt_id, Int64 dane_id, Int64 usr_id)
		{
			DataTable dt = new DataTable();
			using (SqlDataAdapter adapter = new SqlDataAdapter())
			{
				using (SqlCommand cmdObiektNota_get = connection.CreateCommand())
				{
					cmdObiektNota_get.CommandType = CommandType.StoredProcedure;
					cmdObiektNota_get.CommandText = "pObiektNota_get";
					cmdObiektNota_get.Transaction = transakcja;
					cmdObiektNota_get.Parameters.AddWithValue("@nota_id", nota_id);
					cmdObiektNota_get.Parameters.AddWithValue("@obiekt_id", obiekt_id);
					cmdObiektNota_get.Parameters.AddWithValue("@dane_id", dane_id);
					cmdObiektNota_get.Parameters.AddWithValue("@usr_id", usr_id);
					adapter.SelectCommand = cmdObiektNota_get;
					adapter.Fill(dt);
				}
			}
			return dt;
		}

		/// <summary>
		/// Runs the same procedure as pObiektNota_get, then joins the rows into one string; no rows
		/// gives an empty string.
		/// </summary>
		public static String GetText(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 nota_id, Int64 obiekt_id, Int64 dane_id, Int64 usr_id)
		{
			DataTable dt = new DataTable();
			using (SqlDataAdapter adapter = new SqlDataAdapter())
			{
				using (SqlCommand cmdObiektNota_get = connection.CreateCommand())
				{
					cmdObiektNota_get.CommandType = CommandType.StoredProcedure;
					cmdObiektNota_get.CommandText = "pObiektNota_get";
					cmdObiektNota_get.Transaction = transakcja;
					cmdObiektNota_get.Parameters.AddWithValue("@nota_id", nota_id);
					cmdObiektNota_get.Parameters.AddWithValue("@obiekt_id", obiekt_id);
					cmdObiektNota_get.Parameters.AddWithValue("@dane_id", dane_id);
					cmdObiektNota_get.Parameters.AddWithValue("@usr_id", usr_id);
					adapter.SelectCommand = cmdObiektNota_get;
					adapter.Fill(dt);
				}
			}
			
			string result = "";
			foreach (DataRow gr in dt.Rows)
			{
				// The row must have data_ins, usr_ins and nota columns, or the indexer throws. A
				// NULL value turns into empty text. For example, the values D, U and N give the
				// font tag wrapping D, two spaces and U, then a newline, then N.
				result += "<font face=\"Microsoft Yahei\" color=\"blue\">" + gr["data_ins"].ToString() + "  " + gr["usr_ins"].ToString() + "</font>";
				result += Environment.NewLine;
				// Nothing separates one note from the next, so the header of the following row
				// starts right after this note's text.
				result += gr["nota"].ToString();
			}
			
			return result;
		}


		/// <summary>
		/// Lists notes for a dane_id as seen by usr_id, taking the first result set.
		/// </summary>
		public static DataTable pObiektNota_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 dane_id, Int64 usr_id)
		{
			DataTable dt = new DataTable();
			using (SqlDataAdapter adapter = new SqlDataAdapter())
			{
				using (SqlCommand cmdObiektNota_lst = connection.CreateCommand())
				{
					cmdObiektNota_lst.CommandType = CommandType.StoredProcedure;
					cmdObiektNota_lst.CommandText = "pObiektNota_lst";
					cmdObiektNota_lst.Transaction = transakcja;
					cmdObiektNota_lst.Parameters.AddWithValue("@dane_id", dane_id);
					cmdObiektNota_lst.Parameters.AddWithValue("@usr_id", usr_id);
					adapter.SelectCommand = cmdObiektNota_lst;
					adapter.Fill(dt);
				}
			}
			return dt;
		}

	}
}
