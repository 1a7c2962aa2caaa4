/*
 * Wraps five stored procedures behind static methods that each build a SqlCommand on the caller's
 * connection, bind parameters, run the procedure and hand the results back through ref parameters,
 * a DataTable or a caller's DataSet. The write-side methods (pKsiPod, pKsiPod_add, pKsiPod_del)
 * take the caller's transaction and report status through the output parameters @blad and @info,
 * which are read only after the reader has been closed. pKsiPod exchanges a full set of money
 * amounts in both directions, but copies them back to the caller only when it runs without saving
 * and @blad comes back 0. pKsiPod_lst and pKsiPod_lst_dt read the same procedure, one into a fresh
 * table with status values and one into a named table of a shared DataSet. No state is kept
 * between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using ZenriBex;

namespace SytaVo.SQL
{
	/// <summary>
	/// Stateless holder of the procedure wrappers; every member is static and works only on what
	/// the caller passes in.
	/// </summary>
	class KsiPod
	{
        /// <summary>
        /// Sends every amount and text as an InputOutput parameter so the procedure can both read
        /// the caller's values and overwrite them. With czy_zapis false, the amounts the procedure
        /// returns are copied into the ref arguments on success; with czy_zapis true, only blad,
        /// info and podatek_id change on the caller's side. podatnik_id, okres_id and procent are
        /// input only.
        /// </summary>
        public static void pKsiPod(ZenriBex.RalberiaSQLConnection connection,
            System.Data.SqlClient.SqlTransaction transakcja,
            ref long podatek_id, 
            bool czy_zapis, 
            long okres_id, 
            ref decimal przychod,
            ref decimal koszty,
            ref decimal przychod_in,
            ref decimal koszty_in,
            ref decimal dodl_zwol,
            ref decimal dodl_sklspol,
            ref decimal dodl_inne,
            ref decimal dochod,
            ref decimal doch_add,
            ref decimal podstawa,
            ref decimal pod_nalicz,
            ref decimal podl_sklzdr,
            ref decimal podl_inne,
            ref decimal podatek_rok,
            ref decimal podatek_old,
            ref decimal podatek_msc,
            ref decimal podatek_odl,
            ref string podatek_odl_opis, 
            ref decimal zaliczka,
            ref string opis, 
            ref string user_ins, 
            long podatnik_id,
            decimal procent,
            ref short blad, 
            ref string info)
		{
			System.Data.DataTable results = new System.Data.DataTable();

			using (System.Data.SqlClient.SqlCommand cmd = connection.CreateCommand())
			{
                // A null transaction runs the command outside any transaction. If one is passed,
                // it has to belong to this same connection, because ADO.NET refuses a command
                // whose transaction was opened on another connection.
                cmd.Transaction = transakcja;
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				// CommandText holds only the procedure name, because CommandType.StoredProcedure
				// makes ADO.NET call it by name with the parameter collection.
				cmd.CommandText = "pKsiPod";
				// AddWithValue infers the SQL type from the CLR type, so the long becomes BigInt
				// and the decimal becomes Decimal here, not Money.
				cmd.Parameters.AddWithValue("@podatnik_id",podatnik_id);
                cmd.Parameters.AddWithValue("@procent", procent);

                // Declared InputOutput so an existing id goes in and the procedure can return a
                // new or changed one. It is read back after execution whatever blad says.
                cmd.Parameters.Add("@podatek_id", System.Data.SqlDbType.BigInt);
                cmd.Parameters["@podatek_id"].Value = podatek_id;
                cmd.Parameters["@podatek_id"].Direction = System.Data.ParameterDirection.InputOutput;

                // The flag goes in as an int 0 or 1, not as a bool, so the procedure receives a
                // plain number.
                if (czy_zapis == false)
                {
                    cmd.Parameters.AddWithValue("@czy_zapis", 0);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@czy_zapis", 1);
                }

                cmd.Parameters.AddWithValue("@okres_id", okres_id);

                // Money keeps four decimal places, so a value such as 12.34567 reaches the server
                // as 12.3457. The same rounding applies to every Money parameter below, and a
                // value outside Money's range of about plus or minus 922 trillion makes the call
                // fail.
                cmd.Parameters.Add("@przychod", System.Data.SqlDbType.Money);
                cmd.Parameters["@przychod"].Value = przychod;
                cmd.Parameters["@przychod"].Direction = System.Data.ParameterDirection.InputOutput;

                cmd.Parameters.Add("@koszty", System.Data.SqlDbType.Money);
                cmd.Parameters["@koszty"].Value =koszty;
                cmd.Parameters["@koszty"].Direction = System.Data.ParameterDirection.InputOutput;

                cmd.Parameters.Add("@przychod_in", System.Data.SqlDbType.Money);
                cmd.Parameters["@przychod_in"].Value = przychod_in;
                cmd.Parameters["@przychod_in"].Direction = System.Data.ParameterDirection.InputOutput;


                cmd.Parameters.Add("@koszty_in", System.Data.SqlDbType.Money);
                cmd.Parameters["@koszty_in"].Value = koszty_in;
                cmd.Parameters["@koszty_in"].Direction = System.Data.ParameterDirection.InputOutput;

                cmd.Parameters.Add("@dodl_zwol", System.Data.SqlDbType.Money);
                cmd.Parameters["@dodl_zwol"].Value = dodl_zwol;
                cmd.Parameters["@dodl_zwol"].Direction = System.Data.ParameterDirection.InputOutput;

                cmd.Parameters.Add("@dodl_sklspol", System.Data.SqlDbType.Money);
                cmd.Parameters["@dodl_sklspol"].Value = dodl_sklspol;
                cmd.Parameters["@dodl_sklspol"].Direction = System.Data.ParameterDirection.InputOutput;

                cmd.Parameters.Add("@dodl_inne", System.Data.SqlDbType.Money);
                cmd.Parameters["@dodl_inne"].Value = dodl_inne;
                cmd.Parameters["@dodl_inne"].Direction = System.Data.ParameterDirection.InputOutput;

                cmd.Parameters.Add("@dochod", System.Data.SqlDbType.Money);
                cmd.Parameters["@dochod"].Value = dochod;
                cmd.Parameters["@dochod"].Direction = System.Data.ParameterDirection.InputOutput;

                cmd.Parameters.Add("@doch_add", System.Data.SqlDbType.Money);
                cmd.Parameters["@doch_add"].Value = doch_add;
                cmd.Parameters["@doch_add"].Direction = System.Data.ParameterDirection.InputOutput;

                cmd.Parameters.Add("@podstawa", System.Data.SqlDbType.Money);
                cmd.Parameters["@podstawa"].Value = podstawa;
                cmd.Parameters["@podstawa"].Direction = System.Data.ParameterDirection.InputOutput;

                cmd.Parameters.Add("@pod_nalicz", System.Data.SqlDbType.Money);
                cmd.Parameters["@pod_nalicz"].Value = pod_nalicz;
                cmd.Parameters["@pod_nalicz"].Direction = System.Data.ParameterDirection.InputOutput;

                cmd.Parameters.Add("@podl_sklzdr", System.Data.SqlDbType.Money);
                cmd.Parameters["@podl_sklzdr"].Value = podl_sklzdr;
                cmd.Parameters["@podl_sklzdr"].Direction = System.Data.ParameterDirection.InputOutput;

                cmd.Parameters.Add("@podl_inne", System.Data.SqlDbType.Money);
                cmd.Parameters["@podl_inne"].Value = podl_inne;
                cmd.Parameters["@podl_inne"].Direction = System.Data.ParameterDirection.InputOutput;

                cmd.Parameters.Add("@podatek_rok", System.Data.SqlDbType.Money);
                cmd.Parameters["@podatek_rok"].Value = podatek_rok;
                cmd.Parameters["@podatek_rok"].Direction = System.Data.ParameterDirection.InputOutput;

                cmd.Parameters.Add("@podatek_old", System.Data.SqlDbType.Money);
                cmd.Parameters["@podatek_old"].Value = podatek_old;
                cmd.Parameters["@podatek_old"].Direction = System.Data.ParameterDirection.InputOutput;

                cmd.Parameters.Add("@podatek_msc", System.Data.SqlDbType.Money);
                cmd.Parameters["@podatek_msc"].Value = podatek_msc;
                cmd.Parameters["@podatek_msc"].Direction = System.Data.ParameterDirection.InputOutput;

                cmd.Parameters.Add("@podatek_odl", System.Data.SqlDbType.Money);
                cmd.Parameters["@podatek_odl"].Value = podatek_odl;
                cmd.Parameters["@podatek_odl"].Direction = System.Data.ParameterDirection.InputOutput;

                // With a size of 250, a longer input string is cut to 250 characters when it is
                // sent, and at most 250 characters can come back.
                cmd.Parameters.Add("@podatek_odl_opis", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@podatek_odl_opis"].Value = podatek_odl_opis;
                cmd.Parameters["@podatek_odl_opis"].Direction = System.Data.ParameterDirection.InputOutput;

                cmd.Parameters.Add("@zaliczka", System.Data.SqlDbType.Money);
                cmd.Parameters["@zaliczka"].Value =zaliczka;
                cmd.Parameters["@zaliczka"].Direction = System.Data.ParameterDirection.InputOutput;

                // The size limits for opis (100) and user_ins (80) work the same way: longer
                // caller text is sent truncated.
                cmd.Parameters.Add("@opis", System.Data.SqlDbType.VarChar, 100);
                cmd.Parameters["@opis"].Value =opis;
                cmd.Parameters["@opis"].Direction = System.Data.ParameterDirection.InputOutput;

                cmd.Parameters.Add("@user_ins", System.Data.SqlDbType.VarChar, 80);
                cmd.Parameters["@user_ins"].Value =user_ins;
                cmd.Parameters["@user_ins"].Direction = System.Data.ParameterDirection.InputOutput;

                // Output only, so no value is sent. The procedure must assign it for the cast
                // after execution to see a short.
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;

                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

				// The first row of any result set is read and thrown away. Output parameter values
				// only become available once the reader is closed, which is why the reads follow
				// this block.
				using (SqlDataReader wyniki = cmd.ExecuteReader())
				{
					wyniki.Read();
					wyniki.Close();
				}

				// The casts expect the procedure to have set all three values; blad is a short
				// because the parameter is SmallInt.
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
				podatek_id = (long)cmd.Parameters["@podatek_id"].Value;

                // The copy-back happens only in the non-saving mode and only on success. So a
                // failed calculation, or any save, leaves the caller's amounts exactly as they
                // were passed in.
                if (blad == 0 && czy_zapis == false)
                {
                    // Each field is overwritten only when the procedure returned a non-NULL value.
                    // For example, if @dochod comes back NULL, dochod keeps the number the caller
                    // sent, while the other fields may still be updated.
                    if (cmd.Parameters["@przychod"].Value != System.DBNull.Value)
                    { przychod = (decimal)cmd.Parameters["@przychod"].Value; }

                    if (cmd.Parameters["@koszty"].Value != System.DBNull.Value)
                    { koszty = (decimal)cmd.Parameters["@koszty"].Value; }                
                
                    if (cmd.Parameters["@przychod_in"].Value != System.DBNull.Value)
                    { przychod_in = (decimal)cmd.Parameters["@przychod_in"].Value; }
                
                    if (cmd.Parameters["@koszty_in"].Value != System.DBNull.Value)
                    { koszty_in = (decimal)cmd.Parameters["@koszty_in"].Value; }
                
                    if (cmd.Parameters["@dodl_zwol"].Value != System.DBNull.Value)
                    { dodl_zwol = (decimal)cmd.Parameters["@dodl_zwol"].Value; }
                
                    if (cmd.Parameters["@dodl_sklspol"].Value != System.DBNull.Value)
                    { dodl_sklspol = (decimal)cmd.Parameters["@dodl_sklspol"].Value; }
                
                    if (cmd.Parameters["@dodl_inne"].Value != System.DBNull.Value)
                    { dodl_inne = (decimal)cmd.Parameters["@dodl_inne"].Value; }
                
                    if (cmd.Parameters["@dochod"].Value != System.DBNull.Value)
                    { dochod = (decimal)cmd.Parameters["@dochod"].Value; }
                
                    if (cmd.Parameters["@doch_add"].Value != System.DBNull.Value)
                    { doch_add = (decimal)cmd.Parameters["@doch_add"].Value; }
                
                    if (cmd.Parameters["@podstawa"].Value != System.DBNull.Value)
                    { podstawa = (decimal)cmd.Parameters["@podstawa"].Value; }
               
                    if (cmd.Parameters["@pod_nalicz"].Value != System.DBNull.Value)
                    { pod_nalicz = (decimal)cmd.Parameters["@pod_nalicz"].Value; }
                
                    if (cmd.Parameters["@podl_sklzdr"].Value != System.DBNull.Value)
                    { podl_sklzdr = (decimal)cmd.Parameters["@podl_sklzdr"].Value; }
                
                    if (cmd.Parameters["@podl_inne"].Value != System.DBNull.Value)
                    { podl_inne = (decimal)cmd.Parameters["@podl_inne"].Value; }
                
                    if (cmd.Parameters["@podatek_rok"].Value != System.DBNull.Value)
                    { podatek_rok = (decimal)cmd.Parameters["@podatek_rok"].Value; }
                
                    if (cmd.Parameters["@podatek_old"].Value != System.DBNull.Value)
                    { podatek_old = (decimal)cmd.Parameters["@podatek_old"].Value; }

                    if (cmd.Parameters["@podatek_msc"].Value != System.DBNull.Value)
                    { podatek_msc = (decimal)cmd.Parameters["@podatek_msc"].Value; }

                    if (cmd.Parameters["@podatek_odl"].Value != System.DBNull.Value)
                    { podatek_odl = (decimal)cmd.Parameters["@podatek_odl"].Value; }

                    // The text fields follow the same NULL rule; a returned string can be at most
                    // the declared parameter size.
                    if (cmd.Parameters["@podatek_odl_opis"].Value != System.DBNull.Value)
                    { podatek_odl_opis = (string)cmd.Parameters["@podatek_odl_opis"].Value; }
                
                    if (cmd.Parameters["@zaliczka"].Value != System.DBNull.Value)
                    { zaliczka = (decimal)cmd.Parameters["@zaliczka"].Value; }
                
                    if (cmd.Parameters["@opis"].Value != System.DBNull.Value)
                    { opis = (string)cmd.Parameters["@opis"].Value; }
                
                    if (cmd.Parameters["@user_ins"].Value != System.DBNull.Value)
                    { user_ins = (string)cmd.Parameters["@user_ins"].Value; }
                }
			}
		}

        /// <summary>
        /// Runs pKsiPod_add for one okres_id inside the caller's transaction and returns only the
        /// status pair; no record id or amounts come back.
        /// </summary>
        public static void pKsiPod_add(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long okres_id, string user_ins, ref short blad, ref string info)
		{
			System.Data.DataTable results = new System.Data.DataTable();

			using (System.Data.SqlClient.SqlCommand cmd = connection.CreateCommand())
			{
                cmd.Transaction = transakcja;
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pKsiPod_add";
				// AddWithValue maps the long to BigInt and the string to NVarChar sized from its
				// length, unlike the fixed VarChar sizes used in pKsiPod.
				cmd.Parameters.AddWithValue("@okres_id",okres_id);

                cmd.Parameters.AddWithValue("@user_ins", user_ins);
                
                // Output only, so the procedure has to set it for the short cast after execution
                // to work.
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;

				cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

				// The reader is opened and closed only so that the output parameters become
				// readable afterwards; any rows are ignored.
				using (SqlDataReader wyniki = cmd.ExecuteReader())
				{
					wyniki.Read();
					wyniki.Close();
				}

				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;

			}
		}

        /// <summary>
        /// Runs pKsiPod_del for one podatek_id within the caller's transaction, passing usr_nazwa
        /// along, and reports the outcome through blad and info.
        /// </summary>
        public static void pKsiPod_del(ZenriBex.RalberiaSQLConnection connection,
            System.Data.SqlClient.SqlTransaction transakcja, 
            long podatek_id,
            string usr_nazwa,
            ref short blad,
            ref string info)
		{
			System.Data.DataTable results = new System.Data.DataTable();

			using (System.Data.SqlClient.SqlCommand cmd = connection.CreateCommand())
			{
                cmd.Transaction  = transakcja;
				cmd.CommandType  = System.Data.CommandType.StoredProcedure;
				cmd.CommandText  = "pKsiPod_del";
				cmd.Parameters.AddWithValue("@podatek_id", podatek_id);
				cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
				
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;

				cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

				// Same pattern as above: the reader has to be closed before @blad and @info hold
				// their values.
				using (SqlDataReader wyniki = cmd.ExecuteReader())
				{
					wyniki.Read();
					wyniki.Close();
				}

				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}		
		}

        /// <summary>
        /// Returns the rows of pKsiPod_lst as a new DataTable together with the status pair. No
        /// transaction is set, so this cannot run on a connection that has an open local
        /// transaction. The three ids go in unchanged as BigInt.
        /// </summary>
        public static System.Data.DataTable pKsiPod_lst(ZenriBex.RalberiaSQLConnection connection, long podatek_id, long  okres_id, long podatnik_id, ref short blad, ref string info)
        {
            System.Data.DataTable results = new System.Data.DataTable();

            using (System.Data.SqlClient.SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pKsiPod_lst";
                cmd.Parameters.AddWithValue("@podatek_id", podatek_id);
                cmd.Parameters.AddWithValue("@okres_id", okres_id);
                cmd.Parameters.AddWithValue("@podatnik_id", podatnik_id);
                // AddWithValue on a short infers SmallInt, and the direction is InputOutput, so
                // the caller's current blad is sent in and then replaced.
                cmd.Parameters.AddWithValue("@blad", blad).Direction = System.Data.ParameterDirection.InputOutput;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // Fill opens the connection if it is closed and closes it again afterwards. If it
                // is already open, it stays open.
                using (System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(cmd))
                {
                    // All rows of the first result set are loaded into results before the output
                    // parameters are read. Fill has finished with the reader by this point, so
                    // their values are available.
                    adapter.Fill(results);
                }

                // These casts require the procedure to set both values; info also has to be
                // non-NULL to cast to string.
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
                
            }

            return results;
        }

        /// <summary>
        /// Loads the same procedure into the caller's DataSet under the table name KsiPod. No
        /// status parameters are declared, so nothing about success comes back besides the rows.
        /// </summary>
        public static void pKsiPod_lst_dt(ZenriBex.RalberiaSQLConnection connection, long podatek_id, long okres_id, long podatnik_id, System.Data.DataSet ds)
        {
            System.Data.DataTable results = new System.Data.DataTable();

            using (System.Data.SqlClient.SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pKsiPod_lst";
                cmd.Parameters.AddWithValue("@podatek_id", podatek_id);
                cmd.Parameters.AddWithValue("@okres_id", okres_id);
                cmd.Parameters.AddWithValue("@podatnik_id", podatnik_id);
                using (System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(cmd))
                {
                    // Without this mapping the first result set would land in a table called
                    // "Table". With it, calls keep adding rows to KsiPod, which is created if
                    // missing.
                    adapter.TableMappings.Add("Table", "KsiPod");
                    adapter.Fill(ds);
                }
            }
        }

        /// <summary>
        /// Loads the rKsiKPiR result for one kpir_id into the caller's DataSet inside the given
        /// transaction. No status parameters are exchanged.
        /// </summary>
        public static void rKsiKPiR(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long kpir_id, System.Data.DataSet ds)
        {
            using (System.Data.SqlClient.SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "rKsiKPiR";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@kpir_id", kpir_id);
                using (System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(cmd))
                {
                    // The first two result sets are named by order: the first goes to
                    // dowod_naglowek and the second to dowod_pozycje. Any further set would get a
                    // default name such as Table2.
                    adapter.TableMappings.Add("Table", "dowod_naglowek");
                    adapter.TableMappings.Add("Table1", "dowod_pozycje");
                    // One Fill reads every result set of the procedure, so both mapped tables are
                    // filled from a single call.
                    adapter.Fill(ds);
                }
            }
        }
    }
}
