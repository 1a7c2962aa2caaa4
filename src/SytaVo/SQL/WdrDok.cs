/*
 * Holds WdrDok records (an id, a type id, a system flag, report, type, name and file strings, and
 * a printer flag) and calls their stored procedures. pWdrDok saves a record with a parent id and
 * returns its id. pWdrDok_del reports a status code and a message. pWdrDok_lst returns the rows
 * for an id and a report flag in a DataTable. Parse turns any IDataReader into objects by column
 * name. The private constructor is used only by Parse, which sets the fields directly, including
 * the printer flag that has a private setter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    class WdrDok
    {
        private Int64 _wdrdok_id;
        private Int16 _typ_id;
        private Boolean _czy_system;
        private String _raport;
        private String _typ;
        private String _nazwa;
        private String _plik;

        public Int64 Wdrdok_id
        {
            get { return _wdrdok_id; }
            set { _wdrdok_id = value; }
        }

        public Int16 Typ_id
        {
            get { return _typ_id; }
            set { _typ_id = value; }
        }

        public Boolean Czy_system
        {
            get { return _czy_system; }
            set { _czy_system = value; }
        }

        public String Raport
        {
            get { return _raport; }
            set { _raport = value; }
        }

        public String Typ
        {
            get { return _typ; }
            set { _typ = value; }
        }

        public String Nazwa
        {
            get { return _nazwa; }
            set { _nazwa = value; }
        }

        public String Plik
        {
            get { return _plik; }
            set { _plik = value; }
        }

        /// <summary>
        /// Auto-property with a private setter: other classes can read it, but only code inside
        /// WdrDok, here the constructor and Parse, can set it.
        /// </summary>
        public Boolean Czy_printer_bilet { get; private set; }

        private WdrDok()
        {
        }

        public WdrDok(Int64 wdrdok_id,
                       Int16 typ_id, 
                       Boolean czy_system, 
                       String raport, 
                       String typ, 
                       String nazwa, 
                       String plik, 
                       Boolean czy_printer_bilet)
        {
            _wdrdok_id = wdrdok_id;
            _typ_id = typ_id;
            _czy_system = czy_system;
            _raport = raport;
            _typ = typ;
            _nazwa = nazwa;
            _plik = plik;
            this.Czy_printer_bilet = czy_printer_bilet;
        }

        /// <summary>
        /// Unlike the other write methods here, this one asks for no status code or message; the
        /// only value returned to the caller is the id.
        /// </summary>
        public static void pWdrDok(ZenriBex.RalberiaSQLConnection connection,
                                     SqlTransaction transakcja,
                                     ref Int64 wdrdok_id,
                                     Int64 wdrdok_id_nad,
                                     String nazwa,
                                     Boolean czy_printer_bilet,
                                     String raport)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pWdrDok";
                cmd.Transaction = transakcja;

                // InputOutput lets the procedure replace the caller's id; it is read back after
                // the reader is closed.
                cmd.Parameters.AddWithValue("@wdrdok_id", wdrdok_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@wdrdok_id_nad", wdrdok_id_nad);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@czy_printer_bilet", czy_printer_bilet);
                cmd.Parameters.AddWithValue("@raport", raport);

                // The reader must be closed before the InputOutput value is available on the
                // parameter.
                using (SqlDataReader reader = cmd.ExecuteReader()) {
                    reader.Read();
                    reader.Close();
                }

                // This unboxing cast expects a non-null bigint; DBNull throws
                // InvalidCastException.
                wdrdok_id = (Int64)cmd.Parameters["@wdrdok_id"].Value;
            }
        }

        public static void pWdrDok_del(ZenriBex.RalberiaSQLConnection connection,
                                         SqlTransaction transakcja,
                                         Int64 wdrdok_id,
                                         String nazwa,
                                         String usr_nazwa,
                                         ref Int16 blad,
                                         ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pWdrDok_del";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@wdrdok_id", wdrdok_id);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);

                // @blad and @info are output-only parameters; the procedure fills them with its
                // status code and message.
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Closing the reader first makes the output values readable below.
                using (SqlDataReader reader = cmd.ExecuteReader()) {
                    reader.Read();
                    reader.Close();
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// No transaction is passed or attached to this command, unlike pWdrDok and pWdrDok_del.
        /// </summary>
        public static DataTable pWdrDok_lst(ZenriBex.RalberiaSQLConnection connection, 
                                              Int64 wdrdok_id,
                                              Boolean czy_raport)
        {
            DataTable table = new System.Data.DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pWdrDok_lst";

                cmd.Parameters.AddWithValue("@wdrdok_id", wdrdok_id);
                // czy_raport is a Boolean, so AddWithValue infers a bit parameter.
                cmd.Parameters.AddWithValue("@czy_raport", czy_raport);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    // Fill opens the connection if needed, restores its state and loads the first
                    // result set into table.
                    adapter.Fill(table);
                }
            }

            return table;
        }

        public static List<WdrDok> Parse(IDataReader reader)
        {
            List<WdrDok> lista_dokumentów = new List<WdrDok>();

            int i_wdrdok_id = -1;
            int i_typ_id = -1;
            int i_czy_system = -1;
            int i_raport = -1;
            int i_typ = -1;
            int i_nazwa = -1;
            int i_plik = -1;
            int i_czy_printer_bilet = -1;

            // Looks up each ordinal once from the schema table, whose first two columns are the
            // column name and its ordinal; matching is case-sensitive, unlisted columns are
            // ignored, and a missing column keeps -1 so that its field falls back to a default.
            foreach (System.Data.DataRow wtr_kolumna in reader.GetSchemaTable().Rows)
            {
                switch (wtr_kolumna[0].ToString())
                {
                    case "wdrdok_id":
                        i_wdrdok_id = (int)wtr_kolumna[1];
                        break;
                    case "typ_id":
                        i_typ_id = (int)wtr_kolumna[1];
                        break;
                    case "czy_system":
                        i_czy_system = (int)wtr_kolumna[1];
                        break;
                    case "raport":
                        i_raport = (int)wtr_kolumna[1];
                        break;
                    case "typ":
                        i_typ = (int)wtr_kolumna[1];
                        break;
                    case "nazwa":
                        i_nazwa = (int)wtr_kolumna[1];
                        break;
                    case "plik":
                        i_plik = (int)wtr_kolumna[1];
                        break;
                    case "czy_printer_bilet":
                        i_czy_printer_bilet = (int)wtr_kolumna[1];
                        break;
                }
            }

            while (reader.Read())
            {
                WdrDok dok = new WdrDok();
                // A missing or NULL column gives 0, false or an empty string. A present value must
                // match its unboxing cast exactly: wdrdok_id bigint, typ_id smallint, the two
                // flags bit. An int typ_id column, for example, throws InvalidCastException.
                dok._wdrdok_id = i_wdrdok_id >= 0 && !reader.IsDBNull(i_wdrdok_id) ? (Int64)reader[i_wdrdok_id] : 0;
                dok._typ_id = i_typ_id >= 0 && !reader.IsDBNull(i_typ_id) ? (Int16)reader[i_typ_id] : (Int16)0;
                dok._czy_system = i_czy_system >= 0 && !reader.IsDBNull(i_czy_system) ? (Boolean)reader[i_czy_system] : false;
                dok._raport = i_raport >= 0 && !reader.IsDBNull(i_raport) ? (String)reader[i_raport] : "";
                dok._typ = i_typ >= 0 && !reader.IsDBNull(i_typ) ? (String)reader[i_typ] : "";
                dok._nazwa = i_nazwa >= 0 && !reader.IsDBNull(i_nazwa) ? (String)reader[i_nazwa] : "";
                dok._plik = i_plik >= 0 && !reader.IsDBNull(i_plik) ? (String)reader[i_plik] : "";
                // The printer flag is set through its property because it has no backing field of
                // its own; the private setter is reachable here inside the class.
                dok.Czy_printer_bilet = i_czy_printer_bilet >= 0 && !reader.IsDBNull(i_czy_printer_bilet) ? (Boolean)reader[i_czy_printer_bilet] : false;
                lista_dokumentów.Add(dok);
            }

            return lista_dokumentów;
        }
    }
}
