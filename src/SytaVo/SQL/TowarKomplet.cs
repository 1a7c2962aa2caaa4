/*
 * Wraps a set of SQL Server stored procedures that write, copy, delete and list kit rows, each
 * linking a parent item to a component item with a quantity, plus a plain record type that holds
 * one such row. The write, copy and delete helpers run inside the caller's transaction and report
 * their outcome only through the @blad and @info output parameters. The list helpers fill a
 * DataTable or DataSet through a SqlDataAdapter. Three of them pass the dbo.dDane table-valued
 * parameter only when it is non-empty. Parse turns a result set into records by matching column
 * names, so the procedures may return columns in any order or leave some out.
 */
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using ZenriBex;
using SytaVo.SQL.Typy;


namespace SytaVo.SQL
{
    /// <summary>Klasa reprezentujÄca obiekt TowarKomplet</summary>
    internal class TowarKomplet
    {
        /// <summary>
        /// Backing fields for the public properties; Parse writes them directly on a record made
        /// with the private constructor, while the public constructor sets only some of them.
        /// </summary>
        private long _komplet_id;
        private long _towar_id;
        private long _skladnik_id;
        private string _symbol;
        private string _nazwa;
        private string _kodprod;
        private decimal _ilosc;
        private long _jm_id;
        private string _jm;
        private long _vat_id;
        private decimal _cenan;
        private decimal _cenab;
        private bool _czy_towar;
        private bool _czy_dokspr;
        private bool _czy_mnoznik;
        private string _opis;


        public long Komplet_id
        {
            get { return _komplet_id; }
            set { _komplet_id = value; }
        }

        public long Towar_id
        {
            get { return _towar_id; }
            set { _towar_id = value; }
        }

        public long Skladnik_id
        {
            get { return _skladnik_id; }
            set { _skladnik_id = value; }
        }

        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        public string Nazwa
        {
            get { return _nazwa; }
            set { _nazwa = value; }
        }

        public string Kodprod
        {
            get { return _kodprod; }
            set { _kodprod = value; }
        }

        public decimal Ilosc
        {
            get { return _ilosc; }
            set { _ilosc = value; }
        }

        /// <summary>
        /// Jm_id, Vat_id, Cenan and Cenab are not set by the public constructor, so they hold 0
        /// unless Parse or a setter fills them.
        /// </summary>
        public long Jm_id
        {
            get { return _jm_id; }
            set { _jm_id = value; }
        }

        public string Jm
        {
            get { return _jm; }
            set { _jm = value; }
        }

        public long Vat_id
        {
            get { return _vat_id; }
            set { _vat_id = value; }
        }

        public decimal Cenan
        {
            get { return _cenan; }
            set { _cenan = value; }
        }

        public decimal Cenab
        {
            get { return _cenab; }
            set { _cenab = value; }
        }

        public bool Czy_towar
        {
            get { return _czy_towar; }
            set { _czy_towar = value; }
        }

        public bool Czy_dokspr
        {
            get { return _czy_dokspr; }
            set { _czy_dokspr = value; }
        }

        public bool Czy_mnoznik
        {
            get { return _czy_mnoznik; }
            set { _czy_mnoznik = value; }
        }

        public string Opis
        {
            get { return _opis; }
            set { _opis = value; }
        }

        /// <summary>Pusty konstruktor</summary>
        private TowarKomplet() { }

        /// <summary>Konstruktor z parametrami</summary>
        public TowarKomplet(long komplet_id, long towar_id, long skladnik_id, string symbol, string nazwa, string kodprod, decimal ilosc, string jm, bool czy_towar, bool czy_dokspr, bool czy_mnoznik, string opis)
        {
            // Copies each argument into its field unchanged; _jm_id, _vat_id, _cenan and _cenab
            // keep their default of 0.
            this._komplet_id = komplet_id;
            this._towar_id = towar_id;
            this._skladnik_id = skladnik_id;
            this._symbol = symbol;
            this._nazwa = nazwa;
            this._kodprod = kodprod;
            this._ilosc = ilosc;
            this._jm = jm;
            this._czy_towar = czy_towar;
            this._czy_dokspr = czy_dokspr;
            this._czy_mnoznik = czy_mnoznik;
            this._opis = opis;
        }

        public static void pTowarKomplet(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long komplet_id, long towar_id, long skladnik_id, string nazwa, string opis, decimal ilosc, bool czy_dokspr, bool czy_mnoznik, ref short blad, ref string info)
        {
            using (SqlCommand comenda = connection.CreateCommand())
            {
                comenda.CommandType = CommandType.StoredProcedure;
                comenda.CommandText = "pTowarKomplet";
                comenda.Transaction = transakcja;

                // InputOutput lets the procedure both read the given id and return a new one;
                // AddWithValue infers BigInt from the long.
                comenda.Parameters.AddWithValue("@komplet_id", komplet_id).Direction = ParameterDirection.InputOutput;
                comenda.Parameters.AddWithValue("@towar_id", towar_id);
                comenda.Parameters.AddWithValue("@skladnik_id", skladnik_id);
                comenda.Parameters.AddWithValue("@nazwa", nazwa);
                comenda.Parameters.AddWithValue("@opis", opis);
                comenda.Parameters.AddWithValue("@ilosc", ilosc);
                comenda.Parameters.AddWithValue("@czy_dokspr", czy_dokspr);
                comenda.Parameters.AddWithValue("@czy_mnoznik", czy_mnoznik);

                // Status outputs are typed explicitly because they have no input value to infer
                // from; @info holds at most 250 characters.
                comenda.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                comenda.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                comenda.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                comenda.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // Any row the procedure returns is advanced over and ignored; the reader is closed
                // first because ADO.NET fills output parameters only after the reader is closed.
                using (SqlDataReader reader = comenda.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                // The procedure must set all three outputs to non-NULL values of the matching SQL
                // types; a NULL arrives as DBNull and these unboxing casts then throw
                // InvalidCastException.
                komplet_id = (long)(comenda.Parameters["@komplet_id"].Value);
                blad = (short)(comenda.Parameters["@blad"].Value);
                info = (string)(comenda.Parameters["@info"].Value);

            }

        }

        /// <summary>
        /// Runs pTowarKompletCopy with tryb and the two item ids passed through unchanged; the
        /// result is reported only in blad and info.
        /// </summary>
        public static void pTowarKompletCopy(RalberiaSQLConnection connection, SqlTransaction transakcja, short tryb, long towar_id, long towar_id_get, ref short blad, ref string info)
        {
            using (SqlCommand comenda = connection.CreateCommand())
            {
                comenda.CommandType = CommandType.StoredProcedure;
                comenda.CommandText = "pTowarKompletCopy";
                comenda.Transaction = transakcja;

                comenda.Parameters.AddWithValue("@tryb", tryb);
                comenda.Parameters.AddWithValue("@towar_id", towar_id);
                comenda.Parameters.AddWithValue("@towar_id_get", towar_id_get);

                comenda.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                comenda.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                comenda.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                comenda.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // Same pattern as above: close the reader before reading the outputs, or they are
                // not yet populated.
                using (SqlDataReader reader = comenda.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                // As above, NULL outputs make these casts throw, so the procedure must always set
                // @blad and @info.
                blad = (short)(comenda.Parameters["@blad"].Value);
                info = (string)(comenda.Parameters["@info"].Value);

            }

        }

        /// <summary>
        /// Runs pTowarKomplet_del for one komplet_id; nazwa and usr_nazwa are forwarded as given,
        /// and the outcome comes back only through blad and info.
        /// </summary>
        public static void pTowarKomplet_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long komplet_id, string nazwa, string usr_nazwa, ref short blad, ref string info)
        {
            using (SqlCommand comenda = connection.CreateCommand())
            {
                comenda.CommandType = CommandType.StoredProcedure;
                comenda.CommandText = "pTowarKomplet_del";
                comenda.Transaction = transakcja;

                comenda.Parameters.AddWithValue("@komplet_id", komplet_id);
                comenda.Parameters.AddWithValue("@nazwa", nazwa);
                comenda.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);

                comenda.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                comenda.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                comenda.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                comenda.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // Closing the reader is what makes @blad and @info readable on the next lines.
                using (SqlDataReader reader = comenda.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                blad = (short)(comenda.Parameters["@blad"].Value);
                info = (string)(comenda.Parameters["@info"].Value);

            }

        }

        /// <summary>
        /// Returns the single result set of pTowarKomplet_lst as a new DataTable; no transaction is
        /// assigned, so this call cannot run on a connection that has a pending local transaction.
        /// </summary>
        public static System.Data.DataTable pTowarKomplet_lst(RalberiaSQLConnection connection, long komplet_id, long towar_id)
        {
            System.Data.DataTable dt = new System.Data.DataTable();

            using (SqlCommand comenda = connection.CreateCommand())
            {
                comenda.CommandType = CommandType.StoredProcedure;
                comenda.CommandText = "pTowarKomplet_lst";

                comenda.Parameters.AddWithValue("@komplet_id", komplet_id);
                comenda.Parameters.AddWithValue("@towar_id", towar_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(comenda))
                {
                    // The columns come from whatever the procedure returns; with no rows the table
                    // still gets its columns but stays empty.
                    adapter.Fill(dt);
                }

            }

            return dt;
        }

        /// <summary>
        /// Returns every result set of pTowarKompletWycena_lst in a new DataSet, named Table,
        /// Table1 and so on in order; the four scalar arguments are forwarded unchanged.
        /// </summary>
        public static System.Data.DataSet pTowarKompletWycena_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, SytaVo.SQL.Typy.DDane dTowarGet, short rodzaj_ceny, bool czy_polprodukt, decimal narzut, decimal zysk_min)
        {
            System.Data.DataSet ds = new System.Data.DataSet();

            using (SqlCommand comenda = connection.CreateCommand())
            {
                comenda.CommandType = CommandType.StoredProcedure;
                comenda.CommandText = "pTowarKompletWycena_lst";
                comenda.Transaction = transakcja;

                // When dTowarGet is null or has no rows the parameter is left out entirely, so the
                // procedure receives no @dTowarGet argument.
                if (dTowarGet != null && dTowarGet.Count > 0)
                {
                    SqlParameter param1 = comenda.Parameters.AddWithValue("@dTowarGet", dTowarGet);
                    // A table-valued parameter needs SqlDbType.Structured and a TypeName that
                    // matches the user-defined table type on the server.
                    param1.TypeName = "dbo.dDane";
                    param1.SqlDbType = System.Data.SqlDbType.Structured;
                }
                comenda.Parameters.AddWithValue("@rodzaj_ceny", rodzaj_ceny);
                comenda.Parameters.AddWithValue("@czy_polprodukt", czy_polprodukt);
                comenda.Parameters.AddWithValue("@narzut", narzut);
                comenda.Parameters.AddWithValue("@zysk_min", zysk_min);

                using (SqlDataAdapter adapter = new SqlDataAdapter(comenda))
                {
                    adapter.Fill(ds);
                }

            }

            return ds;
        }

        /// <summary>
        /// Fills the caller's DataSet instead of returning a new one, so results from several calls
        /// can be collected into the same set.
        /// </summary>
        public static void rTowarKomplet(RalberiaSQLConnection connection, SqlTransaction transakcja, SytaVo.SQL.Typy.DDane dTowar, System.Data.DataSet ds)
        {
            using (SqlCommand comenda = connection.CreateCommand())
            {
                comenda.CommandType = CommandType.StoredProcedure;
                comenda.CommandText = "rTowarKomplet";
                comenda.Transaction = transakcja;

                // An empty or null dTowar is not sent at all, as in the other list helpers.
                if (dTowar != null && dTowar.Count>0)
                {
                    SqlParameter param2 = comenda.Parameters.AddWithValue("@dTowar", dTowar);
                    param2.TypeName = "dbo.dDane";
                    param2.SqlDbType = System.Data.SqlDbType.Structured;
                }

                using (SqlDataAdapter adapter = new SqlDataAdapter(comenda))
                {
                    // Maps the first result set to the table "komplet"; if ds already has that
                    // table, Fill adds the rows to it, and further result sets keep default names
                    // such as Table1.
                    adapter.TableMappings.Add("Table", "komplet"); 
                    adapter.Fill(ds);
                }

            }

        }


        public static void rTowarKompletWycena(RalberiaSQLConnection connection, SqlTransaction transakcja, SytaVo.SQL.Typy.DDane dTowar, bool czy_cena_srednia, System.Data.DataSet ds)
        {
            using (SqlCommand comenda = connection.CreateCommand())
            {
                comenda.CommandType = CommandType.StoredProcedure;
                comenda.CommandText = "rTowarKompletWycena";
                comenda.Transaction = transakcja;

                // The flag is always sent, whereas @dTowar below is sent only when it has rows.
                comenda.Parameters.AddWithValue("@czy_cena_srednia", czy_cena_srednia);

                if (dTowar != null && dTowar.Count > 0)
                {
                    SqlParameter param2 = comenda.Parameters.AddWithValue("@dTowar", dTowar);
                    param2.TypeName = "dbo.dDane";
                    param2.SqlDbType = System.Data.SqlDbType.Structured;
                }

                using (SqlDataAdapter adapter = new SqlDataAdapter(comenda))
                {
                    adapter.TableMappings.Add("Table", "komplet"); 
                    // Appends to an existing "komplet" table in ds, so calling this after
                    // rTowarKomplet on the same DataSet merges both results into one table.
                    adapter.Fill(ds);
                }

            }

        }

        /// <summary>
        /// Builds one record per remaining row of the reader's current result set: first it finds
        /// each known column's ordinal from the schema, then it reads the rows by those ordinals.
        /// </summary>
        public static List<TowarKomplet> Parse(IDataReader reader)
        {
            List<TowarKomplet> lista = new List<TowarKomplet>();

            // -1 marks a column the result set does not contain; such fields keep a neutral
            // default for every row.
            int komplet_id=-1;
            int towar_id=-1;
            int skladnik_id=-1;
            int symbol=-1;
            int nazwa=-1;
            int kodprod=-1;
            int ilosc=-1;
            int jm_id=-1;
            int jm=-1;
            int vat_id=-1;
            int cenan=-1;
            int cenab=-1;
            int czy_towar=-1;
            int czy_dokspr=-1;
            int czy_mnoznik=-1;
            int opis = -1;

            // GetSchemaTable returns one row per result column, where item 0 is ColumnName and
            // item 1 is ColumnOrdinal (an int).
            DataTable schemaTable = reader.GetSchemaTable();
            foreach (DataRow wiersz in schemaTable.Rows)
            {
                string nazwaPola = wiersz[0].ToString();
                // Matching is exact and case-sensitive, and unknown columns are ignored; if a name
                // appears twice, the later ordinal wins.
                switch (nazwaPola)
                {
                    case "komplet_id":
                        komplet_id = (int)wiersz[1];
                        break;
                    case "towar_id":
                        towar_id = (int)wiersz[1];
                        break;
                    case "skladnik_id":
                        skladnik_id = (int)wiersz[1];
                        break;
                    case "symbol":
                        symbol = (int)wiersz[1];
                        break;
                    case "nazwa":
                        nazwa = (int)wiersz[1];
                        break;
                    case "kodprod":
                        kodprod = (int)wiersz[1];
                        break;
                    case "ilosc":
                        ilosc = (int)wiersz[1];
                        break;
                    case "jm_id":
                        jm_id = (int)wiersz[1];
                        break;
                    case "jm":
                        jm = (int)wiersz[1];
                        break;
                    case "vat_id":
                        vat_id = (int)wiersz[1];
                        break;
                    case "cenan":
                        cenan = (int)wiersz[1];
                        break;
                    case "cenab":
                        cenab = (int)wiersz[1];
                        break;
                    case "czy_towar":
                        czy_towar = (int)wiersz[1];
                        break;
                    case "czy_dokspr":
                        czy_dokspr = (int)wiersz[1];
                        break;
                    case "czy_mnoznik":
                        czy_mnoznik = (int)wiersz[1];
                        break;
                    case "opis":
                        opis = (int)wiersz[1];
                        break;
                }
            }

            // Reads only the current result set, from the reader's present position to its end;
            // the caller keeps ownership of the reader and must close it.
            while (reader.Read())
            {
                // The private constructor leaves every field at its default, and each line below
                // then overwrites its field.
                TowarKomplet rec = new TowarKomplet();

                // Absent column or NULL gives 0; otherwise the value is unboxed straight to long,
                // so the SQL column must be bigint (an int column throws InvalidCastException).
                // For example, bigint 15 at ordinal 0 gives _komplet_id = 15.
                rec._komplet_id = komplet_id < 0 || reader.IsDBNull(komplet_id) ? 0 : (long)reader[komplet_id];
                rec._towar_id = towar_id < 0 || reader.IsDBNull(towar_id) ? 0 : (long)reader[towar_id];
                rec._skladnik_id = skladnik_id < 0 || reader.IsDBNull(skladnik_id) ? 0 : (long)reader[skladnik_id];
                // Text fields become "" rather than null when the column is absent or NULL, so
                // callers can use them without a null check.
                rec._symbol = symbol < 0 || reader.IsDBNull(symbol) ? "" : (string)reader[symbol];
                rec._nazwa = nazwa < 0 || reader.IsDBNull(nazwa) ? "" : (string)reader[nazwa];
                rec._kodprod = kodprod < 0 || reader.IsDBNull(kodprod) ? "" : (string)reader[kodprod];
                // Decimal fields need a SQL decimal, numeric or money column, all of which arrive
                // as System.Decimal; a float column would fail the cast.
                rec._ilosc = ilosc < 0 || reader.IsDBNull(ilosc) ? 0.00M : (decimal)reader[ilosc];
                rec._jm_id = jm_id < 0 || reader.IsDBNull(jm_id) ? 0 : (long)reader[jm_id];
                rec._jm = jm < 0 || reader.IsDBNull(jm) ? "" : (string)reader[jm];
                rec._vat_id = vat_id < 0 || reader.IsDBNull(vat_id) ? 0 : (long)reader[vat_id];
                rec._cenab = cenab < 0 || reader.IsDBNull(cenab) ? 0.00M : (decimal)reader[cenab];
                rec._cenan = cenan < 0 || reader.IsDBNull(cenan) ? 0.00M : (decimal)reader[cenan];
                // Flags need a SQL bit column; absent or NULL reads as false.
                rec._czy_towar = czy_towar < 0 || reader.IsDBNull(czy_towar) ? false : (bool)reader[czy_towar];
                rec._czy_dokspr = czy_dokspr < 0 || reader.IsDBNull(czy_dokspr) ? false : (bool)reader[czy_dokspr];
                rec._czy_mnoznik = czy_mnoznik < 0 || reader.IsDBNull(czy_mnoznik) ? false : (bool)reader[czy_mnoznik];
                rec._opis = opis < 0 || reader.IsDBNull(opis) ? "" : (string)reader[opis];
                lista.Add(rec);
            }

            // With no rows left in the reader, the list comes back empty rather than null.
            return lista;
        }

    }
}
