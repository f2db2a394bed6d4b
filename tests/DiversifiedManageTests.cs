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

        [Fact]
        public async Task DeletingTwoSignUnitsMarksBoth()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                await web.Handler("DiversifiedManage", "DelSignUnit", new Dictionary<string, string> { ["idList"] = "u-1,u-2" });
                var delete = web.SqlLog().Single(l => l.Contains("UPDATE Tb_DivfManage_ContractSignUnitSet"));
                Assert.Contains("ID IN (SELECT ColName FROM dbo.funSplitTabel(@idList, ','))", delete);
                Assert.Contains("@idList='u-1,u-2'", delete);
            }
        }

        [Fact]
        public async Task ListFiltersKeepThePostedValuesAsLiterals()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                var page = new Dictionary<string, string> { ["page"] = "1", ["rows"] = "10" };
                await web.Handler("DiversifiedManage", "GetContractList", new Dictionary<string, string>(page) { ["DutyDepCode"] = "O'Brien" });
                await web.Handler("DiversifiedManage", "GetContractSearchList", new Dictionary<string, string>(page) { ["CommID"] = "1001,1002" });
                await web.Handler("DiversifiedManage", "ContractSelPoint_GetSelected", new Dictionary<string, string> { ["PointIDs"] = "p-1,O'Brien" });
                await web.Handler("DiversifiedManage", "OtherFeesSearch", new Dictionary<string, string>(page) { ["CommID"] = "1001", ["CustID"] = "O'Brien" });
                await web.Handler("DiversifiedManage", "GetContractCustomerList", new Dictionary<string, string>(page) { ["LiveType"] = "Owner" });
                await web.Handler("DiversifiedManage", "GetContractCustomerList", new Dictionary<string, string>(page) { ["LiveType"] = "2" });
                var lists = web.SqlLog().Where(l => l.Contains("Proc_System_TurnPage")).ToArray();
                Assert.Equal(5, lists.Length);
                Assert.Contains("ISNULL(DutyDepCode,'')='O''Brien'", lists[0]);
                Assert.Contains("CommID IN (SELECT ColName FROM dbo.funSplitTabel ('1001,1002', ','))", lists[1]);
                Assert.Contains("funSplitTabel ('p-1,O''Brien', ',')", lists[2]);
                Assert.Contains("CustID= 'O''Brien'", lists[3]);
                Assert.Contains("AND LiveType2=2", lists[4]);

                await web.Handler("DiversifiedManage", "ContractGetCustomerRoomSigns", new Dictionary<string, string> { ["CustID"] = "12" });
                Assert.Contains("@SQLEx='  AND CustID='12' AND", web.SqlLog().Single(l => l.Contains("Proc_HSPR_CustomerLive_AllFilter")));
            }
        }

        [Fact]
        public async Task WorkFlowCustomerAndFieldLookupsPassThePostedValuesAsParameters()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                await web.Handler("DiversifiedManage", "GetContractWorkFlow", new Dictionary<string, string> { ["ContractType"] = "t-1" });
                await web.Handler("DiversifiedManage", "GetCustomerDetailInformation", new Dictionary<string, string> { ["CustID"] = "12", ["CommID"] = "1001" });
                await web.Handler("DiversifiedManage", "GetContractTypeFieldSetDetail", new Dictionary<string, string> { ["ContractType"] = "t-1" });
                var log = web.SqlLog();
                var flow = log.Single(l => l.Contains("FROM Tb_DivfManage_ContractAuditSet"));
                Assert.Contains("CHARINDEX(@ContractType,ContractType )", flow);
                Assert.Contains("@ContractType='t-1'", flow);
                var customer = log.Single(l => l.Contains("FROM view_HSPR_Customer_LiveFilter"));
                Assert.Contains("CommID=@CommID AND CustID=@CustID", customer);
                Assert.Contains("@CustID='12'", customer);
                var fields = log.Single(l => l.Contains("View_Tb_DivfManage_ContractFieldSetDetailFilter"));
                Assert.Contains("ContractTypeID=@ContractType", fields);
                Assert.Contains("@ContractType='t-1'", fields);
            }
        }
    }
}
