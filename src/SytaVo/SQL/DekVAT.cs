/*
 * Wraps stored procedures and plain SQL over the DekVat tables in static methods. Each method
 * creates its own SqlCommand on the caller's ZenriBex.RalberiaSQLConnection. The procedure
 * wrappers that return @blad and @info attach the caller's SqlTransaction, pass inputs by name,
 * and copy those outputs into ref arguments once the result reader is closed. The listing methods
 * fill and return a DataTable. pDekVat_lst, pDekVAT_12_fill, VAT_12_lst and VAT_13_lst assign no
 * transaction. VAT_12_Update rewrites one DekVat_12 row by dekvat_id, turning null strings and
 * empty nullable decimals into DBNull.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    partial class DekVAT
    {
        public static void pDekVat_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long dane_id, short tryb, long usr_id, string usr_del, ref short blad, ref string info)
        {
            // The command is scoped to this call; committing or rolling back the transaction stays
            // with the caller.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType		= CommandType.StoredProcedure;
                cmd.CommandText		= "pDekVat_del";
                // Attaching the transaction puts the procedure in the caller's unit of work. With
                // SqlClient, a command run on a connection that has a pending local transaction
                // must carry that transaction, or execution throws.
                cmd.Transaction		= transakcja;

                // AddWithValue infers SQL types from the CLR values: long becomes bigint, short
                // becomes smallint and string becomes nvarchar.
                cmd.Parameters.AddWithValue("@dane_id", dane_id);
                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                // A null usr_del would leave the parameter without a value, which SqlClient treats
                // as not supplied, so callers are expected to pass a string.
                cmd.Parameters.AddWithValue("@usr_del", usr_del);

                // Both outputs are output-only, so nothing is sent for them. @info is declared as
                // varchar of size 250.
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction	= ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction	= ParameterDirection.Output;

                // ExecuteReader is used, Read advances at most one row, and the data is ignored.
                // SqlClient fills output parameter values only after the reader is closed, so the
                // close must happen before the reads below.
                using (SqlDataReader dr = cmd.ExecuteReader()) { dr.Read(); dr.Close(); }
				
                // The direct casts need the procedure to have set both outputs: smallint arrives
                // as short and varchar as string.
                blad		= (short)cmd.Parameters["@blad"].Value;
                info		= (string)cmd.Parameters["@info"].Value;
            }
        }

        public static void pDekVat_close(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, short tryb, Typy.DDane DokNag, long usr_id, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType		= CommandType.StoredProcedure;
                cmd.CommandText		= "pDekVat_close";
                cmd.Transaction		= transakcja;

                // tryb goes as smallint because it is a short.
                cmd.Parameters.AddWithValue("@tryb", tryb);

                // A null or empty DokNag leaves @DokNag out of the call altogether. SQL Server
                // then uses the default the procedure declares for it, or rejects the call if it
                // declares none.
                if (DokNag != null && DokNag.Count > 0)
                {
                    // AddWithValue first infers a type from the object. TypeName and SqlDbType are
                    // then set so that it is sent as a table-valued parameter of the server type
                    // dbo.dDane. The DDane object must be a form SqlClient accepts for Structured
                    // values.
                    SqlParameter paramBDane		= cmd.Parameters.AddWithValue("@DokNag", DokNag);	
                    paramBDane.TypeName			= "dbo.dDane";
                    paramBDane.SqlDbType		= SqlDbType.Structured;
                }

                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction	= ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction	= ParameterDirection.Output;

                // As in pDekVat_del, the reader is closed before the output parameters are read.
                using (SqlDataReader dr = cmd.ExecuteReader()){dr.Read(); dr.Close();}
				
                blad		= (short)cmd.Parameters["@blad"].Value;
                info		= (string)cmd.Parameters["@info"].Value;
            }
        }

        public static void pDekVat_close_undo(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, short tryb, Typy.DDane DokNag, long usr_id, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType		= CommandType.StoredProcedure;
                cmd.CommandText		= "pDekVat_close_undo";
                cmd.Transaction		= transakcja;

                cmd.Parameters.AddWithValue("@tryb", tryb);

                // Same omission rule as in pDekVat_close: only a non-empty DokNag is sent.
                if (DokNag != null && DokNag.Count > 0)
                {
                    SqlParameter paramBDane		= cmd.Parameters.AddWithValue("@DokNag", DokNag);	
                    paramBDane.TypeName			= "dbo.dDane";
                    paramBDane.SqlDbType		= SqlDbType.Structured;
                }
                

                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction	= ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction	= ParameterDirection.Output;

                // The using block closes the reader, which makes @blad and @info readable on the
                // next lines.
                using (SqlDataReader dr = cmd.ExecuteReader()) { dr.Read(); dr.Close(); }
				
                blad		= (short)cmd.Parameters["@blad"].Value;
                info		= (string)cmd.Parameters["@info"].Value;			
            }
        }

        public static void pDekVat_kor(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, ref long dane_id, long dane_id_kor, short tryb, long usr_id, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDekVat_kor";
                cmd.Transaction = transakcja;

                // The parameter is declared BigInt with no value so that the procedure fills it.
                // The cast to long below needs a non-null bigint back.
                cmd.Parameters.Add("@dane_id", SqlDbType.BigInt).Direction = ParameterDirection.Output;
                cmd.Parameters.AddWithValue("@dane_id_kor", dane_id_kor);
                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

                // The result rows are not used. Closing the reader is what lets SqlClient copy the
                // three output values into the parameters.
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                // All three outputs are read only after the reader has been closed by the using
                // block above.
                dane_id = (long)cmd.Parameters["@dane_id"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        public static DataTable pDekVat_init(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long dane_id, ref short blad, ref string info)
        {
            // Created before the command, so the caller gets a table object even when the
            // procedure returns no rows.
            DataTable dt				= new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType			= CommandType.StoredProcedure;
                cmd.CommandText			= "pDekVat_init";
                cmd.Transaction			= transakcja;
                
                cmd.Parameters.AddWithValue("@dane_id", dane_id);
                
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction		= ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction	= ParameterDirection.Output;

                // Fill reads the first result set into dt and closes its reader when done. That
                // close is what makes the output parameters available on the next lines.
                using (SqlDataAdapter da = new SqlDataAdapter(cmd)) { da.Fill(dt); }

                blad						= (short)cmd.Parameters["@blad"].Value;
                info						= (string)cmd.Parameters["@info"].Value;

                return dt;
            }
        }

        /// <summary>
        /// Returns the first result set of pDekVat_lst for dane_id. No transaction is taken or
        /// assigned and no outputs are declared, so only the rows come back.
        /// </summary>
        public static DataTable pDekVat_lst(ZenriBex.RalberiaSQLConnection connection, long dane_id)
        {
            DataTable dt				= new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType			= CommandType.StoredProcedure;
                cmd.CommandText			= "pDekVat_lst";
                
                cmd.Parameters.AddWithValue("@dane_id", dane_id);

                // If no rows come back, the returned table is empty rather than null.
                using (SqlDataAdapter da = new SqlDataAdapter(cmd)) { da.Fill(dt); }

                return dt;
            }
        }

        /// <summary>
        /// Calls pDekVat_12_fill for dekvat_id with no transaction and no outputs. Any rows it
        /// returns are stepped past and dropped, so its only effect is whatever the procedure
        /// itself writes.
        /// </summary>
        public static void pDekVAT_12_fill(ZenriBex.RalberiaSQLConnection connection, long dekvat_id)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType		= CommandType.StoredProcedure;
                cmd.CommandText		= "pDekVat_12_fill";
                cmd.Parameters.AddWithValue("@dekvat_id", dekvat_id);
                
				// Read advances at most one row; the procedure's changes are made when
				// ExecuteReader runs the batch.
				using (SqlDataReader dr = cmd.ExecuteReader()) { dr.Read(); dr.Close(); }
            }
        }

        /// <summary>
        /// Reads every column of the DekVat_12 rows for dekvat_id with a parameterized text query;
        /// CommandType stays at its Text default. Because of SELECT *, the columns returned follow
        /// the table's current definition, and an unmatched dekvat_id gives an empty table.
        /// </summary>
        public static DataTable VAT_12_lst(ZenriBex.RalberiaSQLConnection connection, long dekvat_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM dbo.DekVat_12 WHERE dekvat_id = @dekvat_id";
                cmd.Parameters.AddWithValue("@dekvat_id", dekvat_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd)) { da.Fill(dt); }

                return dt;
            }
        }

        /// <summary>
        /// Overwrites the DekVat_12 row whose dekvat_id matches, inside the caller's transaction,
        /// with one argument per listed column. The affected-row count is never examined, so if no
        /// row matches, the UPDATE changes nothing and the method returns normally.
        /// </summary>
        public static void VAT_12_Update(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja,
            long dekvat_id,
		bool czy_kwartal,
		short rok,
		short okres,
		short numer,
		string P001,
		string P006,
		bool P007,
		short P008,
		string P009,
		string P010,
		string P011,
		string P012,
		string P013,
		string P014,
		string P015,
		string P016,
		string P017,
		string P018,
		string P019,
		decimal? P020,
		decimal? P021,
		decimal? P022,
		decimal? P023,
		decimal? P024,
		decimal? P025,
		decimal? P026,
		decimal? P027,
		decimal? P028,
		decimal? P029,
		decimal? P030,
		decimal? P031,
		decimal? P032,
		decimal? P033,
		decimal? P034,
		decimal? P035,
		decimal? P036,
		decimal? P037,
		decimal? P038,
		decimal? P039,
		decimal? P040,
		decimal? P041,
		decimal? P042,
		decimal? P043,
		decimal? P044,
		decimal? P045,
		decimal? P046,
		decimal? P047,
		decimal? P048,
		decimal? P049,
		decimal? P050,
		decimal? P051,
		decimal? P052,
		decimal? P053,
		decimal? P054,
		decimal? P055,
		decimal? P056,
		decimal? P057,
		decimal? P058,
		decimal? P059,
		decimal? P060,
		decimal? P061,
		decimal? P062,
		decimal? P063,
		decimal? P064,
		decimal? P065,
		bool P066,
		bool P067,
		bool P068,
		bool P069,
		bool P070,
		bool P071,
		string P072,
		string P073,
		string P075,
		DateTime P076,
		DateTime data_ins
            )
        {
			using (SqlCommand cmd = connection.CreateCommand())
			{
				// Only the transaction is set. CommandType stays Text because the statement below
				// is inline SQL.
				cmd.Transaction		= transakcja;
				// Every @name in this statement needs a matching parameter below. SqlClient binds
				// them by name, so the order of the AddWithValue calls does not matter. Columns
				// not listed in SET, such as P002 to P005 and P074, keep their stored values.
				cmd.CommandText = @"
UPDATE dbo.DekVat_12 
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
		data_ins = @data_ins
WHERE dekvat_id = @dekvat_id";
                // The value-typed arguments are always sent as given, with no null case:
                // dekvat_id, czy_kwartal, rok, okres, numer, P007 and P008. bool maps to bit and
                // short to smallint through AddWithValue's inference.
                cmd.Parameters.AddWithValue("@dekvat_id", dekvat_id);
				cmd.Parameters.AddWithValue("@czy_kwartal",	czy_kwartal	);
                cmd.Parameters.AddWithValue("@rok",	rok	);
                cmd.Parameters.AddWithValue("@okres",	okres	);
                cmd.Parameters.AddWithValue("@numer",	numer	);
                // A null string has to become DBNull.Value: a parameter whose Value is plain null
                // counts as not supplied and the UPDATE fails, while DBNull writes SQL NULL. The
                // object cast lets ?? combine a string with DBNull.
                cmd.Parameters.AddWithValue("@P001",	(object)P001 ?? DBNull.Value	);
                cmd.Parameters.AddWithValue("@P006",	(object)P006 ?? DBNull.Value	);
                cmd.Parameters.AddWithValue("@P007",	P007	);
                cmd.Parameters.AddWithValue("@P008",	P008	);
                cmd.Parameters.AddWithValue("@P009",	(object)P009 ?? DBNull.Value	);
                cmd.Parameters.AddWithValue("@P010",	(object)P010 ?? DBNull.Value	);
                cmd.Parameters.AddWithValue("@P011",	(object)P011 ?? DBNull.Value	);
                cmd.Parameters.AddWithValue("@P012",	(object)P012 ?? DBNull.Value	);
                cmd.Parameters.AddWithValue("@P013",	(object)P013 ?? DBNull.Value	);
                cmd.Parameters.AddWithValue("@P014",	(object)P014 ?? DBNull.Value	);
                cmd.Parameters.AddWithValue("@P015",	(object)P015 ?? DBNull.Value	);
                cmd.Parameters.AddWithValue("@P016",	(object)P016 ?? DBNull.Value	);
                cmd.Parameters.AddWithValue("@P017",	(object)P017 ?? DBNull.Value	);
                cmd.Parameters.AddWithValue("@P018",	(object)P018 ?? DBNull.Value	);
                cmd.Parameters.AddWithValue("@P019",	(object)P019 ?? DBNull.Value	);
                // Every nullable decimal from P020 to P065 follows this branch. A present value is
                // sent as a decimal, and an empty one as DBNull, so a null P020 stores NULL rather
                // than 0.
                if (P020.HasValue)
                {
				cmd.Parameters.AddWithValue("@P020",	P020.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P020", DBNull.Value);
                }
                if (P021.HasValue)
                {
				cmd.Parameters.AddWithValue("@P021",	P021.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P021", DBNull.Value);
                }
                if (P022.HasValue)
                {
				cmd.Parameters.AddWithValue("@P022",	P022.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P022", DBNull.Value);
                }
                if (P023.HasValue)
                {
				cmd.Parameters.AddWithValue("@P023",	P023.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P023", DBNull.Value);
                }
                if (P024.HasValue)
                {
				cmd.Parameters.AddWithValue("@P024",	P024.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P024", DBNull.Value);
                }
                if (P025.HasValue)
                {
				cmd.Parameters.AddWithValue("@P025",	P025.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P025", DBNull.Value);
                }
                if (P026.HasValue)
                {
				cmd.Parameters.AddWithValue("@P026",	P026.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P026", DBNull.Value);
                }
                if (P027.HasValue)
                {
				cmd.Parameters.AddWithValue("@P027",	P027.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P027", DBNull.Value);
                }
                if (P028.HasValue)
                {
				cmd.Parameters.AddWithValue("@P028",	P028.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P028", DBNull.Value);
                }
                if (P029.HasValue)
                {
				cmd.Parameters.AddWithValue("@P029",	P029.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P029", DBNull.Value);
                }
                if (P030.HasValue)
                {
				cmd.Parameters.AddWithValue("@P030",	P030.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P030", DBNull.Value);
                }
                if (P031.HasValue)
                {
				cmd.Parameters.AddWithValue("@P031",	P031.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P031", DBNull.Value);
                }
                if (P032.HasValue)
                {
				cmd.Parameters.AddWithValue("@P032",	P032.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P032", DBNull.Value);
                }
                if (P033.HasValue)
                {
				cmd.Parameters.AddWithValue("@P033",	P033.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P033", DBNull.Value);
                }
                if (P034.HasValue)
                {
				cmd.Parameters.AddWithValue("@P034",	P034.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P034", DBNull.Value);
                }
                if (P035.HasValue)
                {
				cmd.Parameters.AddWithValue("@P035",	P035.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P035", DBNull.Value);
                }
                if (P036.HasValue)
                {
				cmd.Parameters.AddWithValue("@P036",	P036.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P036", DBNull.Value);
                }
                if (P037.HasValue)
                {
				cmd.Parameters.AddWithValue("@P037",	P037.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P037", DBNull.Value);
                }
                if (P038.HasValue)
                {
				cmd.Parameters.AddWithValue("@P038",	P038.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P038", DBNull.Value);
                }
                if (P039.HasValue)
                {
				cmd.Parameters.AddWithValue("@P039",	P039.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P039", DBNull.Value);
                }
                if (P040.HasValue)
                {
				cmd.Parameters.AddWithValue("@P040",	P040.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P040", DBNull.Value);
                }
                if (P041.HasValue)
                {
				cmd.Parameters.AddWithValue("@P041",	P041.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P041", DBNull.Value);
                }
                if (P042.HasValue)
                {
				cmd.Parameters.AddWithValue("@P042",	P042.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P042", DBNull.Value);
                }
                if (P043.HasValue)
                {
				cmd.Parameters.AddWithValue("@P043",	P043.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P043", DBNull.Value);
                }
                if (P044.HasValue)
                {
				cmd.Parameters.AddWithValue("@P044",	P044.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P044", DBNull.Value);
                }
                if (P045.HasValue)
                {
				cmd.Parameters.AddWithValue("@P045",	P045.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P045", DBNull.Value);
                }
                if (P046.HasValue)
                {
				cmd.Parameters.AddWithValue("@P046",	P046.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P046", DBNull.Value);
                }
                if (P047.HasValue)
                {
				cmd.Parameters.AddWithValue("@P047",	P047.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P047", DBNull.Value);
                }
                if (P048.HasValue)
                {
				cmd.Parameters.AddWithValue("@P048",	P048.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P048", DBNull.Value);
                }
                if (P049.HasValue)
                {
				cmd.Parameters.AddWithValue("@P049",	P049.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P049", DBNull.Value);
                }
                if (P050.HasValue)
                {
				cmd.Parameters.AddWithValue("@P050",	P050.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P050", DBNull.Value);
                }
                if (P051.HasValue)
                {
				cmd.Parameters.AddWithValue("@P051",	P051.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P051", DBNull.Value);
                }
                if (P052.HasValue)
                {
				cmd.Parameters.AddWithValue("@P052",	P052.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P052", DBNull.Value);
                }
                if (P053.HasValue)
                {
				cmd.Parameters.AddWithValue("@P053",	P053.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P053", DBNull.Value);
                }
                if (P054.HasValue)
                {
				cmd.Parameters.AddWithValue("@P054",	P054.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P054", DBNull.Value);
                }
                if (P055.HasValue)
                {
				cmd.Parameters.AddWithValue("@P055",	P055.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P055", DBNull.Value);
                }
                if (P056.HasValue)
                {
				cmd.Parameters.AddWithValue("@P056",	P056.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P056", DBNull.Value);
                }
                if (P057.HasValue)
                {
				cmd.Parameters.AddWithValue("@P057",	P057.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P057", DBNull.Value);
                }
                if (P058.HasValue)
                {
				cmd.Parameters.AddWithValue("@P058",	P058.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P058", DBNull.Value);
                }
                if (P059.HasValue)
                {
				cmd.Parameters.AddWithValue("@P059",	P059.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P059", DBNull.Value);
                }
                if (P060.HasValue)
                {
				cmd.Parameters.AddWithValue("@P060",	P060.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P060", DBNull.Value);
                }
                if (P061.HasValue)
                {
				cmd.Parameters.AddWithValue("@P061",	P061.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P061", DBNull.Value);
                }
                if (P062.HasValue)
                {
				cmd.Parameters.AddWithValue("@P062",	P062.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P062", DBNull.Value);
                }
                if (P063.HasValue)
                {
				cmd.Parameters.AddWithValue("@P063",	P063.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P063", DBNull.Value);
                }
                if (P064.HasValue)
                {
				cmd.Parameters.AddWithValue("@P064",	P064.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P064", DBNull.Value);
                }
                if (P065.HasValue)
                {
				cmd.Parameters.AddWithValue("@P065",	P065.Value	);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@P065", DBNull.Value);
                }
				// P066 to P071 are plain bools, sent as bit 1 or 0. The caller cannot set them to
				// NULL through this method.
				cmd.Parameters.AddWithValue("@P066",	P066	);
				cmd.Parameters.AddWithValue("@P067",	P067	);
				cmd.Parameters.AddWithValue("@P068",	P068	);
				cmd.Parameters.AddWithValue("@P069",	P069	);
				cmd.Parameters.AddWithValue("@P070",	P070	);
				cmd.Parameters.AddWithValue("@P071",	P071	);
				// P072, P073 and P075 follow the same null-to-DBNull rule as the earlier strings.
				cmd.Parameters.AddWithValue("@P072",	(object)P072 ?? DBNull.Value	);
				cmd.Parameters.AddWithValue("@P073",	(object)P073 ?? DBNull.Value	);
				cmd.Parameters.AddWithValue("@P075",	(object)P075 ?? DBNull.Value	);
				// P076 and data_ins are non-nullable DateTime values sent as SQL datetime. A
				// default DateTime falls outside that type's range, and the call then throws
				// instead of storing it.
				cmd.Parameters.AddWithValue("@P076",	P076	);
				cmd.Parameters.AddWithValue("@data_ins",data_ins);

                // The UPDATE produces no rows. ExecuteReader still runs the statement, and Read
                // simply returns false.
                using (SqlDataReader dr = cmd.ExecuteReader()) { dr.Read(); dr.Close(); }
			}
        }


        /// <summary>
        /// Works like VAT_12_lst but reads dbo.DekVat_13, again without a transaction. An unmatched
        /// dekvat_id gives an empty table.
        /// </summary>
        public static DataTable VAT_13_lst(ZenriBex.RalberiaSQLConnection connection, long dekvat_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM dbo.DekVat_13 WHERE dekvat_id = @dekvat_id";
                cmd.Parameters.AddWithValue("@dekvat_id", dekvat_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd)) { da.Fill(dt); }

                return dt;
            }
        }
    }
}
