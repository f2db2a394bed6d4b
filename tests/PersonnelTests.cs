using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>The personnel handler (CSPerson) reached through Service.ashx after the sign-in stand-in, against the SQL Server stand-in.</summary>
    [Collection("web")]
    public class PersonnelTests
    {
        [Fact]
        public async Task NightDutySaveReplacesOnlyTheDutiesOfTheSavedMonth()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                await web.Handler("CSPerson", "SaveShiftOndutyList", new Dictionary<string, string>
                {
                    ["Year"] = "2024", ["Month"] = "3", ["SortDepCode"] = "0101", ["OndutyPersonListID"] = "p-0001", ["OndutyDetails"] = "夜班,5",
                });
                var delete = web.SqlLog().Single(l => l.Contains("delete Tb_Pm_ShiftOnduty"));
                Assert.Contains("PersonID='p-0001'", delete);
                Assert.Contains("YEAR(OndutyDate)='2024'", delete);
                Assert.Contains("MONTH(OndutyDate)='3'", delete);
                Assert.Contains("2024-3-5", web.SqlLog().Single(l => l.Contains("insert into Tb_Pm_ShiftOnduty")));
            }
        }

        [Fact]
        public async Task MonthlyAttendanceImportReplacesTheMonthInOneTransaction()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                Assert.Equal("true", await web.Handler("CSPerson", "GetKqhzcxImportData", new Dictionary<string, string> { ["KqYear"] = "2024", ["KqMonth"] = "3" }));
                var log = web.SqlLog();
                Assert.Contains(log, l => l.Contains("Delete Tb_Pm_PersonCheckWorkMonthStatistics"));
                Assert.Contains(log, l => l.Contains("insert into Tb_Pm_PersonCheckWorkMonthStatistics"));
                Assert.Contains(log, l => l.Contains("COMMIT"));
            }
        }

        [Fact]
        public async Task ZKEcoPersonSyncStoresTheChangedNameOfABoundPerson()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                web.SetRules(
                    new { match = "proc_tb_pm_GetZKEeuserinfo", columns = new[] { "pin:nvarchar", "name:nvarchar", "gender:nvarchar", "pager:nvarchar", "syspass:nvarchar", "deptnumbe:nvarchar" },
                        rows = new[] { new object[] { "1001", "李四", "M", "13800000001", "", "01" } } },
                    new { match = "from Tb_Pm_Person_ZKEcoPersonSync", columns = new[] { "ZKEPin:nvarchar", "ZKEName:nvarchar", "ZKEGender:nvarchar", "ZKEPager:nvarchar", "ZKESyspass:nvarchar", "ZKEDeptnumbe:nvarchar", "ERPPersonID:nvarchar" },
                        rows = new[] { new object[] { "1001", "李三", "M", "13800000001", "", "01", "p-0001" } } });
                await web.Handler("CSPerson", "ZKEcoPersonSync", new Dictionary<string, string> { ["deptnumber"] = "", ["pin"] = "" });
                var update = web.SqlLog().Single(l => l.Contains("update Tb_Pm_Person_ZKEcoPersonSync"));
                Assert.Contains("ZKEName = '李四'", update);
                Assert.Matches("ZKEDeptnumbe = '01'\\s+where", update);
            }
        }
    }
}
