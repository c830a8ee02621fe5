/*
 * Runs a separate server process under mono on a loopback port and gives tests parameterized SQL
 * access to it. The constructor picks the port, starts the process and polls until it accepts TCP
 * connections. Query and Execute each open their own connection from ConnectionString. Dispose
 * kills the process, and Root is found by walking up from the test's base directory.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// A fresh database in the SQL Server stand-in (build/SqlServer.exe, schema
    /// database/DB_VELVALIN.sql) on a free loopback port; its SQLite file is the given one.
    /// Shared by the test projects.
    /// </summary>
    public sealed class SqlServerStandIn : IDisposable
    {
        public static readonly string Root = FindRoot();
        /// <summary>
        /// FreePort binds port 0 and then releases it, so this is a port the OS reported free at
        /// that moment.
        /// </summary>
        public readonly int Port = FreePort();
        readonly Process server;

        public SqlServerStandIn(string dbFile)
        {
            server = Process.Start(new ProcessStartInfo("mono", Quote(Path.Combine(Root, "build", "SqlServer.exe")) + " --port " + Port + " --db " + Quote(dbFile)
                + " --schema " + Quote(Path.Combine(Root, "database", "DB_VELVALIN.sql"))) { WorkingDirectory = Root, UseShellExecute = false, RedirectStandardInput = true });
            // Polls every 100 ms for up to 150 tries, about 15 s, and returns without an error if
            // the server never listens.
            for (int i = 0; i < 150 && !Listening(Port); i++)
                Thread.Sleep(100);
        }

        public string ConnectionString => "Data Source=127.0.0.1," + Port + ";Initial Catalog=DB_VELVALIN;User ID=kiosk;Password=kiosk;Connection Timeout=15;Pooling=false";

        public DataTable Query(string sql, params object[] args)
        {
            using (var conn = new SqlConnection(ConnectionString))
            using (var adapter = new SqlDataAdapter(sql, conn))
            {
                // Arguments bind by position: Query(sql, "x", 5) sets @p0 = "x" and @p1 = 5, so
                // the SQL must use those names.
                for (int i = 0; i < args.Length; i++)
                    adapter.SelectCommand.Parameters.AddWithValue("@p" + i, args[i]);
                var table = new DataTable();
                // Fill opens and closes the connection itself, unlike Execute, which opens it
                // explicitly.
                adapter.Fill(table);
                return table;
            }
        }

        public void Execute(string sql, params object[] args)
        {
            using (var conn = new SqlConnection(ConnectionString))
            using (var cmd = new SqlCommand(sql, conn))
            {
                for (int i = 0; i < args.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, args[i]);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            // The exception is swallowed because the process can exit between the HasExited check
            // and Kill.
            try { if (!server.HasExited) server.Kill(); } catch (InvalidOperationException) { }
            server.WaitForExit(5000);
        }

        public static string Quote(string path) => "\"" + path + "\"";

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Asking for port 0 makes the OS assign one, which LocalEndpoint then reports.
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static bool Listening(int port)
        {
            try { using (var client = new TcpClient()) { client.Connect(IPAddress.Loopback, port); return true; } }
            catch (SocketException) { return false; }
        }

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs one parent directory at a time until the one holding Kiosk.sln.
            while (!File.Exists(Path.Combine(dir, "Kiosk.sln")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }
    }
}
