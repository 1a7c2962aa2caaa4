/*
 * Static wrappers for the pDokNotKs procedure family and rDokNotKs. Each method builds a
 * SqlCommand on the caller's connection and transaction, binds parameters by the names the
 * procedures declare, and runs the command once. The save, close, close-undo and delete calls
 * return the procedure's status through the ref parameters blad and info, and the save call also
 * returns nota_id. The read calls return result sets as a DataTable or a DataSet. No state is kept
 * between calls, so the caller owns the transaction and decides when to commit or roll back.
 */
namespace SytaVo.SQL
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using ZenriBex;
    
    class DokNotKs
    {
	public static void pDokNotKs(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long nota_id, DateTime data_wys, long kontrahent_id, string kontrahent_nazwa, string kontrahent_adres, string kontrahent_nip, long platnosc_typ_id, DateTime data_pla, string usr_wys, string usr_ins, Typy.DDaneDod dPozycje, ref short blad, ref string info)
    	{
        	using (SqlCommand cmdMain = connection.CreateCommand())
		{
        		cmdMain.CommandType = CommandType.StoredProcedure;
			cmdMain.CommandText = "pDokNotKs";
			cmdMain.Transaction = transakcja;

			cmdMain.Parameters.AddWithValue("@nota_id", nota_id).Direction = ParameterDirection.InputOutput;
			cmdMain.Parameters.AddWithValue("@data_wys", data_wys);
			cmdMain.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
			cmdMain.Parameters.AddWithValue("@kontrahent_nazwa", kontrahent_nazwa);
			cmdMain.Parameters.AddWithValue("@kontrahent_adres", kontrahent_adres);
			cmdMain.Parameters.AddWithValue("@kontrahent_nip", kontrahent_nip);
			cmdMain.Parameters.AddWithValue("@platnosc_typ_id", platnosc_typ_id);
			cmdMain.Parameters.AddWithValue("@data_pla", data_pla);
			cmdMain.Parameters.AddWithValue("@usr_wys", usr_wys);
			cmdMain.Parameters.AddWithValue("@usr_ins", usr_ins);
			
				// The table-valued parameter is added only when it has rows. When it is null or
				// has zero rows, @dPozycje is left off the call, and the procedure falls back on
				// whatever default it declares. TypeName must name the server table type
				// dbo.dDaneDod, and SqlDbType.Structured marks the value as a table rather than a
				// scalar.
				if(dPozycje != null && dPozycje.Count > 0)
				{
					var p = cmdMain.Parameters.AddWithValue("@dPozycje", dPozycje);
					p.TypeName = "dbo.dDaneDod";
					p.SqlDbType = SqlDbType.Structured;
				}
			cmdMain.Parameters.Add("@blad",  SqlDbType.SmallInt);
			cmdMain.Parameters["@blad"].Direction = ParameterDirection.Output;
			// info is read back as varchar(250), so any longer text the procedure sets arrives cut
			// to 250 characters.
			cmdMain.Parameters.Add("@info",  SqlDbType.VarChar, 250);
			cmdMain.Parameters["@info"].Direction = ParameterDirection.Output;

			// Output and InputOutput values are filled in only after the reader is closed. That is
			// why the reader is opened, advanced and closed before any parameter is read below.
			// Any rows the procedure returns are discarded.
			using (var reader = cmdMain.ExecuteReader())
			{
				reader.Read();
				reader.Close();
			}
			
			nota_id = (long)cmdMain.Parameters["@nota_id"].Value;
			
			blad = (short)cmdMain.Parameters["@blad"].Value;
			info = (string)cmdMain.Parameters["@info"].Value;
		}
	}
	public static void pDokNotKs_close(RalberiaSQLConnection connection, SqlTransaction transakcja, short tryb, Typy.DDane DokNag, long usr_id, string usr_ins, ref short blad, ref string info)
    	{
        	using (SqlCommand cmdMain = connection.CreateCommand())
		{
        		cmdMain.CommandType = CommandType.StoredProcedure;
			cmdMain.CommandText = "pDokNotKs_close";
			cmdMain.Transaction = transakcja;

			cmdMain.Parameters.AddWithValue("@tryb", tryb);
			
				if(DokNag != null && DokNag.Count > 0)
				{
					var p = cmdMain.Parameters.AddWithValue("@DokNag", DokNag);
					p.TypeName = "dbo.dDane";
					p.SqlDbType = SqlDbType.Structured;
				}

			cmdMain.Parameters.AddWithValue("@usr_id", usr_id);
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
	/// Takes the same parameters and reads the outputs the same way as pDokNotKs_close, but calls
	/// pDokNotKs_close_undo instead.
	/// </summary>
	public static void pDokNotKs_close_undo(RalberiaSQLConnection connection, SqlTransaction transakcja, short tryb, Typy.DDane DokNag, long usr_id, string usr_ins, ref short blad, ref string info)
    	{
        	using (SqlCommand cmdMain = connection.CreateCommand())
		{
        		cmdMain.CommandType = CommandType.StoredProcedure;
			cmdMain.CommandText = "pDokNotKs_close_undo";
			cmdMain.Transaction = transakcja;

			cmdMain.Parameters.AddWithValue("@tryb", tryb);
			
				if(DokNag != null && DokNag.Count > 0)
				{
					var p = cmdMain.Parameters.AddWithValue("@DokNag", DokNag);
					p.TypeName = "dbo.dDane";
					p.SqlDbType = SqlDbType.Structured;
				}

			cmdMain.Parameters.AddWithValue("@usr_id", usr_id);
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
	/// Calls pDokNotKs_del for one nota_id, passed as input only. The result is known only from
	/// blad and info, since no row count or id is read back.
	/// </summary>
	public static void pDokNotKs_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long nota_id, string usr_del, ref short blad, ref string info)
    	{
        	using (SqlCommand cmdMain = connection.CreateCommand())
		{
        		cmdMain.CommandType = CommandType.StoredProcedure;
			cmdMain.CommandText = "pDokNotKs_del";
			cmdMain.Transaction = transakcja;

			cmdMain.Parameters.AddWithValue("@nota_id", nota_id);
			cmdMain.Parameters.AddWithValue("@usr_del", usr_del);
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
		/// Fills a DataTable from the first result set of pDokNotKs_lst for one nota_id. No output
		/// parameters are bound, so a failure surfaces only as an exception from Fill.
		/// </summary>
		public static DataTable pDokNotKs_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long nota_id)
    	{
		DataTable dt = new DataTable();
        	using (SqlCommand cmdMain = connection.CreateCommand())
		{
        		cmdMain.CommandType = CommandType.StoredProcedure;
			cmdMain.CommandText = "pDokNotKs_lst";
			cmdMain.Transaction = transakcja;

			cmdMain.Parameters.AddWithValue("@nota_id", nota_id);
			using (var sda = new SqlDataAdapter(cmdMain))
			{
				sda.Fill(dt);
			}
		}
		return dt;
	}
	/// <summary>
	/// Same pattern as pDokNotKs_lst, but for pDokNotKs_lst_poz: one id in, the first result set
	/// out as a DataTable.
	/// </summary>
	public static DataTable pDokNotKs_lst_poz(RalberiaSQLConnection connection, SqlTransaction transakcja, long nota_id)
    	{
		DataTable dt = new DataTable();
        	using (SqlCommand cmdMain = connection.CreateCommand())
		{
        		cmdMain.CommandType = CommandType.StoredProcedure;
			cmdMain.CommandText = "pDokNotKs_lst_poz";
			cmdMain.Transaction = transakcja;

			cmdMain.Parameters.AddWithValue("@nota_id", nota_id);
			using (var sda = new SqlDataAdapter(cmdMain))
			{
				sda.Fill(dt);
			}
		}
		return dt;
	}
	/// <summary>
	/// Fills a DataSet instead of a DataTable, so every result set rDokNotKs returns becomes its
	/// own table, named Table, Table1, Table2 and so on in the order they arrive. Those tables are
	/// reached by position or by those default names.
	/// </summary>
	public static DataSet rDokNotKs(RalberiaSQLConnection connection, SqlTransaction transakcja, long nota_id)
    	{
		DataSet ds = new DataSet();
        	using (SqlCommand cmdMain = connection.CreateCommand())
		{
        		cmdMain.CommandType = CommandType.StoredProcedure;
			cmdMain.CommandText = "rDokNotKs";
			cmdMain.Transaction = transakcja;

			cmdMain.Parameters.AddWithValue("@nota_id", nota_id);
			using (var sda = new SqlDataAdapter(cmdMain))
			{
				sda.Fill(ds);
			}
		}
		return ds;
	}
    }
}
