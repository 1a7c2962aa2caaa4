// Stand-in for Microsoft SQL Server (TDS 7.4) for the sBiznes data-access code, not a database engine.
// One client connection: PRELOGIN, LOGIN7, then SQL batches, RPCs, transaction requests and attentions,
// each answered by one reply message. Per connection: a SPID, the current database and the open transaction.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;

namespace SqlServerStandIn
{
    sealed class Session
    {
        readonly StandInServer server;
        readonly TcpClient client;
        Database snapshot;
        string snapshotDatabase;
        long transaction;

        public readonly short Spid;
        public string DatabaseName = "master";
        public string AppName = "";

        public Session(StandInServer server, TcpClient client, short spid)
        {
            this.server = server;
            this.client = client;
            Spid = spid;
        }

        public Store Store => server.Store;
        public Database Database => Store.Get(DatabaseName);

        public void Close() => client.Close();

        public void Run()
        {
            try
            {
                var stream = client.GetStream();
                for (byte[] message; (message = Tds.ReadMessage(stream, out byte type)) != null;)
                    Tds.WriteMessage(stream, Reply(type, message), Spid);
            }
            catch (Exception) { } // a client that has gone or breaks the protocol is disconnected
            finally
            {
                lock (Store.Sync)
                {
                    if (snapshot != null) Store.Put(snapshotDatabase, snapshot);
                    Store.ReleaseLocks(this);
                }
                client.Close();
                server.Forget(this);
            }
        }

        byte[] Reply(byte type, byte[] message)
        {
            var w = new TdsWriter();
            switch (type)
            {
                case Tds.PreLogin: w.Write(Tds.PreLoginReply); break;
                case Tds.Login7: Login(new WireReader(message), w); break;
                case Tds.SqlBatch: Execute(w, Tds.Done, "", ctx => Batch(ctx, message)); break;
                case Tds.Rpc: Execute(w, Tds.DoneProc, "", ctx => Rpc(ctx, message)); break;
                case Tds.TransMgr: lock (Store.Sync) Transaction(new WireReader(message), w); break;
                case Tds.Attention: w.Done(Tds.Done, Tds.DoneAttn, 0, 0); break;
                default: throw new InvalidDataException("unexpected TDS message type 0x" + type.ToString("x2"));
            }
            return w.ToArray();
        }

        /// <summary>LOGIN7: any user, password and database are accepted; the database (field 8) and app name (field 3) are kept.</summary>
        void Login(WireReader r, TdsWriter w)
        {
            string Field(int index)
            {
                r.Position = 36 + 4 * index;
                int offset = r.U16(), length = r.U16();
                r.Position = offset;
                return r.Chars(length);
            }
            AppName = Field(3);
            if (Field(8) != "") DatabaseName = Field(8);
            w.EnvChange(1, x => { x.BVarChar(DatabaseName); x.BVarChar("master"); });
            w.EnvChange(7, x => { x.BVarByte(Tds.Collation); x.Write((byte)0); });
            w.Sized(0xAD, x =>
            {
                x.Write((byte)1);
                x.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                x.BVarChar("Microsoft SQL Server");
                x.Write(new byte[] { 0x0F, 0x00, 0x07, 0xD0 });
            });
            w.EnvChange(4, x => { x.BVarChar(Tds.PacketSize.ToString()); x.BVarChar(Tds.PacketSize.ToString()); });
            w.Done(Tds.Done, 0, 0, 0);
        }

        /// <summary>Runs a request under the store's lock; a failure becomes an ERROR token and a DONE with the error bit.</summary>
        void Execute(TdsWriter w, byte doneToken, string procedure, Action<Context> request)
        {
            try
            {
                lock (Store.Sync) request(new Context(this, w, doneToken != Tds.Done));
                w.Done(doneToken, 0, 0, 0);
            }
            catch (Exception e) when (!(e is IOException))
            {
                w.Error(e is SqlError se ? se.Number : 50000, e is SqlError ? e.Message : "Stand-in: " + e.Message, procedure);
                w.Done(doneToken, Tds.DoneError, 0, 0);
            }
        }

        static void Batch(Context ctx, byte[] message)
        {
            var r = new WireReader(message);
            r.SkipAllHeaders();
            Sql.Run(ctx, r.RestAsText(), new Param[0]);
        }

        /// <summary>RPC: a procedure by name, or ProcID 10 = sp_executesql (statement, declarations, then the named parameters).</summary>
        static void Rpc(Context ctx, byte[] message)
        {
            var r = new WireReader(message);
            r.SkipAllHeaders();
            int nameLength = r.U16();
            int procId = nameLength == 0xFFFF ? r.U16() : 0;
            string name = nameLength == 0xFFFF ? "" : r.Chars(nameLength);
            r.U16();
            var parameters = new List<Param>();
            while (!r.AtEnd) parameters.Add(Param.Read(r));
            if (procId == 10)
            {
                Sql.Run(ctx, (string)parameters[0].Value, parameters.Skip(2));
                ctx.Out.ReturnStatus(0);
            }
            else if (procId != 0) throw new SqlError(2812, $"Stand-in: system procedure with ProcID {procId} is not supported.");
            else Procedures.Call(ctx, name, parameters);
        }

        /// <summary>TransMgr: BEGIN (5) takes a copy of the current database, ROLLBACK (8) puts it back, COMMIT (7) drops it.</summary>
        void Transaction(WireReader r, TdsWriter w)
        {
            r.SkipAllHeaders();
            int request = r.U16();
            byte[] descriptor = BitConverter.GetBytes(transaction);
            if (request == 5)
            {
                snapshot = Database.Copy();
                snapshotDatabase = DatabaseName;
                transaction = ++Store.LastTransaction;
                w.EnvChange(8, x => { x.BVarByte(BitConverter.GetBytes(transaction)); x.Write((byte)0); });
            }
            else if ((request == 7 || request == 8) && snapshot != null)
            {
                if (request == 8) Store.Put(snapshotDatabase, snapshot);
                snapshot = null;
                w.EnvChange((byte)(request == 7 ? 9 : 10), x => { x.Write((byte)0); x.BVarByte(descriptor); });
            }
            w.Done(Tds.Done, 0, 0, 0);
        }
    }

    /// <summary>What a statement or procedure runs with: the session, its parameters, and the reply being written.</summary>
    sealed class Context
    {
        public readonly Session Session;
        public readonly TdsWriter Out;
        readonly bool inProcedure;
        public readonly Dictionary<string, Param> Params = new Dictionary<string, Param>(StringComparer.OrdinalIgnoreCase);

        public Context(Session session, TdsWriter output, bool inProcedure)
        {
            Session = session;
            Out = output;
            this.inProcedure = inProcedure;
        }

        public Database Db => Session.Database;

        /// <summary>End of one statement: DONE in a batch, DONEINPROC in an RPC; with a row count when there is one.</summary>
        public void Done(ushort command, long? count) =>
            Out.Done(inProcedure ? Tds.DoneInProc : Tds.Done, (ushort)(Tds.DoneMore | (count.HasValue ? Tds.DoneCount : 0)), command, count ?? 0);

        public void Result(ResultSet result)
        {
            Out.Result(result);
            Done(Tds.CmdSelect, result.Rows.Count);
        }
    }
}
