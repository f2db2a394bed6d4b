using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>The patrol and equipment handlers (CpComPatrols, CsEquipment) reached through Service.ashx after the sign-in stand-in, against the SQL Server stand-in.</summary>
    [Collection("web")]
    public class PatrolTests
    {
        [Fact]
        public async Task ProjectPointSaveReportsAFailureWhenItsCheckItemsCannotBeWritten()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The point is saved and its check item rebuilt; no seed rule gives the bulk copy the columns of Tb_CP_PointObject, so writing it fails.
                web.SetRules(new { match = "Proc_Tb_CP_Point_ADD", rowcount = 1 },
                    new { match = "Proc_Tb_CP_SysPointObject_Filter", columns = new[] { "SysObjId:nvarchar" }, rows = new[] { new object[] { "so-1" } } },
                    new { match = "FROM Tb_CP_PointObject WHERE  1<>1", columns = new[] { "ObjId:nvarchar", "SysObjId:nvarchar", "SysPointId:nvarchar", "AddUserId:nvarchar", "AddTime:nvarchar", "PointId:nvarchar", "CommId:nvarchar", "IsDelete:int" } });
                var fields = new Dictionary<string, string> { ["ID"] = "", ["CommId"] = "1001001", ["Sort"] = "3", ["SysPointId"] = "sp-1", ["EqSpaceId"] = "", ["PointName"] = "一号楼大堂" };
                var answer = await web.Handler("CpComPatrols", "SaveProjectPoint", fields);
                Assert.Contains(web.SqlLog(), l => l.Contains("DELETE Tb_CP_PointObject"));
                Assert.StartsWith("{\"result\":false", answer);
            }
        }

        [Fact]
        public async Task TaskExecutionIsAllowedOnlyToAUserWhoseWholeCodeIsInTheTasksStoredUserList()
        {
            // The task's stored user list; li is only the start of lisa.
            var rules = new object[] { new { match = "FROM View_Tb_CP_TaskPlanMaintenance", columns = new[] { "TaskUserCode:nvarchar", "TaskRoleCode:nvarchar" }, rows = new[] { new object[] { "lisa,wang", "" } } } };
            using (var web = new WebApp())
            {
                await web.SignIn(userCode: "li");
                web.SetRules(rules);
                Assert.Equal("false", await web.Handler("CpComPatrols", "CheckIsJurisdiction", new Dictionary<string, string> { ["TaskId"] = "t-1", ["CommId"] = "1001001", ["TaskUserCode"] = "lisa,wang" }));
                // A task row that the client loaded before the task went to lisa and wang still names li.
                Assert.Equal("false", await web.Handler("CpComPatrols", "CheckIsJurisdiction", new Dictionary<string, string> { ["TaskId"] = "t-1", ["CommId"] = "1001001", ["TaskUserCode"] = "li" }));
                Assert.All(web.SqlLog().Where(l => l.Contains("View_Tb_CP_TaskPlanMaintenance")), l => Assert.Contains("@TaskId='t-1'", l));
            }
            using (var web = new WebApp())
            {
                await web.SignIn(userCode: "wang");
                web.SetRules(rules);
                Assert.Equal("true", await web.Handler("CpComPatrols", "CheckIsJurisdiction", new Dictionary<string, string> { ["TaskId"] = "t-1", ["CommId"] = "1001001", ["TaskUserCode"] = "lisa,wang" }));
            }
        }

        [Fact]
        public async Task AStoppedMaintenancePlanWhoseSpaceHasNoRowIsEnabled()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The plan is stopped; no Tb_Eq_Space row answers for its space.
                web.SetRules(new { match = "SELECT IsEnable FROM Tb_Eq_Plan_Maintenance", columns = new[] { "IsEnable:int" }, rows = new[] { new object[] { 0 } } });
                Assert.Equal("", await web.Handler("CsEquipment", "EnablePlan_Maintenance", new Dictionary<string, string> { ["Ids"] = "p-1" }));
                Assert.Contains(web.SqlLog(), l => l.Contains("UPDATE dbo.Tb_Eq_Plan_Maintenance SET OperationTime=GETDATE(),OperationUserId='admin',IsEnable=1-ISNULL(IsEnable,0) WHERE CHARINDEX(Id,'p-1')>0"));
            }
        }

        [Fact]
        public async Task EquipmentFileDeleteReportsTheErrorWhenTheDatabaseCannotBeReached()
        {
            using (var web = new WebApp())
            {
                var conn = "Data Source=127.0.0.1,9;Initial Catalog=Stub;User ID=sa;Password=stub;Connect Timeout=2";
                await web.Page("/SignIn.aspx?CorpID=1001&CommID=1001001&UserCode=admin&LoginSQLConnStr=" + System.Uri.EscapeDataString(conn));
                Assert.NotEqual("true", await web.Handler("CsEquipment", "DelEquipmentFile", new Dictionary<string, string> { ["Id"] = "f-1" }));
            }
        }
    }
}
