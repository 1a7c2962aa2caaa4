// Stand-in for Microsoft SQL Server (TDS 7.4) for the sBiznes data-access code, not a database engine.
// What the server keeps in memory: databases by name, their tables (columns typed by the first non-NULL
// value stored, or as declared by CREATE TABLE), the application locks, and the error the client is told.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace SqlServerStandIn
{
    /// <summary>A failure reported to the client as an ERROR token (class 16); the connection stays usable.</summary>
    sealed class SqlError : Exception
    {
        public readonly int Number;

        public SqlError(int number, string message) : base(message) { Number = number; }
    }

    /// <summary>Everything shared by the connections of one server. Requests run one at a time under <see cref="Sync"/>.</summary>
    sealed class Store
    {
        public readonly object Sync = new object();
        readonly Dictionary<string, Database> databases = new Dictionary<string, Database>(StringComparer.OrdinalIgnoreCase);

        /// <summary>sp_getapplock locks by database and resource (compared case-sensitively, as SQL Server does).</summary>
        public readonly Dictionary<string, (Session Owner, int Count)> AppLocks = new Dictionary<string, (Session, int)>();

        public long LastTransaction;

        public Database Get(string name)
        {
            if (!databases.TryGetValue(name, out var db)) databases[name] = db = new Database();
            return db;
        }

        public void Put(string name, Database db) => databases[name] = db;

        public void ReleaseLocks(Session owner)
        {
            foreach (var key in AppLocks.Where(l => l.Value.Owner == owner).Select(l => l.Key).ToList()) AppLocks.Remove(key);
            Monitor.PulseAll(Sync);
        }
    }

    sealed class Database
    {
        readonly Dictionary<string, Table> tables = new Dictionary<string, Table>(StringComparer.OrdinalIgnoreCase);

        public Table Find(string name) => tables.TryGetValue(name, out var t) ? t : null;

        public Table Require(string name) => Find(name) ?? throw new SqlError(208, $"Invalid object name '{name}'.");

        public Table Create(string name) => tables[name] = new Table(name);

        /// <summary>A copy taken at BEGIN TRANSACTION and put back by ROLLBACK.</summary>
        public Database Copy()
        {
            var copy = new Database();
            foreach (var t in tables.Values) copy.tables[t.Name] = t.Copy();
            return copy;
        }
    }

    sealed class Column
    {
        public string Name;
        public SqlKind? Kind;
        public byte Precision = 38, Scale;
        public bool Declared, Identity;
        public Func<object> Default;

        /// <summary>The value as stored: the first non-NULL value fixes the column's kind, later ones are converted to it.</summary>
        public object Accept(SqlKind? kind, object value)
        {
            if (value == null || value is DBNull) return null;
            Kind = Kind ?? kind ?? SqlType.KindOf(value);
            object stored = SqlType.Coerce(value, Kind.Value, Name);
            if (Kind == SqlKind.Numeric && stored is decimal d)
            {
                if (Declared) stored = Math.Round(d, Scale, MidpointRounding.AwayFromZero);
                else Scale = (byte)Math.Max(Scale, SqlType.ScaleOf(d));
            }
            return stored;
        }

        public Column Copy() => (Column)MemberwiseClone();
    }

    sealed class Table
    {
        public readonly string Name;
        public List<Column> Columns = new List<Column>();
        public List<object[]> Rows = new List<object[]>();

        /// <summary>The id column named by the procedure call that first stored a row (pX_del and pX_edit find rows by it).</summary>
        public string IdColumn;

        public Table(string name) { Name = name; }

        public int IndexOf(string column) => Columns.FindIndex(c => string.Equals(c.Name, column, StringComparison.OrdinalIgnoreCase));

        public int Require(string column)
        {
            int i = IndexOf(column);
            return i >= 0 ? i : throw new SqlError(207, $"Invalid column name '{column}'.");
        }

        /// <summary>Index of the column, added (NULL in every row so far) if the table does not have it yet.</summary>
        public int Ensure(string column)
        {
            int i = IndexOf(column);
            if (i >= 0) return i;
            Columns.Add(new Column { Name = column });
            for (int r = 0; r < Rows.Count; r++)
            {
                var row = Rows[r];
                Array.Resize(ref row, Columns.Count);
                Rows[r] = row;
            }
            return Columns.Count - 1;
        }

        /// <summary>A new row (not yet added) with IDENTITY and DEFAULT values filled in.</summary>
        public object[] NewRow()
        {
            var row = new object[Columns.Count];
            for (int i = 0; i < row.Length; i++)
                row[i] = Columns[i].Accept(null, Columns[i].Identity ? NextValue(i) : Columns[i].Default?.Invoke());
            return row;
        }

        public void Set(object[] row, int column, SqlKind? kind, object value) => row[column] = Columns[column].Accept(kind, value);

        /// <summary>Largest number in the column plus one, 1 for an empty table.</summary>
        public long NextValue(int column) => Rows.Where(r => r[column] != null).Select(r => Convert.ToInt64(r[column])).DefaultIfEmpty(0).Max() + 1;

        public object[] FindRow(int column, object value) => Rows.FirstOrDefault(r => SqlType.Same(r[column], value));

        public ResultSet Result(List<object[]> rows) => new ResultSet(Columns, rows);

        public Table Copy() => new Table(Name)
        {
            Columns = Columns.Select(c => c.Copy()).ToList(),
            Rows = Rows.Select(r => (object[])r.Clone()).ToList(),
            IdColumn = IdColumn,
        };
    }

    /// <summary>One result set: named columns typed from what they hold, and their rows.</summary>
    sealed class ResultSet
    {
        public readonly List<string> Names = new List<string>();
        public readonly List<SqlType> Types = new List<SqlType>();
        public readonly List<object[]> Rows;

        public ResultSet(IList<Column> columns, List<object[]> rows)
        {
            Rows = rows;
            for (int i = 0; i < columns.Count; i++)
            {
                int c = i;
                Names.Add(columns[c].Name);
                Types.Add(SqlType.For(columns[c], rows.Select(r => r[c])));
            }
        }
    }
}
