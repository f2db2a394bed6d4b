/*
 * Exports the operating ageing detail list as an .xlsx download. It takes the stored Excel filter
 * from a new Libraries.BasePage and appends it to a fixed query on the report view. It then runs
 * the query on the report connection and passes the table to NPOIHelper.ExportByWeb with a dated
 * file name.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;
using ELBELIA.DBUtility;
using BusinessRule;
using Libraries;




namespace M_Main.StatisReport
{
    public partial class OperateAgeingDetailReportToExcel : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string nowdate = DateTime.Now.ToString("yyyyMMdd");
            string fileName = "yyzlmx" + nowdate + ".xlsx";
            int CommID = AppGlobal.StrToInt(LoginCommID);
            string UserCode = LoginUserCode;
            string strWhere = new Libraries.BasePage().LoginExcelSQL;
            // With no stored filter, the handler ends without running a query or producing a file.
            if (strWhere == "")
            {
                return;
            }
            BusinessRule.DbHelperSQL.ConnectionString = LoginSQLRpConnStr;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append("RoomSign as 房屋名称, ");
            strSql.Append("CustName as  业主名称,");
            strSql.Append("BuildArea as  面积,");
            strSql.Append("UserName as  客服管家,");
            // The period columns are built from year numbers: FeesDueDate 2019 with YearPeriod 3
            // gives 2019-01-01 to (2019+3-1) 2021-12-31.
            strSql.Append("convert(nvarchar(10),FeesDueDate)+'-01-01' as 欠费期间从,");
            strSql.Append("convert(nvarchar(10),FeesDueDate+YearPeriod-1)+'-12-31' as 到,");
            strSql.Append("DealAmount as 合计金额");
            strSql.Append("  FROM  PMS_Rts.dbo.View_HSPR_OperateAgeingReportRoom_Filter where 1>0 ");
            // The condition 1>0 is always true, so the appended filter text follows an already
            // valid WHERE clause.
            strSql.Append(strWhere + " order by CommID");

            ELBELIA.DBUtility.DbHelperSQLP pageMyCommunityWaterList = new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLRpConnStr);

            DataTable oDataTable = pageMyCommunityWaterList.Query(strSql.ToString()).Tables[0];
            NPOIHelper.ExportByWeb(oDataTable, "运营账龄报表明细", fileName);
            oDataTable.Dispose();
        }
    }
}
