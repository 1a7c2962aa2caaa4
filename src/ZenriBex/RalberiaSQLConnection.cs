using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace ZenriBex
{
    /// <summary>
    /// Procedura zdarzeniowa dla powodząceg się wykonania aktualizacji 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    delegate void SQLCommandEventHandler(object sender, RalberiaSQLConnectionCommandEventArgs e);
    /// <summary>
    /// Procedura zdarzeniowa dla wykonania zapytań
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    delegate void SQLCommandExecutedEventHandler(object sender, RalberiaSQLConnectionCommandExecutedEventArgs e);

    /// <summary>
    /// Połączenie z bazą sBiznesu: jedno otwarte SqlConnection, na którym powstają polecenia
    /// </summary>
    public class RalberiaSQLConnection : IDisposable
    {
        private readonly SqlConnection polaczenie;

        public RalberiaSQLConnection(string connectionString)
        {
            polaczenie = new SqlConnection(connectionString);
            polaczenie.Open();
        }

        /// <summary>
        /// Nazwa bazy danych
        /// </summary>
        public string Baza
        {
            get { return polaczenie.Database; }
        }

        public SqlCommand CreateCommand()
        {
            return polaczenie.CreateCommand();
        }

        public void FillTable(SqlCommand cmd, ref DataTable table)
        {
            using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                adapter.Fill(table);
        }

        public void Dispose()
        {
            polaczenie.Dispose();
        }
    }

    class RalberiaSQLConnectionCommandEventArgs : EventArgs { }

    class RalberiaSQLConnectionCommandExecutedEventArgs : EventArgs { }
}
