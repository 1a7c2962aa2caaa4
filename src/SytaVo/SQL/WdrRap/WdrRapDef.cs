/*
 * Wraps the report-definition table and its stored procedures. Each static method builds a command
 * on the caller's connection, attaches the given transaction and binds arguments by name. It then
 * either fills a DataTable or runs the procedure and copies its output parameters back into ref
 * arguments. The write procedures report their outcome through a smallint @blad and a
 * 250-character @info. Some also return ids through InputOutput parameters. Parse turns a data
 * reader into a list of instances, matching columns by name so that absent or NULL columns take
 * defaults; instances only hold one definition row.
 */
using ZenriBex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL.WdrRap
{
    /// <summary>
    /// WdrRapDef
    /// </summary>
    /// 
    #region Class WdrRapDef

    internal class WdrRapDef
    {
        #region Pola

        /// <summary>
        /// Key of the definition; the public constructor fills it from its exprap_id argument and
        /// Parse from the rapdef_id column, 0 when that column is absent or NULL.
        /// </summary>
        private Int64 _rapdef_id;
        /// <summary>
        /// Parent definition key from rapdef_id_nad; Parse leaves 0 when the column is absent or
        /// NULL.
        /// </summary>
        private Int64 _rapdef_id_nad;
        private Int16 _usrgrp_id;
        private string _nazwa;
        private string _opis;
        private string _exe_sql;
        private bool _czy_ok;
        private bool _czy_edit;
        private bool _czy_filtr;
        private Int64 _obiekt_id;
        private bool _czy_prywatny;
        private Int64 _usr_id;
        /// <summary>
        /// Parse gives DateTime.MinValue when data_ins is absent or NULL, so callers can test for
        /// that value instead of null.
        /// </summary>
        private DateTime _data_ins;
        /// <summary>
        /// Raw bytes as stored; Parse gives an empty array rather than null for an absent or NULL
        /// column, so readers can take Length without a null check.
        /// </summary>
        private byte[] _xml;
        private Int32 _typ;
        private string _listaD;
        /// <summary>
        /// Key read from the exprap_id_zrodlo column; 0 by default in Parse.
        /// </summary>
        private Int64 _exprap_id_zrodlo;

        #endregion
        #region Właściwości

        public Int64 RapDef_id
        {
            get { return _rapdef_id; }
            set { _rapdef_id = value; }
        }

        public Int64 RapDef_id_nad
        {
            get { return _rapdef_id_nad; }
            set { _rapdef_id_nad = value; }
        }

        public short Usrgrp_id
        {
            get { return _usrgrp_id; }
            set { _usrgrp_id = value; }
        }

        public String Nazwa
        {
            get { return _nazwa; }
            set { _nazwa = value; }
        }

        public String Opis
        {
            get { return _opis; }
            set { _opis = value; }
        }

        public String Exe_sql
        {
            get { return _exe_sql; }
            set { _exe_sql = value; }
        }

        public bool Czy_ok
        {
            get { return _czy_ok; }
            set { _czy_ok = value; }
        }

        public bool Czy_edit
        {
            get { return _czy_edit; }
            set { _czy_edit = value; }
        }

        public bool Czy_filtr
        {
            get { return _czy_filtr; }
            set { _czy_filtr = value; }
        }

        public Int64 Obiekt_id
        {
            get { return _obiekt_id; }
            set { _obiekt_id = value; }
        }

        public bool Czy_prywatny
        {
            get { return _czy_prywatny; }
            set { _czy_prywatny = value; }
        }

        public Int64 Usr_id
        {
            get { return _usr_id; }
            set { _usr_id = value; }
        }

        public DateTime Data_ins
        {
            get { return _data_ins; }
            set { _data_ins = value; }
        }

        public byte[] Xml
        {
            get { return _xml; }
            set { _xml = value; }
        }

        public Int32 Typ
        {
            get { return _typ; }
            set { _typ = value; }
        }

        public String ListaD
        {
            get { return _listaD; }
            set { _listaD = value; }
        }

        public Int64 Exprap_id_zrodlo
        {
            get { return _exprap_id_zrodlo; }
            set { _exprap_id_zrodlo = value; }
        }

        #endregion

        /// <summary>
        /// Copies each of the seventeen arguments into its field one to one. exprap_id becomes the
        /// rapdef_id key, exprap_id_nad the parent key and owner_id the object id, so callers
        /// passing by position must keep exactly this order.
        /// </summary>
        public WdrRapDef(Int64 exprap_id, Int64 exprap_id_nad, Int16 usrgrp_id, string nazwa, string opis, string exe_sql, bool czy_ok, bool czy_edit, bool czy_filtr, Int64 owner_id, bool czy_prywatny, Int64 usr_id, DateTime data_ins, byte[] xml, Int32 typ, String listaD, Int64 exprap_id_zrodlo)
        {
            this._rapdef_id = exprap_id;
            this._usrgrp_id = usrgrp_id;
            this._nazwa = nazwa;
            this._opis = opis;
            this._exe_sql = exe_sql;
            this._czy_ok = czy_ok;
            this._czy_edit = czy_edit;
            this._czy_filtr = czy_filtr;
            this._obiekt_id = owner_id;
            this._czy_prywatny = czy_prywatny;
            this._usr_id = usr_id;
            this._data_ins = data_ins;
            this._xml = xml;
            this._typ = typ;
            this._listaD = listaD;
            this._exprap_id_zrodlo = exprap_id_zrodlo;
            this._rapdef_id_nad = exprap_id_nad;
        }

        /// <summary>
        /// Used only by Parse, which creates an empty instance and then sets the fields directly;
        /// until then every field keeps its CLR default (0, false, null).
        /// </summary>
        private WdrRapDef()
        {
        }

        #region Metody

        /// <summary>
        /// pWdrRapDef_lst
        /// </summary>
        /// <param name="connection">Obiekt połączenia SQL.</param>
        /// <returns>Obiekt typu DataTable</returns>
        
        public static DataTable pWdrRapDef_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 rapdef_id, int typ, Int64 usr_id)
        {
            // Runs pWdrRapDef_lst filtered by id, type and user and returns its result set as an
            // untyped table; a call that matches nothing returns a table with no rows rather than
            // null.
            DataTable table = new DataTable();
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pWdrRapDef_lst";
                // SqlClient requires this to be the transaction pending on the connection; null is
                // accepted only when no transaction is open, otherwise the command is rejected.
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@rapdef_id", rapdef_id);
                cmd.Parameters.AddWithValue("@typ", typ);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                using (var da = new SqlDataAdapter(cmd))
                {
                    da.Fill(table);
                }
                return table;
            }
        }

        /// <summary>
        /// Sends the layout bytes, list strings, sum flags and names for one definition and its
        /// parent. Nothing comes back to the caller: any row the procedure emits is read once and
        /// discarded.
        /// </summary>
        public static void pWdrRapXML(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 rapdef_id, Int64 rapdef_id_nad, byte[] xml, string nazwa, int typ, string listaK, string listaW, string listaD, bool sumWierszy, bool sumKolumn, bool czy_edit, bool czy_pionowo)
        {
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pWdrRapXML";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@rapdef_id", rapdef_id);
                cmd.Parameters.AddWithValue("@rapdef_id_nad", rapdef_id_nad);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@xml", xml);
                cmd.Parameters.AddWithValue("@listaK", listaK);
                cmd.Parameters.AddWithValue("@listaW", listaW);
                cmd.Parameters.AddWithValue("@listaD", listaD);
                cmd.Parameters.AddWithValue("@typ", typ);
                cmd.Parameters.AddWithValue("@sumWierszy", sumWierszy);
                cmd.Parameters.AddWithValue("@sumKolumn", sumKolumn);
                cmd.Parameters.AddWithValue("@czy_edit", czy_edit);
                cmd.Parameters.AddWithValue("@czy_pionowo", czy_pionowo);
                // A reader with a single Read and Close is used instead of ExecuteNonQuery;
                // leaving the using block ensures the procedure call has finished before the
                // method returns.
                using (var rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
            }
        }

        /// <summary>
        /// Sends a whole definition for import with a mode flag tryb. Both ids travel in and out,
        /// so the procedure's values replace the caller's variables. blad and info carry the
        /// outcome, and the method itself does not inspect them.
        /// </summary>
        public static void pWdrRapDefImport(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 rapdef_id, ref Int64 rapdef_id_nad, Int64 obiekt_id,
                                            String nazwa, string opis, string exe_sql, bool czy_ok, bool czy_edit, bool czy_filtr, bool czy_pionowo, byte[] xml,
                                            int typ, string listaK, string listaW, string listaD,
                                            bool? sumKolumn, bool? sumWierszy, string parametry, Int16 tryb, string nazwa_rap, string opis_rap,
                                            ref Int16 blad, ref string info)
        {
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pWdrRapDefImport";
                cmd.Transaction = transakcja;
                // AddWithValue returns the new parameter, so Direction can be set in the same
                // statement; InputOutput sends the current id and receives the procedure's value
                // back.
                cmd.Parameters.AddWithValue("@rapdef_id", rapdef_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@rapdef_id_nad", rapdef_id_nad).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@exe_sql", exe_sql);
                cmd.Parameters.AddWithValue("@czy_ok", czy_ok);
                cmd.Parameters.AddWithValue("@czy_edit", czy_edit);
                cmd.Parameters.AddWithValue("@czy_filtr", czy_filtr);
                cmd.Parameters.AddWithValue("@czy_pionowo", czy_pionowo);
                cmd.Parameters.AddWithValue("@xml", xml);
                cmd.Parameters.AddWithValue("@typ", typ);
                cmd.Parameters.AddWithValue("@listaK", listaK);
                cmd.Parameters.AddWithValue("@listaW", listaW);
                cmd.Parameters.AddWithValue("@listaD", listaD);
                // A null sumWierszy or sumKolumn boxes to a null Value, which SqlClient sends as
                // an omitted argument rather than as DBNull, so the procedure must supply a
                // default for it.
                cmd.Parameters.AddWithValue("@sumWierszy", sumWierszy);
                cmd.Parameters.AddWithValue("@sumKolumn", sumKolumn);
                cmd.Parameters.AddWithValue("@parametry", parametry);

                cmd.Parameters.AddWithValue("@opis_rap", opis_rap);
                cmd.Parameters.AddWithValue("@nazwa_rap", nazwa_rap);

                cmd.Parameters.AddWithValue("@tryb", tryb);
                // Output-only parameters carry no input value. Their SQL types are stated
                // explicitly, and the variable-length info needs the explicit size of 250
                // characters to receive text.
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;
                using (var dr = cmd.ExecuteReader())
                {
                    // SqlClient fills output and InputOutput parameters only once the reader is
                    // closed, so this Close must happen before the values are read below.
                    dr.Read();
                    dr.Close();
                }

                // These are unboxing casts: if the procedure leaves an id NULL, Value is DBNull
                // and the cast throws InvalidCastException. An id also fails if it comes back as
                // anything other than bigint.
                rapdef_id = (Int64)cmd.Parameters["@rapdef_id"].Value;
                rapdef_id_nad = (Int64)cmd.Parameters["@rapdef_id_nad"].Value;

                // Same rule for the status outputs: a NULL @blad or @info makes these casts throw,
                // so the procedure must always set both.
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Sends one parameter row of a definition for import. rapdefprm_id is a plain input here,
        /// so no key comes back, only blad and info.
        /// </summary>
        public static void pWdrRapDefPrmImport(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 rapdefprm_id, Int64 rapdef_id, Int16 typ_id, Int16 sort, string label, string param1, string param2, string combo, Int16 combo_typ, ref Int16 blad, ref string info, Int16 tryb)
        {
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pWdrRapDefPrmImport";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@rapdefprm_id", rapdefprm_id);
                cmd.Parameters.AddWithValue("@rapdef_id", rapdef_id);
                cmd.Parameters.AddWithValue("@typ_id", typ_id);
                cmd.Parameters.AddWithValue("@sort", sort);
                cmd.Parameters.AddWithValue("@label", label);
                cmd.Parameters.AddWithValue("@param1", param1);
                cmd.Parameters.AddWithValue("@param2", param2);
                cmd.Parameters.AddWithValue("@combo", combo);
                cmd.Parameters.AddWithValue("@combo_typ", combo_typ);
                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;
                using (var dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;

            }
        }

        public static void pWdrRapDef(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 exprap_id, string nazwa, string opis, string exe_sql, string parametry, bool czy_ok, bool czy_filtr, bool czy_edit, ref Int16 blad, ref string info, Int32 typ, Int64 rapdef_id_nad, Int64 obiekt_id, bool czy_pionowo)
        {
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pWdrRapDef";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@rapdef_id", exprap_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@rapdef_id_nad", rapdef_id_nad);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@exe_sql", exe_sql);
                cmd.Parameters.AddWithValue("@parametry", parametry);
                cmd.Parameters.AddWithValue("@czy_ok", czy_ok);
                cmd.Parameters.AddWithValue("@czy_filtr", czy_filtr);
                cmd.Parameters.AddWithValue("@typ", typ);
                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.AddWithValue("@czy_edit", czy_edit);
                cmd.Parameters.AddWithValue("@czy_pionowo", czy_pionowo);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;
                using (var dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                // Read after the reader has been closed; the Int64 cast needs a non-NULL bigint
                // back in @rapdef_id.
                exprap_id = (Int64)cmd.Parameters["@rapdef_id"].Value;
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Deletes a definition through pWdrRapDef_del by id and type. The outcome reaches the
        /// caller only through blad and info; no exception is raised for a refusal the procedure
        /// reports there.
        /// </summary>
        public static void pWdrRapDef_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 rapdef_id, int typ, ref Int16 blad, ref string info)
        {
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pWdrRapDef_del";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@rapdef_id", rapdef_id);
                cmd.Parameters.AddWithValue("@typ", typ);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;
                using (var dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }
        #region PWdrRapDef_test

        /// <summary>
        /// Runs pWdrRapDef_test for one definition with a single parameter string and returns
        /// whatever result set it produces as a table.
        /// </summary>
        public static DataTable pWdrRapDef_test(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 rapdef_id, string param)
        {
            DataTable table = new DataTable();
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pWdrRapDef_test";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@rapdef_id", rapdef_id);
                cmd.Parameters.AddWithValue("@param", param);
                using (var da = new SqlDataAdapter(cmd))
                {
                    da.Fill(table);
                }
                return table;
            }
        }
        #endregion

        #region PWdrRapDef_Poprawny


        /// <summary>
        /// Plain text UPDATE, since CommandType stays at its Text default, that sets czy_ok for one
        /// definition. It returns true when at least one row changed, so false means no row has
        /// that rapdef_id.
        /// </summary>
        public static bool SetPoprawny(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 rapdef_id, bool poprawny)
        {
            using (var cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandText = @"
                    UPDATE dbo.WdrRapDef
                    SET czy_ok = @poprawny 
                    WHERE rapdef_id = @rapdef_id";
                cmd.Parameters.AddWithValue("@rapdef_id", rapdef_id);
                cmd.Parameters.AddWithValue("@poprawny", poprawny);

                return cmd.ExecuteNonQuery() > 0;
            }
        }

        #endregion

        #region PWdrRapDefProc
        /// <summary>
        /// Executes the given string as-is as a Text command and returns its first result set. No
        /// parameters are bound, so any values must already be part of the string.
        /// </summary>
        public static DataTable Proc_exec(RalberiaSQLConnection connection, SqlTransaction transakcja, string exec)
        {
            DataTable table = new DataTable();

            using (var cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandText = exec;
                using (var da = new SqlDataAdapter(cmd))
                {
                    da.Fill(table);
                }
                return table;
            }
        }
        #endregion

        /// <summary>
        /// Builds the name-to-ordinal map once from the schema table, then reads every remaining
        /// row into a new instance. Matching is case-sensitive because the switch compares strings
        /// exactly. An unmatched column keeps index -1 and, like a NULL value, yields the field
        /// default.
        /// </summary>
        public static List<WdrRapDef> Parse(IDataReader reader)
        {
            List<WdrRapDef> result = new List<WdrRapDef>();
            int I_ExpRaprap_id = -1;
            int I_UsrGrp_id = -1;
            int I_Nazwa = -1;
            int I_Opis = -1;
            int I_Exe_sql = -1;
            int I_czy_ok = -1;
            int I_czy_edit = -1;
            int I_czy_filtr = -1;
            int I_EPAOwner_id = -1;
            int I_czyprywatny = -1;
            int I_Usr_id = -1;
            int I_DATA_INS = -1;
            int I_xml = -1;
            int I_typ = -1;
            int I_listaD = -1;
            int I_Exprap_id_zrodlo = -1;
            int I_rapdef_id_nad = -1;
            // Each schema row describes one result column; the code takes the column name from its
            // first field and the ordinal from its second, unboxed as int.
            foreach (DataRow dr in reader.GetSchemaTable().Rows)
            {
                switch (dr[0].ToString())
                {
                    case "rapdef_id":
                        I_ExpRaprap_id = (int)dr[1];
                        break;
                    case "usrgrp_id":
                        I_UsrGrp_id = (int)dr[1];
                        break;
                    case "nazwa":
                        I_Nazwa = (int)dr[1];
                        break;
                    case "opis":
                        I_Opis = (int)dr[1];
                        break;
                    case "exe_sql":
                        I_Exe_sql = (int)dr[1];
                        break;
                    case "czy_ok":
                        I_czy_ok = (int)dr[1];
                        break;
                    case "czy_edit":
                        I_czy_edit = (int)dr[1];
                        break;
                    case "czy_filtr":
                        I_czy_filtr = (int)dr[1];
                        break;
                    case "obiekt_id":
                        I_EPAOwner_id = (int)dr[1];
                        break;
                    case "czy_prywatny":
                        I_czyprywatny = (int)dr[1];
                        break;
                    case "usr_id":
                        I_Usr_id = (int)dr[1];
                        break;
                    case "data_ins":
                        I_DATA_INS = (int)dr[1];
                        break;
                    case "xml":
                        I_xml = (int)dr[1];
                        break;
                    case "typ":
                        I_typ = (int)dr[1];
                        break;
                    case "listaD":
                        I_listaD = (int)dr[1];
                        break;
                    case "exprap_id_zrodlo":
                        I_Exprap_id_zrodlo = (int)dr[1];
                        break;
                    case "rapdef_id_nad":
                        I_rapdef_id_nad = (int)dr[1];
                        break;
                }

            }
            // Consumes the reader to its end; the caller still owns it and must close or dispose
            // it.
            while (reader.Read())
            {
                // tworze nowy obiekt
                WdrRapDef Dto = new WdrRapDef();
                // Each value is unboxed to the exact CLR type, so a column of another SQL type
                // throws InvalidCastException instead of converting. For example, rapdef_id
                // returned as int rather than bigint throws here.
                Dto._rapdef_id = I_ExpRaprap_id == -1 || reader.IsDBNull(I_ExpRaprap_id) ? 0 : (Int64)reader[I_ExpRaprap_id];
                // usrgrp_id must come back as smallint for the Int16 unboxing to succeed.
                Dto._usrgrp_id = I_UsrGrp_id == -1 || reader.IsDBNull(I_UsrGrp_id) ? (Int16)0 : (Int16)reader[I_UsrGrp_id];
                Dto._nazwa = I_Nazwa == -1 || reader.IsDBNull(I_Nazwa) ? "" : (string)reader[I_Nazwa];
                Dto._opis = I_Opis == -1 || reader.IsDBNull(I_Opis) ? "" : (string)reader[I_Opis];
                Dto._exe_sql = I_Exe_sql == -1 || reader.IsDBNull(I_Exe_sql) ? "" : (string)reader[I_Exe_sql];
                Dto._czy_ok = I_czy_ok == -1 || reader.IsDBNull(I_czy_ok) ? false : (bool)reader[I_czy_ok];
                Dto._czy_edit = I_czy_edit == -1 || reader.IsDBNull(I_czy_edit) ? false : (bool)reader[I_czy_edit];
                Dto._czy_filtr = I_czy_filtr == -1 || reader.IsDBNull(I_czy_filtr) ? false : (bool)reader[I_czy_filtr];
                Dto._obiekt_id = I_EPAOwner_id == -1 || reader.IsDBNull(I_EPAOwner_id) ? 0 : (Int64)reader[I_EPAOwner_id];
                Dto._czy_prywatny = I_czyprywatny == -1 || reader.IsDBNull(I_czyprywatny) ? false : (bool)reader[I_czyprywatny];
                Dto._usr_id = I_Usr_id == -1 || reader.IsDBNull(I_Usr_id) ? 0 : (Int64)reader[I_Usr_id];
                // Absent or NULL data_ins becomes DateTime.MinValue.
                Dto._data_ins = I_DATA_INS == -1 || reader.IsDBNull(I_DATA_INS) ? DateTime.MinValue : (DateTime)reader[I_DATA_INS];
                // Absent or NULL xml becomes a fresh empty array, so each instance has its own
                // non-null array.
                Dto._xml = I_xml == -1 || reader.IsDBNull(I_xml) ? new byte[] { } : (byte[])reader[I_xml];
                Dto._typ = I_typ == -1 || reader.IsDBNull(I_typ) ? 0 : (Int32)reader[I_typ];
                Dto._listaD = I_listaD == -1 || reader.IsDBNull(I_listaD) ? "" : (string)reader[I_listaD];
                Dto._exprap_id_zrodlo = I_Exprap_id_zrodlo == -1 || reader.IsDBNull(I_Exprap_id_zrodlo) ? 0 : (Int64)reader[I_Exprap_id_zrodlo];
                Dto._rapdef_id_nad = I_rapdef_id_nad == -1 || reader.IsDBNull(I_rapdef_id_nad) ? 0 : (Int64)reader[I_rapdef_id_nad];
                // dodaje do kolekcji
                result.Add(Dto);
            }
            return result;
        }
        #endregion  

    }

    #endregion

}
