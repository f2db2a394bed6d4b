/*
 * Saves module grants for two roles and checks the delete and the bulk-copied rows in the SQL log.
 * The Tb_Sys_RolePope rule gives only column names and no rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>Libraries' writes through SqlBulkCopy (BatchOperate.InsertSingleTable), reached through M_Main's Service.ashx.</summary>
    [Collection("web")]
    public class BulkCopyTests
    {
        [Fact]
        public async Task ModuleGrantReplacesTheRolesNodesAndBulkCopiesTheTickedOnes()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                web.SetRules(new { match = "Tb_Sys_RolePope", columns = new[] { "RoleCode:nvarchar", "PNodeCode:nvarchar", "Functions:nvarchar" } });
                // Each "|"-separated triple is role, node and tick: R01/0101 and R02/0109 are
                // ticked, R01/0102 is not.
                var json = await web.Handler("Empower_Module", "Save", new Dictionary<string, string> { ["ListRoleData"] = "R01,0101,1|R01,0102,0|R02,0109,1" });

                Assert.Contains("\"result\":true", json);
                var log = web.SqlLog();
                Assert.Contains(log, l => l.StartsWith("BATCH DELETE FROM Tb_Sys_RolePope") && l.Contains("(RoleCode = 'R01' and PNodeCode = '0102')"));
                // Only the ticked pairs reach the bulk copy, each with Functions '01', in the
                // order they were sent, while the unticked pair appears in the delete condition.
                Assert.Equal(new[]
                {
                    "BULK Tb_Sys_RolePope RoleCode='R01', PNodeCode='0101', Functions='01'",
                    "BULK Tb_Sys_RolePope RoleCode='R02', PNodeCode='0109', Functions='01'",
                }, log.Where(l => l.StartsWith("BULK ")));
            }
        }
    }
}
