/*
 * Maps grid column settings between SQL Server and C# objects, keyed by usr_id, forms and grid.
 * AppGrid holds one column's settings. Three static wrappers run the pAppGrid_lst, pAppGrid and
 * pAppGridReset stored procedures on the caller's connection and optional transaction. Parse turns
 * any data reader with matching column names into AppGrid objects, and the explicit IComparer
 * implementation orders them by Sort. The two non-list wrappers report their outcome only through
 * the @blad and @info output parameters, which are copied into the caller's ref arguments after
 * the procedure's reader is closed.
 */
using System;
using System.Collections.Generic;

namespace SytaVo.SQL
{
    /// <summary>
    /// Any instance can serve as the comparer, because Compare ignores the instance's own fields.
    /// </summary>
    class AppGrid:System.Collections.IComparer
    {
        /// <summary>
        /// Used only by Parse, which fills the backing fields directly after construction.
        /// </summary>
        private AppGrid(){}
        public AppGrid(long grid_id, string forms, string grid, string pole, string nazwa, string opis, short width, 
            bool czy_resize, short resize, bool visible, short sort)
        {
            _grid_id = grid_id;
            _forms = forms;
            _grid = grid;
            _pole = pole;
            _nazwa = nazwa;
            _opis = opis;
            _width = width;
            // Czy_resize and Resize are auto-properties with no explicit field, so they are set
            // through the property.
            this.Czy_resize = czy_resize;
            this.Resize = resize;
            _visible = visible;
            _sort = sort;

        }

        #region Members
        long _grid_id;
        string _forms;
        string _grid;
        string _pole;
        string _nazwa;
        string _opis;
        short _width;
        bool _visible;
        short _sort;

        public long Grid_id
        {
            get { return _grid_id; }
            set { _grid_id = value; }
        }
        public string Forms
        {
            get { return _forms; }
            set { _forms = value; }
        }
        public string Grid
        {
            get { return _grid; }
            set { _grid = value; }
        }
        public string Pole
        {
            get { return _pole; }
            set { _pole = value; }
        }
        public string Nazwa
        {
            get { return _nazwa; }
            set { _nazwa = value; }
        }
        public string Opis
        {
            get { return _opis; }
            set { _opis = value; }
        }
        public short Width
        {
            get { return _width; }
            set { _width = value; }
        }
        public bool Czy_resize { get; set; }
        public short Resize { get; set; }
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }
        public short Sort
        {
            get { return _sort; }
            set { _sort = value; }
        }
        #endregion
        /// <summary>
        /// Runs pAppGrid_lst and loads its whole result into a new DataTable through
        /// SqlDataAdapter.Fill; an empty result still returns an empty table. Setting Transaction
        /// lets the command run inside the caller's transaction, since SqlClient rejects a command
        /// without it when the connection has a pending local transaction.
        /// </summary>
        public static System.Data.DataTable pAppGrid_lst(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long usr_id, string forms, string grid)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            using (System.Data.SqlClient.SqlCommand com = connection.CreateCommand())
            {
                com.CommandType = System.Data.CommandType.StoredProcedure;
                com.CommandText = "pAppGrid_lst";
                com.Transaction = transakcja;
                com.Parameters.AddWithValue("@usr_id", usr_id);
                com.Parameters.AddWithValue("@forms", forms);
                com.Parameters.AddWithValue("@grid", grid);
                using (System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(com))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }

        public static void pAppGrid(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long usr_id, long grid_id, string nazwa,
            short width, bool czy_resize, short resize, bool visible, short sort, ref short blad, ref string info)
        {
            using (System.Data.SqlClient.SqlCommand com = connection.CreateCommand())
            {
                com.CommandType = System.Data.CommandType.StoredProcedure;
                com.CommandText = "pAppGrid";
                com.Transaction = transakcja;
                com.Parameters.AddWithValue("@usr_id", usr_id);
                com.Parameters.AddWithValue("@grid_id", grid_id);
                com.Parameters.AddWithValue("@nazwa", nazwa);
                com.Parameters.AddWithValue("@width", width);
                com.Parameters.AddWithValue("@czy_resize", czy_resize);
                com.Parameters.AddWithValue("@resize", resize);
                com.Parameters.AddWithValue("@visible", visible);
                com.Parameters.AddWithValue("@sort", sort);
                // @blad and @info are output-only, so they are added with explicit SQL types
                // instead of AddWithValue. The size 250 caps the returned text at 250 characters.
                com.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                com.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                com.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                com.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                // The reader is read once and closed before the output parameters are read,
                // because SqlClient fills output values only after the reader is closed.
                using (System.Data.SqlClient.SqlDataReader rdr = com.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                // These are direct casts: if the procedure leaves @blad or @info NULL, Value is
                // DBNull and the cast throws InvalidCastException.
                blad = (short)com.Parameters["@blad"].Value;
                info = (string)com.Parameters["@info"].Value;
            }

        }

        /// <summary>
        /// Uses the same call pattern as pAppGrid, but the procedure is selected by usr_id, forms
        /// and grid instead of a single grid_id, and only the two outputs come back.
        /// </summary>
        public static void pAppGridReset(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long usr_id, 
            string forms, string grid, ref short blad, ref string info)
        {
            using (System.Data.SqlClient.SqlCommand com = connection.CreateCommand())
            {
                com.CommandType = System.Data.CommandType.StoredProcedure;
                com.CommandText = "pAppGridReset";
                com.Transaction = transakcja;
                com.Parameters.AddWithValue("@usr_id", usr_id);
                com.Parameters.AddWithValue("@forms", forms);
                com.Parameters.AddWithValue("@grid", grid);
                com.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                com.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                com.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                com.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (System.Data.SqlClient.SqlDataReader rdr = com.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                blad = (short)com.Parameters["@blad"].Value;
                info = (string)com.Parameters["@info"].Value;
            }

        }


        /// <summary>
        /// Builds one AppGrid per row without requiring every column. It first maps each expected
        /// column name to its ordinal, then reads the rows using those ordinals. The reader must be
        /// positioned before its first row, and reading consumes it to the end.
        /// </summary>
        public static System.Collections.Generic.List<AppGrid> Parse(System.Data.IDataReader reader)
        {
            System.Collections.Generic.List<AppGrid> l = new System.Collections.Generic.List<AppGrid>();

            int grid_id = -1;
            int forms = -1;
            int grid = -1;
            int pole = -1;
            int nazwa = -1;
            int opis = -1;
            int width = -1;
            int czy_resize = -1;
            int resize = -1;
            int visible = -1;
            int sort = -1;

            // Each schema-table row describes one result column; item 0 is taken as the column
            // name and item 1 as its int ordinal. Matching is exact and case-sensitive, and
            // unknown columns are ignored. For example, a reader returning (grid_id, nazwa, sort)
            // sets those three ordinals to 0, 1 and 2 and leaves the other eight at -1.
            foreach (System.Data.DataRow r in reader.GetSchemaTable().Rows)
            {
                switch (r[0].ToString())
                {

                    case "grid_id":
                        grid_id = (int)r[1];
                        break;
                    case "forms":
                        forms = (int)r[1];
                        break;
                    case "grid":
                        grid = (int)r[1];
                        break;
                    case "pole":
                        pole = (int)r[1];
                        break;
                    case "nazwa":
                        nazwa = (int)r[1];
                        break;
                    case "opis":
                        opis = (int)r[1];
                        break;
                    case "width":
                        width = (int)r[1];
                        break;
                    case "czy_resize":
                        czy_resize = (int)r[1];
                        break;
                    case "resize":
                        resize = (int)r[1];
                        break;
                    case "visible":
                        visible = (int)r[1];
                        break;
                    case "sort":
                        sort = (int)r[1];
                        break;
                }
            }     

            while (reader.Read())
            {                
                AppGrid ret = new AppGrid();
                // A column that is absent (-1) or NULL yields the default: 0, an empty string or
                // false. Present values are unboxed directly, so grid_id must be bigint, width,
                // resize and sort must be smallint, and czy_resize and visible must be bit. Any
                // other SQL type throws InvalidCastException.
                ret._grid_id = (grid_id<0 || reader.IsDBNull(grid_id)) ? 0 : (long)reader[grid_id];
                ret._forms = (forms<0 || reader.IsDBNull(forms)) ? "" : (string)reader[forms];
                ret._grid = (grid<0 || reader.IsDBNull(grid)) ? "" : (string)reader[grid];
                ret._pole = (pole<0 || reader.IsDBNull(pole)) ? "" : (string)reader[pole];
                ret._nazwa = (nazwa<0 || reader.IsDBNull(nazwa)) ? "" : (string)reader[nazwa];
                ret._opis = (opis<0 || reader.IsDBNull(opis)) ? "" : (string)reader[opis];
                ret._width = (width<0 || reader.IsDBNull(width)) ? (short)0 : (short)reader[width];
                ret.Czy_resize = (czy_resize<0 || reader.IsDBNull(czy_resize)) ? false : (bool)reader[czy_resize];
                ret.Resize = (resize<0 || reader.IsDBNull(resize)) ? (short)0 : (short)reader[resize];
                ret._visible = (visible<0 || reader.IsDBNull(visible)) ? false : (bool)reader[visible];
                ret._sort = (sort<0 || reader.IsDBNull(sort)) ? (short)0 : (short)reader[sort];

                l.Add(ret);
            }

            return l;
        }

        #region IComparer Members

        /// <summary>
        /// This is an explicit interface member, so it is reachable only through an IComparer
        /// reference, for example when passed to ArrayList.Sort. It orders ascending by Sort: Sort
        /// 2 against Sort 5 gives a negative result, and equal values give 0.
        /// </summary>
        int System.Collections.IComparer.Compare(object x, object y)
        {
            // The exact type check rejects both null arguments and subclasses of AppGrid with
            // NotSupportedException.
            if ((x == null) || (y == null) || (x.GetType() != typeof(AppGrid)) || (y.GetType() != typeof(AppGrid)))
            {
                throw (new System.NotSupportedException());
            }
            return (((AppGrid)x).Sort.CompareTo(((AppGrid)y).Sort));
        }

        #endregion
    }
}
