/*
 * Reads and writes the single row of cash-document settings in dbo.ParametryKas. Get loads the
 * table, requires exactly one row and builds an object from it, and it tolerates a table without
 * the czy_wyciag_rozbij_dokbandok column. Update overwrites the five settings inside the caller's
 * transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ZenriBex;

namespace SytaVo.SQL
{
    class ParametryKas
    {
        private Int64 _dane_id;
        private bool _czy_dokkas_chronologia;
        private bool _czy_dokkas_autonapraw;
        private bool _czy_rap_closed_blokada;
        private bool _czy_dokkas_numer;
        public Int64 Dane_id { get { return _dane_id; } }
        public bool Czy_dokkas_chronologia {get{return _czy_dokkas_chronologia;}}
        public bool Czy_dokkas_autonapraw { get { return _czy_dokkas_autonapraw; } }
        /// <summary>
        /// The setters on this property and Czy_dokkas_numer change only this object. Nothing is
        /// stored until the values are passed to Update.
        /// </summary>
        public bool Czy_rap_closed_blokada { get { return _czy_rap_closed_blokada; } set { _czy_rap_closed_blokada = value; } }
        public bool Czy_dokkas_numer { get { return _czy_dokkas_numer; } set { _czy_dokkas_numer = value; } }
        public bool Czy_wyciag_rozbij_dokbandok { get; private set; }

        public ParametryKas(Int64 dane_id, bool czy_dokkas_chronologia, bool czy_dokkas_autonapraw, 
                            bool czy_rap_closed_blokada, bool czy_dokkas_numer, bool czy_wyciag_rozbij_dokbandok)
        {
            _dane_id = dane_id;
            _czy_dokkas_chronologia = czy_dokkas_chronologia;
            _czy_dokkas_autonapraw = czy_dokkas_autonapraw;
            _czy_rap_closed_blokada = czy_rap_closed_blokada;
            _czy_dokkas_numer = czy_dokkas_numer;
            Czy_wyciag_rozbij_dokbandok = czy_wyciag_rozbij_dokbandok;
        }

        public static void Update(RalberiaSQLConnection connection, SqlTransaction transakcja, 
                                  bool czy_dokkas_chronologia, bool czy_dokkas_autonapraw, 
                                  bool czy_rap_closed_blokada, bool czy_dokkas_numer, bool czy_wyciag_rozbij_dokbandok)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // Without a WHERE clause every row is updated. Because the statement names
                // czy_wyciag_rozbij_dokbandok, Update, unlike Get, needs that column to exist.
                cmd.CommandText = @"
UPDATE dbo.ParametryKas
SET 
    czy_dokkas_chronologia = @czy_dokkas_chronologia,
    czy_dokkas_autonapraw = @czy_dokkas_autonapraw,
    czy_rap_closed_blokada = @czy_rap_closed_blokada,
    czy_dokkas_numer = @czy_dokkas_numer,
    czy_wyciag_rozbij_dokbandok = @czy_wyciag_rozbij_dokbandok";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@czy_dokkas_chronologia", czy_dokkas_chronologia);
                cmd.Parameters.AddWithValue("@czy_dokkas_autonapraw", czy_dokkas_autonapraw);
                cmd.Parameters.AddWithValue("@czy_rap_closed_blokada", czy_rap_closed_blokada);
                cmd.Parameters.AddWithValue("@czy_dokkas_numer", czy_dokkas_numer);
                cmd.Parameters.AddWithValue("@czy_wyciag_rozbij_dokbandok", czy_wyciag_rozbij_dokbandok);
                cmd.ExecuteNonQuery();
            }
        }

        public static ParametryKas Get(RalberiaSQLConnection connection)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // No transaction is set, so Get must run while the connection has no open local
                // transaction, which SqlClient would otherwise reject.
                cmd.CommandText = "SELECT * FROM dbo.ParametryKas";
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                    da.Fill(dt);
            }

            // Zero or several rows both raise a plain Exception that carries the count.
            if (dt.Rows.Count != 1)
                throw new Exception("Pobranie parametrów kasowych zwróciło nieprawidłową liczbę wierszy (" + dt.Rows.Count + ")");

            // The first five values are unboxed, so they must be non-NULL bigint or bit. The last
            // column is optional and reads as false when the table lacks it.
            return new ParametryKas(
                (Int64)dt.Rows[0]["dane_id"], 
                (bool)dt.Rows[0]["czy_dokkas_chronologia"],
                (bool)dt.Rows[0]["czy_dokkas_autonapraw"],
                (bool)dt.Rows[0]["czy_rap_closed_blokada"],
                (bool)dt.Rows[0]["czy_dokkas_numer"],
                dt.Columns.Contains("czy_wyciag_rozbij_dokbandok") ? (bool)dt.Rows[0]["czy_wyciag_rozbij_dokbandok"] : false);
        }
    }
}
