// Stand-in for Microsoft SQL Server (TDS 7.4) for the sBiznes data-access code, not a database engine.
// SQL types: TYPE_INFO as sent by the client (kept byte for byte, so outputs come back typed exactly as
// requested), the values of those types on the wire, and the conversions and comparisons of stored values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>The SQL type of a stored column; each maps to one CLR type (bigint to long, bit to bool, …).</summary>
    enum SqlKind { TinyInt, SmallInt, Int, BigInt, Bit, Numeric, Money, SmallDateTime, DateTime, Date, Time, NVarChar, VarBinary }

    sealed class SqlType
    {
        const byte IntN = 0x26, BitN = 0x68, DecimalN = 0x6A, NumericN = 0x6C, MoneyN = 0x6E, DateTimeN = 0x6F, DateN = 0x28, TimeN = 0x29,
            BigVarBinary = 0xA5, BigVarChar = 0xA7, BigBinary = 0xAD, BigChar = 0xAF, NVarChar = 0xE7, NChar = 0xEF, Tvp = 0xF3;

        static readonly Encoding Cp1250 = Encoding.GetEncoding(1250);
        static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        static readonly DateTime Epoch1900 = new DateTime(1900, 1, 1);

        static readonly Dictionary<SqlKind, byte[]> FixedTypes = new Dictionary<SqlKind, byte[]>
        {
            [SqlKind.TinyInt] = new byte[] { IntN, 1 }, [SqlKind.SmallInt] = new byte[] { IntN, 2 },
            [SqlKind.Int] = new byte[] { IntN, 4 }, [SqlKind.BigInt] = new byte[] { IntN, 8 },
            [SqlKind.Bit] = new byte[] { BitN, 1 }, [SqlKind.Money] = new byte[] { MoneyN, 8 },
            [SqlKind.SmallDateTime] = new byte[] { DateTimeN, 4 }, [SqlKind.DateTime] = new byte[] { DateTimeN, 8 },
            [SqlKind.Date] = new byte[] { DateN }, [SqlKind.Time] = new byte[] { TimeN, 7 },
        };

        byte token;
        int size;
        byte scale;

        /// <summary>The exact TYPE_INFO bytes.</summary>
        public byte[] Raw { get; private set; }

        bool IsVariable => token == NVarChar || token == NChar || token == BigVarChar || token == BigChar || token == BigVarBinary || token == BigBinary;
        bool IsPlp => IsVariable && size == 0xFFFF;

        /// <summary>Kind of a value sent with this type; null for a table-valued parameter.</summary>
        public SqlKind? Kind
        {
            get
            {
                switch (token)
                {
                    case IntN: return size == 1 ? SqlKind.TinyInt : size == 2 ? SqlKind.SmallInt : size == 4 ? SqlKind.Int : SqlKind.BigInt;
                    case BitN: return SqlKind.Bit;
                    case DecimalN: case NumericN: return SqlKind.Numeric;
                    case MoneyN: return SqlKind.Money;
                    case DateTimeN: return size == 4 ? SqlKind.SmallDateTime : SqlKind.DateTime;
                    case DateN: return SqlKind.Date;
                    case TimeN: return SqlKind.Time;
                    case BigVarBinary: case BigBinary: return SqlKind.VarBinary;
                    case Tvp: return null;
                    default: return SqlKind.NVarChar;
                }
            }
        }

        public static SqlType Read(WireReader r)
        {
            int start = r.Position;
            var t = new SqlType { token = r.U8() };
            switch (t.token)
            {
                case IntN: case BitN: case MoneyN: case DateTimeN: t.size = r.U8(); break;
                case DecimalN: case NumericN: t.size = r.U8(); r.U8(); t.scale = r.U8(); break;
                case DateN: break;
                case TimeN: t.scale = r.U8(); break;
                case NVarChar: case NChar: case BigVarChar: case BigChar: t.size = r.U16(); r.Bytes(5); break;
                case BigVarBinary: case BigBinary: t.size = r.U16(); break;
                case Tvp: r.BVarChar(); r.BVarChar(); r.BVarChar(); break;
                default: throw new InvalidDataException("TYPE_INFO 0x" + t.token.ToString("x2") + " is not one the sBiznes code sends");
            }
            t.Raw = r.Since(start);
            return t;
        }

        /// <summary>Type of a result column: nvarchar and varbinary grow to max only for values that need it; numeric scale is the largest seen.</summary>
        public static SqlType For(Column column, IEnumerable<object> values)
        {
            SqlKind kind = column.Kind ?? SqlKind.NVarChar;
            byte[] raw;
            if (kind == SqlKind.Numeric)
                raw = new byte[] { NumericN, 17, column.Precision, (byte)values.OfType<decimal>().Select(ScaleOf).Concat(new[] { (int)column.Scale }).Max() };
            else if (kind == SqlKind.NVarChar)
                raw = new byte[] { NVarChar, 0x40, 0x1F }.Concat(Tds.Collation).ToArray();
            else if (kind == SqlKind.VarBinary)
                raw = new byte[] { BigVarBinary, 0x40, 0x1F };
            else
                raw = FixedTypes[kind];
            if ((kind == SqlKind.NVarChar && values.OfType<string>().Any(s => s.Length > 4000)) || (kind == SqlKind.VarBinary && values.OfType<byte[]>().Any(b => b.Length > 8000)))
                raw[1] = raw[2] = 0xFF;
            return Read(new WireReader(raw));
        }

        public object ReadValue(WireReader r)
        {
            if (token == Tvp) return ReadTableValue(r);
            byte[] b;
            if (IsPlp) b = r.Plp();
            else if (IsVariable) { int length = r.U16(); b = length == 0xFFFF ? null : r.Bytes(length); }
            else { int length = r.U8(); b = length == 0 ? null : r.Bytes(length); }
            if (b == null) return null;
            switch (token)
            {
                case IntN: return b.Length == 1 ? b[0] : b.Length == 2 ? BitConverter.ToInt16(b, 0) : b.Length == 4 ? BitConverter.ToInt32(b, 0) : (object)BitConverter.ToInt64(b, 0);
                case BitN: return b[0] != 0;
                case DecimalN: case NumericN:
                    var magnitude = new byte[16];
                    Buffer.BlockCopy(b, 1, magnitude, 0, b.Length - 1);
                    return new decimal(BitConverter.ToInt32(magnitude, 0), BitConverter.ToInt32(magnitude, 4), BitConverter.ToInt32(magnitude, 8), b[0] == 0, scale);
                case MoneyN: return (b.Length == 4 ? BitConverter.ToInt32(b, 0) : ((long)BitConverter.ToInt32(b, 0) << 32) | BitConverter.ToUInt32(b, 4)) / 10000m;
                case DateTimeN:
                    return b.Length == 4
                        ? Epoch1900.AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2))
                        : Epoch1900.AddDays(BitConverter.ToInt32(b, 0)).AddTicks((long)Math.Round(BitConverter.ToUInt32(b, 4) * (double)TimeSpan.TicksPerSecond / 300));
                case DateN: return DateTime.MinValue.AddDays(b[0] | b[1] << 8 | b[2] << 16);
                case TimeN: return TimeSpan.FromTicks(LittleEndian(b) * Pow10(7 - scale));
                case NVarChar: case NChar: return Encoding.Unicode.GetString(b);
                case BigVarChar: case BigChar: return Cp1250.GetString(b);
                default: return b;
            }
        }

        /// <summary>Rows of a table-valued parameter; columns flagged fDefault (0x0200) have no value in them. Null for a NULL TVP.</summary>
        static List<object[]> ReadTableValue(WireReader r)
        {
            int count = r.U16();
            var columns = new List<SqlType>();
            var absent = new List<bool>();
            for (int i = 0; count != 0xFFFF && i < count; i++)
            {
                r.I32();
                absent.Add((r.U16() & 0x0200) != 0);
                columns.Add(Read(r));
                r.BVarChar();
            }
            if (r.U8() != 0) throw new InvalidDataException("TVP ordering metadata is not one the sBiznes code sends");
            var rows = new List<object[]>();
            while (r.U8() == 0x01)
            {
                var row = new object[columns.Count];
                for (int i = 0; i < row.Length; i++) row[i] = absent[i] ? null : columns[i].ReadValue(r);
                rows.Add(row);
            }
            return count == 0xFFFF ? null : rows;
        }

        public void WriteValue(TdsWriter w, object value)
        {
            if (value is DBNull) value = null;
            if (IsVariable)
            {
                byte[] bytes = value == null ? null : token == BigVarBinary || token == BigBinary ? (byte[])value
                    : (token == BigVarChar || token == BigChar ? Cp1250 : Encoding.Unicode).GetBytes(ToText(value));
                if (IsPlp) w.Plp(bytes);
                else if (bytes == null) w.Write((ushort)0xFFFF);
                else
                {
                    if (bytes.Length > size) Array.Resize(ref bytes, size);
                    w.Write((ushort)bytes.Length);
                    w.Write(bytes);
                }
                return;
            }
            if (value == null) { w.Write((byte)0); return; }
            byte[] b = Encode(value);
            w.Write((byte)b.Length);
            w.Write(b);
        }

        byte[] Encode(object value)
        {
            switch (token)
            {
                case IntN:
                    return size == 1 ? new[] { Convert.ToByte(value, Invariant) } : size == 2 ? BitConverter.GetBytes(Convert.ToInt16(value, Invariant))
                        : size == 4 ? BitConverter.GetBytes(Convert.ToInt32(value, Invariant)) : BitConverter.GetBytes(Convert.ToInt64(value, Invariant));
                case BitN: return new[] { (byte)(ToDecimal(value) != 0 ? 1 : 0) };
                case DecimalN: case NumericN:
                    decimal d = ToDecimal(value);
                    int[] bits = decimal.GetBits(Math.Round(d, Math.Min((int)scale, 28), MidpointRounding.AwayFromZero));
                    decimal mantissa = new decimal(bits[0], bits[1], bits[2], false, 0);
                    for (int s = ScaleOf(bits); s < scale; s++) mantissa *= 10;
                    bits = decimal.GetBits(mantissa);
                    return new[] { (byte)(d < 0 ? 0 : 1) }.Concat(new[] { bits[0], bits[1], bits[2], 0 }.SelectMany(BitConverter.GetBytes)).ToArray();
                case MoneyN:
                    long money = (long)Math.Round(ToDecimal(value) * 10000, MidpointRounding.AwayFromZero);
                    return size == 4 ? BitConverter.GetBytes((int)money) : BitConverter.GetBytes((int)(money >> 32)).Concat(BitConverter.GetBytes((uint)money)).ToArray();
                case DateTimeN:
                    DateTime t = Convert.ToDateTime(value, Invariant);
                    int days = (t.Date - Epoch1900).Days;
                    if (size == 4) return BitConverter.GetBytes((ushort)days).Concat(BitConverter.GetBytes((ushort)Math.Round(t.TimeOfDay.TotalMinutes))).ToArray();
                    return BitConverter.GetBytes(days).Concat(BitConverter.GetBytes((uint)Math.Round(t.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond))).ToArray();
                case DateN: return BitConverter.GetBytes((Convert.ToDateTime(value, Invariant).Date - DateTime.MinValue).Days).Take(3).ToArray();
                case TimeN:
                    long units = ((TimeSpan)Coerce(value, SqlKind.Time, "")).Ticks / Pow10(7 - scale);
                    return BitConverter.GetBytes(units).Take(scale <= 2 ? 3 : scale <= 4 ? 4 : 5).ToArray();
                default: throw new InvalidDataException("no encoding for TYPE_INFO 0x" + token.ToString("x2"));
            }
        }

        /// <summary>Converts a value to the CLR type of <paramref name="kind"/> as SQL Server converts implicitly; NULL stays null.</summary>
        public static object Coerce(object value, SqlKind kind, string column)
        {
            if (value == null || value is DBNull) return null;
            try
            {
                if (value is string s && kind <= SqlKind.Money) value = decimal.Parse(s, NumberStyles.Number, Invariant);
                switch (kind)
                {
                    case SqlKind.TinyInt: return Convert.ToByte(value, Invariant);
                    case SqlKind.SmallInt: return Convert.ToInt16(value, Invariant);
                    case SqlKind.Int: return Convert.ToInt32(value, Invariant);
                    case SqlKind.BigInt: return Convert.ToInt64(value, Invariant);
                    case SqlKind.Bit: return ToDecimal(value) != 0;
                    case SqlKind.Numeric: case SqlKind.Money: return ToDecimal(value);
                    case SqlKind.Date: return Convert.ToDateTime(value, Invariant).Date;
                    case SqlKind.SmallDateTime: case SqlKind.DateTime: return Convert.ToDateTime(value, Invariant);
                    case SqlKind.Time: return value is TimeSpan ? value : TimeSpan.Parse(ToText(value), Invariant);
                    case SqlKind.NVarChar: return ToText(value);
                    default: return (byte[])value;
                }
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                throw new SqlError(245, $"Conversion failed when converting the value '{ToText(value)}' to data type {kind} (column '{column}').");
            }
        }

        /// <summary>Kind of a literal or a computed value.</summary>
        public static SqlKind KindOf(object value)
        {
            switch (value)
            {
                case long _: return SqlKind.BigInt;
                case int _: return SqlKind.Int;
                case short _: return SqlKind.SmallInt;
                case byte _: return SqlKind.TinyInt;
                case bool _: return SqlKind.Bit;
                case decimal _: return SqlKind.Numeric;
                case DateTime _: return SqlKind.DateTime;
                case TimeSpan _: return SqlKind.Time;
                case byte[] _: return SqlKind.VarBinary;
                default: return SqlKind.NVarChar;
            }
        }

        /// <summary>Order of two values as SQL Server compares them: numbers (bit included) by value, text case-insensitively; NULL first.</summary>
        public static int Compare(object a, object b)
        {
            if (a == null || b == null) return (a == null ? 0 : 1) - (b == null ? 0 : 1);
            try
            {
                if (IsNumber(a) || IsNumber(b)) return ToDecimal(a).CompareTo(ToDecimal(b));
                if (a is string || b is string) return string.Compare(ToText(a), ToText(b), true, Invariant);
                if (a is byte[] x && b is byte[] y) return StructuralComparisons.StructuralComparer.Compare(x, y);
                return Comparer.Default.Compare(a, b);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is ArgumentException)
            {
                throw new SqlError(245, $"Conversion failed when comparing '{ToText(a)}' with '{ToText(b)}'.");
            }
        }

        /// <summary>SQL equality: never true for NULL.</summary>
        public static bool Same(object a, object b) => a != null && b != null && Compare(a, b) == 0;

        /// <summary>0, false, an empty string or NULL: the values a list filter ignores and an id that asks for a new row.</summary>
        public static bool IsEmpty(object value) => value == null || (value is string s ? s.Length == 0 : IsNumber(value) && ToDecimal(value) == 0);

        public static int ScaleOf(decimal d) => ScaleOf(decimal.GetBits(d));

        static int ScaleOf(int[] bits) => (bits[3] >> 16) & 0xFF;
        static bool IsNumber(object v) => v is bool || v is byte || v is short || v is int || v is long || v is decimal;
        static decimal ToDecimal(object v) => v is bool b ? (b ? 1 : 0) : v is string s ? decimal.Parse(s, NumberStyles.Number, Invariant) : Convert.ToDecimal(v, Invariant);
        static string ToText(object v) => v is bool b ? (b ? "1" : "0") : Convert.ToString(v, Invariant);
        static long Pow10(int n) => n <= 0 ? 1 : 10 * Pow10(n - 1);
        static long LittleEndian(byte[] b) => b.Reverse().Aggregate(0L, (v, x) => (v << 8) | x);
    }

    /// <summary>One RPC parameter: name with '@', status (0x01 output, 0x02 C# null), type as sent, decoded value (null for NULL).</summary>
    sealed class Param
    {
        public string Name;
        public byte Status;
        public SqlType Type;
        public object Value;

        public bool IsOutput => (Status & 0x01) != 0;
        public bool IsTableValue => Type.Kind == null;
        public string Column => Name.TrimStart('@');

        public static Param Read(WireReader r)
        {
            var p = new Param { Name = r.BVarChar(), Status = r.U8(), Type = SqlType.Read(r) };
            p.Value = p.Type.ReadValue(r);
            return p;
        }
    }
}
