/*
 * Wraps two stored procedures that run on the caller's connection and transaction. pZapis sends a
 * user name, area, symbol, description and flag and returns nothing. pZapis_lst returns the first
 * result set of its procedure as a DataTable.
 */
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
    {
    class Zapis
        {
        public static void pZapis(RalberiaSQLConnection connection, SqlTransaction transakcja, string usr_nazwa, string obszar, string symbol, string opis, bool czy_wazny)
        {
using (SqlCommand cmd = (SqlCommand)connection.CreateCommand())
{
cmd.CommandType = CommandType.StoredProcedure;
cmd.CommandText = "pZapis";
cmd.Transaction = transakcja;
cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
cmd.Parameters.AddWithValue("@obszar", obszar);
cmd.Parameters.AddWithValue("@symbol", symbol);
cmd.Parameters.AddWithValue("@opis", opis);
cmd.Parameters.AddWithValue("@czy_wazny", czy_wazny);

// Any row the procedure returns is read once and discarded. The method returns nothing, so a
// failure shows only as an exception.
using (SqlDataReader reader = cmd.ExecuteReader())
{
reader.Read();
reader.Close();
}
}


}

public static DataTable pZapis_lst(RalberiaSQLConnection connection, SqlTransaction transakcja)
        {
        DataTable dt = new DataTable();
        using (SqlCommand cmd = (SqlCommand)connection.CreateCommand())
        {
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.CommandText = "pZapis_lst";
        cmd.Transaction = transakcja;

using (SqlDataAdapter da = new SqlDataAdapter(cmd))
{
da.Fill(dt);
}
        }

return dt;
}

        }
    }
