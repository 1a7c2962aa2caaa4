/*
 * Combines a data object, whose nine fields are matched by name to result-set columns, with static
 * wrappers around stored procedures and one SQL statement. Parse turns an IDataReader into a list
 * of these objects by finding column positions through the schema table; the constructors build
 * objects from values or copy another instance. Each wrapper takes the caller's connection and
 * transaction, binds inputs and declares typed outputs such as @blad and @info. It executes the
 * command and copies the outputs into ref arguments only after the reader or adapter has finished.
 * WalutaKursImpDel clears dbo.WalutaKursImp with a direct DELETE, while pWalutaKursImp and
 * pWalutaKursImpEnd call procedures; nothing here enforces an order among the three.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    internal class WalutaKurs
    {
        #region private fields
        /// <summary>
        /// Fields not set by a constructor keep their defaults: 0 for the ids, null for the
        /// strings, DateTime.MinValue for the dates and 0 for _kurssr.
        /// </summary>
        private Int64 _kurs_id;
        private Int64 _waluta_id;
        private String _kurs_tabela;
        private String _tabela;
        private DateTime _data_pub;
        private Decimal _kurssr;
        private String _okres;
        private String _usr_ins;
        private DateTime _data_ins;
        #endregion

        #region properties
        public Int64 Kurs_id
        {
          get { return this._kurs_id; }
          set { this._kurs_id = value; }
        }

        public Int64 Waluta_id
        {
          get { return this._waluta_id; }
          set { this._waluta_id = value; }
        }

        public String Kurs_tabela
        {
          get { return this._kurs_tabela; }
          set { this._kurs_tabela = value; }
        }

        public String Tabela
        {
          get { return this._tabela; }
          set { this._tabela = value; }
        }

        public DateTime Data_pub
        {
          get { return this._data_pub; }
          set { this._data_pub = value; }
        }

        public Decimal Kurssr
        {
          get { return this._kurssr; }
          set { this._kurssr = value; }
        }

        public String Okres
        {
          get { return this._okres; }
          set { this._okres = value; }
        }

        public String Usr_ins
        {
          get { return this._usr_ins; }
          set { this._usr_ins = value; }
        }

        public DateTime Data_ins
        {
          get { return this._data_ins; }
          set { this._data_ins = value; }
        }
        #endregion

        /// <summary>
        /// Only code inside this class can create an empty instance. Parse does so and then sets
        /// all nine fields itself.
        /// </summary>
        private WalutaKurs(){ }

        /// <summary>
        /// Sets only the id, kurs_tabela and kurssr. Tabela, Okres and Usr_ins stay null here,
        /// where Parse would give empty strings, and both dates stay DateTime.MinValue.
        /// </summary>
        public WalutaKurs(Int64 kurs_id, String kurs_tabela, Decimal kurssr)
        {
          this._kurs_id = kurs_id;
          this._kurs_tabela = kurs_tabela;
          this._kurssr = kurssr;
        }

        public WalutaKurs(Int64 kurs_id, Int64 waluta_id, String kurs_tabela, String tabela, DateTime data_pub, Decimal kurssr, String okres, String usr_ins, DateTime data_ins)
        {
          this._kurs_id = kurs_id;
          this._waluta_id = waluta_id;
          this._kurs_tabela = kurs_tabela;
          this._tabela = tabela;
          this._data_pub = data_pub;
          this._kurssr = kurssr;
          this._okres = okres;
          this._usr_ins = usr_ins;
          this._data_ins = data_ins;
        }

        /// <summary>
        /// Copies all nine fields one by one; the strings are shared references, which is harmless
        /// because .NET strings are immutable. A null argument throws NullReferenceException on the
        /// first field access.
        /// </summary>
        public WalutaKurs(WalutaKurs kurs)
        {
          this._kurs_id = kurs._kurs_id;
          this._waluta_id = kurs._waluta_id;
          this._kurs_tabela = kurs._kurs_tabela;
          this._tabela = kurs._tabela;
          this._data_pub = kurs._data_pub;
          this._kurssr = kurs._kurssr;
          this._okres = kurs._okres;
          this._usr_ins = kurs._usr_ins;
          this._data_ins = kurs._data_ins;
        }

        /// <summary>
        /// Sends one set of values (waluta, nazwa, tabela, data_pub, kurssr, przelicz) to
        /// pWalutaKursImp. przelicz is a smallint here but an int in pWalutaKurs.
        /// </summary>
        public static void pWalutaKursImp(RalberiaSQLConnection connection, SqlTransaction transakcja, String waluta, String nazwa, String tabela, DateTime data_pub, Decimal kurssr, Int16 przelicz, ref Int16 blad, ref String info)
        {
          using (SqlCommand Command = connection.CreateCommand())
          {
            Command.Transaction = transakcja;
            Command.CommandType = CommandType.StoredProcedure;
            Command.CommandText = "pWalutaKursImp";
            Command.Parameters.AddWithValue("@waluta", waluta);
            Command.Parameters.AddWithValue("@nazwa", nazwa);
            Command.Parameters.AddWithValue("@tabela", tabela);
            // AddWithValue types a DateTime as datetime, whose range starts in 1753. Passing
            // DateTime.MinValue, which Parse gives for a NULL date, makes the call fail with an
            // overflow error.
            Command.Parameters.AddWithValue("@data_pub", data_pub);
            Command.Parameters.AddWithValue("@kurssr", kurssr);
            Command.Parameters.AddWithValue("@przelicz", przelicz);

            Command.Parameters.Add("@blad", SqlDbType.SmallInt);
            Command.Parameters["@blad"].Direction = ParameterDirection.Output;
            Command.Parameters.Add("@info", SqlDbType.VarChar, 250);
            Command.Parameters["@info"].Direction = ParameterDirection.Output;

            // The reader must be closed before the outputs are read, because SqlClient fills
            // output parameters only at that point.
            using (SqlDataReader reader = Command.ExecuteReader())
            {
              reader.Read();
              reader.Close();
            }

            blad = (Int16)(Command.Parameters["@blad"].Value);
            info = (String)(Command.Parameters["@info"].Value);
          }
        }

        /// <summary>
        /// Runs a plain-text DELETE of every row in dbo.WalutaKursImp inside the caller's
        /// transaction. Returns true if at least one row was removed, so an already empty table
        /// gives false rather than an error.
        /// </summary>
        public static bool WalutaKursImpDel(RalberiaSQLConnection connection, SqlTransaction transakcja)
        {
          using (SqlCommand Command = connection.CreateCommand())
          {
            Command.Transaction = transakcja;
            Command.CommandText = @"
                    DELETE FROM dbo.WalutaKursImp";

            return (Command.ExecuteNonQuery() > 0);
          }
        }

        /// <summary>
        /// Sends only the user name; the status comes back in blad and info, and a nonzero blad
        /// does not throw.
        /// </summary>
        public static void pWalutaKursImpEnd(RalberiaSQLConnection connection, SqlTransaction transakcja, String usr_ins
            , ref Int16 blad, ref String info)
        {
            using (SqlCommand Command = connection.CreateCommand())
            {
                Command.Transaction = transakcja;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "pWalutaKursImpEnd";
                Command.Parameters.AddWithValue("@usr_ins", usr_ins);

                Command.Parameters.Add("@blad", SqlDbType.SmallInt);
                Command.Parameters["@blad"].Direction = ParameterDirection.Output;
                Command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                Command.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = Command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                blad = (Int16)(Command.Parameters["@blad"].Value);
                info = (String)(Command.Parameters["@info"].Value);
            }
        }

        /// <summary>
        /// Sends waluta_id together with data and kurs_id, both of which are InputOutput. After the
        /// call, the caller's data, kurs_id, kurs_tabela, kurssr, blad and info all hold the
        /// procedure's values. The first result set is also returned as a DataTable.
        /// </summary>
        public static DataTable pWalutaKursGet(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 waluta_id
          , ref DateTime data, ref Int64 kurs_id, ref String kurs_tabela, ref Decimal kurssr, ref Int16 blad, ref String info)
        {
          // pobranie tabelki
          DataTable tabela = new DataTable();

          using (SqlCommand Command = connection.CreateCommand())
          {
            Command.CommandType = CommandType.StoredProcedure;
            Command.CommandText = "pWalutaKursGet";
            Command.Transaction = transakcja;
            Command.Parameters.AddWithValue("@waluta_id", waluta_id);
            Command.Parameters.AddWithValue("@data", data).Direction = ParameterDirection.InputOutput;
            Command.Parameters.AddWithValue("@kurs_id", kurs_id).Direction = ParameterDirection.InputOutput;

            // @kurs_tabela is bounded at 40 characters and read with ToString, so a NULL output
            // becomes an empty string. @kurssr is cast directly, and a NULL there throws
            // InvalidCastException.
            Command.Parameters.Add("@kurs_tabela", SqlDbType.VarChar, 40);
            Command.Parameters["@kurs_tabela"].Direction = ParameterDirection.Output;
            // A Money output comes back as a Decimal, matching the cast below; money keeps four
            // decimal places.
            Command.Parameters.Add("@kurssr", SqlDbType.Money);
            Command.Parameters["@kurssr"].Direction = ParameterDirection.Output;
            Command.Parameters.Add("@blad", SqlDbType.SmallInt);
            Command.Parameters["@blad"].Direction = ParameterDirection.Output;
            Command.Parameters.Add("@info", SqlDbType.VarChar, 250);
            Command.Parameters["@info"].Direction = ParameterDirection.Output;

            using (SqlDataAdapter adapter = new SqlDataAdapter(Command))
            {
              adapter.Fill(tabela);
            }

            data = (DateTime)(Command.Parameters["@data"].Value);
            kurs_id = (Int64)(Command.Parameters["@kurs_id"].Value);
            kurs_tabela = Command.Parameters["@kurs_tabela"].Value.ToString();
            kurssr = (Decimal)(Command.Parameters["@kurssr"].Value);
            blad = (Int16)(Command.Parameters["@blad"].Value);
            info = (String)(Command.Parameters["@info"].Value);
          }

          return tabela;
        }

        public static DataTable pWalutaKurs_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 waluta_id, Int64 kurs_id)
        {
            // pobranie tabelki
            DataTable tabela = new DataTable();

            using (SqlCommand Command = connection.CreateCommand())
            {
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "pWalutaKurs_lst";
                Command.Transaction = transakcja;
                Command.Parameters.AddWithValue("@waluta_id", waluta_id);
                Command.Parameters.AddWithValue("@kurs_id", kurs_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(Command))
                {
                    adapter.Fill(tabela);
                }
            }

            return tabela;
        }

        public static void pWalutaKurs(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 kurs_id
          , Int64 waluta_id, DateTime data_pub, DateTime data_od, Nullable<DateTime> data_do, Decimal kurssr, Decimal kursza
          , Decimal kurssp, Int32 przelicz, String tabela, String usr_ins, ref Int16 blad, ref String info)
        {
          using (SqlCommand Command = connection.CreateCommand())
          {
            Command.Transaction = transakcja;
            Command.CommandType = CommandType.StoredProcedure;
            Command.CommandText = "pWalutaKurs";
            Command.Parameters.AddWithValue("@kurs_id", kurs_id).Direction = ParameterDirection.InputOutput;
            Command.Parameters.AddWithValue("@waluta_id", waluta_id);
            Command.Parameters.AddWithValue("@data_pub", data_pub);
            Command.Parameters.AddWithValue("@data_od", data_od);
            // data_do is optional and a null becomes SQL NULL; data_pub and data_od are always
            // sent and must lie within the datetime range.
            if (data_do != null) Command.Parameters.AddWithValue("@data_do", data_do);
            else Command.Parameters.AddWithValue("@data_do", DBNull.Value);
            Command.Parameters.AddWithValue("@kurssr", kurssr);
            Command.Parameters.AddWithValue("@kursza", kursza);
            Command.Parameters.AddWithValue("@kurssp", kurssp);
            Command.Parameters.AddWithValue("@przelicz", przelicz);
            Command.Parameters.AddWithValue("@tabela", tabela);
            Command.Parameters.AddWithValue("@usr_ins", usr_ins);

            Command.Parameters.Add("@blad", SqlDbType.SmallInt);
            Command.Parameters["@blad"].Direction = ParameterDirection.Output;
            Command.Parameters.Add("@info", SqlDbType.VarChar, 250);
            Command.Parameters["@info"].Direction = ParameterDirection.Output;

            using (SqlDataReader reader = Command.ExecuteReader())
            {
              reader.Read();
              reader.Close();
            }

            // The ref arguments are assigned one at a time, so if the kurs_id cast throws, the
            // caller's blad and info have already been updated.
            blad = (Int16)(Command.Parameters["@blad"].Value);
            info = (String)(Command.Parameters["@info"].Value);
            kurs_id = (Int64)(Command.Parameters["@kurs_id"].Value);

          }
        }

        /// <summary>
        /// tryb is passed through unchanged; what its values mean is decided by the procedure.
        /// </summary>
        public static void pWalutaKurs_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int16 tryb, Int64 kurs_id
            , Int64 usr_id, String usr_del, ref Int16 blad, ref String info)
        {
          using (SqlCommand Command = connection.CreateCommand())
          {
            Command.CommandType = CommandType.StoredProcedure;
            Command.CommandText = "pWalutaKurs_del";
            Command.Transaction = transakcja;
            Command.Parameters.AddWithValue("@tryb", tryb);
            Command.Parameters.AddWithValue("@kurs_id", kurs_id);
            Command.Parameters.AddWithValue("@usr_id", usr_id);
            Command.Parameters.AddWithValue("@usr_del", usr_del);

            Command.Parameters.Add("@blad", SqlDbType.SmallInt);
            Command.Parameters["@blad"].Direction = ParameterDirection.Output;
            Command.Parameters.Add("@info", SqlDbType.VarChar, 250);
            Command.Parameters["@info"].Direction = ParameterDirection.Output;

            using (SqlDataReader reader = Command.ExecuteReader())
            {
              reader.Read();
              reader.Close();
            }

            blad = (Int16)(Command.Parameters["@blad"].Value);
            info = (String)(Command.Parameters["@info"].Value);
          }
        }

        /// <summary>
        /// Maps every remaining row of the reader's current result set to an object, matching
        /// columns by exact, case-sensitive name. It neither closes the reader nor moves to a
        /// further result set; the reader stays with the caller.
        /// </summary>
        public static List<WalutaKurs> Parse(IDataReader reader)
        {
          List<WalutaKurs> list = new List<WalutaKurs>();

          // -1 marks a column that is absent from the result; each index keeps -1 unless the
          // schema lists that name.
          Int32 i_kurs_id = -1;
          Int32 i_waluta_id = -1;
          Int32 i_kurs_tabela = -1;
          Int32 i_tabela = -1;
          Int32 i_data_pub = -1;
          Int32 i_kurssr = -1;
          Int32 i_okres = -1;
          Int32 i_usr_ins = -1;
          Int32 i_data_ins = -1;

          // Each schema row describes one result column. In the standard schema table, item 0 is
          // ColumnName and item 1 is ColumnOrdinal, an int, which is what the lookups below index.
          DataTable Columns = reader.GetSchemaTable();

          foreach (DataRow Column in Columns.Rows)
          {
            // Unknown names are ignored, and if a name appears twice the later ordinal wins.
            // Example: columns (kurs_id, kurssr, extra) give i_kurs_id = 0 and i_kurssr = 1, and
            // the other seven indexes stay -1.
            switch (Column[0].ToString())
            {
              case "kurs_id": i_kurs_id = (int)Column[1]; break;
              case "waluta_id": i_waluta_id = (int)Column[1]; break;
              case "kurs_tabela": i_kurs_tabela = (int)Column[1]; break;
              case "tabela": i_tabela = (int)Column[1]; break;
              case "data_pub": i_data_pub = (int)Column[1]; break;
              case "kurssr": i_kurssr = (int)Column[1]; break;
              case "okres": i_okres = (int)Column[1]; break;
              case "usr_ins": i_usr_ins = (int)Column[1]; break;
              case "data_ins": i_data_ins = (int)Column[1]; break;
            }
          }

          while (reader.Read())
          {
            WalutaKurs item = new WalutaKurs();

            // A missing or NULL column yields 0, an empty string, DateTime.MinValue or
            // Decimal.Zero. Present values are unboxed exactly, so an int column in kurs_id would
            // throw InvalidCastException. Continuing the example, the row (5, 4.2500, x) yields
            // kurs_id 5, kurssr 4.2500, empty strings and MinValue dates.
            item._kurs_id = (i_kurs_id < 0 || reader.IsDBNull(i_kurs_id)) ? 0 : (Int64)reader[i_kurs_id];
            item._waluta_id = (i_waluta_id < 0 || reader.IsDBNull(i_waluta_id)) ? 0 : (Int64)reader[i_waluta_id];
            item._kurs_tabela = (i_kurs_tabela < 0 || reader.IsDBNull(i_kurs_tabela)) ? "" : (String)reader[i_kurs_tabela];
            item._tabela = (i_tabela < 0 || reader.IsDBNull(i_tabela)) ? "" : (String)reader[i_tabela];
            item._data_pub = (i_data_pub < 0 || reader.IsDBNull(i_data_pub)) ? DateTime.MinValue : (DateTime)reader[i_data_pub];
            item._kurssr = (i_kurssr < 0 || reader.IsDBNull(i_kurssr)) ? Decimal.Zero : (Decimal)reader[i_kurssr];
            item._okres = (i_okres < 0 || reader.IsDBNull(i_okres)) ? "" : (String)reader[i_okres];
            item._usr_ins = (i_usr_ins < 0 || reader.IsDBNull(i_usr_ins)) ? "" : (String)reader[i_usr_ins];
            item._data_ins = (i_data_ins < 0 || reader.IsDBNull(i_data_ins)) ? DateTime.MinValue : (DateTime)reader[i_data_ins];

            list.Add(item);
          }

          return list;
        }
        
    }
}
