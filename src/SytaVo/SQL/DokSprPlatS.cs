/*
 * Calls two stored procedures through a SqlCommand created on the caller's connection and enlisted
 * in the caller's transaction. pDokSprPlatS sends one row's values, trades its id through an
 * input-output parameter and returns a status code and message through output parameters.
 * pDokSprPlatS_lst returns the listing procedure's rows as a DataTable. Neither method commits or
 * rolls back, so the caller owns the transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;
using SytaVo;

namespace SytaVo.SQL
{
    internal class DokSprPlatS
    {

        public static void pDokSprPlatS(RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            ref long dokspr_plat_id_s,
            long dokspr_id,
            long platnosc_typ_id,
            DateTime? data,
            decimal skonto,
            decimal kwota,
            ref Int16 blad,
            ref String info )
        {
            using ( SqlCommand command = connection.CreateCommand() )
            {
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = "pDokSprPlatS";
            command.Transaction = transakcja;
            command.Parameters.AddWithValue( "@dokspr_plat_id_s", dokspr_plat_id_s ).Direction = ParameterDirection.InputOutput;
            command.Parameters.AddWithValue( "@dokspr_id", dokspr_id );
            command.Parameters.AddWithValue( "@platnosc_typ_id", platnosc_typ_id );
            // A parameter whose Value is null is not sent at all, so a missing date must be passed
            // as DBNull.Value to reach the procedure as SQL NULL.
            if ( data.HasValue )
            {
                command.Parameters.AddWithValue( "@data", data );
            }
            else
            {
                command.Parameters.AddWithValue( "@data", DBNull.Value );
            }
            command.Parameters.AddWithValue( "@skonto", skonto );
            command.Parameters.AddWithValue( "@kwota", kwota );
            command.Parameters.Add( "@blad", SqlDbType.SmallInt );
            command.Parameters[ "@blad" ].Direction = ParameterDirection.Output;
            command.Parameters.Add( "@info", SqlDbType.VarChar, 250 );
            command.Parameters[ "@info" ].Direction = ParameterDirection.Output;
            // The reader only drives execution; output values are filled in once it is closed, so
            // the reads below must follow this block.
            using ( SqlDataReader reader = command.ExecuteReader() )
            {
                reader.Read();
                reader.Close();
            }
            // These unboxing casts need exactly bigint, smallint and a string; a DBNull left in
            // any of them throws InvalidCastException.
            dokspr_plat_id_s = ( long ) command.Parameters[ "@dokspr_plat_id_s" ].Value;
            blad = ( Int16 ) command.Parameters[ "@blad" ].Value;
            info = ( String ) command.Parameters[ "@info" ].Value;
            }
            return ;
        }

        public static DataTable pDokSprPlatS_lst(RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokspr_plat_id_s,
            long dokspr_id)
        {
            var result = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokSprPlatS_lst";
                command.Transaction = transakcja;
            command.Parameters.AddWithValue("@dokspr_plat_id_s", dokspr_plat_id_s);
            command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(result);
                }
            }
            return result;
        }

    }

}
