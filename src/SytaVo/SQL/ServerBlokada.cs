/*
 * Takes and releases named application locks through the SQL Server procedures sp_getapplock and
 * sp_releaseapplock, and finds which client host holds a given lock. Each operation without a
 * transaction argument passes null and delegates to the full overload. Release needs the same
 * resource name and owner that were used when the lock was taken, and GetLockerHost searches with
 * that same pair.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace SytaVo.SQL
{
    /// <summary>
    /// Klasa obsługi blokad na dbo.sp_getapplock/dbo.sp_releaseapplock
    /// </summary>
    class ServerBlokada
    {
        /// <summary>
        /// Only the member names reach the server, through ToString, so they must stay spelled as
        /// sp_getapplock expects; the numeric values are not sent.
        /// </summary>
        public enum LockMode
        {
            Shared = 1,
            Update,
            Exclusive,
            IntentExclusive,
            IntentShared
        }

        public enum LockOwner
        {
            Transaction = 1,
            Session,
        }

        public static bool GetAppLock(
            ZenriBex.RalberiaSQLConnection connection, 
            string resource, 
            LockMode lockMode, 
            LockOwner lockOwner, int timeout)
        {
            return GetAppLock(connection, null, resource, lockMode, lockOwner, timeout);
        }

        public static bool GetAppLock(
            ZenriBex.RalberiaSQLConnection connection, 
            SqlTransaction transaction,
            string resource, 
            LockMode lockMode, 
            LockOwner lockOwner, 
            int timeout)
        {
            
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandText = "[sp_getapplock]";
                command.CommandType = CommandType.StoredProcedure;
                command.Transaction = transaction;
                command.Parameters.AddWithValue("@Resource", resource);
                // For example, LockMode.Exclusive is sent as the string "Exclusive".
                command.Parameters.AddWithValue("@LockMode", lockMode.ToString());
                command.Parameters.AddWithValue("@LockOwner", lockOwner.ToString());
                command.Parameters.AddWithValue("@LockTimeout", timeout);
                // The procedure reports its outcome as a return code, not as a result set.
                command.Parameters.Add("@rv", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;

                SqlDataReader dr = command.ExecuteReader();
                while (dr.Read()) ;
                dr.Close();

                // sp_getapplock returns zero or a positive code when the lock is granted and a
                // negative code on timeout, refusal or error, so only a granted lock yields true.
                return (int)command.Parameters["@rv"].Value >= 0;
            }
        }

        public static bool RelaseAppLock(
            ZenriBex.RalberiaSQLConnection connection,
            string resource, 
            LockOwner lockOwner)
        {
            return RelaseAppLock(connection, null, resource, lockOwner);
        }

        public static bool RelaseAppLock(
            ZenriBex.RalberiaSQLConnection connection,
            SqlTransaction transaction,
            string resource, 
            LockOwner lockOwner)
        {
            // Any exception, such as a lost connection, is swallowed and reported as false, just
            // like a negative return code.
            try
            {
                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandText = "[sp_releaseapplock]";
                    command.CommandType = CommandType.StoredProcedure;
                    command.Transaction = transaction;
                    command.Parameters.AddWithValue("@Resource", resource);
                    command.Parameters.AddWithValue("@LockOwner", lockOwner.ToString());
                    command.Parameters.Add("@rv", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                    command.ExecuteNonQuery();

                    return (int)command.Parameters["@rv"].Value >= 0;
                }
            }
            catch { }

            return false;
        }

        public static string GetLockerHost(
            ZenriBex.RalberiaSQLConnection connection,
            SqlTransaction transaction,
            string resource, 
            LockOwner lockOwner)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                // Looks for locks in the current database whose description contains the resource
                // name in square brackets and whose owner type equals the upper-cased owner name,
                // for instance SESSION, and joins each lock to its session's host name.
                command.CommandText = @"
SELECT s.host_name--, l.*, s.program_name 
FROM sys.dm_tran_locks l
INNER JOIN sys.dm_exec_sessions s ON l.request_session_id = s.session_id
WHERE l.resource_database_id = DB_ID()
    AND CHARINDEX(N'[' + @Resource + N']', l.resource_description) > 0
    AND l.request_owner_type = UPPER(@LockOwner)";
                command.Transaction = transaction;
                command.Parameters.AddWithValue("@Resource", resource);
                command.Parameters.AddWithValue("@LockOwner", lockOwner.ToString());

                command.ExecuteNonQuery();
                // When no lock matches, ExecuteScalar gives null and Convert.ToString turns it
                // into an empty string; when several match, only the first row's host is returned.
                return Convert.ToString(command.ExecuteScalar());
            }
        }
    }
}
