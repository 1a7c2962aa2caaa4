/*
 * Wraps a family of pKsiKPiR and rKsiKPiR stored procedures that share one pattern. Each builds a
 * StoredProcedure command on the caller's connection, binds inputs by name and, where the
 * procedure reports status, declares @blad and @info as output parameters. It then executes and
 * copies those outputs into ref arguments. Writing methods take the caller's transaction, so their
 * work commits or rolls back with it. Read methods fill a DataTable, some inside a transaction and
 * some without. Status codes are not interpreted here: callers receive blad and info and act on
 * them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;
using SytaVo.SQL.Typy;


namespace SytaVo.SQL
{
    /// <summary>
    /// The class is stateless. Every member is static and builds its own command, so calls share
    /// nothing but the connection and transaction the caller passes in.
    /// </summary>
    class KPiR
    {
        #region public static void pKsiKPiR(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long kpir_id, long amo_id, long lista_id,  long dokspr_id, long dokzak_id, long ewdzak_id, DateTime data, string symbol,  long kontrahent_id, string kontrahent_nazwa, string kontrahent_adres, string kontrahent_nip,  string kontrahent_pesel, string opis, decimal przyspr, decimal przypoz, decimal zaktow,  decimal zakubo, decimal wydwyn, decimal wydpoz, decimal inne, decimal wydinw,  string wydinw_opis, string uwagi, string usr_ins, ref short blad, ref string info)
        /// <summary>
        /// Sends one entry's values to pKsiKPiR and reads back kpir_id, blad and info. kpir_id
        /// travels through a single InputOutput parameter, so the caller's variable is replaced by
        /// whatever the procedure leaves in it. Strings are bound without a DBNull substitute. A
        /// null string leaves Value null, which SqlClient sends as a request for the procedure's
        /// default, and the call fails if that parameter has none.
        /// </summary>
        public static void pKsiKPiR(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long kpir_id, long amo_id, long lista_id, 
            long dokspr_id, long dokzak_id, long ewdzak_id, DateTime data, string symbol, 
            long kontrahent_id, string kontrahent_nazwa, string kontrahent_adres, string kontrahent_nip, 
            string kontrahent_pesel, string opis, decimal przyspr, decimal przypoz, decimal zaktow, 
            decimal zakubo, decimal wydwyn, decimal wydpoz, decimal inne, decimal wydinw, 
            string wydinw_opis, string uwagi, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKsiKPiR";
                cmd.Transaction = transakcja;

                // AddWithValue returns the new parameter, so the direction is set on it inline.
                // The caller's kpir_id is what the procedure receives as input.
                cmd.Parameters.AddWithValue("@kpir_id", kpir_id).Direction = ParameterDirection.InputOutput;

                cmd.Parameters.AddWithValue("@amo_id", amo_id);
                cmd.Parameters.AddWithValue("@lista_id", lista_id);
                cmd.Parameters.AddWithValue("@dokspr_id", dokspr_id);
                cmd.Parameters.AddWithValue("@dokzak_id", dokzak_id);
                cmd.Parameters.AddWithValue("@ewdzak_id", ewdzak_id);
                cmd.Parameters.AddWithValue("@data", data);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                cmd.Parameters.AddWithValue("@kontrahent_nazwa", kontrahent_nazwa);
                cmd.Parameters.AddWithValue("@kontrahent_adres", kontrahent_adres);
                cmd.Parameters.AddWithValue("@kontrahent_nip", kontrahent_nip);
                cmd.Parameters.AddWithValue("@kontrahent_pesel", kontrahent_pesel);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@przyspr", przyspr);
                cmd.Parameters.AddWithValue("@przypoz", przypoz);
                cmd.Parameters.AddWithValue("@zaktow", zaktow);
                cmd.Parameters.AddWithValue("@zakubo", zakubo);
                cmd.Parameters.AddWithValue("@wydwyn", wydwyn);
                cmd.Parameters.AddWithValue("@wydpoz", wydpoz);
                // Parameters of a stored-procedure command are matched by name. Binding @wydinw
                // before @inne, against the signature's order, therefore has no effect.
                cmd.Parameters.AddWithValue("@wydinw", wydinw);
                cmd.Parameters.AddWithValue("@wydinw_opis", wydinw_opis);
                cmd.Parameters.AddWithValue("@inne", inne);
                cmd.Parameters.AddWithValue("@uwagi", uwagi);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                // @blad gets a type but no value because it is output-only. smallint matches the
                // short cast below.
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                // Variable-length output parameters need a size. A message longer than 250
                // characters arrives truncated to 250.
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Output parameter values are filled in only after the reader has been closed,
                // which is why they are read after this block and not inside it.
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                // The unboxing casts require the procedure to assign every output. A DBNull in any
                // of them throws InvalidCastException, and the ref arguments assigned before the
                // failing line keep their new values.
                kpir_id = (long)cmd.Parameters["@kpir_id"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion pKsiKPiR

        #region public static void pKsiKPiR_NrUp(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane DokNag, long usr_id, ref short blad, ref string info) 
        /// <summary>
        /// Passes a set of document rows to pKsiKPiR_NrUp as a table-valued parameter, together
        /// with usr_id, and returns the procedure's blad and info.
        /// </summary>
        public static void pKsiKPiR_NrUp(RalberiaSQLConnection connection, SqlTransaction transakcja, 
            DDane DokNag, long usr_id, ref short blad, ref string info) 
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKsiKPiR_NrUp";
                cmd.Transaction = transakcja;

                // A null or empty DokNag is not bound at all. The procedure then gets its default
                // for @DokNag, which for a table-valued parameter is an empty table.
                if (DokNag != null && DokNag.Count > 0)
                {
                    SqlParameter param = cmd.Parameters.AddWithValue("@DokNag", DokNag);
                    // A table-valued parameter needs both settings: TypeName must name the
                    // server's table type, and Structured makes SqlClient send the value as rows.
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = SqlDbType.Structured;
                }

                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion pKsiKPiR_NrUp

        #region public static void pKsiKPiR_del(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane DokNag, long usr_id, string usr_ins, ref short blad, ref string info)
        public static void pKsiKPiR_del(RalberiaSQLConnection connection, SqlTransaction transakcja, 
            DDane DokNag, long usr_id, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKsiKPiR_del";
                cmd.Transaction = transakcja;

                if (DokNag != null && DokNag.Count > 0)
                {
                    SqlParameter param = cmd.Parameters.AddWithValue("@DokNag", DokNag);
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = SqlDbType.Structured;
                }

                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion pKsiKPiR_del

        #region public static void pKsiKPiR_ksi(RalberiaSQLConnection connection, SqlTransaction transakcja, long okres_id,  long usr_id, string usr_ins, ref short blad, ref string info)
        /// <summary>
        /// Runs pKsiKPiR_ksi for one okres_id with no row set. Which rows it covers is decided
        /// inside the procedure.
        /// </summary>
        public static void pKsiKPiR_ksi(RalberiaSQLConnection connection, SqlTransaction transakcja, long okres_id, 
            long usr_id, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKsiKPiR_ksi";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@okres_id", okres_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion pKsiKPiR_ksi

        #region public static void pKsiKPiR_cykl(RalberiaSQLConnection connection, SqlTransaction transakcja, long okres_id, string usr_ins, ref short blad, ref string info)
        /// <summary>
        /// Unlike its neighbours, this method sends usr_ins but no usr_id to pKsiKPiR_cykl.
        /// </summary>
        public static void pKsiKPiR_cykl(RalberiaSQLConnection connection, SqlTransaction transakcja, long okres_id, 
            string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKsiKPiR_cykl";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@okres_id", okres_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion pKsiKPiR_cykl

        #region public static DataTable pKsiKPiR_lst_sum(RalberiaSQLConnection connection, int rok) 
        /// <summary>
        /// No transaction is attached. Like rDekVat_7_21, this works only while the connection has
        /// no pending local transaction. The int rok is bound as int.
        /// </summary>
        public static DataTable pKsiKPiR_lst_sum(RalberiaSQLConnection connection, int rok) 
        {
            DataTable res = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKsiKPiR_lst_sum";
                cmd.Parameters.AddWithValue("@rok", rok);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(res);
                }
            }
            return res;
        }
        #endregion pKsiKPiR_lst_sum

        #region public static DataTable pKsiKPiR_lst(RalberiaSQLConnection connection, long kpir_id, long okres_id) 
        /// <summary>
        /// Both ids are always sent. What a zero or any other value selects is decided by the
        /// procedure.
        /// </summary>
        public static DataTable pKsiKPiR_lst(RalberiaSQLConnection connection, long kpir_id, long okres_id) 
        {
            DataTable res = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKsiKPiR_lst";
                cmd.Parameters.AddWithValue("@kpir_id", kpir_id);
                cmd.Parameters.AddWithValue("@okres_id", okres_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(res);
                }
            }
            return res;
        }
        #endregion pKsiKPiR_lst

        #region public static DataTable rKsiKPiR_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long okres_id, DDane dane) 
        public static DataTable rKsiKPiR_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long okres_id, DDane dane) 
        {
            DataTable res = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rKsiKPiR_lst";
                cmd.Parameters.AddWithValue("@okres_id", okres_id);

                if (dane != null && dane.Count > 0)
                {
                    SqlParameter param = cmd.Parameters.AddWithValue("@dDane", dane);
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = SqlDbType.Structured;
                }

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(res);
                }
            }
            return res;
        }
        #endregion rKsiKPiR_lst

        #region public static DataTable rKsiKPiR_rok(RalberiaSQLConnection connection, SqlTransaction transakcja, int rok) 
        /// <summary>
        /// Attaches the caller's transaction, so it can run while that transaction is open on the
        /// connection and sees its uncommitted work.
        /// </summary>
        public static DataTable rKsiKPiR_rok(RalberiaSQLConnection connection, SqlTransaction transakcja, int rok) 
        {
            DataTable res = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rKsiKPiR_rok";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@rok", rok);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(res);
                }
            }
            return res;
        }
        #endregion rKsiKPiR_rok

    }
}
