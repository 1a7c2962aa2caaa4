/*
 * Calls two stored procedures on the caller's connection and transaction. pSysTabOds sends an id,
 * a start date and a percentage, and gets back an id, a SmallInt code and a message through output
 * parameters. pSysTabOds_lst fills a DataTable with the rows the procedure returns for an id.
 */
using System;
using ZenriBex;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
	class ParametryTabOds
	{
		public static void pSysTabOds( RalberiaSQLConnection connection, SqlTransaction transakcja,
			ref Int64 tabods_id, DateTime data_od, decimal procent,
			ref Int16 blad, ref String info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pSysTabOds";
				cmd.Transaction = transakcja;
				cmd.Parameters.Add("@tabods_id", tabods_id);
				// InputOutput sends the caller's tabods_id in and then overwrites the ref argument
				// with whatever value the procedure leaves in it.
				cmd.Parameters["@tabods_id"].Direction = ParameterDirection.InputOutput;
				cmd.Parameters.AddWithValue("@data_od", data_od);
				cmd.Parameters.AddWithValue("@procent", procent);
				cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;
				// SqlClient fills output parameters only after the reader is closed, so they are
				// read after this block and not inside it.
				using (SqlDataReader nQReader = cmd.ExecuteReader())
				{
					nQReader.Read();
					nQReader.Close();
				}
				tabods_id = (Int64)cmd.Parameters["@tabods_id"].Value;
				blad = (Int16)cmd.Parameters["@blad"].Value;
				info = (String)cmd.Parameters["@info"].Value;
			}
		}
		
		//---------------------------------pSysTabOds_lst-----------------------//
		public static DataTable pSysTabOds_lst(RalberiaSQLConnection connection, SqlTransaction transakcja,
			Int64 tabods_id)
		{
			DataTable dt = new DataTable();
			using (SqlCommand nQCommand = connection.CreateCommand())
			{
				nQCommand.CommandType = CommandType.StoredProcedure;
				nQCommand.CommandText = "pSysTabOds_lst";
				nQCommand.Transaction = transakcja;
				nQCommand.Parameters.AddWithValue("@tabods_id", tabods_id);
				using (SqlDataAdapter nQAdapter = new SqlDataAdapter(nQCommand))
				{
					// An empty result set gives a table that has its columns but no rows.
					nQAdapter.Fill(dt);
				}
			}
			return dt;
		}
	}
}
