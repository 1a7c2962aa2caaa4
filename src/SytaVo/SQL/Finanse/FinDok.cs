/*
 * Wraps SQL Server stored procedures for financial documents and their positions, one static
 * method per procedure, which the method names in CommandText. Each method creates a SqlCommand of
 * type StoredProcedure from the given connection and binds its arguments as named parameters. Most
 * methods also attach the caller's SqlTransaction, then run the command and copy output values
 * back into ref arguments. Methods that change data report status through the @blad (SmallInt) and
 * @info (VarChar 250) output parameters, while list and report methods return a DataTable or
 * DataSet filled by SqlDataAdapter. Collections are sent as table-valued parameters of dbo.dDane,
 * dbo.dWaluta or dbo.dFinKonto, and only when they hold at least one item. Nothing here opens,
 * commits or rolls back, so the caller manages the connection and transaction around each call.
 */
using SytaVo.SQL.Typy;
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL.Finanse
{
    /// <summary>
    /// Holds no fields and only static methods, so no state is kept between calls. The only link
    /// from one call to the next is what the caller passes on, such as the findok_id written back
    /// by pFinDok or pFinDokBO.
    /// </summary>
    class FinDok
    {
        /// <summary>Dodawanie/Edycja nagłówka dokumentu</summary>
        public static void pFinDok(RalberiaSQLConnection connection, SqlTransaction transakcja,
            Int16 tryb, ref Int64 findok_id, Int64 plan_id, Int64 folder_id, Int64 findoktyp_id, String identyfikator, DateTime data_ksi,
            DateTime data_dok, DateTime data_ope, Boolean czy_krgkos, Boolean czy_rkurs, Boolean czy_dok_bz, String opis,
            String usr_ins, ref Int16 blad, ref String info)
        {
            // Saves a document header through pFinDok. The mode tryb and the current findok_id
            // both go to the procedure, and the id, blad and info are written back to the caller.
            // Those ref arguments are assigned only after the command has run, so if ExecuteReader
            // throws, all three keep the values they had before the call.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // With StoredProcedure, SqlClient binds parameters by name, so the order of the
                // Add calls below does not matter to the procedure.
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDok";
                // Enlisting the caller's transaction makes this call part of the caller's unit of
                // work. Nothing in this method commits or rolls it back.
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@tryb", tryb);
                // InputOutput sends the caller's current value and reads back whatever the
                // procedure leaves in the parameter. For example, if 15 is passed in and the
                // procedure sets the parameter to 42, findok_id is 42 when the call returns.
                cmd.Parameters.AddWithValue("@findok_id", findok_id).Direction = System.Data.ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@folder_id", folder_id);
                cmd.Parameters.AddWithValue("@findoktyp_id", findoktyp_id);
                // AddWithValue maps a String to NVarChar. A null string gives a parameter with a
                // null Value, which SqlClient does not send at all, rather than sending SQL NULL.
                cmd.Parameters.AddWithValue("@identyfikator", identyfikator);
                // AddWithValue maps DateTime to SQL datetime, whose range starts in 1753. An
                // earlier value such as DateTime.MinValue makes the call fail with a SqlDateTime
                // overflow before the procedure runs.
                cmd.Parameters.AddWithValue("@data_ksi", data_ksi);
                cmd.Parameters.AddWithValue("@data_dok", data_dok);
                cmd.Parameters.AddWithValue("@data_ope", data_ope);
                cmd.Parameters.AddWithValue("@czy_krgkos", czy_krgkos);
                cmd.Parameters.AddWithValue("@czy_rkurs", czy_rkurs);
                cmd.Parameters.AddWithValue("@czy_dok_bz", czy_dok_bz);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                // Declared only by type, with no value, because Output parameters carry nothing
                // in; SmallInt matches the Int16 it is converted to below.
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                // A size is required for a variable-length output parameter. At most 250
                // characters of the procedure's message come back, and any longer text is cut to
                // that length.
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                // SqlClient fills output parameters only once every result set has been consumed
                // and the reader is closed. The reader is therefore read once and closed before
                // any output value is touched below. Any row the procedure returns is discarded.
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                // Convert.ToInt64 throws InvalidCastException on DBNull. A procedure that leaves
                // @findok_id NULL therefore ends the call with an exception instead of returning
                // an id.
                findok_id = Convert.ToInt64(cmd.Parameters["@findok_id"].Value);
                // As with the id, a NULL left in @blad makes Convert.ToInt16 throw rather than
                // yield 0.
                blad = Convert.ToInt16(cmd.Parameters["@blad"].Value);
                // A direct cast from DBNull to String throws InvalidCastException, so a NULL @info
                // surfaces as an exception and not as a null string.
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>Kopiowanie/Storno dokumentu</summary>
        public static void pFinDokCopy(RalberiaSQLConnection connection, SqlTransaction transakcja,
            Int16 tryb, Boolean czy_storno, ref Int64 findok_id, Int64 findok_id_get, Int64 plan_id, Int64 folder_id, Int64 findoktyp_id, String identyfikator,
            DateTime data_ksi, DateTime data_dok, DateTime data_ope, Boolean czy_krgkos, Boolean czy_rkurs, Boolean czy_dok_bz, String opis, String usr_ins,
            ref Int16 blad, ref String info)
        {
            // Runs pFinDokCopy. It has the same shape as pFinDok plus czy_storno and
            // findok_id_get. Only findok_id is InputOutput: findok_id_get is sent but never read
            // back. For example, passing findok_id 0 with findok_id_get 7 returns whatever id the
            // procedure writes into @findok_id, while 7 stays an input.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDokCopy";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@czy_storno", czy_storno);
                cmd.Parameters.AddWithValue("@findok_id", findok_id).Direction = System.Data.ParameterDirection.InputOutput;
                // Input-only, so its value is never written back.
                cmd.Parameters.AddWithValue("@findok_id_get", findok_id_get);
                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@folder_id", folder_id);
                cmd.Parameters.AddWithValue("@findoktyp_id", findoktyp_id);
                cmd.Parameters.AddWithValue("@identyfikator", identyfikator);
                cmd.Parameters.AddWithValue("@data_ksi", data_ksi);
                cmd.Parameters.AddWithValue("@data_dok", data_dok);
                cmd.Parameters.AddWithValue("@data_ope", data_ope);
                cmd.Parameters.AddWithValue("@czy_krgkos", czy_krgkos);
                cmd.Parameters.AddWithValue("@czy_rkurs", czy_rkurs);
                cmd.Parameters.AddWithValue("@czy_dok_bz", czy_dok_bz);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                findok_id = Convert.ToInt64(cmd.Parameters["@findok_id"].Value);
                blad = Convert.ToInt16(cmd.Parameters["@blad"].Value);
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>Usunięcie dokumentu</summary>
        public static void pFinDok_del(RalberiaSQLConnection connection, SqlTransaction transakcja,
            Int16 tryb, Int64 findok_id, String symbol, Int64 usr_id, String usr_del, ref Int16 blad, ref String info)
        {
            // Runs pFinDok_del. The document is identified by findok_id alone, and together with
            // tryb, symbol, usr_id and usr_del it goes as input only. Unlike pFinDok, no id is
            // written back, just blad and info.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDok_del";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@findok_id", findok_id);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_del", usr_del);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                // The read-then-close pattern is kept so that the @blad and @info outputs are
                // filled before they are read.
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                blad = Convert.ToInt16(cmd.Parameters["@blad"].Value);
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>Generowanie salda początkowego</summary>
        public static void pFinDokBO(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 findok_id, Int64 plan_id, Int64 plan_id_get, Int64 folder_id,
            Int64 findoktyp_id, String identyfikator, DateTime data_ksi, DateTime data_dok, DateTime data_ope, Boolean czy_robocze, Int64 konta_rozrach, Boolean? konta_rodzaj, Int64 plan_id_start,
            String opis, String usr_ins, ref Int16 blad, ref String info)
        {
            // Runs pFinDokBO with no time limit and returns the new document id through findok_id.
            // Here @findok_id is a pure Output parameter, so the value the caller passes in
            // findok_id is never sent. Only the procedure's result overwrites it.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // Zero tells SqlClient to wait without limit; without this line the default of 30
                // seconds would apply.
                cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDokBO";
                cmd.Transaction = transakcja;
                // Added with an explicit BigInt type and no value, because an Output parameter has
                // no value from which AddWithValue could infer its type.
                cmd.Parameters.Add("@findok_id", System.Data.SqlDbType.BigInt);
                cmd.Parameters["@findok_id"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@plan_id_get", plan_id_get);
                cmd.Parameters.AddWithValue("@folder_id", folder_id);
                cmd.Parameters.AddWithValue("@findoktyp_id", findoktyp_id);
                cmd.Parameters.AddWithValue("@identyfikator", identyfikator);
                cmd.Parameters.AddWithValue("@data_ksi", data_ksi);
                cmd.Parameters.AddWithValue("@data_dok", data_dok);
                cmd.Parameters.AddWithValue("@data_ope", data_ope);
                cmd.Parameters.AddWithValue("@czy_robocze", czy_robocze);
                cmd.Parameters.AddWithValue("@konta_rozrach", konta_rozrach);
                // Boxing an empty Boolean? gives null, and a parameter whose Value is null is not
                // sent at all. This branch sends DBNull.Value instead, so the procedure receives
                // an explicit SQL NULL for @konta_rodzaj.
                if (konta_rodzaj.HasValue)
                {
                    cmd.Parameters.AddWithValue("@konta_rodzaj", konta_rodzaj);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@konta_rodzaj", DBNull.Value);
                }
                cmd.Parameters.AddWithValue("@plan_id_start", plan_id_start);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                // Reading the id throws InvalidCastException if the procedure leaves @findok_id
                // NULL.
                findok_id = Convert.ToInt64(cmd.Parameters["@findok_id"].Value);
                blad = Convert.ToInt16(cmd.Parameters["@blad"].Value);
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>Generowanie przewalutowania</summary>
        public static void pFinDokPrzewal(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 plan_id, Int64 folder_id,
            Int64 findoktyp_id, String identyfikator, DateTime data_ksi, DateTime data_dok, DateTime data_ope, Boolean czy_robocze,
            String konto_od, String konto_do, String opis, String usr_ins, Int64 konta_rozrach, DWaluta dWaluta, ref Int16 blad, ref String info)
        {
            // Runs pFinDokPrzewal and reports only blad and info; no document id is returned. No
            // CommandTimeout is set, so the default of 30 seconds applies to this call.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDokPrzewal";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@folder_id", folder_id);
                cmd.Parameters.AddWithValue("@findoktyp_id", findoktyp_id);
                cmd.Parameters.AddWithValue("@identyfikator", identyfikator);
                cmd.Parameters.AddWithValue("@data_ksi", data_ksi);
                cmd.Parameters.AddWithValue("@data_dok", data_dok);
                cmd.Parameters.AddWithValue("@data_ope", data_ope);
                cmd.Parameters.AddWithValue("@czy_robocze", czy_robocze);
                cmd.Parameters.AddWithValue("@konto_od", konto_od);
                cmd.Parameters.AddWithValue("@konto_do", konto_do);
                cmd.Parameters.AddWithValue("@konta_rozrach", konta_rozrach);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                // A null or empty dWaluta leaves @dWaluta out entirely, so the procedure gets no
                // value for it and its own default applies if it declares one. For example, with
                // Count 3 the three items go as one table-valued parameter.
                if (dWaluta != null && dWaluta.Count > 0)
                {
                    SqlParameter par = cmd.Parameters.AddWithValue("@dWaluta", dWaluta);
                    // For a Structured parameter, TypeName must name the table type defined on the
                    // server. The name is schema-qualified here as dbo.dWaluta.
                    par.TypeName = "dbo.dWaluta";
                    par.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                blad = Convert.ToInt16(cmd.Parameters["@blad"].Value);
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>Generowanie dokumentów podrzędnych</summary>
        public static DataTable pFinDokDokBZ(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 findok_id, String symbol,
            Int64 usr_id, String usr_ins, ref Int16 blad, ref String info)
        {
            // Runs pFinDokDokBZ with no time limit and returns its first result set as a
            // DataTable. The table is created before the command runs, so an empty table, not
            // null, comes back when the procedure returns no rows.
            DataTable tbl = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDokDokBZ";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@findok_id", findok_id);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    // Fill runs the procedure and loads only the first result set into tbl. It
                    // closes its reader when done, which is what makes @blad and @info readable on
                    // the next lines.
                    da.Fill(tbl);
                }
                blad = Convert.ToInt16(cmd.Parameters["@blad"].Value);
                info = (String)cmd.Parameters["@info"].Value;
            }
            return tbl;
        }

        /// <summary>Numerowanie dokumentów</summary>
        public static void pFinDokNumeruj(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 plan_id, Int64 dziennik_id,
            Int64 sorttyp_id, DateTime? data, Boolean czy_findok, ref Int16 blad, ref String info)
        {
            // Runs pFinDokNumeruj for a plan, dziennik_id and sorttyp_id. The optional date is
            // sent as SQL NULL when absent, and the call reports only blad and info.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDokNumeruj";
                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@dziennik_id", dziennik_id);
                cmd.Parameters.AddWithValue("@sorttyp_id", sorttyp_id);
                // Sends SQL NULL explicitly when data has no value, because a boxed empty
                // DateTime? would be null and the parameter would not be sent.
                if (data.HasValue)
                {
                    cmd.Parameters.AddWithValue("@data", data);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data", DBNull.Value);
                }
                cmd.Parameters.AddWithValue("@czy_findok", czy_findok);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                blad = Convert.ToInt16(cmd.Parameters["@blad"].Value);
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>Symulacja generowania salda BO</summary>
        public static DataTable pFinDokBOTest(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 plan_id, Int64 plan_id_get,
            DateTime data_bo, Boolean czy_robocze, ref Int16 blad, ref String info)
        {
            // Runs pFinDokBOTest with no time limit and returns its first result set along with
            // blad and info. The plan_id, plan_id_get, data_bo and czy_robocze values are passed
            // through unchanged.
            DataTable tbl = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDokBOTest";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@plan_id_get", plan_id_get);
                cmd.Parameters.AddWithValue("@data_bo", data_bo);
                cmd.Parameters.AddWithValue("@czy_robocze", czy_robocze);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(tbl);
                }
                blad = Convert.ToInt16(cmd.Parameters["@blad"].Value);
                info = (String)cmd.Parameters["@info"].Value;

                // The return sits inside the using block, so the outputs are already copied by
                // this point. The command is disposed as the method exits.
                return tbl;
            }
        }

        /// <summary>Zamknięcie dokumentu</summary>
        public static DataTable pFinDok_close(RalberiaSQLConnection connection, SqlTransaction transakcja, Int16 tryb, DDane FinDok,
            Int64 usr_id, String usr_ins, ref Int16 blad, ref String info)
        {
            // Runs pFinDok_close with no time limit, taking the documents as a dbo.dDane table
            // plus tryb and the user. Inside this method the parameter named FinDok hides the
            // class of the same name, so FinDok below refers to the argument.
            DataTable tbl = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDok_close";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@tryb", tryb);
                // A null or empty FinDok sends no @FinDok at all. What the procedure then acts on
                // is decided on the server side.
                if (FinDok != null && FinDok.Count > 0)
                {
                    SqlParameter par = cmd.Parameters.AddWithValue("@FinDok", FinDok);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(tbl);
                }
                blad = Convert.ToInt16(cmd.Parameters["@blad"].Value);
                info = (String)cmd.Parameters["@info"].Value;
            }
            return tbl;
        }

        /// <summary>Cofnięcie zamknięcia dokumentu</summary>
        public static DataTable pFinDok_close_undo(RalberiaSQLConnection connection, SqlTransaction transakcja, Int16 tryb, DDane FinDok,
            Int64 usr_id, String usr_ins, ref Int16 blad, ref String info)
        {
            // Runs pFinDok_close_undo. It mirrors pFinDok_close: the same parameters, the same
            // dbo.dDane table, no time limit, and the first result set plus blad and info
            // returned.
            DataTable tbl = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDok_close_undo";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@tryb", tryb);
                if (FinDok != null && FinDok.Count > 0)
                {
                    SqlParameter par = cmd.Parameters.AddWithValue("@FinDok", FinDok);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(tbl);
                }
                blad = Convert.ToInt16(cmd.Parameters["@blad"].Value);
                info = (String)cmd.Parameters["@info"].Value;
            }
            return tbl;
        }

        /// <summary>Księgowanie dokumentu</summary>
        public static DataTable pFinDok_ksi(RalberiaSQLConnection connection, SqlTransaction transakcja, Int16 tryb, DDane FinDok,
            Int64 usr_id, String usr_ins, ref Int16 blad, ref String info)
        {
            // Runs pFinDok_ksi. It has the same shape as pFinDok_close, but sets no
            // CommandTimeout, so the default of 30 seconds applies.
            DataTable tbl = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDok_ksi";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@tryb", tryb);
                if (FinDok != null && FinDok.Count > 0)
                {
                    SqlParameter par = cmd.Parameters.AddWithValue("@FinDok", FinDok);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(tbl);
                }
                blad = Convert.ToInt16(cmd.Parameters["@blad"].Value);
                info = (String)cmd.Parameters["@info"].Value;
            }
            return tbl;
        }

        /// <summary>Cofnięcie księgowania dokumentu</summary>
        public static DataTable pFinDok_ksi_undo(RalberiaSQLConnection connection, SqlTransaction transakcja, Int16 tryb, DDane FinDok,
            Int64 usr_id, String usr_ins, ref Int16 blad, ref String info)
        {
            // Runs pFinDok_ksi_undo. Like pFinDok_ksi, it uses the default command timeout and
            // returns the first result set with blad and info.
            DataTable tbl = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDok_ksi_undo";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@tryb", tryb);
                if (FinDok != null && FinDok.Count > 0)
                {
                    SqlParameter par = cmd.Parameters.AddWithValue("@FinDok", FinDok);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(tbl);
                }
                blad = Convert.ToInt16(cmd.Parameters["@blad"].Value);
                info = (String)cmd.Parameters["@info"].Value;
            }
            return tbl;
        }

        /// <summary>Lista dokumentów z brakami</summary>
        public static DataTable pFinDok_lst_brak(RalberiaSQLConnection connection, SqlTransaction transakcja, DateTime data_od, DateTime data_do)
        {
            // Runs pFinDok_lst_brak for a date range and returns the first result set. There are
            // no status outputs, so any failure reaches the caller only as an exception from Fill.
            DataTable tbl = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDok_lst_brak";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@data_od", data_od);
                cmd.Parameters.AddWithValue("@data_do", data_do);
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(tbl);
                }
            }
            return tbl;
        }

        /// <summary>
        /// Runs pFinDokRing with a dbo.dDane table of documents and the czy_select flag. Returns
        /// the first result set together with blad and info, and the dFinDok table is left out when
        /// it is null or empty.
        /// </summary>
        public static DataTable pFinDokRing(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dFinDok, Boolean czy_select, ref Int16 blad, ref String info)
        {
            DataTable tbl = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDokRing";
                cmd.Transaction = transakcja;
                if (dFinDok != null && dFinDok.Count > 0)
                {
                    SqlParameter par = cmd.Parameters.AddWithValue("@dFinDok", dFinDok);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                // Sent whether or not @dFinDok was added, so the procedure always receives
                // czy_select.
                cmd.Parameters.AddWithValue("@czy_select", czy_select);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(tbl);
                }
                blad = Convert.ToInt16(cmd.Parameters["@blad"].Value);
                info = (String)cmd.Parameters["@info"].Value;
            }
            return tbl;
        }



        /// <summary>Dodawanie/Edycja pozycji dokumentu</summary>
        public static void pFinDokPoz(RalberiaSQLConnection connection, SqlTransaction transakcja,
            ref Int64 findokpoz_id, Int64 findok_id, Int16 nrpoz, DFinKonto kontoX_wn, DFinKonto kontoX_ma, String identyfikator, DateTime data_ksi,
            DateTime data_dok, DateTime data_ope, Boolean czy_zaplata, Boolean czy_rozrach_skip, DateTime data_pla, Decimal kwota, Decimal kwota_pln,
            Decimal ilosc, Int64 waluta_id, Boolean czy_waluta, Decimal kurs, String opis, String usr_ins, ref Int16 blad, ref String info)
        {
            // Saves a document position through pFinDokPoz. Here findokpoz_id is InputOutput,
            // working like findok_id in pFinDok, while the parent findok_id is input only. As in
            // pFinDok, the ref arguments change only if the command runs without throwing.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDokPoz";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@findokpoz_id", findokpoz_id).Direction = System.Data.ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@findok_id", findok_id);
                cmd.Parameters.AddWithValue("@nrpoz", nrpoz);
                // The two dbo.dFinKonto tables are added independently. For example, kontoX_wn
                // with one row and a null kontoX_ma sends @kontoX_wn only, and the procedure gets
                // no value for @kontoX_ma.
                if (kontoX_wn != null && kontoX_wn.Count > 0)
                {
                    SqlParameter par = cmd.Parameters.AddWithValue("@kontoX_wn", kontoX_wn);
                    par.TypeName = "dbo.dFinKonto";
                    par.SqlDbType = SqlDbType.Structured;
                }
                if (kontoX_ma != null && kontoX_ma.Count > 0)
                {
                    SqlParameter par = cmd.Parameters.AddWithValue("@kontoX_ma", kontoX_ma);
                    par.TypeName = "dbo.dFinKonto";
                    par.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@identyfikator", identyfikator);
                cmd.Parameters.AddWithValue("@data_ksi", data_ksi);
                cmd.Parameters.AddWithValue("@data_dok", data_dok);
                cmd.Parameters.AddWithValue("@data_ope", data_ope);
                cmd.Parameters.AddWithValue("@czy_zaplata", czy_zaplata);
                cmd.Parameters.AddWithValue("@czy_rozrach_skip", czy_rozrach_skip);
                // Always sent as a DateTime, so data_pla, like the other dates, must fall within
                // the SQL datetime range.
                cmd.Parameters.AddWithValue("@data_pla", data_pla);
                // AddWithValue infers the precision and scale of each Decimal from the value
                // passed, so kwota, kwota_pln, ilosc and kurs go with the digits they actually
                // hold.
                cmd.Parameters.AddWithValue("@kwota", kwota);
                cmd.Parameters.AddWithValue("@kwota_pln", kwota_pln);
                cmd.Parameters.AddWithValue("@ilosc", ilosc);
                cmd.Parameters.AddWithValue("@waluta_id", waluta_id);
                cmd.Parameters.AddWithValue("@czy_waluta", czy_waluta);
                cmd.Parameters.AddWithValue("@kurs", kurs);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                findokpoz_id = Convert.ToInt64(cmd.Parameters["@findokpoz_id"].Value);
                blad = Convert.ToInt16(cmd.Parameters["@blad"].Value);
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>Usunięcie pozycji dokumentu</summary>
        public static void pFinDokPoz_del(RalberiaSQLConnection connection, SqlTransaction transakcja, 
            Int16 tryb, Int64 findokpoz_id, Int64 usr_id, String usr_del, ref Int16 blad, ref String info)
        {
            // Runs pFinDokPoz_del for a single position, identified by findokpoz_id. It returns
            // only blad and info.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDokPoz_del";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@findokpoz_id", findokpoz_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_del", usr_del);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                blad = Convert.ToInt16(cmd.Parameters["@blad"].Value);
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>Lista dokumentów</summary>
        public static DataTable pFinDok_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 findok_id, Int64 plan_id, Int64 findoktyp_id,
            DateTime data_od, DateTime data_do, DDane dFinFolder)
        {
            // Runs pFinDok_lst with the id, plan, type and date filters, plus an optional
            // dbo.dDane table of folders. Returns the first result set, with no status outputs.
            DataTable tbl = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDok_lst";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@findok_id", findok_id);
                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@findoktyp_id", findoktyp_id);
                cmd.Parameters.AddWithValue("@data_od", data_od);
                cmd.Parameters.AddWithValue("@data_do", data_do);
                // An empty or null dFinFolder is left out, so the folder filter the procedure
                // applies is then whatever it does without @dFinFolder.
                if (dFinFolder != null && dFinFolder.Count > 0)
                {
                    SqlParameter par = cmd.Parameters.AddWithValue("@dFinFolder", dFinFolder);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(tbl);
                }
            }
            return tbl;
        }

        /// <summary>Lista grup dokumentów</summary>
        public static DataTable pFinDok_lst_Folder(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 usr_id)
        {
            // Runs pFinDok_lst_Folder for usr_id and returns the first result set.
            DataTable tbl = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDok_lst_Folder";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(tbl);
                }
            }
            return tbl;
        }

        /// <summary>Lista pozycji dokumentu</summary>
        public static DataTable pFinDok_lst_Poz(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 findokpoz_id, Int64 findok_id, Int64 plan_id)
        {
            // Runs pFinDok_lst_Poz with the position id, document id and plan, and returns the
            // first result set.
            DataTable tbl = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDok_lst_Poz";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@findokpoz_id", findokpoz_id);
                cmd.Parameters.AddWithValue("@findok_id", findok_id);
                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(tbl);
                }
            }
            return tbl;
        }

        /// <summary>Sortowanie pozycji dokumentu</summary>
        public static void pFinDokPozSort(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 findokpoz_id, Boolean czy_up)
        {
            // Runs pFinDokPozSort for one position, with czy_up passed through as a flag. There
            // are no status outputs and nothing is returned, so a failure shows only as an
            // exception from ExecuteReader.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDokPozSort";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@findokpoz_id", findokpoz_id);
                cmd.Parameters.AddWithValue("@czy_up", czy_up);
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
            }
        }

        /// <summary>Zaznaczenie pozycji dokumentów jako rozliczona</summary>
        public static void pFinDokPozCzyZaplata(RalberiaSQLConnection connection, SqlTransaction transakcja,
            Int64 findok_id, Int64 findokpoz_id, Boolean czy_zaplata, String usr_nazwa)
        {
            // Runs pFinDokPozCzyZaplata with findok_id, findokpoz_id, the czy_zaplata flag and
            // usr_nazwa. It has no status outputs, and anything the procedure returns is read once
            // and dropped.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDokPozCzyZaplata";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@findok_id", findok_id);
                cmd.Parameters.AddWithValue("@findokpoz_id", findokpoz_id);
                cmd.Parameters.AddWithValue("@czy_zaplata", czy_zaplata);
                cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
            }
        }


        /// <summary>Symbol dokumentu</summary>
        public static void pFinDokSymbol(RalberiaSQLConnection connection, SqlTransaction transakcja, 
            Int64 findok_id, String zmienna, String atrybut, ref Int16 blad, ref String info)
        {
            // Runs pFinDokSymbol for findok_id with zmienna and atrybut, and returns only blad and
            // info. As with other String arguments, a null zmienna or atrybut means that parameter
            // is not sent.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDokSymbol";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@findok_id", findok_id);
                cmd.Parameters.AddWithValue("@zmienna", zmienna);
                cmd.Parameters.AddWithValue("@atrybut", atrybut);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                blad = Convert.ToInt16(cmd.Parameters["@blad"].Value);
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>Zapytanie o zmienne symbolu</summary>
        public static DataTable pFinDokSymbolZmn(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 findok_id)
        {
            // Runs pFinDokSymbolZmn for findok_id and returns the first result set.
            DataTable tbl = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDokSymbolZmn";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@findok_id", findok_id);
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(tbl);
                }
            }
            return tbl;
        }

        /// <summary>Wydruk dokumentów</summary>
        public static DataSet rFinDok(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dane)
        {
            // Runs rFinDok and fills a DataSet, so every result set the procedure returns becomes
            // its own table, named Table, Table1 and so on. The C# argument dane is sent under the
            // name @dFinDok.
            DataSet ds = new DataSet();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "rFinDok";
                if (dane != null && dane.Count > 0)
                {
                    SqlParameter par = cmd.Parameters.AddWithValue("@dFinDok", dane);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(ds);
                }
            }
            return ds;
        }

        /// <summary>Raport kasowy</summary>
        public static DataSet rFinDokRapKas(RalberiaSQLConnection connection, Int64 findok_id, Int64 usr_id)
        {
            // Runs rFinDokRapKas. It is the only method here without a transaction argument, and
            // it leaves the command's Transaction unset. Each result set becomes a table in the
            // returned DataSet.
            DataSet ds = new DataSet();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "rFinDokRapKas";
                cmd.Parameters.AddWithValue("@findok_id", findok_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(ds);
                }
            }
            return ds;
        }


        /// <summary>
        /// Runs rFinDokZapSyn with an optional dbo.dDane table and flags for synthetic accounts,
        /// analytics and off-balance items. The optional liczba_analityk count is sent as SQL NULL
        /// when absent, and the first result set is returned.
        /// </summary>
        public static DataTable rFinDokZapSyn(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dDane, Boolean czy_konto_syn, Boolean czy_analityka, Int16? liczba_analityk, Boolean czy_pozabilans)
        {
            DataTable tbl = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "rFinDokZapSyn";
                cmd.Transaction = transakcja;
                if (dDane != null && dDane.Count > 0)
                {
                    SqlParameter par = cmd.Parameters.AddWithValue("@dDane", dDane);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@czy_konto_syn", czy_konto_syn);
                // A liczba_analityk with no value is sent as DBNull.Value, so @liczba_analityk
                // always reaches the procedure, either as a number or as SQL NULL.
                if (liczba_analityk.HasValue)
                {
                    cmd.Parameters.AddWithValue("@liczba_analityk", liczba_analityk);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@liczba_analityk", DBNull.Value);
                }
                // Added after @liczba_analityk, which is harmless because parameters of a stored
                // procedure are bound by name, not by position.
                cmd.Parameters.AddWithValue("@czy_analityka", czy_analityka);
                cmd.Parameters.AddWithValue("@czy_pozabilans", czy_pozabilans);
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(tbl);
                }
            }
            return tbl;
        }
    }
}
