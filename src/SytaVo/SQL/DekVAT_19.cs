/*
 * Reads and writes one DekVat_19 row together with its DekVat row. VAT_19_Update sends one batch
 * of two UPDATE statements inside a transaction the caller supplies. The first statement rewrites
 * every listed column of the DekVat_19 row, and the second sets the reason and vatzd fields of the
 * DekVat row. rDekVat_7_19 fills a DataTable from a stored procedure, and VAT_19_lst fills one
 * from a join of DekVat_19 and DekVat. Each method builds and disposes its own command, and no
 * state is kept between calls.
 */
using ZenriBex;
using System;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    partial class DekVAT
    {
        /// <summary>
        /// Overwrites every column in the SET list of the DekVat_19 row with this dekvat_id, then
        /// the przyczyna, vatzd_kod and vatzd columns of the DekVat row whose tabela is 'DekVat_19'
        /// and whose dekvat_id is the same. If no row matches, an UPDATE changes zero rows and
        /// raises no error, and nothing reports the row count to the caller. Every column is
        /// written on each call, so a caller that wants to keep a stored value must pass it back
        /// in.
        /// </summary>
        public static void VAT_19_Update(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 dekvat_id, Boolean czy_kwartal, Int16 rok, Int16 okres, Int16 numer, string P001, string P006,
                                 Int16 P007, Int16 P008, string P009, Decimal? P010, Decimal? P011, Decimal? P012, Decimal? P013, Decimal? P014, Decimal? P015, Decimal? P016,
                                 Decimal? P017, Decimal? P018, Decimal? P019, Decimal? P020, Decimal? P021, Decimal? P022, Decimal? P023, Decimal? P024, Decimal? P025,
                                 Decimal? P026, Decimal? P027, Decimal? P028, Decimal? P029, Decimal? P030, Decimal? P031, Decimal? P032, Decimal? P033, Decimal? P034,
                                 Decimal? P035, Decimal? P036, Decimal? P037, Decimal? P038, Decimal? P039, Decimal? P040, Decimal? P041, Decimal? P042, Decimal? P043,
                                 Decimal? P044, Decimal? P045, Decimal? P046, Decimal? P047, Decimal? P048, Decimal? P049, Decimal? P050, Decimal? P051, Decimal? P052,
                                 Decimal? P053, Decimal? P054, Decimal? P055, Decimal? P056, Decimal? P057, Decimal? P058, Decimal? P059, Decimal? P060, Decimal? P061,
                                 Decimal? P062, Int16 P063, Int16 P064, Int16 P065, Int16 P066, Int16 P067, Int16 P068, Int16 P069, string P070, string P071, string P072,
                                 string P073, DateTime P074, string przyczyna, string vatzd, string vatzd_kod, DateTime data_ins)
        {
            // The using block disposes the command, and the reader opened inside it, even when
            // execution throws.
            using (SqlCommand command = connection.CreateCommand())
            {
                // SqlClient requires the command's transaction to be the pending transaction of
                // the same connection, otherwise execution throws. Committing or rolling back
                // stays with the caller, so both UPDATEs stand or fall together.
                command.Transaction = transakcja;
                // Both statements go to the server as one batch and share the @dekvat_id
                // parameter. The tabela filter in the second statement restricts it to the DekVat
                // row tagged for this table, even when DekVat rows for other tables have the same
                // dekvat_id.
                command.CommandText =
                    @"
UPDATE dbo.DekVat_19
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
		P067 = @P067,
		P068 = @P068,
		P069 = @P069,
        P070 = @P070,
        P071 = @P071,
        P072 = @P072,
        P073 = @P073,
        P074 = @P074,
		data_ins = @data_ins
WHERE dekvat_id = @dekvat_id

UPDATE dbo.DekVat
    SET przyczyna = @przyczyna,
        vatzd_kod = @vatzd_kod,
        vatzd = @vatzd
WHERE tabela = 'DekVat_19' AND dekvat_id = @dekvat_id";

                // AddWithValue picks the SQL type from the CLR type of the value: Int64 becomes
                // bigint, Boolean becomes bit and Int16 becomes smallint, with no declared size or
                // precision.
                command.Parameters.AddWithValue("@dekvat_id", dekvat_id);
                command.Parameters.AddWithValue("@czy_kwartal", czy_kwartal);
                command.Parameters.AddWithValue("@rok", rok);
                command.Parameters.AddWithValue("@okres", okres);
                command.Parameters.AddWithValue("@numer", numer);
                // The cast to object lets ?? swap a null string for DBNull.Value. SqlClient does
                // not send a parameter whose Value is plain null, and the statement would then
                // fail with a missing-parameter error. Example: P001 = null stores NULL, and P001
                // = "" stores an empty string.
                command.Parameters.AddWithValue("@P001", (object)P001 ?? DBNull.Value);
                command.Parameters.AddWithValue("@P006", (object)P006 ?? DBNull.Value);
                // Int16 cannot be null, so P007 and P008 are always sent, and 0 is stored as 0
                // rather than NULL.
                command.Parameters.AddWithValue("@P007", P007);
                command.Parameters.AddWithValue("@P008", P008);
                command.Parameters.AddWithValue("@P009", (object)P009 ?? DBNull.Value);

                // P010 through P062 are nullable decimals and each one gets the same branch. A
                // null value is sent as DBNull.Value, so the column becomes NULL; otherwise the
                // decimal is sent. Example: P010 = null writes NULL, and P010 = 12.50m writes
                // 12.50.
                if (P010 != null)
                    command.Parameters.AddWithValue("@P010", P010);
                else
                    command.Parameters.AddWithValue("@P010", DBNull.Value);
                if (P011 != null)
                    command.Parameters.AddWithValue("@P011", P011);
                else
                    command.Parameters.AddWithValue("@P011", DBNull.Value);
                if (P012 != null)
                    command.Parameters.AddWithValue("@P012", P012);
                else
                    command.Parameters.AddWithValue("@P012", DBNull.Value);
                if (P013 != null)
                    command.Parameters.AddWithValue("@P013", P013);
                else
                    command.Parameters.AddWithValue("@P013", DBNull.Value);
                if (P014 != null)
                    command.Parameters.AddWithValue("@P014", P014);
                else
                    command.Parameters.AddWithValue("@P014", DBNull.Value);
                if (P015 != null)
                    command.Parameters.AddWithValue("@P015", P015);
                else
                    command.Parameters.AddWithValue("@P015", DBNull.Value);
                if (P016 != null)
                    command.Parameters.AddWithValue("@P016", P016);
                else
                    command.Parameters.AddWithValue("@P016", DBNull.Value);
                if (P017 != null)
                    command.Parameters.AddWithValue("@P017", P017);
                else
                    command.Parameters.AddWithValue("@P017", DBNull.Value);
                if (P018 != null)
                    command.Parameters.AddWithValue("@P018", P018);
                else
                    command.Parameters.AddWithValue("@P018", DBNull.Value);
                if (P019 != null)
                    command.Parameters.AddWithValue("@P019", P019);
                else
                    command.Parameters.AddWithValue("@P019", DBNull.Value);
                if (P020 != null)
                    command.Parameters.AddWithValue("@P020", P020);
                else
                    command.Parameters.AddWithValue("@P020", DBNull.Value);
                if (P021 != null)
                    command.Parameters.AddWithValue("@P021", P021);
                else
                    command.Parameters.AddWithValue("@P021", DBNull.Value);
                if (P022 != null)
                    command.Parameters.AddWithValue("@P022", P022);
                else
                    command.Parameters.AddWithValue("@P022", DBNull.Value);
                if (P023 != null)
                    command.Parameters.AddWithValue("@P023", P023);
                else
                    command.Parameters.AddWithValue("@P023", DBNull.Value);
                if (P024 != null)
                    command.Parameters.AddWithValue("@P024", P024);
                else
                    command.Parameters.AddWithValue("@P024", DBNull.Value);
                if (P025 != null)
                    command.Parameters.AddWithValue("@P025", P025);
                else
                    command.Parameters.AddWithValue("@P025", DBNull.Value);
                if (P026 != null)
                    command.Parameters.AddWithValue("@P026", P026);
                else
                    command.Parameters.AddWithValue("@P026", DBNull.Value);
                if (P027 != null)
                    command.Parameters.AddWithValue("@P027", P027);
                else
                    command.Parameters.AddWithValue("@P027", DBNull.Value);
                if (P028 != null)
                    command.Parameters.AddWithValue("@P028", P028);
                else
                    command.Parameters.AddWithValue("@P028", DBNull.Value);
                if (P029 != null)
                    command.Parameters.AddWithValue("@P029", P029);
                else
                    command.Parameters.AddWithValue("@P029", DBNull.Value);
                if (P030 != null)
                    command.Parameters.AddWithValue("@P030", P030);
                else
                    command.Parameters.AddWithValue("@P030", DBNull.Value);
                if (P031 != null)
                    command.Parameters.AddWithValue("@P031", P031);
                else
                    command.Parameters.AddWithValue("@P031", DBNull.Value);
                if (P032 != null)
                    command.Parameters.AddWithValue("@P032", P032);
                else
                    command.Parameters.AddWithValue("@P032", DBNull.Value);
                if (P033 != null)
                    command.Parameters.AddWithValue("@P033", P033);
                else
                    command.Parameters.AddWithValue("@P033", DBNull.Value);
                if (P034 != null)
                    command.Parameters.AddWithValue("@P034", P034);
                else
                    command.Parameters.AddWithValue("@P034", DBNull.Value);
                if (P035 != null)
                    command.Parameters.AddWithValue("@P035", P035);
                else
                    command.Parameters.AddWithValue("@P035", DBNull.Value);
                if (P036 != null)
                    command.Parameters.AddWithValue("@P036", P036);
                else
                    command.Parameters.AddWithValue("@P036", DBNull.Value);
                if (P037 != null)
                    command.Parameters.AddWithValue("@P037", P037);
                else
                    command.Parameters.AddWithValue("@P037", DBNull.Value);
                if (P038 != null)
                    command.Parameters.AddWithValue("@P038", P038);
                else
                    command.Parameters.AddWithValue("@P038", DBNull.Value);
                if (P039 != null)
                    command.Parameters.AddWithValue("@P039", P039);
                else
                    command.Parameters.AddWithValue("@P039", DBNull.Value);
                if (P040 != null)
                    command.Parameters.AddWithValue("@P040", P040);
                else
                    command.Parameters.AddWithValue("@P040", DBNull.Value);
                if (P041 != null)
                    command.Parameters.AddWithValue("@P041", P041);
                else
                    command.Parameters.AddWithValue("@P041", DBNull.Value);
                if (P042 != null)
                    command.Parameters.AddWithValue("@P042", P042);
                else
                    command.Parameters.AddWithValue("@P042", DBNull.Value);
                if (P043 != null)
                    command.Parameters.AddWithValue("@P043", P043);
                else
                    command.Parameters.AddWithValue("@P043", DBNull.Value);
                if (P044 != null)
                    command.Parameters.AddWithValue("@P044", P044);
                else
                    command.Parameters.AddWithValue("@P044", DBNull.Value);
                if (P045 != null)
                    command.Parameters.AddWithValue("@P045", P045);
                else
                    command.Parameters.AddWithValue("@P045", DBNull.Value);
                if (P046 != null)
                    command.Parameters.AddWithValue("@P046", P046);
                else
                    command.Parameters.AddWithValue("@P046", DBNull.Value);
                if (P047 != null)
                    command.Parameters.AddWithValue("@P047", P047);
                else
                    command.Parameters.AddWithValue("@P047", DBNull.Value);
                if (P048 != null)
                    command.Parameters.AddWithValue("@P048", P048);
                else
                    command.Parameters.AddWithValue("@P048", DBNull.Value);
                if (P049 != null)
                    command.Parameters.AddWithValue("@P049", P049);
                else
                    command.Parameters.AddWithValue("@P049", DBNull.Value);
                if (P050 != null)
                    command.Parameters.AddWithValue("@P050", P050);
                else
                    command.Parameters.AddWithValue("@P050", DBNull.Value);
                if (P051 != null)
                    command.Parameters.AddWithValue("@P051", P051);
                else
                    command.Parameters.AddWithValue("@P051", DBNull.Value);
                if (P052 != null)
                    command.Parameters.AddWithValue("@P052", P052);
                else
                    command.Parameters.AddWithValue("@P052", DBNull.Value);
                if (P053 != null)
                    command.Parameters.AddWithValue("@P053", P053);
                else
                    command.Parameters.AddWithValue("@P053", DBNull.Value);
                if (P054 != null)
                    command.Parameters.AddWithValue("@P054", P054);
                else
                    command.Parameters.AddWithValue("@P054", DBNull.Value);
                if (P055 != null)
                    command.Parameters.AddWithValue("@P055", P055);
                else
                    command.Parameters.AddWithValue("@P055", DBNull.Value);
                if (P056 != null)
                    command.Parameters.AddWithValue("@P056", P056);
                else
                    command.Parameters.AddWithValue("@P056", DBNull.Value);
                if (P057 != null)
                    command.Parameters.AddWithValue("@P057", P057);
                else
                    command.Parameters.AddWithValue("@P057", DBNull.Value);
                if (P058 != null)
                    command.Parameters.AddWithValue("@P058", P058);
                else
                    command.Parameters.AddWithValue("@P058", DBNull.Value);
                if (P059 != null)
                    command.Parameters.AddWithValue("@P059", P059);
                else
                    command.Parameters.AddWithValue("@P059", DBNull.Value);
                if (P060 != null)
                    command.Parameters.AddWithValue("@P060", P060);
                else
                    command.Parameters.AddWithValue("@P060", DBNull.Value);
                if (P061 != null)
                    command.Parameters.AddWithValue("@P061", P061);
                else
                    command.Parameters.AddWithValue("@P061", DBNull.Value);
                if (P062 != null)
                    command.Parameters.AddWithValue("@P062", P062);
                else
                    command.Parameters.AddWithValue("@P062", DBNull.Value);

                // P063 through P069 are non-nullable Int16, so a column left at its default is
                // written as 0, not NULL.
                command.Parameters.AddWithValue("@P063", P063);
                command.Parameters.AddWithValue("@P064", P064);
                command.Parameters.AddWithValue("@P065", P065);
                command.Parameters.AddWithValue("@P066", P066);
                command.Parameters.AddWithValue("@P067", P067);
                command.Parameters.AddWithValue("@P068", P068);
                command.Parameters.AddWithValue("@P069", P069);
                // P070 through P073 follow the same null-to-DBNull rule as the other string
                // parameters.
                command.Parameters.AddWithValue("@P070", (object)P070 ?? DBNull.Value);
                command.Parameters.AddWithValue("@P071", (object)P071 ?? DBNull.Value);
                command.Parameters.AddWithValue("@P072", (object)P072 ?? DBNull.Value);
                command.Parameters.AddWithValue("@P073", (object)P073 ?? DBNull.Value);
                // P074 is a non-nullable DateTime that is always sent. AddWithValue infers the SQL
                // datetime type for it, so DateTime.MinValue or any other value below that type's
                // range makes execution fail.
                command.Parameters.AddWithValue("@P074", P074);
                // These three values feed only the second UPDATE, on dbo.DekVat. A null clears the
                // stored value to NULL.
                command.Parameters.AddWithValue("@przyczyna", (object)przyczyna ?? DBNull.Value);
                command.Parameters.AddWithValue("@vatzd", (object)vatzd ?? DBNull.Value);
                command.Parameters.AddWithValue("@vatzd_kod", (object)vatzd_kod ?? DBNull.Value);
                // data_ins is written only to the DekVat_19 row. The DekVat row's own columns get
                // only the three values above.
                command.Parameters.AddWithValue("@data_ins", data_ins);

                // Neither UPDATE returns a result set, so Read finds no row. The reader only runs
                // the batch, and it is closed inside the using block before the command is
                // disposed.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Returns whatever the stored procedure rDekVat_7_19 selects for the given dekvat_id, so
        /// the columns and number of rows depend on that procedure. No transaction is assigned to
        /// this command.
        /// </summary>
        public static DataTable rDekVat_7_19(RalberiaSQLConnection connection, Int64 dekvat_id)
        {
            // The table is created before the query runs, so a procedure that returns no rows
            // still gives back a table object rather than null.
            DataTable returnValue = new DataTable();

            using (SqlCommand command = connection.CreateCommand())
            {
                // With CommandType.StoredProcedure, CommandText is taken as a procedure name and
                // @dekvat_id is passed to it by name.
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "rDekVat_7_19";
                command.Parameters.AddWithValue("@dekvat_id", dekvat_id);
                // SqlDataAdapter.Fill opens the command's connection if it is closed and closes it
                // again afterwards. A connection that is already open stays open.
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(returnValue);
                    // Returning from inside the using blocks still disposes the adapter and the
                    // command, and the filled DataTable remains usable without them.
                    return returnValue;
                }
            }
        }
        /// <summary>
        /// Returns the DekVat_19 rows for dekvat_id, each widened with the reason and three
        /// code/value pairs from DekVat. The join is on dane_id, not on dekvat_id and tabela as in
        /// VAT_19_Update. Each DekVat row sharing a dane_id produces its own result row, and a
        /// DekVat_19 row with no DekVat partner is dropped entirely.
        /// </summary>
        public static DataTable VAT_19_lst(RalberiaSQLConnection connection, Int64 dekvat_id)
        {
            DataTable returnValue = new DataTable();

            using (SqlCommand command = connection.CreateCommand())
            {
                // d19.* makes the result's column set follow the current definition of DekVat_19,
                // so callers that read columns by position shift when that table changes.
                command.CommandText = @"
SELECT 
    d19.*, 
    d.przyczyna,
    d.vatzd_kod,
    d.vatzd,
    d.vatzt_kod,
    d.vatzt,
    d.vatzz_kod,
    d.vatzz
FROM dbo.DekVat_19 d19
INNER JOIN dbo.DekVat d ON d19.dane_id = d.dane_id
WHERE d19.dekvat_id = @dekvat_id";

                // This command has no transaction assigned and runs directly on the connection.
                command.Parameters.AddWithValue("@dekvat_id", dekvat_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    // If no row matches, Fill still adds the result's columns to the table, so
                    // callers get an empty table with the expected schema.
                    adapter.Fill(returnValue);
                }

                // The DataTable holds its own copy of the rows, so it stays valid after the
                // adapter and command are disposed.
                return returnValue;
            }
        }
    }
}
