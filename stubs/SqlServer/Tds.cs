// Stand-in for Microsoft SQL Server (TDS 7.4) for the sBiznes data-access code, not a database engine.
// TDS framing: messages cut into packets, and the little-endian reader and writer of their contents
// (MS-TDS 2.2.3 and 2.2.7).
using System;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>Message types, token codes and constants of TDS 7.4 used here.</summary>
    static class Tds
    {
        public const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, TransMgr = 0x0E, Login7 = 0x10, PreLogin = 0x12;
        public const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
        public const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
        public const ushort CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5;
        public const int PacketSize = 4096;

        /// <summary>Polish_CI_AS (LCID 0x0415, code page 1250), announced at login and copied by the client into its varchar types.</summary>
        public static readonly byte[] Collation = { 0x15, 0x04, 0xD0, 0x00, 0x00 };

        /// <summary>PRELOGIN reply: VERSION 15.0.2000, ENCRYPTION 0x02 (not supported, so LOGIN7 comes in clear), INSTOPT, THREADID, MARS.</summary>
        public static readonly byte[] PreLoginReply =
        {
            0x00, 0x00, 0x1A, 0x00, 0x06, 0x01, 0x00, 0x20, 0x00, 0x01, 0x02, 0x00, 0x21, 0x00, 0x01,
            0x03, 0x00, 0x22, 0x00, 0x00, 0x04, 0x00, 0x22, 0x00, 0x01, 0xFF,
            0x0F, 0x00, 0x07, 0xD0, 0x00, 0x00, 0x02, 0x00, 0x00,
        };

        /// <summary>Reads one message: packets joined until the one flagged end-of-message. Null when the client has gone.</summary>
        public static byte[] ReadMessage(Stream stream, out byte type)
        {
            var message = new MemoryStream();
            var header = new byte[8];
            while (true)
            {
                type = 0;
                if (!ReadFully(stream, header)) return null;
                type = header[0];
                var body = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadFully(stream, body)) return null;
                message.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0) return message.ToArray();
            }
        }

        public static void WriteMessage(Stream stream, byte[] data, short spid)
        {
            int offset = 0;
            byte packetId = 1;
            do
            {
                int length = Math.Min(PacketSize - 8, data.Length - offset);
                bool last = offset + length == data.Length;
                var packet = new byte[length + 8];
                packet[0] = Reply;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)(packet.Length >> 8);
                packet[3] = (byte)packet.Length;
                packet[4] = (byte)(spid >> 8);
                packet[5] = (byte)spid;
                packet[6] = packetId++;
                Buffer.BlockCopy(data, offset, packet, 8, length);
                stream.Write(packet, 0, packet.Length);
                offset += length;
            } while (offset < data.Length);
            stream.Flush();
        }

        static bool ReadFully(Stream stream, byte[] buffer)
        {
            for (int read = 0, n; read < buffer.Length; read += n)
                if ((n = stream.Read(buffer, read, buffer.Length - read)) <= 0) return false;
            return true;
        }
    }

    /// <summary>Reads the little-endian fields of a request.</summary>
    sealed class WireReader
    {
        readonly byte[] data;

        public WireReader(byte[] data) { this.data = data; }

        public int Position { get; set; }
        public bool AtEnd => Position >= data.Length;

        public byte U8() => data[Position++];
        public ushort U16() { var v = BitConverter.ToUInt16(data, Position); Position += 2; return v; }
        public int I32() { var v = BitConverter.ToInt32(data, Position); Position += 4; return v; }
        public long I64() { var v = BitConverter.ToInt64(data, Position); Position += 8; return v; }

        public byte[] Bytes(int count)
        {
            if (count < 0 || Position + count > data.Length) throw new InvalidDataException("request shorter than its fields");
            var bytes = new byte[count];
            Buffer.BlockCopy(data, Position, bytes, 0, count);
            Position += count;
            return bytes;
        }

        /// <summary>The bytes read since <paramref name="start"/>.</summary>
        public byte[] Since(int start)
        {
            int end = Position;
            Position = start;
            return Bytes(end - start);
        }

        public string Chars(int count) => Encoding.Unicode.GetString(Bytes(count * 2));
        public string BVarChar() => Chars(U8());
        public string RestAsText() => Chars((data.Length - Position) / 2);

        /// <summary>PLP value: total length (all ones for NULL), then chunks until a zero-length one.</summary>
        public byte[] Plp()
        {
            if (I64() == -1) return null;
            var value = new MemoryStream();
            for (int chunk; (chunk = I32()) != 0;) value.Write(Bytes(chunk), 0, chunk);
            return value.ToArray();
        }

        /// <summary>ALL_HEADERS before every SQLBatch, RPC and TransMgr request; the transaction descriptor in it is not needed.</summary>
        public void SkipAllHeaders() => Position += I32();
    }

    /// <summary>Writes tokens of a reply into memory; the session sends it as one message.</summary>
    sealed class TdsWriter : BinaryWriter
    {
        public TdsWriter() : base(new MemoryStream()) { }

        public byte[] ToArray() { Flush(); return ((MemoryStream)BaseStream).ToArray(); }

        public void BVarChar(string s) { Write((byte)s.Length); Write(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { Write((ushort)s.Length); Write(Encoding.Unicode.GetBytes(s)); }
        public void BVarByte(byte[] b) { Write((byte)b.Length); Write(b); }

        public void Plp(byte[] value)
        {
            if (value == null) { Write(-1L); return; }
            Write((long)value.Length);
            if (value.Length > 0) { Write(value.Length); Write(value); }
            Write(0);
        }

        /// <summary>Writes what <paramref name="body"/> writes only once it has all been written, so a failure leaves no half token.</summary>
        public void Whole(Action<TdsWriter> body)
        {
            var part = new TdsWriter();
            body(part);
            Write(part.ToArray());
        }

        /// <summary>A token whose body is preceded by its length (ENVCHANGE, LOGINACK, ERROR).</summary>
        public void Sized(byte token, Action<TdsWriter> body)
        {
            var part = new TdsWriter();
            body(part);
            var bytes = part.ToArray();
            Write(token);
            Write((ushort)bytes.Length);
            Write(bytes);
        }

        public void EnvChange(byte type, Action<TdsWriter> newAndOldValue) => Sized(0xE3, w => { w.Write(type); newAndOldValue(w); });

        public void Done(byte token, ushort status, ushort command, long count)
        {
            Write(token);
            Write(status);
            Write(command);
            Write(count);
        }

        public void Error(int number, string message, string procedure) => Sized(0xAA, w =>
        {
            w.Write(number);
            w.Write((byte)1);
            w.Write((byte)16);
            w.UsVarChar(message);
            w.BVarChar("SqlServerStandIn");
            w.BVarChar(procedure);
            w.Write(1);
        });

        public void ReturnStatus(int status) { Write((byte)0x79); Write(status); }

        /// <summary>RETURNVALUE of an output parameter, typed by the request's own TYPE_INFO bytes.</summary>
        public void ReturnValue(int ordinal, Param p, object value) => Whole(w =>
        {
            w.Write((byte)0xAC);
            w.Write((ushort)ordinal);
            w.BVarChar(p.Name);
            w.Write((byte)0x01);
            w.Write(0);
            w.Write((ushort)0);
            w.Write(p.Type.Raw);
            p.Type.WriteValue(w, value);
        });

        /// <summary>COLMETADATA (every column flagged nullable: the client reads nullable types wrongly otherwise) and the ROWs.</summary>
        public void Result(ResultSet result) => Whole(w =>
        {
            w.Write((byte)0x81);
            w.Write((ushort)result.Names.Count);
            for (int i = 0; i < result.Names.Count; i++)
            {
                w.Write(0);
                w.Write((ushort)0x0001);
                w.Write(result.Types[i].Raw);
                w.BVarChar(result.Names[i]);
            }
            foreach (var row in result.Rows)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < row.Length; i++) result.Types[i].WriteValue(w, row[i]);
            }
        });
    }
}
