/*
 * Exports introduction projects to a spreadsheet on the first request. It builds a SELECT over the
 * introduction filter view, runs it through the login connection and passes the resulting
 * DataTable to NPOIHelper.ExportByWeb with a sheet title and a date-stamped .xlsx name. The base
 * page supplies the connection string and an optional extra filter fragment, and the rows are
 * sorted newest first by FoundDate.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ELBELIA.Common;
using ELBELIA.DBUtility;

namespace M_Main.IntroductionManage
{
    public class IntroductionBrowseCreExecl : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        #region Excel
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                #region  EXCEL

                //文件名
                string aaa = DateTime.Now.ToString("yyyyMMdd");
                // The file name is the fixed prefix, then today's date as eight yyyyMMdd digits,
                // then .xlsx.
                string file_name = "qjxm" + aaa + ".xlsx";
                DataTable dt = new DataTable();

                #region  定义SQL语句
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                strSql.Append("select ");
                strSql.Append("CommName as 项目名称, ");
                strSql.Append("RegionName as 区域名称, ");
                strSql.Append("UserName as 创建人, ");
                strSql.Append("经纬度, ");
                strSql.Append("FoundDate as 创建时间 ");
                // The always-true 1>0 gives the WHERE clause a base, so any LoginExcelSQL text is
                // appended after it as is. One column is selected under its own name, with no
                // alias.
                strSql.Append(" FROM  view_HSPR_Introduction_Filter where 1>0 ");
                if (LoginExcelSQL != "")
                {
                    strSql.Append(LoginExcelSQL);
                }
                strSql.Append(" order by FoundDate desc");
                #endregion

                dt = new DbHelperSQLP(LoginSQLConnStr).Query(strSql.ToString()).Tables[0];
                global::Common.NPOIHelper.ExportByWeb(dt, "前介项目", file_name);

                #endregion

            }
        }

        #endregion
    }
}
