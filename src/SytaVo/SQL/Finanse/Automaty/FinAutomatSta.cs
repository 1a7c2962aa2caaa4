using System.Data;
using System.Data.SqlClient;
using ZenriBex;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL.Finanse.Automaty
{
  /// <summary>
  /// FinAutomatSta
  /// </summary>
  internal class FinAutomatSta
  {
    #region *** Metody statyczne ***
    /// <summary>
    /// Zapis w tabeli: FinAutomatSta.
    /// Procedura zapisuje zmiany w rekordzie o kluczu podanym w 'automat_sta_id'.
    /// 
    ///     @automat_sta_id - IN,OUT klucz podstawowy tabeli, r&oacute;wny 0 procedura wykonuje INSERT - INTO a 'automat_sta_id' zwraca, a gdy &gt;0 wykonuje UPDATE.
    ///     @symbol - IN pole wymagane (symbol, kt&oacute;ry zostanie przypisany do zarejestrowanego automatu, u&#382;ywany do jednoznacznej identyfikacji automatu),
    ///     @nazwa - IN pole wymagane (nazwa, kt&oacute;ra zostanie przypisana do zarejestrowanego automatu, definiuje nazwę automatu),
    ///     @wartosc - IN,
    ///     @usr_ins - IN pole wymagane (login użytkownika zapisującego zmiany),
    ///     @blad - OUT parametr, kt&oacute;ry zwraca status wykonania procedury: 0 - sukces.
    /// </summary>
    public static void pFinAutomatSta(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, ref long automat_sta_id, string symbol, string nazwa, decimal wartosc, string usr_ins, ref short blad, ref string info)
    {
      // Same call pattern as the other save procedures. The caller's transaction is assigned, the
      // key goes in and comes back out, and the status and message return through output
      // parameters.
      using (SqlCommand oConnection_SQL = connection.CreateCommand()) {
        oConnection_SQL.CommandType = CommandType.StoredProcedure;
        oConnection_SQL.CommandText = "pFinAutomatSta";
        oConnection_SQL.Transaction = transakcja;
        // 0 inserts and returns the new key. A value above 0 updates that row. The long value is
        // typed as bigint, which matches the cast back.
        oConnection_SQL.Parameters.AddWithValue("@automat_sta_id", automat_sta_id).Direction = ParameterDirection.InputOutput;
        oConnection_SQL.Parameters.AddWithValue("@symbol", symbol);
        oConnection_SQL.Parameters.AddWithValue("@nazwa", nazwa);
        oConnection_SQL.Parameters.AddWithValue("@wartosc", wartosc);
        oConnection_SQL.Parameters.AddWithValue("@usr_ins", usr_ins);
        oConnection_SQL.Parameters.Add("@blad", SqlDbType.SmallInt);
        oConnection_SQL.Parameters["@blad"].Direction = ParameterDirection.Output;
        oConnection_SQL.Parameters.Add("@info", SqlDbType.VarChar, 250);
        oConnection_SQL.Parameters["@info"].Direction = ParameterDirection.Output;
        // Output values become readable only after the reader is closed, so the reads below must
        // follow this block.
        using (SqlDataReader dr = oConnection_SQL.ExecuteReader()) {
          dr.Read();
          dr.Close();
        }
        // @blad and @info must come back non-NULL, otherwise the casts throw.
        automat_sta_id = (long)oConnection_SQL.Parameters["@automat_sta_id"].Value;
        blad = (short)oConnection_SQL.Parameters["@blad"].Value;
        info = (string)oConnection_SQL.Parameters["@info"].Value;
      } //using oConnection_SQL
    } //pFinAutomatSta

    /// <summary>
    /// Kasowanie w tabeli: FinAutomatSta.
    /// Procedura kasuje rekord o wskazanym w 'automat_sta_id'.
    /// 
    ///     @automat_sta_id - IN klucz podstawowy tabeli.
    ///     @blad - OUT, parametr, kt&oacute;ry zwraca status wykonania procedury: 0 - sukces.
    /// </summary>
    public static void pFinAutomatSta_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long automat_sta_id, string usr_nazwa, ref short blad, ref string info)
    {
      // The result is reported only through blad and info, with 0 meaning success. A non-zero
      // status is not turned into an exception here, so callers must check it.
      using (SqlCommand oConnection_SQL = connection.CreateCommand()) {
        oConnection_SQL.CommandType = CommandType.StoredProcedure;
        oConnection_SQL.CommandText = "pFinAutomatSta_del";
        oConnection_SQL.Transaction = transakcja;
        oConnection_SQL.Parameters.AddWithValue("@automat_sta_id", automat_sta_id);
        oConnection_SQL.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
        oConnection_SQL.Parameters.Add("@blad", SqlDbType.SmallInt);
        oConnection_SQL.Parameters["@blad"].Direction = ParameterDirection.Output;
        oConnection_SQL.Parameters.Add("@info", SqlDbType.VarChar, 250);
        oConnection_SQL.Parameters["@info"].Direction = ParameterDirection.Output;
        using (SqlDataReader dr = oConnection_SQL.ExecuteReader()) {
          dr.Read();
          dr.Close();
        }
        blad = (short)oConnection_SQL.Parameters["@blad"].Value;
        info = (string)oConnection_SQL.Parameters["@info"].Value;
      } //using oConnection_SQL
    } //pFinAutomatSta_del

    /// <summary>
    /// Procedura zwraca aktualny spis rekord&oacute;w z tabeli FinAutomatSta.
    /// Pole 'automat_sta_id' może być zawężone za pomocą parametru wejściowego 'automat_sta_id'.
    /// Gdy 'automat_sta_id' przyjmie wartość != 0, procedura nie wylistuje kontekstu (automaty stałe nie zakodowane w FinAutomat, maj&#261; prefex #).
    /// 
    ///     @automat_sta_id - IN pole zawężające po kluczu podstawowym.
    /// </summary>
    public static DataTable pFinAutomatSta_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long automat_sta_id)
    {
      // Fill loads every row of the first result set into a new table. An empty result gives a
      // table with its columns and no rows.
      DataTable dt = new DataTable();
      using (SqlCommand oConnection_SQL = connection.CreateCommand()) {
        oConnection_SQL.CommandType = CommandType.StoredProcedure;
        oConnection_SQL.CommandText = "pFinAutomatSta_lst";
        oConnection_SQL.Transaction = transakcja;
        oConnection_SQL.Parameters.AddWithValue("@automat_sta_id", automat_sta_id);
        using (SqlDataAdapter da = new SqlDataAdapter(oConnection_SQL)) {
          da.Fill(dt);
        }
      } //using oConnection_SQL
      return dt;
    } //pFinAutomatSta_lst
    #endregion
  } //class FinAutomatSta

} //namespace SytaVo.SQL.Finanse.Automaty
