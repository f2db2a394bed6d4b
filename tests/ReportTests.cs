/*
 * Runs ReportSuper report classes against a SqlStub seeded from a JSON rules file and checks the
 * text cells of the .xls workbook each one writes. RunReport builds a throwaway application folder
 * holding copies of the templates. It passes the stub's connection string and fixed login values
 * through an Attribute XML, creates the report by class name through reflection and calls
 * GetReportData. It then finds the written file by name and returns the string cells of its first
 * sheet, which the tests search.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Tests
{
    /// <summary>ReportSuper: each report, loaded by class name as the report host does, writes its workbook from the seeded rows.</summary>
    public class ReportTests
    {
        static List<string> RunReport(string reportClass, string seedFile, string rules = null)
        {
            using (var sql = new SqlStub())
            {
                // Explicit rules text takes precedence over the seed file, so seedFile may be null
                // when rules is given.
                sql.SetRules(rules ?? File.ReadAllText(Repo.Path_("ReportSuper", "example", seedFile)));
                var app = Path.Combine(Path.GetTempPath(), "report-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Path.Combine(app, "Template"));
                foreach (var t in Directory.GetFiles(Repo.Path_("ReportSuper", "Template")))
                    File.Copy(t, Path.Combine(app, "Template", Path.GetFileName(t)));
                var attribute = new XElement("Attribute",
                    new XElement("LoginSQLConnStr", sql.ConnectionString), new XElement("LoginCommID", "7"), new XElement("LoginCorpID", "1"),
                    new XElement("LoginCorpRegionCode", "01"), new XElement("LoginUserCode", "admin"), new XElement("LoginUserName", "admin"),
                    new XElement("ApplicationPath", app + Path.DirectorySeparatorChar), new XElement("IncidentID", "5"), new XElement("LoginImgLogo1", ""));

                // GetType with throwOnError true makes a misspelled class name fail here with a
                // type-load error instead of a failed cast on null.
                var report = (ReportSuper.Report)Activator.CreateInstance(typeof(ReportSuper.Report).Assembly.GetType("ReportSuper." + reportClass, true));
                var ds = new DataSet(); ds.Tables.Add(new DataTable());
                string file = report.GetReportData(ds, attribute.ToString());

                // The returned name is matched by file name anywhere under the application folder;
                // Single fails if the report wrote no such file or more than one.
                var path = Directory.GetFiles(app, Path.GetFileName(file), SearchOption.AllDirectories).Single();
                using (var s = File.OpenRead(path))
                {
                    var sheet = new HSSFWorkbook(s).GetSheetAt(0);
                    var cells = new List<string>();
                    // LastRowNum is the last row index, hence the <=. Rows that were never created
                    // come back null and are skipped, and only string cells are kept, so numeric
                    // cells are never seen by the tests.
                    for (int r = 0; r <= sheet.LastRowNum; r++)
                        if (sheet.GetRow(r) != null)
                            cells.AddRange(sheet.GetRow(r).Cells.Where(c => c.CellType == CellType.String).Select(c => c.StringCellValue));
                    return cells;
                }
            }
        }

        // an incident with coordination entries takes layout B (报事协调单B), which lists the entries
        [Theory]
        [InlineData("Report报事派工协调单1207", true)]
        [InlineData("Report报事派工协调单1813", true)]
        [InlineData("Report报事派工协调单1922", true)]
        public void CoordinationReportHoldsTheIncidentInLayoutB(string reportClass, bool listsEntries)
        {
            var cells = RunReport(reportClass, "seed-coordinate.json");
            Assert.Contains(cells, c => c.Contains("厨房水管漏水"));
            Assert.Contains("协调记录", cells);
            Assert.Equal(listsEntries, cells.Contains("联系楼上住户") && cells.Contains("关闭总阀后维修"));
        }

        [Fact]
        public void DispatchReportHoldsTheIncidentAndItsMaterials()
        {
            var cells = RunReport("Report报事派工协调单1953", "seed-dispatch.json");
            Assert.Contains(cells, c => c.Contains("厨房水管漏水"));
            Assert.Contains(cells, c => c.Contains("水管") && !c.Contains("漏水"));
            Assert.Contains(cells, c => c.Contains("维修服务费"));
        }

        // a coordination entry holding an ampersand is listed as written
        [Theory]
        [InlineData("Report报事派工协调单1813")]
        [InlineData("Report报事派工协调单1953")]
        public void CoordinationEntryWithAmpersandIsListed(string reportClass)
        {
            // Changes one seeded coordination entry so it contains an ampersand, and hands the
            // altered text in directly with a null seed file.
            var rules = File.ReadAllText(Repo.Path_("ReportSuper", "example", "seed-coordinate.json")).Replace("关闭总阀后维修", "关闭总阀&更换三通");
            Assert.Contains("关闭总阀&更换三通", RunReport(reportClass, null, rules));
        }
    }
}
