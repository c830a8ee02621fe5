using Const;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Tests;

namespace Kiosk.Tests
{
    /// <summary>
    /// One kiosk as Log.exe sees it, in a temporary folder: a fresh database in the SQL Server
    /// stand-in on a free loopback port, a program folder with Log.exe and its Log.exe.config
    /// pointing at it, a HOME whose AppData holds the kiosk's logs, and the shutdown stand-in first
    /// on PATH. A copy of this machine's sleep, named Sunshine-v5, stands in for the running kiosk.
    /// </summary>
    public sealed class KioskHost : IDisposable
    {
        public static readonly string Root = SqlServerStandIn.Root;
        public readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "kiosk-" + Path.GetRandomFileName())).FullName;
        public string ProgramDir => Path.Combine(Dir, "program");
        public string AppData => Path.Combine(Dir, "home", ".config", "Jalrafen");
        public string ShutdownLog => Path.Combine(Dir, "shutdown.log");
        public readonly int VersionPort = SqlServerStandIn.FreePort();
        readonly SqlServerStandIn db;
        readonly List<Process> fakes = new List<Process>();
        readonly HttpListener http = new HttpListener();

        public KioskHost()
        {
            db = new SqlServerStandIn(Path.Combine(Dir, "db.sqlite"));
            Directory.CreateDirectory(ProgramDir);
            foreach (var file in new[] { "Log.exe", "Const.dll", "ExeHelper.dll", "AutoUpdater.NET.dll" })
                File.Copy(Path.Combine(Root, "build", file), Path.Combine(ProgramDir, file));
            File.WriteAllText(Path.Combine(ProgramDir, "Log.exe.config"), "<?xml version=\"1.0\"?><configuration><connectionStrings>"
                + "<add name=\"ConnectionVelvalinDB\" connectionString=\"" + ConnectionString + "\" /></connectionStrings><appSettings>"
                + "<add key=\"SunhineVersionXML\" value=\"http://127.0.0.1:" + VersionPort + "/version.xml\" /></appSettings></configuration>");
            Sunshine = Fake("Sunshine-v5");
            // As Start does on the kiosk: the log folder tree, and the device's row.
            foreach (var folder in typeof(Paths).GetProperties().Where(p => p.Name.StartsWith("Log") && p.Name.EndsWith("Folder")))
                Directory.CreateDirectory(Local((string)folder.GetValue(null)));
            Execute("INSERT INTO TB_DEVICE (sDevice) VALUES (@p0)", "KIOSK-1");
            DeviceId = Convert.ToInt32(Query("SELECT iID FROM TB_DEVICE WHERE sDevice = @p0", "KIOSK-1").Rows[0][0]);
        }

        public readonly int DeviceId;

        /// <summary>Log's exit code in the last RunLog: 0 when it ended on the line from standard input.</summary>
        public int ExitCode { get; private set; }
        public readonly Process Sunshine;

        /// <summary>The kiosk's own path for a Paths folder of this machine.</summary>
        public string Local(string pathsFolder) => Path.Combine(AppData, pathsFolder.Substring(Paths.AppDataPath.Length + 1));

        public string ConnectionString => db.ConnectionString;

        /// <summary>Writes a log file under the kiosk's AppData, in the folder that Paths names.</summary>
        public void Seed(string pathsFolder, string fileName, params string[] lines)
        {
            File.WriteAllLines(Path.Combine(Local(pathsFolder), fileName), lines);
        }

        public DataTable Query(string sql, params object[] args) => db.Query(sql, args);

        public void Execute(string sql, params object[] args) => db.Execute(sql, args);

        /// <summary>A copy of sleep under the given process name, running in the program folder.</summary>
        public Process Fake(string name)
        {
            string file = Path.Combine(ProgramDir, name);
            File.Copy("/bin/sleep", file, true);
            Start("chmod", "+x " + SqlServerStandIn.Quote(file), ProgramDir, null).WaitForExit();
            var process = Start(file, "120", ProgramDir, null);
            fakes.Add(process);
            return process;
        }

        /// <summary>
        /// Runs "mono Log.exe DeviceId" in the program folder, as the kiosk does, until done()
        /// holds for its output so far (or 40 seconds pass), then ends it with a line on standard input.
        /// </summary>
        public string RunLog(Func<string, bool> done)
        {
            var output = new StringBuilder();
            var env = new Dictionary<string, string>
            {
                ["HOME"] = Path.Combine(Dir, "home"),
                ["XDG_CONFIG_HOME"] = Path.Combine(Dir, "home", ".config"),
                ["TMPDIR"] = Dir,
                ["SHUTDOWN_LOG"] = ShutdownLog,
                ["PATH"] = Path.Combine(Root, "stubs", "shutdown") + ":" + Environment.GetEnvironmentVariable("PATH"),
            };
            using (var log = Start("mono", "Log.exe " + DeviceId, ProgramDir, env))
            {
                log.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                log.BeginOutputReadLine();
                var watch = Stopwatch.StartNew();
                while (!Holds(done, output) && watch.Elapsed.TotalSeconds < 40)
                    Thread.Sleep(200);
                Thread.Sleep(300);
                // A restart through ExeHelper ends Log itself, as on the kiosk.
                try { log.StandardInput.WriteLine(); } catch (IOException) { }
                if (!log.WaitForExit(10000))
                    log.Kill();
                log.WaitForExit();
                ExitCode = log.ExitCode;
            }
            lock (output) return output.ToString();
        }

        /// <summary>
        /// Serves the version file (with the given version) and the update it names on the
        /// address Log.exe.config gives; returns the paths requested so far. The "update" is this
        /// machine's C# compiler, which only prints its usage when started.
        /// </summary>
        public StringBuilder ServeVersion(string version)
        {
            var requested = new StringBuilder();
            http.Prefixes.Add("http://127.0.0.1:" + VersionPort + "/");
            http.Start();
            new Thread(() =>
            {
                while (http.IsListening)
                {
                    try
                    {
                        var context = http.GetContext();
                        lock (requested) requested.Append(context.Request.Url.AbsolutePath + " ");
                        byte[] body = context.Request.Url.AbsolutePath == "/version.xml"
                            ? Encoding.UTF8.GetBytes("<item><version>" + version + "</version><url>update.exe</url></item>")
                            : File.ReadAllBytes(Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location), "mcs.exe"));
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                    catch (Exception) { }
                }
            }) { IsBackground = true }.Start();
            return requested;
        }

        static bool Holds(Func<string, bool> done, StringBuilder output)
        {
            string text;
            lock (output) text = output.ToString();
            try { return done(text); }
            catch (SqlException) { return false; }
        }

        public void Dispose()
        {
            http.Close();
            foreach (var process in fakes)
                try { if (!process.HasExited) process.Kill(); } catch (InvalidOperationException) { }
            db.Dispose();
            Directory.Delete(Dir, true);
        }

        static Process Start(string file, string args, string dir, Dictionary<string, string> env)
        {
            var info = new ProcessStartInfo(file, args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = env != null };
            if (env != null)
                foreach (var pair in env)
                    info.EnvironmentVariables[pair.Key] = pair.Value;
            return Process.Start(info);
        }
    }
}
