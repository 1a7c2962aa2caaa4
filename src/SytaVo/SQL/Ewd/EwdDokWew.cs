/*
 * Calls the pEwdDokWew family of stored procedures as static methods. Each method builds a
 * stored-procedure command on the caller's connection and transaction. The writing calls
 * (pEwdDokWew, pEwdDokWewGen, pEwdDokWew_del) send scalar inputs and read back a short status code
 * and a message through output parameters. pEwdDokWew can also send two optional table-valued
 * lists and returns an id through an in-out parameter. The reading calls fill a DataTable or
 * DataSet through a data adapter. No method opens, commits or rolls back anything, and no
 * exception is caught, so the caller owns the connection state, the transaction and error
 * handling.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SytaVo.SQL.Typy;
using ZenriBex;
namespace SytaVo.SQL.Ewd {
    class EwdDokWew {
        /// <summary>
        /// Saves through pEwdDokWew. The value passed in ewdzaknag_id goes to the procedure and is
        /// then overwritten by whatever the procedure leaves in that parameter. If execution
        /// throws, the assignments at the end are never reached, so ewdzaknag_id, blad and info
        /// keep the caller's values.
        /// </summary>
        public static void pEwdDokWew(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long ewdzaknag_id, long ewdnag_id, long dokzak_id, string symbol_dokzak, string symbol, DateTime data, DateTime data_wys, long kontrahent_id, string kontrahent_nazwa, string kontrahent_adres, string kontrahent_nip, string kontrahent_pesel, long platnosc_typ_id, DateTime data_pla, long usr_id, string usr_ins, DDokEwdZak dEwdZak, DDokEwdSpr dEwdSpr, ref short blad, ref string info) {
            using (SqlCommand komenda = connection.CreateCommand()) {
                komenda.CommandType = CommandType.StoredProcedure;
                komenda.CommandText = "pEwdDokWew";
                // Setting the caller's transaction ties the call to its unit of work. SqlClient
                // refuses to run a command with no transaction while its connection has one open.
                komenda.Transaction = transakcja;
                // AddWithValue infers BigInt from the long. InputOutput makes the procedure's
                // final value readable once execution finishes.
                komenda.Parameters.AddWithValue("@ewdzaknag_id", ewdzaknag_id).Direction = ParameterDirection.InputOutput;
                komenda.Parameters.AddWithValue("@ewdnag_id", ewdnag_id);
                komenda.Parameters.AddWithValue("@dokzak_id", dokzak_id);
                komenda.Parameters.AddWithValue("@symbol_dokzak", symbol_dokzak);
                komenda.Parameters.AddWithValue("@symbol", symbol);
                komenda.Parameters.AddWithValue("@data", data);
                komenda.Parameters.AddWithValue("@data_wys", data_wys);
                komenda.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                komenda.Parameters.AddWithValue("@kontrahent_nazwa", kontrahent_nazwa);
                komenda.Parameters.AddWithValue("@kontrahent_adres", kontrahent_adres);
                komenda.Parameters.AddWithValue("@kontrahent_nip", kontrahent_nip);
                komenda.Parameters.AddWithValue("@kontrahent_pesel", kontrahent_pesel);
                komenda.Parameters.AddWithValue("@platnosc_typ_id", platnosc_typ_id);
                komenda.Parameters.AddWithValue("@data_pla", data_pla);
                komenda.Parameters.AddWithValue("@usr_id", usr_id);
                komenda.Parameters.AddWithValue("@usr_ins", usr_ins);
                // Each table-valued list is attached only when it is non-null and has at least one
                // entry. Otherwise the parameter is left off the command entirely and the
                // procedure gets no value for it. TypeName must match the server-side table type,
                // and Structured marks the parameter as table-valued.
                if (dEwdZak != null && dEwdZak.Count > 0) {
                    SqlParameter parametr = komenda.Parameters.AddWithValue("@dEwdZak", dEwdZak);
                    parametr.TypeName = "dbo.dDokEwdZak";
                    parametr.SqlDbType = SqlDbType.Structured;
                }
                if (dEwdSpr != null && dEwdSpr.Count > 0) {
                    SqlParameter parametr = komenda.Parameters.AddWithValue("@dEwdSpr", dEwdSpr);
                    parametr.TypeName = "dbo.dDokEwdSpr";
                    parametr.SqlDbType = SqlDbType.Structured;
                }
                // Output parameters carry no input value. The VarChar size of 250 sets how many
                // characters of the message come back.
                komenda.Parameters.Add("@blad", SqlDbType.SmallInt);
                komenda.Parameters["@blad"].Direction = ParameterDirection.Output;
                komenda.Parameters.Add("@info", SqlDbType.VarChar, 250);
                komenda.Parameters["@info"].Direction = ParameterDirection.Output;
                // The reader is read once and closed before any output value is touched, because
                // SqlClient fills output parameters only after the result stream is closed. Any
                // rows the procedure returns are discarded.
                using (SqlDataReader reader = komenda.ExecuteReader()) {
                    reader.Read();
                    reader.Close();
                }
                // These casts require the procedure to set every output. A database NULL arrives
                // as DBNull, and unboxing or casting it throws InvalidCastException.
                ewdzaknag_id = (long)komenda.Parameters["@ewdzaknag_id"].Value;
                blad = (short)komenda.Parameters["@blad"].Value;
                info = (string)komenda.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Runs pEwdDokWewGen for one ewdnag_id in the given tryb mode with the user id and name.
        /// Only the status code and message come back, read in the same close-then-read order as
        /// the save call.
        /// </summary>
        public static void pEwdDokWewGen(RalberiaSQLConnection connection, SqlTransaction transakcja, short tryb, long ewdnag_id, long usr_id, string usr_ins, ref short blad, ref string info) {
            using (SqlCommand komenda = connection.CreateCommand()) {
                komenda.CommandType = CommandType.StoredProcedure;
                komenda.CommandText = "pEwdDokWewGen";
                komenda.Transaction = transakcja;
                komenda.Parameters.AddWithValue("@tryb", tryb);
                komenda.Parameters.AddWithValue("@ewdnag_id", ewdnag_id);
                komenda.Parameters.AddWithValue("@usr_id", usr_id);
                komenda.Parameters.AddWithValue("@usr_ins", usr_ins);
                komenda.Parameters.Add("@blad", SqlDbType.SmallInt);
                komenda.Parameters["@blad"].Direction = ParameterDirection.Output;
                komenda.Parameters.Add("@info", SqlDbType.VarChar, 250);
                komenda.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = komenda.ExecuteReader()) {
                    reader.Read();
                    reader.Close();
                }
                blad = (short)komenda.Parameters["@blad"].Value;
                info = (string)komenda.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Runs pEwdDokWew_del with the record id, symbol, tryb and user as plain inputs. Only blad
        /// and info are returned, so the caller learns of a refused delete solely through them.
        /// </summary>
        public static void pEwdDokWew_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long ewdzaknag_id, string symbol, short tryb, long usr_id, string usr_del, ref short blad, ref string info) {
            using (SqlCommand komenda = connection.CreateCommand()) {
                komenda.CommandType = CommandType.StoredProcedure;
                komenda.CommandText = "pEwdDokWew_del";
                komenda.Transaction = transakcja;
                komenda.Parameters.AddWithValue("@ewdzaknag_id", ewdzaknag_id);
                komenda.Parameters.AddWithValue("@symbol", symbol);
                komenda.Parameters.AddWithValue("@tryb", tryb);
                komenda.Parameters.AddWithValue("@usr_id", usr_id);
                komenda.Parameters.AddWithValue("@usr_del", usr_del);
                komenda.Parameters.Add("@blad", SqlDbType.SmallInt);
                komenda.Parameters["@blad"].Direction = ParameterDirection.Output;
                komenda.Parameters.Add("@info", SqlDbType.VarChar, 250);
                komenda.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = komenda.ExecuteReader()) {
                    reader.Read();
                    reader.Close();
                }
                blad = (short)komenda.Parameters["@blad"].Value;
                info = (string)komenda.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Returns the first result set of pEwdDokWewKwota along with the status outputs. Fill
        /// reads and closes the result stream itself, so the output parameters are already
        /// populated right after it. With no rows, the table comes back empty, not null.
        /// </summary>
        public static DataTable pEwdDokWewKwota(RalberiaSQLConnection connection, SqlTransaction transakcja, long ewdnag_id, ref short blad, ref string info) {
            DataTable table = new DataTable();
            using (SqlCommand komenda = connection.CreateCommand()) {
                komenda.CommandType = CommandType.StoredProcedure;
                komenda.CommandText = "pEwdDokWewKwota";
                komenda.Transaction = transakcja;
                komenda.Parameters.AddWithValue("@ewdnag_id", ewdnag_id);
                komenda.Parameters.Add("@blad", SqlDbType.SmallInt);
                komenda.Parameters["@blad"].Direction = ParameterDirection.Output;
                komenda.Parameters.Add("@info", SqlDbType.VarChar, 250);
                komenda.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataAdapter da = new SqlDataAdapter(komenda)) {
                    da.Fill(table);
                }
                blad = (short)komenda.Parameters["@blad"].Value;
                info = (string)komenda.Parameters["@info"].Value;
            }
            return table;
        }
        /// <summary>
        /// Fills a new DataSet with every result set of pEwdDokWew_lst, named Table, Table1 and so
        /// on by the adapter's default. Returning inside the using block still disposes the
        /// command.
        /// </summary>
        public static DataSet pEwdDokWew_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long ewdzaknag_id) {
            DataSet dataSet = new DataSet();
            using (SqlCommand komenda = connection.CreateCommand()) {
                komenda.CommandType = CommandType.StoredProcedure;
                komenda.CommandText = "pEwdDokWew_lst";
                komenda.Transaction = transakcja;
                komenda.Parameters.AddWithValue("@ewdzaknag_id", ewdzaknag_id);
                using (SqlDataAdapter da = new SqlDataAdapter(komenda)) {
                    da.Fill(dataSet);
                }return dataSet;
            }
        }
        /// <summary>
        /// Runs the same procedure as pEwdDokWew_lst but fills the caller's DataSet. The first
        /// result set is renamed "zakupy" and the second "sprzedaz". Any further result set keeps
        /// its default name, such as Table2.
        /// </summary>
        public static void rEwdDokWew_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long ewdzaknag_id, DataSet ds) {
            using (SqlCommand komenda = connection.CreateCommand()) {
                komenda.CommandType = CommandType.StoredProcedure;
                komenda.CommandText = "pEwdDokWew_lst";
                komenda.Transaction = transakcja;
                komenda.Parameters.AddWithValue("@ewdzaknag_id", ewdzaknag_id);
                using (SqlDataAdapter da = new SqlDataAdapter(komenda)) {
                    da.TableMappings.Add("Table", "zakupy");
                    da.TableMappings.Add("Table1", "sprzedaz");
                    // If ds already holds tables with these names, Fill adds rows to them rather
                    // than replacing them. Where a primary key is defined, matching rows are
                    // updated instead, so a caller wanting only fresh rows must clear the tables
                    // first.
                    da.Fill(ds);
                }
            }
        }
    }
}
