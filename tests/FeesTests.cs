/*
 * Covers the fee, arrears, refund, receipt, notice and report handlers through WebApp. Most tests
 * sign in with community 1001001, set rules for the result sets a handler reads, and post the
 * fields a grid or button would send. They then check either the JSON the handler returns or the
 * SQL it logged. Paging grids go through Proc_System_TurnPage, and its PageCount and Counts
 * outputs, or a following TotalSize set, feed the grid's total. Where a handler runs several
 * queries, the test finds its line by procedure or view name and uses Single, Last or Skip to tie
 * it to the call under test.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>The fee and arrears handlers (Fees, FeesDebtSearch, FeesDueSeach, FeesPaidSearch, FeesReceipts, FeesRefundSearch, FeesNotices, ReceiveFeesHis, RefundFees ...) reached through Service.ashx after the sign-in stand-in, against the SQL Server stand-in.</summary>
    [Collection("web")]
    public class FeesTests
    {
        [Fact]
        public async Task PrecStatementsListKeepsTheStatementsAndOnlyGeneratingReplacesThem()
        {
            using (var web = new WebApp())
            {
                // The signed-in community 1001001 is the value the statement delete must send
                // later.
                await web.SignIn(commId: "1001001");
                var fields = new Dictionary<string, string> { ["CustID"] = "5501", ["page"] = "1", ["rows"] = "10" };
                await web.Handler("ReceiveFeesHis", "PrecStatements", fields);
                Assert.Contains(web.SqlLog(), l => l.Contains("Proc_System_TurnPage") && l.Contains("view_HSPR_PrecStatements_Filter"));
                // Listing alone must not clear the stored statements.
                Assert.DoesNotContain(web.SqlLog(), l => l.Contains("Proc_Report_PrecStatements_Delete"));

                // IsStatic 1 asks for the statements to be generated again, which first deletes
                // the community's existing ones.
                fields["IsStatic"] = "1";
                await web.Handler("ReceiveFeesHis", "PrecStatements", fields);
                Assert.Contains("@CommID=1001001", web.SqlLog().Single(l => l.Contains("Proc_Report_PrecStatements_Delete")));
            }
        }

        [Fact]
        public async Task PrecOffsetStatementsFiltersByTheCarriedForwardChoice()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // IsProperty 1 limits the offset statement view to rows with at least one fee,
                // that is FeesCount > 0.
                await web.Handler("ReceiveFeesHis", "PrecOffsetStatements", new Dictionary<string, string> { ["IsProperty"] = "1", ["page"] = "1", ["rows"] = "10" });
                var call = web.SqlLog().Single(l => l.Contains("Proc_System_TurnPage"));
                Assert.Contains("view_HSPR_OffsetPreDetail_CommissFilter", call);
                Assert.Contains("and FeesCount > 0", call);
            }
        }

        [Fact]
        public async Task RefundGridsGiveThePagerTheWholeRowCount()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // The grid gets two rows but Counts 25, and the JSON total must be 25 so the pager
                // offers three pages of ten rather than one.
                web.SetRules(new { match = "Proc_System_TurnPage", columns = new[] { "PrecID:bigint", "CostSNum:int" },
                    rows = new[] { new object[] { 31, 2 }, new object[] { 32, 1 } }, outputs = new { PageCount = 3, Counts = 25 } });
                var json = await web.Handler("RefundFees", "RefundPreCosts", new Dictionary<string, string> { ["hiIsSQLData"] = "1", ["page"] = "1", ["rows"] = "10" });
                Assert.StartsWith("{\"total\":25,", json);

                // RefundMultiAuditSearch reads audit columns from each row, so the rule supplies
                // them; one row with Counts 25 checks the pager total again.
                web.SetRules(new { match = "Proc_System_TurnPage",
                    columns = new[] { "IID:bigint", "IsAudit:int", "IsRefund:int", "HasAuditCount:int", "HasCount:int", "RefundRoleCodes:nvarchar" },
                    rows = new[] { new object[] { 41, 0, 0, 0, 1, "" } }, outputs = new { PageCount = 3, Counts = 25 } });
                json = await web.Handler("RefundFees", "RefundMultiAuditSearch", new Dictionary<string, string> { ["CustID"] = "5501", ["page"] = "1", ["rows"] = "10" });
                Assert.StartsWith("{\"total\":25,", json);
            }
        }

        [Fact]
        public async Task OffsetRefundApplicationChecksThePostedOffsetRecord()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // The posted row is BusinessType 3, with RecdID and CostID both 7701, and it is
                // the one record the refund application carries.
                var row = "{\"ID\":\"d-1\",\"ReceID\":\"0\",\"PrecID\":\"0\",\"RecdID\":\"7701\",\"BusinessType\":\"3\",\"CanRefundAllAmount\":\"80\",\"ChargeAmount\":\"100\","
                    + "\"isCanRefundAmount\":\"100\",\"LateFeeAmount\":\"0\",\"CostType\":\"1\",\"CanRefundLateFeeAmount\":\"0\",\"CostID\":\"7701\",\"CustID\":\"5501\",\"RoomID\":\"6601\",\"FeesID\":\"0\"}";
                await web.Handler("RefundFees", "AddRefundFeesApply", new Dictionary<string, string> { ["ID"] = "a-1", ["AllData"] = "[" + row + "]" });
                // The application is expected to look up the offset record twice: once for a
                // deleted record with IID 7701, and once for non-deleted rows linked by OffsetIID
                // 7701.
                Assert.Contains(web.SqlLog(), l => l.Contains("and IID = 7701 and IsDelete = 1"));
                Assert.Contains(web.SqlLog(), l => l.Contains("isnull(OffsetIID,0) = 7701 and IsDelete = 0"));
            }
        }

        [Fact]
        public async Task BankOrderRefundOfSeveralFeesRefundsEachFeesChargedAmount()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // The payment settings rule gives the merchant values, and the fee detail rule
                // gives one fee with a ChargeAmount of 120.50, which every detail lookup returns.
                web.SetRules(new { match = "Tb_Payment_Comm", columns = new[] { "MerNo:nvarchar", "SubMerNo:nvarchar", "Key:nvarchar" }, rows = new[] { new object[] { "M1", "S1", "K1" } } },
                    new { match = "Tb_HSPR_FeesDetail", columns = new[] { "RecdID:bigint", "CommID:int", "CostID:bigint", "CustID:bigint", "RoomID:bigint", "ChargeAmount:decimal(18,2)" },
                        rows = new[] { new object[] { 7701, 1001001, 300, 5501, 6601, 120.50 } } });
                // Memo 11,12 lists the two fees paid by the bank order.
                await web.Handler("BankAgentSet", "RefundWeiXinOrderJiaoTong", new Dictionary<string, string>
                    { ["MerOrderNo"] = "JT-1", ["CommID"] = "1001001", ["RoomID"] = "6601", ["Memo"] = "11,12", ["PaySuccess"] = "1" });
                var inserts = web.SqlLog().Where(l => l.Contains("Proc_HSPR_RefundFees_Insert")).ToArray();
                // Two fees give two refund inserts, and each one carries the charged 120.50 as its
                // refundable amount.
                Assert.Equal(2, inserts.Length);
                Assert.All(inserts, l => Assert.Contains("@CanRefundAmount=120.50", l));
            }
        }

        [Fact]
        public async Task DueChangeAndHistoryPagesKeepToTheSignedInCommunity()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // The same dictionary, with hiIsSQLData 0 and page 2, is posted to both commands.
                var paging = new Dictionary<string, string> { ["hiIsSQLData"] = "0", ["page"] = "2", ["rows"] = "10" };
                await web.Handler("FeesDueSeach", "FeesEditSeach", paging);
                await web.Handler("FeesDueSeach", "FeesDelSearch", paging);
                var calls = web.SqlLog().Where(l => l.Contains("Proc_System_TurnPage")).ToArray();
                Assert.Equal(2, calls.Length);
                // Both the edit history and the deletion history must filter by the signed-in
                // community.
                Assert.All(calls, l => Assert.Contains("CommID = 1001001", l));
            }
        }

        [Fact]
        public async Task ReceiptSearchRegistersTheChosenRoomsItFiltersOn()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // The chosen rooms are first stored by Proc_HSPR_Search_InsRoomID; the paging
                // query then refers to OptCode_mm instead of listing the rooms itself.
                await web.Handler("FeesPaidSearch", "FeesPaid3", new Dictionary<string, string> { ["hiIsSQLData"] = "1", ["RoomIDs"] = "6601,6602", ["page"] = "1", ["rows"] = "10" });
                var log = web.SqlLog();
                Assert.Contains("6601,6602", log.Single(l => l.Contains("Proc_HSPR_Search_InsRoomID")));
                Assert.Contains("OptCode_mm", log.Single(l => l.Contains("Proc_System_TurnPage")));
            }
        }

        [Fact]
        public async Task RefundReceiptRepealCheckAsksTheRefundReceipts()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                await web.Handler("FeesReceipts", "RefundFeesReceiptsCheckRepeal", new Dictionary<string, string> { ["ReceID"] = "7701" });
                var log = web.SqlLog();
                Assert.Contains("7701", log.Single(l => l.Contains("Proc_HSPR_RefundFeesReceipts_CheckRepeal")));
                // A refund receipt's repeal check must use the refund procedure, not the prepaid
                // receipt one.
                Assert.DoesNotContain(log, l => l.Contains("Proc_HSPR_PreCostsReceipts_CheckRepeal"));
            }
        }

        [Fact]
        public async Task BillUseSearchFromAStartNumberReachesTheQuery()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // BillsSign1 is the start number, so 100 becomes the condition BillSNum >= 100.
                await web.Handler("FeesReceipts", "SearchBillUse", new Dictionary<string, string> { ["BillsSign1"] = "100", ["page"] = "1", ["rows"] = "10" });
                Assert.Contains(web.SqlLog(), l => l.Contains("BillSNum >= 100"));
            }
        }

        [Fact]
        public async Task ArrearsRefundGridKeepsToTheSignedInUsersRebuild()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001", userCode: "clerk2");
                await web.Handler("FeesRefundSearch", "DueRefundFees", new Dictionary<string, string> { ["hiIsSQLData"] = "0", ["page"] = "1", ["rows"] = "10" });
                // The signed-in user clerk2 must appear as the UserCode filter, so the grid keeps
                // to that user's rebuilt arrears.
                Assert.Contains("UserCode = 'clerk2'", web.SqlLog().Single(l => l.Contains("Proc_System_TurnPage")));
            }
        }

        [Fact]
        public async Task BillDailyReportKeepsUseCaseAndRepealGroupsApart()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // The rule gives three bills of one type: one with use case 0, one with use case
                // 1, and one with use case 1 that is revoked.
                web.SetRules(new
                {
                    match = "Proc_HSPR_BillUse_SegFilter",
                    columns = new[] { "BillTypeID:bigint", "BillsSign:nvarchar", "PaidAmount:decimal(18,2)", "BillUseCase:int", "IsRevo:int" },
                    rows = new[] { new object[] { 5, "0001", 10, 0, 0 }, new object[] { 5, "0002", 20, 1, 0 }, new object[] { 5, "0003", 30, 1, 1 } },
                });
                await web.Handler("FeesNotices", "DailyCommiss3", new Dictionary<string, string>
                {
                    ["hiIsSQLData"] = "1", ["EditBeginDate"] = "2025-03-01", ["EditEndDate"] = "2025-03-31", ["page"] = "1", ["rows"] = "10",
                });
                // Each combination of use case and revocation is its own group, so three bill
                // inserts are expected rather than two merged ones.
                Assert.Equal(3, web.SqlLog().Count(l => l.Contains("Proc_HSPR_FeesDailyCommiss_Bill_Insert")));
            }
        }

        [Fact]
        public async Task DueStatisticsCountPaymentsMadeDuringTheChargeEndDate()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // The progress rules give the statistic handler a progress record and a start time
                // for user admin to read.
                web.SetRules(new { match = "FROM [Tb_Pm_BuildProgressCount]", columns = new[] { "Id:nvarchar", "NowCount:int", "PersonId:nvarchar", "TotalCount:int" },
                    rows = new[] { new object[] { "p-1", 0, "admin", 17 } } },
                    new { match = "FROM [Tb_Sys_StaticProgress]", columns = new[] { "IID:nvarchar", "UserCode:nvarchar", "BeginTime:datetime" },
                    rows = new[] { new object[] { "s-1", "admin", "2025-04-01 08:00:00" } } });
                await web.Handler("FeesDueStatic", "DueStatic", new Dictionary<string, string>
                {
                    ["hiIsSQLData"] = "1", ["EditBeginDate"] = "2025-01-01", ["EditEndDate"] = "2025-12-31",
                    ["ChargeBeginDate"] = "2025-03-01", ["ChargeEndDate"] = "2025-03-31", ["page"] = "1", ["rows"] = "10",
                });
                // The charge end date 2025-03-31 is widened to 23:59:59, so payments made during
                // that day count.
                Assert.Contains("@ChargeEndDate='2025-03-31 23:59:59", web.SqlLog().Single(l => l.Contains("Proc_HSPR_FeesDueStatic_XH_UpdateThisPaidAmount")));
            }
        }

        [Fact]
        public async Task EmptyRoomIncomeReportPassesTheChosenPropertyType()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // The task lookup has columns but no rows, so no running task is found and
                // StartTask goes on to Proc_Job_Begin.
                web.SetRules(new { match = "FROM Tb_Task WHERE UserCode", columns = new[] { "Id:nvarchar" } });
                await web.Handler("FinalEmptyRoomIncomeReport", "StartTask", new Dictionary<string, string>
                {
                    ["CorpCostIDs"] = "", ["hCommID"] = "", ["StartDate"] = "2025-03", ["PropertyType"] = "住宅",
                });
                Assert.Contains("@PropertyType='住宅'", web.SqlLog().Single(l => l.Contains("Proc_Job_Begin")));
            }
        }

        [Fact]
        public async Task FeeRightsCountOnlyTheRolesTheUserHolds()
        {
            using (var web = new WebApp())
            {
                // Signing in by URL lets the test set the role list; EscapeDataString keeps the
                // quotes and comma of '0011','0012' intact in the query string.
                var r = await web.Http.GetAsync(WebApp.Root + "/SignIn.aspx?CorpID=1001&CommID=1001001&UserCode=admin&Roles=" + System.Uri.EscapeDataString("'0011','0012'"));
                Assert.True(r.IsSuccessStatusCode);
                // The role cost rule returns a count of 1, so the check answers true.
                web.SetRules(new { match = "Tb_HSPR_RoleCost", columns = new[] { "c:int" }, rows = new[] { new object[] { 1 } } });
                Assert.Equal("true", await web.Handler("FeesRight", "CheckIsCanOperate", new Dictionary<string, string> { ["CostID"] = "c-1" }));
                // The count must be limited to the two roles the user holds.
                Assert.Contains("RoleCode in ('0011','0012')", web.SqlLog().Single(l => l.Contains("Tb_HSPR_RoleCost")));
            }
        }

        [Fact]
        public async Task AreaFeeSearchOverTwoBuildingsListsBoth()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                var fields = new Dictionary<string, string> { ["BuildSNums"] = "3,4", ["page"] = "1", ["rows"] = "10" };
                await web.Handler("Fees", "FeesAreaSearch", fields);
                // BuildSNums 3,4 must reach the area view as an IN list that holds both buildings.
                Assert.Contains("BuildSNums in (3,4)", web.SqlLog().Single(l => l.Contains("view_HSPR_Fees_SearchFeesAreaFilter")));
            }
        }

        [Fact]
        public async Task DebtDetailSearchFiltersTheSelectedRoomsByRoom()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                var fields = new Dictionary<string, string> { ["hiIsSQLData"] = "0", ["RoomIDs"] = "11,12", ["page"] = "1", ["rows"] = "10" };
                await web.Handler("FeesDebtSearchNew", "NewFeesDebtCutSearch1", fields);
                // FilterABC tells the debt detail search apart from any other paging call in the
                // log.
                var search = web.SqlLog().Single(l => l.Contains("Proc_System_TurnPage") && l.Contains("FilterABC"));
                Assert.Contains("RoomID in (11,12)", search);
                // The chosen rooms must filter RoomID, and this check guards against them landing
                // in a CostID filter instead.
                Assert.DoesNotContain("CostID in (11,12)", search);
            }
        }

        [Fact]
        public async Task DebtSubjectGridReportsTheWholeCountForPaging()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // Here the outputs use @-prefixed keys, and a then set after the page rows
                // supplies TotalSize 25; the grid total is expected to be 25 either way.
                web.SetRules(new
                {
                    match = "Proc_System_TurnPage",
                    columns = new[] { "FeeDueDate1:datetime", "FeeDueDate2:datetime", "MinDueDate:datetime", "CostName:nvarchar", "RegionName:nvarchar", "Item1:nvarchar", "ItemTotal:nvarchar" },
                    rows = new[] { new object[] { "2025-01-01", "2025-01-31", "2025-01-01", "物业费", "一区", "100.00", "100.00" } },
                    outputs = new Dictionary<string, object> { ["@PageCount"] = 3, ["@Counts"] = 25 },
                    then = new { columns = new[] { "TotalSize:int" }, rows = new[] { new object[] { 25 } } },
                });
                var fields = new Dictionary<string, string> { ["hiIsSQLData"] = "0", ["page"] = "1", ["rows"] = "10" };
                var json = await web.Handler("FeesDebtSearch", "FeesDebtSearch3", fields);
                // Spaces are stripped from the JSON before matching, so the check does not depend
                // on formatting.
                Assert.Contains("\"total\":25", json.Replace(" ", ""));
            }
        }

        [Fact]
        public async Task EmptyHouseFeeTableStartsWithoutAStartDate()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                var fields = new Dictionary<string, string> { ["StartDate"] = "", ["CommIDs"] = "1001001" };
                await web.Handler("EmptyHousePropertyServiceFeeTable", "StartTask", fields);
                // An empty StartDate must still start the job that runs the report's exec
                // procedure.
                Assert.Contains(web.SqlLog(), l => l.Contains("Proc_Job_Begin") && l.Contains("Proc_StatisReport_EmptyHousePropertyServiceFeeTable_Exec"));
            }
        }

        [Fact]
        public async Task NewChargeRateDetailListsTheNewDetailTable()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                var fields = new Dictionary<string, string> { ["IID"] = "1", ["DataType"] = "1", ["IsActualSub"] = "0", ["CorpCostIDs"] = "5", ["hiIsSQLData"] = "0", ["page"] = "1", ["rows"] = "10" };
                await web.Handler("FeesCommissCorpPropertyChargeRate_BRATAREN_New", "LoadDataDetail", fields);
                // The paging query must read the _New detail table that belongs to this handler.
                Assert.Contains("Tb_HSPR_FeesCommissCorpPropertyChargeRateDetail_New_BRATAREN", web.SqlLog().Single(l => l.Contains("Proc_System_TurnPage")));
            }
        }

        [Fact]
        public async Task WriteOffOfManyOffsetRecordsPassesEveryChosenRecord()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // Range(101, 8) gives eight ids, 1001001000101 through 1001001000108, joined by
                // commas; the whole list must reach the write-off procedure in one call.
                var ids = string.Join(",", Enumerable.Range(101, 8).Select(i => "1001001000" + i));
                await web.Handler("WriteOff", "AddOffsetPreDetailWriteOff", new Dictionary<string, string> { ["OffsetPreDetailIIDs"] = ids, ["ReferReason"] = "月结" });
                Assert.Contains(ids, web.SqlLog().Single(l => l.Contains("Proc_HSPR_Add_OffsetPreDetail_WriteOff")));
            }
        }

        [Fact]
        public async Task UrgeFeesListOverSeveralCostItemsAsksForEachItem()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                await web.Handler("UrgeFeesNew", "LoadCorpData", new Dictionary<string, string> { ["CostIDs"] = "11,12", ["page"] = "1", ["rows"] = "10" });
                // CostIDs 11,12 must become a quoted IN list with one entry for each cost item.
                Assert.Contains("CostID in('11','12')", web.SqlLog().Single(l => l.Contains("Proc_System_TurnPage")));
            }
        }

        [Fact]
        public async Task RoomPicksReachTheRoomQueriesOnlyAsColumnTerms()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // Each entry names a handler, the field that carries the room pick, a pick written
                // as a column term, and the procedure whose command should carry it; the Fees pick
                // starts with and, the others with or.
                var calls = new[] {
                    new { Class = "ArrearageNotice", Command = "ArrearageRoomAll", Field = "tmpSQL1", Pick = " or RoomID = 12", Proc = "HSPR_Room_AllFilter" },
                    new { Class = "PaymentNotice", Command = "PaymentRoomAll", Field = "tmpSQL1", Pick = " or RoomID = 12", Proc = "HSPR_Room_AllFilter" },
                    new { Class = "CostStanSetting", Command = "BatchSetting", Field = "tmpSQL1", Pick = " or RoomID = 12", Proc = "CostStanSetting_RoomSQlFilter" },
                    new { Class = "Fees", Command = "FeesBatchCalc", Field = "RoomSQLEx", Pick = " and RoomID = 12", Proc = "CostStanSetting_Filter" } };
                foreach (var call in calls)
                {
                    // Each handler gets its column-term pick first and then the free text A-101.
                    foreach (var pick in new[] { call.Pick, "A-101" })
                    {
                        // One field set serves all four handlers, so besides the pick it holds the
                        // batch calculation's cost, dates, customer type and paging.
                        var fields = new Dictionary<string, string> { [call.Field] = pick, ["FeesBatchCalc"] = "1",
                            ["CostID"] = "7701", ["FeesStateDate"] = "2026-01-01", ["FeesEndDate"] = "2026-01-31", ["FeesDueDate"] = "2026-01-01", ["AccountsDueDate"] = "2026-01-01",
                            ["CustTypeID"] = "0", ["page"] = "1", ["rows"] = "10" };
                        // Noting the log length before the call lets Skip ignore earlier lines, so
                        // First finds this call's query.
                        var start = web.SqlLog().Length;
                        await web.Handler(call.Class, call.Command, fields);
                        var query = web.SqlLog().Skip(start).First(l => l.Contains(call.Proc));
                        // Free text must not reach the query; in its place the handler adds and
                        // 1<0, a condition no row meets.
                        if (pick == "A-101")
                            Assert.True(!query.Contains("A-101") && query.Contains("and 1<0"), call.Class + ": " + query);
                        else
                            Assert.Contains(pick, query);
                    }
                }
            }
        }

        [Fact]
        public async Task FeesDueListTakesCostIdsOnlyAsACommaList()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                var fields = new Dictionary<string, string> { ["hiIsSQLData"] = "1", ["CostIDs"] = "11,12", ["page"] = "1", ["rows"] = "10" };
                await web.Handler("NewFeesDueSecSearch", "LoadData", fields);
                // Last picks the paging query of the most recent call.
                Assert.Contains("CostID in (11,12)", web.SqlLog().Last(l => l.Contains("Proc_System_TurnPage")));

                // 11 12 is not a comma list, so the cost filter becomes CostID in (NULL), which
                // matches nothing.
                fields["CostIDs"] = "11 12";
                await web.Handler("NewFeesDueSecSearch", "LoadData", fields);
                Assert.Contains("CostID in (NULL)", web.SqlLog().Last(l => l.Contains("Proc_System_TurnPage")));
            }
        }

        [Fact]
        public async Task FeesDueTotalsTakeTheGridsPropertyAndArrearsDateFilters()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // The property use, property right and parking right values come in through
                // h-prefixed fields, with separate date ranges for rooms and parking.
                var fields = new Dictionary<string, string> { ["hiIsSQLData"] = "1", ["hPropertyUses"] = "住宅", ["hPropertyRights"] = "商品房", ["hParkingPropertyRights"] = "自有",
                    ["RoomBgTime"] = "2026-01-01", ["RoomEndTime"] = "2026-01-31", ["ParkingBgTime"] = "2026-02-01", ["ParkingEndTime"] = "2026-02-28" };
                await web.Handler("NewFeesDueSecSearch", "NewFeesDueSecSearchSum", fields);
                // The totals query is found by its sum of DueAmount.
                var totals = web.SqlLog().Last(l => l.Contains("SUM(isnull(DueAmount, 0))"));
                // Each filter must appear in the totals query, with the dates widened to the first
                // and last second of their days.
                foreach (var filter in new[] { "and RoomPropertyUses ='住宅'", "and RoomPropertyRights ='商品房'", "and ParkingPropertyRights ='自有'",
                    "and (ActualSubDate between '2026-01-01 00:00:00' and '2026-01-31 23:59:59')", "and (ParkingActualSubDate between '2026-02-01 00:00:00' and '2026-02-28 23:59:59')" })
                    Assert.Contains(filter, totals);
            }
        }

        [Fact]
        public async Task WriteOffAuditListsOfAUserWithTwoCommunitiesShowBoth()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The user holds data rights in two communities, and every paging call returns the
                // same single customer row.
                web.SetRules(new { match = "view_Sys_User_RoleData_Filter", columns = new[] { "CommID:int", "OrganCode:nvarchar" }, rows = new[] { new object[] { 1001001, "01" }, new object[] { 1001002, "01" } } },
                    new { match = "Proc_System_TurnPage", columns = new[] { "IID:bigint", "CustName:nvarchar" }, rows = new[] { new object[] { 7, "王小明" } },
                        then = new { columns = new[] { "TotalSize:int" }, rows = new[] { new object[] { 1 } } }, outputs = new { PageCount = 1, Counts = 1 } });
                var fields = new Dictionary<string, string> { ["IsAudit"] = "", ["AuditUser"] = "", ["AuditBeginDate"] = "", ["AuditEndDate"] = "", ["page"] = "1", ["rows"] = "10" };
                foreach (var list in new[] { "WriteoffPreCostsReceiptsAudit", "WriteoffFeesReceiptsAudit", "WriteoffPreCostsOffsetAudit", "WriteoffWaiversFeeOffsetAudit" })
                {
                    fields["ListType"] = list;
                    // For each of the four list types, two matches of the customer name mean the
                    // list ran once per community and combined both results.
                    Assert.Equal(2, Regex.Matches(await web.Handler("WriteOffAuditingIndex", "GetList", fields), "王小明").Count);
                }
            }
        }

        [Fact]
        public async Task BankFlowAuditSearchOfAUserWithTwoCommunitiesAsksEachForItsOwnRows()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                web.SetRules(new { match = "view_Sys_User_RoleData_Filter", columns = new[] { "CommID:int", "OrganCode:nvarchar" }, rows = new[] { new object[] { 1001001, "01" }, new object[] { 1001002, "01" } } });
                await web.Handler("BankSurrTLAudit", "search", new Dictionary<string, string> { ["page"] = "1", ["rows"] = "10" });
                var searches = web.SqlLog().Where(l => l.Contains("view_HSPR_BankSurr_Filter")).ToArray();
                // There is one search per community, in the order the rights query returned them.
                Assert.Equal(2, searches.Length);
                Assert.Contains("CommID = 1001001", searches[0]);
                Assert.Contains("CommID = 1001002", searches[1]);
            }
        }

        [Fact]
        public async Task TransferDailyOverTheTurnOfAYearTakesItsPeriodMonthFromTheEndDate()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                var cols = new[] { "StateDate", "EndDate", "CostSNum", "CostName", "CostID", "BefAmount", "NowAmount", "AftAmount", "LateFeeAmount", "PaidAmount",
                    "PrecAmount", "RefundAmount", "PreRefundAmount1", "PreRefundAmount2", "SumAmount", "OffsetAmount", "WaivAmount" };
                // Every column of the daily transfer grid gets the value 1, which gives the
                // handler one complete row to build its report from.
                web.SetRules(new { match = "Proc_System_TurnPage", columns = cols, rows = new[] { cols.Select(c => (object)"1").ToArray() },
                    then = new { columns = new[] { "TotalSize:int" }, rows = new[] { new object[] { 1 } } } });
                // The range from December 2023 to January 2024 crosses the turn of the year.
                var fields = new Dictionary<string, string> { ["hiIsSQLData"] = "-1", ["EditBeginDate"] = "2023-12-01", ["EditEndDate"] = "2024-01-31", ["page"] = "1", ["rows"] = "10" };
                // The period month is taken from the end date 2024-01-31, which gives 2024年1月
                // rather than the begin month.
                Assert.Contains("2024年1月", await web.Handler("FeesNotices", "TransferDaily", fields));

                fields["OPType"] = "1";
                fields["CostID"] = "100";
                await web.Handler("FeesNotices", "TransferDailyPaidDetail", fields);
                // The detail query bounds by year*100+month of the end date, which is 202401 for
                // January 2024.
                Assert.Contains("<year('2024-01-31')*100+month('2024-01-31')", web.SqlLog().Last(l => l.Contains("Proc_System_TurnPage")));
            }
        }

        [Fact]
        public async Task SettlementListKeepsToTheChosenCommunities()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                await web.Handler("SquareAccounts", "GetSquareAccounts", new Dictionary<string, string> { ["CommIDs"] = "1001001,1001002", ["page"] = "1", ["rows"] = "10" });
                // The chosen communities must reach the settlement view as an IN list.
                Assert.Contains("CommID in (1001001,1001002)", web.SqlLog().Single(l => l.Contains("View_HSPR_SquareAccounts")));
            }
        }
    }
}
