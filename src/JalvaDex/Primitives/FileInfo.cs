/*
 * Holds one file path and gives its bare file name. A null or empty path returns an empty string
 * instead of going to Path.GetFileName. The constants hold fixed data file names.
 */
using System.IO;

namespace JalvaDex.Primitives
{
    public class FileInfo
    {
        public const string FILE_NAME_DB_TEST = "dbTest.sql";
        public const string FILE_NAME_DB_LIST = "dbBaza.sql";
        public const string FILE_NAME_INFO = "dbInfo.txt";
        public const string FILE_NAME_NOTKA = "dbNotka.txt";

        public string File { get; set; }

        public string FileName
        {
            get
            {
                if (string.IsNullOrEmpty(File))
                {
                    return "";
                }
                else
                {
                    return Path.GetFileName(File);
                }
            }
        }


        public FileInfo(string file)
        {
            File = file;
        }

    }
}
