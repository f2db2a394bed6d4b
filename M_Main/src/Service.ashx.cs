/*
 * A new handler instance serves each request and has session access. The query string is read
 * before the form, so a form field overrides a query field of the same name: ?id=1 with form id=2
 * gives id "2".
 */
using System.Data;
using System.Web;
using System.Web.SessionState;

namespace M_Main
{
    /// <summary>
    /// 处理类的入口：Service.ashx?Class=&lt;处理类&gt;&amp;Command=&lt;操作&gt;。
    /// 其余的表单与查询字段组成 DataTable 的一行（列名即字段名），交给 Libraries.PubContext.Operate，其返回写回请求方。
    /// </summary>
    public class Service : IHttpHandler, IRequiresSessionState
    {
        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            HttpRequest request = context.Request;
            // The request indexer also searches cookies and server variables, and gives null when
            // Class or Command is absent.
            string className = request["Class"];
            string command = request["Command"];

            DataTable data = new DataTable();
            DataRow row = data.NewRow();
            data.Rows.Add(row);
            AddFields(data, request.QueryString);
            AddFields(data, request.Form);

            string result = Libraries.PubContext.Operate(className, command, data);

            context.Response.ContentType = "text/plain";
            context.Response.Charset = "utf-8";
            context.Response.Write(result);
        }

        /// <summary>
        /// 字段加为列并写入那一行；同名字段以后到的（表单）为准
        /// </summary>
        private static void AddFields(DataTable data, System.Collections.Specialized.NameValueCollection fields)
        {
            foreach (string key in fields.AllKeys)
            {
                // Keys can be null for value-only query parts; Class and Command stay out of the
                // row because they are passed to Operate separately.
                if (string.IsNullOrEmpty(key) || key == "Class" || key == "Command") continue;
                if (!data.Columns.Contains(key)) data.Columns.Add(key, typeof(string));
                data.Rows[0][key] = fields[key];
            }
        }
    }
}
