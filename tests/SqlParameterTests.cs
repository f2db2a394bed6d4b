/*
 * Calls handlers and pages with values that hold quotes or lists, then splits each logged SQL
 * batch into its statement text and its parameter list. The entered values are expected only among
 * the parameters. Text and Parms cut a log line at the first " | "; each test picks the one logged
 * batch for its table or view with Single and checks each half.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>Values that the user enters reach the SQL Server stand-in as parameters of the handlers' and pages' own SQL.</summary>
    [Collection("web")]
    public class SqlParameterTests
    {
        // "EXEC sp_executesql <text> | <parameters>": the text and the parameters of one logged batch
        static string Text(string line) => line.Substring(0, line.IndexOf(" | "));
        /// <summary>
        /// Parms keeps the separator itself. For a line without " | ", IndexOf returns -1 and both
        /// helpers throw ArgumentOutOfRangeException.
        /// </summary>
        static string Parms(string line) => line.Substring(line.IndexOf(" | "));

        [Fact]
        public async Task AmbientTaskCloseSendsTheEnteredReasonAndTasksAsParameters()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                await web.Handler("CpComPatrols", "SaveInspectionPlanMaintenanceColse_Ambient", new Dictionary<string, string>
                {
                    ["CommId"] = "1001001", ["TaskId"] = "t-1,t-2", ["CloseUserCode"] = "u7", ["CloseTime"] = "2026-05-01 08:00",
                    ["CloseReason"] = "点位'损坏", ["CloseRemark"] = "待修",
                });
                var update = web.SqlLog().Single(l => l.Contains("update Tb_CP_Task_Ambient"));
                // The comma-separated task ids travel as one parameter that CHARINDEX searches,
                // rather than being spliced into the statement text.
                Assert.Contains("CHARINDEX(TaskId,@TaskId)", Text(update));
                Assert.DoesNotContain("损坏", Text(update));
                // The quoted reason is checked as its two halves around the quote, so the test
                // does not depend on how the log writes the quote.
                foreach (var value in new[] { "@TaskId='t-1,t-2'", "@CloseUserCode='u7'", "2026-05-01 08:00", "点位", "损坏", "待修" })
                    Assert.Contains(value, Parms(update));
            }
        }

        [Fact]
        public async Task AmbientPlanSaveWritesThePostedNumbersAndLeavesBlankOnesOut()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(userCode: "u7");
                await web.Handler("CpComPatrols", "SavePlanTemplate_Ambient", new Dictionary<string, string>
                {
                    ["CpOpType"] = "add", ["NeedClear"] = "0", ["OtherPointPercentage"] = "12.5", ["PointNum"] = "", ["AuditingRemark"] = "巡查'环境",
                });
                var insert = web.SqlLog().Single(l => l.Contains("INSERT INTO [Tb_CP_Plan_Ambient]"));
                // 12.5 must appear unquoted, as a number. IsAuditing 0 and IsEnable 1 are expected
                // although they were not posted, and AddUserCode comes from the signed-in user u7.
                foreach (var value in new[] { "@OtherPointPercentage=12.5", "@IsAuditing=0", "@IsEnable=1", "@AddUserCode='u7'", "巡查" })
                    Assert.Contains(value, Parms(insert));
                // A blank PointNum must leave its column out of the insert entirely, which is
                // checked over the whole line.
                Assert.DoesNotContain("PointNum]", insert);
                Assert.Contains("@PlanId=", web.SqlLog().Single(l => l.Contains("Proc_Cp_SavePlanPoint_Ambient")));
            }
        }

        [Fact]
        public async Task LeaseSearchPagesTheSeededContractsWithTheEnteredSignAsAParameter()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // The then entry supplies a second result set, whose TotalSize of 11 is expected
                // as the total in the JSON.
                web.SetRules(new { match = "view_HSPR_LeaseContract_Filter", columns = new[] { "ContID:bigint", "ContSign:nvarchar" },
                    rows = new[] { new object[] { 8801, "HT'01-A" } }, then = new { columns = new[] { "TotalSize:int" }, rows = new[] { new object[] { 11 } } } });
                var json = await web.Handler("RoomRental", "LeaseInfoSeachList", new Dictionary<string, string> { ["ContSign"] = "HT'01", ["page"] = "2", ["rows"] = "10" });

                Assert.Contains("\"total\":11", json);
                Assert.Contains("8801", json);
                var page = web.SqlLog().Single(l => l.Contains("view_HSPR_LeaseContract_Filter"));
                Assert.Contains("ContSign like '%' + @ContSign + '%'", Text(page));
                Assert.DoesNotContain("HT", Text(page));
                // Page 2 with 10 rows gives RowBegin (2 - 1) * 10 = 10 and RowEnd 2 * 10 = 20.
                foreach (var value in new[] { "@CommID=1001001", "HT", "@RowBegin=10", "@RowEnd=20" })
                    Assert.Contains(value, Parms(page));
            }
        }

        [Fact]
        public async Task ContractChangeFormOpensWithTheChosenContractReadByItsId()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                web.SetRules(new { match = "View_Tb_Renting_ContractFilter", columns = new[] { "ID:nvarchar", "ContractName:nvarchar" },
                    rows = new[] { new object[] { "c'9", "沿街商铺租赁" } } });
                // %27 in the query string is an apostrophe, so ContractID arrives as c'9 and must
                // reach SQL only as the @ID parameter.
                var html = await web.Page("/Renting/Contract/Change/Edit.aspx?OpType=add&ContractID=c%279");

                Assert.Contains("沿街商铺租赁", html);
                var read = web.SqlLog().Single(l => l.Contains("View_Tb_Renting_ContractFilter"));
                Assert.Contains("t.ID=@ID", Text(read));
                Assert.Contains("@ID=", Parms(read));
                Assert.Contains("c'", Parms(read));
            }
        }
    }
}
