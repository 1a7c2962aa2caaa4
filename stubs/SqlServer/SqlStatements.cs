// Stand-in for Microsoft SQL Server (TDS 7.4) for the sBiznes data-access code, not a database engine.
// Text SQL statements as parsed by SqlParser.cs, run over the tables of the current database. Values are
// compared as SQL Server compares them (text case-insensitively); an integer literal takes the type of
// the column it is stored in, and in a new column is int or bigint by size.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SqlServerStandIn
{
    abstract class Statement
    {
        public abstract void Run(Context ctx);
    }

    /// <summary>A value in a statement: bound to a table, it gives the value for a row.</summary>
    abstract class Operand
    {
        public abstract Func<object[], object> Bind(Context ctx, Table t);

        /// <summary>Name and type of the value as a result column.</summary>
        public virtual Column Describe(Context ctx, Table t) => new Column { Name = "" };
    }

    sealed class ColumnRef : Operand
    {
        public string Name;

        public override Func<object[], object> Bind(Context ctx, Table t)
        {
            int i = t?.Require(Name) ?? throw new SqlError(207, $"Invalid column name '{Name}'.");
            return row => row[i];
        }

        public override Column Describe(Context ctx, Table t) => t.Columns[t.Require(Name)];
    }

    sealed class ParamRef : Operand
    {
        public string Name;

        Param Find(Context ctx) => ctx.Params.TryGetValue(Name, out var p) ? p : throw new SqlError(137, $"Must declare the scalar variable \"{Name}\".");

        public override Func<object[], object> Bind(Context ctx, Table t)
        {
            object value = Find(ctx).Value;
            return row => value;
        }

        public override Column Describe(Context ctx, Table t) => new Column { Name = "", Kind = Find(ctx).Type.Kind };
    }

    sealed class Literal : Operand
    {
        public object Value;

        public override Func<object[], object> Bind(Context ctx, Table t) => row => Value;

        public override Column Describe(Context ctx, Table t) => new Column { Name = "", Kind = Value == null ? (SqlKind?)null : SqlType.KindOf(Value) };
    }

    sealed class Now : Operand
    {
        public override Func<object[], object> Bind(Context ctx, Table t) => row => DateTime.Now;

        public override Column Describe(Context ctx, Table t) => new Column { Name = "", Kind = SqlKind.DateTime };
    }

    sealed class Spid : Operand
    {
        public override Func<object[], object> Bind(Context ctx, Table t) => row => ctx.Session.Spid;

        public override Column Describe(Context ctx, Table t) => new Column { Name = "", Kind = SqlKind.SmallInt };
    }

    abstract class Condition
    {
        public abstract Func<object[], bool> Bind(Context ctx, Table t);
    }

    sealed class Equal : Condition
    {
        public Operand Left, Right;

        public override Func<object[], bool> Bind(Context ctx, Table t)
        {
            var left = Left.Bind(ctx, t);
            var right = Right.Bind(ctx, t);
            return row => SqlType.Same(left(row), right(row));
        }
    }

    sealed class And : Condition
    {
        public List<Condition> Terms;

        public override Func<object[], bool> Bind(Context ctx, Table t)
        {
            var terms = Terms.Select(c => c.Bind(ctx, t)).ToList();
            return row => terms.All(term => term(row));
        }
    }

    sealed class Exists : Condition
    {
        public Select Query;
        public bool Not;

        public override Func<object[], bool> Bind(Context ctx, Table t)
        {
            bool found = Query.Rows(ctx, out _).Count > 0;
            return row => found != Not;
        }
    }

    sealed class Select : Statement
    {
        public int? Top;
        public List<Operand> Items;
        public bool Count;
        public string Table;
        public Condition Where;
        public readonly List<(string Column, bool Descending)> Order = new List<(string, bool)>();

        /// <summary>The rows selected, filtered, ordered and cut to TOP; one empty row without FROM.</summary>
        public List<object[]> Rows(Context ctx, out Table t)
        {
            t = Table == null ? null : ctx.Db.Require(Table);
            var where = Where?.Bind(ctx, t);
            IEnumerable<object[]> rows = t == null ? new[] { new object[0] } : t.Rows.ToList();
            if (where != null) rows = rows.Where(where);
            IOrderedEnumerable<object[]> ordered = null;
            foreach (var (column, descending) in Order)
            {
                int i = t?.Require(column) ?? throw new SqlError(207, $"Invalid column name '{column}'.");
                Func<object[], object> key = row => row[i];
                var comparer = Comparer<object>.Create(SqlType.Compare);
                ordered = ordered == null
                    ? (descending ? rows.OrderByDescending(key, comparer) : rows.OrderBy(key, comparer))
                    : (descending ? ordered.ThenByDescending(key, comparer) : ordered.ThenBy(key, comparer));
            }
            rows = ordered ?? rows;
            return (Top.HasValue && !Count ? rows.Take(Top.Value) : rows).ToList();
        }

        public override void Run(Context ctx)
        {
            var rows = Rows(ctx, out Table t);
            if (Count)
                ctx.Result(new ResultSet(new[] { new Column { Name = "", Kind = SqlKind.Int } }, new List<object[]> { new object[] { rows.Count } }));
            else if (Items == null)
                ctx.Result((t ?? throw new SqlError(263, "Must specify table to select from.")).Result(rows));
            else
            {
                var values = Items.Select(item => item.Bind(ctx, t)).ToList();
                var columns = Items.Select(item => item.Describe(ctx, t)).ToList();
                ctx.Result(new ResultSet(columns, rows.Select(row => values.Select(value => value(row)).ToArray()).ToList()));
            }
        }
    }

    sealed class Insert : Statement
    {
        public string Table;
        public readonly List<string> Columns = new List<string>();
        public readonly List<Operand> Values = new List<Operand>();

        public override void Run(Context ctx)
        {
            Table t = ctx.Db.Find(Table);
            if (t == null)
            {
                t = ctx.Db.Create(Table);
                Columns.ForEach(c => t.Ensure(c));
            }
            var indexes = Columns.Select(t.Require).ToList();
            var row = t.NewRow();
            for (int i = 0; i < Values.Count; i++) t.Set(row, indexes[i], Values[i].Describe(ctx, null).Kind, Values[i].Bind(ctx, null)(null));
            t.Rows.Add(row);
            ctx.Done(Tds.CmdInsert, 1);
        }
    }

    sealed class Update : Statement
    {
        public string Table;
        public readonly List<(string Column, Operand Value)> Set = new List<(string, Operand)>();
        public Condition Where;

        public override void Run(Context ctx)
        {
            Table t = ctx.Db.Require(Table);
            var set = Set.Select(s => (Column: t.Require(s.Column), s.Value.Describe(ctx, t).Kind, Value: s.Value.Bind(ctx, t))).ToList();
            var where = Where?.Bind(ctx, t) ?? (row => true);
            var rows = t.Rows.Where(where).ToList();
            foreach (var row in rows)
            {
                var values = set.Select(s => s.Value(row)).ToList();
                for (int i = 0; i < set.Count; i++) t.Set(row, set[i].Column, set[i].Kind, values[i]);
            }
            ctx.Done(Tds.CmdUpdate, rows.Count);
        }
    }

    sealed class Delete : Statement
    {
        public string Table;
        public Condition Where;

        public override void Run(Context ctx)
        {
            Table t = ctx.Db.Require(Table);
            var where = Where?.Bind(ctx, t) ?? (row => true);
            ctx.Done(Tds.CmdDelete, t.Rows.RemoveAll(row => where(row)));
        }
    }

    sealed class If : Statement
    {
        public Condition Condition;
        public Statement Then, Else;

        public override void Run(Context ctx) => (Condition.Bind(ctx, null)(null) ? Then : Else)?.Run(ctx);
    }

    sealed class Block : Statement
    {
        public readonly List<Statement> Statements = new List<Statement>();

        public override void Run(Context ctx) => Statements.ForEach(s => s.Run(ctx));
    }

    sealed class CreateTable : Statement
    {
        public string Table;
        public readonly List<Column> Columns = new List<Column>();

        public override void Run(Context ctx)
        {
            if (ctx.Db.Find(Table) != null) throw new SqlError(2714, $"There is already an object named '{Table}' in the database.");
            ctx.Db.Create(Table).Columns.AddRange(Columns.Select(c => c.Copy()));
            ctx.Done(0, null);
        }
    }

    sealed class Use : Statement
    {
        public string Database;

        public override void Run(Context ctx)
        {
            string old = ctx.Session.DatabaseName;
            ctx.Session.DatabaseName = Database;
            ctx.Out.EnvChange(1, w => { w.BVarChar(Database); w.BVarChar(old); });
            ctx.Done(0, null);
        }
    }
}
