/*
 * Drives saves for several tables through a WebApp host and checks the SQL statements it logs.
 * Each test signs in, sets database rules that answer the statements it expects, and sends posted
 * fields either to a handler action or as a page postback. It then reads the SQL log and asserts
 * three things: the posted values, session values such as the community id, and generated ids all
 * reach the written row. Rules must be set before the call they answer, and the log is read only
 * after the call returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>Saves whose table models (ELBELIA Model) are filled from the request by column name, through Service.ashx or the page's postback.</summary>
    [Collection("web")]
    public class ModelSaveTests
    {
        [Fact]
        public async Task UserSaveWritesTheNameEmployeeCodeAndDepartment()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The max-number procedure is answered with one row holding U0042. The save is
                // expected to take that value as the new user's code.
                web.SetRules(new { match = "Proc_Sys_User_GetMaxNum", columns = new[] { "UserCode:nvarchar" }, rows = new[] { new object[] { "U0042" } } });
                var fields = new Dictionary<string, string>
                {
                    ["OpType"] = "add", ["UserCode"] = "", ["LoginCode"] = "zhangsan", ["OldLoginCode"] = "", ["EmployeeCode"] = "E-7731", ["OldEmployeeCode"] = "",
                    ["LoginPwd"] = "pw1", ["UserName"] = "张三", ["DepCode"] = "DEP-09", ["MobileTel"] = "13800001111", ["CommIDs"] = "1001001", ["UserRoleList"] = "[]",
                };
                // UserCode is posted empty on an add, so the code returned must be the one read
                // from the max-number row.
                Assert.Equal("U0042", await web.Handler("User", "SaveUser", fields));
                // Single fails if the user row was written twice or not at all, so this also
                // checks that only one insert happens.
                var insert = web.SqlLog().Single(l => l.Contains("INSERT INTO [Tb_Sys_User]"));
                // Each posted field, plus the generated code, must appear somewhere in that one
                // insert.
                foreach (var value in new[] { "U0042", "张三", "E-7731", "DEP-09", "13800001111", "zhangsan" })
                    Assert.Contains(value, insert);
            }
        }

        [Fact]
        public async Task LetterInsertWritesItsContent()
        {
            using (var web = new WebApp())
            {
                // No CommID field is posted. The community id given at sign-in is still expected
                // as the insert's @CommID.
                await web.SignIn(commId: "1001001");
                // The insert is answered as touching one row, and the success reply below is
                // asserted with that answer in place.
                web.SetRules(new { match = "INSERT INTO [Tb_HSPR_LettersInfo]", rowcount = 1 });
                var fields = new Dictionary<string, string>
                {
                    ["LettersID"] = "", ["LetterType"] = "律师函", ["LetterNo"] = "LX-2026-08", ["CustID"] = "5501", ["RoomID"] = "6601",
                    ["LetterReason"] = "欠费", ["Contents"] = "请于十日内缴清物业费",
                };
                // An empty LettersID goes down the insert path.
                Assert.Equal("true|保存成功", await web.Handler("LettersInfo", "Insert", fields));
                var insert = web.SqlLog().Single(l => l.Contains("INSERT INTO [Tb_HSPR_LettersInfo]"));
                foreach (var value in new[] { "请于十日内缴清物业费", "LX-2026-08", "5501", "6601", "欠费", "@CommID=1001001" })
                    Assert.Contains(value, insert);
            }
        }

        [Fact]
        public async Task RentingContractRegisterWritesTheSignAndName()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // The same path, with OpType=add, serves both the page fetch and the postback.
                const string path = "/Renting/Contract/Register/Edit.aspx?OpType=add&CommID=1001001";
                // The page is fetched first because the postback needs its returned form state.
                var html = await web.Page(path);
                // Posting through BtnSaveAndClose triggers the save. GuaranteeAmount is posted
                // blank so the test can check how an empty field is handled.
                await web.PostBack(path, html, "BtnSaveAndClose", "", new Dictionary<string, string>
                {
                    ["ContractSign"] = "ZL-2026-015", ["ContractName"] = "一层商铺租赁合同", ["ContractBeginTime"] = "2026-01-01", ["GuaranteeAmount"] = "",
                });
                var insert = web.SqlLog().Single(l => l.Contains("Insert Into Tb_Renting_Contract("));
                // Values are asserted as quoted literals, and the posted date as a midnight
                // datetime. The session's community id is quoted too.
                foreach (var value in new[] { "'ZL-2026-015'", "'一层商铺租赁合同'", "'2026-01-01 00:00:00'", "'1001001'" })
                    Assert.Contains(value, insert);
                // A blank numeric field must leave its column out of the insert altogether, not
                // send an empty value.
                Assert.DoesNotContain("[GuaranteeAmount]", insert);
            }
        }

        [Fact]
        public async Task OverAccountSettingInsertsANewOneUnderAFreshIdAndUpdatesThePostedOne()
        {
            using (var web = new WebApp())
            {
                // Signs in through the sign-in page's query string. That sign-in also sets the
                // OrganCode the insert is expected to carry.
                await web.Page("/SignIn.aspx?CorpID=1001&CommID=1001001&UserCode=admin&UserName=admin&OrganCode=0102");
                // The rule matches the bracketed table name, so it answers both the insert and the
                // later update.
                web.SetRules(new { match = "[Tb_HSPR_FinanceOverAccountsSetInfo]", rowcount = 1 });
                var fields = new Dictionary<string, string> { ["ID"] = "", ["OverAccountYear"] = "2024", ["OverAccountMonth"] = "6", ["OverAccountSetDate"] = "2024-06-30", ["IsEffect"] = "1" };
                // With ID blank, the Insert action must add a row.
                Assert.Equal("true|保存成功", await web.Handler("FinanceOverAccountsSetInfo", "Insert", fields));
                // Posting an ID to the same Insert action turns the second save into an update of
                // that row.
                fields["ID"] = "6b1f3c2e-0d4a-4f7e-9a51-2c8e5d7f9012";
                fields["IsEffect"] = "0";
                Assert.Equal("true|保存成功", await web.Handler("FinanceOverAccountsSetInfo", "Insert", fields));

                var log = web.SqlLog().Where(l => l.Contains("[Tb_HSPR_FinanceOverAccountsSetInfo]")).ToArray();
                Assert.Equal(2, log.Length);
                Assert.Contains("INSERT INTO", log[0]);
                // The blank posted ID must be replaced by a newly made 36-character id.
                Assert.Matches("@ID='[0-9a-f-]{36}'", log[0]);
                Assert.DoesNotContain("00000000-0000-0000-0000-000000000000", log[0]);
                foreach (var value in new[] { "@CommID=1001001", "@OrganCode='0102'", "@OverAccountYear=2024", "@OverAccountMonth=6", "2024-06-30", "@IsEffect=1" })
                    Assert.Contains(value, log[0]);
                // The second statement updates by the posted ID and carries the changed IsEffect
                // of 0.
                Assert.Contains("WHERE [ID]=@ID", log[1]);
                foreach (var value in new[] { "@ID='6b1f3c2e-0d4a-4f7e-9a51-2c8e5d7f9012'", "@OverAccountYear=2024", "@OverAccountMonth=6", "2024-06-30", "@IsEffect=0" })
                    Assert.Contains(value, log[1]);
            }
        }

        [Fact]
        public async Task UserRoleSaveAddsAndUpdatesTheRowAndDeleteRemovesThePostedOne()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // Every write to the role table is answered as touching one row.
                web.SetRules(new { match = "[Tb_Sys_UserRole]", rowcount = 1 });
                const string code = "3f2504e0-4f89-11d3-9a0c-0305e82c3301";
                // A blank UserRoleCode inserts. The next call, given a code, updates that row, and
                // DelUserRole then removes it.
                Assert.Equal("true", await web.Handler("User", "SaveUserRole", new Dictionary<string, string> { ["UserRoleCode"] = "", ["UserCode"] = "U0009", ["RoleCode"] = "0001" }));
                Assert.Equal("true", await web.Handler("User", "SaveUserRole", new Dictionary<string, string> { ["UserRoleCode"] = code, ["UserCode"] = "U0009", ["RoleCode"] = "0002" }));
                Assert.Equal("true", await web.Handler("User", "DelUserRole", new Dictionary<string, string> { ["UserRoleCode"] = code }));

                // Reads of the table are filtered out, leaving only the three writes in call
                // order.
                var log = web.SqlLog().Where(l => l.Contains("[Tb_Sys_UserRole]") && !l.Contains("SELECT")).ToArray();
                Assert.Equal(3, log.Length);
                Assert.Contains("INSERT INTO", log[0]);
                Assert.Matches("@UserRoleCode='[0-9a-f-]{36}'", log[0]);
                Assert.DoesNotContain("00000000-0000-0000-0000-000000000000", log[0]);
                // The assertion needs RoleCode and UserCode adjacent, in this order, in the logged
                // parameters.
                Assert.Contains("@RoleCode='0001', @UserCode='U0009'", log[0]);
                Assert.Contains("UPDATE", log[1]);
                Assert.Contains("@RoleCode='0002', @UserCode='U0009'", log[1]);
                // The update targets the posted code rather than a fresh one.
                Assert.Contains("@UserRoleCode='" + code + "'", log[1]);
                Assert.Contains("DELETE FROM [Tb_Sys_UserRole] WHERE [UserRoleCode]=@UserRoleCode", log[2]);
                Assert.Contains("@UserRoleCode='" + code + "'", log[2]);
            }
        }

        [Fact]
        public async Task ProjectStateUpdateKeepsItsCreator()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // Answers the update as one affected row.
                web.SetRules(new { match = "Update Tb_HSPR_ProjectStateSeeting", rowcount = 1 });
                // Posting an existing ID makes Save take the update path.
                await web.Handler("ProjectStateSeeting", "Save", new Dictionary<string, string> { ["ID"] = "ps-1", ["ParentID"] = "0", ["Sort"] = "2" });
                var update = web.SqlLog().Single(l => l.Contains("Update Tb_HSPR_ProjectStateSeeting"));
                // The update stamps the signed-in user as UpdateUserCode.
                Assert.Contains("[UpdateUserCode]='admin'", update);
                Assert.Contains("Where [ID]='ps-1'", update);
                // AddUserCode must stay out of the update, so the row's creator is left as it was.
                Assert.DoesNotContain("[AddUserCode]", update);
            }
        }
    }
}
