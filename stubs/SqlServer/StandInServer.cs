// Stand-in for Microsoft SQL Server (TDS 7.4) for the sBiznes data-access code, not a database engine.
// It lets the project's data-access code run against a server that keeps what calls send, so that what
// one call stores the next reads back. It never makes up values: procedures are served by naming
// convention (Procedures.cs) and text SQL by a small interpreter of single-table statements (Sql*.cs).
// Listens on 127.0.0.1 only, on the port given (0 = any free port). Run `mono SqlServer.exe PORT`, or
// start it in-process: new StandInServer(0).Start(), then read Port.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    public sealed class StandInServer : IDisposable
    {
        readonly TcpListener listener;
        readonly List<Session> sessions = new List<Session>();
        int lastSpid = 50;

        internal readonly Store Store = new Store();

        public StandInServer(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        /// <summary>The port listened on; after <see cref="Start"/> the one chosen when 0 was asked for.</summary>
        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public void Start()
        {
            listener.Start();
            new Thread(AcceptClients) { IsBackground = true, Name = "SqlServerStandIn" }.Start();
        }

        public void Stop()
        {
            listener.Stop();
            lock (sessions) sessions.ForEach(s => s.Close());
        }

        public void Dispose() => Stop();

        internal void Forget(Session session)
        {
            lock (sessions) sessions.Remove(session);
        }

        void AcceptClients()
        {
            try
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    client.NoDelay = true;
                    var session = new Session(this, client, (short)Interlocked.Increment(ref lastSpid));
                    lock (sessions) sessions.Add(session);
                    new Thread(session.Run) { IsBackground = true, Name = "SqlServerStandIn " + session.Spid }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        public static int Main(string[] args)
        {
            if (args.Length != 1 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: mono SqlServer.exe PORT   (0 = any free port)");
                return 2;
            }
            var server = new StandInServer(port);
            server.Start();
            Console.WriteLine($"SQL Server stand-in (TDS 7.4) listening on 127.0.0.1:{server.Port}");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
