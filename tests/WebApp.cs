using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using Xunit;

namespace Tests
{
    [CollectionDefinition("web")]
    public class WebCollection { }

    /// <summary>
    /// Test-side helper for the web application that start.sh serves (WEB_URL, default http://127.0.0.1:8080): a client
    /// with its own session, the seed rules of the SQL Server stand-in that start.sh runs (run/rules.json) and its log (run/sql.log).
    /// </summary>
    public sealed class WebApp : IDisposable
    {
        public static readonly string Root = Environment.GetEnvironmentVariable("WEB_URL") ?? "http://127.0.0.1:8080";
        static readonly string RulesPath = Environment.GetEnvironmentVariable("SQL_RULES") ?? Repo.Path_("run", "rules.json");
        static readonly string LogPath = Repo.Path_("run", "sql.log");

        public readonly HttpClient Http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false });
        readonly long _logStart = File.Exists(LogPath) ? new FileInfo(LogPath).Length : 0;

        /// <summary>The sign-in stand-in: puts the Login* values into this client's session.</summary>
        public async Task SignIn(string corpId = "1001", string commId = "1001001", string userCode = "admin")
        {
            var r = await Http.GetAsync($"{Root}/SignIn.aspx?CorpID={corpId}&CommID={commId}&UserCode={userCode}&UserName={userCode}");
            Assert.True(r.IsSuccessStatusCode, "SignIn.aspx: " + r.StatusCode);
        }

        public void SetRules(params object[] rules) => SqlStub.WriteRules(RulesPath, new JavaScriptSerializer().Serialize(rules));

        /// <summary>Service.ashx?Class=..&amp;Command=.. with the fields posted as a form.</summary>
        public async Task<string> Handler(string className, string command, IDictionary<string, string> fields)
        {
            var r = await Http.PostAsync($"{Root}/Service.ashx?Class={className}&Command={command}", new FormUrlEncodedContent(fields));
            return await r.Content.ReadAsStringAsync();
        }

        public async Task<string> Page(string path)
        {
            var r = await Http.GetAsync(Root + path);
            var html = await r.Content.ReadAsStringAsync();
            Assert.True(r.IsSuccessStatusCode, path + ": " + r.StatusCode + "\n" + html);
            return html;
        }

        /// <summary>The postback that a control of the page raises (__doPostBack(target, argument)), with the page's inputs as served and the given fields.</summary>
        public Task<string> PostBack(string path, string html, string target, string argument, IDictionary<string, string> fields)
        {
            var form = PageInputs(html, target, argument);
            foreach (var f in fields) form[f.Key] = f.Value;
            return Send(path, new FormUrlEncodedContent(form));
        }

        /// <summary>The same postback sent as multipart/form-data with one file in the named input.</summary>
        public Task<string> PostBackFile(string path, string html, string target, string fileInput, string fileName, byte[] file)
        {
            var form = new MultipartFormDataContent();
            foreach (var f in PageInputs(html, target, "")) form.Add(new StringContent(f.Value), f.Key);
            form.Add(new ByteArrayContent(file), fileInput, fileName);
            return Send(path, form);
        }

        static Dictionary<string, string> PageInputs(string html, string target, string argument)
        {
            var form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(html, "<input[^>]*>"))
            {
                if (Regex.IsMatch(m.Value, "type=\"(button|submit|checkbox|radio|image|file)\"")) continue;
                var name = Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value;
                if (name != "") form[name] = WebUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value);
            }
            form["__EVENTTARGET"] = target;
            form["__EVENTARGUMENT"] = argument;
            return form;
        }

        async Task<string> Send(string path, HttpContent content)
        {
            var r = await Http.PostAsync(Root + path, content);
            var answer = await r.Content.ReadAsStringAsync();
            Assert.True(r.IsSuccessStatusCode, path + ": " + r.StatusCode + "\n" + answer);
            return answer;
        }

        /// <summary>The lines that the SQL Server stand-in logged since this client was made.</summary>
        public string[] SqlLog() => LogLines(LogPath, _logStart);

        /// <summary>The lines of a log file from the given byte offset on.</summary>
        public static string[] LogLines(string path, long start)
        {
            using (var s = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                s.Seek(start, SeekOrigin.Begin);
                return new StreamReader(s).ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        public void Dispose()
        {
            SetRules();
            Http.Dispose();
        }
    }
}
