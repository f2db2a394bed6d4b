/*
 * Builds RDAHSPRHousehold parameter sets and runs them through DataAccess on SqlStub's connection,
 * checking the logged procedure calls and, for the filter, the rows it returns. Each test opens
 * its own SqlStub and the class joins no collection.
 */
using System.Data;
using System.Linq;
using DBComTables.House;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.House;
using Xunit;

namespace Tests
{
    /// <summary>RuleDataAchieve's parameter sets run through KernelDev.DataAccess against the SQL Server stand-in.</summary>
    public class DataAccessTests
    {
        [Fact]
        public void RdaInsertSendsItsProcedureWithTheEntityValues()
        {
            using (var sql = new SqlStub())
            {
                var rda = new RDAHSPRHousehold();
                rda.Item.HoldID = 42; rda.Item.CommID = 7; rda.Item.Name = "张三"; rda.Item.Sex = "男";
                // DbParamtersEnum.Insert yields a Proc_HSPR_Household_Insert call with each set
                // entity value as a named parameter.
                new DataAccess(sql.ConnectionString).Excute(rda.SQLParamters(DbParamtersEnum.Insert));

                var call = sql.LogLines().Single(l => l.Contains("Proc_HSPR_Household_Insert"));
                Assert.Contains("@HoldID=42", call);
                Assert.Contains("@CommID=7", call);
                Assert.Contains("张三", call);
                // The insert call carries no @SQLEx condition string.
                Assert.DoesNotContain("@SQLEx", call);
            }
        }

        [Fact]
        public void RdaFilterSendsOnlyItsConditionAndReturnsTheSeededRows()
        {
            using (var sql = new SqlStub())
            {
                sql.SetRules(new { match = "Proc_HSPR_Household_Filter", columns = new[] { "HoldID:bigint", "Name:nvarchar" },
                    rows = new[] { new object[] { 42, "张三" }, new object[] { 43, "李四" } } });
                var rda = new RDAHSPRHousehold();
                rda.Item.HoldID = 42; rda.Item.CommID = 7;
                // Both seeded rows are expected back although only HoldID 42 is given, so the test
                // checks the sent condition separately from the rows.
                DataTable rows = new DataAccess(sql.ConnectionString).DataTable(rda.SQLParamters(DbParamtersEnum.Filter));

                Assert.Equal(new[] { "张三", "李四" }, rows.Rows.Cast<DataRow>().Select(r => (string)r["Name"]));
                var call = sql.LogLines().Single(l => l.Contains("Proc_HSPR_Household_Filter"));
                Assert.Contains("@SQLEx=' And HoldID='42''", call);
                // Although CommID is set to 7, the filter sends only HoldID, folded into @SQLEx as
                // " And HoldID='42'", and no @CommID parameter.
                Assert.DoesNotContain("@CommID", call);
            }
        }
    }
}
