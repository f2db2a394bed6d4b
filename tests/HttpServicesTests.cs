/*
 * Calls handlers that reach outside HTTP services, then checks each request as logged to
 * run/interface.log, the handler's answer and, where there is one, the SQL it logged. Call notes
 * the log's length before the handler runs and reads only what was appended after, expecting
 * exactly one request per call. Each logged line is tab-separated: the URL, the sent fields as
 * "name=value", and an answer field holding what the service answered, which Field extracts for
 * comparison with the handler's reply. The "web" collection keeps these tests from running in
 * parallel with the other web tests, so no other test's request falls between the offsets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Libraries' calls to the outside HTTP services through M_Main's Service.ashx, against their stand-in that start.sh runs
    /// (stubs/HttpServices, run/interface.log): what the handler sends, and what it makes of the answer.
    /// </summary>
    [Collection("web")]
    public class HttpServicesTests
    {
        static readonly string LogPath = Repo.Path_("run", "interface.log");

        /// <summary>
        /// A missing log counts as length 0, so the first request ever logged is still read from
        /// offset 0.
        /// </summary>
        static long LogLength() => File.Exists(LogPath) ? new FileInfo(LogPath).Length : 0;

        static string[] LogSince(long start) => WebApp.LogLines(LogPath, start);

        /// <summary>The handler's answer and the one request that the stand-in logged meanwhile.</summary>
        static async Task<(string Answer, string Call)> Call(WebApp web, string className, string command, Dictionary<string, string> fields)
        {
            // The offset is taken before the handler runs, so anything logged earlier is left out.
            var start = LogLength();
            var answer = await web.Handler(className, command, fields);
            // Single() fails the test if the handler sent no request or more than one; TrimEnd
            // drops a trailing carriage return so the last field compares exactly.
            return (answer, LogSince(start).Single().TrimEnd('\r'));
        }

        /// <summary>The value of one field of a logged request.</summary>
        static string Field(string call, string name) => call.Split('\t').Single(f => f.StartsWith(name + "=")).Substring(name.Length + 1);

        [Fact]
        public async Task CancelOrderSendsTheOrdersCommunityAndIdAndAnswersWhatThePlatformAnswered()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // Id is the order number and Comid the community.
                var (answer, call) = await Call(web, "BankAgentSet", "CancelOrder", new Dictionary<string, string> { ["Id"] = "UP20260316-0042", ["Comid"] = "1001007" });

                Assert.Contains("127.0.0.1:9999/TWInterface/Service/Service.ashx\tClass=UnionPay\tCommand=CancelOrder\t", call);
                // Both values travel inside one Attribute field as an XML fragment, CommunityId
                // first.
                Assert.Contains("Attribute=<attributes><CommunityId>1001007</CommunityId><OrderId>UP20260316-0042</OrderId></attributes>", call);
                // The handler passes the service's answer back unchanged.
                Assert.Equal(Field(call, "answer"), answer);

                var start = LogLength();
                // Without Comid the handler answers "参数错误" itself and the log does not grow, so no
                // request was sent.
                Assert.Equal("参数错误", await web.Handler("BankAgentSet", "CancelOrder", new Dictionary<string, string> { ["Id"] = "UP20260316-0042" }));
                Assert.Empty(LogSince(start));
            }
        }

        [Fact]
        public async Task GetBldSendsTheAreaInTheEncryptedPackageAndAnswersThePartnersListDecrypted()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                var (answer, call) = await Call(web, "RoomSynchronization", "GetBld", new Dictionary<string, string> { ["areaid"] = "A-0107" });

                Assert.Contains("127.0.0.1:9990/GetBld\t", call);
                // The logged package holds the area as {areaid:"A-0107"}, with the key unquoted.
                Assert.Equal("{areaid:\"A-0107\"}", Field(call, "EncJson"));
                // The answer is the partner's list after decryption, with the key quoted.
                Assert.Equal("[{\"areaid\":\"A-0107\"}]", answer);
            }
        }

        [Fact]
        public async Task SendCardInfoPushesTheCardInTheEncryptedPackageAndAnswersThePartnersPackageDecrypted()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                var (answer, call) = await Call(web, "CustomerSYLABEX", "SendCardInfo", new Dictionary<string, string>
                {
                    ["CardNo"] = "110101199003070011", ["Name"] = "张三", ["Sex"] = "男", ["Nation"] = "汉", ["Address"] = "北京市东城区1号",
                    ["Police"] = "东城分局", ["BirthDay"] = "19900307", ["EffectedDate"] = "20200101", ["ExpiredDate"] = "20400101", ["Photo"] = "ab/c+d=",
                });

                Assert.Contains("127.0.0.1:9991/TPI_SaveIdCardInfo\t", call);
                // Term joins EffectedDate and ExpiredDate with "-", and the Photo "ab/c+d=" is
                // sent as "ab_slash_c_plus_d_equal_", each '/', '+' and '=' spelled out as a word
                // between underscores.
                Assert.Equal("{\"CardNo\":\"110101199003070011\",\"Name\":\"张三\",\"Sex\":\"男\",\"Nation\":\"汉\",\"Address\":\"北京市东城区1号\",\"Police\":\"东城分局\","
                    + "\"BirthDay\":\"19900307\",\"Term\":\"20200101-20400101\",\"Photo\":\"ab_slash_c_plus_d_equal_\"}", Field(call, "Package"));
                // The handler's answer equals the package that was sent.
                Assert.Equal(Field(call, "Package"), answer);
            }
        }

        [Fact]
        public async Task SendIncidentPostsTheIncidentAndKeepsTheOrderThePlatformAnswered()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The incident row supplies the fields the handler posts, found by IncidentID.
                web.SetRules(new
                {
                    match = "view_HSPR_NewIncident_Filter",
                    columns = new[] { "IncidentID:nvarchar", "IncidentTypeID:int", "CommID:int", "MaintainType:int", "IncidentAddress:nvarchar", "IncidentName:nvarchar",
                        "IncidentTel:nvarchar", "MaintainDetail:nvarchar", "ReserveDate:datetime", "IsPay:int", "IncidentFrom:int", "RoomID:bigint", "CustID:bigint" },
                    rows = new[] { new object[] { "INC-5", 3, 1001001, 1, "1栋101", "李四", "13800000000", "水管漏水", "2026-03-20 09:00", 1, 2, 501, 601 } },
                });
                var (answer, call) = await Call(web, "NewIncidentManage", "sendIncident", new Dictionary<string, string> { ["IncidentID"] = "INC-5" });

                Assert.Contains("127.0.0.1:9992/api/appWorkingOrder/send\t", call);
                // Seeded columns land in form fields: IncidentTypeID 3 as maintainCate, CommID as
                // maintainProject, IsPay as ifPad and IncidentFrom 2 as maintainSource;
                // ReserveDate "2026-03-20 09:00" gains seconds as "2026-03-20 09:00:00".
                Assert.Contains("\tmaintainCate=3\tmaintainProject=1001001\tmaintainType=1\taddDetail=1栋101\tclientName=李四\tclientTel=13800000000\tmaintainDetail=水管漏水"
                    + "\tscheduledTime=2026-03-20 09:00:00\tfromType=3\tifPad=1\tmaintainSource=2\t", call);
                // RoomID and CustID become the third-party house and owner ids, and the incident
                // id becomes the task id.
                Assert.Contains("\tthirdPartyHouseId=501\tthirdPartyOwnerId=601\tthirdPartyTaskId=INC-5\t", call);
                Assert.Equal("{\"result\":0,\"content\":\"发送成功\"}", answer);
                // The incident is then marked sent, with INC-5 as both OrderID and OrderNum and
                // admin as SendUser.
                Assert.Contains(web.SqlLog(), l => l.Contains("update Tb_HSPR_NewIncidentInfo set SendTime=GETDATE(),OrderState='已发送',OrderID='INC-5',OrderNum='INC-5',SendUser='admin' where  IncidentID='INC-5'"));
            }
        }

        [Fact]
        public async Task QueryIncidentYBAsksForTheRoomsAndCustomersOrdersAndAnswersWhatThePlatformListed()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                var (answer, call) = await Call(web, "NewIncidentManage", "queryIncidentYB", new Dictionary<string, string> { ["RoomID"] = "502", ["CustID"] = "602" });

                // This is the only GET among these requests, with the room and customer ids as
                // query fields.
                Assert.Contains("\tGET\t127.0.0.1:9992/getMaintainInfo\t", call);
                Assert.Contains("\tthirdPartyHouseId=502\tthirdPartyOwnerId=602\t", call);
                Assert.StartsWith("{\"result\":0,\"data\":\"[", answer);
                // The platform's list comes back as a JSON string inside data, so its quotes
                // appear escaped.
                Assert.Contains("\\\"thirdPartyHouseId\\\": \\\"502\\\"", answer);
                Assert.Contains("\\\"thirdPartyOwnerId\\\": \\\"602\\\"", answer);
            }
        }

        [Fact]
        public async Task ReplyIncidentPostsTheVisitResultAndKeepsItOnceThePlatformAccepted()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The visit-result update is seeded to report one row.
                web.SetRules(new { match = "update Tb_HSPR_NewIncidentInfo", rowcount = 1 });
                // The handler reads the result from the field spelled "Reasult", as the logged
                // result=满意 shows.
                var (answer, call) = await Call(web, "NewIncidentManage", "replyIncident", new Dictionary<string, string> { ["OrderID"] = "YB-77", ["Reasult"] = "满意" });

                Assert.Contains("127.0.0.1:9992/visitResult\t", call);
                Assert.Contains("\treceiptId=YB-77\tresult=满意\t", call);
                Assert.Equal("{\"result\":0,\"content\":\"回访成功\"}", answer);
                // The visit result and admin as its user are stored on the incident found by
                // OrderID.
                Assert.Contains(web.SqlLog(), l => l.Contains("set VisitResultTime=GETDATE(),VisitResult='满意',VisitResultUser='admin' where  OrderID='YB-77'"));
            }
        }

        [Fact]
        public async Task SaveAuditDetailOfAYJTPaymentSubmitsTheBatchAndMarksItSubmittedWhenTheGatewayAnswersOk()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // Two rules: the YJT bank settings fill the initiating side of the request, and
                // one batch item fills the payer side.
                web.SetRules(
                    new { match = "Tb_HSPR_BankYJTAgentSet", columns = new[] { "initiateCode:nvarchar", "initiateDepositBankNumber:nvarchar", "initiateDepositBankAccount:nvarchar",
                        "organCode:nvarchar", "transactionTypeCode:nvarchar", "clearingBankNumber:nvarchar" }, rows = new[] { new object[] { "IC01", "BN02", "6222000011112222", "OC03", "TT04", "920" } } },
                    new { match = "view_HSPR_BankRecordBatch_Filter", columns = new[] { "BankCustCode:nvarchar", "BankAccount:nvarchar", "BankIDs:nvarchar", "BankAgreement:nvarchar",
                        "ActAllDueAmount:decimal(18,2)" }, rows = new[] { new object[] { "C100", "6222333344445555", "赵六", "AG-9", 128.50 } } });

                // the offline audit and the head office's audit submit alike
                foreach (var (handler, surrId, orderNo) in new[] { ("BankSurrTLAudit", "3301", "880011"), ("BankSurrTLAuditIndex", "3302", "880012") })
                {
                    // Each pass sends its own SurrID and OrderNo, so the assertions tell the two
                    // handlers' writes apart.
                    var (answer, call) = await Call(web, handler, "SaveAuditDetail", new Dictionary<string, string>
                        { ["CommID"] = "1001001", ["SurrID"] = surrId, ["TrxID"] = "0", ["OrderNo"] = orderNo, ["BankName"] = "银结通在线支付" });

                    // Both handlers post to the same transaction URL with clearing=cfbs.
                    Assert.Contains("127.0.0.1:9994/transaction\tclearing=cfbs\t", call);
                    // The SurrID sent comes out as extraParameter.
                    Assert.Contains("\"organCode\":\"OC03\",\"transactionTypeCode\":\"TT04\",\"clearingBankNumber\":\"920\",\"extraParameter\":\"" + surrId + "\"", call);
                    Assert.Contains("\"initiateCode\":\"IC01\",\"initiateDepositBankNumber\":\"BN02\",\"initiateDepositBankAccount\":\"6222000011112222\"", call);
                    // Both branch codes are sent empty; BankCustCode, BankAccount and BankIDs fill
                    // userNumber, payerAccount and payerName.
                    Assert.Contains("\"userNumber\":\"C100\",\"initiateBranchCode\":\"\",\"receiverBranchCode\":\"\",\"payerAccount\":\"6222333344445555\",\"payerName\":\"赵六\"", call);
                    // The decimal 128.50 is sent as the string "128.50", keeping two places.
                    Assert.Contains("\"agreementNumber\":\"AG-9\",\"amount\":\"128.50\"", call);
                    Assert.Equal("true", answer);
                    var sql = web.SqlLog();
                    // The gateway's whole answer is stored with "|返回状态:OK" appended.
                    Assert.Contains(sql, l => l.StartsWith("BATCH insert into CommitContextYJT") && l.Contains("'" + Field(call, "answer") + "|返回状态:OK'"));
                    Assert.Contains(sql, l => l.Contains("update Tb_HSPR_BankSurr set IsAudit=1,SurrState=2 where OrderNo=" + orderNo));
                    // The order is updated with TrxState=1 for the same community, SurrID and
                    // OrderNo.
                    Assert.Contains(sql, l => l.Contains("Proc_HSPR_BankSurr_UpdateOrder @CommID=1001001, @SurrID=" + surrId + ", @OrderNo=" + orderNo + ", @TrxState=1"));
                }
            }
        }

        [Fact]
        public async Task AuthenticationYesSendsTheApplicationAndMarksItAuditedWhenThePlatformAccepts()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                var (answer, call) = await Call(web, "Authentication", "AuthenticationYes", new Dictionary<string, string>
                {
                    ["applyTime"] = "1710000000000", ["createTime"] = "1710000100000", ["custCredentialType"] = "1", ["custIdCard"] = "110101199003070011",
                    ["custMobile"] = "13800000000", ["custName"] = "王五", ["custType"] = "2", ["id"] = "42", ["isDel"] = "0", ["propertyId"] = "7",
                    ["source"] = "3", ["sourceId"] = "9", ["custId"] = "601",
                });

                // The fields are posted in the order sent, with auditStatus=2 added after
                // applyTime.
                Assert.Contains("127.0.0.1:9995/\tapplyTime=1710000000000\tauditStatus=2\tcreateTime=1710000100000\tcustCredentialType=1\tcustIdCard=110101199003070011"
                    + "\tcustMobile=13800000000\tcustName=王五\tcustType=2\tid=42\tisDel=0\tpropertyId=7\tsource=3\tsourceId=9\tcustId=601\t", call);
                // The handler answers with an empty string here.
                Assert.Equal("", answer);
                // The audit is recorded by one procedure call with auditStatus '2' and admin as
                // auditName.
                Assert.Contains(web.SqlLog(), l => l == "RPC Proc_Cust_Authenticationing @Id='42', @auditStatus='2', @auditName='admin'");
            }
        }

        [Fact]
        public async Task SealAgreementSendsThePdfToTheSealServiceAndKeepsTheSealedFile()
        {
            // A small file with a PDF header serves as the agreement; its path is passed on as a
            // file: URI.
            var pdf = Path.Combine(Path.GetTempPath(), "seal-agreement-test.pdf");
            File.WriteAllText(pdf, "%PDF-1.4 agreement");
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The seal code comes from the signature registration row, and the key update is
                // seeded to report one row.
                web.SetRules(
                    new { match = "SELECT SignatureCode FROM Tb_SealRegistration_Signature", columns = new[] { "SignatureCode:nvarchar" }, rows = new[] { new object[] { "SEAL-88" } } },
                    new { match = "UPDATE Tb_HSPR_RenoKeys", rowcount = 1 });
                var (answer, call) = await Call(web, "ComprehensiveAuditing", "SealAgreement", new Dictionary<string, string>
                    { ["TemplateName"] = "钥匙托管承诺书", ["Url"] = new Uri(pdf).AbsoluteUri, ["ID"] = "K-3" });

                // The seal request carries the seal code and the file's bytes in base64.
                Assert.Contains("127.0.0.1:9997/\tesealId=SEAL-88\tpdfBase64=" + Convert.ToBase64String(File.ReadAllBytes(pdf)) + "\t", call);
                Assert.Equal("{ \"result\":true,\"msg\":\"盖章成功\",\"data\":\"\" }", answer);
                var sql = web.SqlLog();
                // The seal lookup filters by the template name sent.
                Assert.Contains(sql, l => l.Contains("WHERE TemplateName='钥匙托管承诺书')"));
                // The sealed file is stored as the key's EntrustAgreement under a new name of 32
                // lowercase hex digits plus an optional extension.
                Assert.Contains(sql, l => System.Text.RegularExpressions.Regex.IsMatch(l, "UPDATE Tb_HSPR_RenoKeys SET  EntrustAgreement='[0-9a-f]{32}[.a-z]*'  WHERE KeyId='K-3'"));
            }
        }
    }
}
