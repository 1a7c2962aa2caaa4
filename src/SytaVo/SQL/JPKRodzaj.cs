/*
 * Holds one row describing a JPK kind (procedure, kind, version, name and two flags) and reads
 * such rows from SQL Server. The two static methods run parameterless stored procedures inside the
 * caller's connection and transaction. Each returns the result set as a DataTable and hands back
 * the procedure's @info text through a ref argument. Parse turns an open IDataReader into a list
 * of instances. It locates columns by name once from the schema and then reads every row, so the
 * reader's columns need not come in a fixed order.
 */
using ZenriBex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    internal class JPKRodzaj
    {
        #region Pola
        #region Procedura

        private string _procedura;
        public string Procedura
        {
            get { return _procedura; }
            set { _procedura = value; }
        }
        #endregion Procedura
        #region Rodzaj

        private string _rodzaj;
        public string Rodzaj
        {
            get { return _rodzaj; }
            set { _rodzaj = value; }
        }
        #endregion Rodzaj
        #region Wersja

        private int _wersja;
        public int Wersja
        {
            get { return _wersja; }
            set { _wersja = value; }
        }
        #endregion Wersja
        #region Nazwa

        private string _nazwa;
        public string Nazwa
        {
            get { return _nazwa; }
            set { _nazwa = value; }
        }
        #endregion Nazwa
        #region Czy_ok

        private bool _czy_ok;
        public bool Czy_ok
        {
            get { return _czy_ok; }
            set { _czy_ok = value; }
        }
        #endregion Czy_ok
        #region Czy_biezaca

        private bool _czy_biezaca;
        public bool Czy_biezaca
        {
            get { return _czy_biezaca; }
            set { _czy_biezaca = value; }
        }
        #endregion Czy_biezaca
        #endregion Pola

        /// <summary>
        /// Parameterless constructor kept private so that only Parse can create an empty instance
        /// and then fill it through the setters.
        /// </summary>
        private JPKRodzaj()
        {
        }

        public JPKRodzaj(
            string procedura,
            string rodzaj,
            int wersja,
            string nazwa,
            bool czy_ok,
            bool czy_biezaca
        )
        {
            Procedura = procedura;
            Rodzaj = rodzaj;
            Wersja = wersja;
            Nazwa = nazwa;
            Czy_ok = czy_ok;
            Czy_biezaca = czy_biezaca;
        }

        #region pJpkRodzaj
        public static DataTable pJpkRodzaj(RalberiaSQLConnection connection, SqlTransaction transakcja, ref string info)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pJpkRodzaj";
                command.Transaction = transakcja;
                command.Parameters.Add("@info", SqlDbType.VarChar, 500);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
					adapter.Fill(dataTable);
				}
				// Output parameters are populated only once the results have been fully read,
				// which Fill has done by this point. If the procedure leaves @info NULL, the value
				// is DBNull and this cast throws InvalidCastException.
				info = (string)command.Parameters["@info"].Value;
            }
            return dataTable;
        }
        #endregion pJpkRodzaj

        #region pJpkImp2Rodzaj
        public static DataTable pJpkImp2Rodzaj(RalberiaSQLConnection connection, SqlTransaction transakcja, ref string info)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pJpkImp2Rodzaj";
                command.Transaction = transakcja;
                command.Parameters.Add("@info", SqlDbType.VarChar, 500);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
					adapter.Fill(dataTable);
				}
				info = (string)command.Parameters["@info"].Value;
            }
            return dataTable;
        }
        #endregion pJpkImp2Rodzaj

        #region Parse
        /// <summary>
        /// Parse IDataReader to JPKRodzaj
        /// </summary>
        public static List<JPKRodzaj> Parse(IDataReader reader)
        {
            List<JPKRodzaj> lista = new List<JPKRodzaj>();
            #region Zmienne
            int iProcedura = -1;
            int iRodzaj = -1;
            int iWersja = -1;
            int iNazwa = -1;
            int iCzy_ok = -1;
            int iCzy_biezaca = -1;
            #endregion Zmienne
            // Each schema row describes one result column, and its first two fields are read as
            // the column name and ordinal, as SqlDataReader's schema table lays them out. Names
            // are matched case-sensitively, and any column not listed keeps index -1.
            foreach (DataRow row in reader.GetSchemaTable().Rows)
            {
                switch (row[0].ToString())
                {
                    #region Ordy
                    case "procedura": { iProcedura = (int)row[1]; break; }
                    case "rodzaj": { iRodzaj = (int)row[1]; break; }
                    case "wersja": { iWersja = (int)row[1]; break; }
                    case "nazwa": { iNazwa = (int)row[1]; break; }
                    case "czy_ok": { iCzy_ok = (int)row[1]; break; }
                    case "czy_biezaca": { iCzy_biezaca = (int)row[1]; break; }
							#endregion Ordy
                }
            }
            #region Odczyt kolumn
            while (reader.Read())
            {
                JPKRodzaj rekord = new JPKRodzaj();
                // A column missing from the result (index -1) or NULL in this row falls back to an
                // empty string, 0 or false. Otherwise the value is cast directly, so a column of
                // another SQL type, for example bigint for wersja, throws InvalidCastException.
                rekord.Procedura = iProcedura >= 0 && !reader.IsDBNull(iProcedura) ? (string)reader[iProcedura] : "";
                rekord.Rodzaj = iRodzaj >= 0 && !reader.IsDBNull(iRodzaj) ? (string)reader[iRodzaj] : "";
                rekord.Wersja = iWersja >= 0 && !reader.IsDBNull(iWersja) ? (int)reader[iWersja] : 0;
                rekord.Nazwa = iNazwa >= 0 && !reader.IsDBNull(iNazwa) ? (string)reader[iNazwa] : "";
                rekord.Czy_ok = iCzy_ok >= 0 && !reader.IsDBNull(iCzy_ok) ? (bool)reader[iCzy_ok] : false;
                // Unlike czy_ok, this flag goes through Convert.ToBoolean, so a numeric column is
                // accepted too: 1 gives true and 0 gives false.
                rekord.Czy_biezaca = iCzy_biezaca >= 0 && !reader.IsDBNull(iCzy_biezaca) ? Convert.ToBoolean(reader[iCzy_biezaca]) : false;
                lista.Add(rekord);
            }
            #endregion Odczyt kolumn

            return lista;
        }
        #endregion Parse
    }
}
