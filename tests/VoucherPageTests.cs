using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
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
                web.SetRules(new { match = "view_RALLETORVoucher_ConfigCust_Filter", columns = new[] { "管理项目:nvarchar", "客户名称:nvarchar", "房屋编号:nvarchar" },
                    rows = new[] { new object[] { "阳光花园", "张三", "1-2-301" }, new object[] { "阳光花园", "李四", "1-2-302" } } });
                var r = await web.Http.GetAsync(WebApp.Root + "/RALLETORVoucher/RALLETORConfigSetCustExcelCre.aspx");
                var sheet = WorkbookFactory.Create(new MemoryStream(await r.Content.ReadAsByteArrayAsync())).GetSheetAt(0);
                var cells = Enumerable.Range(0, sheet.LastRowNum + 1).Select(sheet.GetRow).Where(row => row != null)
                    .SelectMany(row => row.Cells).Select(c => c.ToString()).ToList();
                Assert.Contains("张三", cells);
                Assert.Contains("1-2-302", cells);
            }
        }

        [Fact]
        public async Task ProfitCenterInputSavesEachCompleteRowAndReportsTheIncompleteOne()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                var book = new XSSFWorkbook();
                var sheet = book.CreateSheet("Sheet1");
                var rows = new[] { new[] { "利润中心ID", "编码", "名称" }, new[] { "pc-1", "P001", "物业一部" }, new[] { "pc-2", "P002", "物业二部" }, new[] { "pc-3", "P003", "" } };
                for (int i = 0; i < rows.Length; i++)
                {
                    var row = sheet.CreateRow(i);
                    for (int j = 0; j < 3; j++) row.CreateCell(j).SetCellValue(rows[i][j]);
                }
                var file = new MemoryStream();
                book.Write(file);

                const string path = "/RALLETORVoucher/RALLETORProfitCenterExcelInput.aspx";
                var answer = await web.PostBackFile(path, await web.Page(path), "btnImport", "file", "centers.xlsx", file.ToArray());
                var inserts = web.SqlLog().Where(l => l.Contains("Proc_RALLETORVoucher_ProfitCenter_Insert")).ToList();
                Assert.Equal(2, inserts.Count);
                Assert.Contains("P001", inserts[0]);
                Assert.Contains("物业二部", inserts[1]);
                Assert.Contains("@CommID=1001001", inserts[1]);
                Assert.Contains("NAME不能为空", answer);
            }
        }
    }
}
