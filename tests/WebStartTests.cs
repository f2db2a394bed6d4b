/*
 * Checks the running web application at WebApp.Root in two ways. The login test reads redirects
 * with a plain client that does not follow them. The page test signs in through WebApp so pages
 * get a session, then fetches each .aspx under M_Main/src that the project file does not remove
 * from compilation.
 */
using System;
using System.IO;
using System.Linq;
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
                // The pattern accepts the id and value attributes in either order.
                Assert.Matches("id=\"CorpId\"[^>]*value=\"7\"|value=\"7\"[^>]*id=\"CorpId\"", page);

                var redirect = await http.GetAsync(Root + "/frame/login1970.aspx?corpid=1829");
                Assert.Equal(HttpStatusCode.Found, redirect.StatusCode);
                // EndsWith lets the check pass whether Location is relative or absolute.
                Assert.EndsWith("Login1829.aspx?CorpID=1829", redirect.Headers.Location.ToString());
            }
        }

        /// <summary>Every page of M_Main in the build is served with its markup and class: none answers with the host's parser or compilation error.</summary>
        [Fact]
        public async Task EveryPageParsesAndFindsItsClass()
        {
            var src = Repo.Path_("M_Main", "src");
            // Each Compile Remove entry becomes a site path: src/a/b.aspx.cs gives /a/b.aspx,
            // which matches the URL built below.
            var outOfBuild = System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(Repo.Path_("M_Main", "M_Main.csproj")), "Compile Remove=\"src/([^\"]+)\\.cs\"")
                .Cast<System.Text.RegularExpressions.Match>().Select(m => "/" + m.Groups[1].Value).ToList();
            using (var web = new WebApp())
            {
                await web.SignIn();
                var broken = new System.Collections.Generic.List<string>();
                foreach (var path in Directory.GetFiles(src, "*.aspx", SearchOption.AllDirectories).OrderBy(p => p))
                {
                    // A file path src\a\b.aspx becomes /a/b.aspx.
                    var url = path.Substring(src.Length).Replace('\\', '/');
                    if (outOfBuild.Contains(url)) continue;
                    var html = await (await web.Http.GetAsync(Root + url)).Content.ReadAsStringAsync();
                    // The status code is not checked, only these error markers. Broken pages are
                    // gathered so one assertion lists them all.
                    if (html.Contains("<title>Parser Error") || html.Contains("<title>Compilation Error") || html.Contains("ParseException"))
                        broken.Add(url);
                }
                Assert.Empty(broken);
            }
        }
    }
}
