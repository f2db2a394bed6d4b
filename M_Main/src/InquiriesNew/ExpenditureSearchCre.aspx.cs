/*
 * Streams an expenditure statistics spreadsheet named ZCTJ plus today's yyyyMMdd date. A filter
 * fragment read from LoginExcelSQL is appended to a fixed query on the expenditure view, and the
 * first result table is exported and then disposed. When the fragment is empty, nothing is queried
 * or written.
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
using Libraries;

namespace M_Main.InquiriesNew
{
    public partial class ExpenditureSearchCre : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string strTime = DateTime.Now.ToString("yyyyMMdd");//自动生成文件名
            string strCusFileName = "ZCTJ" + strTime + ".xlsx";
            int iCommID = AppGlobal.StrToInt(LoginCommID);
            string userCode = LoginUserCode;
            string  Excel =new Libraries.BasePage().LoginExcelSQL;

            

            if (Excel == "")
            {
                
            }
            else
            {
                // Sets the static, process-wide connection string on BusinessRule.DbHelperSQL; the
                // query below builds its own DbHelperSQLP with the same string.
                BusinessRule.DbHelperSQL.ConnectionString = ContionString_Burst_Charge_Main;
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                strSql = new System.Text.StringBuilder();
                strSql.Append("select ");
                strSql.Append("CostName as 费项, ");
                strSql.Append("总户数 as  收费总户数,");
                strSql.Append("退款金额 as  退款金额,");

                strSql.Append("预存退款金额 as  预存退款金额,");

                strSql.Append("RefundAllAmount as 退款总金额");
                // The always-true 1>0 condition lets the appended fragment begin directly with
                // AND, and the aliases above become the result table's column names.
                strSql.Append("  FROM  view_FeesExpenditureStatic_Filter where 1>0 ");

                strSql.Append(Excel);

                DataTable dt = new DbHelperSQLP(ContionString_Burst_Charge_Main).Query(strSql.ToString()).Tables[0];
                NPOIHelper.ExportByWeb(dt, "支出统计", strCusFileName);
                dt.Dispose();
            }
        }
    }
}
