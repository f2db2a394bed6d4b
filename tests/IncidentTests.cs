using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>The incident settings handler (IncidentSet) reached through Service.ashx, against the SQL Server stand-in.</summary>
    [Collection("web")]
    public class IncidentTests
    {
        [Fact]
        public async Task AddLocationTakesItsIdFromTheLocationTable()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                web.SetRules(new { match = "Proc_HSPR_IncidentLocation_GetMaxID", columns = new[] { "MaxID:bigint" }, rows = new[] { new object[] { 41 } } },
                    new { match = "Proc_HSPR_IncidentObject_GetMaxID", columns = new[] { "MaxID:bigint" }, rows = new[] { new object[] { 7 } } });

                var added = await web.Handler("IncidentSet", "addLocation", new Dictionary<string, string>
                {
                    ["LocationName"] = "东门岗亭", ["LocationNum"] = "3", ["RegionalID"] = "12",
                });
                Assert.Equal("true", added);
                var insert = web.SqlLog().Single(l => l.Contains("Proc_HSPR_IncidentLocation_Insert"));
                Assert.Contains("@LocationID=41", insert);
                Assert.Contains("东门岗亭", insert);
            }
        }
    }
}
