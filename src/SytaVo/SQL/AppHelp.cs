/*
 * Reads and writes help texts stored in dbo.AppHelp, keyed by forms and pole. AppHelp holds one
 * row. pAppHelp runs a stored procedure for one forms value inside the caller's transaction and
 * returns its result as a DataTable, while Get and Set run inline parameterized SQL with no
 * transaction attached to the command. Parse converts a reader's rows into AppHelp objects the
 * same way AppGrid.Parse does.
 */
using System;
using System.Collections.Generic;

namespace SytaVo.SQL
{
    class AppHelp
    {
        /// <summary>
        /// Used only by Parse, which sets the backing fields directly after construction.
        /// </summary>
        private AppHelp(){}
        public AppHelp(long help_id, string forms, string pole, string tekst)
        {
            _help_id = help_id;
            _forms = forms;
            _pole = pole;
            _tekst = tekst;
        }

        #region Members
        long _help_id;
        string _forms;
        string _pole;
        string _tekst;

        public long Help_id
        {
            get { return _help_id; }
            set { _help_id = value; }
        }
        public string Forms
        {
            get { return _forms; }
            set { _forms = value; }
        }
        public string Pole
        {
            get { return _pole; }
            set { _pole = value; }
        }
        public string Tekst
        {
            get { return _tekst; }
            set { _tekst = value; }
        }

        #endregion

        /// <summary>
        /// Fills a new DataTable with the whole result of pAppHelp; an empty result gives an empty
        /// table.
        /// </summary>
        public static System.Data.DataTable pAppHelp(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, string forms)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            using (System.Data.SqlClient.SqlCommand com = connection.CreateCommand())
            {
                com.CommandType = System.Data.CommandType.StoredProcedure;
                com.CommandText = "pAppHelp";
                com.Transaction = transakcja;
                com.Parameters.AddWithValue("@forms", forms);
                using (System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(com))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// CommandType is left at its default, Text, so the SQL string runs as a batch.
        /// ExecuteScalar returns the first column of the first row. When no row matches it returns
        /// null, which gives "". When tekst is NULL it returns DBNull, whose ToString also gives
        /// "". If several rows match, only the first one returned is used.
        /// </summary>
        public static String Get(ZenriBex.RalberiaSQLConnection connection, string forms, string pole)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            using (System.Data.SqlClient.SqlCommand com = connection.CreateCommand())
            {
                com.CommandText = ""
                    +"\r\nSELECT "
                    +"\r\n    tekst "
                    +"\r\nFROM dbo.AppHelp "
                    +"\r\nWHERE forms=@forms "
                    +"\r\n    AND pole=@pole";

                com.Parameters.AddWithValue("@forms", forms);
                com.Parameters.AddWithValue("@pole", pole);
                object o = com.ExecuteScalar();
                if (o != null)
                {
                    return o.ToString();
                }
                return "";
            }

        }

        /// <summary>
        /// Performs an upsert in one batch. If any row with the same forms and pole exists, tekst
        /// is replaced in every matching row; otherwise a single new row is inserted. The IF EXISTS
        /// check keeps repeated Set calls for one key from adding further rows.
        /// </summary>
        public static void Set(ZenriBex.RalberiaSQLConnection connection, string forms, string pole, string tekst)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            using (System.Data.SqlClient.SqlCommand com = connection.CreateCommand())
            {
                com.CommandText = "" +
                "\r\nIF EXISTS(SELECT TOP 1 1 FROM dbo.AppHelp WHERE forms=@forms AND pole=@pole)" +
                "\r\n    BEGIN" +
                "\r\n    UPDATE dbo.AppHelp SET tekst=@tekst WHERE forms=@forms AND pole=@pole" +
                "\r\n    END" +
                "\r\nELSE" +
                "\r\n    BEGIN" +
                "\r\n    INSERT INTO dbo.AppHelp(forms, pole, tekst)" +
                "\r\n        VALUES(@forms, @pole, @tekst)" +
                "\r\n    END";

                com.Parameters.AddWithValue("@forms", forms);
                com.Parameters.AddWithValue("@pole", pole);
                com.Parameters.AddWithValue("@tekst", tekst);
                // The batch returns no rows; ExecuteReader runs it, and the reader is closed at
                // once.
                using (System.Data.SqlClient.SqlDataReader rdr = com.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
            }

        }


        /// <summary>
        /// Maps column names from the schema table to ordinals, then builds one AppHelp per row.
        /// Missing or NULL columns become 0 or "", and help_id must be a bigint column to unbox as
        /// long. The reader is consumed to its end.
        /// </summary>
        public static System.Collections.Generic.List<AppHelp> Parse(System.Data.IDataReader reader)
        {
            System.Collections.Generic.List<AppHelp> l = new System.Collections.Generic.List<AppHelp>();

            int help_id = -1;
            int forms = -1;
            int pole = -1;
            int tekst = -1;

            foreach (System.Data.DataRow r in reader.GetSchemaTable().Rows)
            {
                switch (r[0].ToString())
                {
                    case "help_id":
                        help_id = (int)r[1];
                        break;
                    case "forms":
                        forms = (int)r[1];
                        break;
                    case "pole":
                        pole = (int)r[1];
                        break;
                    case "tekst":
                        tekst = (int)r[1];
                        break;
                }
            }
     

            while (reader.Read())
            {                
                AppHelp ret = new AppHelp();
                ret._help_id = (help_id<0 || reader.IsDBNull(help_id)) ? 0 : (long)reader[help_id];
                ret._forms = (forms<0 || reader.IsDBNull(forms)) ? "" : (string)reader[forms];
                ret._pole = (pole<0 || reader.IsDBNull(pole)) ? "" : (string)reader[pole];
                ret._tekst = (tekst<0 || reader.IsDBNull(tekst)) ? "" : (string)reader[tekst];

                l.Add(ret);
            }
            return l;
        }
    }

}
