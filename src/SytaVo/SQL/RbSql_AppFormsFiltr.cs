/*
 * Reads and changes rows of dbo.AppFormsFiltr for a given forms value. Get loads the rows that
 * belong to the given user or to no user. Parse turns them into read-only AppFormsFiltr objects,
 * defaulting missing or NULL columns to 0 or an empty string. pAppFormsFiltr and
 * pAppFormsFiltrReset report back only through @blad and @info, while pAppFormsFiltr_lst returns a
 * DataTable. Every method builds and disposes its own command.
 */
using ZenriBex;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    class AppFormsFiltr
    {
        #region zmienne
        /// <summary>
        /// Set only by the public constructor or by Parse. With no setters, an instance does not
        /// change after it is built.
        /// </summary>
        private long _filtr_id;
        private long _usr_id;
        private string _forms;
        private string _pole;
        private string _pole_dod;
        private string _pole_chb;
        private string _nazwa;
        private string _opis;
        private short _sort;
        private short _typ;
        private string _filtr;
        #endregion //zmienne
        public long Filtr_id
        { get { return _filtr_id; } }
        public long Usr_id
        { get { return _usr_id; } }
        public string Forms
        { get { return _forms; } }
        public string Pole
        { get { return _pole; } }
        public string Pole_dod
        { get { return _pole_dod; } }
        public string Pole_chb
        { get { return _pole_chb; } }
        public string Nazwa
        { get { return _nazwa; } }
        public string Opis
        { get { return _opis; } }
        public short Sort
        { get { return _sort; } }
        public short Typ
        { get { return _typ; } }
        public string Filtr
        { get { return _filtr; } }

        /// <summary>
        /// Used by Parse, which assigns the private fields itself.
        /// </summary>
        private AppFormsFiltr() { }

        #region pAppFormsFiltr
        public static void pAppFormsFiltr(RalberiaSQLConnection connection, SqlTransaction transakcja, long usr_id, string forms, string pole, string filtr, ref short blad, ref string info)
        {
            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "pAppFormsFiltr";
                polecenie.Transaction = transakcja;
                polecenie.Parameters.AddWithValue("@usr_id", usr_id);
                polecenie.Parameters.AddWithValue("@forms", forms);
                polecenie.Parameters.AddWithValue("@pole", pole);
                polecenie.Parameters.AddWithValue("@filtr", filtr);
                polecenie.Parameters.Add("@blad", SqlDbType.SmallInt);
                polecenie.Parameters["@blad"].Direction = ParameterDirection.Output;
                polecenie.Parameters.Add("@info", SqlDbType.VarChar, 250);
                polecenie.Parameters["@info"].Direction = ParameterDirection.Output;
                // Output parameters are populated only after the reader is closed, which is why
                // they are read after this block and not inside it.
                using (SqlDataReader reader = polecenie.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // A NULL output makes either cast throw InvalidCastException, and @info carries at
                // most 250 characters.
                blad = (short)polecenie.Parameters["@blad"].Value;
                info = (string)polecenie.Parameters["@info"].Value;
            }
        }
        #endregion //pAppFormsFiltr

        #region pAppFormsFiltrReset
        /// <summary>
        /// Same shape as pAppFormsFiltr, keyed only by usr_id and forms.
        /// </summary>
        public static void pAppFormsFiltrReset(RalberiaSQLConnection connection, SqlTransaction transakcja, long usr_id, string forms, ref short blad, ref string info)
        {
            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "pAppFormsFiltrReset";
                polecenie.Transaction = transakcja;
                polecenie.Parameters.AddWithValue("@usr_id", usr_id);
                polecenie.Parameters.AddWithValue("@forms", forms);
                polecenie.Parameters.Add("@blad", SqlDbType.SmallInt);
                polecenie.Parameters["@blad"].Direction = ParameterDirection.Output;
                polecenie.Parameters.Add("@info", SqlDbType.VarChar, 250);
                polecenie.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = polecenie.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (short)polecenie.Parameters["@blad"].Value;
                info = (string)polecenie.Parameters["@info"].Value;
            }
        }
        #endregion //pAppFormsFiltrReset

        #region pAppFormsFiltr_lst
        /// <summary>
        /// Returns the first result set of pAppFormsFiltr_lst for the user and forms.
        /// </summary>
        public static DataTable pAppFormsFiltr_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long usr_id, string forms)
        {
            DataTable tabela = new DataTable();

            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "pAppFormsFiltr_lst";
                polecenie.Transaction = transakcja;
                polecenie.Parameters.AddWithValue("@usr_id", usr_id);
                polecenie.Parameters.AddWithValue("@forms", forms);
                using (SqlDataAdapter adapter = new SqlDataAdapter(polecenie))
                    adapter.Fill(tabela);
            }

            return tabela;
        }
        #endregion //pAppFormsFiltr_lst

        #region Get
        public static List<AppFormsFiltr> Get(RalberiaSQLConnection connection, SqlTransaction transakcja, string forms, long usr_id)
        {
            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandText = @"
SELECT * 
FROM dbo.AppFormsFiltr
WHERE forms = @forms AND ISNULL(usr_id, @usr_id) = @usr_id
ORDER BY ISNULL(usr_id, 0) DESC";
                polecenie.Transaction = transakcja;
                polecenie.Parameters.AddWithValue("@forms", forms);
                polecenie.Parameters.AddWithValue("@usr_id", usr_id);
                DataTable tabela = new DataTable();
                using (SqlDataAdapter adapter = new SqlDataAdapter(polecenie))
                    adapter.Fill(tabela);
                // Parse reads from a DataTableReader over the filled table, so the command has
                // finished first. In the parsed objects, a NULL usr_id becomes 0.
                return AppFormsFiltr.Parse(tabela.CreateDataReader());
            }
        }
        #endregion //Get

        public AppFormsFiltr(long filtr_id, long usr_id, string forms, string pole, string pole_dod, string pole_chb, string nazwa, string opis, short sort, short typ, string filtr)
        {
            _filtr_id = filtr_id;
            _usr_id = usr_id;
            _forms = forms;
            _pole = pole;
            _pole_dod = pole_dod;
            _pole_chb = pole_chb;
            _nazwa = nazwa;
            _opis = opis;
            _sort = sort;
            _typ = typ;
            _filtr = filtr;
        }

        /// <summary>
        /// Column positions come from GetSchemaTable, which gives ColumnName at index 0 and
        /// ColumnOrdinal at index 1. A name not found keeps ordinal -1 and falls back to a default.
        /// The casts are unboxing, so filtr_id and usr_id must arrive as bigint and sort and typ as
        /// smallint. An int column under those names throws InvalidCastException.
        /// </summary>
        public static List<AppFormsFiltr> Parse(IDataReader reader)
        {
            List<AppFormsFiltr> lista = new List<AppFormsFiltr>();

            int filtr_id_ord = -1;
            int usr_id_ord = -1;
            int forms_ord = -1;
            int pole_ord = -1;
            int pole_dod_ord = -1;
            int pole_chb_ord = -1;
            int nazwa_ord = -1;
            int opis_ord = -1;
            int sort_ord = -1;
            int typ_ord = -1;
            int filtr_ord = -1;

            foreach (DataRow drow in reader.GetSchemaTable().Rows)
            {
                switch (drow[0].ToString())
                {
                    case "filtr_id":
                        filtr_id_ord = (int)drow[1];
                        break;
                    case "usr_id":
                        usr_id_ord = (int)drow[1];
                        break;
                    case "forms":
                        forms_ord = (int)drow[1];
                        break;
                    case "pole":
                        pole_ord = (int)drow[1];
                        break;
                    case "pole_dod":
                        pole_dod_ord = (int)drow[1];
                        break;
                    case "pole_chb":
                        pole_chb_ord = (int)drow[1];
                        break;
                    case "nazwa":
                        nazwa_ord = (int)drow[1];
                        break;
                    case "opis":
                        opis_ord = (int)drow[1];
                        break;
                    case "sort":
                        sort_ord = (int)drow[1];
                        break;
                    case "typ":
                        typ_ord = (int)drow[1];
                        break;
                    case "filtr":
                        filtr_ord = (int)drow[1];
                        break;
                }
            }

            while (reader.Read())
            {
                AppFormsFiltr filtr = new AppFormsFiltr();

                // Missing or NULL numeric columns become 0, so after parsing a row with NULL
                // usr_id looks the same as one for user 0.
                filtr._filtr_id = filtr_id_ord >= 0 && !reader.IsDBNull(filtr_id_ord) ? (long)reader[filtr_id_ord] : 0;
                filtr._usr_id = usr_id_ord >= 0 && !reader.IsDBNull(usr_id_ord) ? (long)reader[usr_id_ord] : 0;
                filtr._forms = forms_ord >= 0 && !reader.IsDBNull(forms_ord) ? (string)reader[forms_ord] : "";
                filtr._pole = pole_ord >= 0 && !reader.IsDBNull(pole_ord) ? (string)reader[pole_ord] : "";
                filtr._pole_dod = pole_dod_ord >= 0 && !reader.IsDBNull(pole_dod_ord) ? (string)reader[pole_dod_ord] : "";
                filtr._pole_chb = pole_chb_ord >= 0 && !reader.IsDBNull(pole_chb_ord) ? (string)reader[pole_chb_ord] : "";
                filtr._nazwa = nazwa_ord >= 0 && !reader.IsDBNull(nazwa_ord) ? (string)reader[nazwa_ord] : "";
                filtr._opis = opis_ord >= 0 && !reader.IsDBNull(opis_ord) ? (string)reader[opis_ord] : "";
                filtr._sort = sort_ord >= 0 && !reader.IsDBNull(sort_ord) ? (short)reader[sort_ord] : (short)0;
                filtr._typ = typ_ord >= 0 && !reader.IsDBNull(typ_ord) ? (short)reader[typ_ord] : (short)0;
                filtr._filtr = filtr_ord >= 0 && !reader.IsDBNull(filtr_ord) ? (string)reader[filtr_ord] : "";

                lista.Add(filtr);
            }
            return lista;
        }
    }
}
