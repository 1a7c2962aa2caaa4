/*
 * Static wrappers that run SQL Server stored procedures, plus two plain statements, for the FinRoz
 * data. Each method builds a SqlCommand from the given connection and binds it to the caller's
 * transaction. It then maps its arguments to parameters, and either runs the command to read
 * output values or fills a DataTable or DataSet. Procedures that report status hand it back
 * through the ref blad and info arguments, which are read only after the reader has closed. The
 * two plain statements work on dbo.FinRozPoz rows keyed by the session's @@SPID, so reading and
 * clearing them must happen on the same open connection. Nothing here commits or rolls back the
 * transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL.Finanse
{
    /// <summary>
    /// Stateless: every member is static and each call creates and disposes its own command, so
    /// calls share only the connection and transaction they are given.
    /// </summary>
    class FinRoz
    {
        /// <summary>
        /// Runs pFinRoz for one findok_id and copies its two output values into blad and info; any
        /// rows the procedure selects are skipped and dropped.
        /// </summary>
        public static void pFinRoz(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long findok_id, ref short blad, ref string info)
        {
            using (System.Data.SqlClient.SqlCommand sqlCmd = connection.CreateCommand())
            {
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = "pFinRoz";
                sqlCmd.Transaction = transakcja;

                sqlCmd.Parameters.AddWithValue("@findok_id", findok_id);
                // @blad and @info are declared with explicit types because output parameters have
                // no input value from which AddWithValue could infer one; the size of 250 caps how
                // much text @info can return.
                sqlCmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                sqlCmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                sqlCmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                sqlCmd.Parameters["@info"].Direction = ParameterDirection.Output;


                // SqlClient fills output parameter values only once the reader is closed, so the
                // reads below must come after this block; Read moves over at most the first row of
                // any result set, and that row's data is ignored.
                using (System.Data.SqlClient.SqlDataReader sqlDta = sqlCmd.ExecuteReader())
                {
                    sqlDta.Read();
                    sqlDta.Close();
                }

                // Both casts need the procedure to set the outputs: a SQL NULL arrives as
                // DBNull.Value, and casting that throws InvalidCastException.
                blad = (short)sqlCmd.Parameters["@blad"].Value;
                info = (string)sqlCmd.Parameters["@info"].Value;

            }

        }

        /// <summary>
        /// Sends one record linking finroz_id_nal and finroz_id_zap, with kwota and data_roz, to
        /// pFinRozRoz, and returns the id written back into finrozr_id together with blad and info.
        /// </summary>
        public static void pFinRozRoz(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, ref long finrozr_id, long findok_id, long finroz_id_nal, long finroz_id_zap, DateTime? data_roz, Decimal kwota, string usr_ins, ref short blad, ref string info)
        {
            using (System.Data.SqlClient.SqlCommand sqlCmd = connection.CreateCommand())
            {
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = "pFinRozRoz";
                sqlCmd.Transaction = transakcja;

                // AddWithValue infers BigInt from the long; InputOutput sends the caller's
                // finrozr_id in and lets the procedure replace it, and the new value is read back
                // after execution.
                sqlCmd.Parameters.AddWithValue("@finrozr_id", finrozr_id).Direction = ParameterDirection.InputOutput;
                sqlCmd.Parameters.AddWithValue("@findok_id", findok_id);
                sqlCmd.Parameters.AddWithValue("@finroz_id_nal", finroz_id_nal);
                sqlCmd.Parameters.AddWithValue("@finroz_id_zap", finroz_id_zap);
                // SqlClient treats a parameter whose Value is null as not supplied, so a missing
                // date is sent as DBNull.Value to reach the procedure as an explicit SQL NULL.
                if (data_roz != null) sqlCmd.Parameters.AddWithValue("@data_roz", data_roz); else sqlCmd.Parameters.AddWithValue("@data_roz", DBNull.Value);
                sqlCmd.Parameters.AddWithValue("@kwota", kwota);
                // A null usr_ins is bound as it is, so the procedure sees it as not supplied
                // rather than as NULL.
                sqlCmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                sqlCmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                sqlCmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                sqlCmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                sqlCmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (System.Data.SqlClient.SqlDataReader sqlDta = sqlCmd.ExecuteReader())
                {
                    sqlDta.Read();
                    sqlDta.Close();
                }

                // Read only after the reader has closed; the (long) cast needs the procedure to
                // leave a bigint in @finrozr_id, not NULL.
                finrozr_id = (long)sqlCmd.Parameters["@finrozr_id"].Value;
                blad = (short)sqlCmd.Parameters["@blad"].Value;
                info = (string)sqlCmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Runs pFinRozRozRKursDok for one finrozr_id and findok_id pair and returns blad and info;
        /// finrozr_id is a plain input here, so the caller's variable is never changed.
        /// </summary>
        public static void pFinRozRozRKursDok(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long finrozr_id, long findok_id, ref short blad, ref string info)
        {
            using (System.Data.SqlClient.SqlCommand sqlCmd = connection.CreateCommand())
            {
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = "pFinRozRozRKursDok";
                sqlCmd.Transaction = transakcja;


                sqlCmd.Parameters.AddWithValue("@finrozr_id", finrozr_id);
                sqlCmd.Parameters.AddWithValue("@findok_id", findok_id);

                sqlCmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                sqlCmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                sqlCmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                sqlCmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (System.Data.SqlClient.SqlDataReader sqlDta = sqlCmd.ExecuteReader())
                {
                    sqlDta.Read();
                    sqlDta.Close();
                }

                finrozr_id = (long)sqlCmd.Parameters["@finrozr_id"].Value;
                blad = (short)sqlCmd.Parameters["@blad"].Value;
                info = (string)sqlCmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Hands two sets of rows to pFinRozRozGrp in a single call as table-valued parameters of
        /// server type dbo.dDane, together with usr_ins and the usual blad and info outputs.
        /// </summary>
        public static void pFinRozRozGrp(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, DDane dFinRozWN, DDane dFinRozMA, string usr_ins, ref short blad, ref string info)
        {
            using (System.Data.SqlClient.SqlCommand sqlCmd = connection.CreateCommand())
            {
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = "pFinRozRozGrp";
                sqlCmd.Transaction = transakcja;

                // A null or empty set is left out entirely, so the procedure gets its default for
                // @dFinRozWN; @dFinRozMA below follows the same rule on its own.
                if (dFinRozWN != null && dFinRozWN.Count > 0)
                {
                    SqlParameter prm = sqlCmd.Parameters.AddWithValue("@dFinRozWN", dFinRozWN);
                    // Structured plus TypeName tells SqlClient to stream the rows as the named
                    // table type, so the columns of dFinRozWN must line up with dbo.dDane.
                    prm.TypeName = "dbo.dDane";
                    prm.SqlDbType = SqlDbType.Structured;
                }

                if (dFinRozMA != null && dFinRozMA.Count > 0)
                {
                    SqlParameter prm = sqlCmd.Parameters.AddWithValue("@dFinRozMA", dFinRozMA);
                    prm.TypeName = "dbo.dDane";
                    prm.SqlDbType = SqlDbType.Structured;
                }


                sqlCmd.Parameters.AddWithValue("@usr_ins", usr_ins);


                sqlCmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                sqlCmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                sqlCmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                sqlCmd.Parameters["@info"].Direction = ParameterDirection.Output;


                using (System.Data.SqlClient.SqlDataReader sqlDta = sqlCmd.ExecuteReader())
                {
                    sqlDta.Read();
                    sqlDta.Close();
                }



                blad = (short)sqlCmd.Parameters["@blad"].Value;
                info = (string)sqlCmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Runs pFinRoz_lst with the listing filters and returns its first result set as a new
        /// DataTable. Each nullable filter left null is sent as SQL NULL, and an empty dFinKonto
        /// set is left out.
        /// </summary>
        public static DataTable pFinRoz_lst(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long finroz_id, long plan_id, long kontrahent_id, bool czy_robocze, DFinKonto dFinKonto, bool czy_kontrahent, bool? czy_rozliczone, DateTime? data_ksi_od, DateTime? data_ksi_do, DateTime? data_dok_od, DateTime? data_dok_do, DateTime? data_pla_od, DateTime? data_pla_do, bool findok_rkurs_brak)
        {
            DataTable dataTable = new DataTable();

            using (System.Data.SqlClient.SqlCommand sqlCmd = connection.CreateCommand())
            {
                // 300 seconds replaces the default 30-second command timeout.
                sqlCmd.CommandTimeout = 300;
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = "pFinRoz_lst";
                sqlCmd.Transaction = transakcja;

                sqlCmd.Parameters.AddWithValue("@finroz_id", finroz_id);
                sqlCmd.Parameters.AddWithValue("@plan_id", plan_id);
                sqlCmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                sqlCmd.Parameters.AddWithValue("@czy_robocze", czy_robocze);
                // Sent as table type dbo.dFinKonto, not dbo.dDane, so its rows must follow that
                // type's columns.
                if (dFinKonto != null && dFinKonto.Count > 0)
                {
                    SqlParameter prm = sqlCmd.Parameters.AddWithValue("@dFinKonto", dFinKonto);
                    prm.TypeName = "dbo.dFinKonto";
                    prm.SqlDbType = SqlDbType.Structured;
                }
                sqlCmd.Parameters.AddWithValue("@czy_kontrahent", czy_kontrahent);
                // Boxing a bool? that holds a value gives a plain bool, so AddWithValue infers
                // Bit; null is mapped to DBNull.Value for the same reason as the dates below.
                if (czy_rozliczone != null) sqlCmd.Parameters.AddWithValue("@czy_rozliczone", czy_rozliczone); else sqlCmd.Parameters.AddWithValue("@czy_rozliczone", DBNull.Value);
                if (data_ksi_od != null) sqlCmd.Parameters.AddWithValue("@data_ksi_od", data_ksi_od); else sqlCmd.Parameters.AddWithValue("@data_ksi_od", DBNull.Value);
                if (data_ksi_do != null) sqlCmd.Parameters.AddWithValue("@data_ksi_do", data_ksi_do); else sqlCmd.Parameters.AddWithValue("@data_ksi_do", DBNull.Value);
                if (data_dok_od != null) sqlCmd.Parameters.AddWithValue("@data_dok_od", data_dok_od); else sqlCmd.Parameters.AddWithValue("@data_dok_od", DBNull.Value);
                if (data_dok_do != null) sqlCmd.Parameters.AddWithValue("@data_dok_do", data_dok_do); else sqlCmd.Parameters.AddWithValue("@data_dok_do", DBNull.Value);
                if (data_pla_od != null) sqlCmd.Parameters.AddWithValue("@data_pla_od", data_pla_od); else sqlCmd.Parameters.AddWithValue("@data_pla_od", DBNull.Value);
                if (data_pla_do != null) sqlCmd.Parameters.AddWithValue("@data_pla_do", data_pla_do); else sqlCmd.Parameters.AddWithValue("@data_pla_do", DBNull.Value);
                sqlCmd.Parameters.AddWithValue("@findok_rkurs_brak", findok_rkurs_brak);

                // Fill runs the command and loads only the first result set into dataTable.
                using (SqlDataAdapter da = new SqlDataAdapter(sqlCmd))
                {
                    da.Fill(dataTable);
                }


            }
            return dataTable;
        }

        public static DataTable pFinRoz_lst_get_poz(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, string filtr)
        {
            DataTable dataTable = new DataTable();

            using (System.Data.SqlClient.SqlCommand sqlCmd = connection.CreateCommand())
            {
                // CommandType stays Text, so the string runs as a batch rather than as a procedure
                // name.
                sqlCmd.CommandText = "SELECT * FROM dbo.FinRozPoz WHERE spid=@@SPID AND " + filtr;
                sqlCmd.Transaction = transakcja;


                using (SqlDataAdapter da = new SqlDataAdapter(sqlCmd))
                {
                    da.Fill(dataTable);
                }


            }
            return dataTable;
        }

        public static void pFinRoz_lst_clear(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja)
        {


            using (System.Data.SqlClient.SqlCommand sqlCmd = connection.CreateCommand())
            {
                sqlCmd.CommandText = "DELETE dbo.FinRozPoz WHERE spid=@@SPID";
                sqlCmd.Transaction = transakcja;

                // DELETE returns no result set, so Read simply returns false; the reader only
                // serves to run the statement.
                using (System.Data.SqlClient.SqlDataReader sqlDta = sqlCmd.ExecuteReader())
                {
                    sqlDta.Read();
                    sqlDta.Close();
                }

            }

        }

        /// <summary>
        /// Fills a new DataTable from the first result set of pFinRoz_lst_Roz for one finroz_id.
        /// </summary>
        public static DataTable pFinRoz_lst_Roz(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long finroz_id)
        {
            DataTable dataTable = new DataTable();

            using (System.Data.SqlClient.SqlCommand sqlCmd = connection.CreateCommand())
            {
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = "pFinRoz_lst_Roz";
                sqlCmd.Transaction = transakcja;


                sqlCmd.Parameters.AddWithValue("@finroz_id", finroz_id);


                using (SqlDataAdapter da = new SqlDataAdapter(sqlCmd))
                {
                    da.Fill(dataTable);
                }


            }
            return dataTable;
        }

        /// <summary>
        /// Same pattern as the method above, for pFinRozRozRKurs keyed by finrozr_id.
        /// </summary>
        public static DataTable pFinRozRozRKurs(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long finrozr_id)
        {
            DataTable dataTable = new DataTable();

            using (System.Data.SqlClient.SqlCommand sqlCmd = connection.CreateCommand())
            {
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = "pFinRozRozRKurs";
                sqlCmd.Transaction = transakcja;


                sqlCmd.Parameters.AddWithValue("@finrozr_id", finrozr_id);


                using (SqlDataAdapter da = new SqlDataAdapter(sqlCmd))
                {
                    da.Fill(dataTable);
                }


            }
            return dataTable;
        }

        /// <summary>
        /// Fills the caller's ds rather than returning a new set; the first result set of
        /// rFinOdsetki lands in a table named dane, and null dates are sent as SQL NULL.
        /// </summary>
        public static void rFinOdsetki(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, DDane dKontrahent, long plan_id, DateTime data, bool czy_nota, DateTime? data_ksi_od, DateTime? data_ksi_do, DateTime? data_dok_od, DateTime? data_dok_do, DateTime? data_pla_od, DateTime? data_pla_do, DataSet ds)
        {
            using (System.Data.SqlClient.SqlCommand sqlCmd = connection.CreateCommand())
            {
                sqlCmd.Transaction = transakcja;
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = "rFinOdsetki";

                sqlCmd.Parameters.AddWithValue("@plan_id", plan_id);
                sqlCmd.Parameters.AddWithValue("@data", data);
                sqlCmd.Parameters.AddWithValue("@czy_nota", czy_nota);
                if (data_ksi_od != null) sqlCmd.Parameters.AddWithValue("@data_ksi_od", data_ksi_od); else sqlCmd.Parameters.AddWithValue("@data_ksi_od", DBNull.Value);
                if (data_ksi_do != null) sqlCmd.Parameters.AddWithValue("@data_ksi_do", data_ksi_do); else sqlCmd.Parameters.AddWithValue("@data_ksi_do", DBNull.Value);
                if (data_dok_od != null) sqlCmd.Parameters.AddWithValue("@data_dok_od", data_dok_od); else sqlCmd.Parameters.AddWithValue("@data_dok_od", DBNull.Value);
                if (data_dok_do != null) sqlCmd.Parameters.AddWithValue("@data_dok_do", data_dok_do); else sqlCmd.Parameters.AddWithValue("@data_dok_do", DBNull.Value);
                if (data_pla_od != null) sqlCmd.Parameters.AddWithValue("@data_pla_od", data_pla_od); else sqlCmd.Parameters.AddWithValue("@data_pla_od", DBNull.Value);
                if (data_pla_do != null) sqlCmd.Parameters.AddWithValue("@data_pla_do", data_pla_do); else sqlCmd.Parameters.AddWithValue("@data_pla_do", DBNull.Value);
                // dKontrahent is optional: when it is null or empty, @dKontrahent is left out.
                if (dKontrahent != null && dKontrahent.Count > 0)
                {
                    SqlParameter prm = sqlCmd.Parameters.AddWithValue("@dKontrahent", dKontrahent);
                    prm.TypeName = "dbo.dDane";
                    prm.SqlDbType = SqlDbType.Structured;
                }


                using (SqlDataAdapter da = new SqlDataAdapter(sqlCmd))
                {
                    // Maps the adapter's default name for the first result set, "Table", to
                    // "dane"; later result sets keep the default names Table1, Table2 and so on.
                    // If ds already holds a dane table, Fill adds the rows to it, or updates
                    // matching rows when it has a primary key, instead of replacing it.
                    da.TableMappings.Add("Table", "dane");
                    da.Fill(ds);
                }


            }
        }

        /// <summary>
        /// Unlike the report methods around it, this one creates and returns its own DataSet; since
        /// no mapping is added, the result sets of rFinPotwSald become tables named Table, Table1
        /// and so on.
        /// </summary>
        public static DataSet rFinPotwSald(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, DDane dKontrahent, DDane dKonto, long plan_id, DateTime data, bool czy_zerowe)
        {
            DataSet dataSet = new DataSet();

            using (System.Data.SqlClient.SqlCommand sqlCmd = connection.CreateCommand())
            {
                sqlCmd.Transaction = transakcja;
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = "rFinPotwSald";

                sqlCmd.Parameters.AddWithValue("@plan_id", plan_id);
                sqlCmd.Parameters.AddWithValue("@data", data);
                sqlCmd.Parameters.AddWithValue("@czy_zerowe", czy_zerowe);
                if (dKontrahent != null && dKontrahent.Count > 0)
                {
                    SqlParameter prm = sqlCmd.Parameters.AddWithValue("@dKontrahent", dKontrahent);
                    prm.TypeName = "dbo.dDane";
                    prm.SqlDbType = SqlDbType.Structured;
                }

                // Both lists use dbo.dDane, and each is left out on its own when null or empty.
                if (dKonto != null && dKonto.Count > 0)
                {
                    SqlParameter prm = sqlCmd.Parameters.AddWithValue("@dKonto", dKonto);
                    prm.TypeName = "dbo.dDane";
                    prm.SqlDbType = SqlDbType.Structured;
                }



                using (SqlDataAdapter da = new SqlDataAdapter(sqlCmd))
                {
                    da.Fill(dataSet);
                }
            }
            return dataSet;
        }

        /// <summary>
        /// Takes the same filters as pFinRoz_lst except findok_rkurs_brak, runs rFinRoz_lst with
        /// the same 300-second timeout, and loads the result into the caller's ds.
        /// </summary>
        public static void rFinRoz_lst(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long finroz_id, long plan_id, long kontrahent_id, bool czy_robocze, DFinKonto dFinKonto, bool czy_kontrahent, bool? czy_rozliczone, DateTime? data_ksi_od, DateTime? data_ksi_do, DateTime? data_dok_od, DateTime? data_dok_do, DateTime? data_pla_od, DateTime? data_pla_do, DataSet ds)
        {
            using (System.Data.SqlClient.SqlCommand sqlCmd = connection.CreateCommand())
            {
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = "rFinRoz_lst";
                sqlCmd.Transaction = transakcja;
                sqlCmd.CommandTimeout = 300;


                sqlCmd.Parameters.AddWithValue("@finroz_id", finroz_id);
                sqlCmd.Parameters.AddWithValue("@plan_id", plan_id);
                sqlCmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                sqlCmd.Parameters.AddWithValue("@czy_robocze", czy_robocze);
                if (dFinKonto != null && dFinKonto.Count > 0)
                {
                    SqlParameter prm = sqlCmd.Parameters.AddWithValue("@dFinKonto", dFinKonto);
                    prm.TypeName = "dbo.dFinKonto";
                    prm.SqlDbType = SqlDbType.Structured;
                }
                sqlCmd.Parameters.AddWithValue("@czy_kontrahent", czy_kontrahent);
                if (czy_rozliczone != null) sqlCmd.Parameters.AddWithValue("@czy_rozliczone", czy_rozliczone); else sqlCmd.Parameters.AddWithValue("@czy_rozliczone", DBNull.Value);
                if (data_ksi_od != null) sqlCmd.Parameters.AddWithValue("@data_ksi_od", data_ksi_od); else sqlCmd.Parameters.AddWithValue("@data_ksi_od", DBNull.Value);
                if (data_ksi_do != null) sqlCmd.Parameters.AddWithValue("@data_ksi_do", data_ksi_do); else sqlCmd.Parameters.AddWithValue("@data_ksi_do", DBNull.Value);
                if (data_dok_od != null) sqlCmd.Parameters.AddWithValue("@data_dok_od", data_dok_od); else sqlCmd.Parameters.AddWithValue("@data_dok_od", DBNull.Value);
                if (data_dok_do != null) sqlCmd.Parameters.AddWithValue("@data_dok_do", data_dok_do); else sqlCmd.Parameters.AddWithValue("@data_dok_do", DBNull.Value);
                if (data_pla_od != null) sqlCmd.Parameters.AddWithValue("@data_pla_od", data_pla_od); else sqlCmd.Parameters.AddWithValue("@data_pla_od", DBNull.Value);
                if (data_pla_do != null) sqlCmd.Parameters.AddWithValue("@data_pla_do", data_pla_do); else sqlCmd.Parameters.AddWithValue("@data_pla_do", DBNull.Value);

                using (SqlDataAdapter da = new SqlDataAdapter(sqlCmd))
                {
                    // The first result set is named FinRoz_lst_nag; any further sets keep the
                    // adapter's default names.
                    da.TableMappings.Add("Table", "FinRoz_lst_nag");
                    da.Fill(ds);
                }


            }
        }

        /// <summary>
        /// Runs rFinRoz_lst_dzien for one date and the konto_od to konto_do range, loading the
        /// result into ds as FinRoz_lst_dzien; the range strings are sent as they are, and a null
        /// one counts as not supplied.
        /// </summary>
        public static void rFinRoz_lst_dzien(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, DateTime data, bool czy_syntetyka, bool czy_dokumenty, string konto_od, string konto_do, DataSet ds)
        {
            using (System.Data.SqlClient.SqlCommand sqlCmd = connection.CreateCommand())
            {
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = "rFinRoz_lst_dzien";
                sqlCmd.Transaction = transakcja;
                sqlCmd.CommandTimeout = 300;


                sqlCmd.Parameters.AddWithValue("@data", data);
                sqlCmd.Parameters.AddWithValue("@czy_syntetyka", czy_syntetyka);
                sqlCmd.Parameters.AddWithValue("@czy_dokumenty", czy_dokumenty);
                sqlCmd.Parameters.AddWithValue("@konto_od", konto_od);
                sqlCmd.Parameters.AddWithValue("@konto_do", konto_do);


                using (SqlDataAdapter da = new SqlDataAdapter(sqlCmd))
                {
                    da.TableMappings.Add("Table", "FinRoz_lst_dzien");
                    da.Fill(ds);
                }


            }
        }

        /// <summary>
        /// Both date ranges are required values here; only czy_rkurs may be null, in which case it
        /// is sent as SQL NULL. The first result set goes into ds as FinRozRoz_lst.
        /// </summary>
        public static void rFinRozRoz_lst(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, DateTime data_roz_od, DateTime data_roz_do, DateTime data_ins_od, DateTime data_ins_do, string konto_od, string konto_do, bool? czy_rkurs, DataSet ds)
        {
            using (System.Data.SqlClient.SqlCommand sqlCmd = connection.CreateCommand())
            {
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = "rFinRozRoz_lst";
                sqlCmd.Transaction = transakcja;
                sqlCmd.CommandTimeout = 300;

                sqlCmd.Parameters.AddWithValue("@data_roz_od", data_roz_od);
                sqlCmd.Parameters.AddWithValue("@data_roz_do", data_roz_do);
                sqlCmd.Parameters.AddWithValue("@data_ins_od", data_ins_od);
                sqlCmd.Parameters.AddWithValue("@data_ins_do", data_ins_do);
                if (czy_rkurs != null) sqlCmd.Parameters.AddWithValue("@czy_rkurs", czy_rkurs); else sqlCmd.Parameters.AddWithValue("@czy_rkurs", DBNull.Value);
                sqlCmd.Parameters.AddWithValue("@konto_od", konto_od);
                sqlCmd.Parameters.AddWithValue("@konto_do", konto_do);

                using (SqlDataAdapter da = new SqlDataAdapter(sqlCmd))
                {
                    da.TableMappings.Add("Table", "FinRozRoz_lst");
                    da.Fill(ds);
                }
            }


        }

    }

}
