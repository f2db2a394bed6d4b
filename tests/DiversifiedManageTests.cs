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

        [Fact]
        public async Task ContractDeleteAndThePointOverlapCheckPassThePostedValuesAsParameters()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                await web.Handler("DiversifiedManage", "DelContract", new Dictionary<string, string> { ["idList"] = "c-1" });
                var delete = web.SqlLog().Single(l => l.Contains("UPDATE Tb_DivfManage_Contract SET IsDelete=1"));
                Assert.Contains("AND ContractID =@idList;", delete);
                Assert.Contains("@idList='c-1'", delete);

                web.SetRules(new { match = "FROM dbo.Tb_DivfManage_ContractPoint t", columns = new[] { "ContractPointID:nvarchar" }, rows = new[] { new object[] { "p-1" } } });
                var point = "[{\"ContractPointID\":\"p-1\",\"ContractPointNumber\":\"A-01\",\"PointBeginTime\":\"2024-01-01\",\"PointEndTime\":\"2024-12-31\"}]";
                var answer = await web.Handler("DiversifiedManage", "ValidateContractPoint", new Dictionary<string, string> { ["ContractID"] = "c-2", ["PointData"] = point });
                Assert.Contains("A-01", answer);
                var check = web.SqlLog().Single(l => l.Contains("FROM dbo.Tb_DivfManage_ContractPoint t"));
                foreach (var value in new[] { "@ContractPointID='p-1'", "@ContractID='c-2'", "@PointBeginTime='2024-01-01'", "@PointEndTime='2024-12-31'" })
                    Assert.Contains(value, check);
            }
        }
    }
}
