/*
 * Static wrappers run one stored procedure each against the caller's connection and transaction,
 * for rows keyed by maildok_id. Four of them write: pMailDok, pMailDok_del, pMailDokTworz and
 * pMailDokWys. Two return DataTables: pMailDokGetWdrDok and pMailDok_lst. Each method builds a
 * SqlCommand, binds its inputs and declares typed outputs, usually @blad (smallint) and @info
 * (varchar 250). It executes the command and then copies the outputs back into ref arguments. The
 * output values are read only after the data reader or adapter has finished, because SQL Server
 * fills output parameters only once the reader is closed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    /// <summary>
    /// Holds no state; every member is static and takes the connection and transaction from the
    /// caller, so several calls can share one transaction that the caller commits or rolls back.
    /// </summary>
    internal class MailDok {

        public static void pMailDok(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long maildok_id, long kontrahent_id
            , long obiekt_id, long dokument_id, string email, bool czy_blokada, string temat, string tresc, byte[] zalacznik
            , string zalacznik_nazwa, long usr_id, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand Command = connection.CreateCommand())
            {
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "pMailDok";
                Command.Transaction = transakcja;
                Command.Parameters.AddWithValue("@maildok_id", maildok_id).Direction = ParameterDirection.InputOutput;
                Command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                Command.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                Command.Parameters.AddWithValue("@dokument_id", dokument_id);
                Command.Parameters.AddWithValue("@email", email);
                Command.Parameters.AddWithValue("@czy_blokada", czy_blokada);
                Command.Parameters.AddWithValue("@temat", temat);
                Command.Parameters.AddWithValue("@tresc", tresc);
                Command.Parameters.AddWithValue("@zalacznik", zalacznik);
                Command.Parameters.AddWithValue("@zalacznik_nazwa", zalacznik_nazwa);
                Command.Parameters.AddWithValue("@usr_id", usr_id);
                Command.Parameters.AddWithValue("@usr_ins", usr_ins);

                // Output parameters need an explicit type, and a string output needs a size; @info
                // is declared with 250, which bounds the message that can come back.
                Command.Parameters.Add("@blad", SqlDbType.SmallInt);
                Command.Parameters["@blad"].Direction = ParameterDirection.Output;
                Command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                Command.Parameters["@info"].Direction = ParameterDirection.Output;

                // Any row set is read once and the reader closed before the outputs are touched,
                // since SqlClient makes output values available only after the reader is closed.
                using (SqlDataReader reader = Command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                // The values are unboxed directly: if the procedure leaves any of these outputs
                // NULL, Value is DBNull and the cast throws InvalidCastException.
                maildok_id = (long)Command.Parameters["@maildok_id"].Value;
                blad = (short)Command.Parameters["@blad"].Value;
                info = (string)Command.Parameters["@info"].Value;
            }
        }

        public static void pMailDok_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long maildok_id
            , long usr_id, string usr_del, ref short blad, ref string info)
        {
            using (SqlCommand Command = connection.CreateCommand())
            {
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "pMailDok_del";
                Command.Transaction = transakcja;
                Command.Parameters.AddWithValue("@maildok_id", maildok_id);
                Command.Parameters.AddWithValue("@usr_id", usr_id);
                Command.Parameters.AddWithValue("@usr_del", usr_del);

                Command.Parameters.Add("@blad", SqlDbType.SmallInt);
                Command.Parameters["@blad"].Direction = ParameterDirection.Output;
                Command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                Command.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = Command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                blad = (short)Command.Parameters["@blad"].Value;
                info = (string)Command.Parameters["@info"].Value;
            }
        }

        public static void pMailDokTworz(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long maildok_id
            , long obiekt_id, long dokument_id, byte[] zalacznik, long usr_id, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand Command = connection.CreateCommand())
            {
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "pMailDokTworz";
                Command.Transaction = transakcja;
                Command.Parameters.AddWithValue("@maildok_id", maildok_id).Direction = ParameterDirection.InputOutput;
                Command.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                Command.Parameters.AddWithValue("@dokument_id", dokument_id);
                // The byte array is bound as given; in this class only the nullable date arguments
                // are mapped to DBNull explicitly.
                Command.Parameters.AddWithValue("@zalacznik", zalacznik);
                Command.Parameters.AddWithValue("@usr_id", usr_id);
                Command.Parameters.AddWithValue("@usr_ins", usr_ins);
                
                Command.Parameters.Add("@blad", SqlDbType.SmallInt);
                Command.Parameters["@blad"].Direction = ParameterDirection.Output;
                Command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                Command.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = Command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                maildok_id = (long)Command.Parameters["@maildok_id"].Value;
                blad = (short)Command.Parameters["@blad"].Value;
                info = (string)Command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Sends the sending result for one id: date, text and user. A null data_wys reaches the
        /// procedure as SQL NULL.
        /// </summary>
        public static void pMailDokWys(RalberiaSQLConnection connection, SqlTransaction transakcja, long maildok_id
            , Nullable<DateTime> data_wys, string info_wys, string usr_wys, ref short blad, ref string info)
        {
            using (SqlCommand Command = connection.CreateCommand())
            {
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "pMailDokWys";
                Command.Transaction = transakcja;
                Command.Parameters.AddWithValue("@maildok_id", maildok_id);
                // AddWithValue cannot infer a type from a C# null, so that case binds
                // DBNull.Value; a non-null Nullable<DateTime> boxes to a plain DateTime and is
                // typed as datetime.
                if(data_wys == null)
                    Command.Parameters.AddWithValue("@data_wys", DBNull.Value);
                else
                    Command.Parameters.AddWithValue("@data_wys", data_wys);
                Command.Parameters.AddWithValue("@info_wys", info_wys);
                Command.Parameters.AddWithValue("@usr_wys", usr_wys);
                
                Command.Parameters.Add("@blad", SqlDbType.SmallInt);
                Command.Parameters["@blad"].Direction = ParameterDirection.Output;
                Command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                Command.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = Command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                blad = (short)Command.Parameters["@blad"].Value;
                info = (string)Command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Returns the first result set of pMailDokGetWdrDok for an object and document id, and
        /// also fills blad and info. Fill closes its reader before it returns, so the outputs can
        /// be read right after it.
        /// </summary>
        public static DataTable pMailDokGetWdrDok(RalberiaSQLConnection connection, SqlTransaction transakcja, long obiekt_id
            , long dokument_id, ref short blad, ref string info)
        {
            // pobranie tabelki
            DataTable tabela = new DataTable();

            using (SqlCommand Command = connection.CreateCommand())
            {
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "pMailDokGetWdrDok";
                Command.Transaction = transakcja;
                Command.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                Command.Parameters.AddWithValue("@dokument_id", dokument_id);

                Command.Parameters.Add("@blad", SqlDbType.SmallInt);
                Command.Parameters["@blad"].Direction = ParameterDirection.Output;
                Command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                Command.Parameters["@info"].Direction = ParameterDirection.Output;

                // If the connection is closed, Fill opens it for the call and closes it again; an
                // open connection is left open.
                using (SqlDataAdapter adapter = new SqlDataAdapter(Command))
                {
                    adapter.Fill(tabela);
                }

                blad = (short)Command.Parameters["@blad"].Value;
                info = (string)Command.Parameters["@info"].Value;
            }

            return tabela;
        }

        public static DataTable pMailDok_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long maildok_id
            , bool czy_zalacznik, long kontrahent_id, Nullable<DateTime> data_od, Nullable<DateTime> data_do, long usr_id)
        {
            // pobranie tabelki
            DataTable tabela = new DataTable();

            using (SqlCommand Command = connection.CreateCommand())
            {
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "pMailDok_lst";
                Command.Transaction = transakcja;
                Command.Parameters.AddWithValue("@maildok_id", maildok_id);
                Command.Parameters.AddWithValue("@czy_zalacznik", czy_zalacznik);
                Command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                // Either end of the range may be null and is then sent as SQL NULL; how an open
                // end filters rows is decided by the procedure.
                if(data_od == null)
                    Command.Parameters.AddWithValue("@data_od", DBNull.Value);
                else
                    Command.Parameters.AddWithValue("@data_od", data_od);
                if (data_do == null)
                    Command.Parameters.AddWithValue("@data_do", DBNull.Value);
                else
                    Command.Parameters.AddWithValue("@data_do", data_do);
                Command.Parameters.AddWithValue("@usr_id", usr_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(Command))
                {
                    adapter.Fill(tabela);
                }
            }

            return tabela;
        }
    }
}
