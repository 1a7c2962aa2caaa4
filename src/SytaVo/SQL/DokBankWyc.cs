/*
 * Maps bank statement work onto stored procedures of the same names: saving a statement, listing
 * statements for a user, saving and deleting statement lines, listing the documents of a line, an
 * import call and a call over a statement and date range. Each method builds a SqlCommand on the
 * caller's connection and transaction and binds its arguments by name. It then either fills a
 * DataTable or DataSet, or executes the procedure and copies the blad and info output parameters
 * into ref arguments. pDokBanWycDBan also passes its line id in and out. pDokBanWycDBan and
 * pDokBanWycImp can attach a table-valued parameter. No method commits, rolls back or closes
 * anything.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace SytaVo.SQL
{
    class DokBankWyc
    {
        /// <summary>
        /// Procedura zapisuje wyci¹g bankowy (zmiana/dodanie)
        /// </summary>
        /// <param name="connection">ZenriBex.RalberiaSQLConnection</param>
        /// <param name="transakcja">SqlTransaction</param>
        /// <param name="wyciag_id">long</param>
        /// <param name="bank_id">long</param>
        /// <param name="numer">int</param>
        /// <param name="data_od">DateTime</param>
        /// <param name="data_do">DateTime</param>
        /// <param name="stan_pocz">decimal</param>
        /// <param name="stan_kon">decimal</param>
        /// <param name="usr_ins">string</param>
        /// <param name="blad">short (R)</param>
        /// <param name="info">string (R)</param>
        public static void pDokBanWyc(ZenriBex.RalberiaSQLConnection connection,
                                      SqlTransaction transakcja,
                                      long wyciag_id, long bank_id, int numer, DateTime data_od,
                                      DateTime data_do, decimal stan_pocz, decimal stan_kon,
                                      string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokBanWyc";
                // When the connection has a pending local transaction, the command must carry it,
                // or ExecuteReader throws. A null transaction works only when none is pending.
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@wyciag_id", wyciag_id);
                command.Parameters.AddWithValue("@bank_id", bank_id);
                command.Parameters.AddWithValue("@numer", numer);
                // AddWithValue infers SQL types from the CLR values: DateTime for the dates, and
                // Decimal with the precision and scale of each passed balance.
                command.Parameters.AddWithValue("@data_od", data_od);
                command.Parameters.AddWithValue("@data_do", data_do);
                command.Parameters.AddWithValue("@stan_pocz", stan_pocz);
                command.Parameters.AddWithValue("@stan_kon", stan_kon);
                
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                // @blad and @info start without a value, and only the procedure fills them. Their
                // declared types must match the procedure's output parameters, and @info keeps at
                // most 250 characters.
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                // Only the first row, if any, is read, and Close discards everything else the
                // procedure selects. SqlClient sets output parameter values only once the reader
                // is closed, so this step must come before the reads below.
                using (SqlDataReader oDataReader = command.ExecuteReader())
                {
                    oDataReader.Read();
                    oDataReader.Close();
                }

                // Both casts need the procedure to assign the outputs on every path. A NULL
                // arrives as DBNull.Value and makes the cast throw InvalidCastException.
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Funkcja zwraca liste wyci¹gów bankowych
        /// </summary>
        /// <param name="connection">ZenriBex.RalberiaSQLConnection</param>
        /// <param name="transakcja">SqlTransaction</param>
        /// <param name="usr_id">long</param>
        /// <returns>DataSet</returns>
        public static DataSet pDokBanWycGet(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja,
                                            long usr_id)
        {
            DataSet dataSet = new DataSet();

            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokBanWycGet";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@usr_id", usr_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    // Fill(DataSet) adds one table per result set, named Table, Table1 and so on.
                    // Callers therefore index the tables by the order in which pDokBanWycGet
                    // returns them, and an empty result still yields a table with columns but no
                    // rows.
                    adapter.Fill(dataSet);
                }

                // Returning inside the using still disposes the command. The DataSet holds its own
                // copies of the rows, so it stays usable.
                return dataSet;
            }
        }

        /// <summary>
        /// Zapis pozycji wyciagu (zmiana, dodanie)
        /// </summary>
        /// <param name="connection">ZenriBex.RalberiaSQLConnection</param>
        /// <param name="transakcja">SqlTransaction</param>
        /// <param name="tryb">short</param>
        /// <param name="wycdban_id">long (RW)</param>
        /// <param name="wycdban_id_ins">long</param>
        /// <param name="wyciag_id">long</param>
        /// <param name="rodzaj_id">long</param>
        /// <param name="data">DateTime</param>
        /// <param name="kasa_id">long</param>
        /// <param name="pracownik_id">long</param>
        /// <param name="kontrahent_id">long</param>
        /// <param name="kontrahent_nazwa">string</param>
        /// <param name="kontrahent_adres">string</param>
        /// <param name="kwota">decimal</param>
        /// <param name="waluta_id">long</param>
        /// <param name="czy_kurs_hist">bool</param>
        /// <param name="kurs">decimal</param>
        /// <param name="kurs_id">long</param>
        /// <param name="kwota_pln">decimal</param>
        /// <param name="konto_id">long</param>
        /// <param name="opis">string</param>
        /// <param name="dDokBanDok">Typy.DDokBanDok</param>
        /// <param name="blad">short (R)</param>
        /// <param name="info">string (R)</param>
        public static void pDokBanWycDBan(ZenriBex.RalberiaSQLConnection connection,
                                     SqlTransaction transakcja,
                                     short tryb, ref long wycdban_id, long wycdban_id_ins,
                                     long wyciag_id, long rodzaj_id, DateTime data, long kasa_id,
                                     long pracownik_id, long kontrahent_id, string kontrahent_nazwa,
                                     string kontrahent_adres, decimal kwota, long waluta_id,
                                     bool czy_kurs_hist, decimal kurs, long kurs_id, decimal kwota_pln,
                                     long konto_id, string opis, Typy.DDokBanDok dDokBanDok, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokBanWycDBan";
                command.Transaction = transakcja;
                // tryb is passed to the procedure without checks, so any short value reaches it.
                command.Parameters.AddWithValue("@tryb", tryb);
                // AddWithValue infers BigInt from the long. InputOutput sends the current id and
                // lets the procedure overwrite it. For example, a call passing 0 that the
                // procedure sets to 57 leaves wycdban_id at 57 on return.
                command.Parameters.AddWithValue("@wycdban_id", wycdban_id).Direction = ParameterDirection.InputOutput;

                command.Parameters.AddWithValue("@wycdban_id_ins", wycdban_id_ins);
                command.Parameters.AddWithValue("@wyciag_id", wyciag_id);
                command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                command.Parameters.AddWithValue("@data", data);
                command.Parameters.AddWithValue("@kasa_id", kasa_id);
                command.Parameters.AddWithValue("@pracownik_id", pracownik_id);
                command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                command.Parameters.AddWithValue("@kontrahent_nazwa", kontrahent_nazwa);
                command.Parameters.AddWithValue("@kontrahent_adres", kontrahent_adres);
                command.Parameters.AddWithValue("@kwota", kwota);
                command.Parameters.AddWithValue("@waluta_id", waluta_id);
                command.Parameters.AddWithValue("@czy_kurs_hist", czy_kurs_hist);
                command.Parameters.AddWithValue("@kurs", kurs);
                command.Parameters.AddWithValue("@kurs_id", kurs_id);
                command.Parameters.AddWithValue("@kwota_pln", kwota_pln);
                command.Parameters.AddWithValue("@konto_id", konto_id);
                command.Parameters.AddWithValue("@opis", opis);

                // The table-valued parameter is attached only when the collection exists and has
                // rows. An omitted table-valued parameter reaches SQL Server as an empty table, so
                // null and an empty collection give the procedure the same empty input.
                if (dDokBanDok != null && dDokBanDok.Count > 0)
                {
                    SqlParameter oSqlParameter = command.Parameters.AddWithValue("@dDokBanDok", dDokBanDok);
                    // TypeName must name the user-defined table type on the server exactly.
                    // Structured tells SqlClient to send the collection's rows as that type rather
                    // than as a scalar.
                    oSqlParameter.TypeName = "dbo.dDokBanDok";
                    oSqlParameter.SqlDbType = SqlDbType.Structured;
                }

                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader oDataReader = command.ExecuteReader())
                {
                    oDataReader.Read();
                    oDataReader.Close();
                }

                // The id is read back together with the error outputs. A NULL here throws
                // InvalidCastException just as it would for @blad.
                wycdban_id = (long)command.Parameters["@wycdban_id"].Value;                
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Procedura usuwa pozycje z wyciagu
        /// </summary>
        /// <param name="connection">ZenriBex.RalberiaSQLConnection</param>
        /// <param name="transakcja">SqlTransaction</param>
        /// <param name="wycdban_id">long</param>
        /// <param name="tryb">short</param>
        /// <param name="usr_id">long</param>
        /// <param name="usr_del">string</param>
        /// <param name="blad">short (R)</param>
        /// <param name="info">string (R)</param>
        public static void pDokBanWycDBan_del(ZenriBex.RalberiaSQLConnection connection,
                                     SqlTransaction transakcja,
                                     long wycdban_id, short tryb, long usr_id, string usr_del,
                                     ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokBanWycDBan_del";
                command.Transaction = transakcja;

                // Every argument here is input only, so the caller's wycdban_id stays unchanged.
                // Whether anything was removed is reported only through blad and info.
                command.Parameters.AddWithValue("@wycdban_id", wycdban_id);
                command.Parameters.AddWithValue("@tryb", tryb);
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_del", usr_del);

                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader oDataReader = command.ExecuteReader())
                {
                    oDataReader.Read();
                    oDataReader.Close();
                }
                // These casts read the outputs set once the reader above is closed. The same NULL
                // rule applies as in the other write methods.
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Procedura zwraca dokument
        /// </summary>
        /// <param name="connection">ZenriBex.RalberiaSQLConnection</param>
        /// <param name="transakcja">SqlTransaction</param>
        /// <param name="wycdban_id">long</param>
        /// <returns>DataTable</returns>
        public static DataTable pDokBanWycDBanDok_lst(ZenriBex.RalberiaSQLConnection connection, 
                                SqlTransaction transakcja,
                                long wycdban_id)
        {
            DataTable dataTable = new DataTable();

            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDokBanWycDBanDok_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@wycdban_id", wycdban_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    // Only the first result set of pDokBanWycDBanDok_lst lands in dataTable, and
                    // any further result sets are dropped.
                    adapter.Fill(dataTable);
                }

                return dataTable;
            }
        }

        /// <summary>
        /// Sends usr_id, bank_id, imp_usr, imp_plik and imp_xml as scalars, plus the rows of dDane
        /// as a dbo.dTekst table-valued parameter, to pDokBanWycImp. The procedure's blad and info
        /// come back through the ref arguments.
        /// </summary>
        public static void pDokBanWycImp(ZenriBex.RalberiaSQLConnection connection,
                                    SqlTransaction transakcja, long usr_id, long bank_id,
                                    string imp_usr, string imp_plik, string imp_xml,
                                    Typy.DTekst dDane, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokBanWycImp";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@bank_id", bank_id);
                command.Parameters.AddWithValue("@imp_usr", imp_usr);
                command.Parameters.AddWithValue("@imp_plik", imp_plik);
                // AddWithValue binds imp_xml as NVarChar sized to the passed string, so the whole
                // text is sent in one parameter whatever its length.
                command.Parameters.AddWithValue("@imp_xml", imp_xml);

                // As with dDokBanDok, a null or empty dDane leaves the parameter out, and the
                // procedure then receives an empty table.
                if (dDane != null && dDane.Count > 0)
                {
                    SqlParameter oSqlParameter = command.Parameters.AddWithValue("@dDane", dDane);
                    oSqlParameter.TypeName = "dbo.dTekst";
                    oSqlParameter.SqlDbType = SqlDbType.Structured;
                }

                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader oDataReader = command.ExecuteReader())
                {
                    oDataReader.Read();
                    oDataReader.Close();
                }

                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Procedura do dopasowywania platnosci zaimportowanych z wyciagu bankowego
        /// </summary>
        /// <param name="connection">ZenriBex.RalberiaSQLConnection</param>
        /// <param name="transakcja">SqlTransaction</param>
        /// <param name="bank_id">long</param>
        /// <param name="wyciag_id">long</param>
        /// <param name="wb_data_od">DateTime</param>
        /// <param name="wb_data_do">DateTime</param>
        /// <param name="usr_id">long</param>
        /// <param name="usr_ins">string</param>
        /// <param name="blad">short(R)</param>
        /// <param name="info">string(R)</param>
        public static void pDokBanWycRap(ZenriBex.RalberiaSQLConnection connection,
                                    SqlTransaction transakcja, long bank_id, long wyciag_id,
                                    DateTime wb_data_od, DateTime wb_data_do,
                                    long usr_id, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokBanWycRap";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@bank_id", bank_id);
                command.Parameters.AddWithValue("@wyciag_id", wyciag_id);
                // The two dates are sent as given, with no order check. A range with wb_data_od
                // later than wb_data_do reaches the procedure unchanged.
                command.Parameters.AddWithValue("@wb_data_od", wb_data_od);
                command.Parameters.AddWithValue("@wb_data_do", wb_data_do);
                
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                // The procedure's selected rows are not passed back to the caller. Only the first
                // is read before Close, and only blad and info leave this method.
                using (SqlDataReader oDataReader = command.ExecuteReader())
                {
                    oDataReader.Read();
                    oDataReader.Close();
                }

                // Both outputs must be set by the procedure, because a NULL in either one makes
                // its cast throw InvalidCastException.
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
    }
}
