using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>Saves whose table models (010_ELBELIA Model) are filled from the request by column name, through Service.ashx or the page's postback.</summary>
    [Collection("web")]
    public class ModelSaveTests
    {
        [Fact]
        public async Task UserSaveWritesTheNameEmployeeCodeAndDepartment()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                web.SetRules(new { match = "Proc_Sys_User_GetMaxNum", columns = new[] { "UserCode:nvarchar" }, rows = new[] { new object[] { "U0042" } } });
                var fields = new Dictionary<string, string>
                {
                    ["OpType"] = "add", ["UserCode"] = "", ["LoginCode"] = "zhangsan", ["OldLoginCode"] = "", ["EmployeeCode"] = "E-7731", ["OldEmployeeCode"] = "",
                    ["LoginPwd"] = "pw1", ["UserName"] = "张三", ["DepCode"] = "DEP-09", ["MobileTel"] = "13800001111", ["CommIDs"] = "1001001", ["UserRoleList"] = "[]",
                };
                Assert.Equal("U0042", await web.Handler("User", "SaveUser", fields));
                var insert = web.SqlLog().Single(l => l.Contains("INSERT INTO [Tb_Sys_User]"));
                foreach (var value in new[] { "U0042", "张三", "E-7731", "DEP-09", "13800001111", "zhangsan" })
                    Assert.Contains(value, insert);
            }
        }

        [Fact]
        public async Task LetterInsertWritesItsContent()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                web.SetRules(new { match = "INSERT INTO [Tb_HSPR_LettersInfo]", rowcount = 1 });
                var fields = new Dictionary<string, string>
                {
                    ["LettersID"] = "", ["LetterType"] = "律师函", ["LetterNo"] = "LX-2026-08", ["CustID"] = "5501", ["RoomID"] = "6601",
                    ["LetterReason"] = "欠费", ["Contents"] = "请于十日内缴清物业费",
                };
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
                const string path = "/Renting/Contract/Register/Edit.aspx?OpType=add&CommID=1001001";
                var html = await web.Page(path);
                await web.PostBack(path, html, "BtnSaveAndClose", "", new Dictionary<string, string>
                {
                    ["ContractSign"] = "ZL-2026-015", ["ContractName"] = "一层商铺租赁合同", ["ContractBeginTime"] = "2026-01-01", ["GuaranteeAmount"] = "",
                });
                var insert = web.SqlLog().Single(l => l.Contains("Insert Into Tb_Renting_Contract("));
                foreach (var value in new[] { "'ZL-2026-015'", "'一层商铺租赁合同'", "'2026-01-01 00:00:00'", "'1001001'" })
                    Assert.Contains(value, insert);
                Assert.DoesNotContain("[GuaranteeAmount]", insert);
            }
        }
    }
}
