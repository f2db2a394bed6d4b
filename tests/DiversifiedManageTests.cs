using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>The diversified management handlers (DivfManage_*) reached through Service.ashx after the sign-in stand-in, against the SQL Server stand-in.</summary>
    [Collection("web")]
    public class DiversifiedManageTests
    {
        [Fact]
        public async Task DeletingTwoPointsChecksTheUseOfBoth()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                web.SetRules(new { match = "DECLARE @Count", columns = new[] { "Count:int" }, rows = new[] { new object[] { 0 } } });
                await web.Handler("DivfManage_Point", "Del", new Dictionary<string, string> { ["idList"] = "p-1,p-2" });
                Assert.Contains("ContractPointID IN ('p-1','p-2')", web.SqlLog().Single(l => l.Contains("DECLARE @Count")));
            }
        }
    }
}
