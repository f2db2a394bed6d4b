/*
 * Drives the personnel handlers through WebApp and judges each one by the SQL it logs and the
 * string it answers. Each test opens its own WebApp and signs in. It then installs rules that make
 * chosen queries answer seeded rows, counts or output values, calls a handler with form fields,
 * and searches SqlLog for the statements it expects. Several tests call a handler twice, first
 * without and then with the rule that lets it go on, so one test covers both the refusal and the
 * permitted path. Rights and Flow build the shared rights rule and the flow form fields.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>The personnel handlers (CSPerson, and the flow forms behind BussFlowControl) reached through Service.ashx after the sign-in stand-in, against the SQL Server stand-in.</summary>
    [Collection("web")]
    public class PersonnelTests
    {
        [Fact]
        public async Task NightDutySaveReplacesOnlyTheDutiesOfTheSavedMonth()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // One duty entry "夜班,5" for year 2024, month 3 should become a single dated row
                // for day 5, saved after the person's month is cleared.
                await web.Handler("CSPerson", "SaveShiftOndutyList", new Dictionary<string, string>
                {
                    ["Year"] = "2024", ["Month"] = "3", ["SortDepCode"] = "0101", ["OndutyPersonListID"] = "p-0001", ["OndutyDetails"] = "夜班,5",
                });
                // Single also proves exactly one delete is issued, and its condition must name the
                // person, year and month so that other months keep their duties.
                var delete = web.SqlLog().Single(l => l.Contains("delete Tb_Pm_ShiftOnduty"));
                Assert.Contains("PersonID='p-0001'", delete);
                Assert.Contains("YEAR(OndutyDate)='2024'", delete);
                Assert.Contains("MONTH(OndutyDate)='3'", delete);
                // The date is written without zero padding: year 2024, month 3 and day 5 give
                // "2024-3-5".
                Assert.Contains("2024-3-5", web.SqlLog().Single(l => l.Contains("insert into Tb_Pm_ShiftOnduty")));
            }
        }

        [Fact]
        public async Task MonthlyAttendanceImportReplacesTheMonthInOneTransaction()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The log has to show the month's rows deleted, new rows inserted and a COMMIT
                // closing the transaction.
                Assert.Equal("true", await web.Handler("CSPerson", "GetKqhzcxImportData", new Dictionary<string, string> { ["KqYear"] = "2024", ["KqMonth"] = "3" }));
                var log = web.SqlLog();
                Assert.Contains(log, l => l.Contains("Delete Tb_Pm_PersonCheckWorkMonthStatistics"));
                Assert.Contains(log, l => l.Contains("insert into Tb_Pm_PersonCheckWorkMonthStatistics"));
                Assert.Contains(log, l => l.Contains("COMMIT"));
            }
        }

        [Fact]
        public async Task ZKEcoPersonSyncStoresTheChangedNameOfABoundPerson()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The source user row and the stored sync row share pin 1001 and differ only in
                // name, so the handler sees a changed name for a person already bound to ERP id
                // p-0001.
                web.SetRules(
                    new { match = "proc_tb_pm_GetZKEeuserinfo", columns = new[] { "pin:nvarchar", "name:nvarchar", "gender:nvarchar", "pager:nvarchar", "syspass:nvarchar", "deptnumbe:nvarchar" },
                        rows = new[] { new object[] { "1001", "李四", "M", "13800000001", "", "01" } } },
                    new { match = "from Tb_Pm_Person_ZKEcoPersonSync", columns = new[] { "ZKEPin:nvarchar", "ZKEName:nvarchar", "ZKEGender:nvarchar", "ZKEPager:nvarchar", "ZKESyspass:nvarchar", "ZKEDeptnumbe:nvarchar", "ERPPersonID:nvarchar" },
                        rows = new[] { new object[] { "1001", "李三", "M", "13800000001", "", "01", "p-0001" } } });
                await web.Handler("CSPerson", "ZKEcoPersonSync", new Dictionary<string, string> { ["deptnumber"] = "", ["pin"] = "" });
                var update = web.SqlLog().Single(l => l.Contains("update Tb_Pm_Person_ZKEcoPersonSync"));
                Assert.Contains("ZKEName = '李四'", update);
                // Only whitespace and where may follow the department number, so it must be the
                // last assignment of the set list.
                Assert.Matches("ZKEDeptnumbe = '01'\\s+where", update);
            }
        }

        [Fact]
        public async Task NewPersonSyncLogsInToZKEcoWithTheSyncAccount()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(corpId: "1824");
                var log = Repo.Path_("run", "interface.log");
                // The log file's length before the call marks where this test's lines start, so
                // LogLines reads only what the handler writes; a missing file counts from zero.
                var start = System.IO.File.Exists(log) ? new System.IO.FileInfo(log).Length : 0;
                web.SetRules(Rights(), new { match = "FROM [Tb_Pm_PersonList]", columns = new[] { "Id:nvarchar", "IsLock:nvarchar", "WorkSign:nvarchar", "Name:nvarchar", "Sex:nvarchar", "MobilePhone:nvarchar" },
                    rows = new[] { new object[] { "p-9", "未锁定", "1009", "王五", "男", "13800000009" } } });
                await web.Handler("CSPerson", "SavePersonList", new Dictionary<string, string> { ["OpType"] = "insert", ["Id"] = "p-9", ["WorkSign"] = "1009", ["Name"] = "王五" });
                var login = WebApp.LogLines(log, start).Single(l => l.Contains("/login/"));
                // The login call is logged as tab-separated fields and must carry the sync
                // account's user name and password.
                Assert.Contains("\tusername=admin\tpassword=YOUR_PASSWORD", login);
            }
        }

        [Fact]
        public async Task SalaryBuildGoesOnOnlyWhenLastMonthIsClosed()
        {
            var builds = new Dictionary<string, Dictionary<string, string>>
            {
                ["BuildSalaryDataSingle"] = new Dictionary<string, string> { ["DepCode1"] = "0101", ["TxtYear"] = "2024", ["TxtMonth"] = "3", ["PersonId"] = "p-1", ["SalaryTemplateId"] = "t-1" },
                ["BuildSalaryData"] = new Dictionary<string, string> { ["DepCode"] = "0101", ["RoleCode"] = "", ["TxtYear"] = "2024", ["TxtMonth"] = "3", ["SalaryTemplateId"] = "t-1" },
            };
            // Each build handler gets a fresh WebApp, so the checkout rule set for one build does
            // not carry into the other.
            foreach (var build in builds)
                using (var web = new WebApp())
                {
                    await web.SignIn();
                    // With no rule for last month's checkout the query finds no closed salary, so
                    // the handler answers its refusal text and runs no build procedure.
                    Assert.Equal("上月工资未扎帐，不能生成当月工资", await web.Handler("CSPerson", build.Key, build.Value));
                    Assert.DoesNotContain(web.SqlLog(), l => l.Contains("Proc_Pm_" + build.Key));

                    // Building year 2024, month 3 looks up the month before it, so SalaryMonth is
                    // '2' in the same year; this rule answers that query with one closed checkout
                    // row.
                    web.SetRules(new { match = "IsCheckOut=1 AND SalaryYear='2024' AND SalaryMonth='2'", columns = new[] { "Id:nvarchar" }, rows = new[] { new object[] { "c-2" } } });
                    // Only the refusal is ruled out here, since the build procedure's own answer
                    // is not seeded.
                    Assert.NotEqual("上月工资未扎帐，不能生成当月工资", await web.Handler("CSPerson", build.Key, build.Value));
                    Assert.Contains(web.SqlLog(), l => l.Contains("Proc_Pm_" + build.Key));
                }
        }

        /// <summary>
        /// Answers any query on Tb_Sys_FunctionPope with one row holding 1. The flow handlers read
        /// that as the user holding the right, and tests that leave it out see the right as
        /// missing.
        /// </summary>
        static object Rights() => new { match = "FROM Tb_Sys_FunctionPope", columns = new[] { "n:int" }, rows = new[] { new object[] { 1 } } };

        /// <summary>
        /// Builds the flow form with ClassName first and the remaining fields read as name and
        /// value pairs, so Flow("PmTrain", "Id", "r-1") gives ClassName=PmTrain and Id=r-1. An odd
        /// count reads past the end and throws.
        /// </summary>
        static Dictionary<string, string> Flow(string className, params string[] fields)
        {
            var d = new Dictionary<string, string> { ["ClassName"] = className };
            for (int i = 0; i < fields.Length; i += 2) d[fields[i]] = fields[i + 1];
            return d;
        }

        [Fact]
        public async Task PersonRecordDeleteNeedsTheOperateRight()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The person rule answers the owner p-1 as not locked, and the record rule answers
                // any single-row lookup on a Tb_Pm_ table with record r-1 belonging to p-1.
                var person = new { match = "FROM [Tb_Pm_PersonList]", columns = new[] { "Id:nvarchar", "IsLock:nvarchar" }, rows = new[] { new object[] { "p-1", "未锁定" } } };
                var record = new { match = "SELECT TOP 1 * FROM [Tb_Pm_", columns = new[] { "Id:nvarchar", "Pid:nvarchar" }, rows = new[] { new object[] { "r-1", "p-1" } } };
                var forms = new Dictionary<string, string> { ["PmCertificate"] = "Tb_Pm_Certificate", ["PmEducation"] = "Tb_Pm_Education", ["PmFamily"] = "Tb_Pm_PersonFamily",
                    ["PmOther"] = "Tb_Pm_OtherInfo", ["PmWork"] = "Tb_Pm_Experience", ["PmTrain"] = "Tb_Pm_Train" };
                // Every form deletes from its own table, so a delete logged in an earlier pass
                // cannot satisfy or spoil this pass's checks.
                foreach (var form in forms)
                {
                    web.SetRules(person, record);
                    // Without the rights rule the delete answers "false" and must not reach the
                    // form's table.
                    Assert.Equal("false", await web.Handler("BussFlowControl", "Del", Flow(form.Key, "Id", "r-1")));
                    Assert.DoesNotContain(web.SqlLog(), l => l.Contains("DELETE FROM [" + form.Value + "]"));

                    web.SetRules(person, record, Rights());
                    Assert.Equal("true", await web.Handler("BussFlowControl", "Del", Flow(form.Key, "Id", "r-1")));
                    Assert.Contains(web.SqlLog(), l => l.Contains("DELETE FROM [" + form.Value + "]"));
                }
            }
        }

        [Fact]
        public async Task ResignationSavedAgainUpdatesItsBlacklistEntry()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // A Tb_Pm_Change count of 1 marks the resignation as already saved, and the
                // blacklist rule answers an existing entry b-1 for person p-1.
                web.SetRules(Rights(), new { match = "SELECT COUNT(1) FROM [Tb_Pm_Change]", columns = new[] { "n:int" }, rows = new[] { new object[] { 1 } } },
                    new { match = "FROM [Tb_Pm_Blacklist]", columns = new[] { "BlacklistId:nvarchar", "BlacklistTime:datetime", "PersonId:nvarchar" },
                        rows = new[] { new object[] { "b-1", "2024-03-02 09:00", "p-1" } } });
                Assert.Equal("true", await web.Handler("BussFlowControl", "Save", Flow("PmChange", "BussId", "ch-1", "Pid", "p-1", "BussType", "离职审批",
                    "StartDate", "2024-03-01", "DimissionDate", "2024-03-31", "WorkDimissionDate", "2024-03-31", "IsRemove", "1", "Cause", "旷工")));
                var log = web.SqlLog();
                // With IsRemove set and an entry already present, the save must update b-1 and
                // insert no second blacklist row.
                Assert.Contains("b-1", log.Single(l => l.Contains("UPDATE [Tb_Pm_Blacklist]")));
                Assert.DoesNotContain(log, l => l.Contains("INSERT INTO [Tb_Pm_Blacklist]"));
            }
        }

        [Fact]
        public async Task OthersMissedClockInDeleteMarksTheRequestByItsId()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The rowcount of 1 makes the update report one affected row, which the delete
                // needs before it answers "true".
                web.SetRules(new { match = "UPDATE Tb_pm_NonCardDescriptionApplicationOthers", rowcount = 1 });
                Assert.Equal("true", await web.Handler("BussFlowControl", "Del", Flow("PmNonCardDescriptionApplicationOthers", "Id", "nc-1")));
                var update = web.SqlLog().Single(l => l.Contains("UPDATE Tb_pm_NonCardDescriptionApplicationOthers"));
                // The id is bound as the @IID parameter, and the logged statement shows its value.
                Assert.Contains("IID=@IID", update);
                Assert.Contains("@IID='nc-1'", update);
            }
        }

        [Fact]
        public async Task InAndOutFileDeleteReportsTheErrorWhenTheDatabaseCannotBeReached()
        {
            using (var web = new WebApp())
            {
                // The connection string names a server the test expects to be unreachable, with a
                // two-second connect timeout so each handler fails quickly; SignIn.aspx receives
                // it in place of the usual sign-in.
                var conn = "Data Source=127.0.0.1,9;Initial Catalog=Stub;User ID=sa;Password=stub;Connect Timeout=2";
                await web.Page("/SignIn.aspx?CorpID=1001&CommID=1001001&UserCode=admin&LoginSQLConnStr=" + System.Uri.EscapeDataString(conn));
                Assert.NotEqual("true", await web.Handler("InAndOutManagement", "DelFile", new Dictionary<string, string> { ["Id"] = "f-1" }));
                Assert.NotEqual("true", await web.Handler("InAndOutManagement", "ChangPassCardType", new Dictionary<string, string> { ["PassCardId"] = "pc-1" }));
            }
        }

        [Fact]
        public async Task StaffingRequestSaveReplacesItsPositions()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                web.SetRules(Rights());
                // Each position is one tilde-separated string, and saving request d-1 must rewrite
                // its positions.
                Assert.Equal("true", await web.Handler("BussFlowControl", "Save", Flow("PmRsxq", "BussId", "d-1", "DepCode", "0101", "DepName", "工程部",
                    "PersonDemandViceTab", "0101~工程部~R01~电工~5~3~2~2~4500~2024-04-01~维修~持证~1~扩编")));
                var log = web.SqlLog().ToList();
                // The delete of d-1's positions must come before any position insert, or the new
                // rows would be removed along with the old ones.
                int delete = log.FindIndex(l => l.Contains("DELETE FROM [Tb_Pm_PersonDemandVice]") && l.Contains("'d-1'"));
                Assert.True(delete >= 0);
                Assert.True(log.FindIndex(l => l.Contains("INSERT INTO [Tb_Pm_PersonDemandVice]")) > delete);
            }
        }

        [Fact]
        public async Task OvertimeRequestSavedAgainStoresTheEditedTimes()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The lookup by IID answers ot-1, so the request counts as existing and the save
                // updates it instead of inserting.
                web.SetRules(new { match = "from dbo.Tb_pm_WorkOverTime where", columns = new[] { "IID:nvarchar" }, rows = new[] { new object[] { "ot-1" } } });
                Assert.Equal("true", await web.Handler("BussFlowControl", "Save", Flow("PmWorkOverTimeBatch", "BussId", "ot-1", "OverBeginTime", "2024-03-01 18:00",
                    "OverEndTime", "2024-03-01 21:00", "OverType", "平时加班", "Memo", "赶工", "DepCodePersonIDList", "p-1,p-2")));
                var update = web.SqlLog().Single(l => l.Contains("update Tb_pm_WorkOverTime set"));
                Assert.Contains("OverEndTime='2024-03-01 21:00'", update);
                Assert.Contains("WHERE IID='ot-1'", update);
            }
        }

        [Fact]
        public async Task PlanApprovalRequestInsertsARowPerPlan()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                Assert.Equal("true", await web.Handler("BussFlowControl", "Save", Flow("Pmjhbzsp", "PlanIDList", "pl-1,pl-2", "Title", "年度计划", "Memo", "请审")));
                var insert = web.SqlLog().Single(l => l.Contains("INSERT INTO [dbo].[Tb_Plan_PlanJhbzspApplication]"));
                // Each tuple starts with newid(), followed by a 32-character lower-case hex value,
                // the memo and its plan id, in PlanIDList order.
                Assert.Matches(@"VALUES\s*\(newid\(\),'[0-9a-f]{32}','请审','pl-1'.*\),\(newid\(\),'[0-9a-f]{32}','请审','pl-2'", insert);
            }
        }

        [Fact]
        public async Task OutingAndWorkPlanDeleteRemoveOnlyTheUsersOwnRecords()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                foreach (var op in new[] { new[] { "DelWorkLeaveBrowse", "Proc_OAPublicWork_PeopleOutWork_Delete" }, new[] { "DelWorkPlan", "Proc_WorkPlan_WorkPlanList_Delete" } })
                {
                    // Proc_System_TurnPage reports its counts through output values. Zero means no
                    // matching record, so the delete answers "false" and never calls the delete
                    // procedure.
                    web.SetRules(new { match = "Proc_System_TurnPage", outputs = new { PageCount = 0, Counts = 0 } });
                    Assert.Equal("false", await web.Handler("PersonalWork", op[0], new Dictionary<string, string> { ["Id"] = "7" }));
                    Assert.DoesNotContain(web.SqlLog(), l => l.Contains(op[1]));

                    // One counted record lets the same delete go on and call the procedure.
                    web.SetRules(new { match = "Proc_System_TurnPage", outputs = new { PageCount = 1, Counts = 1 } });
                    Assert.Equal("true", await web.Handler("PersonalWork", op[0], new Dictionary<string, string> { ["Id"] = "7" }));
                    Assert.Contains(web.SqlLog(), l => l.Contains(op[1]));
                }
            }
        }
    }
}
