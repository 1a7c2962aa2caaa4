/*
 * Wraps the finance posting stored procedures in static methods, each of which builds one
 * SqlCommand on the caller's connection and transaction and calls the procedure of the same name.
 * The write calls (edit, undo, create, fetch) hand back the procedure's @blad code and @info text
 * through out parameters, and the edit call also returns the posting id through a ref parameter.
 * The read calls fill a DataTable or DataSet instead. No state is kept between methods, so the
 * transaction passed in alone decides whether several calls commit or roll back together.
 * Table-valued arguments are sent only when they hold at least one row.
 */
using System;
using System.Data; 
using System.Data.SqlClient;
using System.Windows.Forms;
using SytaVo.SQL;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL.Finanse
{
    /// <summary>
    /// Every member is static and keeps nothing between calls, so each result depends only on the
    /// arguments and on the database state seen inside the given transaction.
    /// </summary>
    internal class FinDekret
    {
        // Edycja dekretu
        public static void pFinDekretEdit(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 dekret_id, Int64 obiekt_id, Int64 plan_id, Int64 folder_id, Int64 findoktyp_id, Int64 doknag_id, Int64 dokpoz_id, Int64 operacja_id, String naglowek, String identyfikator, DateTime data_ksi, DateTime data_dok,
            DateTime data_ope, DateTime data_pla, Boolean czy_nie_grupuj, Boolean czy_zaplata, String konto_wn, DFinKonto dKontoWN, String konto_ma, DFinKonto dKontoMA, Decimal kwota, Int64 waluta_id, Decimal kwota_pln,
            Decimal kurs, Decimal ilosc, String opis, String usr_ins, out short blad, out String info)
        {
            // The account strings konto_wn and konto_ma always travel as plain text, while the
            // matching DFinKonto collections go alongside them as table-valued parameters only
            // when they hold rows.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretEdit";
                cmd.Transaction = transakcja;
                // dekret_id goes both ways: the caller's value is sent in, and whatever the
                // procedure leaves in @dekret_id is copied back into the caller's variable after
                // the call.
                cmd.Parameters.AddWithValue("@dekret_id", dekret_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@folder_id", folder_id);
                cmd.Parameters.AddWithValue("@findoktyp_id", findoktyp_id);
                cmd.Parameters.AddWithValue("@doknag_id", doknag_id);
                cmd.Parameters.AddWithValue("@dokpoz_id", dokpoz_id);
                cmd.Parameters.AddWithValue("@operacja_id", operacja_id);
                cmd.Parameters.AddWithValue("@naglowek", naglowek);
                cmd.Parameters.AddWithValue("@identyfikator", identyfikator);
                cmd.Parameters.AddWithValue("@data_ksi", data_ksi);
                cmd.Parameters.AddWithValue("@data_dok", data_dok);
                cmd.Parameters.AddWithValue("@data_ope", data_ope);
                cmd.Parameters.AddWithValue("@data_pla", data_pla);
                cmd.Parameters.AddWithValue("@czy_nie_grupuj", czy_nie_grupuj);
                cmd.Parameters.AddWithValue("@czy_zaplata", czy_zaplata);
                cmd.Parameters.AddWithValue("@konto_wn", konto_wn);
                // A null or empty collection leaves @dKontoWN out of the call entirely, so the
                // procedure itself decides what an absent parameter means.
                if ((dKontoWN != null) && (dKontoWN.Count > 0))
                {
                    SqlParameter par = cmd.Parameters.AddWithValue("@dKontoWN", dKontoWN);
                    // A structured parameter needs the server's table type name, including its
                    // schema, and the shape of the sent rows must match that type.
                    par.TypeName = "dbo.dFinKonto";
                    par.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@konto_ma", konto_ma);
                // The same rule applies on the MA side: with no rows in dKontoMA, @dKontoMA is not
                // sent.
                if ((dKontoMA != null) && (dKontoMA.Count > 0))
                {
                    SqlParameter par = cmd.Parameters.AddWithValue("@dKontoMA", dKontoMA);
                    par.TypeName = "dbo.dFinKonto";
                    par.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@kwota", kwota);
                cmd.Parameters.AddWithValue("@waluta_id", waluta_id);
                cmd.Parameters.AddWithValue("@kwota_pln", kwota_pln);
                cmd.Parameters.AddWithValue("@kurs", kurs);
                cmd.Parameters.AddWithValue("@ilosc", ilosc);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                // Only the type is given here; the value is filled in by the procedure and can be
                // read only after the call completes.
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                // Size 250 caps the returned message, so longer text from the procedure arrives
                // cut to 250 characters.
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                // With a data reader, output parameter values become available only once the
                // reader is closed, so Read and Close must finish before the parameters are read
                // below.
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    // Read advances to at most the first row of any result set; that row is not
                    // used, and the call exists only to run the procedure.
                    rdr.Read();
                    rdr.Close();
                }
                // The cast expects the procedure to leave a non-NULL bigint here; a NULL comes
                // back as DBNull and the cast throws InvalidCastException.
                dekret_id = (Int64)cmd.Parameters["@dekret_id"].Value;
                // The procedure's status reaches the caller only through blad and info; this
                // method does not inspect them, so checking them is up to the caller.
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        // Cofa obrot dekretu
        public static void pFinDekretEdit_undo(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 obiekt_id, Int64 doknag_id, Int64 operacja_id, out short blad, out String info)
        {
            // The entries to reverse are found by obiekt_id, doknag_id and operacja_id alone, with
            // no posting id, and nothing is handed back except the status.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretEdit_undo";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.AddWithValue("@doknag_id", doknag_id);
                cmd.Parameters.AddWithValue("@operacja_id", operacja_id);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                // The reader is closed before the outputs are read, for the same reason as in
                // pFinDekretEdit.
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;                
            }
        }

        // Tworzy dekret księgowy dla dokumentu
        public static void pFinDekretCreate(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 doknag_id, Int64 operacja_id, Int64 obiekt_id, out short blad, out String info)
        {
            // The argument order here is doknag_id, operacja_id, obiekt_id, while
            // pFinDekretEdit_undo takes obiekt_id first; all three are Int64, so the compiler will
            // not catch a swapped call.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretCreate";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@doknag_id", doknag_id);
                cmd.Parameters.AddWithValue("@operacja_id", operacja_id);
                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;                
            }
        }

        // Pobiera dekretacje dokumentów z okresu okres_id wedlug typow dokumentow
        public static void pFinDekretPobierz(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, DFinDokTyp dFinDokTyp, Int64 okres_id, DateTime? data_do, Boolean czy_repeat_create, Int64 usr_id, String usr_ins, out short blad, out String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // 1800 seconds allows the procedure up to 30 minutes, against the SqlCommand
                // default of 30 seconds.
                cmd.CommandTimeout = 1800;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretPobierz";
                cmd.Transaction = transakcja;
                // With no document types given, @dFinDokTyp is not sent at all, and the
                // procedure's own handling of the missing list applies.
                if ((dFinDokTyp != null) && (dFinDokTyp.Count > 0))
                {
                    SqlParameter par = cmd.Parameters.AddWithValue("@dFinDokTyp", dFinDokTyp);
                    par.TypeName = "dbo.dFinDokTyp";
                    par.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@okres_id", okres_id);
                // A missing date is sent as DBNull.Value, which passes an explicit SQL NULL; a
                // plain null value would instead leave the parameter unsent.
                if (data_do.HasValue)
                {
                    cmd.Parameters.AddWithValue("@data_do", data_do);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_do", DBNull.Value);
                }
                // The czy_repeat_create flag and both user fields are passed through unchanged;
                // this method adds no logic of its own.
                cmd.Parameters.AddWithValue("@czy_repeat_create", czy_repeat_create);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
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
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;                
            }
        }

        // Pobiera obiekty dla których zamknięto dokumenty w danym okresie
        public static DataSet pFinDekretPobierzObiekt(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 okres_id)
        {
            // A DataSet is used so that every result set the procedure returns gets its own table,
            // named Table, Table1 and so on.
            DataSet ds = new DataSet();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretPobierzObiekt";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@okres_id", okres_id);
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    // Fill opens the connection if it is closed and restores its earlier state
                    // afterwards.
                    da.Fill(ds);
                }
            }
            return ds;
        }

        // Pobiera dekretacje dokumentu
        public static DataTable pFinDekret_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 obiekt_id, Int64 doknag_id, Int64 dokpoz_id, Int64 operacja_id)
        {
            // Filling a DataTable keeps only the procedure's first result set; any further sets
            // are dropped.
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekret_lst";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.AddWithValue("@doknag_id", doknag_id);
                cmd.Parameters.AddWithValue("@dokpoz_id", dokpoz_id);
                cmd.Parameters.AddWithValue("@operacja_id", operacja_id);                
                using (SqlDataAdapter da = new SqlDataAdapter(cmd)) da.Fill(dt);                
            }
            return dt;
        }

        // Pobiera dekretacje do edycji
        public static DataTable pFinDekretEdit_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 dekret_id, Int64 obiekt_id, Int64 doknag_id, Int64 dokpoz_id, Int64 operacja_id, out Boolean czy_edit, out String info)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretEdit_lst";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@dekret_id", dekret_id);
                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.AddWithValue("@doknag_id", doknag_id);
                cmd.Parameters.AddWithValue("@dokpoz_id", dokpoz_id);
                cmd.Parameters.AddWithValue("@operacja_id", operacja_id);
                // @czy_edit is a Bit output and arrives in C# as a Boolean.
                cmd.Parameters.Add("@czy_edit", System.Data.SqlDbType.Bit);
                cmd.Parameters["@czy_edit"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                // Fill reads and closes its own reader, so the output values can be read directly
                // after it returns.
                using (SqlDataAdapter da = new SqlDataAdapter(cmd)) da.Fill(dt);
                czy_edit = (Boolean)cmd.Parameters["@czy_edit"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
            return dt;
        }

        // Raport dekretu
        public static void rFinDekret(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, DDaneDod dane, DataSet ds)
        {
            // Results go into the DataSet the caller supplies, and nothing is returned; tables
            // already in ds stay in place.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rFinDekret";
                cmd.Transaction = transakcja;
                if ((dane != null) && (dane.Count > 0))
                {
                    // The rows are sent under the name @dDekret but typed as dbo.dDaneDod, and
                    // they are left out when dane is null or empty.
                    SqlParameter par = cmd.Parameters.AddWithValue("@dDekret", dane);
                    par.TypeName = "dbo.dDaneDod";
                    par.SqlDbType = SqlDbType.Structured;
                }
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    // The first result set lands in a table named dane. Later sets keep default
                    // names such as Table1, and if ds already holds a dane table, the new rows are
                    // added to it.
                    da.TableMappings.Add("Table", "dane");
                    da.Fill(ds);
                }
            }
        }
    }
}
