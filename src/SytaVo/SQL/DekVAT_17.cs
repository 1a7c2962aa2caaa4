/*
 * Writes and reads the records of one VAT form that are split over two tables: DekVat_17 holds the
 * numbered P fields, and DekVat holds the shared columns przyczyna and the vatzd, vatzt and vatzz
 * pairs. VAT_17_Update sends one batch of two UPDATE statements, both keyed by dekvat_id, inside a
 * transaction supplied by the caller. rDekVat_7_17 and VAT_17_lst each load rows into a new
 * DataTable through a SqlDataAdapter. rDekVat_7_17 calls a stored procedure, and VAT_17_lst joins
 * the two tables. The methods share no state. Each one builds and disposes its own command on the
 * connection passed in, so they can be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using ZenriBex;


namespace SytaVo.SQL
{
    partial class DekVAT
    {
        /// <summary>
        /// Overwrites every listed column of the DekVat_17 row and the matching DekVat row with the
        /// values passed, so a caller that changes one field must still pass the current values of
        /// all the others. A null here sets the column to NULL; it does not keep the old value. If
        /// no row has this dekvat_id, both UPDATEs affect zero rows and the method returns without
        /// an error. The connection must already be open, because ExecuteReader does not open it.
        /// </summary>
        public static void VAT_17_Update(RalberiaSQLConnection connection, SqlTransaction transakcja, long dekvat_id, bool czy_kwartal, short rok, short okres, short numer, string P001, string P006, short P007, short P008, string P009, decimal? P010, decimal? P011, decimal? P012, decimal? P013, decimal? P014, decimal? P015, decimal? P016, decimal? P017, decimal? P018, decimal? P019, decimal? P020, decimal? P021, decimal? P022, decimal? P023, decimal? P024, decimal? P025, decimal? P026, decimal? P027, decimal? P028, decimal? P029, decimal? P030, decimal? P031, decimal? P032, decimal? P033, decimal? P034, decimal? P035, decimal? P036, decimal? P037, decimal? P038, decimal? P039, decimal? P040, decimal? P041, decimal? P042, decimal? P043, decimal? P044, decimal? P045, decimal? P046, decimal? P047, decimal? P048, decimal? P049, decimal? P050, decimal? P051, decimal? P052, decimal? P053, decimal? P054, decimal? P055, decimal? P056, decimal? P057, decimal? P058, decimal? P059, decimal? P060, decimal? P061, short P062, short P063, short P064, short P065, short P066, short P067, short P068, short P069, string P070, string P071, string P073, DateTime P074, string przyczyna, string vatzd, string vatzd_kod, string vatzt, string vatzt_kod, string vatzz, string vatzz_kod,DateTime data_ins)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // SqlClient requires the command to carry the connection's pending transaction, or
                // ExecuteReader throws InvalidOperationException. Because both UPDATEs run under
                // this transaction, the caller's commit or rollback covers the two tables
                // together.
                cmd.Transaction = transakcja;
                // A single command text holding two statements, run in order by one round trip. In
                // the second statement, tabela = 'DekVat_17' limits the change to DekVat rows
                // tagged for this table. A DekVat row with the same dekvat_id but a different
                // tabela value is left untouched.
                cmd.CommandText =
@"
UPDATE dbo.DekVat_17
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
        P073 = @P073,
        P074 = @P074,
		data_ins = @data_ins
WHERE dekvat_id = @dekvat_id

UPDATE dbo.DekVat
    SET przyczyna = @przyczyna,
        vatzd_kod = @vatzd_kod,
        vatzd = @vatzd,
        vatzt_kod = @vatzt_kod,
        vatzt = @vatzt,
        vatzz_kod = @vatzz_kod,
        vatzz = @vatzz
WHERE tabela = 'DekVat_17' AND dekvat_id = @dekvat_id";

                // AddWithValue picks the SQL type from the CLR type of the value. A long becomes
                // BigInt, a bool becomes Bit and a short becomes SmallInt. Every parameter is
                // bound by name, so the order of these calls does not have to match the order of
                // the SET list.
                cmd.Parameters.AddWithValue("@dekvat_id", dekvat_id);
                cmd.Parameters.AddWithValue("@czy_kwartal", czy_kwartal);
                cmd.Parameters.AddWithValue("@rok", rok);
                cmd.Parameters.AddWithValue("@okres", okres);
                cmd.Parameters.AddWithValue("@numer", numer);
                // The cast to object lets ?? combine a string with DBNull. A parameter whose Value
                // is plain null counts as not supplied, and SQL Server rejects the batch.
                // DBNull.Value sends an explicit NULL instead. For example, a null P001 writes
                // NULL, while an empty string writes an empty string.
                cmd.Parameters.AddWithValue("@P001", (object)P001 ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@P006", (object)P006 ?? DBNull.Value);
                // P007 and P008 are non-nullable shorts, so these columns always receive a number
                // and can never be cleared to NULL through this method.
                cmd.Parameters.AddWithValue("@P007", P007);
                cmd.Parameters.AddWithValue("@P008", P008);
                cmd.Parameters.AddWithValue("@P009", (object)P009 ?? DBNull.Value);

            
                // This if/else does the same job as the ?? pattern used for the strings. When P010
                // has a value, boxing the nullable gives a plain decimal and the parameter is
                // typed Decimal. For example, 1234.56m is written as 1234.56, while null is sent
                // as DBNull and the column becomes NULL. The same pattern repeats for every
                // nullable amount from P010 through P061.
                if (P010 != null)
                {
                    cmd.Parameters.AddWithValue("@P010", P010);
                }
                else {
                    cmd.Parameters.AddWithValue("@P010", System.DBNull.Value);
                }

                if (P011 != null)
                {
                    cmd.Parameters.AddWithValue("@P011", P011);
                }
                else {
                    cmd.Parameters.AddWithValue("@P011", System.DBNull.Value);
                }

                if (P012 != null)
                {
                    cmd.Parameters.AddWithValue("@P012", P012);
                }
                else {
                    cmd.Parameters.AddWithValue("@P012", System.DBNull.Value);
                }

                if (P013 != null)
                {
                    cmd.Parameters.AddWithValue("@P013", P013);
                }
                else {
                    cmd.Parameters.AddWithValue("@P013", System.DBNull.Value);
                }

                if (P014 != null)
                {
                    cmd.Parameters.AddWithValue("@P014", P014);
                }
                else {
                    cmd.Parameters.AddWithValue("@P014", System.DBNull.Value);
                }

                if (P015 != null)
                {
                    cmd.Parameters.AddWithValue("@P015", P015);
                }
                else {
                    cmd.Parameters.AddWithValue("@P015", System.DBNull.Value);
                }

                if (P016 != null)
                {
                    cmd.Parameters.AddWithValue("@P016", P016);
                }
                else {
                    cmd.Parameters.AddWithValue("@P016", System.DBNull.Value);
                }

                if (P017 != null)
                {
                    cmd.Parameters.AddWithValue("@P017", P017);
                }
                else {
                    cmd.Parameters.AddWithValue("@P017", System.DBNull.Value);
                }

                if (P018 != null)
                {
                    cmd.Parameters.AddWithValue("@P018", P018);
                }
                else {
                    cmd.Parameters.AddWithValue("@P018", System.DBNull.Value);
                }

                if (P019 != null)
                {
                    cmd.Parameters.AddWithValue("@P019", P019);
                }
                else {
                    cmd.Parameters.AddWithValue("@P019", System.DBNull.Value);
                }

                if (P020 != null)
                {
                    cmd.Parameters.AddWithValue("@P020", P020);
                }
                else {
                    cmd.Parameters.AddWithValue("@P020", System.DBNull.Value);
                }

                if (P021 != null)
                {
                    cmd.Parameters.AddWithValue("@P021", P021);
                }
                else {
                    cmd.Parameters.AddWithValue("@P021", System.DBNull.Value);
                }

                if (P022 != null)
                {
                    cmd.Parameters.AddWithValue("@P022", P022);
                }
                else {
                    cmd.Parameters.AddWithValue("@P022", System.DBNull.Value);
                }

                if (P023 != null)
                {
                    cmd.Parameters.AddWithValue("@P023", P023);
                }
                else {
                    cmd.Parameters.AddWithValue("@P023", System.DBNull.Value);
                }

                if (P024 != null)
                {
                    cmd.Parameters.AddWithValue("@P024", P024);
                }
                else {
                    cmd.Parameters.AddWithValue("@P024", System.DBNull.Value);
                }

                if (P025 != null)
                {
                    cmd.Parameters.AddWithValue("@P025", P025);
                }
                else {
                    cmd.Parameters.AddWithValue("@P025", System.DBNull.Value);
                }

                if (P026 != null)
                {
                    cmd.Parameters.AddWithValue("@P026", P026);
                }
                else {
                    cmd.Parameters.AddWithValue("@P026", System.DBNull.Value);
                }

                if (P027 != null)
                {
                    cmd.Parameters.AddWithValue("@P027", P027);
                }
                else {
                    cmd.Parameters.AddWithValue("@P027", System.DBNull.Value);
                }

                if (P028 != null)
                {
                    cmd.Parameters.AddWithValue("@P028", P028);
                }
                else {
                    cmd.Parameters.AddWithValue("@P028", System.DBNull.Value);
                }

                if (P029 != null)
                {
                    cmd.Parameters.AddWithValue("@P029", P029);
                }
                else {
                    cmd.Parameters.AddWithValue("@P029", System.DBNull.Value);
                }

                if (P030 != null)
                {
                    cmd.Parameters.AddWithValue("@P030", P030);
                }
                else {
                    cmd.Parameters.AddWithValue("@P030", System.DBNull.Value);
                }

                // As with P010, each block adds its parameter exactly once. A duplicated name
                // would make the SQL batch fail with a declared-twice error, so every branch must
                // keep its own name.
                if (P031 != null)
                {
                    cmd.Parameters.AddWithValue("@P031", P031);
                }
                else {
                    cmd.Parameters.AddWithValue("@P031", System.DBNull.Value);
                }

                if (P032 != null)
                {
                    cmd.Parameters.AddWithValue("@P032", P032);
                }
                else {
                    cmd.Parameters.AddWithValue("@P032", System.DBNull.Value);
                }

                if (P033 != null)
                {
                    cmd.Parameters.AddWithValue("@P033", P033);
                }
                else {
                    cmd.Parameters.AddWithValue("@P033", System.DBNull.Value);
                }

                if (P034 != null)
                {
                    cmd.Parameters.AddWithValue("@P034", P034);
                }
                else {
                    cmd.Parameters.AddWithValue("@P034", System.DBNull.Value);
                }

                if (P035 != null)
                {
                    cmd.Parameters.AddWithValue("@P035", P035);
                }
                else {
                    cmd.Parameters.AddWithValue("@P035", System.DBNull.Value);
                }

                if (P036 != null)
                {
                    cmd.Parameters.AddWithValue("@P036", P036);
                }
                else {
                    cmd.Parameters.AddWithValue("@P036", System.DBNull.Value);
                }

                if (P037 != null)
                {
                    cmd.Parameters.AddWithValue("@P037", P037);
                }
                else {
                    cmd.Parameters.AddWithValue("@P037", System.DBNull.Value);
                }

                if (P038 != null)
                {
                    cmd.Parameters.AddWithValue("@P038", P038);
                }
                else {
                    cmd.Parameters.AddWithValue("@P038", System.DBNull.Value);
                }

                if (P039 != null)
                {
                    cmd.Parameters.AddWithValue("@P039", P039);
                }
                else {
                    cmd.Parameters.AddWithValue("@P039", System.DBNull.Value);
                }

                if (P040 != null)
                {
                    cmd.Parameters.AddWithValue("@P040", P040);
                }
                else {
                    cmd.Parameters.AddWithValue("@P040", System.DBNull.Value);
                }

                if (P041 != null)
                {
                    cmd.Parameters.AddWithValue("@P041", P041);
                }
                else {
                    cmd.Parameters.AddWithValue("@P041", System.DBNull.Value);
                }

                if (P042 != null)
                {
                    cmd.Parameters.AddWithValue("@P042", P042);
                }
                else {
                    cmd.Parameters.AddWithValue("@P042", System.DBNull.Value);
                }

                if (P043 != null)
                {
                    cmd.Parameters.AddWithValue("@P043", P043);
                }
                else {
                    cmd.Parameters.AddWithValue("@P043", System.DBNull.Value);
                }

                if (P044 != null)
                {
                    cmd.Parameters.AddWithValue("@P044", P044);
                }
                else {
                    cmd.Parameters.AddWithValue("@P044", System.DBNull.Value);
                }

                if (P045 != null)
                {
                    cmd.Parameters.AddWithValue("@P045", P045);
                }
                else {
                    cmd.Parameters.AddWithValue("@P045", System.DBNull.Value);
                }

                if (P046 != null)
                {
                    cmd.Parameters.AddWithValue("@P046", P046);
                }
                else {
                    cmd.Parameters.AddWithValue("@P046", System.DBNull.Value);
                }

                if (P047 != null)
                {
                    cmd.Parameters.AddWithValue("@P047", P047);
                }
                else {
                    cmd.Parameters.AddWithValue("@P047", System.DBNull.Value);
                }

                if (P048 != null)
                {
                    cmd.Parameters.AddWithValue("@P048", P048);
                }
                else {
                    cmd.Parameters.AddWithValue("@P048", System.DBNull.Value);
                }

                if (P049 != null)
                {
                    cmd.Parameters.AddWithValue("@P049", P049);
                }
                else {
                    cmd.Parameters.AddWithValue("@P049", System.DBNull.Value);
                }

                if (P050 != null)
                {
                    cmd.Parameters.AddWithValue("@P050", P050);
                }
                else {
                    cmd.Parameters.AddWithValue("@P050", System.DBNull.Value);
                }

                if (P051 != null)
                {
                    cmd.Parameters.AddWithValue("@P051", P051);
                }
                else {
                    cmd.Parameters.AddWithValue("@P051", System.DBNull.Value);
                }

                if (P052 != null)
                {
                    cmd.Parameters.AddWithValue("@P052", P052);
                }
                else {
                    cmd.Parameters.AddWithValue("@P052", System.DBNull.Value);
                }

                if (P053 != null)
                {
                    cmd.Parameters.AddWithValue("@P053", P053);
                }
                else {
                    cmd.Parameters.AddWithValue("@P053", System.DBNull.Value);
                }

                if (P054 != null)
                {
                    cmd.Parameters.AddWithValue("@P054", P054);
                }
                else {
                    cmd.Parameters.AddWithValue("@P054", System.DBNull.Value);
                }

                if (P055 != null)
                {
                    cmd.Parameters.AddWithValue("@P055", P055);
                }
                else {
                    cmd.Parameters.AddWithValue("@P055", System.DBNull.Value);
                }

                if (P056 != null)
                {
                    cmd.Parameters.AddWithValue("@P056", P056);
                }
                else {
                    cmd.Parameters.AddWithValue("@P056", System.DBNull.Value);
                }

                if (P057 != null)
                {
                    cmd.Parameters.AddWithValue("@P057", P057);
                }
                else {
                    cmd.Parameters.AddWithValue("@P057", System.DBNull.Value);
                }

                if (P058 != null)
                {
                    cmd.Parameters.AddWithValue("@P058", P058);
                }
                else {
                    cmd.Parameters.AddWithValue("@P058", System.DBNull.Value);
                }

                if (P059 != null)
                {
                    cmd.Parameters.AddWithValue("@P059", P059);
                }
                else {
                    cmd.Parameters.AddWithValue("@P059", System.DBNull.Value);
                }

                if (P060 != null)
                {
                    cmd.Parameters.AddWithValue("@P060", P060);
                }
                else {
                    cmd.Parameters.AddWithValue("@P060", System.DBNull.Value);
                }

                // P061 is the last nullable amount. The parameters that follow are either
                // non-nullable values or strings handled with ??.
                if (P061 != null)
                {
                    cmd.Parameters.AddWithValue("@P061", P061);
                }
                else {
                    cmd.Parameters.AddWithValue("@P061", System.DBNull.Value);
                }

                // P062 to P069 are non-nullable shorts, so they are always written as numbers. A
                // caller with no value for one of them has to choose a number itself, because NULL
                // is not possible here.
                cmd.Parameters.AddWithValue("@P062", P062);
                cmd.Parameters.AddWithValue("@P063", P063);
                cmd.Parameters.AddWithValue("@P064", P064);
                cmd.Parameters.AddWithValue("@P065", P065);
                cmd.Parameters.AddWithValue("@P066", P066);
                cmd.Parameters.AddWithValue("@P067", P067);
                cmd.Parameters.AddWithValue("@P068", P068);
                cmd.Parameters.AddWithValue("@P069", P069);
                // P070, P071 and P073 are strings, so a null becomes NULL in the column. The
                // method has no P072 parameter, and the SET list does not assign that column.
                cmd.Parameters.AddWithValue("@P070", (object)P070 ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@P071", (object)P071 ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@P073", (object)P073 ?? DBNull.Value);
                // P074 is a non-nullable DateTime, which AddWithValue types as SqlDbType.DateTime.
                // An uninitialised default(DateTime) lies below that type's range, so passing it
                // makes the command fail when it runs rather than writing a value.
                cmd.Parameters.AddWithValue("@P074", P074);
                // These seven values are used only by the second UPDATE, on DekVat. A single
                // parameter collection serves the whole batch, so @dekvat_id, added first, is
                // shared by both WHERE clauses.
                cmd.Parameters.AddWithValue("@przyczyna", (object)przyczyna ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@vatzd", (object)vatzd ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@vatzd_kod", (object)vatzd_kod ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@vatzt", (object)vatzt ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@vatzt_kod", (object)vatzt_kod ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@vatzz", (object)vatzz ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@vatzz_kod", (object)vatzz_kod ?? DBNull.Value);
                // data_ins is written only to DekVat_17. The DekVat row keeps whatever timestamp
                // columns it had before.
                cmd.Parameters.AddWithValue("@data_ins", data_ins);
                // ExecuteReader runs both UPDATEs in turn. Neither statement returns rows, so Read
                // finds nothing to return. Close finishes the batch before the command is
                // disposed, and the using block disposes the reader even if Read throws.
                using (SqlDataReader sdr = cmd.ExecuteReader())
                {
                    sdr.Read();
                    sdr.Close();
                }
            }
        }
        /// <summary>
        /// Runs the stored procedure rDekVat_7_17 for one dekvat_id and returns the rows of its
        /// first result set as a disconnected DataTable. If the procedure returns no rows, the
        /// table has the procedure's columns but no rows. No transaction is set on the command.
        /// </summary>
        public static DataTable rDekVat_7_17(RalberiaSQLConnection connection, long dekvat_id)
        {

            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {

                // With CommandType.StoredProcedure, CommandText is taken as the name of the
                // procedure, and @dekvat_id is passed as its named argument rather than being
                // placed into SQL text.
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rDekVat_7_17";

                cmd.Parameters.AddWithValue("@dekvat_id", dekvat_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {

                    // Fill opens the connection if it is closed and closes it again afterwards. If
                    // the connection is already open, Fill leaves it open. Either way, it loads
                    // only the first result set into dt.
                    da.Fill(dt);
                    // Returning from inside the using blocks disposes the adapter and the command
                    // after dt has been filled. The DataTable holds its own copy of the rows, so
                    // it stays usable afterwards.
                    return dt;
                }
            }
        }
        //pobranie danych o wdk 7/17 z tabeli DekVat_17 (do tworzenia wydruków) 
        public static DataTable VAT_17_lst(RalberiaSQLConnection connection, long dekvat_id)
        {
            // The table is created outside the using block so that it can be returned after the
            // command is disposed. If the query finds nothing, it is returned with columns but no
            // rows.
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                 // d17.* takes every column of DekVat_17 as the table is currently defined, so
                 // adding a column there also adds it to the result. The DekVat columns are
                 // matched through dane_id, whereas VAT_17_Update matches DekVat through dekvat_id
                 // and tabela. Because this is an INNER JOIN, a DekVat_17 row with no DekVat row
                 // for its dane_id is left out. A dane_id that appears in several DekVat rows
                 // repeats the DekVat_17 row once for each of them.
                 cmd.CommandText =
                     
@"
SELECT 
    d17.*, 
    d.przyczyna,
    d.vatzd_kod,
    d.vatzd,
    d.vatzt_kod,
    d.vatzt,
    d.vatzz_kod,
    d.vatzz
FROM dbo.DekVat_17 d17
INNER JOIN dbo.DekVat d ON d17.dane_id = d.dane_id
WHERE d17.dekvat_id = @dekvat_id";
                 // dekvat_id filters only the DekVat_17 side of the join. Which DekVat row is
                 // attached comes from dane_id alone.
                 cmd.Parameters.AddWithValue("@dekvat_id", dekvat_id);
                using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                {
                    // The command has no transaction set, so this read sees only committed data,
                    // or it fails if the connection has an open transaction. Fill opens and closes
                    // a closed connection around the query.
                    sda.Fill(dt);
                }
                // The returned table is disconnected from the database, so changing its rows does
                // not update either table.
                return dt;
            }
        }
    }
}
