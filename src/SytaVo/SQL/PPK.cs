/*
 * Runs caller-named stored procedures for two operations inside the given transaction. pPPKGen
 * sends a user id, a period id, an optional table-valued row set and a description, and reads back
 * a text payload, an error code and a message. pPPKImp sends a user id, a description and a file
 * string, and reads back only the error code and message. Both return results through ref
 * parameters, so the caller checks blad and info after each call.
 */
using System.Data.SqlClient;
using System.Data;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL
{
    class PPK
    {
        public static void pPPKGen(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, 
            string nazwa_procedury,
            long usr_id,
            long okres_id,
            DDane dPracownik,
            string opis,
            ref string dane,
            ref string info,
            ref long blad)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = nazwa_procedury;
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@okres_id", okres_id);
                // The table-valued parameter is added only when rows exist; with null or an empty
                // set the procedure gets no @dPracownik and must rely on its own default.
                if (dPracownik != null && dPracownik.Count > 0)
                {
                    var par = cmd.Parameters.AddWithValue("@dPracownik", dPracownik);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@opis", opis);
                // Size -1 maps to varchar(max), so the returned payload has no length cap, while
                // @info is limited to 250 characters.
                cmd.Parameters.Add("@dane", SqlDbType.VarChar, -1); cmd.Parameters["@dane"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                // The reader is opened and closed before the outputs are read, because SqlClient
                // fills output parameters only after the reader is closed.
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read(); dr.Close();
                }

                dane = (string)cmd.Parameters["@dane"].Value;
                // The value arrives as a SQL smallint and is unboxed as short before widening to
                // long; a NULL from the procedure makes this cast throw.
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        public static void pPPKImp(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja,
            string nazwa_procedury,
            long usr_id,
            string opis,
            string plik,
            ref string info,
            ref long blad)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = nazwa_procedury;
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@plik", plik);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read(); dr.Close();
                }

                // As in pPPKGen, the outputs are read only after the reader above is closed.
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
    }
}
