/*
 * Holds one colour row, made of an ID, a name and a colour value, and reads such rows in two ways.
 * GetKolory runs a fixed SELECT on the dKolor table into a DataTable. Parse maps an open
 * IDataReader to dKolor objects by column name, so the column order of the result does not matter.
 */
using SytaVo.SQL.Typy;
using ZenriBex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    internal class dKolor
    {
        private Int64 _kolor_id;
        public Int64 Kolor_id
        {
            get { return _kolor_id; }
            set { _kolor_id = value; }
        }
        private String _nazwa;
        public String Nazwa
        {
            get { return _nazwa; }
            set { _nazwa = value; }
        }
        private String _kolor;
        public String Kolor
        {
            get { return _kolor; }
            set { _kolor = value; }
        }

        /// <summary>
        /// Used only by Parse, which then fills the fields directly.
        /// </summary>
        private dKolor()
        {
        }

        public dKolor(
            Int64 kolor_id
            , String nazwa
            , String kolor
            )
        {
            this._kolor_id = kolor_id;
            this._nazwa = nazwa;
            this._kolor = kolor;
        }

        public static DataTable GetKolory(RalberiaSQLConnection connection)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = @"
SELECT 
    kolor_id,
    nazwa,
    kolor
FROM dKolor";

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    adapter.Fill(dataTable);
            }
            return dataTable;
        }

        public static List<dKolor> Parse(IDataReader reader)
        {
            List<dKolor> results = new List<dKolor>();

            int ord_kolor_id = -1;
            int ord_nazwa = -1;
            int ord_kolor = -1;

            // Each schema-table row describes one result column: item 0 is its name and item 1 its
            // ordinal. Names must match exactly, and other columns are ignored.
            foreach (DataRow r in reader.GetSchemaTable().Rows)
            {
                switch (r[0].ToString())
                {
                    case "kolor_id": { ord_kolor_id = (int)r[1]; break; }
                    case "nazwa": { ord_nazwa = (int)r[1]; break; }
                    case "kolor": { ord_kolor = (int)r[1]; break; }
                }
            }
            while (reader.Read())
            {
                dKolor entity = new dKolor();
                // A missing column (ordinal -1) or a NULL gives 0 or an empty string. For example,
                // a result without kolor_id yields Kolor_id 0 in every entity. kolor_id must come
                // back as bigint for the Int64 cast to work.
                entity._kolor_id = ord_kolor_id < 0 || reader.IsDBNull(ord_kolor_id) ? 0 : (Int64)reader[ord_kolor_id];
                entity._nazwa = ord_nazwa < 0 || reader.IsDBNull(ord_nazwa) ? "" : (String)reader[ord_nazwa];
                entity._kolor = ord_kolor < 0 || reader.IsDBNull(ord_kolor) ? "" : (String)reader[ord_kolor];

                results.Add(entity);
            }
            // The reader is left open; the caller owns it and must dispose it.
            return results;
        }
    }
}
