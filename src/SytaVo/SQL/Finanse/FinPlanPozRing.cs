/*
 * Calls two stored procedures for ring records tied to a plan and a plan position. One writes a
 * record and hands its id back through ring_id. The other lists records into a DataTable. Both run
 * in the caller's transaction. The write reads ring_id, @blad and @info only after its reader is
 * closed.
 */
using System.Data;
using System.Data.SqlClient;
using SytaVo.SQL;
using ZenriBex;

namespace SytaVo.SQL.Finanse
{
    class FinPlanPozRing
    {
        /// <summary>
        /// Dodaje/zmienia rekord w tabeli ringów
        /// </summary>
        public static void pFinPlanPozRing(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long ring_id, long plan_id, long plan_poz_id, short krgkos, ref short blad, ref string info)
        {

            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinPlanPozRing";
                command.Transaction = transakcja;
                // As InputOutput, the caller's ring_id goes in and is replaced by the value the
                // procedure writes back. AddWithValue infers BigInt from the long.
                command.Parameters.AddWithValue("@ring_id", ring_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@plan_id", plan_id);
                command.Parameters.AddWithValue("@plan_poz_id", plan_poz_id);
                command.Parameters.AddWithValue("@krgkos", krgkos);

                command.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

                using (SqlDataReader odczyt = command.ExecuteReader())
                {
                    odczyt.Read();
                    odczyt.Close();
                }

                // If the procedure sets @ring_id to NULL, this cast throws and leaves ring_id,
                // blad and info unchanged.
                ring_id = (long)command.Parameters["@ring_id"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
                
            }
        }





        /// <summary>
        /// Both ring_id and plan_id are always sent as given, and the procedure decides how each
        /// value filters the list. The result is an empty table, not null, when no rows match.
        /// </summary>
        public static DataTable pFinPlanPozRing_lst(RalberiaSQLConnection connection, SqlTransaction transakcja,
            long ring_id, long plan_id)
        {

            DataTable dTable = new DataTable();

            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinPlanPozRing_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@ring_id", ring_id);
                command.Parameters.AddWithValue("@plan_id", plan_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dTable);
                    
                }
            }

            return dTable;
        }



    }
}
