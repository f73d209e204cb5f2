// Stand-in for Microsoft SQL Server, which cannot run on these machines. It speaks as much of TDS 7.4 as
// System.Data.SqlClient (Mono's) needs: PRELOGIN (no encryption), LOGIN7 (any user and password; the database
// from the login), SQL batches, RPC sp_executesql and stored procedures by name, transaction-manager requests,
// result sets typed after the declared column types. The SQL itself runs in SQLite (Uebersetzer.cs rewrites the
// T-SQL shapes SQLite does not take), one SQLite file per database in the data folder.
// Start: mono SqlServer.exe --port 14330 --data <folder> --schemas <folder>[:<folder>...] [--verbose]
// (a schema is <schemas>/<name>.sql or <schemas>/<project>/db/<name>.sql). Listens on localhost only.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerErsatz
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port = 14330;
            TdsVerbindung.Protokoll = Array.IndexOf(args, "--verbose") >= 0;
            args = Array.FindAll(args, a => a != "--verbose");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--data": Datenbank.Datenordner = args[i + 1]; break;
                    case "--schemas":
                        foreach (var s in args[i + 1].Split(Path.PathSeparator)) Datenbank.Schemaordner.Add(s);
                        break;
                    default:
                        Console.Error.WriteLine("usage: SqlServer.exe --port <port> --data <folder> --schemas <folder>[:<folder>]");
                        return 2;
                }
            }
            Directory.CreateDirectory(Datenbank.Datenordner);
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SqlServer: listening on 127.0.0.1," + port + ", data in " + Path.GetFullPath(Datenbank.Datenordner));
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                new Thread(() => new TdsVerbindung(client).Laufen()) { IsBackground = true }.Start();
            }
        }
    }
}
