using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.SqlServer.Server;
using System.Data;

namespace SytaVo.SQL.Typy
{
	/// <summary>
	/// Typ parametru tabelowego: Finansowy typ dokumentu
	/// </summary>
	internal class DFinDokTyp : BindingList<DFinDokTyp.Poz>, System.Collections.Generic.IEnumerable<SqlDataRecord>
	{
		/// <summary>
		/// Dodanie pojedynczego rekordu
		/// </summary>
		/// <param name="obiekt_id">ID obiektu do przypisania ciągłego dokumentu</param>
		/// <param name="findoktyp_id">ID finansowego typu dokumentu do przypisania obiektowi</param>
		public void Add(Int64 obiekt_id, Int64 findoktyp_id)
		{
			this.Add(new SytaVo.SQL.Typy.DFinDokTyp.Poz(obiekt_id, findoktyp_id));
		}

		/// <summary>
		/// Ogólne - wymagane do wgrania parametru tabelowego
		/// </summary>
		/// <returns></returns>
		System.Collections.Generic.IEnumerator<SqlDataRecord> System.Collections.Generic.IEnumerable<SqlDataRecord>.GetEnumerator()
		{
			// One record is created once and refilled for every item, so each yielded record is
			// the same object. A consumer must read it before advancing. Column order and types
			// must match the table type on the server.
			SqlDataRecord r = new SqlDataRecord(
				new SqlMetaData("obiekt_id", SqlDbType.BigInt),
				new SqlMetaData("findoktyp_id", SqlDbType.BigInt)
			);

			foreach (DFinDokTyp.Poz p in this)
			{
				r.SetValue(0, p.Obiekt_id);
				r.SetValue(1, p.Findoktyp_id);
				yield return r;
			}
		}

		public class Poz: INotifyPropertyChanged
		{
			internal Int64 _obiekt_id;
			
			/// <summary>
			/// ID obiektu do przypisania dokumentu
			/// </summary>
			public Int64 Obiekt_id
			{
				get { return _obiekt_id; }
				// Raising PropertyChanged lets the BindingList report an item change to bound
				// controls. It fires even when the value is unchanged.
				set { _obiekt_id = value; this.OnPropertyChanged(new PropertyChangedEventArgs("Obiekt_id")); }
			}

			internal Int64 _findoktyp_id;
			
			/// <summary>
			/// ID definicji finansowego typu dokumentu
			/// </summary>
			public Int64 Findoktyp_id {
				get { return _findoktyp_id; }
				set { _findoktyp_id = value; this.OnPropertyChanged(new PropertyChangedEventArgs("Findoktyp_id")); }
			}

			private Poz() { }

			/// <summary>
			/// Konstruktor finansowego typu dokumentu
			/// </summary>
			/// <param name="obiekt_id">ID obiektu do którego ma być przypisany dokument ciągły</param>
			/// <param name="findoktyp_id">ID finansowego typu dokumentu który ma być przypisany</param>
			public Poz(Int64 obiekt_id, Int64 findoktyp_id)
			{
				// Fields are set directly, so construction raises no change event.
				_obiekt_id = obiekt_id;
				_findoktyp_id = findoktyp_id;
			}

			/// <summary>
			/// Ogólne - wymagane aby obiekt był w pełni bindibgowalny
			/// </summary>
			public event PropertyChangedEventHandler PropertyChanged;

			void OnPropertyChanged(PropertyChangedEventArgs e)
			{
				// With no subscribers the event is null, and invoking it would throw.
				if (this.PropertyChanged != null)
					this.PropertyChanged(this, e);
			}

		}
	}
}
