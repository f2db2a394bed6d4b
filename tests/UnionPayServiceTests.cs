/*
 * Starts UnionPayService through its start.sh script, waits for it to submit a batch, and checks
 * the logs and message files it leaves under run/unionpay in the repository.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>UnionPayService started as README says (UnionPayService/start.sh: mono-service with the SQL Server and gateway stand-ins).</summary>
    public class UnionPayServiceTests
    {
        static void Script(string arg)
        {
            var p = Process.Start(new ProcessStartInfo("bash", $"\"{Repo.Path_("UnionPayService", "start.sh")}\" {arg}") { UseShellExecute = false });
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
        }

        static string Read(string file)
        {
            var path = Repo.Path_("run", "unionpay", file);
            // A missing file reads as empty, so polling can begin before the service creates its
            // logs. ReadWrite sharing lets a file be read while the service is still writing it.
            if (!File.Exists(path)) return "";
            using (var s = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                return new StreamReader(s).ReadToEnd();
        }

        [Fact]
        public void ServiceSubmitsTheNewBatchSignedAndRecordsTheOutcome()
        {
            // Old output is removed first, so a previous run's success line cannot satisfy the
            // wait.
            if (Directory.Exists(Repo.Path_("run", "unionpay"))) Directory.Delete(Repo.Path_("run", "unionpay"), true);
            Script("start");
            try
            {
                // Polls every half second for up to 90 seconds. A timeout does not fail here; the
                // assertions below fail instead.
                for (var until = DateTime.Now.AddSeconds(90); DateTime.Now < until && !Read("sql.log").Contains("SET IsSubmitSuccess = 1"); )
                    Thread.Sleep(500);
                Assert.Contains("TRX_CODE=100001", Read("gateway.log"));
                // Every signature entry in the gateway log must read ok; once those are removed,
                // no other may remain.
                Assert.DoesNotContain("signature=", Read("gateway.log").Replace("signature=ok", ""));
                Assert.Contains("SET IsSubmitSuccess = 1", Read("sql.log"));
                Assert.NotEmpty(Directory.GetFiles(Repo.Path_("run", "unionpay", "XML"), "提交报文*", SearchOption.AllDirectories));
            }
            finally { Script("stop"); }
        }
    }
}
