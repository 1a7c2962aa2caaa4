// Stand-in for Microsoft SQL Server (TDS 7.4) for the sBiznes data-access code, not a database engine.
// Stored procedures, served by the project's naming convention on table X:
//   pX with an InputOutput `*_id` parameter sent non-NULL: 0 inserts a row with the next id (max+1) and
//     returns it, another value updates that row (inserting it if missing). The row's columns are the
//     input parameters (not pure outputs such as @blad/@info, not table-valued ones), typed as sent.
//   pX_add: the same, its id may also be a pure Output `*_id` (a new id then). pX_edit: the same, the id
//     being the parameter named as X's id column.
//   pX_del: deletes the rows whose id column equals the parameter of that name; DONEINPROC with the count.
//   pX_lst, pX_lst_<anything>: the rows of X matching every parameter that names one of its columns and
//     is not 0, '' or NULL. X never stored: no result set.
//   sp_getapplock / sp_releaseapplock: named locks shared by the connections, released when a connection
//     closes. Any mode is exclusive; the owner (Session/Transaction) is the connection.
//   Anything else (reports, _close, _undo, Copy, f_*, s*, pX without such an id…): accepted, no rows.
// In every call outputs echo what was sent (the id: the row's id), except @blad = 0 and @info = '', each
// typed exactly as the request sent it. RETURNSTATUS 0, except for f_* functions, which get nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServerStandIn
{
    static class Procedures
    {
        static readonly Regex Convention = new Regex(@"^p([a-z0-9]+)(_lst(?:_\w*)?|_del|_add|_edit)?$", RegexOptions.IgnoreCase);

        /// <summary>The longest sp_getapplock waits, whatever @LockTimeout asks.</summary>
        const int MaxLockWaitMs = 3000;

        public static void Call(Context ctx, string name, List<Param> ps)
        {
            name = Regex.Replace(name.Replace("[", "").Replace("]", ""), @"^dbo\.", "", RegexOptions.IgnoreCase);
            if (Is(name, "sp_getapplock") || Is(name, "sp_releaseapplock"))
            {
                string key = ctx.Session.DatabaseName + "\0" + ps.FirstOrDefault(p => Is(p.Name, "@Resource"))?.Value;
                ctx.Out.ReturnStatus(Is(name, "sp_getapplock") ? GetAppLock(ctx, key, ps.FirstOrDefault(p => Is(p.Name, "@LockTimeout"))?.Value) : ReleaseAppLock(ctx, key));
                return;
            }
            Param id = null;
            object idValue = null;
            var match = Convention.Match(name);
            if (match.Success)
            {
                string table = match.Groups[1].Value, suffix = match.Groups[2].Value.ToLowerInvariant();
                if (suffix.StartsWith("_lst")) List(ctx, table, ps);
                else if (suffix == "_del") Delete(ctx, table, ps);
                else
                {
                    id = suffix == "_edit" ? ps.FirstOrDefault(p => Is(p.Column, IdColumn(ctx.Db.Find(table), ps)) && p.Value != null)
                        : ps.FirstOrDefault(p => p.IsOutput && IsId(p) && (p.Value != null || suffix == "_add"));
                    if (id != null) idValue = Save(ctx, table, id, ps);
                }
            }
            if (!name.StartsWith("f_", StringComparison.OrdinalIgnoreCase)) ctx.Out.ReturnStatus(0);
            for (int i = 0; i < ps.Count; i++)
                if (ps[i].IsOutput)
                    ctx.Out.ReturnValue(i, ps[i], ps[i] == id ? idValue : Is(ps[i].Name, "@blad") ? 0 : Is(ps[i].Name, "@info") ? "" : ps[i].Value);
        }

        /// <summary>Inserts or updates the row of X whose id is the value of <paramref name="id"/> (0 or NULL: the next id); returns the id.</summary>
        static object Save(Context ctx, string tableName, Param id, List<Param> ps)
        {
            Table t = ctx.Db.Find(tableName) ?? ctx.Db.Create(tableName);
            t.IdColumn = t.IdColumn ?? id.Column;
            var stored = ps.Where(p => p == id || IsStored(p)).ToList();
            var columns = stored.Select(p => t.Ensure(p.Column)).ToList();
            int idColumn = t.IndexOf(id.Column);
            object value = SqlType.IsEmpty(id.Value) ? SqlType.Coerce(t.NextValue(idColumn), id.Type.Kind.Value, id.Column) : id.Value;
            object[] row = t.FindRow(idColumn, value);
            if (row == null) t.Rows.Add(row = t.NewRow());
            for (int i = 0; i < stored.Count; i++) t.Set(row, columns[i], stored[i].Type.Kind, stored[i] == id ? value : stored[i].Value);
            return value;
        }

        static void Delete(Context ctx, string tableName, List<Param> ps)
        {
            Table t = ctx.Db.Find(tableName);
            string idColumn = IdColumn(t, ps);
            Param id = ps.FirstOrDefault(p => Is(p.Column, idColumn));
            int column = t?.IndexOf(idColumn ?? "") ?? -1;
            ctx.Done(Tds.CmdDelete, id == null || column < 0 ? 0 : t.Rows.RemoveAll(r => SqlType.Same(r[column], id.Value)));
        }

        static void List(Context ctx, string tableName, List<Param> ps)
        {
            Table t = ctx.Db.Find(tableName);
            if (t == null) return;
            var filters = ps.Where(p => !p.IsTableValue && !SqlType.IsEmpty(p.Value) && t.IndexOf(p.Column) >= 0)
                .Select(p => (Column: t.IndexOf(p.Column), p.Value)).ToList();
            ctx.Result(t.Result(t.Rows.Where(r => filters.All(f => SqlType.Same(r[f.Column], f.Value))).ToList()));
        }

        static int GetAppLock(Context ctx, string key, object timeout)
        {
            int waitMs = timeout == null || Convert.ToInt32(timeout) < 0 ? MaxLockWaitMs : Math.Min(Convert.ToInt32(timeout), MaxLockWaitMs);
            DateTime deadline = DateTime.UtcNow.AddMilliseconds(waitMs);
            int status = 0;
            while (ctx.Session.Store.AppLocks.TryGetValue(key, out var held) && held.Owner != ctx.Session)
            {
                TimeSpan left = deadline - DateTime.UtcNow;
                if (left <= TimeSpan.Zero) return -1;
                status = 1;
                Monitor.Wait(ctx.Session.Store.Sync, left);
            }
            ctx.Session.Store.AppLocks.TryGetValue(key, out var mine);
            ctx.Session.Store.AppLocks[key] = (ctx.Session, mine.Count + 1);
            return status;
        }

        static int ReleaseAppLock(Context ctx, string key)
        {
            var locks = ctx.Session.Store.AppLocks;
            if (!locks.TryGetValue(key, out var held) || held.Owner != ctx.Session) return -999;
            if (held.Count > 1) locks[key] = (held.Owner, held.Count - 1);
            else locks.Remove(key);
            Monitor.PulseAll(ctx.Session.Store.Sync);
            return 0;
        }

        /// <summary>X's id column, or for a table not stored by a procedure yet the first `*_id` parameter.</summary>
        static string IdColumn(Table t, List<Param> ps) => t?.IdColumn ?? ps.FirstOrDefault(IsId)?.Column;

        static bool IsId(Param p) => p.Name.EndsWith("_id", StringComparison.OrdinalIgnoreCase);

        static bool IsStored(Param p) => !p.IsTableValue && !(p.IsOutput && p.Value == null) && !Is(p.Name, "@blad") && !Is(p.Name, "@info");

        static bool Is(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
    }
}
