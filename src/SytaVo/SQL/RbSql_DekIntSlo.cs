/*
 * Holds records with a dekint_slo_id, kod and nazwa, and wraps two stored procedures around them.
 * pDekIntSlo sends one record and takes the id back through an input-output parameter, together
 * with @blad and @info. pDekIntSlo_lst returns a DataTable. Parse turns any reader with matching
 * column names into a list, defaulting missing or NULL columns to 0 or empty strings.
 */
using ZenriBex;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    class DekIntSlo
    {
        #region zmienne
        private long _dekint_slo_id;
        private string _kod;
        private string _nazwa;
        #endregion //zmienne
        public long Dekint_slo_id
        {
            get { return _dekint_slo_id; }
            set { _dekint_slo_id = value; }
        }
        public string Kod
        {
            get { return _kod; }
            set { _kod = value; }
        }
        public string Nazwa
        {
            get { return _nazwa; }
            set { _nazwa = value; }
        }

        /// <summary>
        /// Private, so within the class only Parse uses it, assigning the fields afterwards.
        /// </summary>
        private DekIntSlo() { }
        public DekIntSlo(long dekint_slo_id, string kod, string nazwa)
        {
            _dekint_slo_id = dekint_slo_id;
            _kod = kod;
            _nazwa = nazwa;
        }
        /// <summary>
        /// Copies the three fields, so later changes through either object's setters leave the
        /// other unchanged. A null argument throws NullReferenceException.
        /// </summary>
        public DekIntSlo(DekIntSlo slo)
        {
            _dekint_slo_id = slo._dekint_slo_id;
            _kod = slo._kod;
            _nazwa = slo._nazwa;
        }

        #region pDekIntSlo
        /// <summary>
        /// dekint_slo_id is InputOutput: the caller's value goes in, and whatever the procedure
        /// leaves there replaces the caller's variable after the call. All outputs are read only
        /// after the reader closes, since output parameters are not filled before then. A NULL in
        /// any of the three makes its cast throw.
        /// </summary>
        public static void pDekIntSlo(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long dekint_slo_id, string kod, string nazwa, ref short blad, ref string info)
        {
            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "pDekIntSlo";
                polecenie.Transaction = transakcja;
                polecenie.Parameters.AddWithValue("@dekint_slo_id", dekint_slo_id).Direction = ParameterDirection.InputOutput;
                polecenie.Parameters.AddWithValue("@kod", kod);
                polecenie.Parameters.AddWithValue("@nazwa", nazwa);
                polecenie.Parameters.Add("@blad", SqlDbType.SmallInt);
                polecenie.Parameters["@blad"].Direction = ParameterDirection.Output;
                polecenie.Parameters.Add("@info", SqlDbType.VarChar, 250);
                polecenie.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = polecenie.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                dekint_slo_id = (long)polecenie.Parameters["@dekint_slo_id"].Value;
                blad = (short)polecenie.Parameters["@blad"].Value;
                info = (string)polecenie.Parameters["@info"].Value;
            }
        }
        #endregion //pDekIntSlo

        #region pDekIntSlo_lst
        /// <summary>
        /// Returns the first result set of pDekIntSlo_lst for the given id.
        /// </summary>
        public static DataTable pDekIntSlo_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long dekint_slo_id)
        {
            DataTable tabela = new DataTable();

            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "pDekIntSlo_lst";
                polecenie.Transaction = transakcja;
                polecenie.Parameters.AddWithValue("@dekint_slo_id", dekint_slo_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(polecenie))
                    adapter.Fill(tabela);
            }

            return tabela;
        }
        #endregion //pDekIntSlo_lst

        /// <summary>
        /// Column positions are looked up by exact name from the schema table, with ColumnName at
        /// index 0 and ColumnOrdinal at index 1. dekint_slo_id must be bigint for the unboxing cast
        /// to long to succeed. An absent or NULL column yields 0 or an empty string.
        /// </summary>
        public static List<DekIntSlo> Parse(IDataReader reader)
        {
            List<DekIntSlo> lista = new List<DekIntSlo>();

            int dekint_slo_id_ord = -1;
            int kod_ord = -1;
            int nazwa_ord = -1;

            foreach (DataRow drow in reader.GetSchemaTable().Rows)
            {
                switch (drow[0].ToString())
                {
                    case "dekint_slo_id":
                        dekint_slo_id_ord = (int)drow[1];
                        break;
                    case "kod":
                        kod_ord = (int)drow[1];
                        break;
                    case "nazwa":
                        nazwa_ord = (int)drow[1];
                        break;
                }
            }

            while (reader.Read())
            {
                DekIntSlo item = new DekIntSlo();
                item._dekint_slo_id = dekint_slo_id_ord >= 0 && !reader.IsDBNull(dekint_slo_id_ord) ? (long)reader[dekint_slo_id_ord] : 0;
                item._kod = kod_ord >= 0 && !reader.IsDBNull(kod_ord) ? (string)reader[kod_ord] : "";
                item._nazwa = nazwa_ord >= 0 && !reader.IsDBNull(nazwa_ord) ? (string)reader[nazwa_ord] : "";
                lista.Add(item);
            }
            return lista;
        }
    }
}
