/*
 * Holds one read-only AppFormsControl per row of dbo.AppFormsControl and loads them for a given
 * forms value. Get selects the matching rows into a DataTable and hands its reader to Parse. Parse
 * finds each column by name and builds the list, turning missing or NULL columns into empty
 * strings. pAppFormsControl separately runs a procedure with tabela, pole and wartosc and discards
 * its output.
 */
using ZenriBex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    class AppFormsControl
    {
        #region zmienne
        private string _forms;
        private string _control;
        private string _tabela;
        private string _pole;
        private string _opis;
        #endregion //zmienne
        public string Forms
        { get { return _forms; } }
        public string Control
        { get { return _control; } }
        public string Tabela
        { get { return _tabela; } }
        public string Pole
        { get { return _pole; } }
        public string Opis
        { get { return _opis; } }

        /// <summary>
        /// Private, so within the class only Parse creates instances through it and then fills the
        /// fields directly.
        /// </summary>
        private AppFormsControl() { }
        public AppFormsControl(string forms, string control, string tabela, string pole, string opis)
        {
            _forms = forms;
            _control = control;
            _tabela = tabela;
            _pole = pole;
            _opis = opis;
        }

        /// <summary>
        /// Returns an empty list when no row matches forms. Filling a DataTable first means the
        /// command and its reader are finished before Parse walks the rows.
        /// </summary>
        public static List<AppFormsControl> Get(RalberiaSQLConnection connection, SqlTransaction transakcja, string forms)
        {
            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandText = @"
SELECT * 
FROM dbo.AppFormsControl 
WHERE forms = @forms";
                polecenie.Transaction = transakcja;
                polecenie.Parameters.AddWithValue("@forms", forms);
                DataTable tabela = new DataTable();
                using (SqlDataAdapter adapter = new SqlDataAdapter(polecenie))
                    adapter.Fill(tabela);
                return AppFormsControl.Parse(tabela.CreateDataReader());
            }
        }

        public static void pAppFormsControl(RalberiaSQLConnection connection, SqlTransaction transakcja, string tabela, string pole, string wartosc)
        {
            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandText = @"pAppFormsControl";
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.Transaction = transakcja;
                polecenie.Parameters.AddWithValue("@tabela", tabela);
                polecenie.Parameters.AddWithValue("@pole", pole);
                polecenie.Parameters.AddWithValue("@wartosc", wartosc);
                // The reader is opened only to execute the procedure; its first row, if any, is
                // read and dropped.
                using (SqlDataReader reader = polecenie.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Works with any IDataReader whose columns carry these names. Each row of GetSchemaTable
        /// describes one result column, with ColumnName at index 0 and ColumnOrdinal at index 1, so
        /// the switch maps names to positions. Matching is exact and case-sensitive. An ordinal
        /// left at -1 means the column is absent, and the field gets an empty string. A non-string
        /// column under one of these names makes the cast throw.
        /// </summary>
        public static List<AppFormsControl> Parse(IDataReader reader)
        {
            List<AppFormsControl> lista = new List<AppFormsControl>();

            int forms_ord = -1;
            int control_ord = -1;
            int tabela_ord = -1;
            int pole_ord = -1;
            int opis_ord = -1;

            foreach (DataRow drow in reader.GetSchemaTable().Rows)
            {
                switch (drow[0].ToString())
                {
                    case "forms":
                        forms_ord = (int)drow[1];
                        break;
                    case "control":
                        control_ord = (int)drow[1];
                        break;
                    case "tabela":
                        tabela_ord = (int)drow[1];
                        break;
                    case "pole":
                        pole_ord = (int)drow[1];
                        break;
                    case "opis":
                        opis_ord = (int)drow[1];
                        break;
                }
            }

            while (reader.Read())
            {
                AppFormsControl item = new AppFormsControl();
                item._forms = forms_ord >= 0 && !reader.IsDBNull(forms_ord) ? (System.String)reader[forms_ord] : "";
                item._control = control_ord >= 0 && !reader.IsDBNull(control_ord) ? (System.String)reader[control_ord] : "";
                item._tabela = tabela_ord >= 0 && !reader.IsDBNull(tabela_ord) ? (System.String)reader[tabela_ord] : "";
                item._pole = pole_ord >= 0 && !reader.IsDBNull(pole_ord) ? (System.String)reader[pole_ord] : "";
                item._opis = opis_ord >= 0 && !reader.IsDBNull(opis_ord) ? (System.String)reader[opis_ord] : "";
                lista.Add(item);
            }
            return lista;
        }
    }
}
