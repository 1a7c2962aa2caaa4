/*
 * Holds one row of the Vat table as StawkiVAT loads it, and builds lists of such rows from a data
 * reader. Parse finds columns by name in the reader's schema table, then copies each row straight
 * into the fields of a new instance. It puts 0 or an empty string where a column is absent or
 * NULL.
 */
using System.Collections.Generic;

namespace SytaVo.SQL.Typy
{
	class StawkaVAT
	{
		private long _vat_id;
		private string _kod;
		private string _nazwa;
		private short _procent;
		private string _kod_df;
		private string _konto;
		
		public long Vat_id
		{
			get { return _vat_id; }
			set { _vat_id = value; }
		}

		public string Kod
		{
			get { return _kod; }
			set { _kod = value; }
		}

		public string Nazwa
		{
			get { return _nazwa; }
			set { _nazwa = value; }
		}

		public short Procent
		{
			get { return _procent; }
			set { _procent = value; }
		}

		public string Kod_df
		{
			get { return _kod_df; }
			set { _kod_df = value; }
		}

		public string Konto
		{
			get { return _konto; }
			set { _konto = value; }
		}

		/// <summary>
		/// Private, so within this class only Parse uses it; any other code must supply every value
		/// through the public constructor.
		/// </summary>
		private StawkaVAT() { }

		public StawkaVAT(
			long vat_id,
			string kod,
			string nazwa,
			short procent,
			string kod_df,
			string konto)
		{
			_vat_id = vat_id;
			_kod = kod;
			_nazwa = nazwa;
			_procent = procent;
			_kod_df = kod_df;
			_konto = konto;
		}

		public static List<StawkaVAT> Parse(System.Data.IDataReader reader)
		{
			List<StawkaVAT> list = new List<StawkaVAT>();

			int ord_vat_id = -1;
			int ord_kod = -1;
			int ord_nazwa = -1;
			int ord_procent = -1;
			int ord_kod_df = -1;
			int ord_konto = -1;

			// Column names must match exactly. For example, a column named Procent would not match
			// "procent", and Procent would stay 0 for every row.
			foreach (System.Data.DataRow schemaRow in reader.GetSchemaTable().Rows)
			{
				switch (schemaRow[0].ToString())
				{
					case "vat_id":
						ord_vat_id = (int)schemaRow[1];
						break;
					case "kod":
						ord_kod = (int)schemaRow[1];
						break;
					case "nazwa":
						ord_nazwa = (int)schemaRow[1];
						break;
					case "procent":
						ord_procent = (int)schemaRow[1];
						break;
					case "kod_df":
						ord_kod_df = (int)schemaRow[1];
						break;
					case "konto":
						ord_konto = (int)schemaRow[1];
						break;
				}
			}

			while (reader.Read())
			{
				StawkaVAT vat = new StawkaVAT();
				vat._vat_id = ord_vat_id < 0 || reader.IsDBNull(ord_vat_id) == true ? 0 : (long)reader[ord_vat_id];
				vat._kod = ord_kod < 0 || reader.IsDBNull(ord_kod) == true ? "" : (string)reader[ord_kod];
				vat._nazwa = ord_nazwa < 0 || reader.IsDBNull(ord_nazwa) == true ? "" : (string)reader[ord_nazwa];
				// The cast needs a smallint column; an int column throws InvalidCastException.
				vat._procent = ord_procent < 0 || reader.IsDBNull(ord_procent) == true ? (short)0 : (short)reader[ord_procent];
				vat._kod_df = ord_kod_df < 0 || reader.IsDBNull(ord_kod_df) == true ? "" : (string)reader[ord_kod_df];
				vat._konto = ord_konto < 0 || reader.IsDBNull(ord_konto) == true ? "" : (string)reader[ord_konto];

				list.Add(vat);
			}

			return list;
		}
	}
}
