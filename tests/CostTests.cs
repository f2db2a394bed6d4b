/*
 * Drives the cost management handler through WebApp. Each test signs in, sets rules for the
 * queries it expects, posts fields to one command, and checks the returned text and the logged
 * SQL. The class is in the web collection, so xUnit does not run it in parallel with the other
 * classes in that collection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>Cost management's handler (CsCost) reached through Service.ashx after the sign-in stand-in, against the SQL Server stand-in.</summary>
    [Collection("web")]
    public class CostTests
    {
        [Fact]
        public async Task CompanyToDepUpdateKeepingItsDepartmentIsSaved()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The relation being edited is the one live row of its department; it does not count against itself.
                web.SetRules(new { match = "UdId<>'ud-1'", columns = new[] { "UdId:nvarchar", "DepCode:nvarchar" } },
                    new { match = "FROM [Tb_CM_CostUnitToDep]", columns = new[] { "UdId:nvarchar", "DepCode:nvarchar" }, rows = new[] { new object[] { "ud-1", "DEP-09" } } });
                var fields = new Dictionary<string, string> { ["OpType"] = "update", ["UdId"] = "ud-1", ["DepCode"] = "DEP-09", ["CostId"] = "cu-3", ["Sort"] = "2" };
                Assert.Equal("{\"result\":\"true\"}", await web.Handler("CsCost", "SaveCompanyToDep", fields));
                // The update line must carry the posted CostId cu-3, which shows that the save
                // went ahead after the duplicate check found no other row.
                Assert.Contains("cu-3", web.SqlLog().Single(l => l.Contains("UPDATE [Tb_CM_CostUnitToDep]")));
            }
        }

        [Fact]
        public async Task ContractChargeBatchAcrossTheYearEndWritesOneInstalmentAMonth()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The contract lookup returns contract ct-1 with a ContractMoney of 12000.
                web.SetRules(new { match = "FROM [Tb_CM_Contract] WHERE [CId]", columns = new[] { "CId:nvarchar", "ContractMoney:decimal(18,2)" }, rows = new[] { new object[] { "ct-1", 12000 } } });
                var fields = new Dictionary<string, string>
                {
                    ["CId"] = "ct-1", ["CostId"] = "cu-3", ["CsId"] = "cs-7", ["PayMoney"] = "1200", ["PayMonthBegin"] = "2025-11", ["PayMonthEnd"] = "2026-02", ["WorkPlanId"] = "",
                };
                // PayMoney 1200 from November 2025 to February 2026 spans four months across the
                // year end, so the batch is expected to write four instalments of 1200 / 4 = 300.
                await web.Handler("CsCost", "SaveContractChargeDetail_Batch", fields);
                var inserts = web.SqlLog().Where(l => l.Contains("INSERT INTO [Tb_CM_ContractCharge]")).ToArray();
                Assert.Equal(4, inserts.Length);
                foreach (var month in new[] { "2025-11", "2025-12", "2026-01", "2026-02" })
                    Assert.Single(inserts.Where(l => l.Contains(month)));
                Assert.All(inserts, l => Assert.Contains("300", l));
            }
        }

        [Fact]
        public async Task RepaymentBacklogListKeepsToTheDepartmentsOfTheUsersRoles()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                await web.Handler("CsCost", "GetCostRepaymentBacklog", new Dictionary<string, string> { ["page"] = "1", ["rows"] = "10" });
                // The paging query must refer to the department role table, so the backlog list is
                // limited to departments tied to the user's roles.
                Assert.Contains("Tb_Sys_DepartmentRolePope", web.SqlLog().Single(l => l.Contains("Proc_System_TurnPage")));
            }
        }

        [Fact]
        public async Task SubjectCodeCheckOnEditReportsACodeThatOneOtherSubjectHolds()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                web.SetRules(new { match = "FROM Tb_CM_CostSubject", columns = new[] { "CsId:nvarchar", "SubjectCode:nvarchar" }, rows = new[] { new object[] { "cs-2", "A01" } } });
                // Flag 0 is the edit case: subject cs-1 is being edited while another subject,
                // cs-2, already holds A01, and the handler answers true to report the clash.
                Assert.Equal("true", await web.Handler("CsCost", "JudgeRepetition", new Dictionary<string, string> { ["Flag"] = "0", ["SubjectCode"] = "A01", ["CsId"] = "cs-1" }));
                // The lookup sends the edited subject's own CsId, so that subject is not counted
                // against itself.
                Assert.Contains("@CsId='cs-1'", web.SqlLog().Single(l => l.Contains("FROM Tb_CM_CostSubject")));
            }
        }
    }
}
