/*
 * Three static members of the partial DekVAT class work with rows of dbo.DekVat_16 selected by
 * dekvat_id, each on a caller-supplied RalberiaSQLConnection. VAT_16_Update overwrites the listed
 * columns of the matching rows inside a transaction the caller passes in. It sends null strings
 * and empty nullable decimals as database NULL. VAT_16_lst reads the same rows back with SELECT *,
 * and rDekVat_7_16 loads whatever the stored procedure of that name returns for the same key. None
 * of them commits, rolls back or disposes the connection, so the caller owns the connection's
 * lifetime and the transaction's outcome.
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
        /// Overwrites every column named in the SET list for all rows whose dekvat_id matches, so
        /// the caller must pass the full current value of each field, not just the changed ones. If
        /// no row matches, the statement changes nothing and raises no error, and the method does
        /// not report how many rows were affected. data_ins is stored exactly as passed, so the
        /// timestamp comes from the caller rather than the server. Database errors such as type
        /// overflow or constraint failures surface as SqlException from the execute call. The
        /// transaction is left open for the caller to finish.
        /// </summary>
        public static void VAT_16_Update(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 dekvat_id, Boolean czy_kwartal, Int16 rok, Int16 okres, Int16 numer, String P001, String P006, Int16 P007, Int16 P008, String P009, Decimal? P010, Decimal? P011, Decimal? P012, Decimal? P013, Decimal? P014, Decimal? P015, Decimal? P016, Decimal? P017, Decimal? P018, Decimal? P019, Decimal? P020, Decimal? P021, Decimal? P022, Decimal? P023, Decimal? P024, Decimal? P025, Decimal? P026, Decimal? P027, Decimal? P028, Decimal? P029, Decimal? P030, Decimal? P031, Decimal? P032, Decimal? P033, Decimal? P034, Decimal? P035, Decimal? P036, Decimal? P037, Decimal? P038, Decimal? P039, Decimal? P040, Decimal? P041, Decimal? P042, Decimal? P043, Decimal? P044, Decimal? P045, Decimal? P046, Decimal? P047, Decimal? P048, Decimal? P049, Decimal? P050, Decimal? P051, Decimal? P052, Decimal? P053, Decimal? P054, Decimal? P055, Decimal? P056, Decimal? P057, Decimal? P058, Decimal? P059, Int16 P060, Int16 P061, Int16 P062, Int16 P063, Int16 P064, Int16 P065, Int16 P066, Int16 P067, Int16 P068, String P069, String P070, String P072, DateTime P073, DateTime data_ins)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // Enlists the command in the caller's transaction so that a later rollback undoes
                // this update. SqlClient requires this whenever the connection has a pending local
                // transaction. The transaction should belong to the same connection, or the
                // command is rejected when it runs.
                cmd.Transaction = transakcja;
                // All values reach SQL only through named parameters, never by concatenation, so
                // quotes in the string fields cannot alter the statement. The WHERE clause is the
                // only filter, so duplicate dekvat_id rows would all receive identical values.
                cmd.CommandText = @"
UPDATE dbo.DekVat_16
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
        P072 = @P072,
        P073 = @P073,
		data_ins = @data_ins
WHERE dekvat_id = @dekvat_id";

                // AddWithValue infers the SQL type from the CLR type of each argument: Int64
                // becomes bigint, Boolean becomes bit and Int16 becomes smallint. Parameters are
                // matched by name, so the order in which they are added does not need to follow
                // the SET list.
                cmd.Parameters.AddWithValue("@dekvat_id", dekvat_id);
                cmd.Parameters.AddWithValue("@czy_kwartal", czy_kwartal);
                cmd.Parameters.AddWithValue("@rok", rok);
                cmd.Parameters.AddWithValue("@okres", okres);
                cmd.Parameters.AddWithValue("@numer", numer);
                // SqlClient treats a parameter whose Value is null as not supplied and fails the
                // command, so a null string is replaced by DBNull.Value. The cast to object is
                // needed because ?? cannot mix string and DBNull. For example, P001 = null stores
                // NULL, while P001 = "" stores an empty string.
                cmd.Parameters.AddWithValue("@P001", (object)P001 ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@P006", (object)P006 ?? DBNull.Value);
                // P007 and P008 are non-nullable Int16, so they are always sent as values and a
                // zero is written as 0, never as NULL.
                cmd.Parameters.AddWithValue("@P007", P007);
                cmd.Parameters.AddWithValue("@P008", P008);
                cmd.Parameters.AddWithValue("@P009", (object)P009 ?? DBNull.Value);
                // A Decimal? with a value is boxed as a plain decimal, so AddWithValue types it as
                // decimal. Precision and scale are taken from that value, for example 12.50m
                // becomes decimal with scale 2. An empty Decimal? is sent as DBNull.Value instead,
                // so P010 = null stores NULL in the column. The same if/else pattern repeats
                // unchanged for each of the fifty fields P010 through P059.
                if (P010 != null)
                {
                    cmd.Parameters.AddWithValue("@P010", P010);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P010", DBNull.Value);
                }

                // This block mirrors the P010 block; a new nullable decimal column needs both a
                // SET entry and a block like this.
                if (P011 != null)
                {
                    cmd.Parameters.AddWithValue("@P011", P011);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P011", DBNull.Value);
                }

                if (P012 != null)
                {
                    cmd.Parameters.AddWithValue("@P012", P012);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P012", DBNull.Value);
                }

                if (P013 != null)
                {
                    cmd.Parameters.AddWithValue("@P013", P013);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P013", DBNull.Value);
                }

                if (P014 != null)
                {
                    cmd.Parameters.AddWithValue("@P014", P014);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P014", DBNull.Value);
                }

                if (P015 != null)
                {
                    cmd.Parameters.AddWithValue("@P015", P015);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P015", DBNull.Value);
                }

                if (P016 != null)
                {
                    cmd.Parameters.AddWithValue("@P016", P016);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P016", DBNull.Value);
                }

                if (P017 != null)
                {
                    cmd.Parameters.AddWithValue("@P017", P017);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P017", DBNull.Value);
                }

                if (P018 != null)
                {
                    cmd.Parameters.AddWithValue("@P018", P018);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P018", DBNull.Value);
                }

                if (P019 != null)
                {
                    cmd.Parameters.AddWithValue("@P019", P019);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P019", DBNull.Value);
                }

                if (P020 != null)
                {
                    cmd.Parameters.AddWithValue("@P020", P020);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P020", DBNull.Value);
                }

                if (P021 != null)
                {
                    cmd.Parameters.AddWithValue("@P021", P021);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P021", DBNull.Value);
                }

                if (P022 != null)
                {
                    cmd.Parameters.AddWithValue("@P022", P022);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P022", DBNull.Value);
                }

                if (P023 != null)
                {
                    cmd.Parameters.AddWithValue("@P023", P023);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P023", DBNull.Value);
                }

                if (P024 != null)
                {
                    cmd.Parameters.AddWithValue("@P024", P024);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P024", DBNull.Value);
                }

                if (P025 != null)
                {
                    cmd.Parameters.AddWithValue("@P025", P025);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P025", DBNull.Value);
                }

                if (P026 != null)
                {
                    cmd.Parameters.AddWithValue("@P026", P026);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P026", DBNull.Value);
                }

                if (P027 != null)
                {
                    cmd.Parameters.AddWithValue("@P027", P027);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P027", DBNull.Value);
                }

                if (P028 != null)
                {
                    cmd.Parameters.AddWithValue("@P028", P028);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P028", DBNull.Value);
                }

                if (P029 != null)
                {
                    cmd.Parameters.AddWithValue("@P029", P029);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P029", DBNull.Value);
                }

                // Fields from here down to P059 follow exactly the same null handling, so only the
                // parameter name changes from block to block.
                if (P030 != null)
                {
                    cmd.Parameters.AddWithValue("@P030", P030);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P030", DBNull.Value);
                }

                if (P031 != null)
                {
                    cmd.Parameters.AddWithValue("@P031", P031);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P031", DBNull.Value);
                }

                if (P032 != null)
                {
                    cmd.Parameters.AddWithValue("@P032", P032);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P032", DBNull.Value);
                }

                if (P033 != null)
                {
                    cmd.Parameters.AddWithValue("@P033", P033);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P033", DBNull.Value);
                }

                if (P034 != null)
                {
                    cmd.Parameters.AddWithValue("@P034", P034);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P034", DBNull.Value);
                }

                if (P035 != null)
                {
                    cmd.Parameters.AddWithValue("@P035", P035);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P035", DBNull.Value);
                }

                if (P036 != null)
                {
                    cmd.Parameters.AddWithValue("@P036", P036);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P036", DBNull.Value);
                }

                if (P037 != null)
                {
                    cmd.Parameters.AddWithValue("@P037", P037);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P037", DBNull.Value);
                }

                if (P038 != null)
                {
                    cmd.Parameters.AddWithValue("@P038", P038);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P038", DBNull.Value);
                }

                if (P039 != null)
                {
                    cmd.Parameters.AddWithValue("@P039", P039);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P039", DBNull.Value);
                }

                if (P040 != null)
                {
                    cmd.Parameters.AddWithValue("@P040", P040);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P040", DBNull.Value);
                }

                if (P041 != null)
                {
                    cmd.Parameters.AddWithValue("@P041", P041);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P041", DBNull.Value);
                }

                if (P042 != null)
                {
                    cmd.Parameters.AddWithValue("@P042", P042);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P042", DBNull.Value);
                }

                if (P043 != null)
                {
                    cmd.Parameters.AddWithValue("@P043", P043);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P043", DBNull.Value);
                }

                if (P044 != null)
                {
                    cmd.Parameters.AddWithValue("@P044", P044);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P044", DBNull.Value);
                }

                if (P045 != null)
                {
                    cmd.Parameters.AddWithValue("@P045", P045);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P045", DBNull.Value);
                }

                if (P046 != null)
                {
                    cmd.Parameters.AddWithValue("@P046", P046);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P046", DBNull.Value);
                }

                if (P047 != null)
                {
                    cmd.Parameters.AddWithValue("@P047", P047);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P047", DBNull.Value);
                }

                if (P048 != null)
                {
                    cmd.Parameters.AddWithValue("@P048", P048);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P048", DBNull.Value);
                }

                if (P049 != null)
                {
                    cmd.Parameters.AddWithValue("@P049", P049);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P049", DBNull.Value);
                }

                if (P050 != null)
                {
                    cmd.Parameters.AddWithValue("@P050", P050);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P050", DBNull.Value);
                }

                if (P051 != null)
                {
                    cmd.Parameters.AddWithValue("@P051", P051);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P051", DBNull.Value);
                }

                if (P052 != null)
                {
                    cmd.Parameters.AddWithValue("@P052", P052);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P052", DBNull.Value);
                }

                if (P053 != null)
                {
                    cmd.Parameters.AddWithValue("@P053", P053);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P053", DBNull.Value);
                }

                if (P054 != null)
                {
                    cmd.Parameters.AddWithValue("@P054", P054);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P054", DBNull.Value);
                }

                if (P055 != null)
                {
                    cmd.Parameters.AddWithValue("@P055", P055);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P055", DBNull.Value);
                }

                if (P056 != null)
                {
                    cmd.Parameters.AddWithValue("@P056", P056);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P056", DBNull.Value);
                }

                if (P057 != null)
                {
                    cmd.Parameters.AddWithValue("@P057", P057);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P057", DBNull.Value);
                }

                if (P058 != null)
                {
                    cmd.Parameters.AddWithValue("@P058", P058);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P058", DBNull.Value);
                }

                // Last of the nullable decimal fields. Each name added in these blocks must match
                // a @name in the SET list, or SQL Server reports an undeclared variable.
                if (P059 != null)
                {
                    cmd.Parameters.AddWithValue("@P059", P059);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P059", DBNull.Value);
                }

                // P060 through P068 are non-nullable Int16. The caller therefore cannot clear
                // these columns to NULL through this method; a zero is written as 0.
                cmd.Parameters.AddWithValue("@P060", P060);
                cmd.Parameters.AddWithValue("@P061", P061);
                cmd.Parameters.AddWithValue("@P062", P062);
                cmd.Parameters.AddWithValue("@P063", P063);
                cmd.Parameters.AddWithValue("@P064", P064);
                cmd.Parameters.AddWithValue("@P065", P065);
                cmd.Parameters.AddWithValue("@P066", P066);
                cmd.Parameters.AddWithValue("@P067", P067);
                cmd.Parameters.AddWithValue("@P068", P068);
                // P069, P070 and P072 are strings and use the same DBNull substitution as P001, so
                // null and empty text stay distinguishable in the table.
                cmd.Parameters.AddWithValue("@P069", (object)P069 ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@P070", (object)P070 ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@P072", (object)P072 ?? DBNull.Value);
                // P073 and data_ins are non-nullable DateTime, and AddWithValue maps DateTime to
                // SQL datetime. An uninitialised DateTime.MinValue falls outside that type's range
                // and makes the command fail when it runs instead of storing a value.
                cmd.Parameters.AddWithValue("@P073", P073);
                cmd.Parameters.AddWithValue("@data_ins", data_ins);

                // The statement runs through ExecuteReader; an UPDATE yields no result set, so
                // Read returns false. Closing the reader before the next command on this
                // connection avoids the open-reader conflict SqlClient raises without multiple
                // active result sets. The using block disposes the reader even if Read throws.
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Runs the stored procedure rDekVat_7_16 for one dekvat_id and returns its rows in a new
        /// DataTable, which is empty when nothing matches. No transaction is attached, so the call
        /// runs outside any transaction the caller holds. SqlClient rejects such a command while
        /// the connection has a pending local transaction, so call this only after that transaction
        /// has ended.
        /// </summary>
        public static DataTable rDekVat_7_16(RalberiaSQLConnection connection, Int64 dekvat_id)
        {
            // The table starts without columns; Fill creates them from the result schema on the
            // first load.
            DataTable dane = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // With StoredProcedure, CommandText is only the procedure name, and @dekvat_id is
                // bound by name, so the procedure must declare a parameter of that exact name.
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rDekVat_7_16";
                cmd.Parameters.AddWithValue("@dekvat_id", dekvat_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    // Fill opens the connection if it is closed and closes it again afterwards,
                    // but leaves an already open connection open. When the procedure returns
                    // several result sets, Fill into a single DataTable loads only the first one.
                    adapter.Fill(dane);
                }
            }
            return dane;
        }

        /// <summary>
        /// Returns every column of the dbo.DekVat_16 rows with this dekvat_id, so the column set
        /// follows the table's current schema rather than the parameter list of VAT_16_Update. If
        /// no row matches, the result is an empty table that still carries the column definitions.
        /// Like rDekVat_7_16, it sets no transaction on its command.
        /// </summary>
        public static DataTable VAT_16_lst(RalberiaSQLConnection connection, Int64 dekvat_id)
        {
            DataTable dane = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // CommandType is left at its default, Text, so this string runs as an ad hoc
                // parameterised query.
                cmd.CommandText = "SELECT * FROM dbo.DekVat_16 WHERE dekvat_id = @dekvat_id";
                cmd.Parameters.AddWithValue("@dekvat_id", dekvat_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dane);
                }
                // Returning inside the using block still disposes the command; the filled
                // DataTable does not depend on the command or adapter, so it stays usable
                // afterwards.
                return dane;
            }
        }
    }
}
