/*
 * Keeps a form's saved width and height in dbo.AppForms, keyed by form name and user id. Get runs
 * a filtered query, copies the rows into a DataTable and hands that table's reader to Parse, which
 * maps columns by name; Get then returns the first object. Save updates the row for the same form
 * and user, or inserts one if there is none. Both run on the caller's connection and transaction.
 */
using ZenriBex;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
namespace SytaVo.SQL
{
	internal class AppForms
	{
		long _forms_id;
		public long Forms_id { get { return _forms_id; } set { _forms_id = value;} }

		string _forms;
		public string Forms { get { return _forms; } set { _forms = value; } }

		long _usr_id;
		public long Usr_id { get { return _usr_id; } set { _usr_id = value; } }

		short _width;
		public short Width { get { return _width; } set { _width = value; } }

		short _height;
		public short Height { get { return _height; } set { _height = value; } }

		/// <summary>
		/// Called only from Parse, which then sets the fields directly.
		/// </summary>
		private AppForms() { }

		public AppForms(
			long forms_id,
			string forms,
			long usr_id,
			short width,
			short height)
		{
			this._forms_id = forms_id;
			this._forms = forms;
			this._usr_id = usr_id;
			this._width = width;
			this._height = height;
		}

		/// <summary>
		/// Pobranie wierszu z tabeli z podanymi parametrami
		/// </summary>
		/// <param name="connection">Połączenie.</param>
		/// <param name="transakcja">Transakcja.</param>
		/// <param name="forms">Identyfikator zapisanej formatki.</param>
		/// <param name="usr_id">Identyfikator uzytkownika, jeżeli jest 0 to pobiera ustawienia globalne.</param>
		/// <returns>Zwraca obiekt <b>AppForms</b>.</returns>
		public static AppForms Get(
			RalberiaSQLConnection connection,
			SqlTransaction transakcja,
			string forms,
			long usr_id)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				// ISNULL makes a row with a NULL usr_id match any user, and the ORDER BY puts the
				// user's own row first. Example: for user 5 with rows (NULL, 800x600) and (5,
				// 1024x768), 5 sorts above 0 and 1024x768 is returned; with only the NULL row,
				// that row is returned.
				cmd.CommandText = @"
SELECT * 
FROM dbo.AppForms 
WHERE forms = @forms AND ISNULL(usr_id, @usr_id) = @usr_id
ORDER BY ISNULL(usr_id, 0) DESC";

				cmd.Transaction = transakcja;
				cmd.Parameters.AddWithValue("@forms", forms);
				cmd.Parameters.AddWithValue("@usr_id", usr_id);

				DataTable dt = new DataTable();
				using (SqlDataAdapter adp = new SqlDataAdapter(cmd))
				{
					adp.Fill(dt);
				}

				// Only the first row is kept, and no match gives null, so callers must check for
				// it.
				if (dt.Rows.Count > 0)
					return Parse(dt.CreateDataReader())[0];
				else
					return null;
			}
		}

		/// <summary>
		/// Zapisanie formatki z podanymi parametrami
		/// </summary>
		/// <param name="connection">Połączenie.</param>
		/// <param name="transakcja">Transakcja.</param>
		/// <param name="forms">Nazwa formatki.</param>
		/// <param name="usr_id">Identyfikator uzytkownika, jeżeli 0 to ustawienia globalne.</param>
		/// <param name="width">Szerokość formatki.</param>
		/// <param name="height">Wysokość formatki</param>
		public static void Save(
			RalberiaSQLConnection connection,
			SqlTransaction transakcja,
			string forms,
			long usr_id,
			int width,
			int height)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
                // The existence test compares usr_id with =, so a row stored with a NULL usr_id
                // never matches; with no exact match, a new row is inserted.
                cmd.CommandText = @"
IF EXISTS(SELECT TOP 1 1 FROM dbo.AppForms WHERE forms = @forms AND usr_id = @usr_id)
	BEGIN
	UPDATE dbo.AppForms
    SET width = @width,
        height = @height
    WHERE forms = @forms AND usr_id = @usr_id
	END
ELSE
	BEGIN
	INSERT INTO dbo.AppForms(forms, usr_id, width, height)
	VALUES (@forms, @usr_id, @width, @height)
	END";

                cmd.Transaction = transakcja;
				cmd.Parameters.AddWithValue("@forms", forms);
				cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@width", width);
				cmd.Parameters.AddWithValue("@height", height);

                // The batch runs when the reader opens; Read and Close only consume it, as no rows
                // come back.
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
			}
		}

		/// <summary>
		/// Maps rows by column name, so column order and extra columns do not matter; a missing
		/// column or a NULL value gives 0 or an empty string.
		/// </summary>
		public static List<AppForms> Parse(IDataReader reader)
		{
			List<AppForms> items = new List<AppForms>();

			int forms_id_i = -1;
			int forms_i = -1;
			int usr_id_i = -1;
			int width_i = -1;
			int height_i = -1;

			var schema = reader.GetSchemaTable();
			// Each schema row describes one result column: field 0 holds its name and field 1 its
			// ordinal, which becomes that column's index.
			foreach (DataRow row in schema.Rows)
			{
				switch (row[0].ToString())
				{
					case "forms_id":
						forms_id_i = (int)row[1];
						break;
					case "forms":
						forms_i = (int)row[1];
						break;
					case "usr_id":
						usr_id_i = (int)row[1];
						break;
					case "width":
						width_i = (int)row[1];
						break;
					case "height":
						height_i = (int)row[1];
						break;
				}
			}

			while (reader.Read())
			{
				AppForms item = new AppForms();
				// These unboxing casts need the exact stored types, bigint for the ids and
				// smallint for width and height; any other type throws InvalidCastException.
				item._forms_id = forms_id_i >= 0 && !reader.IsDBNull(forms_id_i) ? (long)reader[forms_id_i] : 0;
				item._forms = forms_i >= 0 && !reader.IsDBNull(forms_i) ? (string)reader[forms_i] : "";
				item._usr_id = usr_id_i >= 0 && !reader.IsDBNull(usr_id_i) ? (long)reader[usr_id_i] : 0;
				item._width = width_i >= 0 && !reader.IsDBNull(width_i) ? (short)reader[width_i] : (short)0;
				item._height = height_i >= 0 && !reader.IsDBNull(height_i) ? (short)reader[height_i] : (short)0;

				items.Add(item);
			}
			return items;
		}
	}
}
