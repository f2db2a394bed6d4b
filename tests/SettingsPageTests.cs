/*
 * Drives pages of the web application end to end through WebApp and feeds query results to its SQL
 * stub as rule objects. Each test then checks both the rendered HTML or redirect and the SQL text
 * the stub logged. Each rule names a text to match, its columns (as name or name:type) and the
 * rows to answer with. PlanIssueInFlow, NoRecords and Nodes compose the workflow rules that the
 * plan issue tests reuse. Tests sign in, set rules, then fetch or post back a page, sometimes
 * swapping rules between a load and its postback to describe a changed state.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Pages that read Web.config's settings or markup the code never fills: the sign-in by login code, the desktop,
    /// the plan issue and its workflow, the expiry prompt, the receipt print and the voucher versions of a folder.
    /// </summary>
    [Collection("web")]
    public class SettingsPageTests
    {
        // The corp row (its database on the SQL Server stand-in), the user with login code "zhang", the group organ and the roles.
        static readonly object[] LoginCodeRows =
        {
            new { match = "Proc_System_Corp_Filter", columns = new[] { "CorpID:int", "DBServer", "DBName", "DBUser", "DBPwd" },
                rows = new[] { new object[] { 1001, "127.0.0.1,14330", "HM", "sa", "sa" } } },
            new { match = "Proc_Sys_User_Filter", columns = new[] { "UserCode", "UserName", "DepCode" }, rows = new[] { new object[] { "u7", "张三", "0101" } } },
            new { match = "Proc_Sys_Organ_Filter", columns = new[] { "OrganCode", "OrganName" }, rows = new[] { new object[] { "01", "阳光集团" } } },
            new { match = "Proc_Sys_User_FilterRoles", columns = new[] { "Roles" }, rows = new[] { new object[] { "'R1'" } } },
        };

        // The desktop's counts, the personnel figures and the panels granted to the user's roles (013 and 016).
        static readonly object[] DesktopRows =
        {
            new { match = "CommKind='住宅'", columns = new[] { "n:int" }, rows = new[] { new object[] { 3 } } },
            new { match = "from Tb_HSPR_Parking", columns = new[] { "n:int" }, rows = new[] { new object[] { 42 } } },
            new { match = "SUM(BuildArea)", columns = new[] { "n:decimal(18,2)" }, rows = new[] { new object[] { 1234567 } } },
            new { match = "view_HSPR_Customer_Filter", columns = new[] { "n:int" }, rows = new[] { new object[] { 1234 } } },
            new { match = "as PersonNum", columns = new[] { "PersonNum:int", "PersonState:int", "Vacancies:decimal(18,2)", "ContractNum:int", "ContractExpire:int",
                "CertificateNum:int", "Certificate:decimal(18,2)", "EntryNum:int", "WorkDimissionNum:int", "Quit:decimal(18,2)" },
                rows = new[] { new object[] { 50, 45, 10, 40, 2, 30, 66.67, 3, 1, 2.22 } } },
            new { match = "Tb_Sys_RoleDesktopData", columns = new[] { "RoleCode", "DesktopModelID" }, rows = new[] { new object[] { "R1", "013" }, new object[] { "R1", "016" } } },
            new { match = "group by OrganCode", columns = new[] { "OrganCode" }, rows = new[] { new object[] { "0101" }, new object[] { "0102" } } },
            new { match = "COUNT(1)", columns = new[] { "n:int" }, rows = new[] { new object[] { 0 } } },
            new { match = "ISNULL(SUM(", columns = new[] { "n:int" }, rows = new[] { new object[] { 0 } } },
        };

        /// <summary>
        /// Returns the text inside the span with exactly this id, or an empty string when there is
        /// no such span, because a failed match's group value is empty.
        /// </summary>
        static string Label(string html, string id) => Regex.Match(html, "<span id=\"" + id + "\">([^<]*)</span>").Groups[1].Value;

        [Fact]
        public async Task SignInByLoginCodeSignsTheSeededUserIntoTheConfiguredCorpAndRedirects()
        {
            using (var web = new WebApp())
            {
                // Rules for the login-code lookup and for the later desktop request are set
                // together, so the whole request chain needs no swap.
                web.SetRules(LoginCodeRows.Concat(DesktopRows).ToArray());
                // The 302 and its Location are asserted directly, so the redirect target is not
                // fetched here.
                var r = await web.Http.GetAsync(WebApp.Root + "/frame/IncidentAcceptAuto.aspx?LoginCode=zhang&Phone=13800000000");
                Assert.Equal(302, (int)r.StatusCode);
                Assert.EndsWith("/TorroTix/IncidentAcceptManage_FENLEREX.aspx?Phone=13800000000", r.Headers.Location.ToString());
                var log = web.SqlLog();
                // The lookups are checked by the literal values they were sent: corp 1001 and
                // login code zhang.
                Assert.Contains(log, l => l.Contains("Proc_System_Corp_Filter") && l.Contains("CorpID=1001"));
                Assert.Contains(log, l => l.Contains("Proc_Sys_User_Filter") && l.Contains("LoginCode='zhang'"));

                // The desktop is read in the session left by that sign-in. Its hidden CorpId must
                // be 1001, and its role panel query must use u7, the user code of the seeded user
                // row, not the login code.
                var desktop = await web.Page("/frame/Desktop.aspx");
                Assert.Contains("id=\"CorpId\" type=\"hidden\" value=\"1001\"", desktop);
                Assert.Contains(web.SqlLog(), l => l.Contains("Tb_Sys_RoleDesktopData") && l.Contains("UserCode='u7'"));
            }
        }

        [Fact]
        public async Task DesktopShowsTheSeededCountsAndOnlyTheGrantedPanels()
        {
            using (var web = new WebApp())
            {
                // This test signs in through SignIn.aspx with explicit query values and sets its
                // rules only afterwards, for the desktop request.
                var signIn = await web.Http.GetAsync(WebApp.Root + "/SignIn.aspx?CorpID=1001&CommID=0&UserCode=u7&OrganCode=01");
                Assert.True(signIn.IsSuccessStatusCode);
                web.SetRules(DesktopRows.Concat(LoginCodeRows).ToArray());
                var html = await web.Page("/frame/Desktop.aspx");
                // The expected labels follow the seeded rows: 3 houses, 42 parking places, 1234
                // customers, 50 persons with a suffix and 66.67 with a percent sign. The seeded
                // build area of 1234567 is expected as 123.46, which is 1234567 divided by 10000
                // and rounded to two places.
                Assert.Equal("2", Label(html, "manage_area"));
                Assert.Equal("3", Label(html, "house_pro"));
                Assert.Equal("123.46", Label(html, "build_area"));
                Assert.Equal("42", Label(html, "park_sum"));
                Assert.Equal("1234", Label(html, "Customer_sum"));
                Assert.Equal("50人", Label(html, "PersonNum"));
                Assert.Equal("66.67%", Label(html, "Certificate"));
                // Panel ids are collected in page order. The sequence check means exactly the two
                // granted models, 013 and 016, appear in that order, with no other role panel.
                var panels = Regex.Matches(html, "<div id=\"(role_\\d+)\"").Cast<Match>().Select(m => m.Groups[1].Value);
                Assert.Equal(new[] { "role_013", "role_016" }, panels);
            }
        }

        [Fact]
        public async Task PlanIssueIsSavedWithTheChosenMonth()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // Only the workflow bus-list row with Id 5 and the empty record trail are
                // answered; no rule answers the issue list itself, since this is an insert.
                web.SetRules(new { match = "Tb_WorkFlow_BussList", columns = new[] { "Id:int" }, rows = new[] { new object[] { 5 } } }, NoRecords);
                const string path = "/Plan/PlanIssueDetail.aspx?OpType=insert";
                var html = await web.Page(path);
                // The month list must offer two-digit values such as 07, the same form the saved
                // insert is later checked for.
                Assert.Contains("<option value=\"07\">07</option>", html);

                // The detail grid's rows as the page's script hands them over: one new item, none changed or deleted.
                var detail = new Dictionary<string, string> { ["DetailId"] = "D1", ["Sort"] = "1", ["PlanName"] = "设备巡检", ["PlanStartTime"] = "2026-07-01",
                    ["PlanEndTime"] = "2026-07-31", ["PlanYear"] = "2026", ["PlanMonth"] = "07" };
                // The remaining columns of the detail row are sent as empty strings, so the row
                // carries every key listed here.
                foreach (var column in new[] { "PlanType", "PlanContent", "PlanExplain", "Target", "PlanCost", "PlanNode", "GetCost", "Point", "PlanRemark", "AssistMan",
                    "PlanSource", "ImportantPlan", "ImportantPlanTitlen", "ImportantPlanTitlenId", "IsConnectBudget", "ConnectBudgetWay", "ConnectBudgetProject",
                    "PlanCoding", "Rate", "PayDepCode", "RemindDate", "DistributeName" })
                    detail[column] = "";
                // JavaScriptSerializer turns the dictionary into one JSON object keyed by column
                // name; wrapping it in an array gives the one-row list that AddResult carries.
                var json = new System.Web.Script.Serialization.JavaScriptSerializer();
                // Posts the page back naming BtnSave as the control, with an empty argument and
                // the header fields plus the three detail lists.
                await web.PostBack(path, html, "BtnSave", "", new Dictionary<string, string>
                {
                    ["PlanYear"] = "2026", ["PlanMonth"] = "07", ["PlanTheme"] = "七月计划下发", ["AddResult"] = json.Serialize(new[] { detail }),
                    ["UpdateResult"] = "[{\"DetailId\":\"D1\",\"UpdateState\":\"0\"}]", ["DelResult"] = "[{\"DetailId\":\"D0\"}]",
                });
                // Single requires exactly one insert into the issue list. Its logged parameters
                // must hold month 07 as text, year 2026, the theme and the starting audit status.
                var insert = web.SqlLog().Single(l => l.Contains("INSERT INTO [Tb_Plan_IssueList]"));
                foreach (var value in new[] { "@PlanMonth='07'", "@PlanYear='2026'", "七月计划下发", "@AuditStatus='未启动'" })
                    Assert.Contains(value, insert);
            }
        }

        // A saved plan issue (ISS1) under workflow instance 5, whose open node belongs to the signed-in admin.
        static object[] PlanIssueInFlow(int isComplete, params object[] more) => new object[]
        {
            new { match = "Proc_System_TurnPage", columns = new[] { "IssueId", "AddPName", "Remark", "PlanTheme", "ActualStartTime", "ActualEndTime", "PlanCycleName",
                "PlanCycle", "PlanYear", "PlanMonth", "SelUserCode", "SelUserName", "AuditStatus" },
                rows = new[] { new object[] { "ISS1", "管理员", "", "七月计划下发", "", "", "月度", "2", "2026", "07", "u9", "李四", "审核中" } }, outputs = new { PageCount = 1, Counts = 1 } },
            new { match = "Tb_WorkFlow_BussList", columns = new[] { "Id:int", "Tb_WorkFlow_FlowSort_InfoId:int", "BussId", "UserCode" },
                rows = new[] { new object[] { 5, 2, "ISS1", "admin" } } },
            new { match = "Proc_OAWorkFlow_GetWorkFlowInstance", columns = new[] { "InfoId:int", "IsComplete:int", "FlowSort:int" },
                rows = new[] { new object[] { 9, isComplete, 1 } } },
            NoRecords,
        }.Concat(more).ToArray();

        // The workflow's record trail, still empty.
        static readonly object NoRecords =
            new { match = "Proc_OAWorkFlow_GetWorkFlowChildTable", columns = new[] { "Tb_WorkFlow_FlowNode_InfoId:int", "RecordUserName", "RecordContent" }, rows = new object[0][] };

        /// <summary>
        /// Builds the workflow node rule, each row being InfoId, UserCode and IsOpr. NoRecords is
        /// read only from methods, which run after all static fields are set, so its declaration
        /// below PlanIssueInFlow never leaves it null there.
        /// </summary>
        static object Nodes(params object[][] rows) =>
            new { match = "Proc_OAWorkFlow_GetWorkFlowNode", columns = new[] { "InfoId:int", "UserCode", "IsOpr:int" }, rows };

        [Fact]
        public async Task PlanIssueApprovalCompletesTheIssueThroughItsCallback()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The page is loaded while the instance is not complete and admin's node 31 is
                // still open, with IsOpr 0.
                web.SetRules(PlanIssueInFlow(0, Nodes(new object[] { 31, "admin", 0 })));
                const string path = "/Plan/PlanIssueDetail.aspx?OpType=edit&Id=ISS1";
                var html = await web.Page(path);

                // Before the postback, the rules are swapped to the state after approval: instance
                // complete, node 31 operated, and an issue row with month 07 for the completion
                // step to read.
                web.SetRules(PlanIssueInFlow(1, Nodes(new object[] { 31, "admin", 1 }),
                    new { match = "FROM [Tb_Plan_IssueList]", columns = new[] { "IssueId", "PlanTheme", "PlanMonth", "AuditStatus" },
                        rows = new[] { new object[] { "ISS1", "七月计划下发", "07", "审核中" } } }));
                await web.PostBack(path, html, "BtnCheckPass", "", new Dictionary<string, string>());
                var log = web.SqlLog();
                Assert.Contains(log, l => l.Contains("Proc_WorkFlow_FlowRecord_Insert") && l.Contains("审批通过"));
                // Exactly one update of the issue must follow, setting the approved status while
                // keeping the month from the seeded row.
                var update = log.Single(l => l.Contains("UPDATE [Tb_Plan_IssueList]"));
                Assert.Contains("@AuditStatus='已审核'", update);
                Assert.Contains("@PlanMonth='07'", update);
            }
        }

        [Fact]
        public async Task RemindNotifiesOnlyTheHandlersWhoseNodeIsOpen()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // Admin's node 31 is already operated and u9's node 32 is open; the notice insert
                // answers with an identity of 1.
                var rules = PlanIssueInFlow(0, Nodes(new object[] { 31, "admin", 1 }, new object[] { 32, "u9", 0 }),
                    new { match = "Proc_WorkFlow_NoticeUser_Insert", columns = new[] { "IDENTITY:int" }, rows = new[] { new object[] { 1 } } });
                web.SetRules(rules);
                const string path = "/Plan/PlanIssueDetail.aspx?OpType=edit&Id=ISS1&IsAssert=1";
                // The postback reuses the page just loaded under the same rules, so its form state
                // matches them.
                await web.PostBack(path, await web.Page(path), "btnRemind", "", new Dictionary<string, string>());
                // Single means only one notice is written: u9 is notified and admin is not. The
                // instance id 5 is the bus-list row's Id.
                var notice = web.SqlLog().Single(l => l.Contains("Proc_WorkFlow_NoticeUser_Insert"));
                Assert.Contains("@Tb_Sys_User_UserCode='u9'", notice);
                Assert.Contains("@InstanceId='5'", notice);
                Assert.Contains("@Tb_Dictionary_InstanceType_DictionaryCode='0015'", notice);
            }
        }

        [Fact]
        public async Task PromptRefusesAMissingAndAnUnreadableHandOff()
        {
            using (var web = new WebApp())
            {
                // The refusal script the page must emit when it cannot accept the hand-off.
                const string refusal = "alert(\"参数错误，禁止登录!\");window.close();";
                Assert.Contains(refusal, await web.Page("/frame/Prompt.aspx"));
                // An escaped PostData value that the page cannot read must be refused the same
                // way, without any redirect script.
                var unreadable = await web.Page("/frame/Prompt.aspx?PostData=" + System.Uri.EscapeDataString("q83vEjRWeJA="));
                Assert.Contains(refusal, unreadable);
                Assert.DoesNotContain("location.href", unreadable);
            }
        }

        [Fact]
        public async Task ReceiptPageOutputsTheDataFileItWroteAndItsTemplate()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // One rule names the receipt report and its template file; the other gives the
                // receipt's row data as XML.
                web.SetRules(new { match = "Proc_System_Report2_Filter", columns = new[] { "RepName", "RepEtCell" }, rows = new[] { new object[] { "收款收据A", "收款收据A.et" } } },
                    new { match = "Proc_Report_Receipt_Filter", columns = new[] { "Rowdata" }, rows = new[] { new object[] { "<Row><CustName>张三</CustName></Row>" } } });
                var html = await web.Page("/ChargesNew/ReceiveReceiptBrowseSaveImg.aspx?ReceiptType=1&ReceID=55&CommID=1001001&CorpID=1001");
                // The hidden tmpwj field holds the path of the data file the page wrote. Its last
                // segment must begin with the receipt name and the CommID 1001001.
                var file = Regex.Match(html, "id=\"tmpwj\" value=\"([^\"]+)\"").Groups[1].Value;
                Assert.StartsWith("收款收据_1001001_", file.Split('/').Last());
                Assert.Contains("id=\"tmpet\" value=\"收款收据\"", html);
                // That path is resolved under M_Main/src/Report in the repository, where the file
                // must hold the seeded row. The file is deleted afterwards so it does not remain
                // in the working tree.
                var path = Repo.Path_("M_Main", "src", "Report", file);
                Assert.Contains("<CustName>张三</CustName>", File.ReadAllText(path));
                File.Delete(path);
            }
        }

        [Fact]
        public async Task RoomSearchWithEveryListLeftAtItsAllEntryFiltersOnlyTheCommunity()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                web.SetRules(new { match = "Proc_HSPR_Building_Filter", columns = new[] { "BuildName", "BuildSNum:int" }, rows = new[] { new object[] { "1号楼", 1 } } },
                    new { match = "RoomState_FilterOrgan", columns = new[] { "StateName", "RoomState:int" }, rows = new[] { new object[] { "空置", 1 } } },
                    new { match = "Proc_System_TurnPage", columns = new[] { "RoomID:bigint", "RoomSign" }, rows = new[] { new object[] { 1, "1-101" } },
                        outputs = new { PageCount = 1, Counts = 1 } });
                Assert.Contains("1-101", await web.Page("/House/RoomSeach2.aspx"));
                // With the building and room-state lists left at their entry for all, the single
                // paging query must carry only the community condition.
                var search = web.SqlLog().Single(l => l.Contains("Proc_System_TurnPage"));
                Assert.Contains("and CommID = 1001001", search);
                Assert.DoesNotContain("BuildSNum =", search);
                Assert.DoesNotContain("RoomState =", search);
            }
        }

        [Fact]
        public async Task VoucherFolderOffersOnlyTheVersionsWhosePageItHolds()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                var html = await web.Page("/UFVoucherNew/VoucherFeesDailyCustBrowse.aspx");
                // Singleline lets .*? span lines, and the lazy match stops at the first closing
                // select tag.
                var select = Regex.Match(html, "<select name=\"VouVersionSec\".*?</select>", RegexOptions.Singleline).Value;
                // \w+ needs at least one word character, so an option with an empty value is not
                // counted. The sequence check then requires exactly JD and JDE, in that order.
                var versions = Regex.Matches(select, "value=\"(\\w+)\"").Cast<Match>().Select(m => m.Groups[1].Value);
                Assert.Equal(new[] { "JD", "JDE" }, versions);
            }
        }
    }
}
