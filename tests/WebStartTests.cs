using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>The web application as README's start.sh serves it (WEB_URL, default http://127.0.0.1:8080).</summary>
    [Collection("web")]
    public class WebStartTests
    {
        static readonly string Root = WebApp.Root;

        [Fact]
        public async Task LoginPageKeepsCorpIdAndSendsCorp1829ToItsOwnPage()
        {
            using (var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }))
            {
                var page = await http.GetStringAsync(Root + "/frame/login1970.aspx?corpid=7");
                Assert.Matches("id=\"CorpId\"[^>]*value=\"7\"|value=\"7\"[^>]*id=\"CorpId\"", page);

                var redirect = await http.GetAsync(Root + "/frame/login1970.aspx?corpid=1829");
                Assert.Equal(HttpStatusCode.Found, redirect.StatusCode);
                Assert.EndsWith("Login1829.aspx?CorpID=1829", redirect.Headers.Location.ToString());
            }
        }
    }
}
