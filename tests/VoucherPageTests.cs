/*
 * Exercises the accounting voucher pages through WebApp, judging each by the file or page it
 * returns and by the SQL it logs. Export tests seed view or procedure rows and fetch the page.
 * They read the response as cells through one of three readers: an NPOI workbook, XML Spreadsheet
 * Data elements, or GB2312 comma text. Input tests build an xlsx workbook in memory and post it
 * back through the page's import button. VoucherOf7 seeds one voucher head with two entries and is
 * shared by AssertExportOfVoucher7 and the ampersand theory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Xml.Linq;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace Tests
{
    /// <summary>The accounting voucher pages' Excel export and input, served by the web start.</summary>
    [Collection("web")]
    public class VoucherPageTests
    {
        [Fact]
        public async Task CustomerSettingsExportWritesAWorkbookOfTheSeededRows()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The rule uses the export view's column names and seeds two customer rows, and
                // the workbook must hold cells from both.
                web.SetRules(new { match = "view_RALLETORVoucher_ConfigCust_Filter", columns = new[] { "管理项目:nvarchar", "客户名称:nvarchar", "房屋编号:nvarchar" },
                    rows = new[] { new object[] { "阳光花园", "张三", "1-2-301" }, new object[] { "阳光花园", "李四", "1-2-302" } } });
                var cells = await WorkbookCells(await web.Http.GetAsync(WebApp.Root + "/RALLETORVoucher/RALLETORConfigSetCustExcelCre.aspx"));
                Assert.Contains("张三", cells);
                Assert.Contains("1-2-302", cells);
            }
        }

        [Fact]
        public async Task ProfitCenterInputSavesEachCompleteRowAndReportsTheIncompleteOne()
        {
            using (var web = new WebApp())
            {
                // Signing in under community 1001001 lets the test check that each insert carries
                // that community id.
                await web.SignIn(commId: "1001001");
                var book = new XSSFWorkbook();
                var sheet = book.CreateSheet("Sheet1");
                // The sheet has a header row and three data rows; the third has an empty name, so
                // only two rows are complete.
                var rows = new[] { new[] { "利润中心ID", "编码", "名称" }, new[] { "pc-1", "P001", "物业一部" }, new[] { "pc-2", "P002", "物业二部" }, new[] { "pc-3", "P003", "" } };
                for (int i = 0; i < rows.Length; i++)
                {
                    var row = sheet.CreateRow(i);
                    for (int j = 0; j < 3; j++) row.CreateCell(j).SetCellValue(rows[i][j]);
                }
                var file = new MemoryStream();
                book.Write(file);

                const string path = "/RALLETORVoucher/RALLETORProfitCenterExcelInput.aspx";
                // The fetched page is handed to PostBackFile for the post back, and the workbook
                // goes up as centers.xlsx through btnImport.
                var answer = await web.PostBackFile(path, await web.Page(path), "btnImport", "file", "centers.xlsx", file.ToArray());
                var inserts = web.SqlLog().Where(l => l.Contains("Proc_RALLETORVoucher_ProfitCenter_Insert")).ToList();
                // Of the three data rows, the two complete ones are inserted in sheet order, and
                // the incomplete one shows up in the answer as a name-required message.
                Assert.Equal(2, inserts.Count);
                Assert.Contains("P001", inserts[0]);
                Assert.Contains("物业二部", inserts[1]);
                Assert.Contains("@CommID=1001001", inserts[1]);
                Assert.Contains("NAME不能为空", answer);
            }
        }

        // One voucher (VID 7) as the voucher procedures give it: its head and two entries drawn from the fee rows.
        static readonly object[] VoucherOf7 =
        {
            new { match = "Proc_UFVoucher_Head_Filter", columns = new[] { "VID:bigint", "VoucherID", "Company", "CompanyName", "Voucher_Type", "Fiscal_Year:int",
                "Accounting_Period:int", "Voucher_ID:int", "Enter", "PreparedDate:datetime" },
                rows = new[] { new object[] { 7, "V7", "001", "阳光物业", "收", 2026, 11, 35, "王会计", "2026-11-30" } } },
            new { match = "Proc_UFVoucher_Entry_Filter", columns = new[] { "IID:bigint", "VID:bigint", "Entry_ID:int", "Account_Code", "SubjName", "Abstract",
                "Primary_Debit_Amount:decimal(18,2)", "Primary_Credit_Amount:decimal(18,2)", "Credit_Quantity:decimal(18,2)", "Unit_Price:decimal(18,2)",
                "Exchange_Rate2:decimal(18,2)", "Auxiliary_Name", "Auxiliary_Accounting", "OtherUserData", "CashFlowCode", "CashFlowName", "VouchSetType:int",
                "Bill_ID", "Bill_Date:datetime", "CustCode", "CustShortName", "DepName", "FitemCode", "FitemssCode", "FitemssName" },
                rows = new[] {
                    new object[] { 1, 7, 1, "1001", "库存现金", "收1-2-301物业服务费", 1234.56, 0, 0, 0, 1, "", "", "", "", "", 0, "", "2026-11-30", "", "", "", "", "", "" },
                    new object[] { 2, 7, 2, "6001", "主营业务收入", "收1-2-301物业服务费", 0, 1234.56, 0, 0, 1, "", "", "", "", "", 0, "", "2026-11-30", "", "", "", "", "", "" } } },
        };

        [Fact]
        public async Task CustVoucherCreateBuildsTheHeadAndOneEntryPerSeededFeeRow()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The company and voucher type rules feed the page's choices, and the head insert
                // returns VID 77 as an output value. The paid filter answers one paid row holding
                // a fee of 1234.56 under cost 31 and a commission of 88.80 under cost 32.
                web.SetRules(
                    new { match = "Proc_UFVoucher_Dsign_Filter", columns = new[] { "DsignName", "DsignSeq" }, rows = new[] { new object[] { "收款凭证", "3" } } },
                    new { match = "Proc_UFVoucher_Account_Filter", columns = new[] { "CompanyName", "CompanyCode" }, rows = new[] { new object[] { "阳光物业", "001" } } },
                    new { match = "Proc_UFVoucher_Head_FeesCust_InsUpdate", outputs = new Dictionary<string, object> { ["@VID"] = 77 } },
                    new { match = "Proc_UFVoucher_Head_FeesCust_PaidFilter", columns = new[] { "IsProperty:int", "ChargeMode", "CustID:bigint", "RoomID:bigint",
                        "FeesStartDate:datetime", "FeesEndDate:datetime", "CostID:bigint", "SumPaidAmount:decimal(18,2)", "SumLateFeeAmount:decimal(18,2)",
                        "CommisionCostID:bigint", "SumCommissPaidAmount:decimal(18,2)", "SumCommissLateFeeAmount:decimal(18,2)" },
                        rows = new[] { new object[] { 0, "微信支付", 501, 601, "2026-11-01", "2026-11-30", 31, 1234.56, 0, 32, 88.80, 0 } } });
                const string path = "/UFVoucher/VoucherFeesDailyCustBrowse.aspx";
                var fields = new Dictionary<string, string> { ["CommID"] = "1001001", ["CommName"] = "阳光花园", ["nYear1"] = "2026", ["nMonth1"] = "11",
                    ["nDay1"] = "1", ["nHour1"] = "0", ["nMinute1"] = "0", ["nYear2"] = "2026", ["nMonth2"] = "11", ["nDay2"] = "30", ["nHour2"] = "23",
                    ["nMinute2"] = "59", ["Company"] = "001", ["Voucher_Type"] = "3", ["Fiscal_Year"] = "2026", ["Accounting_Period"] = "11", ["VouVersionSec"] = "NC" };
                await web.PostBack(path, await web.Page(path), "btnCreFees", "", fields);
                var page = "";
                // Generation completes after the post back, so the page is reloaded every 500 ms
                // until it shows the finished or failed text, at most 30 times, which is about 15
                // seconds.
                for (int i = 0; i < 30 && !page.Contains("生成结束") && !page.Contains("生成失败"); i++) { await Task.Delay(500); page = await web.Page(path); }
                Assert.Contains("生成结束", page);
                var log = web.SqlLog();
                // The split date fields become whole timestamps: day 1 at 0:00 gives 2026-11-01
                // 00:00:00.000, and day 30 at 23:59 gives 2026-11-30 23:59:00.000.
                Assert.Contains(log, l => l.Contains("Proc_UFVoucher_Head_FeesCust_InsUpdate ") && l.Contains("@Fiscal_Year='2026'") && l.Contains("@Accounting_Period='11'")
                    && l.Contains("@Company='001'") && l.Contains("@Voucher_Type='3'") && l.Contains("@StartDate='2026-11-01 00:00:00.000', @EndDate='2026-11-30 23:59:00.000'"));
                var entries = log.Where(l => l.Contains("Proc_UFVoucher_Head_FeesCust_InsUpdateOne")).ToList();
                // The single paid row yields two entries, one for its fee and one for its
                // commission, and both are attached to VID 77.
                Assert.Equal(2, entries.Count);
                Assert.All(entries, l => Assert.Contains("@VID=77", l));
                Assert.Contains(entries, l => l.Contains("@CostID=31") && l.Contains("@Amount=1234.56") && l.Contains("@RoomID=601") && l.Contains("微信支付"));
                Assert.Contains(entries, l => l.Contains("@CostID=32") && l.Contains("@Amount=88.80"));
            }
        }

        /// <summary>
        /// Reads an XML Spreadsheet export, taking every Data element in the office spreadsheet
        /// namespace as one cell text in document order.
        /// </summary>
        static async Task<List<string>> SpreadsheetCells(HttpResponseMessage r) =>
            XDocument.Parse(await r.Content.ReadAsStringAsync()).Descendants(XName.Get("Data", "urn:schemas-microsoft-com:office:spreadsheet")).Select(d => d.Value).ToList();

        static async Task<List<string>> WorkbookCells(HttpResponseMessage r)
        {
            // WorkbookFactory detects the format from the bytes, and only the first sheet is read.
            var sheet = WorkbookFactory.Create(new MemoryStream(await r.Content.ReadAsByteArrayAsync())).GetSheetAt(0);
            // LastRowNum is the last row's zero-based index, so a header and two rows give 2 and
            // the range 0 to 2. GetRow returns null for absent rows, and those are skipped.
            return Enumerable.Range(0, sheet.LastRowNum + 1).Select(sheet.GetRow).Where(row => row != null).SelectMany(row => row.Cells).Select(c => c.ToString()).ToList();
        }

        /// <summary>
        /// Signs in, seeds VoucherOf7 and fetches the page for VID 7. It then checks the account
        /// codes, summary and debit amount in the cells that the given reader returns.
        /// </summary>
        static async Task AssertExportOfVoucher7(string path, Func<HttpResponseMessage, Task<List<string>>> cells)
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                web.SetRules(VoucherOf7);
                var got = await cells(await web.Http.GetAsync(WebApp.Root + path + "?VID=7"));
                Assert.Contains("1001", got);
                Assert.Contains("6001", got);
                Assert.Contains("收1-2-301物业服务费", got);
                // The export may write the amount with extra decimals, so only its leading digits
                // are compared.
                Assert.Contains(got, c => c.StartsWith("1234.56"));
                // The entry query must filter on VID 7, which shows that the page took the voucher
                // id from the query string.
                Assert.Contains(web.SqlLog(), l => l.Contains("Proc_UFVoucher_Entry_Filter") && l.Contains("VID = 7"));
            }
        }

        [Fact]
        public Task UFVoucherJdExportWritesAWorkbookOfTheSeededEntries() =>
            AssertExportOfVoucher7("/UFVoucher/VoucherFeesDailyJDCre.aspx", SpreadsheetCells);

        [Fact]
        public Task UFVoucherNewJdsExportWritesAWorkbookOfTheSeededEntries() =>
            AssertExportOfVoucher7("/UFVoucherNew/VoucherFeesDailyJDSCre.aspx", WorkbookCells);

        [Fact]
        public Task UFVoucherCommJdwExportWritesAWorkbookOfTheSeededEntries() =>
            AssertExportOfVoucher7("/UFVoucherComm/VoucherFeesDailyCustJDWCre.aspx", SpreadsheetCells);

        [Fact]
        public Task UFVoucherCommNewU8ExportWritesTheSeededEntriesAsText() =>
            AssertExportOfVoucher7("/UFVoucherCommNew/VoucherFeesDailyCre.aspx", async r =>
                Encoding.GetEncoding("GB2312").GetString(await r.Content.ReadAsByteArrayAsync()).Split('\n').Skip(1).SelectMany(l => l.TrimEnd('\r').Split(',')).ToList());

        [Fact]
        public async Task UFJDYPushEntryExportWritesAWorkbookOfTheSeededRows()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                web.SetRules(new { match = "view_UFJDYVoucher_Entry_Filter", columns = new[] { "FBillNo", "Entry_ID:int", "FDate:datetime", "FSettleOrgID", "FRectUnit",
                    "FCustomerID", "F_Ora_ZTQY", "F_Ora_WYBH", "FPriceQty:decimal(18,2)", "F_Ora_SFXM", "F_Ora_YWLX", "F_Ora_HTBH", "CostName", "F_Ora_StartDate:datetime",
                    "F_Ora_EndDate:datetime", "FNoTaxAmount:decimal(18,2)", "FTaxRate:decimal(18,2)", "FTaxAmount:decimal(18,2)", "FAllAmount:decimal(18,2)" },
                    rows = new[] { new object[] { "AR-0007", 1, "2026-11-30", "ORG1", "ORG1", "C-张三", "阳光花园", "1-2-301", 1, "物业服务费", "收费", "", "物业服务费",
                        "2026-11-01", "2026-11-30", 1164.68, 6, 69.88, 1234.56 } } });
                var cells = await WorkbookCells(await web.Http.GetAsync(WebApp.Root + "/UFJDYVoucher/UFJDYPushEntryCre.aspx?VID=7&StatType=1"));
                Assert.Contains("AR-0007", cells);
                Assert.Contains("C-张三", cells);
                Assert.Contains(cells, c => c.StartsWith("1234.56"));
                Assert.Contains(web.SqlLog(), l => l.Contains("view_UFJDYVoucher_Entry_Filter") && l.Contains("VID = 7"));
            }
        }

        [Fact]
        public async Task UFLJTHNcPushEntryExportWritesAWorkbookOfTheSeededRows()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                web.SetRules(new { match = "view_FENLEREX_NCVoucher_PushEntry_Filter", columns = new[] { "Entry_ID:int", "MonAccountName", "PKAccountName",
                    "PKBalaTypeName", "PKRecprojectName", "RecLocalAmount:decimal(18,2)", "RoomSign" },
                    rows = new[] { new object[] { 1, "2026-11", "工商银行基本户", "微信支付", "物业服务费", 1234.56, "1-2-301" },
                                   new object[] { 2, "2026-11", "工商银行基本户", "现金", "停车费", 300, "1-2-302" } } });
                var cells = await WorkbookCells(await web.Http.GetAsync(WebApp.Root + "/UFLJTH_NCVoucher/FENLEREX_NCPushEntryCre.aspx?PushID=7"));
                Assert.Contains("1-2-301", cells);
                Assert.Contains("停车费", cells);
                Assert.Contains(cells, c => c.StartsWith("1234.56"));
                Assert.Contains(web.SqlLog(), l => l.Contains("view_FENLEREX_NCVoucher_PushEntry_Filter") && l.Contains("PushID = 7"));
            }
        }

        [Fact]
        public async Task RefundPushDetailShowsTheSignedInCompanysPushOnly()
        {
            // The corp rule answers corporation 1001's database details and the push head rule
            // answers a refund memo, so the memo appears only when the page runs the push query.
            var rules = new object[]
            {
                new { match = "Proc_System_Corp_Filter", columns = new[] { "CorpID:int", "DBServer", "DBName", "DBUser", "DBPwd" },
                    rows = new[] { new object[] { 1001, "127.0.0.1,14330", "HM", "sa", "sa" } } },
                new { match = "Proc_FENLEREX_NCVoucher_PushRefHead_Filter", columns = new[] { "BeginDate", "EndDate", "PushAmount", "PushDate", "PushMemo",
                    "ResultCodeName", "ResultMessage" }, rows = new[] { new object[] { "2026-11-01", "2026-11-30", "300.00", "2026-12-01", "十一月退款", "成功", "" } } },
            };
            const string path = "/UFLJTH_NCVoucher/FeesRefundEntryDetail.aspx?CorpID=1001&PushID=3";
            using (var web = new WebApp())
            {
                web.SetRules(rules);
                // Without a sign-in the page must not show the memo, even though the URL names
                // CorpID 1001.
                Assert.DoesNotContain("十一月退款", await web.Page(path));
                await web.SignIn(corpId: "1002");
                // Signed in to corporation 1002, the page must neither show the memo nor run the
                // push head query.
                Assert.DoesNotContain("十一月退款", await web.Page(path));
                Assert.DoesNotContain(web.SqlLog(), l => l.Contains("Proc_FENLEREX_NCVoucher_PushRefHead_Filter"));

                await web.SignIn(corpId: "1001");
                web.SetRules(rules);
                // Only after signing in to the corporation named in the URL does the memo appear.
                Assert.Contains("十一月退款", await web.Page(path));
            }
        }

        [Theory]
        [InlineData("/UFVoucher/VoucherFeesDailyJDKCre.aspx")]
        [InlineData("/UFVoucherComm/VoucherFeesDailyCustJDECre.aspx")]
        public async Task JdExportKeepsASummaryWithAnAmpersand(string path)
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                var json = new JavaScriptSerializer();
                // Round-tripping VoucherOf7 through JSON gives a copy whose summary holds an
                // ampersand, and the shared array stays unchanged for the other tests.
                web.SetRules((object[])json.DeserializeObject(json.Serialize(VoucherOf7).Replace("物业服务费", "水费&电费")));
                // The summary must come back with a plain ampersand, so the export has to escape
                // it for the XML to parse and the reader gets the unescaped text.
                Assert.Contains("收1-2-301水费&电费", await SpreadsheetCells(await web.Http.GetAsync(WebApp.Root + path + "?VID=7")));
            }
        }

        [Fact]
        public async Task AccSubjInputGivesARowWithoutARegionNoRegionOfTheRowBefore()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // Any region query answers 5 and any cost item query answers 31, so a row's region
                // number depends only on whether that row names a region.
                web.SetRules(new { match = "Proc_HSPR_Region_Filter", columns = new[] { "RegionSNum" }, rows = new[] { new object[] { "5" } } },
                    new { match = "Proc_HSPR_CorpCostItem_Filter", columns = new[] { "CorpCostID:bigint" }, rows = new[] { new object[] { 31 } } });
                var book = new XSSFWorkbook();
                var sheet = book.CreateSheet("Sheet1");
                // The first data row names a region and the second leaves it empty; both fill only
                // the region, fee and tax rate cells.
                var rows = new[] { new[] { "组团区域", "费用", "税率", "业务类型", "收费项目", "部门", "区域" }, new[] { "一区", "物业费", "6" }, new[] { "", "物业费", "6" } };
                for (int i = 0; i < rows.Length; i++)
                {
                    var row = sheet.CreateRow(i);
                    for (int j = 0; j < rows[i].Length; j++) row.CreateCell(j).SetCellValue(rows[i][j]);
                }
                var file = new MemoryStream();
                book.Write(file);

                const string path = "/UFJDYVoucher/UFJDYConfigSetAccSubjExcelInput.aspx";
                await web.PostBackFile(path, await web.Page(path), "btnImport", "file", "subjects.xlsx", file.ToArray());
                var inserts = web.SqlLog().Where(l => l.Contains("Proc_UFJDYVoucher_ConfigAccSubj_Insert")).ToList();
                Assert.Equal(2, inserts.Count);
                Assert.Contains("@numteamRegion=5", inserts[0]);
                // The second row must get 0, not the 5 found for the row above it.
                Assert.Contains("@numteamRegion=0", inserts[1]);
            }
        }
    }
}
