/*
 * Maps rows of the FinAutomatPoz data to objects and wraps the stored procedures that save, delete
 * and list those rows. Each static wrapper builds a stored-procedure command on the caller's
 * connection and transaction and passes values as named parameters. Results come back through ref
 * arguments or a DataTable. Parse is the only code here that uses the private constructor; it
 * builds objects from a result set by matching column names. The public constructor fills the same
 * fields from arguments. No state is kept between calls beyond the connection and transaction the
 * caller passes in.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL.Finanse.Automaty
{
  /// <summary>
  /// FinAutomatPoz
  /// </summary>
  internal class FinAutomatPoz
  {
    #region *** Pola prywatne ***
    /// <summary>
    /// Plain backing fields. Parse writes them directly on a fresh object, so the property setters
    /// are never run while rows are read.
    /// </summary>
    private long _automat_poz_id;
    private long _automat_id;
    private long _konto_wn_id;
    private long _konto_ma_id;
    private bool _blad;
    private string _konto_wn;
    private string _konto_ma;
    private string _opis;
    private string _wyrazenie;
    private decimal _wartosc;
    private bool _czy_reszta;
    private string _zmienna;
    private string _blad_info;
    #endregion
    #region *** Właściwości publiczne ***
    public long Automat_poz_id
    {
      get { return _automat_poz_id; }
      set { _automat_poz_id = value; }
    }

    public long Automat_id
    {
      get { return _automat_id; }
      set { _automat_id = value; }
    }

    public long Konto_wn_id
    {
      get { return _konto_wn_id; }
      set { _konto_wn_id = value; }
    }

    public long Konto_ma_id
    {
      get { return _konto_ma_id; }
      set { _konto_ma_id = value; }
    }

    public bool Blad
    {
      get { return _blad; }
      set { _blad = value; }
    }

    public string Konto_wn
    {
      get { return _konto_wn; }
      set { _konto_wn = value; }
    }

    public string Konto_ma
    {
      get { return _konto_ma; }
      set { _konto_ma = value; }
    }

    public string Opis
    {
      get { return _opis; }
      set { _opis = value; }
    }

    public string Wyrazenie
    {
      get { return _wyrazenie; }
      set { _wyrazenie = value; }
    }

    public decimal Wartosc
    {
      get { return _wartosc; }
      set { _wartosc = value; }
    }

    public bool Czy_reszta
    {
      get { return _czy_reszta; }
      set { _czy_reszta = value; }
    }

    public string Zmienna
    {
      get { return _zmienna; }
      set { _zmienna = value; }
    }

    public string Blad_info
    {
      get { return _blad_info; }
      set { _blad_info = value; }
    }
    #endregion
    #region *** Konstruktor ***
    /// <summary>
    /// Konstruktor bezparametrowy
    /// </summary>
    private FinAutomatPoz()
    {
    }

    /// <summary>
    /// Konstruktor inicjujący wszystkimi polami
    /// </summary>
    public FinAutomatPoz(long automat_poz_id, long automat_id, long konto_wn_id, long konto_ma_id, bool blad, string konto_wn, string konto_ma, string opis, string wyrazenie, decimal wartosc, bool czy_reszta, string zmienna, string blad_info)
    {
      // Copies every argument unchanged, with no null or range checks. Strings may therefore stay
      // null here, whereas Parse turns NULL or absent columns into empty strings.
      _automat_poz_id = automat_poz_id;
      _automat_id = automat_id;
      _konto_wn_id = konto_wn_id;
      _konto_ma_id = konto_ma_id;
      _blad = blad;
      _konto_wn = konto_wn;
      _konto_ma = konto_ma;
      _opis = opis;
      _wyrazenie = wyrazenie;
      _wartosc = wartosc;
      _czy_reszta = czy_reszta;
      _zmienna = zmienna;
      _blad_info = blad_info;
    }
    #endregion
    #region *** Metody statyczne ***
    /// <summary>
    /// Zapis w tabeli: FinAutomatPoz.
    /// Procedura zapisuje zmiany w rekordzie o kluczu podanym w 'automat_poz_id'.
    /// Procedura zapisuje zmiany w rekordzie o kluczu podanym w 'automat_poz_id' w tabeli FinAutomatPoz.
    /// Klucz 'automat_poz_id' - IN,OUT – gdy r&oacute;wny 0 procedura wykonuje INSERT - INTO a 'automat_poz_id' zwraca, a gdy > 0 wykonuje UPDATE.
    /// </summary>
    public static void pFinAutomatPoz(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, ref long automat_poz_id, long automat_id, string konto_wn, DFinKonto dFinKontoWN, string konto_ma, DFinKonto dFinKontoMA, string opis, string wyrazenie, decimal wartosc, string zmienna, bool czy_iteracja, bool czy_dwustr, bool czy_reszta, string usr_ins, ref short blad, ref string info)
    {
      // The command joins the caller's transaction, so this write commits or rolls back together
      // with whatever else the caller does in it.
      using (SqlCommand oConnection_SQL = connection.CreateCommand()) {
        oConnection_SQL.CommandType = CommandType.StoredProcedure;
        oConnection_SQL.CommandText = "pFinAutomatPoz";
        oConnection_SQL.Transaction = transakcja;
        // The key travels both ways. After execution the procedure's value overwrites the caller's
        // variable, so passing 0 leaves the caller holding the key of the newly inserted row.
        oConnection_SQL.Parameters.AddWithValue("@automat_poz_id", automat_poz_id).Direction = ParameterDirection.InputOutput;
        oConnection_SQL.Parameters.AddWithValue("@automat_id", automat_id);
        oConnection_SQL.Parameters.AddWithValue("@konto_wn", konto_wn);
        // The table-valued parameter is added only when the set is non-null and has rows.
        // Otherwise @dFinKontoWN is left off the call altogether rather than sent empty.
        if (dFinKontoWN !=null && dFinKontoWN.Count > 0) {
          SqlParameter oSqlParameter = oConnection_SQL.Parameters.AddWithValue("@dFinKontoWN", dFinKontoWN);
          // TypeName must match the server-side table type name exactly, or the call fails when
          // the table is sent.
          oSqlParameter.TypeName = "dbo.dFinKonto";
          oSqlParameter.SqlDbType = SqlDbType.Structured;
        }
        oConnection_SQL.Parameters.AddWithValue("@konto_ma", konto_ma);
        // Same rule as for the WN set: a null or empty set leaves @dFinKontoMA out of the call.
        if (dFinKontoMA !=null && dFinKontoMA.Count > 0) {
          SqlParameter oSqlParameter = oConnection_SQL.Parameters.AddWithValue("@dFinKontoMA", dFinKontoMA);
          oSqlParameter.TypeName = "dbo.dFinKonto";
          oSqlParameter.SqlDbType = SqlDbType.Structured;
        }
        oConnection_SQL.Parameters.AddWithValue("@opis", opis);
        oConnection_SQL.Parameters.AddWithValue("@wyrazenie", wyrazenie);
        oConnection_SQL.Parameters.AddWithValue("@wartosc", wartosc);
        oConnection_SQL.Parameters.AddWithValue("@zmienna", zmienna);
        oConnection_SQL.Parameters.AddWithValue("@czy_iteracja", czy_iteracja);
        oConnection_SQL.Parameters.AddWithValue("@czy_dwustr", czy_dwustr);
        oConnection_SQL.Parameters.AddWithValue("@czy_reszta", czy_reszta);
        oConnection_SQL.Parameters.AddWithValue("@usr_ins", usr_ins);
        // @blad and @info are pure outputs. @info is sized at 250, so longer text from the
        // procedure is cut to that length.
        oConnection_SQL.Parameters.Add("@blad", SqlDbType.SmallInt);
        oConnection_SQL.Parameters["@blad"].Direction = ParameterDirection.Output;
        oConnection_SQL.Parameters.Add("@info", SqlDbType.VarChar, 250);
        oConnection_SQL.Parameters["@info"].Direction = ParameterDirection.Output;
        // Output parameter values are only filled in once the reader is closed. The read-and-close
        // must therefore finish before the values below are taken.
        using (SqlDataReader dr = oConnection_SQL.ExecuteReader()) {
          dr.Read();
          dr.Close();
        }
        // These casts need non-null outputs. A NULL from the procedure arrives as DBNull, and the
        // cast then throws InvalidCastException instead of yielding a default.
        automat_poz_id = (long)oConnection_SQL.Parameters["@automat_poz_id"].Value;
        blad = (short)oConnection_SQL.Parameters["@blad"].Value;
        info = (string)oConnection_SQL.Parameters["@info"].Value;
      } //using oConnection_SQL
    } //pFinAutomatPoz

    /// <summary>
    /// Kasowanie w tabeli: FinAutomatPoz.
    /// Procedura kasuje rekord o wskazanym w 'automat_poz_id'.
    /// 
    ///     @automat_poz_id - IN klucz podstawowy tabeli.
    ///     @blad - OUT, parametr, kt&oacute;ry zwraca status wykonania procedury: 0 - sukces.
    /// </summary>
    public static void pFinAutomatPoz_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long automat_poz_id, string usr_nazwa, ref short blad, ref string info)
    {
      // Same command pattern as the save wrapper, but the key is input only. The caller's
      // automat_poz_id is not changed; only the status pair comes back.
      using (SqlCommand oConnection_SQL = connection.CreateCommand()) {
        oConnection_SQL.CommandType = CommandType.StoredProcedure;
        oConnection_SQL.CommandText = "pFinAutomatPoz_del";
        oConnection_SQL.Transaction = transakcja;
        oConnection_SQL.Parameters.AddWithValue("@automat_poz_id", automat_poz_id);
        oConnection_SQL.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
        oConnection_SQL.Parameters.Add("@blad", SqlDbType.SmallInt);
        oConnection_SQL.Parameters["@blad"].Direction = ParameterDirection.Output;
        oConnection_SQL.Parameters.Add("@info", SqlDbType.VarChar, 250);
        oConnection_SQL.Parameters["@info"].Direction = ParameterDirection.Output;
        // Closing the reader here is what makes @blad and @info readable below.
        using (SqlDataReader dr = oConnection_SQL.ExecuteReader()) {
          dr.Read();
          dr.Close();
        }
        blad = (short)oConnection_SQL.Parameters["@blad"].Value;
        info = (string)oConnection_SQL.Parameters["@info"].Value;
      } //using oConnection_SQL
    } //pFinAutomatPoz_del

    /// <summary>
    /// Procedura zwraca aktualny spis rekord&oacute;w z tabeli FinAutomatPoz.
    /// Pole 'automat_poz_id' może być zawężone za pomocą parametru wejściowego 'automat_poz_id'.
    /// Pole 'automat_id' może być zawężone za pomocą parametru wejściowego 'automat_id'.
    /// 
    ///     @automat_poz_id - IN pole zawężające po kluczu podstawowym.
    ///     @automat_id - IN, pole zawężające po polu FinAutomat.automat_id.
    /// </summary>
    public static DataTable pFinAutomatPoz_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long automat_poz_id, long automat_id)
    {
      // The table is created before the command runs, so a procedure that returns no rows still
      // yields an empty DataTable rather than null.
      DataTable dt = new DataTable();
      using (SqlCommand oConnection_SQL = connection.CreateCommand()) {
        oConnection_SQL.CommandType = CommandType.StoredProcedure;
        oConnection_SQL.CommandText = "pFinAutomatPoz_lst";
        oConnection_SQL.Transaction = transakcja;
        oConnection_SQL.Parameters.AddWithValue("@automat_poz_id", automat_poz_id);
        oConnection_SQL.Parameters.AddWithValue("@automat_id", automat_id);
        // Fill loads the procedure's first result set into dt. It opens and closes the connection
        // itself only if the connection was closed.
        using (SqlDataAdapter da = new SqlDataAdapter(oConnection_SQL)) {
          da.Fill(dt);
        }
      } //using oConnection_SQL
      return dt;
    } //pFinAutomatPoz_lst

    /// <summary>
    /// Runs pFinAutomatPozGetZmn for one automat, passing czy_wyrazenie through as a bit flag. It
    /// returns the first result set as a DataTable, follows the same pattern as the list wrapper
    /// and changes no ref arguments.
    /// </summary>
    public static DataTable pFinAutomatPozGetZmn(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long automat_id, bool czy_wyrazenie)
    {
      DataTable dt = new DataTable();
      using (SqlCommand oConnection_SQL = connection.CreateCommand()) {
        oConnection_SQL.CommandType = CommandType.StoredProcedure;
        oConnection_SQL.CommandText = "pFinAutomatPozGetZmn";
        oConnection_SQL.Transaction = transakcja;
        oConnection_SQL.Parameters.AddWithValue("@automat_id", automat_id);
        oConnection_SQL.Parameters.AddWithValue("@czy_wyrazenie", czy_wyrazenie);
        using (SqlDataAdapter da = new SqlDataAdapter(oConnection_SQL)) {
          da.Fill(dt);
        }
      } //using oConnection_SQL
      return dt;
    }

    #endregion
    #region *** Metoda parsujaca dane do listy obiektow ***
    /// <summary>
    /// Turns every remaining row of reader into an object. Column positions are looked up once from
    /// the schema, and each row is then read by position. The reader is neither opened nor closed
    /// here, so the caller owns it.
    /// </summary>
    public static List<FinAutomatPoz> Parse(IDataReader reader)
    {
      List<FinAutomatPoz> lista = new List<FinAutomatPoz>();
      // -1 marks a column the result set does not have. Any column left at -1 gives its field a
      // default on every row.
      int automat_poz_id = -1;
      int automat_id = -1;
      int konto_wn_id = -1;
      int konto_ma_id = -1;
      int blad = -1;
      int konto_wn = -1;
      int konto_ma = -1;
      int opis = -1;
      int wyrazenie = -1;
      int wartosc = -1;
      int czy_reszta = -1;
      int zmienna = -1;
      int blad_info = -1;
      foreach (DataRow dataRow in reader.GetSchemaTable().Rows) {
        // Schema rows hold ColumnName in the first cell and ColumnOrdinal in the second. The
        // switch matches names exactly and case-sensitively, so unknown or differently cased
        // columns are ignored.
        string columnName = dataRow[0].ToString();
        switch (columnName) {
          case "automat_poz_id":
            automat_poz_id = (int)dataRow[1];
            break;
          case "automat_id":
            automat_id = (int)dataRow[1];
            break;
          case "konto_wn_id":
            konto_wn_id = (int)dataRow[1];
            break;
          case "konto_ma_id":
            konto_ma_id = (int)dataRow[1];
            break;
          case "blad":
            blad = (int)dataRow[1];
            break;
          case "konto_wn":
            konto_wn = (int)dataRow[1];
            break;
          case "konto_ma":
            konto_ma = (int)dataRow[1];
            break;
          case "opis":
            opis = (int)dataRow[1];
            break;
          case "wyrazenie":
            wyrazenie = (int)dataRow[1];
            break;
          case "wartosc":
            wartosc = (int)dataRow[1];
            break;
          case "czy_reszta":
            czy_reszta = (int)dataRow[1];
            break;
          case "zmienna":
            zmienna = (int)dataRow[1];
            break;
          case "blad_info":
            blad_info = (int)dataRow[1];
            break;
        } //switch
      } //foreach
      // Each pass reads one row into a new object built through the private constructor.
      while (reader.Read()) {
        FinAutomatPoz obj = new FinAutomatPoz();
        // A missing column or a NULL value gives the default, and short-circuit evaluation keeps
        // IsDBNull from being called with -1. Unboxing to long needs a bigint column; an int
        // column throws InvalidCastException. Example: a result set without konto_wn_id leaves
        // that index at -1, so every object gets 0 there.
        obj._automat_poz_id = automat_poz_id < 0 || reader.IsDBNull(automat_poz_id) ? (long)0 : (long)reader[automat_poz_id];
        obj._automat_id = automat_id < 0 || reader.IsDBNull(automat_id) ? (long)0 : (long)reader[automat_id];
        obj._konto_wn_id = konto_wn_id < 0 || reader.IsDBNull(konto_wn_id) ? (long)0 : (long)reader[konto_wn_id];
        obj._konto_ma_id = konto_ma_id < 0 || reader.IsDBNull(konto_ma_id) ? (long)0 : (long)reader[konto_ma_id];
        // The column must be bit for the bool unboxing. An absent column or NULL gives false.
        obj._blad = blad < 0 || reader.IsDBNull(blad) ? false : (bool)reader[blad];
        // Text fields default to empty strings, never null, unlike objects built through the
        // public constructor.
        obj._konto_wn = konto_wn < 0 || reader.IsDBNull(konto_wn) ? "" : (string)reader[konto_wn];
        obj._konto_ma = konto_ma < 0 || reader.IsDBNull(konto_ma) ? "" : (string)reader[konto_ma];
        obj._opis = opis < 0 || reader.IsDBNull(opis) ? "" : (string)reader[opis];
        obj._wyrazenie = wyrazenie < 0 || reader.IsDBNull(wyrazenie) ? "" : (string)reader[wyrazenie];
        // The column must be decimal or numeric for the unboxing cast. An absent column or NULL
        // gives 0.
        obj._wartosc = wartosc < 0 || reader.IsDBNull(wartosc) ? 0M : (decimal)reader[wartosc];
        obj._czy_reszta = czy_reszta < 0 || reader.IsDBNull(czy_reszta) ? false : (bool)reader[czy_reszta];
        obj._zmienna = zmienna < 0 || reader.IsDBNull(zmienna) ? "" : (string)reader[zmienna];
        obj._blad_info = blad_info < 0 || reader.IsDBNull(blad_info) ? "" : (string)reader[blad_info];
        lista.Add(obj);
      } //while
      // An empty reader yields an empty list, never null.
      return lista;
    }
    #endregion
  } //class FinAutomatPoz

} //namespace SytaVo.SQL.Finanse.Automaty
