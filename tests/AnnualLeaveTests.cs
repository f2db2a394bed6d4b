/*
 * Drives annual-leave generation through the web handler with SQL rules seeded per test, then
 * checks the SQL it logged. Config, YearCount and Person build rule objects: match picks the query
 * a rule answers, columns are "name:type" pairs, and each row lists values in that order.
 * Generation builds the handler's form fields. The "web" xUnit collection keeps these tests from
 * running in parallel with the other web tests.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>The annual leave handler (AnnualLeaveSet) reached through Service.ashx, against the SQL Server stand-in.</summary>
    [Collection("web")]
    public class AnnualLeaveTests
    {
        static object Config() => new { match = "FROM [Tb_Pm_Config]", columns = new[] { "TimeMode:nvarchar", "AnnualLeaveMode:nvarchar", "AnnualProduceMode:int" },
            rows = new[] { new object[] { "0", "1", 0 } } };

        static object YearCount(int n) => new { match = "select COUNT(*) from Tb_Pm_AnnualLeave", columns = new[] { "n:int" }, rows = new[] { new object[] { n } } };

        /// <summary>
        /// The one hire date fills ENTRYDATE, FORMALDATE and WorkStartDate alike, so every date
        /// column agrees.
        /// </summary>
        static object Person(string entryDate) => new { match = "FROM Tb_Pm_PersonList as p",
            columns = new[] { "Id:nvarchar", "ENTRYDATE:datetime", "FORMALDATE:datetime", "WorkStartDate:datetime", "DepCode:nvarchar", "SocialSecurityNum:int", "SocialSecurityDate:datetime" },
            rows = new[] { new object[] { "p-0229", entryDate, entryDate, entryDate, "0101", 0, null } } };

        static Dictionary<string, string> Generation(string setDate) => new Dictionary<string, string> { ["SetDate"] = setDate, ["GenerationType"] = "Role" };

        [Fact]
        public async Task GenerationForANonLeapYearGivesLeaveToAPersonHiredOnTheTwentyNinthOfFebruary()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The hire date 2024-02-29 has no matching day in 2025, which is not a leap year,
                // and the set date is 2025-12-31; the handler is still expected to insert a row
                // for p-0229.
                web.SetRules(Config(), YearCount(0), Person("2024-02-29"));

                Assert.Equal("1", await web.Handler("AnnualLeaveSet", "AnnualLeaveGeneration", Generation("2025-12-31")));
                var insert = web.SqlLog().Single(l => l.Contains("INSERT INTO [Tb_Pm_AnnualLeave]"));
                Assert.Contains("p-0229", insert);
            }
        }

        [Fact]
        public async Task GenerationWithUnapprovedRowsOfTheYearKeepsTheHireDateFilterForEveryone()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // No person rule is seeded here, since only the person query's text is checked;
                // YearCount(3) makes the year's count nonzero.
                web.SetRules(Config(), YearCount(3));

                await web.Handler("AnnualLeaveSet", "AnnualLeaveGeneration", Generation("2025-12-31"));
                var query = web.SqlLog().Single(l => l.Contains("FROM Tb_Pm_PersonList as p"));
                Assert.Contains("p.ENTRYDATE <= '", query);
                // The hire-date literal must be closed without an "or Tb_Pm_AnnualLeave.PersonId"
                // clause following it.
                Assert.DoesNotMatch(@"'\s*or Tb_Pm_AnnualLeave\.PersonId", query);
            }
        }
    }
}
