/*
 * Static wrappers for the pKsiKPiRRoz procedure family and rKsiKPiRRoz. Each method opens a
 * SqlCommand on the caller's connection and transaction, binds parameters under the names the
 * procedures declare, and executes once. The save, add, close, close-undo and delete calls report
 * the procedure's status through the ref parameters blad and info. The two read calls return only
 * the first result set as a DataTable. Records are keyed by kpir_roz_id, except the add call,
 * which takes a date and returns no id. No state is shared between methods, and the caller commits
 * or rolls back.
 */
namespace SytaVo.SQL
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using ZenriBex;
    
    class KPiRRoz
    {
	/// <summary>
	/// Saves one record through pKsiKPiRRoz. Unlike nota_id in pDokNotKs, kpir_roz_id is input only
	/// here, so nothing about the id comes back. The flag and both amounts are always sent as
	/// values, while the two nullable dates become SQL NULL when empty.
	/// </summary>
	public static void pKsiKPiRRoz(RalberiaSQLConnection connection, SqlTransaction transakcja, long kpir_roz_id, DateTime data, bool czy_rempocz, decimal rempocz, DateTime? rempoczd, decimal remkon, DateTime? remkond, string uwagi, string usr_ins, ref short blad, ref string info)
    	{
        	using (SqlCommand cmdMain = connection.CreateCommand())
		{
        		cmdMain.CommandType = CommandType.StoredProcedure;
			cmdMain.CommandText = "pKsiKPiRRoz";
			cmdMain.Transaction = transakcja;

			cmdMain.Parameters.AddWithValue("@kpir_roz_id", kpir_roz_id);
			cmdMain.Parameters.AddWithValue("@data", data);
			cmdMain.Parameters.AddWithValue("@czy_rempocz", czy_rempocz);
			cmdMain.Parameters.AddWithValue("@rempocz", rempocz);
				// A parameter whose Value is null counts as not supplied. An empty date is
				// therefore sent as DBNull.Value, so it reaches the procedure as an explicit NULL.
				// A date with a value is boxed as a plain DateTime. For example, rempoczd = null
				// goes out as @rempoczd = NULL rather than as a missing argument.
				if(rempoczd.HasValue)
				{
					cmdMain.Parameters.AddWithValue("@rempoczd", rempoczd);
				}
				else
				{
					cmdMain.Parameters.AddWithValue("@rempoczd", DBNull.Value);
				}
			cmdMain.Parameters.AddWithValue("@remkon", remkon);
				if(remkond.HasValue)
				{
					cmdMain.Parameters.AddWithValue("@remkond", remkond);
				}
				else
				{
					cmdMain.Parameters.AddWithValue("@remkond", DBNull.Value);
				}
			// uwagi and usr_ins pass through unchanged. Because a null Value counts as not
			// supplied, a null string here reaches the procedure as a missing argument, not as
			// NULL.
			cmdMain.Parameters.AddWithValue("@uwagi", uwagi);
			cmdMain.Parameters.AddWithValue("@usr_ins", usr_ins);
			cmdMain.Parameters.Add("@blad",  SqlDbType.SmallInt);
			cmdMain.Parameters["@blad"].Direction = ParameterDirection.Output;
			cmdMain.Parameters.Add("@info",  SqlDbType.VarChar, 250);
			cmdMain.Parameters["@info"].Direction = ParameterDirection.Output;

			// The reader is closed before @blad and @info are read, because output values are set
			// only once it is closed. The casts below need both outputs to be non-NULL.
			using (var reader = cmdMain.ExecuteReader())
			{
				reader.Read();
				reader.Close();
			}
			blad = (short)cmdMain.Parameters["@blad"].Value;
			info = (string)cmdMain.Parameters["@info"].Value;
		}
	}
	/// <summary>
	/// Calls pKsiKPiRRoz_add with only a date and the user name. No id comes back, so blad and info
	/// are the only results.
	/// </summary>
	public static void pKsiKPiRRoz_add(RalberiaSQLConnection connection, SqlTransaction transakcja, DateTime data, string usr_ins, ref short blad, ref string info)
    	{
        	using (SqlCommand cmdMain = connection.CreateCommand())
		{
        		cmdMain.CommandType = CommandType.StoredProcedure;
			cmdMain.CommandText = "pKsiKPiRRoz_add";
			cmdMain.Transaction = transakcja;

			cmdMain.Parameters.AddWithValue("@data", data);
			cmdMain.Parameters.AddWithValue("@usr_ins", usr_ins);
			cmdMain.Parameters.Add("@blad",  SqlDbType.SmallInt);
			cmdMain.Parameters["@blad"].Direction = ParameterDirection.Output;
			cmdMain.Parameters.Add("@info",  SqlDbType.VarChar, 250);
			cmdMain.Parameters["@info"].Direction = ParameterDirection.Output;

			using (var reader = cmdMain.ExecuteReader())
			{
				reader.Read();
				reader.Close();
			}
			blad = (short)cmdMain.Parameters["@blad"].Value;
			info = (string)cmdMain.Parameters["@info"].Value;
		}
	}
	/// <summary>
	/// Runs pKsiKPiRRoz_close for one kpir_roz_id. pKsiKPiRRoz_close_undo below takes the same
	/// arguments and differs only in the procedure named.
	/// </summary>
	public static void pKsiKPiRRoz_close(RalberiaSQLConnection connection, SqlTransaction transakcja, long kpir_roz_id, string usr_ins, ref short blad, ref string info)
    	{
        	using (SqlCommand cmdMain = connection.CreateCommand())
		{
        		cmdMain.CommandType = CommandType.StoredProcedure;
			cmdMain.CommandText = "pKsiKPiRRoz_close";
			cmdMain.Transaction = transakcja;

			cmdMain.Parameters.AddWithValue("@kpir_roz_id", kpir_roz_id);
			cmdMain.Parameters.AddWithValue("@usr_ins", usr_ins);
			cmdMain.Parameters.Add("@blad",  SqlDbType.SmallInt);
			cmdMain.Parameters["@blad"].Direction = ParameterDirection.Output;
			cmdMain.Parameters.Add("@info",  SqlDbType.VarChar, 250);
			cmdMain.Parameters["@info"].Direction = ParameterDirection.Output;

			using (var reader = cmdMain.ExecuteReader())
			{
				reader.Read();
				reader.Close();
			}
			blad = (short)cmdMain.Parameters["@blad"].Value;
			info = (string)cmdMain.Parameters["@info"].Value;
		}
	}
	public static void pKsiKPiRRoz_close_undo(RalberiaSQLConnection connection, SqlTransaction transakcja, long kpir_roz_id, string usr_ins, ref short blad, ref string info)
    	{
        	using (SqlCommand cmdMain = connection.CreateCommand())
		{
        		cmdMain.CommandType = CommandType.StoredProcedure;
			cmdMain.CommandText = "pKsiKPiRRoz_close_undo";
			cmdMain.Transaction = transakcja;

			cmdMain.Parameters.AddWithValue("@kpir_roz_id", kpir_roz_id);
			cmdMain.Parameters.AddWithValue("@usr_ins", usr_ins);
			cmdMain.Parameters.Add("@blad",  SqlDbType.SmallInt);
			cmdMain.Parameters["@blad"].Direction = ParameterDirection.Output;
			cmdMain.Parameters.Add("@info",  SqlDbType.VarChar, 250);
			cmdMain.Parameters["@info"].Direction = ParameterDirection.Output;

			using (var reader = cmdMain.ExecuteReader())
			{
				reader.Read();
				reader.Close();
			}
			blad = (short)cmdMain.Parameters["@blad"].Value;
			info = (string)cmdMain.Parameters["@info"].Value;
		}
	}
	public static void pKsiKPiRRoz_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long kpir_roz_id, string usr_nazwa, ref short blad, ref string info)
    	{
        	using (SqlCommand cmdMain = connection.CreateCommand())
		{
        		cmdMain.CommandType = CommandType.StoredProcedure;
			cmdMain.CommandText = "pKsiKPiRRoz_del";
			cmdMain.Transaction = transakcja;

			cmdMain.Parameters.AddWithValue("@kpir_roz_id", kpir_roz_id);
			cmdMain.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
			cmdMain.Parameters.Add("@blad",  SqlDbType.SmallInt);
			cmdMain.Parameters["@blad"].Direction = ParameterDirection.Output;
			cmdMain.Parameters.Add("@info",  SqlDbType.VarChar, 250);
			cmdMain.Parameters["@info"].Direction = ParameterDirection.Output;

			using (var reader = cmdMain.ExecuteReader())
			{
				reader.Read();
				reader.Close();
			}
			blad = (short)cmdMain.Parameters["@blad"].Value;
			info = (string)cmdMain.Parameters["@info"].Value;
		}
	}
		/// <summary>
		/// Returns the first result set of pKsiKPiRRoz_lst for one kpir_roz_id. With no matching
		/// rows, Fill still adds the columns, so the table comes back with its schema and zero
		/// rows.
		/// </summary>
		public static DataTable pKsiKPiRRoz_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long kpir_roz_id)
    	{
		DataTable dt = new DataTable();
        	using (SqlCommand cmdMain = connection.CreateCommand())
		{
        		cmdMain.CommandType = CommandType.StoredProcedure;
			cmdMain.CommandText = "pKsiKPiRRoz_lst";
			cmdMain.Transaction = transakcja;

			cmdMain.Parameters.AddWithValue("@kpir_roz_id", kpir_roz_id);
			using (var sda = new SqlDataAdapter(cmdMain))
			{
				sda.Fill(dt);
			}
		}
		return dt;
	}
		/// <summary>
		/// Read into a DataTable rather than a DataSet as rDokNotKs is, so only the first result
		/// set of rKsiKPiRRoz is kept.
		/// </summary>
		public static DataTable rKsiKPiRRoz(RalberiaSQLConnection connection, SqlTransaction transakcja, long kpir_roz_id)
    	{
		DataTable dt = new DataTable();
        	using (SqlCommand cmdMain = connection.CreateCommand())
		{
        		cmdMain.CommandType = CommandType.StoredProcedure;
			cmdMain.CommandText = "rKsiKPiRRoz";
			cmdMain.Transaction = transakcja;

			cmdMain.Parameters.AddWithValue("@kpir_roz_id", kpir_roz_id);
			using (var sda = new SqlDataAdapter(cmdMain))
			{
				sda.Fill(dt);
			}
		}
		return dt;
	}
    }
}
