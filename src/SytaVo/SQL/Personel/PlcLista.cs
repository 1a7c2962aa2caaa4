/*
 * Holds one row of a list record (two ids, several strings and a date) and reads such rows from
 * the database. pPlcListaWybor runs a stored procedure for one list id on the caller's connection
 * and transaction and returns all of its result sets as a DataSet. Parse is a separate path: it
 * turns an already open data reader into PlcLista objects, finding each column's position by name
 * once and then reading every row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL.Personel
    {
    class PlcLista
        {
        #region Pola
        private long _lista_id;
        private long _wyplata_id;
        private string _status;
        private string _symbol;
        private string _nazwa;
        private string _okres;
        private DateTime _data_wyp;
        private string _opis;
        #endregion

        #region Propercje

        public long Lista_id
            {
            get { return _lista_id; }
            set { _lista_id = value; }
            }

        public long Wyplata_id
            {
            get { return _wyplata_id; }
            set { _wyplata_id = value; }
            }

        public string Status
            {
            get { return _status; }
            set { _status = value; }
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

        public string Okres
            {
            get { return _okres; }
            set { _okres = value; }
            }

        public DateTime Data_wyp
            {
            get { return _data_wyp; }
            set { _data_wyp = value; }
            }

        public string Opis
            {
            get { return _opis; }
            set { _opis = value; }
            }

        #endregion

        #region Konstruktory

        public PlcLista() { }

        /// <summary>
        /// Copies every argument straight into its field with no checks, so null strings stay null
        /// here, while Parse substitutes empty strings.
        /// </summary>
        public PlcLista(long lista_id, long wyplata_id, string status, string symbol, string nazwa, string okres, DateTime data_wyp, string opis)
            {
            this._lista_id = lista_id;
            this._wyplata_id = wyplata_id;
            this._status = status;
            this._symbol = symbol;
            this._nazwa = nazwa;
            this._okres = okres;
            this._data_wyp = data_wyp;
            this._opis = opis;
            }

        #endregion

        #region Metody

        /// <summary>
        /// SqlDataAdapter.Fill adds one table per result set to the DataSet, so a procedure that
        /// returns several result sets yields several tables.
        /// </summary>
        public static DataSet pPlcListaWybor(RalberiaSQLConnection connection, SqlTransaction transakcja, long lista_id)
        {
DataSet ds = new DataSet();
// The result of CreateCommand is cast to SqlCommand, so the connection must hand back a SqlCommand
// or the cast throws.
using (SqlCommand cmd = (SqlCommand)connection.CreateCommand())
{
cmd.CommandType = CommandType.StoredProcedure;
cmd.CommandText = "pPlcListaWybor";
cmd.Transaction = transakcja;

cmd.Parameters.AddWithValue("@lista_id", lista_id);

using (SqlDataAdapter da = new SqlDataAdapter(cmd))
{
da.Fill(ds);
}
}

return ds;
}

        public static System.Collections.Generic.List<PlcLista> Parse(IDataReader reader)
            {
            System.Collections.Generic.List<PlcLista> list = new System.Collections.Generic.List<PlcLista>();

            // Each index starts at -1, meaning the column was not found; the row loop then uses a
            // default instead of reading that position.
            int dao_lista_id = -1;
            int dao_wyplata_id = -1;
            int dao_status = -1;
            int dao_symbol = -1;
            int dao_nazwa = -1;
            int dao_okres = -1;
            int dao_data_wyp = -1;
            int dao_opis = -1;

            // For each schema row, the first value is taken as the column name and the second as
            // its ordinal. Names are compared case-sensitively, unknown columns are ignored, and a
            // repeated name keeps the last ordinal. Example: columns lista_id, status, data_wyp
            // give indexes 0, 1 and 2, and all the others stay -1.
            foreach (DataRow row in reader.GetSchemaTable().Rows)
                {
                switch (row[0].ToString())
                    {
                    case "lista_id":
                        dao_lista_id = (int)row[1];
                        break;

                    case "wyplata_id":
                        dao_wyplata_id = (int)row[1];
                        break;

                    case "status":
                        dao_status = (int)row[1];
                        break;

                    case "symbol":
                        dao_symbol = (int)row[1];
                        break;

                    case "nazwa":
                        dao_nazwa = (int)row[1];
                        break;

                    case "okres":
                        dao_okres = (int)row[1];
                        break;

                    case "data_wyp":
                        dao_data_wyp = (int)row[1];
                        break;

                    case "opis":
                        dao_opis = (int)row[1];
                        break;
                    }
                }

            // Reads to the end of the current result set but leaves the reader open for the
            // caller. Missing or NULL values become 0, an empty string or DateTime.MinValue.
            // Present values are unboxed, so lista_id and wyplata_id must arrive as bigint and
            // data_wyp as a date type, or the cast throws InvalidCastException.
            while (reader.Read())
                {
                PlcLista obj = new PlcLista();

                obj._lista_id = dao_lista_id >= 0 && !reader.IsDBNull(dao_lista_id) ? (long)reader[dao_lista_id] : (long)0;
                obj._wyplata_id = dao_wyplata_id >= 0 && !reader.IsDBNull(dao_wyplata_id) ? (long)reader[dao_wyplata_id] : (long)0;
                obj._status = dao_status >= 0 && !reader.IsDBNull(dao_status) ? (string)reader[dao_status] : "";
                obj._symbol = dao_symbol >= 0 && !reader.IsDBNull(dao_symbol) ? (string)reader[dao_symbol] : "";
                obj._nazwa = dao_nazwa >= 0 && !reader.IsDBNull(dao_nazwa) ? (string)reader[dao_nazwa] : "";
                obj._okres = dao_okres >= 0 && !reader.IsDBNull(dao_okres) ? (string)reader[dao_okres] : "";
                obj._data_wyp = dao_data_wyp >= 0 && !reader.IsDBNull(dao_data_wyp) ? (DateTime)reader[dao_data_wyp] : DateTime.MinValue;
                obj._opis = dao_opis >= 0 && !reader.IsDBNull(dao_opis) ? (string)reader[dao_opis] : "";

                list.Add(obj);
                }

            return list;
            }
        #endregion
        }
    }
