// Stand-in for Microsoft SQL Server (TDS 7.4) for the sBiznes data-access code, not a database engine.
// Text SQL (batches and sp_executesql): a parser for the single-table statements the code sends;
// SqlStatements.cs runs them. Keywords are case-insensitive, names may
// be [bracketed] and prefixed by dbo., a table may have an alias. Supported:
//   SELECT [TOP n] * | COUNT(*) | item, … [FROM T [alias]] [WHERE c] [ORDER BY col [ASC|DESC], …]
//     (item: column, @param, literal, @@SPID, GETDATE())
//   INSERT [INTO] T (cols) VALUES (items)           UPDATE T SET col = item, … [WHERE c]
//   DELETE [FROM] T [WHERE c]                       IF c statement [ELSE statement],  BEGIN … END
//   CREATE TABLE T (col type [IDENTITY[(s,i)]] [NULL | NOT NULL] [DEFAULT value], …),  USE db
//   where c is: item = item [AND …], (c), [NOT] EXISTS (SELECT …)
// A batch is parsed whole before it runs: any other statement (or any other form of these) runs nothing
// and is answered with the error "Stand-in: statement not supported: <the statement>".
// Decided as SQL Server does: a table never stored is "Invalid object name 'T'" for SELECT, UPDATE, DELETE
// and EXISTS (INSERT creates it, typed from the values); a column the table lacks is "Invalid column name".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    static class Sql
    {
        public static void Run(Context ctx, string text, IEnumerable<Param> parameters)
        {
            foreach (var p in parameters) ctx.Params[p.Name] = p;
            foreach (var statement in new SqlParser(text).Script()) statement.Run(ctx);
        }
    }

    sealed class SqlParser
    {
        enum Kind { Word, Variable, Number, Text, Symbol, End }

        sealed class Token
        {
            public Kind Kind;
            public string Value;
            public bool Quoted;
            public int Start;
        }

        /// <summary>Words that begin a statement, so end the one before.</summary>
        static readonly HashSet<string> Starters = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "INSERT", "UPDATE", "DELETE", "IF", "ELSE", "BEGIN", "END", "CREATE", "USE", "DECLARE", "SET", "EXEC", "EXECUTE",
            "DROP", "ALTER", "BACKUP", "RESTORE", "PRINT", "RAISERROR", "WHILE", "RETURN", "TRUNCATE", "MERGE", "WITH", "OPEN", "CLOSE",
            "FETCH", "DEALLOCATE", "GRANT", "GO",
        };

        /// <summary>Words that cannot be a table alias.</summary>
        static readonly HashSet<string> Reserved = new HashSet<string>(Starters.Concat(new[]
        {
            "WHERE", "ORDER", "GROUP", "HAVING", "UNION", "INNER", "LEFT", "RIGHT", "FULL", "CROSS", "OUTER", "JOIN", "ON", "AND", "OR", "FROM", "VALUES",
        }), StringComparer.OrdinalIgnoreCase);

        static readonly Dictionary<string, SqlKind> TypeNames = new Dictionary<string, SqlKind>(StringComparer.OrdinalIgnoreCase)
        {
            ["bigint"] = SqlKind.BigInt, ["int"] = SqlKind.Int, ["smallint"] = SqlKind.SmallInt, ["bit"] = SqlKind.Bit,
            ["varchar"] = SqlKind.NVarChar, ["nvarchar"] = SqlKind.NVarChar, ["decimal"] = SqlKind.Numeric, ["numeric"] = SqlKind.Numeric,
            ["money"] = SqlKind.Money, ["datetime"] = SqlKind.DateTime, ["date"] = SqlKind.Date, ["smalldatetime"] = SqlKind.SmallDateTime,
            ["time"] = SqlKind.Time,
        };

        readonly string text;
        readonly List<Token> tokens;
        int pos, statementStart;

        public SqlParser(string text)
        {
            this.text = text;
            tokens = Lex(text);
        }

        Token Peek => tokens[pos];

        public List<Statement> Script()
        {
            var list = new List<Statement>();
            while (Peek.Kind != Kind.End)
                if (!Accept(";")) list.Add(Statement());
            return list;
        }

        Statement Statement()
        {
            int start = statementStart = Peek.Start;
            Statement s = ParseStatement();
            bool atBoundary = Peek.Kind == Kind.End || Is(";") || (Peek.Kind == Kind.Word && !Peek.Quoted && Starters.Contains(Peek.Value));
            if (!atBoundary) throw NotSupported(start);
            return s;
        }

        Statement ParseStatement()
        {
            if (Accept("SELECT")) return Select();
            if (Accept("INSERT"))
            {
                Accept("INTO");
                var s = new Insert { Table = TableName() };
                s.Columns.AddRange(List(() => Name()));
                Expect("VALUES");
                s.Values.AddRange(List(Operand));
                if (s.Columns.Count != s.Values.Count) throw new SqlError(109, "There are more columns in the INSERT statement than values specified in the VALUES clause, or fewer.");
                return s;
            }
            if (Accept("UPDATE"))
            {
                var s = new Update { Table = TableName() };
                Expect("SET");
                do
                {
                    string column = ColumnName();
                    Expect("=");
                    s.Set.Add((column, Operand()));
                } while (Accept(","));
                if (Accept("WHERE")) s.Where = Condition();
                return s;
            }
            if (Accept("DELETE"))
            {
                Accept("FROM");
                return new Delete { Table = TableName(), Where = Accept("WHERE") ? Condition() : null };
            }
            if (Accept("IF"))
                return new If { Condition = Condition(), Then = Statement(), Else = Accept("ELSE") ? Statement() : null };
            if (Is("BEGIN") && !new[] { "TRAN", "TRANSACTION", "TRY", "CATCH" }.Any(w => string.Equals(tokens[pos + 1].Value, w, StringComparison.OrdinalIgnoreCase)))
            {
                pos++;
                var block = new Block();
                while (!Accept("END"))
                    if (!Accept(";")) block.Statements.Add(Statement());
                return block;
            }
            if (Accept("CREATE"))
            {
                Expect("TABLE");
                var s = new CreateTable { Table = TableName() };
                s.Columns.AddRange(List(ColumnDefinition));
                return s;
            }
            if (Accept("USE")) return new Use { Database = Name() };
            throw NotSupported(statementStart);
        }

        Select Select()
        {
            var s = new Select();
            if (Accept("TOP"))
            {
                bool parenthesis = Accept("(");
                s.Top = (int)Number();
                if (parenthesis) Expect(")");
            }
            if (Accept("*")) s.Items = null;
            else if (Is("COUNT") && tokens[pos + 1].Value == "(")
            {
                pos++;
                Expect("(");
                Expect("*");
                Expect(")");
                s.Count = true;
            }
            else
            {
                s.Items = new List<Operand>();
                do s.Items.Add(Operand()); while (Accept(","));
            }
            if (Accept("FROM"))
            {
                s.Table = TableName();
                if (Is("(")) throw NotSupported(statementStart);
                Accept("AS");
                if (Peek.Kind == Kind.Word && (Peek.Quoted || !Reserved.Contains(Peek.Value))) pos++;
            }
            if (Accept("WHERE")) s.Where = Condition();
            if (Accept("ORDER"))
            {
                Expect("BY");
                do
                {
                    string column = ColumnName();
                    bool descending = Accept("DESC");
                    if (!descending) Accept("ASC");
                    s.Order.Add((column, descending));
                } while (Accept(","));
            }
            return s;
        }

        Condition Condition()
        {
            var terms = new List<Condition> { Term() };
            while (Accept("AND")) terms.Add(Term());
            return terms.Count == 1 ? terms[0] : new And { Terms = terms };
        }

        Condition Term()
        {
            if (Accept("("))
            {
                var inner = Condition();
                Expect(")");
                return inner;
            }
            bool not = Accept("NOT");
            if (Accept("EXISTS"))
            {
                Expect("(");
                Expect("SELECT");
                var query = Select();
                Expect(")");
                return new Exists { Query = query, Not = not };
            }
            if (not) throw NotSupported(statementStart);
            var left = Operand();
            Expect("=");
            return new Equal { Left = left, Right = Operand() };
        }

        Operand Operand()
        {
            Token t = tokens[pos++];
            if (t.Kind == Kind.Variable && t.Value.StartsWith("@@"))
                return string.Equals(t.Value, "@@SPID", StringComparison.OrdinalIgnoreCase) ? new Spid() : throw NotSupported(statementStart);
            if (t.Kind == Kind.Variable) return new ParamRef { Name = t.Value };
            if (t.Kind == Kind.Text) return new Literal { Value = t.Value };
            if (t.Kind == Kind.Number || (t.Kind == Kind.Symbol && t.Value == "-" && Peek.Kind == Kind.Number))
            {
                if (t.Kind == Kind.Number) pos--;
                bool integer = !Peek.Value.Contains(".");
                decimal n = Number() * (t.Kind == Kind.Number ? 1 : -1);
                return new Literal { Value = !integer ? n : n >= int.MinValue && n <= int.MaxValue ? (int)n : (object)(long)n };
            }
            if (t.Kind == Kind.Word && !t.Quoted && string.Equals(t.Value, "NULL", StringComparison.OrdinalIgnoreCase)) return new Literal();
            if (t.Kind == Kind.Word && !t.Quoted && string.Equals(t.Value, "GETDATE", StringComparison.OrdinalIgnoreCase))
            {
                Expect("(");
                Expect(")");
                return new Now();
            }
            if (t.Kind == Kind.Word && !Is("("))
                return new ColumnRef { Name = Accept(".") ? Name() : t.Value };
            throw NotSupported(statementStart);
        }

        Column ColumnDefinition()
        {
            var c = new Column { Name = Name(), Declared = true };
            if (!TypeNames.TryGetValue(Name(), out var kind)) throw NotSupported(statementStart);
            c.Kind = kind;
            if (kind == SqlKind.Numeric) c.Precision = 18;
            if (Accept("("))
            {
                if (!Accept("MAX"))
                {
                    decimal size = Number();
                    decimal scale = Accept(",") ? Number() : 0;
                    if (kind == SqlKind.Numeric) { c.Precision = (byte)size; c.Scale = (byte)scale; }
                }
                Expect(")");
            }
            while (true)
            {
                if (Accept("IDENTITY"))
                {
                    c.Identity = true;
                    if (Accept("(")) { Number(); Expect(","); Number(); Expect(")"); }
                }
                else if (Accept("NOT")) Expect("NULL");
                else if (Accept("NULL")) { }
                else if (Accept("DEFAULT"))
                {
                    int parentheses = 0;
                    while (Accept("(")) parentheses++;
                    var value = Operand().Bind(null, null);
                    while (parentheses-- > 0) Expect(")");
                    c.Default = () => value(null);
                }
                else return c;
            }
        }

        List<T> List<T>(Func<T> item)
        {
            var items = new List<T>();
            Expect("(");
            do items.Add(item()); while (Accept(","));
            Expect(")");
            return items;
        }

        /// <summary>[dbo.]name; another schema (sys.*) is not supported.</summary>
        string TableName()
        {
            string name = Name();
            if (Accept("."))
            {
                if (!string.Equals(name, "dbo", StringComparison.OrdinalIgnoreCase)) throw NotSupported(statementStart);
                name = Name();
            }
            return name;
        }

        /// <summary>A column name, optionally qualified by a table alias.</summary>
        string ColumnName()
        {
            string name = Name();
            return Accept(".") ? Name() : name;
        }

        string Name() => Peek.Kind == Kind.Word ? tokens[pos++].Value : throw NotSupported(statementStart);

        decimal Number() => Peek.Kind == Kind.Number ? decimal.Parse(tokens[pos++].Value, CultureInfo.InvariantCulture) : throw NotSupported(statementStart);

        bool Is(string word) => Peek.Kind == Kind.Symbol ? Peek.Value == word : Peek.Kind == Kind.Word && !Peek.Quoted && string.Equals(Peek.Value, word, StringComparison.OrdinalIgnoreCase);

        bool Accept(string word)
        {
            if (!Is(word)) return false;
            pos++;
            return true;
        }

        void Expect(string word)
        {
            if (!Accept(word)) throw NotSupported(statementStart);
        }

        SqlError NotSupported(int start)
        {
            string statement = Regex.Replace(text.Substring(start), @"\s+", " ").Trim();
            if (statement.Length > 120) statement = statement.Substring(0, 120) + "…";
            return new SqlError(50000, "Stand-in: statement not supported: " + statement);
        }

        static List<Token> Lex(string s)
        {
            var list = new List<Token>();
            int i = 0;
            while (true)
            {
                while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
                if (i + 1 < s.Length && s[i] == '-' && s[i + 1] == '-')
                {
                    while (i < s.Length && s[i] != '\n') i++;
                    continue;
                }
                var t = new Token { Start = i, Kind = Kind.End };
                list.Add(t);
                if (i >= s.Length) return list;
                char c = s[i];
                if (c == '[')
                {
                    int end = s.IndexOf(']', i);
                    if (end < 0) end = s.Length;
                    t.Kind = Kind.Word;
                    t.Quoted = true;
                    t.Value = s.Substring(i + 1, Math.Max(0, end - i - 1));
                    i = end + 1;
                }
                else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < s.Length && s[i + 1] == '\''))
                {
                    i = s.IndexOf('\'', i) + 1;
                    var value = new StringBuilder();
                    for (; i < s.Length && (s[i] != '\'' || (i + 1 < s.Length && s[i + 1] == '\'')); i++)
                        value.Append(s[i] == '\'' ? s[i++] : s[i]);
                    t.Kind = Kind.Text;
                    t.Value = value.ToString();
                    i++;
                }
                else
                {
                    int end = i + 1;
                    if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
                    {
                        while (end < s.Length && (char.IsLetterOrDigit(s[end]) || s[end] == '_' || s[end] == '@' || s[end] == '#' || s[end] == '$')) end++;
                        t.Kind = c == '@' ? Kind.Variable : Kind.Word;
                    }
                    else if (char.IsDigit(c))
                    {
                        while (end < s.Length && (char.IsDigit(s[end]) || s[end] == '.')) end++;
                        t.Kind = Kind.Number;
                    }
                    else
                    {
                        if (end < s.Length && (s.Substring(i, 2) == "<>" || s.Substring(i, 2) == "<=" || s.Substring(i, 2) == ">=" || s.Substring(i, 2) == "!=")) end++;
                        t.Kind = Kind.Symbol;
                    }
                    t.Value = s.Substring(i, end - i);
                    i = end;
                }
            }
        }
    }
}
