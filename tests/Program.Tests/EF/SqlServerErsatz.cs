using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Program.Tests.EF
{
    /// <summary>
    /// Startet den SQL-Server-Stand-in (stubs/SqlServer) auf dem Port, den App.config für die Datenbanken der
    /// Entity-Framework-Modelle nennt (14339), mit frischem Datenordner: jede Datenbank entsteht aus ihrer
    /// Schemadatei (NNN_*/db/Name.sql) mit den Beispielzeilen.
    /// </summary>
    public sealed class SqlServerErsatz : IDisposable
    {
        public const int Port = 14339;
        private readonly Process prozess;
        private readonly string daten = Path.Combine(Path.GetTempPath(), "sqlersatz-" + Guid.NewGuid().ToString("N"));

        public SqlServerErsatz() : this(Port)
        {
        }

        /// <summary>Auf einem anderen Port, z.B. dem des Konsolen-Hosts (14330).</summary>
        internal SqlServerErsatz(int port)
        {
            string wurzel = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(wurzel, "Program.sln")))
                wurzel = Path.GetDirectoryName(wurzel.TrimEnd(Path.DirectorySeparatorChar));
            string exe = Path.Combine(wurzel, "stubs", "SqlServer", "bin", "Debug", "net48", "SqlServer.exe");
            prozess = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" --port " + port + " --data \"" + daten + "\" --schemas \"" + wurzel + "\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true
            });
            WarteAufPort(port, prozess);
        }

        /// <summary>Wartet bis zu 10 s, bis der gestartete Prozess auf dem Port annimmt.</summary>
        internal static void WarteAufPort(int port, Process prozess)
        {
            for (int versuch = 0; ; versuch++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return; }
                catch (SocketException) when (versuch < 100 && !prozess.HasExited) { Thread.Sleep(100); }
            }
        }

        public void Dispose()
        {
            if (!prozess.HasExited) prozess.Kill();
            prozess.WaitForExit();
            prozess.Dispose();
            try { Directory.Delete(daten, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("SqlServerErsatz")]
    public class SqlServerErsatzSammlung : ICollectionFixture<SqlServerErsatz>
    {
    }
}
