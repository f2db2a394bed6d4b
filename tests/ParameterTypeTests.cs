/*
 * Checks two things. First, id values the server builds as text reach stored procedures as
 * 36-character ids. Second, an optional birthday goes as NULL until one is picked. Tests call
 * handlers or page postbacks against the WebApp host with set procedure answers, then read the SQL
 * log. The Guid_ helper pulls an id parameter's value out of a logged line, so ids can be compared
 * across statements or checked for presence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>Uniqueidentifier parameters that the callers hand in as text, and the lease register's optional birthday, through the web start.</summary>
    [Collection("web")]
    public class ParameterTypeTests
    {
        static string Guid_(string line, string name) => Regex.Match(line, "@" + name + "='([0-9a-f-]{36})'").Groups[1].Value;

        [Fact]
        public async Task SaveUserInsertsEachRoleUnderItsOwnCode()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The max-number procedure supplies U0042 as the new user's code.
                web.SetRules(new { match = "Proc_Sys_User_GetMaxNum", columns = new[] { "UserCode:nvarchar" }, rows = new[] { new object[] { "U0042" } } });
                // Two roles in UserRoleList should give two role-insert calls, one per list entry,
                // in list order.
                var answer = await web.Handler("User", "SaveUser", new Dictionary<string, string>
                {
                    ["OpType"] = "add", ["UserCode"] = "", ["LoginCode"] = "zhang", ["OldLoginCode"] = "", ["EmployeeCode"] = "E9", ["OldEmployeeCode"] = "",
                    ["LoginPwd"] = "pw", ["CommIDs"] = "1001001", ["UserRoleList"] = "[{\"RoleCode\":\"R001\"},{\"RoleCode\":\"R002\"}]",
                });

                Assert.Equal("U0042", answer);
                var log = web.SqlLog();
                var inserts = log.Where(l => l.Contains("Proc_Sys_UserRole_Insert")).ToArray();
                Assert.Equal(2, inserts.Length);
                // The user's existing roles are deleted before the first role insert, so a resave
                // replaces the roles rather than adding to them.
                Assert.True(Array.FindIndex(log, l => l.Contains("Proc_Sys_UserRole_DeleteMain @UserCode='U0042'")) < Array.IndexOf(log, inserts[0]));
                Assert.Contains("@RoleCode='R001', @UserCode='U0042'", inserts[0]);
                Assert.Contains("@RoleCode='R002', @UserCode='U0042'", inserts[1]);
                // Each role gets a generated code. It must be present, and the two codes must
                // differ.
                Assert.NotEqual("", Guid_(inserts[0], "UserRoleCode"));
                Assert.NotEqual(Guid_(inserts[0], "UserRoleCode"), Guid_(inserts[1], "UserRoleCode"));
            }
        }

        [Fact]
        public async Task DueStaticRebuildRunsItsStepsUnderOneStatisticCodeAndListsTheRows()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(corpId: "1001", commId: "1001001");
                // The paging procedure returns one row plus its PageCount and Counts outputs. The
                // two progress tables each return one row for the rebuild to read.
                web.SetRules(
                    new { match = "Proc_System_TurnPage", columns = new[] { "IID:bigint", "RoomID:bigint", "CustID:bigint", "RoomSign:nvarchar", "CustName:nvarchar", "DueAmount:decimal(18,2)" },
                        rows = new[] { new object[] { 1, 6601, 5501, "A-0101", "王小明", 1234.50 } }, outputs = new { PageCount = 1, Counts = 1 } },
                    // the progress rows that the rebuild's SetProcess wrote
                    new { match = "SELECT * FROM [Tb_Pm_BuildProgressCount]", columns = new[] { "Id:nvarchar", "NowCount:int", "TotalCount:int", "PersonId:nvarchar" },
                        rows = new[] { new object[] { "p-1", 0, 99, "admin" } } },
                    new { match = "SELECT * FROM [Tb_Sys_StaticProgress]", columns = new[] { "IID:nvarchar", "BeginTime:datetime", "EndTime:datetime", "UserCode:nvarchar" },
                        rows = new[] { new object[] { "s-1", "2026-03-01 08:30", "2026-03-01 08:30", "admin" } } });
                // Dates are posted without times, and page and rows ask for the first page of ten.
                var json = await web.Handler("FeesDueStatic", "DueStatic", new Dictionary<string, string>
                {
                    ["hiIsSQLData"] = "1", ["EditBeginDate"] = "2026-01-01", ["EditEndDate"] = "2026-03-31", ["ChargeBeginDate"] = "2026-01-01",
                    ["ChargeEndDate"] = "2026-03-31", ["page"] = "1", ["rows"] = "10",
                });

                // The listed rows come back as JSON, keyed by the column names set in the paging
                // rule.
                Assert.Contains("\"RoomSign\":\"A-0101\"", json);
                Assert.Contains("\"CustName\":\"王小明\"", json);
                var log = web.SqlLog();
                var insert = log.Single(l => l.Contains("Proc_System_Statist_Insert"));
                // CorpID, CommID and UserCode come from the sign-in, not from the posted fields.
                Assert.Contains("@CorpID=1001, @CommID=1001001, @UserCode='admin', @StatMemo='统计应收账款'", insert);
                // The statistic insert's code is read back so it can be matched against the delete
                // step.
                var code = Guid_(insert, "StatCode");
                Assert.NotEqual("", code);
                // The delete step must use the same StatCode, which ties the rebuild's steps to
                // one run.
                Assert.Equal(code, Guid_(log.Single(l => l.Contains("Proc_System_Statist_Del")), "StatCode"));
                // The init step starts at midnight of EditBeginDate and widens the end to the last
                // second of EditEndDate.
                Assert.Contains(log, l => l.Contains("Proc_HSPR_FeesDueStatic_XH_Init @CommID=1001001, @SearchUserCode='admin', @BeginDateTime='2026-01-01 00:00:00.000', @EndDateTime='2026-03-31 23:59:59.000'"));
                Assert.Contains(log, l => l.Contains("Proc_HSPR_FeesDueStatic_XH_UpdatePrecAmount"));
            }
        }

        [Fact]
        public async Task LeaseRegisterSendsNoBirthdayUntilOneIsPicked()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // Output values are keyed with the @ sign. The new customer and contract ids come
                // back through them.
                web.SetRules(new { match = "Proc_HSPR_LeaseContract_ReletInsert", outputs = new Dictionary<string, object> { ["@NewCustID"] = 5501, ["@ContID"] = 8801 } });
                const string path = "/RentalNew/LeaseRoomThdCreManage.aspx";
                var fields = new Dictionary<string, string>
                {
                    ["RoomIDs"] = "6601", ["NewCustName"] = "李租户", ["StartDate"] = "2026-01-01", ["EndDate"] = "2026-12-31", ["ReletDate"] = "2026-12-31",
                };
                // This first postback sends no nYear, nMonth or nDay fields.
                var answer = await web.PostBack(path, await web.Page(path), "btnOK", "", fields);

                // The returned page carries the new contract id from the procedure's output.
                Assert.Contains("ContID=8801", answer);
                var update = web.SqlLog().Single(l => l.Contains("Proc_HSPR_Customer_Update"));
                // The customer update uses the customer id returned by the relet insert.
                Assert.Contains("@CustID=5501, @CommID=1001001", update);
                Assert.Contains("@CustName='李租户'", update);
                // With no day picked, the birthday is sent as NULL rather than a default date.
                Assert.Contains("@Birthday=NULL", update);

                // a picked day past the month's end is the month's last day
                int year = DateTime.Now.Year - 2;
                // Picks day 31 of February in a year two before now. The birthday sent must be
                // that February's last day: 29 in a leap year, else 28.
                fields["nYear"] = year.ToString(); fields["nMonth"] = "2"; fields["nDay"] = "31";
                // The page is fetched again so the second postback sends fresh form state.
                await web.PostBack(path, await web.Page(path), "btnOK", "", fields);
                // Last is used because the log still holds the first update, whose birthday was
                // NULL.
                Assert.Contains($"@Birthday='{year}-02-{DateTime.DaysInMonth(year, 2)} 00:00:00.000'", web.SqlLog().Last(l => l.Contains("Proc_HSPR_Customer_Update")));
            }
        }
    }
}
