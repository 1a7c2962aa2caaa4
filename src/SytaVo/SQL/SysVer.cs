/*
 * Reads the newest row of dbo.SysVer, the one with the highest sysver_id, and returns its id,
 * version and insert time, or null when the table is empty.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    class SysVer
    {
        public long SysVer_id { get; private set; }
        public Version Wersja { get; private set; }
        public DateTime Data_ins { get; private set; }

        private SysVer(){}

        public static SysVer Get(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja)
        {
            SysVer sys = null;
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = "SELECT TOP 1 sysver_id, wersja, data_ins FROM dbo.SysVer ORDER BY sysver_id DESC";
                command.Transaction = transakcja;
                using (SqlDataReader dr = command.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        sys = new SysVer();
                        // sysver_id must come back as bigint, or unboxing to long throws.
                        sys.SysVer_id = (long)dr["sysver_id"];
                        // System.Version parses the text, so "2.5.1" gives Major 2, Minor 5 and
                        // Build 1; text that is not two to four numeric parts throws.
                        sys.Wersja = new Version(dr["wersja"].ToString());
                        sys.Data_ins = (DateTime)dr["data_ins"];
                    }
                    dr.Close();
                }
            }

            return sys;
        }
    }
}
