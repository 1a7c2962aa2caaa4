/*
 * Holds one row of settings as an object and wraps the stored procedures that save, delete and
 * list such rows. Each static call builds a SqlCommand on the caller's connection and transaction;
 * save and delete report a status code and message through output parameters, and save also
 * returns the row id. Parse turns an already executed IDataReader into DokSprRodz objects by
 * finding each column's ordinal once from the schema and then reading every row, using defaults
 * for absent or NULL columns. The listing call returns a DataTable instead and does not go through
 * Parse.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;
using SytaVo;
using System.Data.SqlTypes;

namespace SytaVo.SQL
{
    /// <summary>
    /// Most properties read and write a private backing field; Czy_detal, Prefiks, Mail_temat and
    /// Mail_tresc are auto-properties, and the last three can be set only inside the class, by the
    /// full constructor or by Parse.
    /// </summary>
    internal class DokSprRodz
    {

        /// <summary>
        /// The full constructor and Parse write these backing fields directly, so a check added to
        /// a property setter would not run on those paths.
        /// </summary>
        private long _rodzaj_id;
        private bool _aktywny;
        private String _nazwa;
        private String _maska;
        private short _numer_dl;
        private String _numer_zn;
        private bool _czy_paragon;
        private bool _czy_faktura;
        private bool _czy_fv_paragon;
        private bool _czy_korekta;
        private bool _czy_brutto;
        private bool _czy_zaliczka;
        private bool _czy_zaliczka_rozl;
        private bool _czy_kraj;
        private bool _czy_ue;
        private bool _czy_intrastat;
        /// <summary>
        /// Parse stores 0 in these id fields when a row leaves them NULL or lacks the column, so
        /// callers see 0 for an unset reference.
        /// </summary>
        private long _typ_rej_id;
        private long _typ_ksi_id;
        private long _bank_id;
        private long _dokkas_rodz_id;
        private long _dokmag_rodz_id;
        private long _rodzaj_id_kor;
        private long _magazyn_id;
        private bool _czy_wydruk_dokkas;
        private bool _czy_wydruk_dokmag;
        private bool _czy_suma_vat_sum_poz;
        private String _konto;

        private long _wdrdok_id;

        private short _sort;

        /// <summary>
        /// Setters have no checks, so any value, including a null string, can be stored.
        /// </summary>
        public long Rodzaj_id { get { return _rodzaj_id; } set { _rodzaj_id = value; } }
        public bool Aktywny { get { return _aktywny; } set { _aktywny = value; } }
        public String Nazwa { get { return _nazwa; } set { _nazwa = value; } }
        public String Maska { get { return _maska; } set { _maska = value; } }
        public Int16 Numer_dl { get { return _numer_dl; } set { _numer_dl = value; } }
        public String Numer_zn { get { return _numer_zn; } set { _numer_zn = value; } }
        public bool Czy_paragon { get { return _czy_paragon; } set { _czy_paragon = value; } }
        public bool Czy_faktura { get { return _czy_faktura; } set { _czy_faktura = value; } }
        public bool Czy_fv_paragon { get { return _czy_fv_paragon; } set { _czy_fv_paragon = value; } }
        public bool Czy_detal { get; set; }
        public bool Czy_korekta { get { return _czy_korekta; } set { _czy_korekta = value; } }
        public bool Czy_brutto { get { return _czy_brutto; } set { _czy_brutto = value; } }
        public bool Czy_zaliczka { get { return _czy_zaliczka; } set { _czy_zaliczka = value; } }
        public bool Czy_zaliczka_rozl { get { return _czy_zaliczka_rozl; } set { _czy_zaliczka_rozl = value; } }
        public bool Czy_kraj { get { return _czy_kraj; } set { _czy_kraj = value; } }
        public bool Czy_ue { get { return _czy_ue; } set { _czy_ue = value; } }
        public bool Czy_intrastat { get { return _czy_intrastat; } set { _czy_intrastat = value; } }
        public long Typ_rej_id { get { return _typ_rej_id; } set { _typ_rej_id = value; } }
        public long Typ_ksi_id { get { return _typ_ksi_id; } set { _typ_ksi_id = value; } }
        public long Bank_id { get { return _bank_id; } set { _bank_id = value; } }
        public long Dokkas_rodz_id { get { return _dokkas_rodz_id; } set { _dokkas_rodz_id = value; } }
        public long Dokmag_rodz_id { get { return _dokmag_rodz_id; } set { _dokmag_rodz_id = value; } }
        public long Rodzaj_id_kor { get { return _rodzaj_id_kor; } set { _rodzaj_id_kor = value; } }
        public long Magazyn_id { get { return _magazyn_id; } set { _magazyn_id = value; } }
        public bool Czy_wydruk_dokkas { get { return _czy_wydruk_dokkas; } set { _czy_wydruk_dokkas = value; } }
        public bool Czy_wydruk_dokmag { get { return _czy_wydruk_dokmag; } set { _czy_wydruk_dokmag = value; } }
        public bool Czy_suma_vat_sum_poz { get { return _czy_suma_vat_sum_poz; } set { _czy_suma_vat_sum_poz = value; } }
        public String Konto { get { return _konto; } set { _konto = value; } }

        public long Wdrdok_id { get { return _wdrdok_id; } set { _wdrdok_id = value; } }
        public String Prefiks { get; private set; }
        public String Mail_temat { get; private set; }
        public String Mail_tresc { get; private set; }

        public short Sort { get { return _sort; } set { _sort = value; } }

        /// <summary>
        /// Used only by Parse, which assigns every field itself; until then strings are null and
        /// all other fields hold their type defaults.
        /// </summary>
        private DokSprRodz()
        {

        }

        /// <summary>
        /// Sets only the id and name; every other field keeps its type default: false, 0, or null
        /// for strings rather than the empty string Parse uses.
        /// </summary>
        public DokSprRodz( long rodzaj_id, String nazwa )
        {
            _rodzaj_id = rodzaj_id;
            _nazwa = nazwa;
        }

        /// <summary>
        /// Chains to the two-argument constructor for id and name, then copies the rest. The
        /// argument order differs from pDokSprRodz: here magazyn_id follows rodzaj_id_kor, there it
        /// follows konto, so arguments must be matched by name, not by position.
        /// </summary>
        public DokSprRodz(long rodzaj_id, bool aktywny, 
            String nazwa, String maska,
            Int16 numer_dl, String numer_zn, 
            bool czy_paragon, bool czy_faktura, bool czy_fv_paragon,
            bool czy_detal, bool czy_korekta,
            bool czy_brutto, bool czy_zaliczka, bool czy_zaliczka_rozl,
            bool czy_kraj, bool czy_ue, bool czy_intrastat,
            long typ_rej_id, long typ_ksi_id, long bank_id,
            long dokkas_rodz_id, long dokmag_rodz_id, long rodzaj_id_kor, long magazyn_id,
            bool czy_wydruk_dokkas, bool czy_wydruk_dokmag, bool czy_suma_vat_sum_poz,
            String konto, long wdrdok_id, 
            String prefiks, String mail_temat, String mail_tresc, Int16 sort)
            : this( rodzaj_id, nazwa )
        {
            _aktywny = aktywny;
            _maska = maska;
            _numer_dl = numer_dl;
            _numer_zn = numer_zn;
            _czy_paragon = czy_paragon;
            _czy_faktura = czy_faktura;
            _czy_fv_paragon = czy_fv_paragon;
            Czy_detal = czy_detal;
            _czy_korekta = czy_korekta;
            _czy_brutto = czy_brutto;
            _czy_zaliczka = czy_zaliczka;
            _czy_zaliczka_rozl = czy_zaliczka_rozl;
            _czy_kraj = czy_kraj;
            _czy_ue = czy_ue;
            _czy_intrastat = czy_intrastat;
            _typ_rej_id = typ_rej_id;
            _typ_ksi_id = typ_ksi_id;
            _bank_id = bank_id;
            _dokkas_rodz_id = dokkas_rodz_id;
            _dokmag_rodz_id = dokmag_rodz_id;
            _rodzaj_id_kor = rodzaj_id_kor;
            _magazyn_id = magazyn_id;
            _czy_wydruk_dokkas = czy_wydruk_dokkas;
            _czy_wydruk_dokmag = czy_wydruk_dokmag;
            _czy_suma_vat_sum_poz = czy_suma_vat_sum_poz;
            _konto = konto;
            _wdrdok_id = wdrdok_id;
            _sort = sort;
            Prefiks = prefiks;
            Mail_temat = mail_temat;
            Mail_tresc = mail_tresc;
        }

        /// <summary>
        /// Saves one row through the pDokSprRodz procedure. It also takes czy_z_dokmag, odp,
        /// wdr_opis and wdr_opis_spr, which the class does not hold, so a DokSprRodz alone cannot
        /// supply every argument. rodzaj_id is sent in and comes back as the procedure leaves it;
        /// blad and info report the outcome, and this method does not inspect blad itself.
        /// </summary>
        public static void pDokSprRodz(RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            ref long rodzaj_id, 
            bool aktywny,
            String nazwa,
            String maska,
            Int16 numer_dl, 
            String numer_zn, 
            bool czy_paragon, 
            bool czy_faktura, 
            bool czy_fv_paragon,
            bool czy_detal, 
            bool czy_korekta,
            bool czy_brutto,
            bool czy_zaliczka, 
            bool czy_zaliczka_rozl,
            bool czy_kraj, 
            bool czy_ue, 
            bool czy_intrastat,
            bool czy_z_dokmag, 
            long typ_rej_id,
            long typ_ksi_id,
            long? odp,
            long bank_id,
            long dokkas_rodz_id,
            long dokmag_rodz_id,
            long rodzaj_id_kor,
            bool czy_wydruk_dokkas,
            bool czy_wydruk_dokmag, 
            bool czy_suma_vat_sum_poz,
            String konto,
            long magazyn_id,
            long wdrdok_id, 
            String prefiks,
            String mail_temat,
            String mail_tresc,
            String wdr_opis,
            String wdr_opis_spr,
            Int16 sort,
            ref Int16 blad,
            ref String info )
        {
            // The command is disposed at the end of this block, after the output values have been
            // copied to the ref arguments.
            using ( SqlCommand command = connection.CreateCommand() )
            {
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = "pDokSprRodz";
            command.Transaction = transakcja;
            // Input-output: the procedure may replace the value sent, and the new value is read
            // back after execution.
            command.Parameters.AddWithValue( "@rodzaj_id", rodzaj_id ).Direction = ParameterDirection.InputOutput;
            command.Parameters.AddWithValue( "@aktywny", aktywny );
            // A null string gives a parameter with a null Value, which ADO.NET leaves out of the
            // call, so the procedure then uses its own default for it or fails if it has none.
            command.Parameters.AddWithValue( "@nazwa", nazwa );
            command.Parameters.AddWithValue( "@maska", maska );
            command.Parameters.AddWithValue( "@numer_dl", numer_dl );
            command.Parameters.AddWithValue( "@numer_zn", numer_zn );
            command.Parameters.AddWithValue( "@czy_paragon", czy_paragon );
            command.Parameters.AddWithValue( "@czy_faktura", czy_faktura );
            command.Parameters.AddWithValue( "@czy_fv_paragon", czy_fv_paragon );
            command.Parameters.AddWithValue( "@czy_detal", czy_detal );
            command.Parameters.AddWithValue( "@czy_korekta", czy_korekta );
            command.Parameters.AddWithValue( "@czy_brutto", czy_brutto );
            command.Parameters.AddWithValue( "@czy_zaliczka", czy_zaliczka );
            command.Parameters.AddWithValue( "@czy_zaliczka_rozl", czy_zaliczka_rozl );
            command.Parameters.AddWithValue( "@czy_kraj", czy_kraj );
            command.Parameters.AddWithValue( "@czy_ue", czy_ue );
            command.Parameters.AddWithValue( "@czy_intrastat", czy_intrastat );
            command.Parameters.AddWithValue( "@czy_z_dokmag", czy_z_dokmag );
            command.Parameters.AddWithValue( "@typ_rej_id", typ_rej_id );
            command.Parameters.AddWithValue( "@typ_ksi_id", typ_ksi_id );
            // odp is the only nullable input; a missing value is sent as DBNull.Value because a
            // null Value would drop the parameter.
            if ( odp.HasValue )
            {
                command.Parameters.AddWithValue( "@odp", odp );
            }
            else
            {
                command.Parameters.AddWithValue( "@odp", DBNull.Value );
            }
            command.Parameters.AddWithValue( "@bank_id", bank_id );
            command.Parameters.AddWithValue( "@dokkas_rodz_id", dokkas_rodz_id );
            command.Parameters.AddWithValue( "@dokmag_rodz_id", dokmag_rodz_id );
            command.Parameters.AddWithValue( "@rodzaj_id_kor", rodzaj_id_kor );
            command.Parameters.AddWithValue( "@czy_wydruk_dokkas", czy_wydruk_dokkas );
            command.Parameters.AddWithValue( "@czy_wydruk_dokmag", czy_wydruk_dokmag );
            command.Parameters.AddWithValue( "@czy_suma_vat_sum_poz", czy_suma_vat_sum_poz );
            command.Parameters.AddWithValue( "@konto", konto );
            command.Parameters.AddWithValue( "@magazyn_id", magazyn_id );
            command.Parameters.AddWithValue( "@wdrdok_id", wdrdok_id );
            command.Parameters.AddWithValue( "@prefiks", prefiks );
            command.Parameters.AddWithValue( "@mail_temat", mail_temat );
            command.Parameters.AddWithValue( "@mail_tresc", mail_tresc );
            command.Parameters.AddWithValue( "@wdr_opis", wdr_opis );
            command.Parameters.AddWithValue( "@wdr_opis_spr", wdr_opis_spr );
            command.Parameters.AddWithValue( "@sort", sort );
            // Output parameters need an explicit type; @info is declared as varchar of size 250,
            // which bounds the message read back.
            command.Parameters.Add( "@blad", SqlDbType.SmallInt );
            command.Parameters[ "@blad" ].Direction = ParameterDirection.Output;
            command.Parameters.Add( "@info", SqlDbType.VarChar, 250 );
            command.Parameters[ "@info" ].Direction = ParameterDirection.Output;
            // The reader is opened, advanced once and closed only so the procedure runs to
            // completion; output values become available after the reader is closed, which is why
            // the three reads follow this block.
            using ( SqlDataReader reader = command.ExecuteReader() )
            {
                reader.Read();
                reader.Close();
            }
            // Unboxing casts need exactly bigint, smallint and a string. If the procedure leaves
            // one of them NULL, the cast throws, and any ref argument assigned after it keeps its
            // old value.
            rodzaj_id = ( long ) command.Parameters[ "@rodzaj_id" ].Value;
            blad = ( Int16 ) command.Parameters[ "@blad" ].Value;
            info = ( String ) command.Parameters[ "@info" ].Value;
            }
            return ;
        }

        /// <summary>
        /// Deletes a row through pDokSprRodz_del. Besides the id it sends nazwa and usr_nazwa, and
        /// it returns only the status code and message, with no id.
        /// </summary>
        public static void pDokSprRodz_del(RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long rodzaj_id,
            String nazwa,
            String usr_nazwa,
            ref Int16 blad,
            ref String info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = "pDokSprRodz_del";
            command.Transaction = transakcja;
            command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
            command.Parameters.AddWithValue("@nazwa", nazwa);
            command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
            command.Parameters.Add("@blad", SqlDbType.SmallInt);
            command.Parameters["@blad"].Direction = ParameterDirection.Output;
            command.Parameters.Add("@info", SqlDbType.VarChar, 250);
            command.Parameters["@info"].Direction = ParameterDirection.Output;
            // As in pDokSprRodz, the reader must be closed before @blad and @info hold their
            // values.
            using (SqlDataReader reader = command.ExecuteReader())
            {
                reader.Read();
                reader.Close();
            }
            blad = (Int16)command.Parameters["@blad"].Value;
            info = (String)command.Parameters["@info"].Value;
            }
            return;
        }

        /// <summary>
        /// Runs pDokSprRodz_lst with a single id filter and lets SqlDataAdapter.Fill build the
        /// columns and rows. The table keeps the procedure's column names and types, while Parse
        /// maps columns onto objects. A result with no rows gives a DataTable with no rows.
        /// </summary>
        public static DataTable pDokSprRodz_lst(RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long rodzaj_id)
        {
            var result = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokSprRodz_lst";
                command.Transaction = transakcja;
            command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(result);
                }
            }
            return result;
        }

        /// <summary>
        /// Expects a reader the caller has already executed and that is positioned before its first
        /// row. First pass: the schema table has one row per result column, with the column name at
        /// index 0 and its ordinal at index 1. Each expected name stores its ordinal, other names
        /// are ignored, and any expected column that is missing keeps -1. Second pass: every data
        /// row becomes one object. The reader is not closed here.
        /// </summary>
        public static List<DokSprRodz> Parse( IDataReader reader )
        {
            var result = new List<DokSprRodz>();
            // -1 marks a column not present in the result; every read below checks >= 0 before
            // touching the reader.
            var rodzaj_id = -1;
            var aktywny = -1;
            var nazwa = -1;
            var maska = -1;
            var numer_dl = -1;
            var numer_zn = -1;
            var czy_paragon = -1;
            var czy_faktura = -1;
            var czy_fv_paragon = -1;
            var czy_detal = -1;
            var czy_korekta = -1;
            var czy_brutto = -1;
            var czy_zaliczka = -1;
            var czy_zaliczka_rozl = -1;
            var czy_kraj = -1;
            var czy_ue = -1;
            var czy_intrastat = -1;
            var typ_rej_id = -1;
            var typ_ksi_id = -1;
            var bank_id = -1;
            var dokkas_rodz_id = -1;
            var dokmag_rodz_id = -1;
            var rodzaj_id_kor = -1;
            var magazyn_id = -1;
            var czy_wydruk_dokkas = -1;
            var czy_wydruk_dokmag = -1;
            var czy_suma_vat_sum_poz = -1;
            var konto = -1;
            var wdrdok_id = -1;
            var prefiks = -1;
            var mail_temat = -1;
            var mail_tresc = -1;
            var sort = -1;
            foreach ( DataRow row in reader.GetSchemaTable().Rows )
            {
                // Matching is exact and case-sensitive, as a C# string switch is, so a column
                // named Rodzaj_ID would not match and would fall back to its default. If two
                // columns share a name, the later ordinal wins.
                switch ( row[ 0 ].ToString() )
                {
                    case "rodzaj_id":
                        // The schema stores the ordinal as a boxed int, so the unboxing cast to
                        // int matches it.
                        rodzaj_id = ( int ) row[ 1 ];
                        break;
                    case "aktywny":
                        aktywny = ( int ) row[ 1 ];
                        break;
                    case "nazwa":
                        nazwa = ( int ) row[ 1 ];
                        break;
                    case "maska":
                        maska = ( int ) row[ 1 ];
                        break;
                    case "numer_dl":
                        numer_dl = ( int ) row[ 1 ];
                        break;
                    case "numer_zn":
                        numer_zn = ( int ) row[ 1 ];
                        break;
                    case "czy_paragon":
                        czy_paragon = ( int ) row[ 1 ];
                        break;
                    case "czy_faktura":
                        czy_faktura = ( int ) row[ 1 ];
                        break;
                    case "czy_fv_paragon":
                        czy_fv_paragon = ( int ) row[ 1 ];
                        break;
                    case "czy_detal":
                        czy_detal = ( int ) row[ 1 ];
                        break;
                    case "czy_korekta":
                        czy_korekta = ( int ) row[ 1 ];
                        break;
                    case "czy_brutto":
                        czy_brutto = ( int ) row[ 1 ];
                        break;
                    case "czy_zaliczka":
                        czy_zaliczka = ( int ) row[ 1 ];
                        break;
                    case "czy_zaliczka_rozl":
                        czy_zaliczka_rozl = ( int ) row[ 1 ];
                        break;
                    case "czy_kraj":
                        czy_kraj = ( int ) row[ 1 ];
                        break;
                    case "czy_ue":
                        czy_ue = ( int ) row[1];                      
                        break;
                    case "czy_intrastat":
                        czy_intrastat = ( int ) row[ 1 ];
                        break;
                    case "typ_rej_id":
                        typ_rej_id = ( int ) row[ 1 ];
                        break;
                    case "typ_ksi_id":
                        typ_ksi_id = ( int ) row[ 1 ];
                        break;
                    case "bank_id":
                        bank_id = ( int ) row[ 1 ];
                        break;
                    case "dokkas_rodz_id":
                        dokkas_rodz_id = ( int ) row[ 1 ];
                        break;
                    case "dokmag_rodz_id":
                        dokmag_rodz_id = ( int ) row[ 1 ];
                        break;
                    case "rodzaj_id_kor":
                        rodzaj_id_kor = ( int ) row[ 1 ];
                        break;
                    case "magazyn_id":
                        magazyn_id = ( int ) row[ 1 ];
                        break;
                    case "czy_wydruk_dokkas":
                        czy_wydruk_dokkas = ( int ) row[ 1 ];
                        break;
                    case "czy_wydruk_dokmag":
                        czy_wydruk_dokmag = ( int ) row[ 1 ];
                        break;
                    case "czy_suma_vat_sum_poz":
                        czy_suma_vat_sum_poz = ( int ) row[ 1 ];
                        break;
                    case "konto":
                        konto = ( int ) row[ 1 ];
                        break;
                    case "wdrdok_id":
                        wdrdok_id = ( int ) row[ 1 ];
                        break;
                    case "prefiks":
                        prefiks = ( int ) row[ 1 ];
                        break;
                    case "mail_temat":
                        mail_temat = ( int ) row[ 1 ];
                        break;
                    case "mail_tresc":
                        mail_tresc = ( int ) row[ 1 ];
                        break;
                    case "sort":
                        sort = ( int ) row[ 1 ];
                        break;
                }
            }
            // Example: for a result with columns rodzaj_id, nazwa and aktywny at ordinals 0, 1 and
            // 2, only those three indexes are non-negative. Each row then gives an object with
            // those three values, Sort 0, Konto "" and every other flag false.
            while ( reader.Read() )
            {
                var item = new DokSprRodz();
				// Each read is an unboxing cast, so the column type must match exactly: bigint for
				// long fields, bit for bool, smallint for short and a character type for strings.
				// For example, an int column for rodzaj_id would throw InvalidCastException.
				// Absent or NULL columns give 0, false or the empty string.
				item._rodzaj_id = ( rodzaj_id >= 0 && !reader.IsDBNull( rodzaj_id ) ) ? ( long ) reader[ rodzaj_id ] : 0L ;
				item._aktywny = ( aktywny >= 0 && !reader.IsDBNull( aktywny ) ) ? ( bool ) reader[ aktywny ] : false ;
				item._nazwa = ( nazwa >= 0 && !reader.IsDBNull( nazwa ) ) ? ( string ) reader[ nazwa ] : "" ;
				item._maska = ( maska >= 0 && !reader.IsDBNull( maska ) ) ? ( string ) reader[ maska ] : "" ;
				item._numer_dl = ( numer_dl >= 0 && !reader.IsDBNull( numer_dl ) ) ? ( short ) reader[ numer_dl ] : ( short ) 0 ;
				item._numer_zn = ( numer_zn >= 0 && !reader.IsDBNull( numer_zn ) ) ? ( string ) reader[ numer_zn ] : "" ;
				item._czy_paragon = ( czy_paragon >= 0 && !reader.IsDBNull( czy_paragon ) ) ? ( bool ) reader[ czy_paragon ] : false ;
				item._czy_faktura = ( czy_faktura >= 0 && !reader.IsDBNull( czy_faktura ) ) ? ( bool ) reader[ czy_faktura ] : false ;
				item._czy_fv_paragon = ( czy_fv_paragon >= 0 && !reader.IsDBNull( czy_fv_paragon ) ) ? ( bool ) reader[ czy_fv_paragon ] : false ;
				// Czy_detal has no backing field, so it is set through its property.
				item.Czy_detal = ( czy_detal >= 0 && !reader.IsDBNull( czy_detal ) ) ? ( bool ) reader[ czy_detal ] : false ;
				item._czy_korekta = ( czy_korekta >= 0 && !reader.IsDBNull( czy_korekta ) ) ? ( bool ) reader[ czy_korekta ] : false ;
				item._czy_brutto = ( czy_brutto >= 0 && !reader.IsDBNull( czy_brutto ) ) ? ( bool ) reader[ czy_brutto ] : false ;
				item._czy_zaliczka = ( czy_zaliczka >= 0 && !reader.IsDBNull( czy_zaliczka ) ) ? ( bool ) reader[ czy_zaliczka ] : false ;
				item._czy_zaliczka_rozl = ( czy_zaliczka_rozl >= 0 && !reader.IsDBNull( czy_zaliczka_rozl ) ) ? ( bool ) reader[ czy_zaliczka_rozl ] : false ;
				item._czy_kraj = ( czy_kraj >= 0 && !reader.IsDBNull( czy_kraj ) ) ? ( bool ) reader[ czy_kraj ] : false ;
				item._czy_ue = ( czy_ue >= 0 && !reader.IsDBNull( czy_ue ) ) ? ( bool ) reader[ czy_ue ] : false ;
				item._czy_intrastat = ( czy_intrastat >= 0 && !reader.IsDBNull( czy_intrastat ) ) ? ( bool ) reader[ czy_intrastat ] : false ;
				item._typ_rej_id = ( typ_rej_id >= 0 && !reader.IsDBNull( typ_rej_id ) ) ? ( long ) reader[ typ_rej_id ] : 0L ;
				item._typ_ksi_id = ( typ_ksi_id >= 0 && !reader.IsDBNull( typ_ksi_id ) ) ? ( long ) reader[ typ_ksi_id ] : 0L ;
				item._bank_id = ( bank_id >= 0 && !reader.IsDBNull( bank_id ) ) ? ( long ) reader[ bank_id ] : 0L ;
				item._dokkas_rodz_id = ( dokkas_rodz_id >= 0 && !reader.IsDBNull( dokkas_rodz_id ) ) ? ( long ) reader[ dokkas_rodz_id ] : 0L ;
				item._dokmag_rodz_id = ( dokmag_rodz_id >= 0 && !reader.IsDBNull( dokmag_rodz_id ) ) ? ( long ) reader[ dokmag_rodz_id ] : 0L ;
				item._rodzaj_id_kor = ( rodzaj_id_kor >= 0 && !reader.IsDBNull( rodzaj_id_kor ) ) ? ( long ) reader[ rodzaj_id_kor ] : 0L ;
				item._magazyn_id = ( magazyn_id >= 0 && !reader.IsDBNull( magazyn_id ) ) ? ( long ) reader[ magazyn_id ] : 0L ;
				item._czy_wydruk_dokkas = ( czy_wydruk_dokkas >= 0 && !reader.IsDBNull( czy_wydruk_dokkas ) ) ? ( bool ) reader[ czy_wydruk_dokkas ] : false ;
				item._czy_wydruk_dokmag = ( czy_wydruk_dokmag >= 0 && !reader.IsDBNull( czy_wydruk_dokmag ) ) ? ( bool ) reader[ czy_wydruk_dokmag ] : false ;
				item._czy_suma_vat_sum_poz = ( czy_suma_vat_sum_poz >= 0 && !reader.IsDBNull( czy_suma_vat_sum_poz ) ) ? ( bool ) reader[ czy_suma_vat_sum_poz ] : false ;
				item._konto = ( konto >= 0 && !reader.IsDBNull( konto ) ) ? ( string ) reader[ konto ] : "" ;
				item._wdrdok_id = ( wdrdok_id >= 0 && !reader.IsDBNull( wdrdok_id ) ) ? ( long ) reader[ wdrdok_id ] : 0L ;
				// The private setters allow these three to be assigned here.
				item.Prefiks = ( prefiks >= 0 && !reader.IsDBNull( prefiks ) ) ? ( string ) reader[ prefiks ] : "" ;
				item.Mail_temat = ( mail_temat >= 0 && !reader.IsDBNull( mail_temat ) ) ? ( string ) reader[ mail_temat ] : "" ;
				item.Mail_tresc = ( mail_tresc >= 0 && !reader.IsDBNull( mail_tresc ) ) ? ( string ) reader[ mail_tresc ] : "" ;
				item._sort = ( sort >= 0 && !reader.IsDBNull( sort ) ) ? ( short ) reader[ sort ] : ( short ) 0 ;
                result.Add( item );
            }
            // An empty result set returns an empty list, never null.
            return result;
        }

    }
}
