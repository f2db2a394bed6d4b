/*
 * Tests drive the voucher settings handlers end to end through a WebApp instance. Each test signs
 * in, calls a handler class and action with form fields, then checks the returned text or the one
 * SQL log line for a named procedure or view. One test seeds a query rule so a lookup returns an
 * existing row. Another fetches a page and checks its rendered HTML. Each WebApp is disposed when
 * its test ends.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>The accounting voucher settings' handlers (RALLETOR*) reached through Service.ashx after the sign-in stand-in, against the SQL Server stand-in.</summary>
    [Collection("web")]
    public class VoucherSettingsTests
    {
        [Fact]
        public async Task BankAccountAddSavesUnderTheRequestedCommunity()
        {
            using (var web = new WebApp())
            {
                // The login community 1001001 differs from the posted CommID 1001002, so the
                // assertion shows that the insert takes the posted value.
                await web.SignIn(commId: "1001001");
                var fields = new Dictionary<string, string> { ["CommID"] = "1001002", ["BankAccountCode"] = "B01", ["BankAccountName"] = "基本户", ["BankAccountNum"] = "6222" };
                Assert.Equal("true", await web.Handler("RALLETORBankAccount", "add", fields));
                // Single fails if the insert procedure was logged zero times or more than once.
                Assert.Contains("@CommID=1001002", web.SqlLog().Single(l => l.Contains("Proc_RALLETORVoucher_BankAccount_Insert")));
            }
        }

        [Fact]
        public async Task ChargeModeSettingAddedWithoutALoginCommunityIsSavedForTheCompany()
        {
            using (var web = new WebApp())
            {
                // Community "0" means no login community, and the insert is expected to log
                // @CommID=0.
                await web.SignIn(commId: "0");
                var fields = new Dictionary<string, string> { ["ChargeMode"] = "1", ["ChargeModeCode"] = "XJ", ["AccSubjCode"] = "1001" };
                Assert.Equal("true", await web.Handler("RALLETORConfigChargeMode", "add", fields));
                Assert.Contains("@CommID=0", web.SqlLog().Single(l => l.Contains("Proc_RALLETORVoucher_ConfigChargeMode_Insert")));
            }
        }

        [Theory]
        [InlineData("RALLETORCostCenter", "CostCenterCode", "Proc_RALLETORVoucher_CostCenter_Insert")]
        [InlineData("RALLETORAuxAccount", "AuxCode", "Proc_RALLETORVoucher_AuxAccount_Insert")]
        public async Task AddedSettingIsSavedUnderTheOrganThatTheListShows(string className, string codeField, string insertProc)
        {
            using (var web = new WebApp())
            {
                // This signs in through the query string rather than SignIn. The expected
                // OrganCode '01' equals LoginOrganCorp, not the four-digit OrganCode 0101.
                var r = await web.Http.GetAsync(WebApp.Root + "/SignIn.aspx?CorpID=1001&CommID=1001001&UserCode=admin&OrganCode=0101&LoginOrganCorp=01");
                Assert.True(r.IsSuccessStatusCode);
                Assert.Equal("true", await web.Handler(className, "add", new Dictionary<string, string> { [codeField] = "C01" }));
                Assert.Contains("@OrganCode='01'", web.SqlLog().Single(l => l.Contains(insertProc)));
            }
        }

        [Fact]
        public async Task CostCenterListFindsANameWithAnApostrophe()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                await web.Handler("RALLETORCostCenter", "List", new Dictionary<string, string> { ["CostCenterName"] = "St John's", ["page"] = "1", ["rows"] = "10" });
                // The apostrophe must be doubled inside the like pattern, so St John's becomes St
                // John''s.
                Assert.Contains("like '%St John''s%'", web.SqlLog().Single(l => l.Contains("view_RALLETORVoucher_CostCenter_Filter")));
            }
        }

        [Fact]
        public async Task BillAddedForAStorageThatHasABillIsNotReportedAsSaved()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // Any query containing this text returns one bill row whose StorageId S1 matches
                // the posted StorageId.
                web.SetRules(new { match = "from Tb_Mt_BillInfo where StorageId", columns = new[] { "Id", "StorageId" }, rows = new[] { new object[] { "b1", "S1" } } });
                // The handler returns this message instead of "true" when the storage already has
                // a bill.
                Assert.Equal("该入库单已有发票", await web.Handler("ReceiptRevoke", "SaveBill", new Dictionary<string, string> { ["HidOpType"] = "add", ["StorageId"] = "S1" }));
            }
        }

        [Fact]
        public async Task OrganRefundSettingOpensForALoginCommunityWithoutACommunityRow()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "0");
                var html = await web.Page("/UFLJTH_NCVoucher/FENLEREX_NCConfigSetOrganRefundManage.aspx?OPType=Insert");
                // The page still renders with login community 0, and the CommName input has an
                // empty value.
                Assert.Contains("id=\"CommName\" type=\"text\" value=\"\"", html);
            }
        }
    }
}
