// Test-side helper for stubs/SqlServer (a stand-in for SQL Server that holds no data): starts SqlServerStub.exe under mono
// on a free port with a temp log and rules file; see stubs/SqlServer/Rules.cs for the rules format.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Web.Script.Serialization;

namespace Tests
{
    public sealed class SqlStub : IDisposable
    {
        readonly Process _process;
        readonly string _dir = Path.Combine(Path.GetTempPath(), "sqlstub-" + Guid.NewGuid().ToString("N"));

        public int Port { get; }
        public string LogPath => Path.Combine(_dir, "sql.log");
        public string RulesPath => Path.Combine(_dir, "rules.json");
        public string ConnectionString => "Data Source=127.0.0.1," + Port + ";Initial Catalog=Stub;User ID=sa;Password=stub;Connect Timeout=10";

        public SqlStub()
        {
            Directory.CreateDirectory(_dir);
            File.WriteAllText(LogPath, "");
            SetRules("[]");
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start(); Port = ((IPEndPoint)probe.LocalEndpoint).Port; probe.Stop();
            _process = Process.Start(new ProcessStartInfo("mono", $"\"{FindExe()}\" --port {Port} --log \"{LogPath}\" --rules \"{RulesPath}\"") { UseShellExecute = false });
            for (var until = DateTime.Now.AddSeconds(15); ; Thread.Sleep(100))
                try { new TcpClient("127.0.0.1", Port).Close(); break; }
                catch (SocketException) { if (DateTime.Now > until || _process.HasExited) throw new InvalidOperationException("SqlServerStub did not start"); }
        }

        // rules as JSON text, or as objects, e.g. new { match = "up_X", columns = new[] { "ID:int" }, rows = new[] { new object[] { 1 } }, outputs = new { Total = 5 } }
        public void SetRules(string json) => WriteRules(RulesPath, json);

        /// <summary>Replaces a rules file whole, so that the stand-in, which re-reads it on every request, never reads half of it.</summary>
        internal static void WriteRules(string path, string json)
        {
            var tmp = path + ".tmp";
            File.WriteAllText(tmp, json);
            if (File.Exists(path)) File.Replace(tmp, path, null); else File.Move(tmp, path);
        }

        public void SetRules(params object[] rules) => SetRules(new JavaScriptSerializer().Serialize(rules));

        public string[] LogLines()
        {
            using (var s = new FileStream(LogPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var r = new StreamReader(s))
                return r.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        static string FindExe()
        {
            var tag = Environment.GetEnvironmentVariable("BUILDTAG") ?? "";
            var here = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SqlServerStub.exe");
            if (File.Exists(here)) return here;
            foreach (var bin in new[] { Repo.Path_("stubs", "SqlServer", "bin", tag), Repo.Path_("stubs", "SqlServer", "bin") })
                if (File.Exists(Path.Combine(bin, "SqlServerStub.exe"))) return Path.Combine(bin, "SqlServerStub.exe");
            throw new FileNotFoundException("SqlServerStub.exe not found: build stubs/SqlServer/SqlServer.csproj");
        }

        public void Dispose()
        {
            try { if (!_process.HasExited) _process.Kill(); _process.WaitForExit(5000); } catch (InvalidOperationException) { }
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }
    }
}
