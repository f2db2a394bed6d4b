/*
 * On first load, selects every column and row of the send-letter statement table through the login
 * connection. It streams the result as a spreadsheet named kffhbb plus today's yyyyMMdd date.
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
    public partial class SendLetterStatementCreExcel : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string strTime = DateTime.Now.ToString("yyyyMMdd");
                string strCusFileName = "kffhbb" + strTime + ".xlsx";


                DataTable dt = new DataTable();
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                // With select *, the sheet's columns follow the table's own column names and
                // order, so schema changes alter the export.
                strSql.Append("select *");

                strSql.Append(" FROM  Tb_HSPR_SendLetterStatement where 1>0 ");
                dt = new DbHelperSQLP(LoginSQLConnStr).Query(strSql.ToString()).Tables[0];
                NPOIHelper.ExportByWeb(dt, "客户发函报表", strCusFileName);
            }
        }
    }
}
