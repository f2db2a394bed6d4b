/*
 * Calls Libraries handlers through Service.ashx by class name and public method, then checks both
 * the JSON answer and the SQL the handler logged against seeded rules. Two tests run a request
 * once with a rule and once after SetRules() with no arguments, expecting the opposite outcome the
 * second time. The "web" collection keeps these tests from running in parallel with the other web
 * tests.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>Libraries' handlers that derive a BaseClass (no PubInfo), reached through M_Main's Service.ashx: Command names the public method that takes the row.</summary>
    [Collection("web")]
    public class DispatcherTests
    {
        [Fact]
        public async Task RentingContractListPagesTheSignedInCommunitysContracts()
        {
            using (var web = new WebApp())
            {
                // The community signed in with, 1001001, is what the paging condition must carry
                // as CommID.
                await web.SignIn(commId: "1001001");
                // The outputs give the paging procedure's output values; Counts=12 becomes the
                // JSON total.
                web.SetRules(new { match = "Proc_System_TurnPage", columns = new[] { "ID:nvarchar", "ContractSign:nvarchar", "TenantryCustName:nvarchar" },
                    rows = new[] { new object[] { "c-6", "HT-006", "星辰贸易" }, new object[] { "c-7", "HT-007", "王小明" } }, outputs = new { PageCount = 3, Counts = 12 } });
                var json = await web.Handler("Renting_Contract", "GetList", new Dictionary<string, string>
                {
                    ["ContractSign"] = "HT-0", ["page"] = "2", ["rows"] = "5", ["SortField"] = "ContractSign", ["SortOrder"] = "desc",
                });

                Assert.Contains("\"total\":12", json);
                Assert.Contains("\"ContractSign\":\"HT-006\"", json);
                Assert.Contains("\"TenantryCustName\":\"王小明\"", json);
                var call = web.SqlLog().Single(l => l.Contains("Proc_System_TurnPage"));
                // Fields page 2 and rows 5 map to @PageIndex=2 and @PageSize=5, and SortOrder
                // "desc" maps to @Sort=1.
                Assert.Contains("@PageSize=5, @PageIndex=2, @FldSort='ContractSign', @Sort=1", call);
                Assert.Contains("FROM View_Tb_Renting_ContractFilter", call);
                // The ContractSign field "HT-0" becomes a contains-match, LIKE '%HT-0%'.
                Assert.Contains("ContractSign LIKE '%HT-0%'", call);
                Assert.Contains("CommID='1001001'", call);
            }
        }

        [Fact]
        public async Task ValidateContractSignRefusesASignTakenInTheCommunity()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                var contract = new Dictionary<string, string> { ["ID"] = "c-9", ["ContractSign"] = "HT-006", ["CommID"] = "1001001", ["CommName"] = "一号项目" };

                // One existing contract, c-6, found with the same sign makes the check fail, and
                // the message names both the sign and the CommName sent.
                web.SetRules(new { match = "FROM dbo.Tb_Renting_Contract", columns = new[] { "ID:nvarchar" }, rows = new[] { new object[] { "c-6" } } });
                Assert.Contains("\"result\":false,\"msg\":\"合同编号【HT-006】在项目【一号项目】中已存在，请确认！\"",
                    await web.Handler("Renting_Contract", "ValidateContractSign", contract));
                var query = web.SqlLog().Single(l => l.Contains("FROM dbo.Tb_Renting_Contract"));
                // The lookup excludes the contract's own ID, so c-9 keeping its own sign is no
                // clash.
                Assert.Contains("ID<>'c-9' AND CommID='1001001' AND ContractSign='HT-006'", query);

                web.SetRules();
                // With no rule answering the lookup, the same contract passes.
                Assert.Contains("\"result\":true", await web.Handler("Renting_Contract", "ValidateContractSign", contract));
            }
        }

        [Fact]
        public async Task EmergencyOrganizationEditSavesOnlyOverTheTimestampItWasRead()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // LongTimeStamp 7301 is the timestamp the client read; the stored one must equal
                // it for the edit to go through.
                var edit = new Dictionary<string, string> { ["OpType"] = "Edit", ["ID"] = "org-3", ["RoleName"] = "抢险组", ["UserName"] = "李强", ["Tel"] = "13900000001", ["LongTimeStamp"] = "7301" };

                // The seeded timestamp equals the one sent and the update reports one row, so the
                // save succeeds.
                web.SetRules(new { match = "SELECT LongTimeStamp FROM View_Tb_Emergency_Organization", columns = new[] { "LongTimeStamp:bigint" }, rows = new[] { new object[] { 7301 } } },
                    new { match = "Update Tb_Emergency_Organization", rowcount = 1 });
                Assert.Contains("\"result\":true", await web.Handler("Emergency_Organization", "Save", edit));
                var update = web.SqlLog().Single(l => l.Contains("Update Tb_Emergency_Organization"));
                Assert.Contains("[RoleName]='抢险组'", update);
                Assert.Contains("[UserName]='李强'", update);
                Assert.Contains("[ID]='org-3'", update);
                // The timestamp is only compared, not written: the update sets the edited fields
                // keyed by ID.
                Assert.DoesNotContain("LongTimeStamp", update);

                web.SetRules();
                // Without the rules the stored timestamp no longer reads as 7301, so the handler
                // refuses with its concurrency message and sends no second update; the log still
                // holds exactly one.
                Assert.Contains("当前数据已被其他用户修改!", await web.Handler("Emergency_Organization", "Save", edit));
                Assert.Single(web.SqlLog(), l => l.Contains("Update Tb_Emergency_Organization"));
            }
        }
    }
}
