using System.Collections.Generic;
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
                web.SetRules(new { match = "FROM [Tb_Sys_User]", columns = new[] { "UserCode:nvarchar", "LoginCode:nvarchar", "PassWord:nvarchar" },
                    rows = new[] { new object[] { "U0009", "lisi", "pw-7731" } } });
                Assert.Equal("U0009", await web.Handler("User", "GetUserCode", new Dictionary<string, string> { ["UserCode"] = "U0009" }));

                web.SetRules();
                Assert.Equal("", await web.Handler("User", "GetUserCode", new Dictionary<string, string> { ["UserCode"] = "U0010" }));
            }
        }
    }
}
