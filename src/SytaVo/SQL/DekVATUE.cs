/*
 * Wraps database stored procedures for records identified by dekvat_ue_id and for their positions
 * identified by dekvat_ue_poz_id. Every method is static and keeps no state: it builds a
 * stored-procedure command on the caller's connection, puts it in the caller's transaction, and
 * binds its arguments by name. Write-style methods run the procedure and report back through a
 * smallint @blad and a text @info. List-style methods fill a new DataTable and have no status
 * outputs. The connection must already be open, and commit or rollback stays with the caller.
 */
using System.Data;
using System.Data.SqlClient;
using ZenriBex;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL
{
    /// <summary>
    /// There are no fields, so nothing is carried between calls; each call gets the connection and
    /// transaction again from its caller.
    /// </summary>
    internal class DekVATUE
    {
        /// <summary>
        /// Nothing is returned; the outcome comes back only through blad and info, which the
        /// procedure sets, so the caller has to inspect them.
        /// </summary>
        public static void pDekVatUE_del(RalberiaSQLConnection connection, SqlTransaction transakcja,
            long dekvat_ue_id, short tryb, long usr_id, string usr_del, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDekVatUE_del";
                command.Transaction = transakcja;
                // AddWithValue infers the SQL type from the C# type: long goes as bigint, short as
                // smallint and string as nvarchar. Changing a parameter's C# type therefore
                // changes what the procedure receives.
                command.Parameters.AddWithValue("@dekvat_ue_id", dekvat_ue_id);
                command.Parameters.AddWithValue("@tryb", tryb);
                command.Parameters.AddWithValue("@usr_id", usr_id);
                // If usr_del is null, the parameter's Value is null, and SqlClient then does not
                // send the parameter at all. The procedure uses its own default, or fails if it
                // has none.
                command.Parameters.AddWithValue("@usr_del", usr_del);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                // Because Size is 250, a longer message from the procedure comes back cut at 250
                // characters.
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // Output parameters are filled only after the reader is closed. Read consumes the
                // first row of any result set, and Close finishes the remaining results so that
                // @blad and @info hold the procedure's values.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // These unboxing casts assume the procedure assigns both outputs. If either comes
                // back NULL, Value is DBNull and the cast throws InvalidCastException.
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Works on a set of rows passed as a table-valued parameter instead of a single id; the
        /// status outputs are read the same way as in pDekVatUE_del.
        /// </summary>
        public static void pDekVatUE_close(RalberiaSQLConnection connection, SqlTransaction transakcja, short tryb, 
            DDane DokNag, long usr_id, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDekVatUE_close";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@tryb", tryb);
                // @DokNag is added only for a non-null DokNag with at least one row. With null or
                // Count 0, only @tryb, @usr_id, @usr_ins and the two outputs are sent, and the
                // procedure runs with its own default for @DokNag.
                if (DokNag != null && DokNag.Count > 0)
                {
                    SqlParameter param = command.Parameters.AddWithValue("@DokNag", DokNag);
                    // AddWithValue cannot name a user-defined table type, so TypeName must match
                    // the database type dbo.dDane and Structured marks the value as table-valued.
                    // The rows are matched to that type's columns by position.
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = SqlDbType.Structured;
                }
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Binds exactly the same parameters as pDekVatUE_close, with the same rule for an empty or
        /// null DokNag, and differs only in the procedure name. Keep the two in step when either
        /// signature changes.
        /// </summary>
        public static void pDekVatUE_close_undo(RalberiaSQLConnection connection, SqlTransaction transakcja, short tryb, 
            DDane DokNag, long usr_id, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDekVatUE_close_undo";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@tryb", tryb);
                if (DokNag != null && DokNag.Count > 0)
                {
                    SqlParameter param = command.Parameters.AddWithValue("@DokNag", DokNag);
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = SqlDbType.Structured;
                }
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// The ref dekvat_ue_id is output only: the caller's incoming value is never sent and is
        /// overwritten with the id the procedure writes. The id to work from goes in as
        /// dekvat_ue_id_kor.
        /// </summary>
        public static void pDekVatUE_kor(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long dekvat_ue_id,
            long dekvat_ue_id_kor, short tryb, long usr_id, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDekVatUE_kor";
                command.Transaction = transakcja;
                // The parameter is declared with a type but no value because its direction is
                // Output; compare the InputOutput id in pDekVatUEPoz, where the caller's value is
                // sent.
                command.Parameters.Add("@dekvat_ue_id", SqlDbType.BigInt);
                command.Parameters["@dekvat_ue_id"].Direction = ParameterDirection.Output;
                command.Parameters.AddWithValue("@dekvat_ue_id_kor", dekvat_ue_id_kor);
                command.Parameters.AddWithValue("@tryb", tryb);
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // The cast requires the procedure to set @dekvat_ue_id. A NULL comes back as
                // DBNull and throws here, before blad and info are assigned.
                dekvat_ue_id = (long)command.Parameters["@dekvat_ue_id"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Fill runs the procedure and loads its first result set into a new table, so the columns
        /// come from the procedure. No rows gives an empty table that still has those columns.
        /// </summary>
        public static DataTable pDekVatUE_lst(RalberiaSQLConnection connection, SqlTransaction transakcja,
            long dekvat_ue_id)
        {
            DataTable tabela = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDekVatUE_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dekvat_ue_id", dekvat_ue_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(tabela);
                }
            }
            return tabela;
        }
        /// <summary>
        /// Writes one position. The id is InputOutput: the caller's value is sent and replaced by
        /// whatever the procedure leaves in the parameter. For example, 15 in with no assignment by
        /// the procedure gives 15 out. The four flags go as bit and the amount as decimal.
        /// </summary>
        public static void pDekVatUEPoz(RalberiaSQLConnection connection, SqlTransaction transakcja,
            ref long dekvat_ue_poz_id, long dekvat_ue_id, bool czy_towar_dostawa, bool czy_towar_nabycie,
            bool czy_usluga_dostawa, bool czy_trojstronna, long kontrahent_id, string kontrahent,
            string kontrahent_kraj, string kontrahent_nip, decimal wartosc, string usr_ins,
            ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDekVatUEPoz";
                command.Transaction = transakcja;
                // Direction is set on the parameter that AddWithValue returns, so the value and
                // the direction belong to one parameter object.
                command.Parameters.AddWithValue("@dekvat_ue_poz_id", dekvat_ue_poz_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@dekvat_ue_id", dekvat_ue_id);
                command.Parameters.AddWithValue("@czy_towar_dostawa", czy_towar_dostawa);
                command.Parameters.AddWithValue("@czy_towar_nabycie", czy_towar_nabycie);
                command.Parameters.AddWithValue("@czy_usluga_dostawa", czy_usluga_dostawa);
                command.Parameters.AddWithValue("@czy_trojstronna", czy_trojstronna);
                command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                command.Parameters.AddWithValue("@kontrahent", kontrahent);
                command.Parameters.AddWithValue("@kontrahent_kraj", kontrahent_kraj);
                command.Parameters.AddWithValue("@kontrahent_nip", kontrahent_nip);
                command.Parameters.AddWithValue("@wartosc", wartosc);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // The cast requires a non-NULL id from the procedure; DBNull would throw
                // InvalidCastException.
                dekvat_ue_poz_id = (long)command.Parameters["@dekvat_ue_poz_id"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Sends both the position id and the parent dekvat_ue_id. The result is reported only
        /// through blad and info.
        /// </summary>
        public static void pDekVatUEPoz_del(RalberiaSQLConnection connection, SqlTransaction transakcja,
            long dekvat_ue_poz_id, long dekvat_ue_id, string usr_del, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDekVatUEPoz_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dekvat_ue_poz_id", dekvat_ue_poz_id);
                command.Parameters.AddWithValue("@dekvat_ue_id", dekvat_ue_id);
                command.Parameters.AddWithValue("@usr_del", usr_del);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Both ids are passed exactly as given; which rows match is decided inside the procedure.
        /// </summary>
        public static DataTable pDekVatUEPoz_lst(RalberiaSQLConnection connection, SqlTransaction transakcja,
            long dekvat_ue_poz_id, long dekvat_ue_id)
        {
            DataTable tabela = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDekVatUEPoz_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dekvat_ue_poz_id", dekvat_ue_poz_id);
                command.Parameters.AddWithValue("@dekvat_ue_id", dekvat_ue_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(tabela);
                }
            }
            return tabela;
        }
        /// <summary>
        /// Uses the same fill pattern as pDekVatUE_lst against another procedure; the table's shape
        /// is whatever that procedure's first result set has.
        /// </summary>
        public static DataTable rDekVat_UE(RalberiaSQLConnection connection, SqlTransaction transakcja,
            long dekvat_ue_id)
        {
            DataTable tabela = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "rDekVat_UE";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dekvat_ue_id", dekvat_ue_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(tabela);
                }
            }
            return tabela;
        }
    }
}
