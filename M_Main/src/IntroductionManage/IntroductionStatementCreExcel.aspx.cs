/*
 * On first load, reads six fixed columns from every row of the introduction statement table
 * through the login connection. It streams them as a spreadsheet named qjxmbb plus today's
 * yyyyMMdd date.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;
using ELBELIA.DBUtility;

namespace M_Main.IntroductionManage
{
    public partial class IntroductionStatementCreExcel : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string strTime = DateTime.Now.ToString("yyyyMMdd");
                string strCusFileName = "qjxmbb" + strTime + ".xlsx";


                DataTable dt = new DataTable();
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                strSql.Append("select ");
                strSql.Append("区域名称, ");
                strSql.Append("项目数量, ");
                strSql.Append("分期数量, ");
                strSql.Append("楼栋数量, ");
                strSql.Append("房屋数量, ");
                strSql.Append("建筑面积 ");

                // No filter is appended after 1>0, so the export always holds the whole table.
                strSql.Append(" FROM  Tb_HSPR_IntroductionStatement where 1>0 ");
                // The DataTable created above is replaced here by the first table of the query
                // result.
                dt = new DbHelperSQLP(LoginSQLConnStr).Query(strSql.ToString()).Tables[0];
                NPOIHelper.ExportByWeb(dt, "前介项目报表", strCusFileName);
            }
        }
    }
}
