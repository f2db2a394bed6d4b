using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>Part 005's pages served by the web start after the sign-in stand-in, against the SQL Server stand-in.</summary>
    [Collection("web")]
    public class PageTests
    {
        [Fact]
        public async Task RoomListPagesThroughTheSeededRowsWithThePager()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                web.SetRules(new { match = "Proc_System_TurnPage", columns = new[] { "RoomID:bigint", "RoomSign:nvarchar", "IsSplitUnite:int", "BuildSNum:int" },
                    rows = new[] { new object[] { 1, "A-101", 0, 1 }, new object[] { 2, "A-102", 0, 1 } }, outputs = new { PageCount = 3, Counts = 25 } });
                var html = await web.Page("/sys/RoomBrowse.aspx");
                Assert.Contains("A-101", html);
                Assert.Contains("25", html);

                var page2 = await web.PostBack("/sys/RoomBrowse.aspx", html, "ANPCut", "2", new Dictionary<string, string>());
                Assert.Contains("A-102", page2);
                Assert.Contains("@PageIndex=2", web.SqlLog().Last(l => l.Contains("Proc_System_TurnPage")));
            }
        }

        [Fact]
        public async Task ContractChangeSaveSendsTheEnteredValues()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(userCode: "u1");
                web.SetRules(new { match = "Proc_HSPR_LeaseContract_Filter", columns = new[] { "ContID:bigint", "CustID:bigint", "Leaser:nvarchar", "LeaseBeginDate:datetime", "LeaseEndDate:datetime",
                    "LeasePrice:decimal", "ContBuildArea:decimal", "ContTotalAmount:decimal" },
                    rows = new[] { new object[] { 1, 5, "原租户", "2026-01-01", "2026-12-31", 30, 100, 36000 } } },
                    new { match = "Proc_HSPR_LeaseContractSetting_Filter", columns = new[] { "SetID:bigint", "IsDelete:int", "CostName:nvarchar" },
                    rows = new[] { new object[] { 11, 0, "租金" } } });
                var html = await web.Page("/RentalNew/ContractChangeManage.aspx?OpType=Insert&OriginalContID=1");
                Assert.Contains("原租户", html);

                await web.PostBack("/RentalNew/ContractChangeManage.aspx?OpType=Insert&OriginalContID=1", html, "btnSaveManage", "",
                    new Dictionary<string, string> { ["NewCustID"] = "6", ["ChangeDate"] = "2026-12-01" });
                var insert = web.SqlLog().Single(l => l.Contains("Proc_HSPR_LeaseContractChange_Insert"));
                Assert.Contains("@CustID=6", insert);
                Assert.Contains("@ContID=1", insert);
                Assert.Contains("2026-12-01", insert);
            }
        }

        [Fact]
        public async Task IncidentFreeApplySaveSendsTheEnteredReasonAndIsApprovedWithoutAuditSteps()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                web.SetRules(new { match = "view_HSPR_TorroTix_Search_Filter", columns = new[] { "CommID:int", "IncidentNum:nvarchar", "RoomSign:nvarchar",
                    "CoordinateNum:nvarchar", "BigCorpTypeID:nvarchar", "BigTypeName:nvarchar", "FineCorpTypeID:nvarchar", "FineTypeName:nvarchar" },
                    rows = new[] { new object[] { 1001001, "BS-0055", "1-2-301", "XT-0055", "01", "维修", "0101", "水电" } } },
                    new { match = "Tb_HSPR_IncidentAuditingSet", columns = new[] { "n:int" }, rows = new[] { new object[] { 0 } } });
                const string path = "/TorroTix/IncidentFreeApplyManageDetail.aspx?OPType=insert&IncidentID=55";
                var html = await web.Page(path);
                Assert.Contains("BS-0055", html);

                await web.PostBack(path, html, "BtnSaveStartWorkFlow", "", new Dictionary<string, string> { ["Title"] = "免费维修申请", ["DelayReason"] = "保修期内" });
                var log = web.SqlLog();
                var insert = log.Single(l => l.Contains("insert into Tb_HSPR_IncidentFreeApply"));
                foreach (var value in new[] { "'免费维修申请'", "'保修期内'", "'BS-0055'", "'55'" })
                    Assert.Contains(value, insert);
                Assert.Contains(log, l => l.Contains("AuditState='已审核'"));
            }
        }
    }
}
