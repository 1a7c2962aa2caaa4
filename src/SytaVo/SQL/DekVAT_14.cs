/*
 * Reads and writes rows of dbo.DekVat_14 that are keyed by dekvat_id, using commands created from
 * a RalberiaSQLConnection. The update method binds every column it writes as a named parameter,
 * turns null strings and null decimals into SQL NULL, and runs the UPDATE inside a transaction the
 * caller supplies. The two read methods each fill and return a new DataTable. One calls the stored
 * procedure rDekVat_7_14, and the other selects every column of the matching DekVat_14 rows. Every
 * command is disposed when its method returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    partial class DekVAT
    {
        /// <summary>
        /// Overwrites every listed column of the DekVat_14 rows whose dekvat_id matches; dekvat_id
        /// itself appears only in the WHERE clause and is never changed. If no row matches, the
        /// UPDATE affects nothing, and this method neither detects nor reports that. The caller
        /// owns the transaction and must commit or roll it back.
        /// </summary>
        public static void VAT_14_Update(RalberiaSQLConnection connection, SqlTransaction transakcja, long dekvat_id, bool czy_kwartal, short rok, short okres, short numer, string P001, string P006, bool P007, short P008, string P009, decimal? P010, decimal? P011, decimal? P012, decimal? P013, decimal? P014, decimal? P015, decimal? P016, decimal? P017, decimal? P018, decimal? P019, decimal? P020, decimal? P021, decimal? P022, decimal? P023, decimal? P024, decimal? P025, decimal? P026, decimal? P027, decimal? P028, decimal? P029, decimal? P030, decimal? P031, decimal? P032, decimal? P033, decimal? P034, decimal? P035, decimal? P036, decimal? P037, decimal? P038, decimal? P039, decimal? P040, decimal? P041, decimal? P042, decimal? P043, decimal? P044, decimal? P045, decimal? P046, decimal? P047, decimal? P048, decimal? P049, decimal? P050, decimal? P051, decimal? P052, decimal? P053, decimal? P054, decimal? P055, bool P056, bool P057, bool P058, bool P059, bool P060, bool P061, bool P062, bool P063, string P064, string P065, string P066, string P068, DateTime P069, DateTime data_ins)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // Binds the command to the caller's transaction, so this update commits or rolls
                // back together with the caller's other work on the same connection.
                cmd.Transaction = transakcja;
                // Each @name in this text must have a matching AddWithValue call below, or the
                // server rejects the statement. Adding a column therefore needs a SET line, a
                // method parameter and a parameter binding.
                cmd.CommandText = @"
UPDATE dbo.DekVat_14 
    SET 
        czy_kwartal = @czy_kwartal,
		rok = @rok,
		okres = @okres,
		numer = @numer,
		P001 = @P001,
		P006 = @P006,
		P007 = @P007,
		P008 = @P008,
		P009 = @P009,
		P010 = @P010,
		P011 = @P011,
		P012 = @P012,
		P013 = @P013,
        P014 = @P014,
		P015 = @P015,
		P016 = @P016,
        P017 = @P017,
		P018 = @P018,
		P019 = @P019,
		P020 = @P020,
		P021 = @P021,
		P022 = @P022,
		P023 = @P023,
		P024 = @P024,
		P025 = @P025,
		P026 = @P026,
		P027 = @P027,
		P028 = @P028,
		P029 = @P029,
		P030 = @P030,
		P031 = @P031,
		P032 = @P032,
		P033 = @P033,
		P034 = @P034,
		P035 = @P035,
		P036 = @P036,
		P037 = @P037,
		P038 = @P038,
		P039 = @P039,
		P040 = @P040,
		P041 = @P041,
		P042 = @P042,
		P043 = @P043,
		P044 = @P044,
		P045 = @P045,
		P046 = @P046,
		P047 = @P047,
		P048 = @P048,
		P049 = @P049,
		P050 = @P050,
		P051 = @P051,
		P052 = @P052,
		P053 = @P053,
		P054 = @P054,
		P055 = @P055,
		P056 = @P056,
		P057 = @P057,
		P058 = @P058,
		P059 = @P059,
		P060 = @P060,
		P061 = @P061,
		P062 = @P062,
		P063 = @P063,
		P064 = @P064,
		P065 = @P065,
		P066 = @P066,
		P068 = @P068,
		P069 = @P069,
		data_ins = @data_ins
WHERE dekvat_id = @dekvat_id";
                // AddWithValue infers the SQL type from the CLR type. Here long becomes bigint,
                // short becomes smallint and bool becomes bit, so the table's columns must accept
                // those types.
                cmd.Parameters.AddWithValue("@dekvat_id", dekvat_id);
                cmd.Parameters.AddWithValue("@czy_kwartal", czy_kwartal);
                cmd.Parameters.AddWithValue("@rok", rok);
                cmd.Parameters.AddWithValue("@okres", okres);
                cmd.Parameters.AddWithValue("@numer", numer);
                // A parameter whose Value is a C# null counts as not supplied, so null strings are
                // replaced by DBNull.Value to write SQL NULL. The cast to object is needed because
                // ?? requires a type shared by string and DBNull. The same pattern is used for
                // P006, P009 and P065–P068.
                cmd.Parameters.AddWithValue("@P001", (object)P001 ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@P006", (object)P006 ?? DBNull.Value);
                // P007 and P008 cannot be null, so they are always written as values. For example,
                // false writes 0, never NULL.
                cmd.Parameters.AddWithValue("@P007", P007);
                cmd.Parameters.AddWithValue("@P008", P008);
                cmd.Parameters.AddWithValue("@P009", (object)P009 ?? DBNull.Value);
                // Each nullable decimal from P010 to P055 follows this pattern. A value such as
                // 12.50m is boxed as a plain decimal and written as 12.50. A null is sent as
                // DBNull.Value, which clears the column to NULL rather than leaving its old
                // content.
                if (P010 != null) cmd.Parameters.AddWithValue("@P010", P010); else cmd.Parameters.AddWithValue("@P010", DBNull.Value);
                if (P011 != null) cmd.Parameters.AddWithValue("@P011", P011); else cmd.Parameters.AddWithValue("@P011", DBNull.Value);
                if (P012 != null) cmd.Parameters.AddWithValue("@P012", P012); else cmd.Parameters.AddWithValue("@P012", DBNull.Value);
                if (P013 != null) cmd.Parameters.AddWithValue("@P013", P013); else cmd.Parameters.AddWithValue("@P013", DBNull.Value);
                if (P014 != null) cmd.Parameters.AddWithValue("@P014", P014); else cmd.Parameters.AddWithValue("@P014", DBNull.Value);
                if (P015 != null) cmd.Parameters.AddWithValue("@P015", P015); else cmd.Parameters.AddWithValue("@P015", DBNull.Value);
                if (P016 != null) cmd.Parameters.AddWithValue("@P016", P016); else cmd.Parameters.AddWithValue("@P016", DBNull.Value);
                if (P017 != null) cmd.Parameters.AddWithValue("@P017", P017); else cmd.Parameters.AddWithValue("@P017", DBNull.Value);
                if (P018 != null) cmd.Parameters.AddWithValue("@P018", P018); else cmd.Parameters.AddWithValue("@P018", DBNull.Value);
                if (P019 != null) cmd.Parameters.AddWithValue("@P019", P019); else cmd.Parameters.AddWithValue("@P019", DBNull.Value);
                if (P020 != null) cmd.Parameters.AddWithValue("@P020", P020); else cmd.Parameters.AddWithValue("@P020", DBNull.Value);
                if (P021 != null) cmd.Parameters.AddWithValue("@P021", P021); else cmd.Parameters.AddWithValue("@P021", DBNull.Value);
                if (P022 != null) cmd.Parameters.AddWithValue("@P022", P022); else cmd.Parameters.AddWithValue("@P022", DBNull.Value);
                if (P023 != null) cmd.Parameters.AddWithValue("@P023", P023); else cmd.Parameters.AddWithValue("@P023", DBNull.Value);
                if (P024 != null) cmd.Parameters.AddWithValue("@P024", P024); else cmd.Parameters.AddWithValue("@P024", DBNull.Value);
                if (P025 != null) cmd.Parameters.AddWithValue("@P025", P025); else cmd.Parameters.AddWithValue("@P025", DBNull.Value);
                if (P026 != null) cmd.Parameters.AddWithValue("@P026", P026); else cmd.Parameters.AddWithValue("@P026", DBNull.Value);
                if (P027 != null) cmd.Parameters.AddWithValue("@P027", P027); else cmd.Parameters.AddWithValue("@P027", DBNull.Value);
                if (P028 != null) cmd.Parameters.AddWithValue("@P028", P028); else cmd.Parameters.AddWithValue("@P028", DBNull.Value);
                if (P029 != null) cmd.Parameters.AddWithValue("@P029", P029); else cmd.Parameters.AddWithValue("@P029", DBNull.Value);
                if (P030 != null) cmd.Parameters.AddWithValue("@P030", P030); else cmd.Parameters.AddWithValue("@P030", DBNull.Value);
                if (P031 != null) cmd.Parameters.AddWithValue("@P031", P031); else cmd.Parameters.AddWithValue("@P031", DBNull.Value);
                if (P032 != null) cmd.Parameters.AddWithValue("@P032", P032); else cmd.Parameters.AddWithValue("@P032", DBNull.Value);
                if (P033 != null) cmd.Parameters.AddWithValue("@P033", P033); else cmd.Parameters.AddWithValue("@P033", DBNull.Value);
                if (P034 != null) cmd.Parameters.AddWithValue("@P034", P034); else cmd.Parameters.AddWithValue("@P034", DBNull.Value);
                if (P035 != null) cmd.Parameters.AddWithValue("@P035", P035); else cmd.Parameters.AddWithValue("@P035", DBNull.Value);
                if (P036 != null) cmd.Parameters.AddWithValue("@P036", P036); else cmd.Parameters.AddWithValue("@P036", DBNull.Value);
                if (P037 != null) cmd.Parameters.AddWithValue("@P037", P037); else cmd.Parameters.AddWithValue("@P037", DBNull.Value);
                if (P038 != null) cmd.Parameters.AddWithValue("@P038", P038); else cmd.Parameters.AddWithValue("@P038", DBNull.Value);
                if (P039 != null) cmd.Parameters.AddWithValue("@P039", P039); else cmd.Parameters.AddWithValue("@P039", DBNull.Value);
                if (P040 != null) cmd.Parameters.AddWithValue("@P040", P040); else cmd.Parameters.AddWithValue("@P040", DBNull.Value);
                if (P041 != null) cmd.Parameters.AddWithValue("@P041", P041); else cmd.Parameters.AddWithValue("@P041", DBNull.Value);
                if (P042 != null) cmd.Parameters.AddWithValue("@P042", P042); else cmd.Parameters.AddWithValue("@P042", DBNull.Value);
                if (P043 != null) cmd.Parameters.AddWithValue("@P043", P043); else cmd.Parameters.AddWithValue("@P043", DBNull.Value);
                if (P044 != null) cmd.Parameters.AddWithValue("@P044", P044); else cmd.Parameters.AddWithValue("@P044", DBNull.Value);
                if (P045 != null) cmd.Parameters.AddWithValue("@P045", P045); else cmd.Parameters.AddWithValue("@P045", DBNull.Value);
                if (P046 != null) cmd.Parameters.AddWithValue("@P046", P046); else cmd.Parameters.AddWithValue("@P046", DBNull.Value);
                if (P047 != null) cmd.Parameters.AddWithValue("@P047", P047); else cmd.Parameters.AddWithValue("@P047", DBNull.Value);
                if (P048 != null) cmd.Parameters.AddWithValue("@P048", P048); else cmd.Parameters.AddWithValue("@P048", DBNull.Value);
                if (P049 != null) cmd.Parameters.AddWithValue("@P049", P049); else cmd.Parameters.AddWithValue("@P049", DBNull.Value);
                if (P050 != null) cmd.Parameters.AddWithValue("@P050", P050); else cmd.Parameters.AddWithValue("@P050", DBNull.Value);
                if (P051 != null) cmd.Parameters.AddWithValue("@P051", P051); else cmd.Parameters.AddWithValue("@P051", DBNull.Value);
                if (P052 != null) cmd.Parameters.AddWithValue("@P052", P052); else cmd.Parameters.AddWithValue("@P052", DBNull.Value);
                if (P053 != null) cmd.Parameters.AddWithValue("@P053", P053); else cmd.Parameters.AddWithValue("@P053", DBNull.Value);
                if (P054 != null) cmd.Parameters.AddWithValue("@P054", P054); else cmd.Parameters.AddWithValue("@P054", DBNull.Value);
                if (P055 != null) cmd.Parameters.AddWithValue("@P055", P055); else cmd.Parameters.AddWithValue("@P055", DBNull.Value);
                // The eight flags P056–P063 are non-nullable bools, so every update writes each of
                // them as 0 or 1.
                cmd.Parameters.AddWithValue("@P056", P056);
                cmd.Parameters.AddWithValue("@P057", P057);
                cmd.Parameters.AddWithValue("@P058", P058);
                cmd.Parameters.AddWithValue("@P059", P059);
                cmd.Parameters.AddWithValue("@P060", P060);
                cmd.Parameters.AddWithValue("@P061", P061);
                cmd.Parameters.AddWithValue("@P062", P062);
                cmd.Parameters.AddWithValue("@P063", P063);
                // P064 is handled with if/else, but the effect matches the ?? form used for the
                // strings that follow: null becomes SQL NULL, and any other string is sent as is.
                if (P064 != null) cmd.Parameters.AddWithValue("@P064", P064); else cmd.Parameters.AddWithValue("@P064", DBNull.Value);
                cmd.Parameters.AddWithValue("@P065", (object)P065 ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@P066", (object)P066 ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@P068", (object)P068 ?? DBNull.Value);
                // AddWithValue maps DateTime to SQL datetime, whose range starts in the year 1753.
                // A default DateTime.MinValue in P069 or data_ins therefore makes the server
                // reject the command.
                cmd.Parameters.AddWithValue("@P069", P069);
                cmd.Parameters.AddWithValue("@data_ins", data_ins);
                // The UPDATE returns no result set, so Read finds no row and its result is
                // ignored. The affected-row count is not read here. A server error surfaces as a
                // SqlException from this call, and nothing here catches it or rolls back the
                // caller's transaction.
                using (SqlDataReader dtr = cmd.ExecuteReader())
                {
                    dtr.Read();
                    dtr.Close();
                }
            }
        }


        /// <summary>
        /// Runs the stored procedure rDekVat_7_14 for one dekvat_id and returns whatever its first
        /// result set holds. The columns come from the procedure, not from this code. When no rows
        /// come back, the table still has the procedure's columns but no rows. No transaction is
        /// assigned to this command.
        /// </summary>
        public static DataTable rDekVat_7_14(RalberiaSQLConnection connection, long dekvat_id)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // With CommandType.StoredProcedure, CommandText is treated as the procedure name,
                // and @dekvat_id is passed to the procedure by name. The procedure must declare a
                // parameter with exactly that name.
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "rDekVat_7_14";
                cmd.Parameters.AddWithValue("@dekvat_id", dekvat_id);
                // The adapter uses the command above as its SelectCommand. If the connection is
                // closed, Fill opens it and closes it again afterwards; if it is already open,
                // Fill leaves it open.
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    // Fill creates the DataTable's columns from the result schema and then appends
                    // one DataRow per returned row.
                    da.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Returns every column of the DekVat_14 rows with the given dekvat_id, which is the same
        /// key VAT_14_Update uses in its WHERE clause. Because of SELECT *, a column added to the
        /// table appears in the result without changes here. Callers that read columns by position
        /// must allow for this.
        /// </summary>
        public static DataTable VAT_14_lst(RalberiaSQLConnection connection, long dekvat_id)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // This is a plain text command with a named parameter, so dekvat_id is sent as a
                // bigint value and never spliced into the SQL text.
                cmd.CommandText = "SELECT * FROM dbo.DekVat_14 WHERE dekvat_id = @dekvat_id";
                cmd.Parameters.AddWithValue("@dekvat_id", dekvat_id);
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
                // Returning from inside the using block disposes the command only after the table
                // has been returned. The table is already filled at that point, so disposing the
                // command does not affect its rows.
                return dt;
            }
        }
    }
}
