/*
 * Streams an income statistics spreadsheet named srtj plus today's yyyyMMdd date. The
 * LoginExcelSQL filter fragment, read from a newly constructed BasePage, is appended to a fixed
 * query on the income charge-rate view, and the first result table is exported under its aliased
 * Chinese column names. An empty fragment skips the query and writes nothing.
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
    public partial class IncomeSearchCre : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string strTime = DateTime.Now.ToString("yyyyMMdd");//自动生成文件名
            string strCusFileName = "srtj" + strTime + ".xlsx";
            int iCommID = AppGlobal.StrToInt(LoginCommID);
            string userCode = LoginUserCode;
            string Excel =new Libraries.BasePage().LoginExcelSQL;

            if (Excel == "")
            {
                
            }
            else
            {
                // Sets the static connection string of ELBELIA.DBUtility.DbHelperSQL, which all
                // code using that class shares; the query itself runs through a separate
                // DbHelperSQLP given the same string.
                ELBELIA.DBUtility.DbHelperSQL.ConnectionString = ContionString_Burst_Charge_Main;
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                strSql = new System.Text.StringBuilder();
                strSql.Append("select ");
                strSql.Append("OrganName as 区域名称, ");
                strSql.Append("CommName as 项目名称, ");
                strSql.Append("CostName as 费用项目, ");
                strSql.Append("总户数 as  收费总户数,");
                strSql.Append("当期户数 as  收费当期户数,");
                strSql.Append("历史户数 as  收费历史户数,");
                strSql.Append("实收后期户数 as  实收后期户数,");
                strSql.Append("收回往年金额 as 收回往年金额,");

                strSql.Append("收回本年前期金额 as 收回本年前期金额, ");
                strSql.Append("收回当期金额 as 收回当期金额, ");
                strSql.Append("实收后期金额 as 实收后期金额, ");

                strSql.Append("Total as 合计");
                // The 1>0 condition is always true, so the appended fragment can start with AND.
                strSql.Append("  FROM  view_HSPR_FeesIncomeChargeRate_Filter where 1>0 ");

                strSql.Append(Excel);

                DataTable dt = new DbHelperSQLP(ContionString_Burst_Charge_Main).Query(strSql.ToString()).Tables[0];
                NPOIHelper.ExportByWeb(dt, "收入统计", strCusFileName);
                dt.Dispose();
            }
        }
    }
}
