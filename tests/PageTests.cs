/*
 * Drives pages of the web application end to end: each test opens a WebApp, signs in, seeds query
 * answers with SetRules keyed on text the SQL must contain, loads a page, posts the form back
 * naming the control to fire plus extra fields, and then checks the returned HTML or the SQL that
 * SqlLog recorded. Rules go in after SignIn and before the first page load, because that first GET
 * already runs the seeded queries. Each WebApp is disposed when its test ends, and the shared
 * "web" collection keeps xUnit from running these tests in parallel with others in that
 * collection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>M_Main's pages served by the web start after the sign-in stand-in, against the SQL Server stand-in.</summary>
    [Collection("web")]
    public class PageTests
    {
        /// <summary>
        /// The paging procedure is seeded with two rows and output parameters of three pages and 25
        /// rows in all, so the first page must show a room sign and the total count.
        /// </summary>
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

                // Firing the pager control ANPCut with argument 2 re-runs the procedure; the seed
                // answers the same rows, so the SQL log, not the grid, is what proves the page
                // index changed.
                var page2 = await web.PostBack("/sys/RoomBrowse.aspx", html, "ANPCut", "2", new Dictionary<string, string>());
                Assert.Contains("A-102", page2);
                // Last is used because the first GET also called the paging procedure with the
                // default page index.
                Assert.Contains("@PageIndex=2", web.SqlLog().Last(l => l.Contains("Proc_System_TurnPage")));
            }
        }

        /// <summary>
        /// The search arrives through the hidden field hiSearchSql and is spliced into the paging
        /// query's condition.
        /// </summary>
        [Fact]
        public async Task RoomListSearchReachesTheQueryOnlyAsColumnTerms()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                web.SetRules(new { match = "Proc_System_TurnPage", columns = new[] { "RoomID:bigint", "RoomSign:nvarchar", "IsSplitUnite:int", "BuildSNum:int" },
                    rows = new[] { new object[] { 1, "A-101", 0, 1 } }, outputs = new { PageCount = 1, Counts = 1 } });
                var html = await web.Page("/sys/RoomBrowse.aspx");
                // A term already in the form of a column condition must reach the procedure text
                // unchanged.
                await web.PostBack("/sys/RoomBrowse.aspx", html, "btnFilter", "", new Dictionary<string, string> { ["hiSearchSql"] = " and RoomSign like '%101%'" });
                Assert.Contains(" and RoomSign like '%101%'", web.SqlLog().Last(l => l.Contains("Proc_System_TurnPage")));

                // A bare term that is not a column condition must not reach the SQL at all.
                await web.PostBack("/sys/RoomBrowse.aspx", html, "btnFilter", "", new Dictionary<string, string> { ["hiSearchSql"] = "101" });
                var query = web.SqlLog().Last(l => l.Contains("Proc_System_TurnPage"));
                Assert.DoesNotContain("101", query);
                // In its place the page adds "and 1<0", which is false for every row, so such a
                // search returns nothing instead of everything.
                Assert.Contains("and 1<0", query);
            }
        }

        [Fact]
        public async Task ContractChangeSaveSendsTheEnteredValues()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(userCode: "u1");
                // Seeds the original contract with its tenant and amounts, plus one undeleted fee
                // setting for the fee grid.
                web.SetRules(new { match = "Proc_HSPR_LeaseContract_Filter", columns = new[] { "ContID:bigint", "CustID:bigint", "Leaser:nvarchar", "LeaseBeginDate:datetime", "LeaseEndDate:datetime",
                    "LeasePrice:decimal", "ContBuildArea:decimal", "ContTotalAmount:decimal" },
                    rows = new[] { new object[] { 1, 5, "原租户", "2026-01-01", "2026-12-31", 30, 100, 36000 } } },
                    new { match = "Proc_HSPR_LeaseContractSetting_Filter", columns = new[] { "SetID:bigint", "IsDelete:int", "CostName:nvarchar" },
                    rows = new[] { new object[] { 11, 0, "租金" } } });
                // Insert mode with OriginalContID loads contract 1 to copy from, so its tenant
                // name must appear on the form.
                var html = await web.Page("/RentalNew/ContractChangeManage.aspx?OpType=Insert&OriginalContID=1");
                Assert.Contains("原租户", html);

                // Only the new customer and change date are posted; every other field comes from
                // the loaded page.
                await web.PostBack("/RentalNew/ContractChangeManage.aspx?OpType=Insert&OriginalContID=1", html, "btnSaveManage", "",
                    new Dictionary<string, string> { ["NewCustID"] = "6", ["ChangeDate"] = "2026-12-01" });
                // Single requires the change insert to run exactly once per save, carrying the
                // posted customer, the original contract id and the entered change date.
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
                // The search view answers with the incident's number and categories, and the
                // audit-setting count answers 0, meaning no audit steps are configured for it.
                web.SetRules(new { match = "view_HSPR_TorroTix_Search_Filter", columns = new[] { "CommID:int", "IncidentNum:nvarchar", "RoomSign:nvarchar",
                    "CoordinateNum:nvarchar", "BigCorpTypeID:nvarchar", "BigTypeName:nvarchar", "FineCorpTypeID:nvarchar", "FineTypeName:nvarchar" },
                    rows = new[] { new object[] { 1001001, "BS-0055", "1-2-301", "XT-0055", "01", "维修", "0101", "水电" } } },
                    new { match = "Tb_HSPR_IncidentAuditingSet", columns = new[] { "n:int" }, rows = new[] { new object[] { 0 } } });
                const string path = "/TorroTix/IncidentFreeApplyManageDetail.aspx?OPType=insert&IncidentID=55";
                var html = await web.Page(path);
                Assert.Contains("BS-0055", html);

                // Saving and starting the workflow posts a title and a reason on top of the loaded
                // form.
                await web.PostBack(path, html, "BtnSaveStartWorkFlow", "", new Dictionary<string, string> { ["Title"] = "免费维修申请", ["DelayReason"] = "保修期内" });
                var log = web.SqlLog();
                var insert = log.Single(l => l.Contains("insert into Tb_HSPR_IncidentFreeApply"));
                // Each value is checked as a quoted SQL literal: the title and reason come from
                // the post, the incident number from the seeded row and 55 from the query string.
                foreach (var value in new[] { "'免费维修申请'", "'保修期内'", "'BS-0055'", "'55'" })
                    Assert.Contains(value, insert);
                // With zero audit steps the application is set to the approved state at once
                // rather than waiting for a reviewer.
                Assert.Contains(log, l => l.Contains("AuditState='已审核'"));
            }
        }

        [Fact]
        public async Task ExportPagesSendTheWorkbookWithoutThePageMarkup()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                foreach (var path in new[] { "/DiversifiedManage/ContractManage/ContractWarning_SignExport.aspx?CommID=1001001",
                    "/DiversifiedManage/Report/TradeFeesReportReportExport.aspx", "/IncidentNew/IncidentEmployeeKPIStatisticsExport.aspx" })
                {
                    // The raw HttpClient is used instead of Page so the body can be read as bytes.
                    var r = await web.Http.GetAsync(WebApp.Root + path);
                    Assert.True(r.IsSuccessStatusCode, path + ": " + r.StatusCode);
                    var body = await r.Content.ReadAsByteArrayAsync();
                    // ASCII decoding is enough to find the closing html tag, whose presence would
                    // mean page markup was written after the file.
                    Assert.DoesNotContain("</html>", System.Text.Encoding.ASCII.GetString(body));
                    // WorkbookFactory throws if the bytes are not a workbook, and the file must
                    // hold exactly one sheet.
                    Assert.Equal(1, NPOI.SS.UserModel.WorkbookFactory.Create(new System.IO.MemoryStream(body)).NumberOfSheets);
                }
            }
        }

        [Fact]
        public async Task SendLetterExportGivesTheAdoptedCountAsTheAdoptedColumn()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // Only success is required of the response; the check is on the query the export
                // ran.
                Assert.True((await web.Http.GetAsync(WebApp.Root + "/IntroductionManage/IntroductionSendLetterBrowseCreExcel.aspx")).IsSuccessStatusCode);
                // The export's query must alias AdoptNumber as its adopted-count column header,
                // and it must run exactly once.
                Assert.Contains("AdoptNumber as 采纳数量", web.SqlLog().Single(l => l.Contains("view_HSPR_IntroductionSendLetter_Filter")));
            }
        }

        [Fact]
        public async Task TradeFeesReportOpensForAUserSignedInWithoutACommunity()
        {
            using (var web = new WebApp())
            {
                // An empty commId signs in with no current community; the page must still render
                // its StartFeesDate field instead of failing.
                await web.SignIn(commId: "");
                Assert.Contains("StartFeesDate", await web.Page("/DiversifiedManage/Report/TradeFeesReport.aspx"));
            }
        }

        [Fact]
        public async Task ContractChangeDueDateUpdateWhileEditingWorksOnTheNewContractsFees()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // One fee setting row answers the reload that follows the update.
                web.SetRules(new { match = "Proc_HSPR_LeaseContractSetting_Filter", columns = new[] { "SetID:bigint", "IsDelete:int" }, rows = new[] { new object[] { 21, 0 } } });
                // Edit mode with NowContID 2 differing from OriginalContID 1, so a wrong id in
                // either statement shows in the log.
                const string path = "/RentalNew/ContractChangeManageNew.aspx?OpType=Edit&OriginalContID=1&NowContID=2&ID=3";
                // The update button is fired straight after the GET, with no extra fields.
                await web.PostBack(path, await web.Page(path), "btnDridContUpdate", "", new Dictionary<string, string>());
                var log = web.SqlLog();
                // Both the due-date update and the following fee reload must use the new
                // contract's id 2, not the original 1.
                Assert.Contains("@ContID=2", log.Single(l => l.Contains("Proc_HSPR_LeaseContractSetting_UpdateDueDate")));
                Assert.Contains("ContID = 2", log.Last(l => l.Contains("Proc_HSPR_LeaseContractSetting_Filter")));
            }
        }

        [Fact]
        public async Task LeaseFromAReservationKeepsTheCustomersAttachments()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // Seeds reservation 9 with its customer and room, and one attachment held by that
                // customer.
                web.SetRules(new { match = "Proc_HSPR_Destine_Filter", columns = new[] { "DestID:bigint", "NewCustID:bigint", "RoomID:bigint", "DestDate", "DestCustName",
                    "DestLinkMan", "DestLinkTel", "DestDealPurpose", "DestRoomName", "DestArea", "DestAmount", "DestPrice", "DestPromise", "DestMemo" },
                    rows = new[] { new object[] { 9, 5501, 6601, "2026-01-01", "李租户", "", "", "", "A-0101", "", "", "", "", "" } } },
                    new { match = "Proc_HSPR_CustomerAdjunct_Filter", columns = new[] { "AdjunctCode", "AdjunctName", "FilPath", "FileExName", "FileSize:float" },
                    rows = new[] { new object[] { "ADJ-1", "营业执照", "UploadFiles/", ".PDF", 12.5 } } });
                const string path = "/RentalNew/LeaseRoomThdCreManage.aspx?DestID=9";
                // Confirming the lease from the reservation must copy the customer's attachment
                // into exactly one attachment insert carrying its code.
                await web.PostBack(path, await web.Page(path), "btnOK", "", new Dictionary<string, string> { ["StartDate"] = "2026-01-01", ["EndDate"] = "2026-12-31" });
                Assert.Contains("@AdjunctCode='ADJ-1'", web.SqlLog().Single(l => l.Contains("Proc_HSPR_CustomerAdjunct_Insert")));
            }
        }

        [Fact]
        public async Task RentSubscriptionSaveOfAnImpossibleDateReportsTheErrorNotSuccess()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                const string path = "/Renting/Merchants/RentSubscription/Edit.aspx?OpType=add";
                // The begin date names a day that does not exist in its month, so the save cannot
                // parse it.
                var answer = await web.PostBack(path, await web.Page(path), "BtnSaveAndClose", "", new Dictionary<string, string> { ["RentBeginTime"] = "2026-02-30" });
                // The answer must carry an HDialog.Info call showing the error and must not carry
                // the success message.
                Assert.Contains("HDialog.Info(", answer);
                Assert.DoesNotContain("保存认租签约成功", answer);
            }
        }

        // An application (IID a1) of incident 55 in community 1001001 under audit in the given ordered steps, e.g. "R01|1,R02|2".
        static object[] ApplyUnderAudit(string view, string reasonColumn, string steps) => new object[]
        {
            new { match = view, columns = new[] { "FeesRoleCodes_Order", "FeesRoleCodes", "WorkStartDate:datetime", "UserName", "UserCode", "CommName", "Title",
                "AuditState", "IncidentNum", reasonColumn, "RatedWorkHourNumber", "CommID:int", "IncidentID:int" },
                rows = new[] { new object[] { steps, "", "2026-11-30", "张三", "u1", "阳光花园", "申请", "审核中", "BS-0055", "原因", "2", 1001001, 55 } } },
            new { match = "select top 1 IncidentID", columns = new[] { "IncidentID:int", "CommID:int" }, rows = new[] { new object[] { 55, 1001001 } } },
        };

        [Fact]
        public async Task PublicApplyRejectedAtTheFirstOfTwoStepsIsMarkedNotPassed()
        {
            using (var web = new WebApp())
            {
                // Signing in through the query string with Roles 'R01' makes the user a holder of
                // the first step's role.
                Assert.True((await web.Http.GetAsync(WebApp.Root + "/SignIn.aspx?CorpID=1001&CommID=1001001&UserCode=admin&UserName=admin&Roles='R01'")).IsSuccessStatusCode);
                // Two ordered steps, so rejecting at step one leaves step two unreached.
                web.SetRules(ApplyUnderAudit("View_HSPR_IncidentPublicApplyList", "PublicReason", "R01|1,R02|2"));
                const string path = "/TorroTix/IncidentPublicApplyManageDetail.aspx?OPType=edit&id=a1";
                // Rejection posts no fields; the application is identified by id a1 in the query
                // string.
                await web.PostBack(path, await web.Page(path), "BtnCheckNoPass", "", new Dictionary<string, string>());
                var log = web.SqlLog();
                // A rejection at any step marks the whole application as not passed.
                Assert.Contains(log, l => l.Contains("AuditState='审核不通过'"));
                // The accept temp table must also be written for incident 55, whose id comes from
                // the seeded rows.
                Assert.Contains(log, l => l.Contains("Tb_HSPR_IncidentAccept_Temp") && l.Contains("@IncidentID='55'"));
            }
        }

        [Fact]
        public async Task FreeApplyOfOneStepIsApprovedByAHolderOfItsRole()
        {
            using (var web = new WebApp())
            {
                Assert.True((await web.Http.GetAsync(WebApp.Root + "/SignIn.aspx?CorpID=1001&CommID=1001001&UserCode=admin&UserName=admin&Roles='R01'")).IsSuccessStatusCode);
                // A single step, so the first approval is also the last.
                web.SetRules(ApplyUnderAudit("View_HSPR_IncidentFreeApplyList", "FreeReason", "R01|1"));
                const string path = "/TorroTix/IncidentFreeApplyManageDetail.aspx?OPType=edit&id=a1";
                await web.PostBack(path, await web.Page(path), "BtnCheckPass", "", new Dictionary<string, string>());
                // Approving by the holder of R01 ends the audit and sets the application to the
                // approved state.
                Assert.Contains(web.SqlLog(), l => l.Contains("update Tb_HSPR_IncidentFreeApply set AuditState='已审核'"));
            }
        }
    }
}
