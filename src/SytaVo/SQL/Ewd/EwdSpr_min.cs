/*
 * Wraps a set of SQL Server stored procedures: each method builds a SqlCommand whose CommandText
 * equals the method's own name, fills its parameters from the arguments and runs it. The
 * write-style methods (pEwdSpr, pEwdSpr_okres_vat, pEwdSpr_del, pEwdSpr_ksi, pEwdSpr_ksi_undo and
 * pEwdSprAtrJPK) run inside the caller's SqlTransaction. They drain a one-row reader and hand back
 * the procedure's @blad code and @info text through ref arguments, leaving commit or rollback to
 * the caller. The list and report methods run with no transaction and return a fresh DataTable
 * filled by SqlDataAdapter, while rEwdSprDok fills a DataSet the caller owns. No state is shared
 * between calls, and every command is created and disposed within its own method.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using ZenriBex;

using SytaVo.SQL.Typy;

namespace SytaVo.SQL.Ewd
{
	/// <summary>
	/// Stateless holder of static procedure wrappers; with no access modifier it is internal to its
	/// assembly.
	/// </summary>
	class EwdSpr
	{
		public static void pEwdSpr(
			RalberiaSQLConnection connection, 
			SqlTransaction transakcja, 
			ref Int64 ewdnag_id, 
			Int64 dokspr_id, 
			Int64 rodzaj_id, 
			bool czy_detal, 
			bool czy_fv_paragon, 
			bool czy_fvwdr, 
			String symbol, 
			DateTime data_spr, 
			DateTime data_wys, 
			Int64 platnosc_typ_id, 
			DateTime data_pla, 
			Int64 kasa_id, 
			Int64 kontrahent_id, 
			String kontrahent_nazwa, 
			String kontrahent_adres, 
			String kontrahent_nip, 
			String kontrahent_pesel, 
			bool czy_vat_zd,
            bool czy_split_payment,
            decimal split_netto,
            decimal split_vat,
            decimal split_brutto,
			DDokEwdSpr dEwdSpr,
			Int64 usr_id, 
			String usr_ins, 
			ref Int16 blad, 
			ref String info)
		{
			// Disposing the command here releases it even if ExecuteReader throws; in that case
			// the ref arguments keep their old values, because the copy-back at the end is never
			// reached.
			using (SqlCommand polecenie = connection.CreateCommand())
			{

				// With CommandType StoredProcedure, SqlClient sends an RPC call that binds
				// parameters by name, so the order of the Add calls below does not matter, but
				// every name must match the procedure's declaration.
				polecenie.CommandType = System.Data.CommandType.StoredProcedure;
				polecenie.CommandText = "pEwdSpr";
				// When the connection has a pending local transaction, SqlClient runs a command
				// only if that transaction is assigned to it; transakcja must belong to this same
				// connection.
				polecenie.Transaction = transakcja;
				// InputOutput makes SqlClient both send this value and read back the procedure's
				// final @ewdnag_id; AddWithValue infers bigint from the Int64.
				polecenie.Parameters.AddWithValue("@ewdnag_id", ewdnag_id).Direction = ParameterDirection.InputOutput;
				polecenie.Parameters.AddWithValue("@dokspr_id", dokspr_id);
				polecenie.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				polecenie.Parameters.AddWithValue("@czy_detal", czy_detal);
				polecenie.Parameters.AddWithValue("@czy_fv_paragon", czy_fv_paragon);
				polecenie.Parameters.AddWithValue("@czy_fvwdr", czy_fvwdr);
				// String arguments go through AddWithValue unchanged. A parameter whose Value is a
				// null reference is not sent at all, rather than being sent as SQL NULL, which is
				// why the nullable arguments in later methods are mapped to DBNull.Value
				// explicitly.
				polecenie.Parameters.AddWithValue("@symbol", symbol);
				polecenie.Parameters.AddWithValue("@data_spr", data_spr);
				polecenie.Parameters.AddWithValue("@data_wys", data_wys);
				polecenie.Parameters.AddWithValue("@platnosc_typ_id", platnosc_typ_id);
				polecenie.Parameters.AddWithValue("@data_pla", data_pla);
				polecenie.Parameters.AddWithValue("@kasa_id", kasa_id);
				polecenie.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
				polecenie.Parameters.AddWithValue("@kontrahent_nazwa", kontrahent_nazwa);
				polecenie.Parameters.AddWithValue("@kontrahent_adres", kontrahent_adres);
				polecenie.Parameters.AddWithValue("@kontrahent_nip", kontrahent_nip);
				polecenie.Parameters.AddWithValue("@kontrahent_pesel", kontrahent_pesel);
				polecenie.Parameters.AddWithValue("@czy_vat_zd", czy_vat_zd);
                polecenie.Parameters.AddWithValue("@czy_split_payment", czy_split_payment);
                // AddWithValue infers decimal precision and scale from each value, so 123.45m goes
                // out as decimal(5,2), and the server converts it to the type the procedure
                // declares.
                polecenie.Parameters.AddWithValue("@split_netto", split_netto);
                polecenie.Parameters.AddWithValue("@split_vat", split_vat);
                polecenie.Parameters.AddWithValue("@split_brutto", split_brutto);
				// The table-valued parameter is attached only when it has at least one row. For
				// null or an empty collection it is left out, and SQL Server then gives the
				// procedure the implicit default of a table-valued parameter, an empty table.
				if (dEwdSpr != null && dEwdSpr.Count > 0) 
				{
					SqlParameter parametr = polecenie.Parameters.AddWithValue("@dEwdSpr", dEwdSpr);
					// TypeName must name the user-defined table type on the server exactly, and
					// Structured tells SqlClient to stream the rows as that type instead of
					// inferring a scalar type from the value.
					parametr.TypeName = "dbo.dDokEwdSpr";
					parametr.SqlDbType = SqlDbType.Structured;
				}
				polecenie.Parameters.AddWithValue("@usr_id", usr_id);
				polecenie.Parameters.AddWithValue("@usr_ins", usr_ins);
				// Output only: the server supplies @blad, and nothing of the caller's blad is
				// sent.
				polecenie.Parameters.Add("@blad", SqlDbType.SmallInt);
				polecenie.Parameters["@blad"].Direction = ParameterDirection.Output;
				// String output parameters need an explicit size; with 250 here, any longer text
				// from the procedure comes back in info cut to 250 characters.
				polecenie.Parameters.Add("@info", SqlDbType.VarChar, 250);
				polecenie.Parameters["@info"].Direction = ParameterDirection.Output;

				// A reader is used although no rows are consumed. The single Read advances past at
				// most the first row and its result is not checked, and Close discards whatever
				// else the procedure returns.
				using (SqlDataReader reader = polecenie.ExecuteReader())
				{
					reader.Read();
					// Output parameter values are filled in only once the reader is closed, so
					// this Close has to come before the reads below.
					reader.Close();
				}

				// These direct casts expect non-NULL outputs. If the procedure leaves @ewdnag_id,
				// @blad or @info as NULL, Value is DBNull and the cast throws
				// InvalidCastException; ewdnag_id may already have been overwritten if only a
				// later output is NULL.
				ewdnag_id = (Int64)polecenie.Parameters["@ewdnag_id"].Value;
				blad = (Int16)polecenie.Parameters["@blad"].Value;
				info = (String)polecenie.Parameters["@info"].Value;
			}
		}

        /// <summary>
        /// Passes one header id and a period id to pEwdSpr_okres_vat in the caller's transaction.
        /// It returns only the blad and info pair; unlike pEwdSpr, no id is read back.
        /// </summary>
        public static void pEwdSpr_okres_vat(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            Int64 ewdnag_id,
            Int64 okres_id,
            String usr_ins,
            ref Int16 blad,
            ref String info)
        {

            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = System.Data.CommandType.StoredProcedure;
                polecenie.CommandText = "pEwdSpr_okres_vat";
                polecenie.Transaction = transakcja;
                // Sent as a plain input, so any change the procedure makes to @ewdnag_id stays on
                // the server.
                polecenie.Parameters.AddWithValue("@ewdnag_id", ewdnag_id);
                polecenie.Parameters.AddWithValue("@okres_id", okres_id);
                polecenie.Parameters.AddWithValue("@usr_ins", usr_ins);
                polecenie.Parameters.Add("@blad", SqlDbType.SmallInt);
                polecenie.Parameters["@blad"].Direction = ParameterDirection.Output;
                polecenie.Parameters.Add("@info", SqlDbType.VarChar, 250);
                polecenie.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = polecenie.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                // Read after the using block has closed the reader, for the same output-parameter
                // reason as in pEwdSpr; NULL outputs make these casts throw.
                blad = (Int16)polecenie.Parameters["@blad"].Value;
                info = (String)polecenie.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Calls pEwdSpr_del for one header id together with its symbol; tryb is forwarded as a
        /// smallint and only the procedure gives it meaning. A refused deletion is reported only
        /// through blad and info, while a SQL error raised by the procedure surfaces as
        /// SqlException from ExecuteReader.
        /// </summary>
        public static void pEwdSpr_del(
                RalberiaSQLConnection connection, 
                SqlTransaction transakcja, 
                Int64 ewdnag_id, 
                String symbol, 
                Int16 tryb,
                Int64 usr_id,
                String usr_del,
                ref Int16 blad, 
                ref String info)
		{
			using (SqlCommand polecenie = connection.CreateCommand())
			{
				polecenie.CommandType = System.Data.CommandType.StoredProcedure;
				polecenie.CommandText = "pEwdSpr_del";
				polecenie.Transaction = transakcja;
				polecenie.Parameters.AddWithValue("@ewdnag_id", ewdnag_id);
				polecenie.Parameters.AddWithValue("@symbol", symbol);
				// AddWithValue infers smallint from Int16, so tryb reaches the procedure without
				// conversion.
				polecenie.Parameters.AddWithValue("@tryb", tryb);
                polecenie.Parameters.AddWithValue("@usr_id", usr_id);
                polecenie.Parameters.AddWithValue("@usr_del", usr_del);
				polecenie.Parameters.Add("@blad", SqlDbType.SmallInt);
				polecenie.Parameters["@blad"].Direction = ParameterDirection.Output;
				polecenie.Parameters.Add("@info", SqlDbType.VarChar, 250);
				polecenie.Parameters["@info"].Direction = ParameterDirection.Output;

				using (SqlDataReader reader = polecenie.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}

				// Both outputs are read only after the reader is closed; callers see the
				// procedure's verdict here, not through an exception.
				blad = (Int16)polecenie.Parameters["@blad"].Value;
				info = (String)polecenie.Parameters["@info"].Value;
			}
		}

        public static void pEwdSpr_ksi(
            RalberiaSQLConnection connection, 
            SqlTransaction transakcja, 
            DDane DokNag,
            Int64 usr_id,
            String usr_ins,
            ref Int16 blad,
            ref String info)
        {
            using (SqlCommand polecenie = connection.CreateCommand())
            {
                // 300 seconds replaces SqlCommand's 30-second default. When it expires, SqlClient
                // throws a SqlException and blad and info keep their old values.
                polecenie.CommandTimeout = 300; // *** v2.0.11 20022014 Dodany parametr - limit czasu
                polecenie.CommandType = System.Data.CommandType.StoredProcedure;
                polecenie.CommandText = "pEwdSpr_ksi";
                polecenie.Transaction = transakcja;
                // With null or empty DokNag the parameter is left out, and the procedure receives
                // an empty dbo.dDane table.
                if (DokNag != null && DokNag.Count > 0)
                {
                    SqlParameter parametr = polecenie.Parameters.AddWithValue("@DokNag", DokNag);
                    parametr.TypeName = "dbo.dDane";
                    parametr.SqlDbType = SqlDbType.Structured;
                }
                polecenie.Parameters.AddWithValue("@usr_id", usr_id);
                polecenie.Parameters.AddWithValue("@usr_ins", usr_ins);
                // InputOutput seeded with the caller's blad; smallint is inferred from the Int16,
                // which matches the explicit SmallInt used for @blad elsewhere.
                polecenie.Parameters.AddWithValue("@blad", blad).Direction = ParameterDirection.InputOutput;
                polecenie.Parameters.Add("@info", SqlDbType.VarChar, 250);
                polecenie.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = polecenie.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                // If the procedure never assigns @blad, the value read back is the one the caller
                // passed in.
                blad = (Int16)polecenie.Parameters["@blad"].Value;
                info = (String)polecenie.Parameters["@info"].Value;
            }
        }

        public static void pEwdSpr_ksi_undo(
            RalberiaSQLConnection connection, 
            SqlTransaction transakcja, 
            DDane DokNag,
            Int64 usr_id,
            String usr_ins,
            ref Int16 blad, 
            ref String info)
        {

            using (SqlCommand polecenie = connection.CreateCommand())
            {
                // Same 300-second limit as pEwdSpr_ksi, because the same set of headers goes
                // through in one call.
                polecenie.CommandTimeout = 300; // *** v2.0.11 20022014 Dodany parametr - limit czasu
                polecenie.CommandType = System.Data.CommandType.StoredProcedure;
                polecenie.CommandText = "pEwdSpr_ksi_undo";
                polecenie.Transaction = transakcja;
                if (DokNag != null && DokNag.Count > 0)
                {
                    SqlParameter parametr = polecenie.Parameters.AddWithValue("@DokNag", DokNag);
                    parametr.TypeName = "dbo.dDane";
                    parametr.SqlDbType = SqlDbType.Structured;
                }
                polecenie.Parameters.AddWithValue("@usr_id", usr_id);
                polecenie.Parameters.AddWithValue("@usr_ins", usr_ins);
                // Seeded from the caller's blad, as in pEwdSpr_ksi; if the procedure leaves it
                // untouched, that value comes back unchanged.
                polecenie.Parameters.AddWithValue("@blad", blad).Direction = ParameterDirection.InputOutput;
                polecenie.Parameters.Add("@info", SqlDbType.VarChar, 250);
                polecenie.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = polecenie.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                blad = (Int16)polecenie.Parameters["@blad"].Value;
                info = (String)polecenie.Parameters["@info"].Value;
            }

        }

        /// <summary>
        /// Sends czy_vat_marza, gtu, odp and ods to pEwdSprAtrJPK together with the rows in
        /// dEwdSpr, which here are typed as dbo.dDane rather than the dbo.dDokEwdSpr that pEwdSpr
        /// uses. Any nullable argument without a value is sent as SQL NULL, so the procedure can
        /// tell "not given" from a real value.
        /// </summary>
        public static void pEwdSprAtrJPK(
        RalberiaSQLConnection connection,
        SqlTransaction transakcja,
        DDane dEwdSpr,
        Boolean? czy_vat_marza,
        Int64? gtu,
        Int64? odp,
        Int64? ods,
        String usr_ins,
        ref Int16 blad,
        ref String info)
        {

            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = System.Data.CommandType.StoredProcedure;
                polecenie.CommandText = "pEwdSprAtrJPK";
                polecenie.Transaction = transakcja;
                if (dEwdSpr != null && dEwdSpr.Count > 0)
                {
                    SqlParameter parametr = polecenie.Parameters.AddWithValue("@dEwdSpr", dEwdSpr);
                    parametr.TypeName = "dbo.dDane";
                    parametr.SqlDbType = SqlDbType.Structured;
                }
                // A Nullable with no value boxes to a null reference, which AddWithValue would
                // leave unsent, so the else branch sends DBNull.Value and the parameter always
                // reaches the procedure. Example: gtu = null sends @gtu as NULL, while gtu = 5
                // sends bigint 5.
                if (czy_vat_marza.HasValue) polecenie.Parameters.AddWithValue("@czy_vat_marza", czy_vat_marza); else polecenie.Parameters.AddWithValue("@czy_vat_marza", DBNull.Value);
                if (gtu.HasValue) polecenie.Parameters.AddWithValue("@gtu", gtu); else polecenie.Parameters.AddWithValue("@gtu", DBNull.Value);
                if (odp.HasValue) polecenie.Parameters.AddWithValue("@odp", odp); else polecenie.Parameters.AddWithValue("@odp", DBNull.Value);
                if (ods.HasValue) polecenie.Parameters.AddWithValue("@ods", ods); else polecenie.Parameters.AddWithValue("@ods", DBNull.Value);
                polecenie.Parameters.AddWithValue("@usr_ins", usr_ins);
                polecenie.Parameters.Add("@blad", SqlDbType.SmallInt);
                polecenie.Parameters["@blad"].Direction = ParameterDirection.Output;
                polecenie.Parameters.Add("@info", SqlDbType.VarChar, 250);
                polecenie.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = polecenie.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                blad = (Int16)polecenie.Parameters["@blad"].Value;
                info = (String)polecenie.Parameters["@info"].Value;
            }

        }

		/// <summary>
		/// Returns the result of pEwdSpr_lst as a new DataTable. Nullable dates and flags become
		/// SQL NULL when absent, whereas the Int64 ids, czy_waluta, gtu, odp and ods are always
		/// sent as given, so any "no filter" meaning of a particular number is decided by the
		/// procedure.
		/// </summary>
		public static DataTable pEwdSpr_lst(
			RalberiaSQLConnection connection, 
			Int64 ewdnag_id, 
			Int64 okres_id, 
            DateTime? data_ewd_od,
            DateTime? data_ewd_do,
            DateTime? data_spr_od,
            DateTime? data_spr_do,
            DateTime? data_wys_od,
            DateTime? data_wys_do,
            Int64 typ_rej_id,
            Int64 typ_vat_id,
            Int64 opis_id,
            Int64 typ_id,
            Int64 typ_ksi_id,
            Boolean? czy_dokwew,
            Boolean czy_waluta,
            Boolean? czy_detal,
            Boolean? czy_fv_paragon,
            Boolean? czy_fvwdr,
            Boolean? czy_vat,
            Boolean? czy_vat_ue,
            Boolean? czy_jpk,
            Boolean? czy_vat_marza,
            Int64 gtu,
            Int64 odp,
            Int64 ods)
		{
			// Created up front, so the caller gets a DataTable rather than null even when the
			// procedure returns no rows.
			DataTable dt = new DataTable();

			using (SqlCommand polecenie = connection.CreateCommand())
			{
				// No Transaction is set, so the connection must have no pending local transaction,
				// or SqlClient refuses to run the command.
				polecenie.CommandType = System.Data.CommandType.StoredProcedure;
				polecenie.CommandText = "pEwdSpr_lst";
				polecenie.Parameters.AddWithValue("@ewdnag_id", ewdnag_id);
				polecenie.Parameters.AddWithValue("@okres_id", okres_id);
                // Each date bound is independent: passing only data_ewd_od sends a lower bound
                // with @data_ewd_do as NULL, and the procedure decides what a NULL upper bound
                // means.
                if (data_ewd_od.HasValue) polecenie.Parameters.AddWithValue("@data_ewd_od", data_ewd_od); else polecenie.Parameters.AddWithValue("@data_ewd_od", DBNull.Value);
                if (data_ewd_do.HasValue) polecenie.Parameters.AddWithValue("@data_ewd_do", data_ewd_do); else polecenie.Parameters.AddWithValue("@data_ewd_do", DBNull.Value);
                if (data_spr_od.HasValue) polecenie.Parameters.AddWithValue("@data_spr_od", data_spr_od); else polecenie.Parameters.AddWithValue("@data_spr_od", DBNull.Value);
                if (data_spr_do.HasValue) polecenie.Parameters.AddWithValue("@data_spr_do", data_spr_do); else polecenie.Parameters.AddWithValue("@data_spr_do", DBNull.Value);
                if (data_wys_od.HasValue) polecenie.Parameters.AddWithValue("@data_wys_od", data_wys_od); else polecenie.Parameters.AddWithValue("@data_wys_od", DBNull.Value);
                if (data_wys_do.HasValue) polecenie.Parameters.AddWithValue("@data_wys_do", data_wys_do); else polecenie.Parameters.AddWithValue("@data_wys_do", DBNull.Value);
                polecenie.Parameters.AddWithValue("@typ_rej_id", typ_rej_id);
                polecenie.Parameters.AddWithValue("@typ_vat_id", typ_vat_id);
                polecenie.Parameters.AddWithValue("@opis_id", opis_id);
                polecenie.Parameters.AddWithValue("@typ_id", typ_id);
                polecenie.Parameters.AddWithValue("@typ_ksi_id", typ_ksi_id);
                if (czy_dokwew.HasValue) polecenie.Parameters.AddWithValue("@czy_dokwew", czy_dokwew); else polecenie.Parameters.AddWithValue("@czy_dokwew", DBNull.Value);
                // czy_waluta is a plain bool here and cannot be left unset, unlike the three-state
                // Boolean? flags around it.
                polecenie.Parameters.AddWithValue("@czy_waluta", czy_waluta);
                if (czy_detal.HasValue) polecenie.Parameters.AddWithValue("@czy_detal", czy_detal); else polecenie.Parameters.AddWithValue("@czy_detal", DBNull.Value);
                if (czy_fv_paragon.HasValue) polecenie.Parameters.AddWithValue("@czy_fv_paragon", czy_fv_paragon); else polecenie.Parameters.AddWithValue("@czy_fv_paragon", DBNull.Value);
                if (czy_fvwdr.HasValue) polecenie.Parameters.AddWithValue("@czy_fvwdr", czy_fvwdr); else polecenie.Parameters.AddWithValue("@czy_fvwdr", DBNull.Value);
                if (czy_vat.HasValue) polecenie.Parameters.AddWithValue("@czy_vat", czy_vat); else polecenie.Parameters.AddWithValue("@czy_vat", DBNull.Value);
                if (czy_vat_ue.HasValue) polecenie.Parameters.AddWithValue("@czy_vat_ue", czy_vat_ue); else polecenie.Parameters.AddWithValue("@czy_vat_ue", DBNull.Value);
                if (czy_jpk.HasValue) polecenie.Parameters.AddWithValue("@czy_jpk", czy_jpk); else polecenie.Parameters.AddWithValue("@czy_jpk", DBNull.Value);
                if (czy_vat_marza.HasValue) polecenie.Parameters.AddWithValue("@czy_vat_marza", czy_vat_marza); else polecenie.Parameters.AddWithValue("@czy_vat_marza", DBNull.Value);
                // Unlike in rEwdSpr, gtu, odp and ods are non-nullable here and always go out as
                // bigint values.
                polecenie.Parameters.AddWithValue("@gtu", gtu);
                polecenie.Parameters.AddWithValue("@odp", odp);
                polecenie.Parameters.AddWithValue("@ods", ods);

				// Fill opens the connection if it is closed and then puts it back in its earlier
				// state, and it builds the columns of dt from the first result set.
				using (SqlDataAdapter adapter = new SqlDataAdapter(polecenie))
					adapter.Fill(dt);
			}
			return dt;
		}

		/// <summary>
		/// Returns the rows that pEwdSpr_lst_poz yields for a single ewdnag_id as a new DataTable,
		/// with the same no-transaction precondition as pEwdSpr_lst.
		/// </summary>
		public static DataTable pEwdSpr_lst_poz(
			RalberiaSQLConnection connection, 
			Int64 ewdnag_id)
		{
			DataTable dt = new DataTable();

			using (SqlCommand polecenie = connection.CreateCommand())
			{
				polecenie.CommandType = System.Data.CommandType.StoredProcedure;
				polecenie.CommandText = "pEwdSpr_lst_poz";
				polecenie.Parameters.AddWithValue("@ewdnag_id", ewdnag_id);

				using (SqlDataAdapter adapter = new SqlDataAdapter(polecenie))
					adapter.Fill(dt);
			}
			return dt;
		}

        /// <summary>
        /// Returns the result of pEwdSpr_lst_poz_sum for the filters of pEwdSpr_lst without the
        /// header id and the spr and wys date ranges. It adds two optional tables: dEwdNag as
        /// dbo.dDane and dEwdPoz as dbo.dDokEwdSpr, the row type that pEwdSpr writes with.
        /// </summary>
        public static DataTable pEwdSpr_lst_poz_sum(
            RalberiaSQLConnection connection,
            Int64 okres_id,
            DateTime? data_ewd_od,
            DateTime? data_ewd_do,
            Int64 typ_rej_id,
            Int64 typ_vat_id,
            Int64 opis_id,
            Int64 typ_id,
            Int64 typ_ksi_id,
            Boolean? czy_dokwew,
            Boolean czy_waluta,
            Boolean? czy_detal,
            Boolean? czy_fv_paragon,
            Boolean? czy_fvwdr,
            Boolean? czy_vat,
            Boolean? czy_vat_ue,
            Boolean? czy_jpk,
            Boolean? czy_vat_marza,
            Int64 gtu,
            Int64 odp,
            Int64 ods,
            DDane dEwdNag,
            DDokEwdSpr dEwdPoz)
        {
            DataTable dt = new DataTable();

            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = System.Data.CommandType.StoredProcedure;
                polecenie.CommandText = "pEwdSpr_lst_poz_sum";
                polecenie.Parameters.AddWithValue("@okres_id", okres_id);
                if (data_ewd_od.HasValue) polecenie.Parameters.AddWithValue("@data_ewd_od", data_ewd_od); else polecenie.Parameters.AddWithValue("@data_ewd_od", DBNull.Value);
                if (data_ewd_do.HasValue) polecenie.Parameters.AddWithValue("@data_ewd_do", data_ewd_do); else polecenie.Parameters.AddWithValue("@data_ewd_do", DBNull.Value);
                polecenie.Parameters.AddWithValue("@typ_rej_id", typ_rej_id);
                polecenie.Parameters.AddWithValue("@typ_vat_id", typ_vat_id);
                polecenie.Parameters.AddWithValue("@opis_id", opis_id);
                polecenie.Parameters.AddWithValue("@typ_id", typ_id);
                polecenie.Parameters.AddWithValue("@typ_ksi_id", typ_ksi_id);
                if (czy_dokwew.HasValue) polecenie.Parameters.AddWithValue("@czy_dokwew", czy_dokwew); else polecenie.Parameters.AddWithValue("@czy_dokwew", DBNull.Value);
                polecenie.Parameters.AddWithValue("@czy_waluta", czy_waluta);
                if (czy_detal.HasValue) polecenie.Parameters.AddWithValue("@czy_detal", czy_detal); else polecenie.Parameters.AddWithValue("@czy_detal", DBNull.Value);
                if (czy_fv_paragon.HasValue) polecenie.Parameters.AddWithValue("@czy_fv_paragon", czy_fv_paragon); else polecenie.Parameters.AddWithValue("@czy_fv_paragon", DBNull.Value);
                if (czy_fvwdr.HasValue) polecenie.Parameters.AddWithValue("@czy_fvwdr", czy_fvwdr); else polecenie.Parameters.AddWithValue("@czy_fvwdr", DBNull.Value);
                if (czy_vat.HasValue) polecenie.Parameters.AddWithValue("@czy_vat", czy_vat); else polecenie.Parameters.AddWithValue("@czy_vat", DBNull.Value);
                if (czy_vat_ue.HasValue) polecenie.Parameters.AddWithValue("@czy_vat_ue", czy_vat_ue); else polecenie.Parameters.AddWithValue("@czy_vat_ue", DBNull.Value);
                if (czy_jpk.HasValue) polecenie.Parameters.AddWithValue("@czy_jpk", czy_jpk); else polecenie.Parameters.AddWithValue("@czy_jpk", DBNull.Value);
                if (czy_vat_marza.HasValue) polecenie.Parameters.AddWithValue("@czy_vat_marza", czy_vat_marza); else polecenie.Parameters.AddWithValue("@czy_vat_marza", DBNull.Value);
                polecenie.Parameters.AddWithValue("@gtu", gtu);
                polecenie.Parameters.AddWithValue("@odp", odp);
                polecenie.Parameters.AddWithValue("@ods", ods);
                // Each table is attached only when it has rows. Either one may be left out on its
                // own, and the procedure then sees an empty table in its place.
                if (dEwdNag != null && dEwdNag.Count > 0)
                {
                    SqlParameter parametr = polecenie.Parameters.AddWithValue("@dEwdNag", dEwdNag);
                    parametr.TypeName = "dbo.dDane";
                    parametr.SqlDbType = SqlDbType.Structured;
                }
                if (dEwdPoz != null && dEwdPoz.Count > 0)
                {
                    // This block is a separate scope, so the name parametr can be reused from the
                    // block above.
                    SqlParameter parametr = polecenie.Parameters.AddWithValue("@dEwdPoz", dEwdPoz);
                    parametr.TypeName = "dbo.dDokEwdSpr";
                    parametr.SqlDbType = SqlDbType.Structured;
                }

                using (SqlDataAdapter adapter = new SqlDataAdapter(polecenie))
                    adapter.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Report query over rEwdSpr. Compared with pEwdSpr_lst_poz_sum, it drops czy_waluta and
        /// the row table, makes gtu, odp and ods nullable, and adds czy_jpk_atr, which is always
        /// sent.
        /// </summary>
        public static DataTable rEwdSpr(
            RalberiaSQLConnection connection, 
            Int64 okres_id,
            DateTime? data_ewd_od,
            DateTime? data_ewd_do,
            Int64 typ_rej_id,
            Int64 typ_vat_id,
            Int64 opis_id,
            Int64 typ_id,
            Int64 typ_ksi_id,
            Boolean? czy_dokwew,
            Boolean? czy_detal,
            Boolean? czy_fv_paragon,
            Boolean? czy_fvwdr,
            Boolean? czy_vat,
            Boolean? czy_vat_ue,
            Boolean? czy_jpk,
            Boolean? czy_vat_marza,
            Int64? gtu,
            Int64? odp,
            Int64? ods,
            Boolean czy_jpk_atr,
            DDane dEwdNag)
        {
            DataTable dt = new DataTable();

            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = System.Data.CommandType.StoredProcedure;
                polecenie.CommandText = "rEwdSpr";
                polecenie.Parameters.AddWithValue("@okres_id", okres_id);
                if (data_ewd_od.HasValue) polecenie.Parameters.AddWithValue("@data_ewd_od", data_ewd_od); else polecenie.Parameters.AddWithValue("@data_ewd_od", DBNull.Value);
                if (data_ewd_do.HasValue) polecenie.Parameters.AddWithValue("@data_ewd_do", data_ewd_do); else polecenie.Parameters.AddWithValue("@data_ewd_do", DBNull.Value);
                polecenie.Parameters.AddWithValue("@typ_rej_id", typ_rej_id);
                polecenie.Parameters.AddWithValue("@typ_vat_id", typ_vat_id);
                polecenie.Parameters.AddWithValue("@opis_id", opis_id);
                polecenie.Parameters.AddWithValue("@typ_id", typ_id);
                polecenie.Parameters.AddWithValue("@typ_ksi_id", typ_ksi_id);
                if (czy_dokwew.HasValue) polecenie.Parameters.AddWithValue("@czy_dokwew", czy_dokwew); else polecenie.Parameters.AddWithValue("@czy_dokwew", DBNull.Value);
                if (czy_detal.HasValue) polecenie.Parameters.AddWithValue("@czy_detal", czy_detal); else polecenie.Parameters.AddWithValue("@czy_detal", DBNull.Value);
                if (czy_fv_paragon.HasValue) polecenie.Parameters.AddWithValue("@czy_fv_paragon", czy_fv_paragon); else polecenie.Parameters.AddWithValue("@czy_fv_paragon", DBNull.Value);
                if (czy_fvwdr.HasValue) polecenie.Parameters.AddWithValue("@czy_fvwdr", czy_fvwdr); else polecenie.Parameters.AddWithValue("@czy_fvwdr", DBNull.Value);
                if (czy_vat.HasValue) polecenie.Parameters.AddWithValue("@czy_vat", czy_vat); else polecenie.Parameters.AddWithValue("@czy_vat", DBNull.Value);
                if (czy_vat_ue.HasValue) polecenie.Parameters.AddWithValue("@czy_vat_ue", czy_vat_ue); else polecenie.Parameters.AddWithValue("@czy_vat_ue", DBNull.Value);
                if (czy_jpk.HasValue) polecenie.Parameters.AddWithValue("@czy_jpk", czy_jpk); else polecenie.Parameters.AddWithValue("@czy_jpk", DBNull.Value);
                if (czy_vat_marza.HasValue) polecenie.Parameters.AddWithValue("@czy_vat_marza", czy_vat_marza); else polecenie.Parameters.AddWithValue("@czy_vat_marza", DBNull.Value);
                // gtu, odp and ods are Int64? here, so a missing value becomes SQL NULL; in the
                // list methods the same parameters can only carry a number.
                if (gtu.HasValue) polecenie.Parameters.AddWithValue("@gtu", gtu); else polecenie.Parameters.AddWithValue("@gtu", DBNull.Value);
                if (odp.HasValue) polecenie.Parameters.AddWithValue("@odp", odp); else polecenie.Parameters.AddWithValue("@odp", DBNull.Value);
                if (ods.HasValue) polecenie.Parameters.AddWithValue("@ods", ods); else polecenie.Parameters.AddWithValue("@ods", DBNull.Value);
                polecenie.Parameters.AddWithValue("@czy_jpk_atr", czy_jpk_atr);
                // The header table goes out only when it has rows; otherwise rEwdSpr receives an
                // empty dbo.dDane table.
                if (dEwdNag != null && dEwdNag.Count > 0)
                {
                    SqlParameter parametr = polecenie.Parameters.AddWithValue("@dEwdNag", dEwdNag);
                    parametr.TypeName = "dbo.dDane";
                    parametr.SqlDbType = SqlDbType.Structured;
                }
                using (SqlDataAdapter adapter = new SqlDataAdapter(polecenie))
                    adapter.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Fills the caller's DataSet from rEwdSprDok for one header. Because it runs in
        /// transakcja, the procedure sees changes the caller has made but not yet committed.
        /// Nothing is returned; the results land in ds.
        /// </summary>
        public static void rEwdSprDok(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja, 
            Int64 ewdnag_id, 
            DataSet ds)
        {
            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = System.Data.CommandType.StoredProcedure;
                polecenie.CommandText = "rEwdSprDok";
                polecenie.Transaction = transakcja;
                polecenie.Parameters.AddWithValue("@ewdnag_id", ewdnag_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(polecenie))
                {
                    // The adapter names the first result set "Table", and this mapping stores it
                    // in ds as "dane", appending to an existing table of that name. Any further
                    // result sets keep the default names Table1, Table2 and so on.
                    adapter.TableMappings.Add("Table", "dane");
                    adapter.Fill(ds);
                }
            }
        }
	}
}
