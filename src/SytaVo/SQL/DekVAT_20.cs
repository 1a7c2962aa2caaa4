/*
 * Reads and writes the declaration data kept in one DekVat_20 row and its linked DekVat row,
 * through three static members of the partial DekVAT class. VAT_20_Update sends one batch of two
 * UPDATE statements inside the caller's transaction. The batch rewrites the P-columns and header
 * fields of the DekVat_20 row, then three columns of the DekVat row tied to it by table name and
 * dekvat_id. rDekVat_7_20 loads a DataTable from a stored procedure. VAT_20_lst loads one from a
 * join of the two tables on dane_id. All three build their commands from the connection passed in
 * and leave it as they found it.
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
        /// Overwrites every listed column of the DekVat_20 row with this dekvat_id, then sets
        /// przyczyna, vatzd_kod and vatzd on the DekVat row that has the same dekvat_id and tabela
        /// 'DekVat_20'. Both statements run as one command in the given transaction, so a rollback
        /// by the caller undoes both. If no row has this dekvat_id, both UPDATEs change zero rows,
        /// nothing reports that, and the method returns normally. The method returns nothing, so
        /// callers learn of failure only through exceptions from the command.
        /// </summary>
        public static void VAT_20_Update(RalberiaSQLConnection connection, SqlTransaction transakcja, long dekvat_id, bool czy_kwartal, Int16 rok, Int16 okres, Int16 numer, string P001, string P006, Int16 P007, Int16 P008, string P009, decimal? P010, decimal? P011, decimal? P012, decimal? P013, decimal? P014, decimal? P015, decimal? P016, decimal? P017, decimal? P018, decimal? P019, decimal? P020, decimal? P021, decimal? P022, decimal? P023, decimal? P024, decimal? P025, decimal? P026, decimal? P027, decimal? P028, decimal? P029, decimal? P030, decimal? P031, decimal? P032, decimal? P033, decimal? P034, decimal? P035, decimal? P036, decimal? P037, decimal? P038, decimal? P039, decimal? P040, decimal? P041, decimal? P042, decimal? P043, decimal? P044, decimal? P045, decimal? P046, decimal? P047, decimal? P048, decimal? P049, decimal? P050, decimal? P051, decimal? P052, decimal? P053, decimal? P054, decimal? P055, decimal? P056, decimal? P057, decimal? P058, decimal? P059, decimal? P060, decimal? P061, decimal? P062, Int16 P063, Int16 P064, Int16 P065, Int16 P066, Int16 P067, Int16 P068, Int16 P069, Int16 P070, string P071, string P072, string P073, string P074, DateTime P075, string przyczyna, string vatzd, string vatzd_kod, DateTime data_ins)
        {
            // The using block disposes the command and its parameters when the method leaves,
            // including when an exception is thrown.
            using (SqlCommand polecenie = connection.CreateCommand())
            {
                // ADO.NET refuses to execute a command on a connection with a pending local
                // transaction unless the command's Transaction is set to it. If transakcja is null
                // and no transaction is pending, the two UPDATEs run in autocommit mode and are no
                // longer atomic together.
                polecenie.Transaction = transakcja;
                // The SET list goes P001, then P006 to P075, so any other columns of the row keep
                // their stored values. data_ins is overwritten with the value passed in rather
                // than kept. The second UPDATE runs after the first in the same batch and filters
                // on the literal tabela value as well as dekvat_id.
                polecenie.CommandText =
    @"
UPDATE dbo.DekVat_20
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
        P075 = @P075,
		data_ins = @data_ins
WHERE dekvat_id = @dekvat_id

UPDATE dbo.DekVat
    SET przyczyna = @przyczyna,
        vatzd_kod = @vatzd_kod,
        vatzd = @vatzd
WHERE tabela = 'DekVat_20' AND dekvat_id = @dekvat_id";

                // AddWithValue takes the SQL type from the CLR type of each value. Here long
                // becomes BigInt, bool becomes Bit and Int16 becomes SmallInt, and each name must
                // match a placeholder in the batch text.
                polecenie.Parameters.AddWithValue("@dekvat_id", dekvat_id);
                polecenie.Parameters.AddWithValue("@czy_kwartal", czy_kwartal);
                polecenie.Parameters.AddWithValue("@rok", rok);
                polecenie.Parameters.AddWithValue("@okres", okres);
                polecenie.Parameters.AddWithValue("@numer", numer);
                // A parameter whose Value is a C# null is treated as not supplied and makes the
                // batch fail. That is why null strings are swapped for DBNull.Value, which stores
                // SQL NULL in the column.
                polecenie.Parameters.AddWithValue("@P001", (object)P001 ?? DBNull.Value);
                polecenie.Parameters.AddWithValue("@P006", (object)P006 ?? DBNull.Value);
                // P007 and P008 are non-nullable Int16, so a value is always written and 0 is
                // stored as 0, never as NULL.
                polecenie.Parameters.AddWithValue("@P007", P007);
                polecenie.Parameters.AddWithValue("@P008", P008);
                polecenie.Parameters.AddWithValue("@P009", (object)P009 ?? DBNull.Value);
                // Each nullable decimal from P010 through P062 follows this same branch. A value
                // such as 12.50m is sent boxed as a decimal, while null becomes DBNull so the
                // column is set to NULL rather than 0.
                if (P010 != null)
                {
                    polecenie.Parameters.AddWithValue("@P010", P010);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P010", DBNull.Value);
                }
                if (P011 != null)
                {
                    polecenie.Parameters.AddWithValue("@P011", P011);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P011", DBNull.Value);
                }
                if (P012 != null)
                {
                    polecenie.Parameters.AddWithValue("@P012", P012);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P012", DBNull.Value);
                }
                if (P013 != null)
                {
                    polecenie.Parameters.AddWithValue("@P013", P013);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P013", DBNull.Value);
                }
                if (P014 != null)
                {
                    polecenie.Parameters.AddWithValue("@P014", P014);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P014", DBNull.Value);
                }
                if (P015 != null)
                {
                    polecenie.Parameters.AddWithValue("@P015", P015);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P015", DBNull.Value);
                }
                if (P016 != null)
                {
                    polecenie.Parameters.AddWithValue("@P016", P016);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P016", DBNull.Value);
                }
                if (P017 != null)
                {
                    polecenie.Parameters.AddWithValue("@P017", P017);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P017", DBNull.Value);
                }
                if (P018 != null)
                {
                    polecenie.Parameters.AddWithValue("@P018", P018);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P018", DBNull.Value);
                }
                if (P019 != null)
                {
                    polecenie.Parameters.AddWithValue("@P019", P019);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P019", DBNull.Value);
                }
                if (P020 != null)
                {
                    polecenie.Parameters.AddWithValue("@P020", P020);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P020", DBNull.Value);
                }
                if (P021 != null)
                {
                    polecenie.Parameters.AddWithValue("@P021", P021);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P021", DBNull.Value);
                }
                if (P022 != null)
                {
                    polecenie.Parameters.AddWithValue("@P022", P022);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P022", DBNull.Value);
                }
                if (P023 != null)
                {
                    polecenie.Parameters.AddWithValue("@P023", P023);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P023", DBNull.Value);
                }
                if (P024 != null)
                {
                    polecenie.Parameters.AddWithValue("@P024", P024);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P024", DBNull.Value);
                }
                if (P025 != null)
                {
                    polecenie.Parameters.AddWithValue("@P025", P025);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P025", DBNull.Value);
                }
                if (P026 != null)
                {
                    polecenie.Parameters.AddWithValue("@P026", P026);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P026", DBNull.Value);
                }
                if (P027 != null)
                {
                    polecenie.Parameters.AddWithValue("@P027", P027);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P027", DBNull.Value);
                }
                if (P028 != null)
                {
                    polecenie.Parameters.AddWithValue("@P028", P028);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P028", DBNull.Value);
                }
                if (P029 != null)
                {
                    polecenie.Parameters.AddWithValue("@P029", P029);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P029", DBNull.Value);
                }
                if (P030 != null)
                {
                    polecenie.Parameters.AddWithValue("@P030", P030);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P030", DBNull.Value);
                }
                if (P031 != null)
                {
                    polecenie.Parameters.AddWithValue("@P031", P031);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P031", DBNull.Value);
                }
                // The branch is repeated per field rather than using the ?? form of the string
                // fields. The outcome is the same either way: a present amount is written as-is
                // and a missing one clears the column.
                if (P032 != null)
                {
                    polecenie.Parameters.AddWithValue("@P032", P032);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P032", DBNull.Value);
                }
                if (P033 != null)
                {
                    polecenie.Parameters.AddWithValue("@P033", P033);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P033", DBNull.Value);
                }
                if (P034 != null)
                {
                    polecenie.Parameters.AddWithValue("@P034", P034);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P034", DBNull.Value);
                }
                if (P035 != null)
                {
                    polecenie.Parameters.AddWithValue("@P035", P035);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P035", DBNull.Value);
                }
                if (P036 != null)
                {
                    polecenie.Parameters.AddWithValue("@P036", P036);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P036", DBNull.Value);
                }
                if (P037 != null)
                {
                    polecenie.Parameters.AddWithValue("@P037", P037);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P037", DBNull.Value);
                }
                if (P038 != null)
                {
                    polecenie.Parameters.AddWithValue("@P038", P038);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P038", DBNull.Value);
                }
                if (P039 != null)
                {
                    polecenie.Parameters.AddWithValue("@P039", P039);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P039", DBNull.Value);
                }
                if (P040 != null)
                {
                    polecenie.Parameters.AddWithValue("@P040", P040);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P040", DBNull.Value);
                }
                if (P041 != null)
                {
                    polecenie.Parameters.AddWithValue("@P041", P041);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P041", DBNull.Value);
                }
                if (P042 != null)
                {
                    polecenie.Parameters.AddWithValue("@P042", P042);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P042", DBNull.Value);
                }
                if (P043 != null)
                {
                    polecenie.Parameters.AddWithValue("@P043", P043);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P043", DBNull.Value);
                }
                if (P044 != null)
                {
                    polecenie.Parameters.AddWithValue("@P044", P044);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P044", DBNull.Value);
                }
                if (P045 != null)
                {
                    polecenie.Parameters.AddWithValue("@P045", P045);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P045", DBNull.Value);
                }
                if (P046 != null)
                {
                    polecenie.Parameters.AddWithValue("@P046", P046);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P046", DBNull.Value);
                }
                if (P047 != null)
                {
                    polecenie.Parameters.AddWithValue("@P047", P047);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P047", DBNull.Value);
                }
                if (P048 != null)
                {
                    polecenie.Parameters.AddWithValue("@P048", P048);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P048", DBNull.Value);
                }
                if (P049 != null)
                {
                    polecenie.Parameters.AddWithValue("@P049", P049);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P049", DBNull.Value);
                }
                if (P050 != null)
                {
                    polecenie.Parameters.AddWithValue("@P050", P050);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P050", DBNull.Value);
                }
                if (P051 != null)
                {
                    polecenie.Parameters.AddWithValue("@P051", P051);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P051", DBNull.Value);
                }
                if (P052 != null)
                {
                    polecenie.Parameters.AddWithValue("@P052", P052);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P052", DBNull.Value);
                }
                if (P053 != null)
                {
                    polecenie.Parameters.AddWithValue("@P053", P053);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P053", DBNull.Value);
                }
                if (P054 != null)
                {
                    polecenie.Parameters.AddWithValue("@P054", P054);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P054", DBNull.Value);
                }
                if (P055 != null)
                {
                    polecenie.Parameters.AddWithValue("@P055", P055);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P055", DBNull.Value);
                }
                if (P056 != null)
                {
                    polecenie.Parameters.AddWithValue("@P056", P056);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P056", DBNull.Value);
                }
                if (P057 != null)
                {
                    polecenie.Parameters.AddWithValue("@P057", P057);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P057", DBNull.Value);
                }
                if (P058 != null)
                {
                    polecenie.Parameters.AddWithValue("@P058", P058);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P058", DBNull.Value);
                }
                if (P059 != null)
                {
                    polecenie.Parameters.AddWithValue("@P059", P059);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P059", DBNull.Value);
                }
                if (P060 != null)
                {
                    polecenie.Parameters.AddWithValue("@P060", P060);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P060", DBNull.Value);
                }
                if (P061 != null)
                {
                    polecenie.Parameters.AddWithValue("@P061", P061);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P061", DBNull.Value);
                }
                // P062 is the last nullable amount; the next parameters switch back to
                // non-nullable types.
                if (P062 != null)
                {
                    polecenie.Parameters.AddWithValue("@P062", P062);
                }
                else
                {
                    polecenie.Parameters.AddWithValue("@P062", DBNull.Value);
                }
                
                // P063 to P070 are plain Int16 values, always written; there is no way to clear
                // these columns through this method.
                polecenie.Parameters.AddWithValue("@P063", P063);
                polecenie.Parameters.AddWithValue("@P064", P064);
                polecenie.Parameters.AddWithValue("@P065", P065);
                polecenie.Parameters.AddWithValue("@P066", P066);
                polecenie.Parameters.AddWithValue("@P067", P067);
                polecenie.Parameters.AddWithValue("@P068", P068);
                polecenie.Parameters.AddWithValue("@P069", P069);
                polecenie.Parameters.AddWithValue("@P070", P070);
                // P071 to P074 are strings and, like P001, P006 and P009, map null to SQL NULL.
                polecenie.Parameters.AddWithValue("@P071", (object)P071 ?? DBNull.Value);
                polecenie.Parameters.AddWithValue("@P072", (object)P072 ?? DBNull.Value);
                polecenie.Parameters.AddWithValue("@P073", (object)P073 ?? DBNull.Value);
                polecenie.Parameters.AddWithValue("@P074", (object)P074 ?? DBNull.Value);
                // P075 is a non-nullable DateTime and is always written. AddWithValue maps
                // DateTime to the SQL datetime type, which starts in 1753, so default(DateTime)
                // passed here makes the command fail with an overflow.
                polecenie.Parameters.AddWithValue("@P075", P075);
                
                // These three values are used only by the second UPDATE, on dbo.DekVat; a null in
                // any of them clears that column.
                polecenie.Parameters.AddWithValue("@przyczyna", (object)przyczyna ?? DBNull.Value);
                polecenie.Parameters.AddWithValue("@vatzd", (object)vatzd ?? DBNull.Value);
                polecenie.Parameters.AddWithValue("@vatzd_kod", (object)vatzd_kod ?? DBNull.Value);
                // data_ins is used only by the first UPDATE, on dbo.DekVat_20.
                polecenie.Parameters.AddWithValue("@data_ins", data_ins);
                
                // The reader is only a way to execute the batch. UPDATE statements return no rows,
                // so Read returns false and its result is ignored, and the affected row counts are
                // never reported to the caller.
                using (SqlDataReader dr = polecenie.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
            }
        }

        /// <summary>
        /// Runs the stored procedure rDekVat_7_20 for one dekvat_id and returns whatever columns it
        /// yields. Unlike VAT_20_Update, no Transaction is assigned, so calling this while the
        /// connection has a pending local transaction makes the command fail. The reader also
        /// cannot see that transaction's uncommitted changes through this command.
        /// </summary>
        public static DataTable rDekVat_7_20(RalberiaSQLConnection connection, long dekvat_id)
        {
            var lista = new DataTable();
            using (SqlCommand polecenie = connection.CreateCommand())
            {
                // With CommandType.StoredProcedure the CommandText is taken as the procedure name,
                // and parameters are bound by name, so @dekvat_id must match the procedure's
                // parameter.
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "rDekVat_7_20";
                polecenie.Parameters.AddWithValue("@dekvat_id", dekvat_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(polecenie))
                {
                    // Fill loads the first result set into the table. With no matching rows the
                    // table still gets the columns but holds zero rows.
                    adapter.Fill(lista);
                }
            }
            // The method always returns a DataTable object and never null; callers check
            // Rows.Count to tell an empty result.
            return lista;
        }

        /// <summary>
        /// Returns every DekVat_20 column for one dekvat_id plus tax fields from dbo.DekVat. The
        /// join here is on dane_id with no tabela filter, while VAT_20_Update matches the DekVat
        /// row by tabela and dekvat_id. The INNER JOIN drops a DekVat_20 row that has no DekVat row
        /// with the same dane_id. If two DekVat rows share that dane_id, the same DekVat_20 data
        /// appears twice.
        /// </summary>
        public static DataTable VAT_20_lst(RalberiaSQLConnection connection, long dekvat_id)
        {
            var lista = new DataTable();
            using (SqlCommand polecenie = connection.CreateCommand())
            {
                // Besides the three columns VAT_20_Update writes, the query also reads the vatzt
                // and vatzz code and value pairs. Nothing in these methods updates those four
                // columns. d20.* makes the result's columns follow the table's current layout, so
                // callers should read them by name, not position.
                polecenie.CommandText = @"
SELECT 
    d20.*, 
    d.przyczyna,
    d.vatzd_kod,
    d.vatzd,
    d.vatzt_kod,
    d.vatzt,
    d.vatzz_kod,
    d.vatzz
FROM dbo.DekVat_20 d20
INNER JOIN dbo.DekVat d ON d20.dane_id = d.dane_id
WHERE d20.dekvat_id = @dekvat_id";
                // The only parameter is dekvat_id, a BigInt taken from the long argument. No
                // Transaction is set here either, with the same rule as in rDekVat_7_20.
                polecenie.Parameters.AddWithValue("@dekvat_id", dekvat_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(polecenie))
                {
                    // As in rDekVat_7_20, Fill builds the columns from the query even when no row
                    // matches, so an unknown dekvat_id yields an empty table, not an exception.
                    adapter.Fill(lista);
                }
                // Returning inside the using block is fine: the filled table is handed back first,
                // and the command is disposed as control leaves the block.
                return lista;
            }
        }
    }
}
