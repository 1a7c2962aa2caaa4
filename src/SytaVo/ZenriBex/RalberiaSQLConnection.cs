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
}
