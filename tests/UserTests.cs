/*
 * Checks the User handler through WebApp: GetUserCode against a seeded user row and against an
 * empty rule set, and an edit through SaveUser against the SQL it logs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>The user handler (Libraries User) reached through Service.ashx after the sign-in stand-in, against the SQL Server stand-in.</summary>
    [Collection("web")]
    public class UserTests
    {
        [Fact]
        public async Task GetUserCodeAnswersTheCodeOfAStoredUserAndNotItsPassword()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The seeded row also carries a password, so the exact answer shows that only the
                // user code comes back.
                web.SetRules(new { match = "FROM [Tb_Sys_User]", columns = new[] { "UserCode:nvarchar", "LoginCode:nvarchar", "PassWord:nvarchar" },
                    rows = new[] { new object[] { "U0009", "lisi", "pw-7731" } } });
                Assert.Equal("U0009", await web.Handler("User", "GetUserCode", new Dictionary<string, string> { ["UserCode"] = "U0009" }));

                // With no rules, the lookup for U0010 finds no row and the handler must answer an
                // empty string.
                web.SetRules();
                Assert.Equal("", await web.Handler("User", "GetUserCode", new Dictionary<string, string> { ["UserCode"] = "U0010" }));
            }
        }

        [Fact]
        public async Task EditingAUserWhoKeepsThePasswordSavesTheEditsAndCommunities()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // Login code, employee code and password all equal their old values, the case in
                // which no edit history should be written.
                var fields = new Dictionary<string, string>
                {
                    ["OpType"] = "edit", ["UserCode"] = "U0009", ["LoginCode"] = "lisi", ["OldLoginCode"] = "lisi", ["EmployeeCode"] = "E-7731", ["OldEmployeeCode"] = "E-7731",
                    ["PassWord"] = "pw-7731", ["LoginPwd"] = "pw-7731", ["UserName"] = "李四", ["DepCode"] = "DEP-03", ["CommIDs"] = "1001001,1001002", ["UserRoleList"] = "[]",
                };
                // A successful edit answers the saved user's code.
                Assert.Equal("U0009", await web.Handler("User", "SaveUser", fields));
                var update = web.SqlLog().Single(l => l.Contains("UPDATE [Tb_Sys_User]"));
                foreach (var value in new[] { "@UserCode='U0009'", "李四", "DEP-03", "pw-7731" })
                    Assert.Contains(value, update);
                // The community ids reach F_Split as one comma list, so a single statement inserts
                // both communities.
                Assert.Contains("F_Split('1001001,1001002'", web.SqlLog().Single(l => l.Contains("insert into Tb_Sys_UserCommunity")));
                Assert.DoesNotContain(web.SqlLog(), l => l.Contains("Tb_Sys_UserEditHistory"));
            }
        }
    }
}
