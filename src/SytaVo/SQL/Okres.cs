/*
 * Maps rows of the Okres table to Okres objects and wraps the stored procedures that add, close
 * and list periods. Every method takes an open connection plus a transaction that is assigned to
 * its command, so the caller decides on commit or rollback. GetOkres runs an inline batch into a
 * DataTable, passes a reader over it to Parse, and then demands exactly one resulting object.
 * Parse finds columns by name and builds one object per row. The procedure wrappers report their
 * outcome only through the @blad and @info output parameters, which are copied into ref arguments
 * after the reader closes.
 */
using ZenriBex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    /// <summary>
    /// Parse uses the protected parameterless constructor and writes the fields directly. Other
    /// code builds instances through the full constructor or the setters.
    /// </summary>
    class Okres
    {
        /// <summary>
        /// Parse reads this from a bigint column. It is 0 when the column is missing or NULL.
        /// </summary>
        private Int64 _okres_id;
        private Int64 _okres_id_nad;
        private bool _aktywny;
        private Int32 _rok;
        private Int32 _kwartal;
        private Int32 _msc;
        private string _nazwa;
        private DateTime _okres_od;
        private DateTime _okres_do;
        public Int64 Okres_id { get { return _okres_id; } set { _okres_id = value; } }
        public Int64 Okres_id_nad { get { return _okres_id_nad; } set { _okres_id_nad = value; } }
        public bool Aktywny { get { return _aktywny; } set { _aktywny = value; } }
        public Int32 Rok { get { return _rok; } set { _rok = value; } }
        public Int32 Kwartal { get { return _kwartal; } set { _kwartal = value; } }
        public Int32 Msc { get { return _msc; } set { _msc = value; } }
        public string Nazwa { get { return _nazwa; } set { _nazwa = value; } }
        public DateTime Okres_od { get { return _okres_od; } set { _okres_od = value; } }
        public DateTime Okres_do { get { return _okres_do; } set { _okres_do = value; } }
        
        protected Okres() { }

        public Okres(Int64 okres_id, Int64 okres_id_nad,  bool aktywny, Int32 rok, Int32 kwartal, Int32 msc, 
            string nazwa, DateTime okres_od, DateTime okres_do)
        {
            this._okres_id = okres_id;
            this._okres_id_nad = okres_id_nad;
            this._aktywny = aktywny;
            this._rok = rok;
            this._kwartal = kwartal;
            this._msc = msc;
            this._nazwa = nazwa;
            this._okres_od = okres_od;
            this._okres_do = okres_do;
        }

        public static void pOkres_add(RalberiaSQLConnection connection, SqlTransaction transakcja, 
                                      ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pOkres_add";
                cmd.Transaction = transakcja;
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // SqlClient fills output parameters only after the reader is closed, so Read and
                // Close must come before the casts below. Any rows the procedure returns are
                // discarded.
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    r.Read();
                    r.Close();
                }
                
                // The procedure must set both outputs. A NULL arrives as DBNull.Value, and this
                // cast would then throw InvalidCastException.
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Follows the same output contract as pOkres_add. AddWithValue infers bigint for the two
        /// longs and nvarchar for usr_ins.
        /// </summary>
        public static void pOkres_close(RalberiaSQLConnection connection, SqlTransaction transakcja, long okres_id, long usr_id, string usr_ins, 
                                      ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pOkres_close";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@okres_id", okres_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output; 

                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    r.Read();
                    r.Close();
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Returns a DataSet so that each result set the procedure yields becomes its own table,
        /// which the adapter names Table, Table1 and so on.
        /// </summary>
        public static DataSet pOkres_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long okres_id, int rok)
        {
            DataSet ds = new DataSet();
            
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pOkres_lst";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@okres_id", okres_id);
                cmd.Parameters.AddWithValue("@rok", rok);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(ds);
                }
            }

            return ds;
        }

        /// <summary>
        /// Asks for the active period containing today's local date. It throws the same exception
        /// when none or several rows match.
        /// </summary>
        public static Okres GetOkres(RalberiaSQLConnection connection, SqlTransaction transakcja)
        {
            return GetOkres(connection, transakcja, DateTime.Today, true);
        }

        /// <summary>
        /// Matches on the year and month of data only; the day and time play no part. With
        /// czy_tylko_aktywny true, it prefers the active row for that month and, if there is none,
        /// falls back to the active row with the lowest okres_id. With false, it returns the row
        /// for that month whatever its state.
        /// </summary>
        public static Okres GetOkres(RalberiaSQLConnection connection, SqlTransaction transakcja, DateTime data, bool czy_tylko_aktywny)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = @"
IF (@aktywny = 1)
    BEGIN
    IF EXISTS(SELECT TOP 1 1 FROM Okres WHERE rok=@rok AND msc=@msc AND aktywny=1)
        SELECT * 
        FROM Okres 
        WHERE rok=@rok AND msc=@msc AND aktywny=1
    ELSE
        SELECT TOP 1 * 
        FROM Okres 
        WHERE aktywny=1
        ORDER BY okres_id
    END
ELSE
    SELECT * 
    FROM Okres 
    WHERE rok=@rok AND msc=@msc
";
                cmd.Parameters.AddWithValue("@rok", data.Year);
                cmd.Parameters.AddWithValue("@msc", data.Month);
                // A bool is sent as bit, so @aktywny = 1 in the batch holds exactly when
                // czy_tylko_aktywny is true.
                cmd.Parameters.AddWithValue("@aktywny", czy_tylko_aktywny);
                cmd.Transaction = transakcja;

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }

            List<Okres> okresy = Parse(dt.CreateDataReader());

            // Any count other than one fails. That covers zero rows, two active rows for the same
            // year and month, or an active and an inactive row when czy_tylko_aktywny is false.
            if (okresy.Count == 1)
                return okresy[0];
            else
                throw new RowNotInTableException("Nie znaleziono bierzącego okresu.");
        }
        /// <summary>
        /// Consumes the reader to its end and returns one Okres per row. Column positions are
        /// looked up once, so the columns may come in any order and unknown ones are ignored.
        /// </summary>
        public static List<Okres> Parse(IDataReader reader)
        {
            var list = new List<Okres>();
            // -1 marks a column absent from the result. The matching field then gets 0, false, an
            // empty string or DateTime.MinValue.
            int Lokres_id = -1;
            int Lokres_id_nad = -1;
            int Laktywny = -1;
            int Lrok = -1;
            int Lkwartal = -1;
            int Lmsc = -1;
            int Lnazwa = -1;
            int Lokres_od = -1;
            int Lokres_do = -1;

            foreach (DataRow row in reader.GetSchemaTable().Rows)
            {
                // In a schema table, column 0 holds ColumnName and column 1 ColumnOrdinal. Names
                // must match exactly, case included, because the switch compares strings
                // ordinally.
                string colName = row[0].ToString();
                switch (colName)
                {
                    case "okres_id":
                        Lokres_id = (int)row[1];
                        break;
                    case "okres_id_nad":
                        Lokres_id_nad = (int)row[1];
                        break;
                    case "aktywny":
                        Laktywny = (int)row[1];
                        break;
                    case "rok":
                        Lrok = (int)row[1];
                        break;
                    case "kwartal":
                        Lkwartal = (int)row[1];
                        break;
                    case "msc":
                        Lmsc = (int)row[1];
                        break;
                    case "nazwa":
                        Lnazwa = (int)row[1];
                        break;
                    case "okres_od":
                        Lokres_od = (int)row[1];
                        break;
                    case "okres_do":
                        Lokres_do = (int)row[1];
                        break;
                    default:
                        break;
                }
            }
            while (reader.Read())
            {
                Okres item = new Okres();
                // Each read is an unboxing cast, so the column types must be exactly bigint for
                // the ids, bit for aktywny, int for rok, kwartal and msc, a character type for
                // nazwa, and date or datetime for the bounds. Any other type throws
                // InvalidCastException.
                item._okres_id = Lokres_id < 0 || reader.IsDBNull(Lokres_id) ? 0 : (Int64)reader[Lokres_id];
                item._okres_id_nad = Lokres_id_nad < 0 || reader.IsDBNull(Lokres_id_nad) ? 0 : (Int64)reader[Lokres_id_nad];
                item._aktywny = Laktywny < 0 || reader.IsDBNull(Laktywny) ? false : (bool)reader[Laktywny];
                item._rok = Lrok < 0 || reader.IsDBNull(Lrok) ? 0 : (Int32)reader[Lrok];
                item._kwartal = Lkwartal < 0 || reader.IsDBNull(Lkwartal) ? 0 : (Int32)reader[Lkwartal];
                item._msc = Lmsc < 0 || reader.IsDBNull(Lmsc) ? 0 : (Int32)reader[Lmsc];
                item._nazwa = Lnazwa < 0 || reader.IsDBNull(Lnazwa) ? "" : (string)reader[Lnazwa];
                item._okres_od = Lokres_od < 0 || reader.IsDBNull(Lokres_od) ? DateTime.MinValue : (DateTime)reader[Lokres_od];
                item._okres_do = Lokres_do < 0 || reader.IsDBNull(Lokres_do) ? DateTime.MinValue : (DateTime)reader[Lokres_do];
                list.Add(item);
            }
            return list;
        }


    }
}
