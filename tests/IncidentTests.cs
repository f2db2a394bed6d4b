/*
 * Drives the incident pages and Service.ashx handlers through one WebApp per test, mostly by
 * signing in, loading rules, sending a command and then checking the answer text, the recorded SQL
 * lines or the day's log file. Each rule object pairs a match text with typed column names, rows
 * and, in one case, output values, and is passed to SetRules before the request that should read
 * it. Assertions then search SqlLog for the statement a handler issued and check its parameters or
 * clauses.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>The incident settings handler (IncidentSet) reached through Service.ashx, against the SQL Server stand-in.</summary>
    [Collection("web")]
    public class IncidentTests
    {
        [Fact]
        public async Task AddLocationTakesItsIdFromTheLocationTable()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // The location procedure answers 41 and the object procedure answers 7, so an ID
                // taken from the wrong table would show up as @LocationID=7 and fail the check
                // below.
                web.SetRules(new { match = "Proc_HSPR_IncidentLocation_GetMaxID", columns = new[] { "MaxID:bigint" }, rows = new[] { new object[] { 41 } } },
                    new { match = "Proc_HSPR_IncidentObject_GetMaxID", columns = new[] { "MaxID:bigint" }, rows = new[] { new object[] { 7 } } });

                var added = await web.Handler("IncidentSet", "addLocation", new Dictionary<string, string>
                {
                    ["LocationName"] = "东门岗亭", ["LocationNum"] = "3", ["RegionalID"] = "12",
                });
                Assert.Equal("true", added);
                // Single requires exactly one location insert, so a retried or doubled insert also
                // fails.
                var insert = web.SqlLog().Single(l => l.Contains("Proc_HSPR_IncidentLocation_Insert"));
                Assert.Contains("@LocationID=41", insert);
                Assert.Contains("东门岗亭", insert);
            }
        }

        [Fact]
        public async Task BatchAssignOfSeveralIncidentsPassesThePostedDispatchTypeAndDepartmentCode()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // The two incident IDs are joined by a pipe, so the handler must split them and
                // issue one assigned call per ID, which is why two calls are counted below.
                var answer = await web.Handler("IncidentAssignedNew", "batch", new Dictionary<string, string>
                {
                    ["IncidentAssignedIncidentIDs"] = "51|52", ["DispType"] = "1", ["BigCorpTypeCode"] = "0102", ["BigCorpTypeID"] = "7",
                    ["DealMan"] = "李工", ["UserCodes"] = "u01",
                });

                Assert.Equal("true", answer);
                var assigned = web.SqlLog().Where(l => l.Contains("Proc_HSPR_IncidentAccept_Assigned")).ToArray();
                Assert.Equal(2, assigned.Length);
                // Every call must carry the posted dispatch type and department code, not only the
                // first one.
                Assert.All(assigned, l => { Assert.Contains("@DispType='1'", l); Assert.Contains("@BigCorpTypeCode='0102'", l); });
            }
        }

        [Fact]
        public async Task DelayApprovalIsRefusedToAUserWhoseRoleOnlyContainsTheRequiredCode()
        {
            using (var web = new WebApp())
            {
                // Signs in through the page directly so that Roles can be a quoted code list.
                // '000101' contains "0001" as a substring without being that role, so a substring
                // test would grant the approval that this test requires to be refused.
                var r = await web.Http.GetAsync(WebApp.Root + "/SignIn.aspx?CorpID=1001&CommID=1001001&UserCode=admin&UserName=admin&Roles='000101'");
                Assert.True(r.IsSuccessStatusCode);
                web.SetRules(new { match = "View_HSPR_IncidentDelayApplyList", columns = new[] { "DelayHours:int", "FeesRoleCodes_Order:nvarchar", "IncidentID:int" },
                    rows = new[] { new object[] { 24, "0001", 5 } } });
                var answer = await web.Handler("IncidentAudit_H5", "IncidentDelayApplyRecord", new Dictionary<string, string>
                {
                    ["DelayApplyIID"] = "d1", ["DelayApplyType"] = "审批通过",
                });

                // A refused approval answers with the "false|" prefix and must issue no update of
                // the delay apply table.
                Assert.StartsWith("false|", answer);
                Assert.DoesNotContain(web.SqlLog(), l => l.Contains("Tb_HSPR_IncidentDelayApply set"));
            }
        }

        [Fact]
        public async Task AssistApprovalOfAnOrderedStepMarksThatStepAudited()
        {
            using (var web = new WebApp())
            {
                var r = await web.Http.GetAsync(WebApp.Root + "/SignIn.aspx?CorpID=1001&CommID=1001001&UserCode=admin&UserName=admin&Roles='R01'");
                Assert.True(r.IsSuccessStatusCode);
                // "R01|1" pairs a role code with step order 1, so approving as R01 must update the
                // workflow row whose orderid is '1'.
                web.SetRules(new { match = "View_HSPR_IncidentAssistList", columns = new[] { "FeesRoleCodes_Order:nvarchar" }, rows = new[] { new object[] { "R01|1" } } });
                await web.Handler("IncidentAudit_H5", "IncidentAssistApplyRecord", new Dictionary<string, string>
                {
                    ["AssistIID"] = "a1", ["AssistPersonIDs"] = "u01", ["AssistApplyType"] = "审批通过",
                });

                // Single requires exactly one workflow update for the approval.
                var flow = web.SqlLog().Single(l => l.Contains("update Tb_HSPR_IncidentAuditingWorkFlow"));
                Assert.Contains("orderid='1'", flow);
            }
        }

        [Fact]
        public async Task SetMustFillPassesThePostedLocaleType()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The posted locale type must reach the update procedure unchanged, and the answer
                // starts with "true|".
                var answer = await web.Handler("IncidentBasicConfiguration", "SetMustFill", new Dictionary<string, string> { ["LocaleType"] = "公区" });

                Assert.StartsWith("true|", answer);
                Assert.Contains("@LocaleType='公区'", web.SqlLog().Single(l => l.Contains("Proc_Tb_HSPR_IncidentPublicLocale_Config_Update")));
            }
        }

        [Fact]
        public async Task WarningSearchFiltersByTheTypeNames()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // TypeName is a comma-separated list, and each name must become its own quoted
                // item in the IN clause.
                await web.Handler("IncidentWarning", "Search", new Dictionary<string, string> { ["TypeName"] = "漏水,停电", ["page"] = "1", ["rows"] = "10" });

                Assert.Contains(web.SqlLog(), l => l.Contains("TypeName IN ('漏水','停电')"));
            }
        }

        [Fact]
        public async Task AssistPeopleListKeepsARoleWhoseCodeIsPartOfAnEarlierOne()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // "01" is a substring of "101", and both codes must still appear as separate
                // quoted items.
                await web.Handler("IncidentProcessingNew", "GetIncidentAssistPeopleList", new Dictionary<string, string> { ["SelRoleCode"] = "101,01", ["page"] = "1", ["rows"] = "10" });

                Assert.Contains(web.SqlLog(), l => l.Contains("in ('101','01')"));
            }
        }

        [Fact]
        public async Task BigClassTreeWithoutAClassIdRunsTheTreeProcedure()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // With no class ID posted, the tree procedure must still run, with @ClassID=0.
                await web.Handler("IncidentChoose", "GetIncidentTypeListBigClass", new Dictionary<string, string> { ["CostName"] = "" });

                Assert.Contains("@ClassID=0", web.SqlLog().Single(l => l.Contains("Proc_HSPR_IncidentType_GetAllNodes_NewComm_Big")));
            }
        }

        [Fact]
        public async Task BuildingContactListAnswersValidJsonForANameWithAQuote()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The outputs object gives the paging procedure's PageCount and Counts values.
                // ContractType holds a double quote, which the handler must escape when it writes
                // the grid JSON.
                web.SetRules(new { match = "Proc_System_TurnPage", columns = new[] { "ContractCode:nvarchar", "ContractType:nvarchar" },
                    rows = new[] { new object[] { "c1", "2\"水管维修" } }, outputs = new { PageCount = 1, Counts = 1 } });
                var answer = await web.Handler("IncidentLevelSet", "GetContractRelationBuildData", new Dictionary<string, string> { ["page"] = "1", ["rows"] = "10" });

                // Parsing throws if the quote broke the JSON, and the value read back must equal
                // the stored text.
                var grid = (Dictionary<string, object>)new System.Web.Script.Serialization.JavaScriptSerializer().DeserializeObject(answer);
                var row = (Dictionary<string, object>)((object[])grid["rows"])[0];
                Assert.Equal("2\"水管维修", row["ContractType"]);
            }
        }

        [Fact]
        public async Task TransmitSearchByTransferPersonMatchesThatPersonOnly()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                await web.Handler("IncidentAcceptNew_Search", "IncidentTransmitSearch", new Dictionary<string, string> { ["TranMan"] = "王五", ["page"] = "1", ["rows"] = "10" });
                var call = web.SqlLog().Single(l => l.Contains("View_HSPR_IncidentTransmit_Filter"));
                // The filter must compare UserName with the posted name through equality.
                Assert.Contains("UserName='王五'", call);
            }
        }

        [Theory]
        [InlineData("IncidentSearch")]
        [InlineData("IncidentTransmitSearch")]
        [InlineData("IncidentTransmitSearchNew")]
        public async Task SearchByTypeWithoutAConnectionInTheSessionLooksTheTypesUpInTheCompanysDatabase(string command)
        {
            using (var web = new WebApp())
            {
                // An empty LoginSQLConnStr leaves the session without a connection, so the handler
                // must fetch the company's server row for CorpID 1001 through
                // Proc_System_Corp_Filter.
                await web.Page("/SignIn.aspx?CorpID=1001&CommID=1001001&UserCode=admin&LoginSQLConnStr=");
                web.SetRules(new { match = "Proc_System_Corp_Filter", columns = new[] { "CorpID:int", "DBServer", "DBName", "DBUser", "DBPwd" },
                    rows = new[] { new object[] { 1001, "127.0.0.1,14330", "HM", "sa", "sa" } } });
                // TypeID arrives as a bracketed list, which must become the numeric list in (5,9)
                // in the type lookup, followed by the paging call.
                await web.Handler("IncidentAcceptNew_Search", command, new Dictionary<string, string> { ["TypeID"] = "[5,9]", ["page"] = "1", ["rows"] = "10" });

                Assert.Contains(web.SqlLog(), l => l.Contains("FROM Tb_HSPR_CorpIncidentType") && l.Contains("in (5,9)"));
                Assert.Contains(web.SqlLog(), l => l.Contains("Proc_System_TurnPage"));
            }
        }

        [Fact]
        public async Task OverdueStatisticsByFourPeriodsReadTheirOwnProcedure()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // In the first period there are 4 reports, 1 of them closed, and its rate column
                // is sent empty, so the handler must work out the rate itself.
                web.SetRules(new { match = "Proc_Incident_Stat15", columns = new[] { "OrganName", "CommName", "逾期3060日报事条数:int", "逾期3060日报事完结条数:int", "逾期3060日完结率",
                    "逾期6190日报事条数:int", "逾期6190日报事完结条数:int", "逾期6190日完结率", "逾期91180日报事条数:int", "逾期91180日报事完结条数:int", "逾期91180日完结率",
                    "逾期181日及以上报事条数:int", "逾期181日及以上报事完结条数:int", "逾期181完结率" },
                    rows = new[] { new object[] { "华东", "阳光花园", 4, 1, "", 0, 0, "", 0, 0, "", 0, 0, "" } } });
                var answer = await web.Handler("Reception", "IncidentStat15", new Dictionary<string, string> { ["StartDate"] = "2024-01-01", ["EndDate"] = "2024-03-31", ["PayStateName"] = "有偿" });

                // 1 closed out of 4 gives 1 / 4 = 25.00%, formatted to two decimals with a percent
                // sign.
                Assert.Contains("25.00%", answer);
                var call = web.SqlLog().Single(l => l.Contains("Proc_Incident_Stat15"));
                // The posted dates and pay state must all be passed to the statistics procedure.
                Assert.Contains("2024-01-01", call); Assert.Contains("2024-03-31", call); Assert.Contains("有偿", call);
            }
        }

        [Fact]
        public async Task ClosingAnIncidentReportedThroughTheMiniProgramBuildsItsMiniProgramEvaluationMessage()
        {
            // The log file is named by the current date, and its length before the run is kept so
            // that only lines written during this test are read.
            var log = Repo.Path_("M_Main", "src", "Log", System.DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            long start = System.IO.File.Exists(log) ? new System.IO.FileInfo(log).Length : 0;
            using (var web = new WebApp())
            {
                // Signs in under corp 6008, the corp for which closing is expected to build the
                // mini program message.
                await web.SignIn(corpId: "6008");
                // The rules supply the incident number, a push record with OpenId o-5 and Type 1,
                // and a reply, which together feed the logged message.
                web.SetRules(new { match = "FROM Tb_HSPR_IncidentAccept WHERE IncidentID", columns = new[] { "IncidentID:bigint", "IncidentNum" }, rows = new[] { new object[] { 5, "BS0005" } } },
                    new { match = "FROM Tb_TwApi_Incident_Push", columns = new[] { "OpenId", "Type:int" }, rows = new[] { new object[] { "o-5", 1 } } },
                    new { match = "FROM Tb_HSPR_IncidentReply", columns = new[] { "ReplyDate", "ReplyContent" }, rows = new[] { new object[] { "2024-05-06 10:00", "维修及时" } } });
                await web.Handler("IncidentControl", "CloseIncident", new Dictionary<string, string> { ["IncidentID"] = "5", ["CloseType"] = "1", ["IsCosed"] = "1" });

                // Single requires one mini program push log line for incident 5 among the new
                // lines.
                var line = WebApp.LogLines(log, start).Single(l => l.Contains("小程序推送日志") && l.Contains("IncidentID:5"));
                Assert.Contains("\"touser\":\"o-5\"", line);
                Assert.Contains("维修及时", line);
            }
        }

        [Theory]
        [InlineData("IncidentSearch")]
        [InlineData("IncidentTransmitSearch")]
        [InlineData("IncidentTransmitSearchNew")]
        public async Task SearchWithoutASignInNeverConnectsToTheDatabaseThatTheRequestNames(string command)
        {
            // A second SqlStub has its own connection string, which is posted as SQLConn without
            // any sign-in, so a handler that used it would leave lines in that stub's log.
            using (var other = new SqlStub())
            using (var web = new WebApp())
            {
                await web.Handler("IncidentAcceptNew_Search", command, new Dictionary<string, string> { ["SQLConn"] = other.ConnectionString, ["page"] = "1", ["rows"] = "10" });

                Assert.Empty(other.LogLines());
            }
        }

        [Fact]
        public async Task AttachmentIsDeletedOnlyWhenItsIncidentIsOfTheLoginCommunity()
        {
            // The same DeleteFile request is sent under two communities, and the attachment's
            // incident 5 matches only the first login.
            const string path = "/TorroTix/IncidentWorkingHoursDetailPage.aspx?Method=DeleteFile&IncidentID=5&FileName=a5";
            var adjunct = new { match = "Tb_HSPR_IncidentAdjunct", columns = new[] { "AdjunctCode", "IncidentID:bigint", "FilPath", "FileExName" },
                rows = new[] { new object[] { "a5", 5, "/UploadFiles/", ".jpg" } } };
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                web.SetRules(adjunct);
                Assert.Equal("删除成功", await web.Page(path));
                // The attachment lookup must be tied to the incident table and bind the login
                // community, not only filter on the posted IncidentID.
                var select = web.SqlLog().Single(l => l.Contains("Tb_HSPR_IncidentAdjunct"));
                Assert.Contains("Tb_HSPR_IncidentAccept", select);
                Assert.Contains("@CommID=1001001", select);
                // The delete procedure runs only after the lookup, and it receives the attachment
                // code a5.
                Assert.Contains(web.SqlLog(), l => l.Contains("Proc_HSPR_IncidentAdjunct_Delete") && l.Contains("a5"));
            }
            using (var web = new WebApp())
            {
                // Incident 5 is of another community: the community's incidents hold no such attachment.
                await web.SignIn(commId: "1001002");
                // The first rule matches the community's incident query and has the attachment's
                // columns but no rows. It is listed before the attachment rule, so the lookup
                // finds nothing and no delete may be issued.
                web.SetRules(new { match = "FROM Tb_HSPR_IncidentAccept WHERE CommID", columns = adjunct.columns }, adjunct);
                await web.Page(path);
                Assert.DoesNotContain(web.SqlLog(), l => l.Contains("Proc_HSPR_IncidentAdjunct_Delete"));
            }
        }

        [Theory]
        [InlineData("GetFiles")]
        [InlineData("DoLoadFiles")]
        public async Task AttachmentsAreReadOnlyOfIncidentsOfTheLoginCommunity(string method)
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // The response is not checked, only that the one attachment query filters by the
                // login community.
                await web.Http.GetAsync(WebApp.Root + "/TorroTix/IncidentWorkingHoursDetailPage.aspx?Method=" + method + "&IncidentID=5&FileName=a5");

                var select = web.SqlLog().Single(l => l.Contains("Tb_HSPR_IncidentAdjunct"));
                Assert.Contains("FROM Tb_HSPR_IncidentAccept WHERE CommID = @CommID", select);
                Assert.Contains("@CommID=1001001", select);
            }
        }

        [Fact]
        public async Task VerbalSearchOfAnOrganisationWithoutCommunitiesRunsAndFindsNothing()
        {
            using (var web = new WebApp())
            {
                // A login with CommID 0 and organisation code 0102 makes the search gather that
                // organisation's communities.
                var r = await web.Http.GetAsync(WebApp.Root + "/SignIn.aspx?CorpID=1001&CommID=0&UserCode=admin&LoginOrganCorp=0102");
                Assert.True(r.IsSuccessStatusCode);
                // The community rule has columns but no rows, so the organisation is found but has
                // no communities.
                web.SetRules(new { match = "from Tb_Sys_Organ", columns = new[] { "OrganCode:nvarchar" }, rows = new[] { new object[] { "0102" } } },
                    new { match = "from tb_hspr_community", columns = new[] { "CommID:int" } });
                await web.Handler("IncidentAcceptNew_Search", "IncidentVerbalSearch", new Dictionary<string, string> { ["IsMore"] = "0", ["page"] = "1", ["rows"] = "10" });
                var call = web.SqlLog().Single(l => l.Contains("Proc_System_TurnPage"));
                // An empty community list must not become "CommID in()", which SQL Server rejects.
                // The search must instead add the always-false "1 = 0" and run.
                Assert.DoesNotContain("CommID in()", call);
                Assert.Contains("1 = 0", call);
            }
        }

        [Fact]
        public async Task WarningStatisticsExportIsTheWorkbookAloneOfTheUsersRows()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(userCode: "u1");
                web.SetRules(new { match = "Tb_HSPR_Incident_BaoBiaoYuJinTongJi_Report_12", columns = new[] { "区域", "项目", "预警岗位", "分派超时量:int" },
                    rows = new[] { new object[] { "华东", "阳光花园", "客服", 3 } } });
                // The export page is fetched directly after sign-in as user u1.
                var r = await web.Http.GetAsync(WebApp.Root + "/TorroTix/Incident_BaoBiaoYuJinTongJi_Report_12_Excel.aspx");
                Assert.Equal("application/vnd.ms-excel", r.Content.Headers.ContentType.MediaType);
                // The body must hold only the workbook, with no page markup after it, so no
                // closing html tag may appear.
                Assert.DoesNotContain("</html>", Encoding.UTF8.GetString(await r.Content.ReadAsByteArrayAsync()));
                // The report rows must be filtered by the signed-in user code before ordering.
                Assert.Contains("UserCode=@UserCode order by", web.SqlLog().Single(l => l.Contains("BaoBiaoYuJinTongJi_Report_12")));
            }
        }
    }
}
