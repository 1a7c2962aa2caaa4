/*
 * Represents one country record (id, active flag, symbol, name, EU flag) and wraps three stored
 * procedures: pKraj, pKraj_del and pKraj_lst. Get reads through pKraj_lst, views the filled
 * DataTable as a reader and hands it to Parse, which maps result columns by name into Kraj
 * objects. The two write calls report their outcome through the ref parameters blad and info.
 * Every call takes an open-or-openable connection and an optional transaction, which may be null.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;
namespace SytaVo.SQL
{
	internal class Kraj
	{
		#region "Zmienne"

		private long _kraj_id;
		private bool _aktywny;
		private string _symbol;
		private string _nazwa;
		private bool _czy_ue;

		public long Kraj_id {
			get { return _kraj_id; }
			set { _kraj_id = value; }
		}

		public bool Aktywny {
			get { return _aktywny; }
			set { _aktywny = value; }
		}

		public string Symbol {
			get { return _symbol; }
			set { _symbol = value; }
		}

		public string Nazwa {
			get { return _nazwa; }
			set { _nazwa = value; }
		}

		public bool Czy_ue {
			get { return _czy_ue; }
			set { _czy_ue = value; }
		}
		#endregion

		#region "Konstruktory"

		/// <summary>
		/// Used only by Parse, which fills the private fields directly instead of going through the
		/// public constructor.
		/// </summary>
		private Kraj() {}

		public Kraj(long kraj_id, bool aktywny, string symbol, string nazwa, bool czy_ue) {
			_kraj_id = kraj_id;
			_aktywny = aktywny;
			_symbol = symbol;
			_nazwa = nazwa;
			_czy_ue = czy_ue;
		}

		#endregion

		#region "Procedury wewnetrzne"

		/// <summary>
		/// kraj_id travels both ways, so after the call the caller's variable holds whatever id the
		/// procedure wrote back. blad and info are filled from output parameters.
		/// </summary>
		public static void pKraj(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long kraj_id, string symbol, string nazwa, bool czy_ue, bool aktywny, ref short blad, ref string info)
		{
			using (var cmd = connection.CreateCommand()) {
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pKraj";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@kraj_id", kraj_id).Direction=ParameterDirection.InputOutput;
				cmd.Parameters.AddWithValue("@symbol", symbol);
				cmd.Parameters.AddWithValue("@nazwa", nazwa);
				cmd.Parameters.AddWithValue("@czy_ue", czy_ue);
				cmd.Parameters.AddWithValue("@aktywny", aktywny);

				cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
				// The message is capped at 250 characters by the declared VarChar size.
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;

				// SqlClient only fills output parameters once the result stream is consumed and
				// closed, so the reader is closed before the parameters are read below.
				using (var reader = cmd.ExecuteReader()) {
					reader.Read();
					reader.Close();
				}

				// These casts assume the procedure sets every output. A NULL comes back as
				// DBNull.Value, and the cast then throws InvalidCastException.
				kraj_id = (long)cmd.Parameters["@kraj_id"].Value;
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Same call pattern as pKraj, but the id is input only. The user id and name are passed
		/// alongside it.
		/// </summary>
		public static void pKraj_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long kraj_id, string symbol, long usr_id, string usr_nazwa, ref short blad, ref string info)
		{
			using (var cmd = connection.CreateCommand()) {
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pKraj_del";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@kraj_id", kraj_id);
				cmd.Parameters.AddWithValue("@symbol", symbol);
				cmd.Parameters.AddWithValue("@usr_id", usr_id);
				cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);

				cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;

				using (var reader = cmd.ExecuteReader()) {
					reader.Read();
					reader.Close();
				}

				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Fill buffers every returned row into memory, so the table is complete before the command
		/// is disposed.
		/// </summary>
		public static DataTable pKraj_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long kraj_id, string symbol)
		{
			DataTable dt = new DataTable();
			using (var cmd = connection.CreateCommand()) {
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pKraj_lst";
				cmd.Transaction = transakcja;
				cmd.Parameters.AddWithValue("@kraj_id", kraj_id);
				cmd.Parameters.AddWithValue("@symbol", symbol);
				using (var da = new SqlDataAdapter(cmd)) {
					da.Fill(dt);
				}
			}
			return dt;
		}

		/// <summary>
		/// Passing null leaves the command outside any transaction.
		/// </summary>
		public static Kraj Get(RalberiaSQLConnection connection, long kraj_id, string symbol) {
			return Get(connection, null, kraj_id, symbol);
		}

		public static Kraj Get(RalberiaSQLConnection connection, SqlTransaction transakcja, long kraj_id, string symbol) {
			// CreateDataReader lets the buffered table reuse the same Parse as any other
			// IDataReader. Only the first row is returned; an empty result gives null.
			List<Kraj> kraj_lst = Kraj.Parse(pKraj_lst(connection, transakcja, kraj_id, symbol).CreateDataReader());
			if (kraj_lst.Count > 0) {
				return kraj_lst[0];
			} else {
				return null;
			}
		}

		/// <summary>
		/// In a schema table, column 0 holds each column name and column 1 its ordinal. A column
		/// absent from the result keeps position -1.
		/// </summary>
		public static List<Kraj> Parse(IDataReader reader)
		{
			List<Kraj> lst = new List<Kraj>();
			int pos_kraj_id = -1;
			int pos_aktywny = -1;
			int pos_symbol = -1;
			int pos_nazwa = -1;
			int pos_czy_ue = -1;

			foreach (DataRow schemaRow in reader.GetSchemaTable().Rows) {
				// Names must match exactly, including case; a column named "Kraj_id" would be
				// ignored.
				switch ((schemaRow[0].ToString())) {
					case "kraj_id":
						pos_kraj_id = (int)schemaRow[1];
						break;
					case "aktywny":
						pos_aktywny = (int)schemaRow[1];
						break;
					case "symbol":
						pos_symbol = (int)schemaRow[1];
						break;
					case "nazwa":
						pos_nazwa = (int)schemaRow[1];
						break;
					case "czy_ue":
						pos_czy_ue = (int)schemaRow[1];
						break;
				}
			}

			while (reader.Read()) {
				Kraj item = new Kraj();
				// An absent or NULL column falls back to 0, false or "". For example, a result
				// with only kraj_id and nazwa yields aktywny false and symbol "". Present values
				// are cast directly, so the column types must be bigint, bit and character types.
				item._kraj_id = (pos_kraj_id >= 0 && !reader.IsDBNull(pos_kraj_id)) ? (long)reader[pos_kraj_id] : 0;
				item._aktywny = (pos_aktywny >= 0 && !reader.IsDBNull(pos_aktywny)) ? (bool)reader[pos_aktywny] : false;
				item._symbol = (pos_symbol >= 0 && !reader.IsDBNull(pos_symbol)) ? (string)reader[pos_symbol] : "";
				item._nazwa = (pos_nazwa >= 0 && !reader.IsDBNull(pos_nazwa)) ? (string)reader[pos_nazwa] : "";
				item._czy_ue = (pos_czy_ue >= 0 && !reader.IsDBNull(pos_czy_ue)) ? (bool)reader[pos_czy_ue] : false;
				lst.Add(item);
			}

			return lst;
		}
		#endregion


	}
}
