/*
 * Maps long URLs to short redirect links stored in Tb_HSPR_ShortUrl, and back again. GetShortUrl
 * reuses the existing row for the same FullUrl or inserts one, then derives a code from the new
 * identity with SixtyTwoScale and stores the finished link. GetFullUrlById resolves an id back to
 * its full URL and counts the visit.
 */
using System;
using System.Data.SqlClient;
using Dapper;
using Common;
using System.Linq;
using System.Web;
using System.Data;
using BusinessRule;

namespace Libraries
{
    public class ShortUrl
    {
        private readonly string _connectionString;

        public ShortUrl()
        {
            _connectionString = new VelneRo().GetConnStr("1329");
        }

        /// <summary>
        /// 长连接转换成短连接
        /// </summary>
        /// <param name="fullUrl">完整链接</param>
        /// <returns></returns>
        public string GetShortUrl(string fullUrl)
        {
            // The short link is built on the scheme and authority of the current HTTP request, so
            // this needs a live HttpContext.
            string urlHost = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority);
            if (string.IsNullOrWhiteSpace(urlHost)) throw new Exception("生成短连接失败！");

            using (var conn = new SqlConnection(_connectionString))
            {
                var result = conn.Query<string>(@"SELECT ShortUrl FROM Tb_HSPR_ShortUrl WHERE FullUrl = @fullUrl", new { fullUrl }).FirstOrDefault();
                if (!string.IsNullOrWhiteSpace(result)) return result;
                // Dapper opens and closes a closed connection by itself for the lookup, so the
                // connection is opened explicitly here because BeginTransaction needs it open.
                if (conn.State == ConnectionState.Closed) conn.Open();
                var trans = conn.BeginTransaction();
                try
                {
                    // The insert, the identity fetch and the ShortUrl update share one
                    // transaction, so a failure rolls all of them back and leaves no row without a
                    // ShortUrl.
                    const string sql = "INSERT dbo.Tb_HSPR_ShortUrl (FullUrl) VALUES(@fullUrl);SELECT @@IDENTITY;";
                    var id = conn.ExecuteScalar<long>(sql, new { fullUrl }, trans);
                    if (id == 0) throw new Exception("生成短连接失败！");
                    var code = new SixtyTwoScale(id).ToString();
                    result = urlHost + "/redirect.html?" + code;
                    conn.Execute("UPDATE dbo.Tb_HSPR_ShortUrl SET ShortUrl = @shortUrl WHERE Id = @id", new { shortUrl = result, id }, trans);
                    trans.Commit();
                    return result;
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// 通过Url编码获取完整Url，并记录当前访问
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetFullUrlById(long id)
        {
            // Returns an empty string for an unknown id. Otherwise the Visits counter is
            // incremented before FullUrl is returned, and a null FullUrl also gives an empty
            // string.
            using (var conn = new SqlConnection(_connectionString))
            {
                var result = conn.Query("SELECT Id, FullUrl FROM Tb_HSPR_ShortUrl WHERE Id = @id", new { id }).FirstOrDefault();
                if (result == null) return string.Empty;
                conn.Execute("UPDATE dbo.Tb_HSPR_ShortUrl SET Visits = Visits + 1 WHERE Id = @id", new { id = result.Id });
                return result.FullUrl ?? string.Empty;
            }
        }
    }
}
