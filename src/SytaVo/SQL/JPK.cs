/*
 * Runs SQL Server stored procedures for records keyed by jpk_id and for building and importing
 * data sets; each method runs one procedure on the caller's connection, enlisted in the caller's
 * transaction. Write methods share one pattern: bind inputs, add the @blad smallint and @info
 * varchar(250) outputs, execute through a reader, close it, then copy the outputs into ref
 * arguments for the caller to check. Read methods fill a DataTable, or a DataSet where several
 * result sets can come back. The nested Parametry types are serialized to XML and passed as one
 * string by the second pJpkGen overload.
 */
namespace SytaVo.SQL
{
	using System;
	using ZenriBex;
    using System.Data;
    using System.Data.SqlClient;

	/// <summary>
	/// Holds only static methods and nested types, so no state carries from one call to the next.
	/// ExecuteReader needs the connection already open, and a transaction given here must belong to
	/// that same connection.
	/// </summary>
	public class JPK
	{
		public static void pJPK(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 jpk_id, String rodzaj, Int16 typ, Int16 wersja, String wersja_schemy, DateTime data_od, DateTime data_do, Byte[] dane, Boolean czy_tryb_real, Boolean czy_korekta, Boolean czy_import, Boolean czy_blad, String checkinfo, String usr_ins, Typy.DDane dJPK, ref Int16 blad, ref String info)
		{
			using (SqlCommand cmdJPK_ins = connection.CreateCommand())
			{
				cmdJPK_ins.CommandType = CommandType.StoredProcedure;
				cmdJPK_ins.CommandText = "pJPK";
				cmdJPK_ins.Transaction = transakcja;
				// InputOutput lets the procedure both receive the caller's id and return a
				// different one, for example a newly assigned id when a new row is stored.
				cmdJPK_ins.Parameters.AddWithValue("@jpk_id", jpk_id).Direction = ParameterDirection.InputOutput;
				cmdJPK_ins.Parameters.AddWithValue("@rodzaj", rodzaj);
				cmdJPK_ins.Parameters.AddWithValue("@typ", typ);
				cmdJPK_ins.Parameters.AddWithValue("@wersja", wersja);
				cmdJPK_ins.Parameters.AddWithValue("@wersja_schemy", wersja_schemy);
				cmdJPK_ins.Parameters.AddWithValue("@data_od", data_od);
				cmdJPK_ins.Parameters.AddWithValue("@data_do", data_do);
				cmdJPK_ins.Parameters.AddWithValue("@dane", dane);
				cmdJPK_ins.Parameters.AddWithValue("@czy_tryb_real", czy_tryb_real);
				cmdJPK_ins.Parameters.AddWithValue("@czy_korekta", czy_korekta);
                cmdJPK_ins.Parameters.AddWithValue("@czy_import", czy_import);
                cmdJPK_ins.Parameters.AddWithValue("@czy_blad", czy_blad);
				cmdJPK_ins.Parameters.AddWithValue("@checkinfo", checkinfo);
				cmdJPK_ins.Parameters.AddWithValue("@usr_ins", usr_ins);
				// The table-valued parameter is added only when there are rows. A null or empty
				// collection means @dJPK is not sent at all, so the procedure runs with that
				// parameter omitted.
				if (dJPK != null && dJPK.Count > 0)
				{
					SqlParameter paramTAB = cmdJPK_ins.Parameters.AddWithValue("@dJPK", dJPK);
					// TypeName must match the table type defined on the server, and Structured
					// makes SqlClient send the collection as rows of that type rather than as a
					// scalar.
					paramTAB.TypeName = "dbo.dDane";
					paramTAB.SqlDbType = SqlDbType.Structured;
				}
				cmdJPK_ins.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
				// The declared size of 250 caps the message text that comes back in @info.
				cmdJPK_ins.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;
				// Any rows the procedure selects are not used; Read only advances once, and the
				// reader exists just to run the command.
				using (SqlDataReader dr_cmdJPK_ins = cmdJPK_ins.ExecuteReader())
				{
					dr_cmdJPK_ins.Read();
					// SqlClient fills output parameter values only after the reader is closed, so
					// this Close must come before the three reads below or they would still hold
					// their input values.
					dr_cmdJPK_ins.Close();
				}
				// Convert.ToInt64 throws InvalidCastException if the procedure leaves @jpk_id as
				// NULL; the same holds for @blad just below.
				jpk_id = Convert.ToInt64(cmdJPK_ins.Parameters["@jpk_id"].Value);
				blad = Convert.ToInt16(cmdJPK_ins.Parameters["@blad"].Value);
				// A direct cast, so a NULL @info arrives as DBNull and throws InvalidCastException
				// instead of yielding null.
				info = (String)cmdJPK_ins.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Deletes the record with this jpk_id through pJPK_del, passing the user name; only the
		/// status code and message come back.
		/// </summary>
		public static void pJPK_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 jpk_id, String usr_nazwa, ref Int16 blad, ref String info)
		{
			using (SqlCommand cmdJPK_del = connection.CreateCommand())
			{
				cmdJPK_del.CommandType = CommandType.StoredProcedure;
				cmdJPK_del.CommandText = "pJPK_del";
				cmdJPK_del.Transaction = transakcja;
				cmdJPK_del.Parameters.AddWithValue("@jpk_id", jpk_id);
				cmdJPK_del.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
				cmdJPK_del.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
				cmdJPK_del.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;
				using (SqlDataReader cmdJPK_delReader = cmdJPK_del.ExecuteReader())
				{
					cmdJPK_delReader.Read();
					cmdJPK_delReader.Close();
				}
				blad = Convert.ToInt16(cmdJPK_del.Parameters["@blad"].Value);
				info = (String)cmdJPK_del.Parameters["@info"].Value;
			}
		}

        /// <summary>
        /// Sets a new typ on an existing record and reports the outcome through blad and info.
        /// </summary>
        public static void pJPK_typ(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 jpk_id, Int16 typ, String usr_ins, ref Int16 blad, ref String info)
        {
            using (SqlCommand cmdJPK_typ = connection.CreateCommand())
            {
                cmdJPK_typ.CommandType = CommandType.StoredProcedure;
                cmdJPK_typ.CommandText = "pJPK_typ";
                cmdJPK_typ.Transaction = transakcja;
                cmdJPK_typ.Parameters.AddWithValue("@jpk_id", jpk_id);
                cmdJPK_typ.Parameters.AddWithValue("@typ", typ);
                cmdJPK_typ.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmdJPK_typ.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                cmdJPK_typ.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;
                using (SqlDataReader cmdJPK_typReader = cmdJPK_typ.ExecuteReader())
                {
                    cmdJPK_typReader.Read();
                    cmdJPK_typReader.Close();
                }
                blad = Convert.ToInt16(cmdJPK_typ.Parameters["@blad"].Value);
                info = (String)cmdJPK_typ.Parameters["@info"].Value;
            }
        }

                
        /// <summary>
        /// Sends the real-mode flag, the klucz bytes, the podpis text and the dane_out text for one
        /// jpk_id to pJPK_out. As in the other writers, the reader is closed before the outputs are
        /// read.
        /// </summary>
        public static void pJPK_out(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 jpk_id, Boolean czy_tryb_real, Byte[] klucz, String podpis, String usr_out, String dane_out, ref Int16 blad, ref String info)
		{
			using (SqlCommand cmdJPK_out = connection.CreateCommand())
			{
				cmdJPK_out.CommandType = CommandType.StoredProcedure;
				cmdJPK_out.CommandText = "pJPK_out";
				cmdJPK_out.Transaction = transakcja;
				cmdJPK_out.Parameters.AddWithValue("@jpk_id", jpk_id);
                cmdJPK_out.Parameters.AddWithValue("@czy_tryb_real", czy_tryb_real);
                cmdJPK_out.Parameters.AddWithValue("@klucz", klucz);
                cmdJPK_out.Parameters.AddWithValue("@podpis", podpis);
                cmdJPK_out.Parameters.AddWithValue("@usr_out", usr_out);
                cmdJPK_out.Parameters.AddWithValue("@dane_out", dane_out);
				cmdJPK_out.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
				cmdJPK_out.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;
				using (SqlDataReader cmdJPK_outReader = cmdJPK_out.ExecuteReader())
				{
					cmdJPK_outReader.Read();
					cmdJPK_outReader.Close();
				}
                jpk_id = Convert.ToInt64(cmdJPK_out.Parameters["@jpk_id"].Value);
                blad = Convert.ToInt16(cmdJPK_out.Parameters["@blad"].Value);
				info = (String)cmdJPK_out.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Stores a reference number refnr against the record and returns the status outputs.
		/// </summary>
		public static void pJPK_refnr(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 jpk_id, String refnr, ref Int16 blad, ref String info)
		{
			using (SqlCommand cmdJPK_refnr = connection.CreateCommand())
			{
				cmdJPK_refnr.CommandType = CommandType.StoredProcedure;
				cmdJPK_refnr.CommandText = "pJPK_refnr";
				cmdJPK_refnr.Transaction = transakcja;
				cmdJPK_refnr.Parameters.AddWithValue("@jpk_id", jpk_id);
				cmdJPK_refnr.Parameters.AddWithValue("@refnr", refnr);
				cmdJPK_refnr.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
				cmdJPK_refnr.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;
				using (SqlDataReader cmdJPK_refnrReader = cmdJPK_refnr.ExecuteReader())
				{
					cmdJPK_refnrReader.Read();
					cmdJPK_refnrReader.Close();
				}
				jpk_id = Convert.ToInt64(cmdJPK_refnr.Parameters["@jpk_id"].Value);
				blad = Convert.ToInt16(cmdJPK_refnr.Parameters["@blad"].Value);
				info = (String)cmdJPK_refnr.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Records a status number, its description and the upo_dane text for one record; upo_data
		/// is optional.
		/// </summary>
		public static void pJPK_status(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 jpk_id, Int16 status_nr, String status_opis, String upo_dane, DateTime? upo_data, ref Int16 blad, ref String info)
		{
			using (SqlCommand cmdJPK_status = connection.CreateCommand())
			{
				cmdJPK_status.CommandType = CommandType.StoredProcedure;
				cmdJPK_status.CommandText = "pJPK_status";
				cmdJPK_status.Transaction = transakcja;
				cmdJPK_status.Parameters.AddWithValue("@jpk_id", jpk_id);
				cmdJPK_status.Parameters.AddWithValue("@status_nr", status_nr);
				cmdJPK_status.Parameters.AddWithValue("@status_opis", status_opis);
				cmdJPK_status.Parameters.AddWithValue("@upo_dane", upo_dane);
                // A boxed null would leave the parameter without a value, so a missing date is
                // sent as DBNull.Value, which the server receives as SQL NULL.
                if (upo_data.HasValue)
                {
                    cmdJPK_status.Parameters.AddWithValue("@upo_data", upo_data);
                }
                else
                {
                    cmdJPK_status.Parameters.AddWithValue("@upo_data", System.DBNull.Value);
                }
				cmdJPK_status.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
				cmdJPK_status.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;
				using (SqlDataReader cmdJPK_statusReader = cmdJPK_status.ExecuteReader())
				{
					cmdJPK_statusReader.Read();
					cmdJPK_statusReader.Close();
				}
				jpk_id = Convert.ToInt64(cmdJPK_status.Parameters["@jpk_id"].Value);
				blad = Convert.ToInt16(cmdJPK_status.Parameters["@blad"].Value);
				info = (String)cmdJPK_status.Parameters["@info"].Value;
			}
		}


		/// <summary>
		/// Saves a row for pJPKOUT that points at an existing jpk_id. It has its own id, jpkout_id,
		/// which works as InputOutput the same way jpk_id does in pJPK.
		/// </summary>
		public static void pJPKOUT(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 jpkout_id, Int64 jpk_id, String nazwa, String adres, Byte[] dane, String resp, ref Int16 blad, ref String info)
		{
			using (SqlCommand cmdJPKOUT_ins = connection.CreateCommand())
			{
				cmdJPKOUT_ins.CommandType = CommandType.StoredProcedure;
				cmdJPKOUT_ins.CommandText = "pJPKOUT";
				cmdJPKOUT_ins.Transaction = transakcja;
				cmdJPKOUT_ins.Parameters.AddWithValue("@jpkout_id", jpkout_id).Direction = ParameterDirection.InputOutput;
				cmdJPKOUT_ins.Parameters.AddWithValue("@jpk_id", jpk_id);
				cmdJPKOUT_ins.Parameters.AddWithValue("@nazwa", nazwa);
				cmdJPKOUT_ins.Parameters.AddWithValue("@adres", adres);
				cmdJPKOUT_ins.Parameters.AddWithValue("@dane", dane);
				cmdJPKOUT_ins.Parameters.AddWithValue("@resp", resp);
				cmdJPKOUT_ins.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
				cmdJPKOUT_ins.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;
				using (SqlDataReader cmdJPKOUT_insReader = cmdJPKOUT_ins.ExecuteReader())
				{
					cmdJPKOUT_insReader.Read();
					cmdJPKOUT_insReader.Close();
				}
				jpkout_id = Convert.ToInt64(cmdJPKOUT_ins.Parameters["@jpkout_id"].Value);
				blad = Convert.ToInt16(cmdJPKOUT_ins.Parameters["@blad"].Value);
				info = (String)cmdJPKOUT_ins.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Passes XmlDane as one string parameter and returns the result. Fill into a DataTable
		/// loads only the first result set the procedure returns; the _2 and _3 variants below
		/// differ only in which procedure they call.
		/// </summary>
		public static DataTable pJPK_lst_DekVat_1(RalberiaSQLConnection connection, SqlTransaction transakcja, String XmlDane)
		{
			DataTable dt = new DataTable();
			using (SqlDataAdapter adapter = new SqlDataAdapter())
			{
				SqlCommand cmdJPK_lst_DekVat_1 = connection.CreateCommand();
				cmdJPK_lst_DekVat_1.CommandType = CommandType.StoredProcedure;
				cmdJPK_lst_DekVat_1.CommandText = "pJPK_lst_DekVat_1";
				cmdJPK_lst_DekVat_1.Transaction = transakcja;
				cmdJPK_lst_DekVat_1.Parameters.AddWithValue("@XmlDane", XmlDane);
				
				adapter.SelectCommand = cmdJPK_lst_DekVat_1;
				adapter.Fill(dt);
			}
			return dt;
		}

		/// <summary>
		/// Same as pJPK_lst_DekVat_1 but runs pJPK_lst_DekVat_2.
		/// </summary>
		public static DataTable pJPK_lst_DekVat_2(RalberiaSQLConnection connection, SqlTransaction transakcja, String XmlDane)
		{
			DataTable dt = new DataTable();
			using (SqlDataAdapter adapter = new SqlDataAdapter())
			{
				SqlCommand cmdJPK_lst_DekVat_2 = connection.CreateCommand();
				cmdJPK_lst_DekVat_2.CommandType = CommandType.StoredProcedure;
				cmdJPK_lst_DekVat_2.CommandText = "pJPK_lst_DekVat_2";
				cmdJPK_lst_DekVat_2.Transaction = transakcja;
				cmdJPK_lst_DekVat_2.Parameters.AddWithValue("@XmlDane", XmlDane);
				
				adapter.SelectCommand = cmdJPK_lst_DekVat_2;
				adapter.Fill(dt);
			}
			return dt;
		}

		/// <summary>
		/// Same as pJPK_lst_DekVat_1 but runs pJPK_lst_DekVat_3.
		/// </summary>
		public static DataTable pJPK_lst_DekVat_3(RalberiaSQLConnection connection, SqlTransaction transakcja, String XmlDane)
		{
			DataTable dt = new DataTable();
			using (SqlDataAdapter adapter = new SqlDataAdapter())
			{
				SqlCommand cmdJPK_lst_DekVat_3 = connection.CreateCommand();
				cmdJPK_lst_DekVat_3.CommandType = CommandType.StoredProcedure;
				cmdJPK_lst_DekVat_3.CommandText = "pJPK_lst_DekVat_3";
				cmdJPK_lst_DekVat_3.Transaction = transakcja;
				cmdJPK_lst_DekVat_3.Parameters.AddWithValue("@XmlDane", XmlDane);
				
				adapter.SelectCommand = cmdJPK_lst_DekVat_3;
				adapter.Fill(dt);
			}
			return dt;
		}

        /// <summary>
        /// Lists what pJPK_lst returns for one jpk_id, taking only the first result set.
        /// </summary>
        public static DataTable pJPK_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 jpk_id)
        {
            DataTable dt = new DataTable();
            using (SqlDataAdapter adapter = new SqlDataAdapter())
            {
                SqlCommand cmdJPK_lst = connection.CreateCommand();
                cmdJPK_lst.CommandType = CommandType.StoredProcedure;
                cmdJPK_lst.CommandText = "pJPK_lst";
                cmdJPK_lst.Transaction = transakcja;
                cmdJPK_lst.Parameters.AddWithValue("@jpk_id", jpk_id);

                adapter.SelectCommand = cmdJPK_lst;
                adapter.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Returns the first result set of pJPK_lst_dane for one jpk_id.
        /// </summary>
        public static DataTable pJPK_lst_dane(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 jpk_id)
        {
            DataTable dt = new DataTable();
            using (SqlDataAdapter adapter = new SqlDataAdapter())
            {
                SqlCommand cmdJPK_lst_dane = connection.CreateCommand();
                cmdJPK_lst_dane.CommandType = CommandType.StoredProcedure;
                cmdJPK_lst_dane.CommandText = "pJPK_lst_dane";
                cmdJPK_lst_dane.Transaction = transakcja;
                cmdJPK_lst_dane.Parameters.AddWithValue("@jpk_id", jpk_id);

                adapter.SelectCommand = cmdJPK_lst_dane;
                adapter.Fill(dt);
            }
            return dt;
        }


        /// <summary>
        /// Fills a DataSet, so every result set the procedure returns becomes its own table, named
        /// Table, Table1, Table2 and so on in the order they arrive.
        /// </summary>
        public static DataSet pJpkGet_VAT_1_from_FA_1(RalberiaSQLConnection connection, SqlTransaction transakcja, String XmlDane)
		{
			DataSet dt = new DataSet();
			using (SqlDataAdapter adapter = new SqlDataAdapter())
			{
				SqlCommand cmdJpkGet_VAT_1_from_FA_1 = connection.CreateCommand();
				cmdJpkGet_VAT_1_from_FA_1.CommandType = CommandType.StoredProcedure;
				cmdJpkGet_VAT_1_from_FA_1.CommandText = "pJpkGet_VAT_1_from_FA_1";
				cmdJpkGet_VAT_1_from_FA_1.Transaction = transakcja;
				cmdJpkGet_VAT_1_from_FA_1.Parameters.AddWithValue("@XmlDane", XmlDane);
				
				adapter.SelectCommand = cmdJpkGet_VAT_1_from_FA_1;
				adapter.Fill(dt);
			}
			return dt;
		}

		/// <summary>
		/// Sends the dJpkVAT rows as a table-valued parameter of server type dbo.dJpkVAT. When the
		/// collection is null or empty, the procedure is called with no parameters at all.
		/// </summary>
		public static DataSet pJpkGet_VAT_1_from_txt(RalberiaSQLConnection connection, SqlTransaction transakcja, Typy.DJpkVAT dJpkVAT)
		{
			DataSet dt = new DataSet();
			using (SqlDataAdapter adapter = new SqlDataAdapter())
			{
				SqlCommand cmdJpkGet_VAT_1_from_txt = connection.CreateCommand();
				cmdJpkGet_VAT_1_from_txt.CommandType = CommandType.StoredProcedure;
				cmdJpkGet_VAT_1_from_txt.CommandText = "pJpkGet_VAT_1_from_txt";
				cmdJpkGet_VAT_1_from_txt.Transaction = transakcja;
				if (dJpkVAT != null && dJpkVAT.Count > 0)
				{
					SqlParameter paramTAB = cmdJpkGet_VAT_1_from_txt.Parameters.AddWithValue("@dJpkVAT", dJpkVAT);
					paramTAB.TypeName = "dbo.dJpkVAT";
					paramTAB.SqlDbType = SqlDbType.Structured;
				}
				
				adapter.SelectCommand = cmdJpkGet_VAT_1_from_txt;
				adapter.Fill(dt);
			}
			return dt;
		}

        public static DataSet pJpkGen(RalberiaSQLConnection connection, SqlTransaction transakcja, String nazwa_procedury, Int64 okres_id, Int64 dane_id, Boolean czy_korekta, Boolean czy_ewdspr, Boolean czy_ewdzak)
        {
            DataSet dt = new DataSet();
            using (SqlDataAdapter adapter = new SqlDataAdapter())
            {
                SqlCommand cmdJpkGen = connection.CreateCommand();
                cmdJpkGen.CommandType = CommandType.StoredProcedure;
                cmdJpkGen.CommandText = nazwa_procedury;
                cmdJpkGen.Transaction = transakcja;
                cmdJpkGen.Parameters.AddWithValue("@okres_id", okres_id);
                cmdJpkGen.Parameters.AddWithValue("@dane_id", dane_id);
                cmdJpkGen.Parameters.AddWithValue("@czy_korekta", czy_korekta);
                cmdJpkGen.Parameters.AddWithValue("@czy_ewdspr", czy_ewdspr);
                cmdJpkGen.Parameters.AddWithValue("@czy_ewdzak", czy_ewdzak);
                adapter.SelectCommand = cmdJpkGen;
                adapter.Fill(dt);
            }
            return dt;
        }


        public static DataSet pJpkGen(RalberiaSQLConnection connection, SqlTransaction transakcja, String nazwa_procedury, JPK.Parametry parametry, ref Int16 blad, ref String info)
        {
            DataSet dt = new DataSet();
            using (SqlDataAdapter adapter = new SqlDataAdapter())
            {
                SqlCommand cmdJpkGen = connection.CreateCommand();
                cmdJpkGen.CommandType = CommandType.StoredProcedure;
                cmdJpkGen.CommandText = nazwa_procedury;
                cmdJpkGen.Transaction = transakcja;

                // The serializer is built from the runtime type, so a ParametryKR or ParametryV7
                // passed as its base type still writes its own properties as well as czy_korekta.
                System.Xml.Serialization.XmlSerializer xmlser = new System.Xml.Serialization.XmlSerializer(parametry.GetType());
                System.Text.StringBuilder sbxml = new System.Text.StringBuilder();
                using (System.IO.StringWriter sw = new System.IO.StringWriter(sbxml))
                {
                    // Writing through a StringWriter gives XML text whose declaration names UTF-16
                    // encoding.
                    xmlser.Serialize(sw, parametry);
                }

                // For example, a ParametryV7 with okres_id 5 and every flag false becomes a
                // parametry root element holding child elements such as czy_korekta false,
                // okres_id 5 and czy_ewdzak false.
                cmdJpkGen.Parameters.AddWithValue("@parametry", sbxml.ToString());
                cmdJpkGen.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                cmdJpkGen.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;
                adapter.SelectCommand = cmdJpkGen;
                adapter.Fill(dt);
                // The adapter closes its reader when Fill finishes, so the output values are ready
                // to read here.
                blad = Convert.ToInt16(cmdJpkGen.Parameters["@blad"].Value);
                info = (String)cmdJpkGen.Parameters["@info"].Value;
            }
            return dt;

        }

        public static DataSet pJpkImp2(RalberiaSQLConnection connection, SqlTransaction transakcja, String nazwa_procedury, Int16 tryb, ref Int16 blad, ref String info)
        {
            DataSet dt = new DataSet();
            using (SqlDataAdapter adapter = new SqlDataAdapter())
            {
                SqlCommand cmdJpkImp2 = connection.CreateCommand();
                cmdJpkImp2.CommandType = CommandType.StoredProcedure;
                cmdJpkImp2.CommandText = nazwa_procedury;
                cmdJpkImp2.Transaction = transakcja;
                cmdJpkImp2.Parameters.AddWithValue("@tryb", tryb);
                cmdJpkImp2.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                cmdJpkImp2.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

                adapter.SelectCommand = cmdJpkImp2;
                adapter.Fill(dt);
                blad = Convert.ToInt16(cmdJpkImp2.Parameters["@blad"].Value);
                info = (String)cmdJpkImp2.Parameters["@info"].Value;
            }
            return dt;
        }

        public static DataSet pJpkImp2(RalberiaSQLConnection connection, SqlTransaction transakcja, String nazwa_procedury, String XmlDane, Int64 s_typ_rej_id, Int64 s_typ_id, Int64 s_typ_ksi_id, Int64 z_typ_rej_id, Int64 z_typ_id, Int64 z_typ_ksi_id, Int16 tryb, ref Int16 blad, ref String info)
        {
            DataSet dt = new DataSet();
            using (SqlDataAdapter adapter = new SqlDataAdapter())
            {
                SqlCommand cmdJpkImp2 = connection.CreateCommand();
                cmdJpkImp2.CommandType = CommandType.StoredProcedure;
                cmdJpkImp2.CommandText = nazwa_procedury;
                cmdJpkImp2.Transaction = transakcja;
                cmdJpkImp2.Parameters.AddWithValue("@tryb", tryb);
                cmdJpkImp2.Parameters.AddWithValue("@XmlDane", XmlDane);

                cmdJpkImp2.Parameters.AddWithValue("@s_typ_rej_id", s_typ_rej_id);
                cmdJpkImp2.Parameters.AddWithValue("@s_typ_id", s_typ_id);
                cmdJpkImp2.Parameters.AddWithValue("@s_typ_ksi_id", s_typ_ksi_id);

                cmdJpkImp2.Parameters.AddWithValue("@z_typ_rej_id", z_typ_rej_id);
                cmdJpkImp2.Parameters.AddWithValue("@z_typ_id", z_typ_id);
                cmdJpkImp2.Parameters.AddWithValue("@z_typ_ksi_id", z_typ_ksi_id);

                cmdJpkImp2.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                cmdJpkImp2.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;
                adapter.SelectCommand = cmdJpkImp2;
                adapter.Fill(dt);
                blad = Convert.ToInt16(cmdJpkImp2.Parameters["@blad"].Value);
                info = (String)cmdJpkImp2.Parameters["@info"].Value;
            }
            return dt;
        }

		/// <summary>
		/// Returns every result set of rJPK for one jpk_id. The command is disposed after Fill, and
		/// the filled DataSet stays usable.
		/// </summary>
		public static System.Data.DataSet rJPK(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 jpk_id)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            using (SqlCommand cmdJPK = connection.CreateCommand())
            {
                cmdJPK.Transaction = transakcja;
                cmdJPK.CommandType = CommandType.StoredProcedure;
                cmdJPK.CommandText = "rJPK";
                cmdJPK.Parameters.AddWithValue("@jpk_id", jpk_id);

                using (SqlDataAdapter adapterJPK = new SqlDataAdapter(cmdJPK))
                {
                    adapterJPK.Fill(ds);
                }
            }
            return ds;
        }

        public class Parametry
        {
            public Boolean czy_korekta { get; set; }
        }

        /// <summary>
        /// The XmlRoot attribute gives the root element the lower-case name parametry. The DateTime
        /// properties are written as XML dateTime text.
        /// </summary>
        [System.Xml.Serialization.XmlRoot("parametry")]
        public class ParametryKR : JPK.Parametry
        {
            public DateTime okres_od { get; set; }
            public DateTime okres_do { get; set; }
            public Boolean czy_pozabilans { get; set; }
            public Boolean czy_persaldo { get; set; }
            public Boolean czy_robocze { get; set; }
        }

        /// <summary>
        /// Adds the okres_id and correction and flag fields. The XmlRoot attribute again names the
        /// root element parametry.
        /// </summary>
        [System.Xml.Serialization.XmlRoot("parametry")]
        public class ParametryV7 : JPK.Parametry
        {
            public Int64 okres_id { get; set; }
            public Boolean czy_korekta_ewd { get; set; }
            public Boolean czy_korekta_dek { get; set; }
            public Boolean czy_ewdspr { get; set; }
            public Boolean czy_ewdzak { get; set; }
        }

	}

}
