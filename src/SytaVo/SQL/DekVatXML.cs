/*
 * Wraps stored procedures for XML records identified by dekvat_xml_id. The methods save the XML
 * with its period fields, fetch source data for three variants as tables, delete a record, store a
 * signature, record a send and its status, record a receipt, and list records. Each method builds
 * a stored-procedure command on the caller's open connection inside the caller's transaction.
 * Status comes back through @blad and @info, read after a DataReader or a SqlDataAdapter has
 * finished. Nothing here enforces an order between these calls, and there is no shared state; any
 * sequence is up to the caller and the procedures.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL
{
    /// <summary>
    /// Stateless static methods; every call gets its connection and transaction passed in.
    /// </summary>
    internal class DekVatXML
    {
        /// <summary>
        /// Inserts or updates through one procedure. The ref id is InputOutput, so the caller's
        /// value goes in and the procedure's value replaces it. The three variant flags, the period
        /// fields and the XML text are passed through unchanged.
        /// </summary>
        public static void pDekVatXML(RalberiaSQLConnection connection, SqlTransaction transakcja,
            ref long dekvat_xml_id, long dekvat_nad_id, bool czy_vat_7, bool czy_vat_27, bool czy_vat_ue, string wersja,
            long okres_id, short rok, short okres, short numer, bool czy_kwartal, string xml_dane, string usr_wrt,
            ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDekVatXML";
                command.Transaction = transakcja;
                // If the procedure does not assign @dekvat_xml_id, the value the caller sent comes
                // back unchanged.
                command.Parameters.AddWithValue("@dekvat_xml_id", dekvat_xml_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@dekvat_nad_id", dekvat_nad_id);
                command.Parameters.AddWithValue("@czy_vat_7", czy_vat_7);
                command.Parameters.AddWithValue("@czy_vat_27", czy_vat_27);
                command.Parameters.AddWithValue("@czy_vat_ue", czy_vat_ue);
                command.Parameters.AddWithValue("@wersja", wersja);
                command.Parameters.AddWithValue("@okres_id", okres_id);
                // rok, okres and numer are C# short, so they go as smallint and cannot exceed
                // 32767.
                command.Parameters.AddWithValue("@rok", rok);
                command.Parameters.AddWithValue("@okres", okres);
                command.Parameters.AddWithValue("@numer", numer);
                command.Parameters.AddWithValue("@czy_kwartal", czy_kwartal);
                // A string over 4000 characters is sent as nvarchar(max), so a large XML document
                // is not cut here. A null xml_dane would leave the parameter out altogether.
                command.Parameters.AddWithValue("@xml_dane", xml_dane);
                command.Parameters.AddWithValue("@usr_wrt", usr_wrt);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                dekvat_xml_id = (long)command.Parameters["@dekvat_xml_id"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        public static DataTable pDekVatXML_dvat_7(RalberiaSQLConnection connection, SqlTransaction transakcja,
            long dane_id, long dekvat_id, long dekprm_id, ref short blad, ref string info)
        {
            DataTable tabela = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDekVatXML_dvat_7";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dane_id", dane_id);
                command.Parameters.AddWithValue("@dekvat_id", dekvat_id);
                command.Parameters.AddWithValue("@dekprm_id", dekprm_id);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(tabela);
                }
                // If the procedure raises a SQL error, Fill throws SqlException and these lines
                // never run, so blad and info keep the caller's values. Otherwise they are set
                // even when the table is empty.
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
            return tabela;
        }
        /// <summary>
        /// Same pattern as pDekVatXML_dvat_7 with a single id: a table plus blad and info.
        /// </summary>
        public static DataTable pDekVatXML_dvat_27(RalberiaSQLConnection connection, SqlTransaction transakcja,
            long dekvat_27_id, ref short blad, ref string info)
        {
            DataTable tabela = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDekVatXML_dvat_27";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dekvat_27_id", dekvat_27_id);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(tabela);
                }
                // The casts again need non-NULL outputs; DBNull throws.
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
            return tabela;
        }
        /// <summary>
        /// Same fill-then-read-outputs order as the two methods above, keyed by dekvat_ue_id.
        /// </summary>
        public static DataTable pDekVatXML_dvat_ue(RalberiaSQLConnection connection, SqlTransaction transakcja,
            long dekvat_ue_id, ref short blad, ref string info)
        {
            DataTable tabela = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDekVatXML_dvat_ue";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dekvat_ue_id", dekvat_ue_id);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(tabela);
                }
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
            return tabela;
        }
        /// <summary>
        /// Deletes by dekvat_xml_id, passing both the numeric user id and the user name. The
        /// outcome is reported only through blad and info.
        /// </summary>
        public static void pDekVatXML_del(RalberiaSQLConnection connection, SqlTransaction transakcja,
            long dekvat_xml_id, long usr_id, string usr_del, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDekVatXML_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dekvat_xml_id", dekvat_xml_id);
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_del", usr_del);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Sends the signed XML and the podpis string for one record. As with the other string
        /// parameters, a null value means SqlClient does not send that parameter.
        /// </summary>
        public static void pDekVatXML_podpis(RalberiaSQLConnection connection, SqlTransaction transakcja,
            long dekvat_xml_id, string xml_podpis, long usr_id, string usr_wrt, string podpis,
            ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDekVatXML_podpis";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dekvat_xml_id", dekvat_xml_id);
                command.Parameters.AddWithValue("@xml_podpis", xml_podpis);
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_wrt", usr_wrt);
                command.Parameters.AddWithValue("@podpis", podpis);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// The record is addressed by refnr alone; dekvat_xml_id is not passed, so the procedure
        /// has to find the row from that string.
        /// </summary>
        public static void pDekVatXML_upo(RalberiaSQLConnection connection, SqlTransaction transakcja,
            string refnr, short status_nr, string opis, string xml_upo, DateTime? data_upo, long usr_id, string usr_upo,
            ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDekVatXML_upo";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@refnr", refnr);
                command.Parameters.AddWithValue("@status_nr", status_nr);
                command.Parameters.AddWithValue("@opis", opis);
                command.Parameters.AddWithValue("@xml_upo", xml_upo);
                // A null DateTime? boxed by AddWithValue would be null, which means the parameter
                // is not sent. DBNull.Value sends SQL NULL instead, so data_upo = null arrives as
                // @data_upo = NULL. The string parameters here get no such handling.
                if (data_upo.HasValue)
                {
                    command.Parameters.AddWithValue("@data_upo", data_upo);
                }
                else
                {
                    command.Parameters.AddWithValue("@data_upo", DBNull.Value);
                }
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_upo", usr_upo);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Records the send result for one record: refnr, status number and text, and the
        /// czy_tryb_real flag as bit, all passed through unchanged.
        /// </summary>
        public static void pDekVatXML_wyslij(RalberiaSQLConnection connection, SqlTransaction transakcja,
            long dekvat_xml_id, string refnr, short status_nr, string status_opis, long usr_id, string usr_out,
            bool czy_tryb_real, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDekVatXML_wyslij";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dekvat_xml_id", dekvat_xml_id);
                command.Parameters.AddWithValue("@refnr", refnr);
                command.Parameters.AddWithValue("@status_nr", status_nr);
                command.Parameters.AddWithValue("@status_opis", status_opis);
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_out", usr_out);
                command.Parameters.AddWithValue("@czy_tryb_real", czy_tryb_real);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// No status outputs. The return inside the using block hands back the filled table, and
        /// the command is disposed on the way out.
        /// </summary>
        public static DataTable pDekVatXML_lst(RalberiaSQLConnection connection, SqlTransaction transakcja,
            long dekvat_xml_id)
        {
            DataTable tabela = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDekVatXML_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dekvat_xml_id", dekvat_xml_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(tabela);
                }
                return tabela;
            }
        }
        /// <summary>
        /// Same as pDekVatXML_lst but calls pDekVatXML_lst_xml; the columns come from that
        /// procedure.
        /// </summary>
        public static DataTable pDekVatXML_lst_xml(RalberiaSQLConnection connection, SqlTransaction transakcja,
            long dekvat_xml_id)
        {
            DataTable tabela = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDekVatXML_lst_xml";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dekvat_xml_id", dekvat_xml_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(tabela);
                }
                return tabela;
            }
        }
    }
}
