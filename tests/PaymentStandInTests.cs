using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>Part 002's order calls to the payment platform (BankAgentSet) through 005's Service.ashx, against the stand-in that start.sh runs (run/interface.log).</summary>
    [Collection("web")]
    public class PaymentStandInTests
    {
        static readonly string LogPath = Repo.Path_("run", "interface.log");

        static long LogLength() => File.Exists(LogPath) ? new FileInfo(LogPath).Length : 0;

        static string[] LogSince(long start)
        {
            using (var s = new FileStream(LogPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                s.Seek(start, SeekOrigin.Begin);
                return new StreamReader(s).ReadToEnd().Split(new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
            }
        }

        [Fact]
        public async Task CancelOrderSendsTheOrdersCommunityAndIdAndAnswersWhatThePlatformAnswered()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                var start = LogLength();
                var answer = await web.Handler("BankAgentSet", "CancelOrder", new Dictionary<string, string> { ["Id"] = "UP20260316-0042", ["Comid"] = "1001007" });

                var call = LogSince(start).Single();
                Assert.Contains("127.0.0.1:9999/TWInterface/Service/Service.ashx\tClass=UnionPay\tCommand=CancelOrder\t", call);
                Assert.Contains("Attribute=<attributes><CommunityId>1001007</CommunityId><OrderId>UP20260316-0042</OrderId></attributes>", call);
                Assert.Equal(call.Substring(call.IndexOf("\tanswer=") + 8).TrimEnd('\r'), answer);

                start = LogLength();
                Assert.Equal("参数错误", await web.Handler("BankAgentSet", "CancelOrder", new Dictionary<string, string> { ["Id"] = "UP20260316-0042" }));
                Assert.Empty(LogSince(start));
            }
        }
    }
}
