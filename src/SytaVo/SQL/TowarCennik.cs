/*
 * Wraps a family of SQL Server stored procedures that save, delete and list records keyed by
 * cennik_id, cennik_poz_id and rodzaj_id, and maps reader rows into TowarCennik and nested
 * CennikPoz objects. Each save or delete wrapper builds a SqlCommand from the supplied connection
 * and binds it to the caller's transaction. It then adds the input parameters plus the shared
 * @blad (smallint) and @info (varchar 250) outputs, runs the procedure and copies the outputs back
 * through ref arguments. The save wrappers also return their key through a ref id, while the _lst
 * methods and rTowarCennik return a DataTable filled by SqlDataAdapter. The Parse methods stand
 * apart from the wrappers: they take any IDataReader, find columns by name once, then turn each
 * row into an object, using defaults for missing or NULL columns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    /// <summary>
    /// Holds a cennik_id and a nazwa for one row. Apart from the Typ_zaokr list the static members
    /// keep no shared state, so the procedure wrappers are called without an instance.
    /// </summary>
    class TowarCennik
    {
        private long _cennik_id;
        private string _nazwa;

        public long Cennik_id { get => _cennik_id; set => _cennik_id = value; }
        public string Nazwa { get => _nazwa; set => _nazwa = value; }

        /// <summary>
        /// Kept private so outside code must supply both values, while Parse starts from an empty
        /// instance and sets its fields directly.
        /// </summary>
        private TowarCennik()
        {
        }

        public TowarCennik(long cennik_id, 
                            string nazwa)
        {
        _cennik_id = cennik_id;
        _nazwa = nazwa;
        }

            
        /// <summary>
        /// Saves a record through pTowarCennik. cennik_id is an input/output parameter: the
        /// caller's value is sent and the value the procedure leaves in it is written back, while
        /// blad and info come back as pure outputs. The command's connection must already be open
        /// because ExecuteReader does not open it. transakcja must be the transaction active on
        /// that connection, or null when none is.
        /// </summary>
        public static void pTowarCennik(ZenriBex.RalberiaSQLConnection connection,
                                    SqlTransaction transakcja,
                                    ref long cennik_id,
                                    string nazwa,
                                    string usr_nazwa,
                                    ref Int16 blad,
                                    ref string info)
        {
            // CreateCommand ties the command to the supplied connection; disposing it at the end
            // of the using block leaves the connection and the transaction open for further calls.
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pTowarCennik";
                command.Transaction = transakcja;

                // AddWithValue infers bigint from the long, and setting Direction on the returned
                // parameter makes it input/output without a second lookup.
                command.Parameters.AddWithValue("@cennik_id", cennik_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
    
                
                // The outputs get explicit types because they have no input value to infer from;
                // @info is sized at 250, so longer text from the procedure arrives truncated.
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                // Output parameter values become available only after the reader is closed, so the
                // reader is opened, advanced once and closed before they are read; any rows the
                // procedure returns are discarded.
                using (SqlDataReader dr = command.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                // These are unboxing casts, so the procedure must set @cennik_id, @blad and @info:
                // a NULL output arrives as DBNull and the cast throws InvalidCastException.
                cennik_id = (long)command.Parameters["@cennik_id"].Value;
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }

        }		

        /// <summary>
        /// Calls pTowarCennik_del with the id, nazwa and user name; unlike pTowarCennik the id is
        /// input only, so only blad and info are written back.
        /// </summary>
        public static void pTowarCennik_del(ZenriBex.RalberiaSQLConnection connection,
                                            SqlTransaction transakcja,
                                            long cennik_id,
                                            string nazwa,
                                            string usr_nazwa,
                                            ref Int16 blad,
                                            ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pTowarCennik_del";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@cennik_id", cennik_id);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
    
                
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                // Same reader pattern as the save call: the reader has to be closed before @blad
                // and @info hold their values.
                using (SqlDataReader dr = command.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                // Throws InvalidCastException if either output comes back as DBNull.
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }

        }		

        /// <summary>
        /// Saves a position row through pTowarCennikPoz, with cennik_poz_id as input/output and
        /// cennik_id and rodzaj_id as plain inputs. marza and zaokr go out as decimal, with
        /// precision and scale inferred by AddWithValue from each value, and zaokr_typ goes out as
        /// smallint. data_od and data_do are optional and become SQL NULL when they have no value.
        /// </summary>
        public static void pTowarCennikPoz(ZenriBex.RalberiaSQLConnection connection,
                                    SqlTransaction transakcja,
                                    ref long cennik_poz_id,
                                    long cennik_id,
                                    long rodzaj_id,
                                    string nazwa,
                                    decimal marza,
                                    decimal zaokr,
                                    Int16 zaokr_typ,
                                    bool czy_brutto,
                                    bool czy_detal,
                                    bool czy_aktywny,
                                    DateTime? data_od,
                                    DateTime? data_do,
                                    long usr_id,
                                    string usr_ins,
                                    ref Int16 blad,
                                    ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pTowarCennikPoz";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@cennik_poz_id", cennik_poz_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@cennik_id", cennik_id);
                command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@marza", marza);
                command.Parameters.AddWithValue("@zaokr", zaokr);
                command.Parameters.AddWithValue("@zaokr_typ", zaokr_typ);
                command.Parameters.AddWithValue("@czy_brutto", czy_brutto);
                command.Parameters.AddWithValue("@czy_detal", czy_detal);
                command.Parameters.AddWithValue("@czy_aktywny", czy_aktywny);
                // A nullable DateTime without a value boxes to null, and a parameter whose Value
                // is null counts as not supplied rather than NULL, so DBNull.Value is passed
                // explicitly; for example data_od == null sends @data_od = NULL.
                if (data_od == null)
                    command.Parameters.AddWithValue("@data_od", DBNull.Value);
                else
                    command.Parameters.AddWithValue("@data_od", data_od);
                if (data_do == null)
                    command.Parameters.AddWithValue("@data_do", DBNull.Value);
                else
                    command.Parameters.AddWithValue("@data_do", data_do);
                // This procedure receives the user both as an id and as usr_ins, whereas the
                // cennik and rodzaj wrappers send only usr_nazwa.
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);

                
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                // Closing the reader before touching the parameters is what makes @cennik_poz_id,
                // @blad and @info readable.
                using (SqlDataReader dr = command.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                // The returned id overwrites the caller's cennik_poz_id; a DBNull in any of the
                // three outputs makes its cast throw.
                cennik_poz_id = (long)command.Parameters["@cennik_poz_id"].Value;
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }

        }		

        /// <summary>
        /// Deletes a position through pTowarCennikPoz_del, passing usr_id and usr_del; the id is
        /// input only and is not read back.
        /// </summary>
        public static void pTowarCennikPoz_del(ZenriBex.RalberiaSQLConnection connection,
                                            SqlTransaction transakcja,
                                            long cennik_poz_id,
                                            string nazwa,
                                            long usr_id,
                                            string usr_del,
                                            ref Int16 blad,
                                            ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pTowarCennikPoz_del";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@cennik_poz_id", cennik_poz_id);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_del", usr_del);

                
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader dr = command.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                // Both outputs must be non-NULL for these casts to succeed.
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }

        }		

        /// <summary>
        /// Returns the rows of pTowarCennik_lst for one cennik_id as a new DataTable.
        /// SqlDataAdapter.Fill opens a closed connection and closes it again afterwards, so when no
        /// transaction is passed this wrapper also works on a closed connection. Fill into a
        /// DataTable loads only the first result set.
        /// </summary>
        public static DataTable pTowarCennik_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja,
                                long cennik_id)
        {

            DataTable dt = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pTowarCennik_lst";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@cennik_id", cennik_id);
    
                
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    // dt is returned even when the procedure yields no rows, so callers get an
                    // empty table, never null.
                    adapter.Fill(dt);
                }
            }
            return (dt);
        }

        /// <summary>
        /// Like pTowarCennik_lst but also passes cennik_poz_id; both ids are always sent, so the
        /// procedure alone decides how a value such as 0 is treated.
        /// </summary>
        public static DataTable pTowarCennik_lst_poz(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja,
                                long cennik_id, 
                                long cennik_poz_id)
        {

            DataTable dt = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pTowarCennik_lst_poz";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@cennik_id", cennik_id);
                command.Parameters.AddWithValue("@cennik_poz_id", cennik_poz_id);
    
                
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dt);
                }
            }
            return (dt);
        }

        /// <summary>
        /// Saves a record through pTowarCennikRodz; rodzaj_id is input/output like cennik_id in
        /// pTowarCennik, and symbol, nazwa and czy_detal are plain inputs, with czy_detal sent as
        /// bit.
        /// </summary>
        public static void pTowarCennikRodz(ZenriBex.RalberiaSQLConnection connection,
                                    SqlTransaction transakcja,
                                    ref long rodzaj_id,
                                    string symbol,
                                    string nazwa,
                                    bool czy_detal,
                                    string usr_nazwa,
                                    ref Int16 blad,
                                    ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pTowarCennikRodz";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@symbol", symbol);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@czy_detal", czy_detal);
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
    
                
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                // The reader is closed before the outputs are read, since output values are filled
                // in only then.
                using (SqlDataReader dr = command.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                // rodzaj_id receives the procedure's value; a DBNull here or in @blad or @info
                // makes the cast throw.
                rodzaj_id = (long)command.Parameters["@rodzaj_id"].Value;
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }

        }		

        /// <summary>
        /// Calls pTowarCennikRodz_del; rodzaj_id is input only, so the caller's id stays unchanged
        /// and only blad and info are written back.
        /// </summary>
        public static void pTowarCennikRodz_del(ZenriBex.RalberiaSQLConnection connection,
                                            SqlTransaction transakcja,
                                            long rodzaj_id,
                                            string nazwa,
                                            string usr_nazwa,
                                            ref Int16 blad,
                                            ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pTowarCennikRodz_del";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
    
                
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader dr = command.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }

        }		

        /// <summary>
        /// Fills a DataTable from pTowarCennikRodz_lst for one rodzaj_id, with the same adapter
        /// behaviour as pTowarCennik_lst.
        /// </summary>
        public static DataTable pTowarCennikRodz_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja,
                                long rodzaj_id)
        {

            DataTable dt = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pTowarCennikRodz_lst";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
    
                
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dt);
                }
            }
            return (dt);
        }

        public static System.Data.DataTable rTowarCennik(ZenriBex.RalberiaSQLConnection connection,
                                                        SqlTransaction transakcja,
                                                        Typy.DDane dTowar)
        {

            DataTable dt = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "rTowarCennik";
                command.Transaction = transakcja;

                if (dTowar != null && dTowar.Count > 0)
                {
                    SqlParameter parTowar;

                    // The value is sent as a table-valued parameter: SqlDbType.Structured with
                    // TypeName dbo.dDane, which must name a user-defined table type on the server
                    // whose columns fit dTowar's entries.
                    parTowar = command.Parameters.AddWithValue("@dTowar", dTowar);
                    parTowar.TypeName = "dbo.dDane";
                    parTowar.SqlDbType = System.Data.SqlDbType.Structured;
                }
    
                
                // Fill runs the procedure with or without @dTowar; dt gets whatever the first
                // result set holds.
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dt);
                }
            }
            return (dt);
        }


        /// <summary>
        /// Turns every remaining row of reader into a TowarCennik. Column positions are found once
        /// from the schema table by exact, case-sensitive name, and columns with other names are
        /// ignored. A missing column or a NULL value gives 0 for cennik_id and an empty string for
        /// nazwa. The reader is read to the end but neither closed nor disposed, so the caller
        /// keeps ownership of it.
        /// </summary>
        public static List<TowarCennik> Parse(IDataReader reader)
        {
            List<TowarCennik> lista = new List<TowarCennik>();

            int _cennik_id_idx = -1;
            int _nazwa_idx = -1;


            // Relies on ColumnName and ColumnOrdinal being the first two fields of each schema
            // row, as they are for SqlDataReader; if two result columns share a name, the later
            // ordinal wins.
            foreach (System.Data.DataRow r in reader.GetSchemaTable().Rows)
            {
                switch (r[0].ToString())
                {
                case "cennik_id":
                    _cennik_id_idx = (int)r[1];
                    break;
                case "nazwa":
                    _nazwa_idx = (int)r[1];
                    break;
            }
            }

            // Reading starts at the reader's current position, so rows consumed before the call
            // are skipped, and an empty result gives an empty list.
            while(reader.Read())
            {
                TowarCennik item;
                item = new TowarCennik();

                // A field is read only when its column was found (index >= 0) and is not NULL. The
                // casts are unboxing, so the type must match exactly: a bigint cennik_id unboxes
                // to long, while an int column throws InvalidCastException.
                item._cennik_id = _cennik_id_idx >= 0 && ! reader.IsDBNull(_cennik_id_idx) ? (long)reader[_cennik_id_idx] : (long)0;
                item._nazwa = _nazwa_idx >= 0 && ! reader.IsDBNull(_nazwa_idx) ? (string)reader[_nazwa_idx] : (string)"";

                lista.Add(item);
            }

            return (lista);
        }

    /// <summary>
    /// Ordered list of three Int16 codes with display labels: -1 labelled round down, 0 arithmetic,
    /// 1 round up. Its keys have the same type as zaokr_typ in pTowarCennikPoz and CennikPoz.
    /// </summary>
    public static List<KeyValuePair<Int16, string>> Typ_zaokr = new List<KeyValuePair<Int16, string>>()
        {
            new KeyValuePair<Int16, string>(-1, "W dół <-"),
            new KeyValuePair<Int16, string>(0, "Arytmet."),
            new KeyValuePair<Int16, string>(1, "W górę ->"),
        };
    /// <summary>
    /// Holds one position row as read from a reader, including the text column typ_zaokr next to
    /// the numeric zaokr_typ and the columns usr_ins and data_ins. It carries no rodzaj_id,
    /// czy_aktywny, data_od or data_do, all of which pTowarCennikPoz sends, so an instance alone
    /// does not hold every argument of a save call.
    /// </summary>
    public class CennikPoz
    {
        private long _cennik_poz_id;
        private long _cennik_id;
        private Int16 _zaokr_typ;
        private string _nazwa;
        private decimal _marza;
        private decimal _zaokr;
        private string _typ_zaokr;
        private bool _czy_brutto;
        private bool _czy_detal;
        private bool _czy_towar;
        private string _usr_ins;
        private DateTime _data_ins;

        public long Cennik_poz_id { get => _cennik_poz_id; set => _cennik_poz_id = value; }
        public long Cennik_id { get => _cennik_id; set => _cennik_id = value; }
        public Int16 Zaokr_typ { get => _zaokr_typ; set => _zaokr_typ = value; }
        public string Nazwa { get => _nazwa; set => _nazwa = value; }
        public decimal Marza { get => _marza; set => _marza = value; }
        public decimal Zaokr { get => _zaokr; set => _zaokr = value; }
        public string Typ_zaokr { get => _typ_zaokr; set => _typ_zaokr = value; }
        public bool Czy_brutto { get => _czy_brutto; set => _czy_brutto = value; }
        public bool Czy_detal { get => _czy_detal; set => _czy_detal = value; }
        public bool Czy_towar { get => _czy_towar; set => _czy_towar = value; }
        public string Usr_ins { get => _usr_ins; set => _usr_ins = value; }
        public DateTime Data_ins { get => _data_ins; set => _data_ins = value; }

        /// <summary>
        /// Private so that Parse, which lives in this class, can start from an empty instance and
        /// assign the fields one by one.
        /// </summary>
        private CennikPoz()
        {
        }

        public CennikPoz(long cennik_poz_id, 
                        long cennik_id, 
                        Int16 zaokr_typ, 
                        string nazwa, 
                        decimal marza, 
                        decimal zaokr, 
                        string typ_zaokr, 
                        bool czy_brutto, 
                        bool czy_detal, 
                        bool czy_towar, 
                        string usr_ins, 
                        DateTime data_ins)
        {
            _cennik_poz_id = cennik_poz_id;
            _cennik_id = cennik_id;
            _zaokr_typ = zaokr_typ;
            _nazwa = nazwa;
            _marza = marza;
            _zaokr = zaokr;
            _typ_zaokr = typ_zaokr;
            _czy_brutto = czy_brutto;
            _czy_detal = czy_detal;
            _czy_towar = czy_towar;
            _usr_ins = usr_ins;
            _data_ins = data_ins;
        }

        /// <summary>
        /// Maps every remaining row of reader to a CennikPoz with the same index lookup as
        /// TowarCennik.Parse. Positions come from the schema table by exact name, and absent or
        /// NULL columns fall back to 0, 0.0m, "", false or DateTime.MinValue. The reader is left
        /// open for the caller.
        /// </summary>
        public static List<TowarCennik.CennikPoz> Parse(IDataReader reader)
        {
            List<TowarCennik.CennikPoz> lista = new List<TowarCennik.CennikPoz>();

            int _cennik_poz_id_idx = -1;
            int _cennik_id_idx = -1;
            int _zaokr_typ_idx = -1;
            int _nazwa_idx = -1;
            int _marza_idx = -1;
            int _zaokr_idx = -1;
            int _typ_zaokr_idx = -1;
            int _czy_brutto_idx = -1;
            int _czy_detal_idx = -1;
            int _czy_towar_idx = -1;
            int _usr_ins_idx = -1;
            int _data_ins_idx = -1;


            // Names must match the case labels exactly; for example a result column called
            // Zaokr_typ matches nothing, so every item's zaokr_typ stays 0.
            foreach (System.Data.DataRow r in reader.GetSchemaTable().Rows)
            {
                switch (r[0].ToString())
                {
                case "cennik_poz_id":
                    _cennik_poz_id_idx = (int)r[1];
                    break;
                case "cennik_id":
                    _cennik_id_idx = (int)r[1];
                    break;
                case "zaokr_typ":
                    _zaokr_typ_idx = (int)r[1];
                    break;
                case "nazwa":
                    _nazwa_idx = (int)r[1];
                    break;
                case "marza":
                    _marza_idx = (int)r[1];
                    break;
                case "zaokr":
                    _zaokr_idx = (int)r[1];
                    break;
                case "typ_zaokr":
                    _typ_zaokr_idx = (int)r[1];
                    break;
                case "czy_brutto":
                    _czy_brutto_idx = (int)r[1];
                    break;
                case "czy_detal":
                    _czy_detal_idx = (int)r[1];
                    break;
                case "czy_towar":
                    _czy_towar_idx = (int)r[1];
                    break;
                case "usr_ins":
                    _usr_ins_idx = (int)r[1];
                    break;
                case "data_ins":
                    _data_ins_idx = (int)r[1];
                    break;
            }
            }

            while(reader.Read())
            {
                TowarCennik.CennikPoz item;
                item = new TowarCennik.CennikPoz();

                // The unboxing casts fix the expected column types: bigint for the ids, smallint
                // for zaokr_typ, a type read as decimal for marza and zaokr, bit for the flags, a
                // character type for the strings and a type read as DateTime for data_ins. A
                // column of any other type throws InvalidCastException on the first row.
                item._cennik_poz_id = _cennik_poz_id_idx >= 0 && ! reader.IsDBNull(_cennik_poz_id_idx) ? (long)reader[_cennik_poz_id_idx] : (long)0;
                item._cennik_id = _cennik_id_idx >= 0 && ! reader.IsDBNull(_cennik_id_idx) ? (long)reader[_cennik_id_idx] : (long)0;
                item._zaokr_typ = _zaokr_typ_idx >= 0 && ! reader.IsDBNull(_zaokr_typ_idx) ? (Int16)reader[_zaokr_typ_idx] : (Int16)0;
                item._nazwa = _nazwa_idx >= 0 && ! reader.IsDBNull(_nazwa_idx) ? (string)reader[_nazwa_idx] : (string)"";
                item._marza = _marza_idx >= 0 && ! reader.IsDBNull(_marza_idx) ? (decimal)reader[_marza_idx] : (decimal)0.0;
                item._zaokr = _zaokr_idx >= 0 && ! reader.IsDBNull(_zaokr_idx) ? (decimal)reader[_zaokr_idx] : (decimal)0.0;
                item._typ_zaokr = _typ_zaokr_idx >= 0 && ! reader.IsDBNull(_typ_zaokr_idx) ? (string)reader[_typ_zaokr_idx] : (string)"";
                item._czy_brutto = _czy_brutto_idx >= 0 && ! reader.IsDBNull(_czy_brutto_idx) ? (bool)reader[_czy_brutto_idx] : (bool)false;
                item._czy_detal = _czy_detal_idx >= 0 && ! reader.IsDBNull(_czy_detal_idx) ? (bool)reader[_czy_detal_idx] : (bool)false;
                item._czy_towar = _czy_towar_idx >= 0 && ! reader.IsDBNull(_czy_towar_idx) ? (bool)reader[_czy_towar_idx] : (bool)false;
                item._usr_ins = _usr_ins_idx >= 0 && ! reader.IsDBNull(_usr_ins_idx) ? (string)reader[_usr_ins_idx] : (string)"";
                // A missing or NULL data_ins becomes DateTime.MinValue rather than null, so
                // callers have to read that value as no date.
                item._data_ins = _data_ins_idx >= 0 && ! reader.IsDBNull(_data_ins_idx) ? (DateTime)reader[_data_ins_idx] : DateTime.MinValue;

                lista.Add(item);
            }

            return (lista);
        }

    }
    }
}
