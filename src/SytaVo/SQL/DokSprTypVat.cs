/*
 * Calls stored procedures that save and read the settings tied to a typ_vat_id. The save call
 * passes two lists as dbo.dDane table-valued parameters. The list call returns a DataSet, and a
 * lookup takes typ_id, vat_id and dokwew. Only the save runs inside the caller's transaction. The
 * two read calls attach none, so they need a connection with no pending local transaction:
 * SqlClient refuses to run a command without the connection's open transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using ZenriBex;

using SytaVo.SQL.Typy;

namespace SytaVo.SQL
{
    /// <summary>
    /// Biblioteka procedur składowanych [SPB4BS003]
    /// </summary>
    class DokSprTypVat
    {
        /// <summary>
        /// Ustawia paramentry procedury składowanej pDokSprTypVat
        /// </summary>
        public static void pDokSprTypVat(RalberiaSQLConnection connection, SqlTransaction transakcja
            , long typ_vat_id, bool czy_kraj, bool czy_ue, bool? czy_kraj_ue, bool czy_towar, bool czy_usluga, bool czy_stw, bool? czy_dokwew, string usr_ins
            , DDane dVatSpr, DDane dVatZak
            , ref short blad, ref string info)
        {

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pDokSprTypVat";
                cmd.Transaction = transakcja;
            
                cmd.Parameters.AddWithValue("@typ_vat_id", typ_vat_id );
                cmd.Parameters.AddWithValue("@czy_kraj", czy_kraj );
                cmd.Parameters.AddWithValue("@czy_ue", czy_ue );
                // For this nullable flag, null becomes DBNull.Value, so the procedure receives SQL
                // NULL as a third state besides true and false. A null Value would instead be left
                // out of the call.
                if (czy_kraj_ue != null)
                {
                    cmd.Parameters.AddWithValue("@czy_kraj_ue", czy_kraj_ue );
                }
                else
                {
                    cmd.Parameters.AddWithValue("@czy_kraj_ue", DBNull.Value);
                }
                cmd.Parameters.AddWithValue("@czy_towar", czy_towar );
                cmd.Parameters.AddWithValue("@czy_usluga", czy_usluga );
                cmd.Parameters.AddWithValue("@czy_stw", czy_stw );
                // The same three-state handling applies to czy_dokwew.
                if (czy_dokwew != null)
                {
                    cmd.Parameters.AddWithValue("@czy_dokwew", czy_dokwew );
                }
                else
                {
                    cmd.Parameters.AddWithValue("@czy_dokwew", DBNull.Value);
                }
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins );
                // Table Valued Parameters
                if (dVatSpr != null && dVatSpr.Count > 0)
                {
                    // dVatSpr and dVatZak are added independently, each only when it has rows. An
                    // omitted one reaches the procedure as an empty table.
                    SqlParameter sqlParam = cmd.Parameters.AddWithValue("@dVatSpr", dVatSpr );
                    sqlParam.TypeName = "dbo.dDane";
                    sqlParam.SqlDbType = System.Data.SqlDbType.Structured;
                }
                // Table Valued Parameters
                if (dVatZak != null && dVatZak.Count > 0)
                {
                    SqlParameter sqlParam = cmd.Parameters.AddWithValue("@dVatZak", dVatZak );
                    sqlParam.TypeName = "dbo.dDane";
                    sqlParam.SqlDbType = System.Data.SqlDbType.Structured;
                }
           
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250 ).Direction = System.Data.ParameterDirection.Output;
 
                // Outputs are filled only once this reader is closed, so it is closed before @blad
                // and @info are read.
                using(SqlDataReader rdr = cmd.ExecuteReader())
                { 	
					rdr.Read();
                    rdr.Close();
				}	
            
				// An output the procedure leaves unset arrives as DBNull and makes the cast throw
				// InvalidCastException.
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
           
                
            }

        }

        /// <summary>
        /// Ustawia paramentry procedury składowanej pDokSprTypVat_lst
        /// </summary>
        public static DataSet pDokSprTypVat_lst(RalberiaSQLConnection connection
            , long typ_vat_id)
        {
            DataSet ds = new DataSet();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // No Transaction is set on this command. If a local transaction is open on the
                // connection, SqlClient throws InvalidOperationException.
                cmd.CommandText = "pDokSprTypVat_lst";
            
            
                cmd.Parameters.AddWithValue("@typ_vat_id", typ_vat_id );
           
                using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                {
					// Each result set becomes its own table in ds, in order: Table, Table1, and so
					// on.
					sda.Fill(ds);
				}
           
                
                return ds;
            }

        }

        /// <summary>
        /// Ustawia paramentry procedury składowanej pDokSprTypVatGet
        /// </summary>
        public static DataTable pDokSprTypVatGet(RalberiaSQLConnection connection
            , long typ_id, long vat_id, bool dokwew)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pDokSprTypVatGet";
            
            
                cmd.Parameters.AddWithValue("@typ_id", typ_id );
                cmd.Parameters.AddWithValue("@vat_id", vat_id );
                // dokwew is a plain bool, unlike the nullable czy_dokwew of the save call, so this
                // lookup always sends true or false.
                cmd.Parameters.AddWithValue("@dokwew", dokwew );
           
                using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                {
					// This call also has no Transaction set and is subject to the same rule as
					// pDokSprTypVat_lst. The first result set becomes dt.
					sda.Fill(dt);
				}
           
                
                return dt;
            }

        }


    }
}
