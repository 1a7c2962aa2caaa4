/*
 * Writes and reads rows keyed by dekvat_id. VAT_13_Update overwrites one row of dbo.DekVat_13
 * inside a transaction the caller supplies, binding every argument as a named parameter and
 * turning null strings and empty nullable decimals into SQL NULL. rDekVat_7_12 and rDekVat_7_13
 * each run the stored procedure of the same name with that key and return its rows as a new
 * DataTable. The three methods share no state: each builds and disposes its own command on the
 * connection passed in.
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
        /// Returns nothing and does not check how many rows changed, so a dekvat_id with no
        /// matching row completes silently. The connection must already be open, because
        /// ExecuteReader does not open it, and transakcja must belong to that connection.
        /// Committing or rolling back stays with the caller.
        /// </summary>
        public static void VAT_13_Update(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 dekvat_id, Boolean czy_kwartal, Int16 rok, Int16 okres, Int16 numer, String P001, String P006, Boolean P007, Int16 P008, String P009, String P010, String P011, String P012, String P013, String P014, String P015, String P016, String P017, String P018, String P019, Decimal? P020, Decimal? P021, Decimal? P022, Decimal? P023, Decimal? P024, Decimal? P025, Decimal? P026, Decimal? P027, Decimal? P028, Decimal? P029, Decimal? P030, Decimal? P031, Decimal? P032, Decimal? P033, Decimal? P034, Decimal? P035, Decimal? P036, Decimal? P037, Decimal? P038, Decimal? P039, Decimal? P040, Decimal? P041, Decimal? P042, Decimal? P043, Decimal? P044, Decimal? P045, Decimal? P046, Decimal? P047, Decimal? P048, Decimal? P049, Decimal? P050, Decimal? P051, Decimal? P052, Decimal? P053, Decimal? P054, Decimal? P055, Decimal? P056, Decimal? P057, Decimal? P058, Decimal? P059, Decimal? P060, Decimal? P061, Decimal? P062, Decimal? P063, Decimal? P064, Decimal? P065, Boolean P066, Boolean P067, Boolean P068, Boolean P069, Boolean P070, Boolean P071, Boolean P072, Boolean P073, String P075, String P076, String P078, DateTime P079, DateTime data_ins)
        {
            // The using block disposes the command even when execution throws, but it leaves the
            // transaction and the connection untouched.
            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                // SqlClient rejects a command run on a connection that has a pending local
                // transaction unless the command carries that same transaction, so this assignment
                // must come before execution.
                sqlCommand.Transaction = transakcja;

                // Parameters are matched by name. Every @name in this text needs exactly one
                // matching Add call below, or the server reports an undeclared variable. Any
                // column not named in SET keeps its stored value.
                sqlCommand.CommandText = @"
UPDATE dbo.DekVat_13 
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
		P075 = @P075,
		P076 = @P076,
		P078 = @P078,
		P079 = @P079,
		data_ins = @data_ins
WHERE dekvat_id = @dekvat_id";

                // This is added first although the text uses it last. Order of the Add calls does
                // not matter, because binding is by name.
                sqlCommand.Parameters.AddWithValue("@dekvat_id", dekvat_id);
                sqlCommand.Parameters.AddWithValue("@czy_kwartal", czy_kwartal);
                sqlCommand.Parameters.AddWithValue("@rok", rok);
                sqlCommand.Parameters.AddWithValue("@okres", okres);
                sqlCommand.Parameters.AddWithValue("@numer", numer);
                // The cast to object is needed because string and DBNull share no type for ??. A
                // parameter whose Value stayed null would be treated as not supplied and the
                // command would fail. So null stores NULL, while an empty string is stored as an
                // empty string.
                sqlCommand.Parameters.AddWithValue("@P001", (object)P001 ?? DBNull.Value);
                sqlCommand.Parameters.AddWithValue("@P006", (object)P006 ?? DBNull.Value);
                // Non-nullable arguments are always written. A false or a 0 is stored as that
                // value, never as NULL.
                sqlCommand.Parameters.AddWithValue("@P007", P007);
                sqlCommand.Parameters.AddWithValue("@P008", P008);
                sqlCommand.Parameters.AddWithValue("@P009", (object)P009 ?? DBNull.Value);
                sqlCommand.Parameters.AddWithValue("@P010", (object)P010 ?? DBNull.Value);
                sqlCommand.Parameters.AddWithValue("@P011", (object)P011 ?? DBNull.Value);
                sqlCommand.Parameters.AddWithValue("@P012", (object)P012 ?? DBNull.Value);
                sqlCommand.Parameters.AddWithValue("@P013", (object)P013 ?? DBNull.Value);
                sqlCommand.Parameters.AddWithValue("@P014", (object)P014 ?? DBNull.Value);
                sqlCommand.Parameters.AddWithValue("@P015", (object)P015 ?? DBNull.Value);
                sqlCommand.Parameters.AddWithValue("@P016", (object)P016 ?? DBNull.Value);
                sqlCommand.Parameters.AddWithValue("@P017", (object)P017 ?? DBNull.Value);
                sqlCommand.Parameters.AddWithValue("@P018", (object)P018 ?? DBNull.Value);
                sqlCommand.Parameters.AddWithValue("@P019", (object)P019 ?? DBNull.Value);

                // A present value is stored as given and an absent one becomes NULL. For example,
                // P020 = 0m stores 0 and P020 = null stores NULL. The server converts the decimal
                // to the column's type, so a value that does not fit that column fails when the
                // command runs.
                if (P020.HasValue) sqlCommand.Parameters.AddWithValue("@P020", P020); else sqlCommand.Parameters.AddWithValue("@P020", DBNull.Value);
                if (P021.HasValue) sqlCommand.Parameters.AddWithValue("@P021", P021); else sqlCommand.Parameters.AddWithValue("@P021", DBNull.Value);
                if (P022.HasValue) sqlCommand.Parameters.AddWithValue("@P022", P022); else sqlCommand.Parameters.AddWithValue("@P022", DBNull.Value);
                if (P023.HasValue) sqlCommand.Parameters.AddWithValue("@P023", P023); else sqlCommand.Parameters.AddWithValue("@P023", DBNull.Value);
                if (P024.HasValue) sqlCommand.Parameters.AddWithValue("@P024", P024); else sqlCommand.Parameters.AddWithValue("@P024", DBNull.Value);
                if (P025.HasValue) sqlCommand.Parameters.AddWithValue("@P025", P025); else sqlCommand.Parameters.AddWithValue("@P025", DBNull.Value);
                if (P026.HasValue) sqlCommand.Parameters.AddWithValue("@P026", P026); else sqlCommand.Parameters.AddWithValue("@P026", DBNull.Value);
                if (P027.HasValue) sqlCommand.Parameters.AddWithValue("@P027", P027); else sqlCommand.Parameters.AddWithValue("@P027", DBNull.Value);
                if (P028.HasValue) sqlCommand.Parameters.AddWithValue("@P028", P028); else sqlCommand.Parameters.AddWithValue("@P028", DBNull.Value);
                if (P029.HasValue) sqlCommand.Parameters.AddWithValue("@P029", P029); else sqlCommand.Parameters.AddWithValue("@P029", DBNull.Value);
                if (P030.HasValue) sqlCommand.Parameters.AddWithValue("@P030", P030); else sqlCommand.Parameters.AddWithValue("@P030", DBNull.Value);
                if (P031.HasValue) sqlCommand.Parameters.AddWithValue("@P031", P031); else sqlCommand.Parameters.AddWithValue("@P031", DBNull.Value);
                if (P032.HasValue) sqlCommand.Parameters.AddWithValue("@P032", P032); else sqlCommand.Parameters.AddWithValue("@P032", DBNull.Value);
                if (P033.HasValue) sqlCommand.Parameters.AddWithValue("@P033", P033); else sqlCommand.Parameters.AddWithValue("@P033", DBNull.Value);
                if (P034.HasValue) sqlCommand.Parameters.AddWithValue("@P034", P034); else sqlCommand.Parameters.AddWithValue("@P034", DBNull.Value);
                if (P035.HasValue) sqlCommand.Parameters.AddWithValue("@P035", P035); else sqlCommand.Parameters.AddWithValue("@P035", DBNull.Value);
                if (P036.HasValue) sqlCommand.Parameters.AddWithValue("@P036", P036); else sqlCommand.Parameters.AddWithValue("@P036", DBNull.Value);
                if (P037.HasValue) sqlCommand.Parameters.AddWithValue("@P037", P037); else sqlCommand.Parameters.AddWithValue("@P037", DBNull.Value);
                if (P038.HasValue) sqlCommand.Parameters.AddWithValue("@P038", P038); else sqlCommand.Parameters.AddWithValue("@P038", DBNull.Value);
                if (P039.HasValue) sqlCommand.Parameters.AddWithValue("@P039", P039); else sqlCommand.Parameters.AddWithValue("@P039", DBNull.Value);
                if (P040.HasValue) sqlCommand.Parameters.AddWithValue("@P040", P040); else sqlCommand.Parameters.AddWithValue("@P040", DBNull.Value);
                if (P041.HasValue) sqlCommand.Parameters.AddWithValue("@P041", P041); else sqlCommand.Parameters.AddWithValue("@P041", DBNull.Value);
                if (P042.HasValue) sqlCommand.Parameters.AddWithValue("@P042", P042); else sqlCommand.Parameters.AddWithValue("@P042", DBNull.Value);
                if (P043.HasValue) sqlCommand.Parameters.AddWithValue("@P043", P043); else sqlCommand.Parameters.AddWithValue("@P043", DBNull.Value);
                if (P044.HasValue) sqlCommand.Parameters.AddWithValue("@P044", P044); else sqlCommand.Parameters.AddWithValue("@P044", DBNull.Value);
                if (P045.HasValue) sqlCommand.Parameters.AddWithValue("@P045", P045); else sqlCommand.Parameters.AddWithValue("@P045", DBNull.Value);
                if (P046.HasValue) sqlCommand.Parameters.AddWithValue("@P046", P046); else sqlCommand.Parameters.AddWithValue("@P046", DBNull.Value);
                if (P047.HasValue) sqlCommand.Parameters.AddWithValue("@P047", P047); else sqlCommand.Parameters.AddWithValue("@P047", DBNull.Value);
                if (P048.HasValue) sqlCommand.Parameters.AddWithValue("@P048", P048); else sqlCommand.Parameters.AddWithValue("@P048", DBNull.Value);
                if (P049.HasValue) sqlCommand.Parameters.AddWithValue("@P049", P049); else sqlCommand.Parameters.AddWithValue("@P049", DBNull.Value);
                if (P050.HasValue) sqlCommand.Parameters.AddWithValue("@P050", P050); else sqlCommand.Parameters.AddWithValue("@P050", DBNull.Value);
                if (P051.HasValue) sqlCommand.Parameters.AddWithValue("@P051", P051); else sqlCommand.Parameters.AddWithValue("@P051", DBNull.Value);
                if (P052.HasValue) sqlCommand.Parameters.AddWithValue("@P052", P052); else sqlCommand.Parameters.AddWithValue("@P052", DBNull.Value);
                if (P053.HasValue) sqlCommand.Parameters.AddWithValue("@P053", P053); else sqlCommand.Parameters.AddWithValue("@P053", DBNull.Value);
                if (P054.HasValue) sqlCommand.Parameters.AddWithValue("@P054", P054); else sqlCommand.Parameters.AddWithValue("@P054", DBNull.Value);
                if (P055.HasValue) sqlCommand.Parameters.AddWithValue("@P055", P055); else sqlCommand.Parameters.AddWithValue("@P055", DBNull.Value);
                if (P056.HasValue) sqlCommand.Parameters.AddWithValue("@P056", P056); else sqlCommand.Parameters.AddWithValue("@P056", DBNull.Value);
                if (P057.HasValue) sqlCommand.Parameters.AddWithValue("@P057", P057); else sqlCommand.Parameters.AddWithValue("@P057", DBNull.Value);
                if (P058.HasValue) sqlCommand.Parameters.AddWithValue("@P058", P058); else sqlCommand.Parameters.AddWithValue("@P058", DBNull.Value);
                if (P059.HasValue) sqlCommand.Parameters.AddWithValue("@P059", P059); else sqlCommand.Parameters.AddWithValue("@P059", DBNull.Value);
                if (P060.HasValue) sqlCommand.Parameters.AddWithValue("@P060", P060); else sqlCommand.Parameters.AddWithValue("@P060", DBNull.Value);
                if (P061.HasValue) sqlCommand.Parameters.AddWithValue("@P061", P061); else sqlCommand.Parameters.AddWithValue("@P061", DBNull.Value);
                if (P062.HasValue) sqlCommand.Parameters.AddWithValue("@P062", P062); else sqlCommand.Parameters.AddWithValue("@P062", DBNull.Value);
                if (P063.HasValue) sqlCommand.Parameters.AddWithValue("@P063", P063); else sqlCommand.Parameters.AddWithValue("@P063", DBNull.Value);
                if (P064.HasValue) sqlCommand.Parameters.AddWithValue("@P064", P064); else sqlCommand.Parameters.AddWithValue("@P064", DBNull.Value);
                if (P065.HasValue) sqlCommand.Parameters.AddWithValue("@P065", P065); else sqlCommand.Parameters.AddWithValue("@P065", DBNull.Value);

                // The flags P066 to P073 are plain Booleans, so each is always written as true or
                // false.
                sqlCommand.Parameters.AddWithValue("@P066", P066);
                sqlCommand.Parameters.AddWithValue("@P067", P067);
                sqlCommand.Parameters.AddWithValue("@P068", P068);
                sqlCommand.Parameters.AddWithValue("@P069", P069);
                sqlCommand.Parameters.AddWithValue("@P070", P070);
                sqlCommand.Parameters.AddWithValue("@P071", P071);
                sqlCommand.Parameters.AddWithValue("@P072", P072);
                sqlCommand.Parameters.AddWithValue("@P073", P073);
                // These follow the same null-to-DBNull rule as the earlier strings.
                sqlCommand.Parameters.AddWithValue("@P075", (object)P075 ?? DBNull.Value);
                sqlCommand.Parameters.AddWithValue("@P076", (object)P076 ?? DBNull.Value);
                sqlCommand.Parameters.AddWithValue("@P078", (object)P078 ?? DBNull.Value);
                // AddWithValue maps a DateTime to the SQL datetime type. A value below that range,
                // such as default(DateTime), raises an overflow error when the command runs.
                sqlCommand.Parameters.AddWithValue("@P079", P079);
                sqlCommand.Parameters.AddWithValue("@data_ins", data_ins);
                
                // An UPDATE produces no result set, so Read returns false and nothing is read. The
                // rows-affected count is never looked at. SQL errors surface as a SqlException
                // from this line.
                using (SqlDataReader dataReader = sqlCommand.ExecuteReader()) { dataReader.Read(); dataReader.Close(); }
            }
        }

        /// <summary>
        /// Returns the rows of the rDekVat_7_12 procedure for one key. The command is given no
        /// transaction, so a call made while the connection has a pending local transaction is
        /// rejected by SqlClient.
        /// </summary>
        public static DataTable rDekVat_7_12(RalberiaSQLConnection connection, Int64 dekvat_id)
        {
            // The table is created before the query, so the caller gets an empty table rather than
            // null when the procedure returns no rows.
            DataTable dataTable = new DataTable();

            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                // With StoredProcedure the text is the procedure name itself, and @dekvat_id is
                // passed to it by name.
                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.CommandText = "rDekVat_7_12";
                sqlCommand.Parameters.AddWithValue("@dekvat_id", dekvat_id);

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(sqlCommand))
                {
                    // Fill opens a closed connection and closes it again afterwards, but leaves an
                    // open one open. It builds the table's columns from the procedure's result.
                    dataAdapter.Fill(dataTable);
                }
            }

            return dataTable;
        }

        /// <summary>
        /// This mirrors rDekVat_7_12 but calls a different procedure, so the column set of the
        /// table depends on that procedure alone. The same rule about pending transactions applies.
        /// </summary>
        public static DataTable rDekVat_7_13(RalberiaSQLConnection connection, Int64 dekvat_id)
        {
            DataTable dataTable = new DataTable();

            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.CommandText = "rDekVat_7_13";
                sqlCommand.Parameters.AddWithValue("@dekvat_id", dekvat_id);

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(sqlCommand))
                {
                    // Rows are added to the empty table created above. The connection is opened or
                    // left as it was, as in the method above.
                    dataAdapter.Fill(dataTable);
                }
            }

            return dataTable;
        }
    }
}
