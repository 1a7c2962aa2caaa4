/*
 * Writes and reads VAT declaration data kept in two SQL Server tables: dbo.DekVat_18 holds the
 * P001 to P076 columns, and dbo.DekVat holds header fields such as przyczyna and the vatzd, vatzt
 * and vatzz pairs. VAT_18_Update changes both tables in one batch under a transaction supplied by
 * the caller. Each of the three readers builds a command on the given connection, binds one id and
 * lets a SqlDataAdapter fill a new DataTable. VAT_18_lst returns the DekVat_18 columns together
 * with the same DekVat fields the update writes, and the other two readers hand off to stored
 * procedures whose result shape lives in the database.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    partial class DekVAT
    {
        /// <summary>
        /// Overwrites the listed columns of the DekVat_18 row with the matching dekvat_id, then the
        /// header columns of the DekVat rows tagged tabela = 'DekVat_18' with that same dekvat_id.
        /// Nothing is returned, so a dekvat_id with no matching row changes nothing and raises no
        /// error. Every listed column is set on each call, so a caller must pass current values
        /// even for fields it does not mean to change. A null nullable argument writes SQL NULL
        /// rather than keeping the old value.
        /// </summary>
        public static void VAT_18_Update(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long dekvat_id, bool czy_kwartal, short rok, short okres, short numer, string P001, string P006, short P007, short P008, string P009, decimal? P010, decimal? P011, decimal? P012, decimal? P013, decimal? P014, decimal? P015, decimal? P016, decimal? P017, decimal? P018, decimal? P019, decimal? P020, decimal? P021, decimal? P022, decimal? P023, decimal? P024, decimal? P025, decimal? P026, decimal? P027, decimal? P028, decimal? P029, decimal? P030, decimal? P031, decimal? P032, decimal? P033, decimal? P034, decimal? P035, decimal? P036, decimal? P037, decimal? P038, decimal? P039, decimal? P040, decimal? P041, decimal? P042, decimal? P043, decimal? P044, decimal? P045, decimal? P046, decimal? P047, decimal? P048, decimal? P049, decimal? P050, decimal? P051, decimal? P052, decimal? P053, decimal? P054, decimal? P055, decimal? P056, decimal? P057, decimal? P058, decimal? P059, decimal? P060, decimal? P061, decimal? P062, short P063, short P064, short P065, short P066, short P067, short P068, short P069, short P070, short P071, string P072, string P073, string P074, string P075, DateTime P076, string przyczyna, string vatzd, string vatzd_kod, string vatzt, string vatzt_kod, string vatzz, string vatzz_kod, DateTime data_ins)
        {
            // The command is created from the caller's connection and disposed at the end of the
            // block; opening, closing and owning the connection is left to the caller.
            using (SqlCommand command = connection.CreateCommand())
            {
                // Binding the command to transakcja puts both UPDATE statements inside the
                // caller's transaction, so they commit or roll back together with the caller's
                // other work; committing or rolling back is the caller's job.
                command.Transaction = transakcja;

                // Both statements go to the server in one batch and share the single @dekvat_id
                // parameter. The second statement also filters on the literal tabela value, so
                // only DekVat rows tagged for this table are touched. Example: dekvat_id = 42
                // updates DekVat_18 where dekvat_id = 42, and DekVat where tabela = 'DekVat_18'
                // and dekvat_id = 42.
                command.CommandText =
@"
UPDATE dbo.DekVat_18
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
        P076 = @P076,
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
WHERE tabela = 'DekVat_18' AND dekvat_id = @dekvat_id";

                // Parameters are matched by name, so the order in which they are added need not
                // follow the SET list. AddWithValue infers the SQL type from the CLR type of each
                // value: long becomes bigint, short becomes smallint and bool becomes bit.
                command.Parameters.AddWithValue("@dekvat_id", dekvat_id);
                command.Parameters.AddWithValue("@czy_kwartal", czy_kwartal);
                command.Parameters.AddWithValue("@rok", rok);
                command.Parameters.AddWithValue("@okres", okres);
                command.Parameters.AddWithValue("@numer", numer);
                // A null string is replaced with DBNull.Value because SqlClient treats a parameter
                // whose Value is null as not supplied, and the batch would then fail. With DBNull
                // the column is set to SQL NULL instead.
                command.Parameters.AddWithValue("@P001", (object)P001 ?? DBNull.Value);
                command.Parameters.AddWithValue("@P006", (object)P006 ?? DBNull.Value);
                // P007 and P008 are non-nullable shorts, so they are always written as numbers and
                // this method can never set those columns to NULL.
                command.Parameters.AddWithValue("@P007", P007);
                command.Parameters.AddWithValue("@P008", P008);
                command.Parameters.AddWithValue("@P009", (object)P009 ?? DBNull.Value);
				// The nullable decimals P010 to P062 all follow this pattern: a present value is
				// bound as a decimal, and an empty one becomes DBNull so the column is set to
				// NULL. This gives the same result as the ?? DBNull.Value form used for the string
				// fields, because an empty nullable boxes to null.
				if (P010.HasValue)
				{
					command.Parameters.AddWithValue("@P010", P010);
				}
				else
				{
					command.Parameters.AddWithValue("@P010", System.DBNull.Value);
				}
				if (P011.HasValue)
				{
					command.Parameters.AddWithValue("@P011", P011);
				}
				else
				{
					command.Parameters.AddWithValue("@P011", System.DBNull.Value);
				}
				if (P012.HasValue)
				{
					command.Parameters.AddWithValue("@P012", P012);
				}
				else
				{
					command.Parameters.AddWithValue("@P012", System.DBNull.Value);
				}
				if (P013.HasValue)
				{
					command.Parameters.AddWithValue("@P013", P013);
				}
				else
				{
					command.Parameters.AddWithValue("@P013", System.DBNull.Value);
				}
				if (P014.HasValue)
				{
					command.Parameters.AddWithValue("@P014", P014);
				}
				else
				{
					command.Parameters.AddWithValue("@P014", System.DBNull.Value);
				}
				if (P015.HasValue)
				{
					command.Parameters.AddWithValue("@P015", P015);
				}
				else
				{
					command.Parameters.AddWithValue("@P015", System.DBNull.Value);
				}
				if (P016.HasValue)
				{
					command.Parameters.AddWithValue("@P016", P016);
				}
				else
				{
					command.Parameters.AddWithValue("@P016", System.DBNull.Value);
				}
				if (P017.HasValue)
				{
					command.Parameters.AddWithValue("@P017", P017);
				}
				else
				{
					command.Parameters.AddWithValue("@P017", System.DBNull.Value);
				}
				if (P018.HasValue)
				{
					command.Parameters.AddWithValue("@P018", P018);
				}
				else
				{
					command.Parameters.AddWithValue("@P018", System.DBNull.Value);
				}
				if (P019.HasValue)
				{
					command.Parameters.AddWithValue("@P019", P019);
				}
				else
				{
					command.Parameters.AddWithValue("@P019", System.DBNull.Value);
				}
				if (P020.HasValue)
				{
					command.Parameters.AddWithValue("@P020", P020);
				}
				else
				{
					command.Parameters.AddWithValue("@P020", System.DBNull.Value);
				}
				if (P021.HasValue)
				{
					command.Parameters.AddWithValue("@P021", P021);
				}
				else
				{
					command.Parameters.AddWithValue("@P021", System.DBNull.Value);
				}
				if (P022.HasValue)
				{
					command.Parameters.AddWithValue("@P022", P022);
				}
				else
				{
					command.Parameters.AddWithValue("@P022", System.DBNull.Value);
				}
				if (P023.HasValue)
				{
					command.Parameters.AddWithValue("@P023", P023);
				}
				else
				{
					command.Parameters.AddWithValue("@P023", System.DBNull.Value);
				}
				if (P024.HasValue)
				{
					command.Parameters.AddWithValue("@P024", P024);
				}
				else
				{
					command.Parameters.AddWithValue("@P024", System.DBNull.Value);
				}
				if (P025.HasValue)
				{
					command.Parameters.AddWithValue("@P025", P025);
				}
				else
				{
					command.Parameters.AddWithValue("@P025", System.DBNull.Value);
				}
				if (P026.HasValue)
				{
					command.Parameters.AddWithValue("@P026", P026);
				}
				else
				{
					command.Parameters.AddWithValue("@P026", System.DBNull.Value);
				}
				if (P027.HasValue)
				{
					command.Parameters.AddWithValue("@P027", P027);
				}
				else
				{
					command.Parameters.AddWithValue("@P027", System.DBNull.Value);
				}
				if (P028.HasValue)
				{
					command.Parameters.AddWithValue("@P028", P028);
				}
				else
				{
					command.Parameters.AddWithValue("@P028", System.DBNull.Value);
				}
				if (P029.HasValue)
				{
					command.Parameters.AddWithValue("@P029", P029);
				}
				else
				{
					command.Parameters.AddWithValue("@P029", System.DBNull.Value);
				}
				if (P030.HasValue)
				{
					command.Parameters.AddWithValue("@P030", P030);
				}
				else
				{
					command.Parameters.AddWithValue("@P030", System.DBNull.Value);
				}
				if (P031.HasValue)
				{
					command.Parameters.AddWithValue("@P031", P031);
				}
				else
				{
					command.Parameters.AddWithValue("@P031", System.DBNull.Value);
				}
				if (P032.HasValue)
				{
					command.Parameters.AddWithValue("@P032", P032);
				}
				else
				{
					command.Parameters.AddWithValue("@P032", System.DBNull.Value);
				}
				if (P033.HasValue)
				{
					command.Parameters.AddWithValue("@P033", P033);
				}
				else
				{
					command.Parameters.AddWithValue("@P033", System.DBNull.Value);
				}
				if (P034.HasValue)
				{
					command.Parameters.AddWithValue("@P034", P034);
				}
				else
				{
					command.Parameters.AddWithValue("@P034", System.DBNull.Value);
				}
				if (P035.HasValue)
				{
					command.Parameters.AddWithValue("@P035", P035);
				}
				else
				{
					command.Parameters.AddWithValue("@P035", System.DBNull.Value);
				}
				if (P036.HasValue)
				{
					command.Parameters.AddWithValue("@P036", P036);
				}
				else
				{
					command.Parameters.AddWithValue("@P036", System.DBNull.Value);
				}
				if (P037.HasValue)
				{
					command.Parameters.AddWithValue("@P037", P037);
				}
				else
				{
					command.Parameters.AddWithValue("@P037", System.DBNull.Value);
				}
				if (P038.HasValue)
				{
					command.Parameters.AddWithValue("@P038", P038);
				}
				else
				{
					command.Parameters.AddWithValue("@P038", System.DBNull.Value);
				}
				if (P039.HasValue)
				{
					command.Parameters.AddWithValue("@P039", P039);
				}
				else
				{
					command.Parameters.AddWithValue("@P039", System.DBNull.Value);
				}
				if (P040.HasValue)
				{
					command.Parameters.AddWithValue("@P040", P040);
				}
				else
				{
					command.Parameters.AddWithValue("@P040", System.DBNull.Value);
				}
				if (P041.HasValue)
				{
					command.Parameters.AddWithValue("@P041", P041);
				}
				else
				{
					command.Parameters.AddWithValue("@P041", System.DBNull.Value);
				}
				if (P042.HasValue)
				{
					command.Parameters.AddWithValue("@P042", P042);
				}
				else
				{
					command.Parameters.AddWithValue("@P042", System.DBNull.Value);
				}
				if (P043.HasValue)
				{
					command.Parameters.AddWithValue("@P043", P043);
				}
				else
				{
					command.Parameters.AddWithValue("@P043", System.DBNull.Value);
				}
				if (P044.HasValue)
				{
					command.Parameters.AddWithValue("@P044", P044);
				}
				else
				{
					command.Parameters.AddWithValue("@P044", System.DBNull.Value);
				}
				if (P045.HasValue)
				{
					command.Parameters.AddWithValue("@P045", P045);
				}
				else
				{
					command.Parameters.AddWithValue("@P045", System.DBNull.Value);
				}
				if (P046.HasValue)
				{
					command.Parameters.AddWithValue("@P046", P046);
				}
				else
				{
					command.Parameters.AddWithValue("@P046", System.DBNull.Value);
				}
				if (P047.HasValue)
				{
					command.Parameters.AddWithValue("@P047", P047);
				}
				else
				{
					command.Parameters.AddWithValue("@P047", System.DBNull.Value);
				}
				if (P048.HasValue)
				{
					command.Parameters.AddWithValue("@P048", P048);
				}
				else
				{
					command.Parameters.AddWithValue("@P048", System.DBNull.Value);
				}
				if (P049.HasValue)
				{
					command.Parameters.AddWithValue("@P049", P049);
				}
				else
				{
					command.Parameters.AddWithValue("@P049", System.DBNull.Value);
				}
				if (P050.HasValue)
				{
					command.Parameters.AddWithValue("@P050", P050);
				}
				else
				{
					command.Parameters.AddWithValue("@P050", System.DBNull.Value);
				}
				if (P051.HasValue)
				{
					command.Parameters.AddWithValue("@P051", P051);
				}
				else
				{
					command.Parameters.AddWithValue("@P051", System.DBNull.Value);
				}
				if (P052.HasValue)
				{
					command.Parameters.AddWithValue("@P052", P052);
				}
				else
				{
					command.Parameters.AddWithValue("@P052", System.DBNull.Value);
				}
				if (P053.HasValue)
				{
					command.Parameters.AddWithValue("@P053", P053);
				}
				else
				{
					command.Parameters.AddWithValue("@P053", System.DBNull.Value);
				}
				if (P054.HasValue)
				{
					command.Parameters.AddWithValue("@P054", P054);
				}
				else
				{
					command.Parameters.AddWithValue("@P054", System.DBNull.Value);
				}
				if (P055.HasValue)
				{
					command.Parameters.AddWithValue("@P055", P055);
				}
				else
				{
					command.Parameters.AddWithValue("@P055", System.DBNull.Value);
				}
				if (P056.HasValue)
				{
					command.Parameters.AddWithValue("@P056", P056);
				}
				else
				{
					command.Parameters.AddWithValue("@P056", System.DBNull.Value);
				}
				if (P057.HasValue)
				{
					command.Parameters.AddWithValue("@P057", P057);
				}
				else
				{
					command.Parameters.AddWithValue("@P057", System.DBNull.Value);
				}
				if (P058.HasValue)
				{
					command.Parameters.AddWithValue("@P058", P058);
				}
				else
				{
					command.Parameters.AddWithValue("@P058", System.DBNull.Value);
				}
				if (P059.HasValue)
				{
					command.Parameters.AddWithValue("@P059", P059);
				}
				else
				{
					command.Parameters.AddWithValue("@P059", System.DBNull.Value);
				}
				if (P060.HasValue)
				{
					command.Parameters.AddWithValue("@P060", P060);
				}
				else
				{
					command.Parameters.AddWithValue("@P060", System.DBNull.Value);
				}
				if (P061.HasValue)
				{
					command.Parameters.AddWithValue("@P061", P061);
				}
				else
				{
					command.Parameters.AddWithValue("@P061", System.DBNull.Value);
				}
				if (P062.HasValue)
				{
					command.Parameters.AddWithValue("@P062", P062);
				}
				else
				{
					command.Parameters.AddWithValue("@P062", System.DBNull.Value);
				}
                // P063 to P071 are non-nullable shorts and are always written. A zero is stored as
                // zero, and these columns cannot be set to NULL through this method.
                command.Parameters.AddWithValue("@P063", P063);
                command.Parameters.AddWithValue("@P064", P064);
                command.Parameters.AddWithValue("@P065", P065);
                command.Parameters.AddWithValue("@P066", P066);
                command.Parameters.AddWithValue("@P067", P067);
                command.Parameters.AddWithValue("@P068", P068);
                command.Parameters.AddWithValue("@P069", P069);
                command.Parameters.AddWithValue("@P070", P070);
                command.Parameters.AddWithValue("@P071", P071);
                // P072 to P075 are strings and, like P001, turn null into SQL NULL.
                command.Parameters.AddWithValue("@P072", (object)P072 ?? DBNull.Value);
                command.Parameters.AddWithValue("@P073", (object)P073 ?? DBNull.Value);
                command.Parameters.AddWithValue("@P074", (object)P074 ?? DBNull.Value);
                command.Parameters.AddWithValue("@P075", (object)P075 ?? DBNull.Value);
                // P076 is a non-nullable DateTime, and AddWithValue infers the SQL datetime type
                // for it. A default DateTime value lies below that type's range and would make
                // execution fail, so the caller must supply a real date.
                command.Parameters.AddWithValue("@P076", P076);

                // These seven values feed only the second UPDATE on dbo.DekVat; as with the other
                // strings, null becomes SQL NULL there.
                command.Parameters.AddWithValue("@przyczyna", (object)przyczyna ?? DBNull.Value);
                command.Parameters.AddWithValue("@vatzd", (object)vatzd ?? DBNull.Value);
                command.Parameters.AddWithValue("@vatzd_kod", (object)vatzd_kod ?? DBNull.Value);
                command.Parameters.AddWithValue("@vatzt", (object)vatzt ?? DBNull.Value);
                command.Parameters.AddWithValue("@vatzt_kod", (object)vatzt_kod ?? DBNull.Value);
                command.Parameters.AddWithValue("@vatzz", (object)vatzz ?? DBNull.Value);
                command.Parameters.AddWithValue("@vatzz_kod", (object)vatzz_kod ?? DBNull.Value);
                // data_ins is written only to DekVat_18, in the first statement. Like P076, it
                // must be a real date, because a default DateTime falls outside the inferred SQL
                // datetime range.
                command.Parameters.AddWithValue("@data_ins", data_ins);


                // ExecuteReader runs the whole batch and requires the command's connection to be
                // open already. UPDATE statements produce no result rows, so the reader carries
                // nothing the method uses.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    // Read finds no rows, since an UPDATE returns none. The reader is then closed,
                    // and the using block would dispose it in any case.
                    reader.Read();
                    reader.Close();
                }
            }

        }

        /// <summary>
        /// Runs the stored procedure rDekVat_7_18 for one dekvat_id and returns its first result
        /// set as a new DataTable. The columns are whatever the procedure selects, and a call that
        /// matches nothing yields an empty table.
        /// </summary>
        public static DataTable rDekVat_7_18(ZenriBex.RalberiaSQLConnection connection, long dekvat_id)
        {
            DataTable tabela = new DataTable();

            using (SqlCommand command = connection.CreateCommand())
            {
                // With CommandType.StoredProcedure, CommandText is read as a procedure name, and
                // @dekvat_id is passed as a named argument that must match the procedure's
                // parameter name.
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "rDekVat_7_18";
                command.Parameters.AddWithValue("@dekvat_id", dekvat_id);

                // Fill opens the connection if it is closed and closes it again afterwards, and it
                // leaves an already open connection open, so the method works in either state.
                using (SqlDataAdapter adap = new SqlDataAdapter(command))
                    adap.Fill(tabela);

            }
            // The table is returned after the command has been disposed; a DataTable holds its
            // rows in memory, so it stays usable.
            return tabela;
        }

        /// <summary>
        /// Returns the DekVat_18 rows for a dekvat_id together with the DekVat header fields that
        /// VAT_18_Update writes, so a caller can load the values it will later pass back in full.
        /// </summary>
        public static DataTable VAT_18_lst(ZenriBex.RalberiaSQLConnection connection, long dekvat_id)
        {
            DataTable tabela = new DataTable();

            using (SqlCommand command = connection.CreateCommand())
            {
                // The join pairs the two tables on dane_id, while VAT_18_Update finds the DekVat
                // row by tabela and dekvat_id. Because this is an inner join, a DekVat_18 row with
                // no DekVat row of the same dane_id is dropped, and one is repeated for each match
                // when several exist. The d18.* selects every DekVat_18 column, so the result
                // follows that table's schema.
                command.CommandText = 
@"
SELECT 
    d18.*, 
    d.przyczyna,
    d.vatzd_kod,
    d.vatzd,
    d.vatzt_kod,
    d.vatzt,
    d.vatzz_kod,
    d.vatzz
FROM dbo.DekVat_18 d18
INNER JOIN dbo.DekVat d ON d18.dane_id = d.dane_id
WHERE d18.dekvat_id = @dekvat_id";

                // The command type stays at the default Text, so this is a parameterised query and
                // dekvat_id is sent as a bigint value rather than written into the SQL string.
                command.Parameters.AddWithValue("@dekvat_id", dekvat_id);
                
                // As in rDekVat_7_18, Fill works with a closed or an open connection. Returning
                // from inside the using block still disposes the command before the table reaches
                // the caller.
                using (SqlDataAdapter adap = new SqlDataAdapter(command))
                    adap.Fill(tabela);

                return tabela;
            }
        }

        /// <summary>
        /// Runs the stored procedure pDekVat_lst_wsp for one dane_id, not a dekvat_id, and returns
        /// its first result set. The columns come from the procedure, and no matching rows gives an
        /// empty table.
        /// </summary>
        public static DataTable pDekVat_lst_wsp(ZenriBex.RalberiaSQLConnection connection, long dane_id)
        {
            DataTable tabela = new DataTable();

            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDekVat_lst_wsp";
                command.Parameters.AddWithValue("@dane_id", dane_id);

                // Fill first adds columns to the empty table from the result schema and then loads
                // the rows into it.
                using (SqlDataAdapter adap = new SqlDataAdapter(command))
                    adap.Fill(tabela);

                return tabela;
            }
        }
    }
}
