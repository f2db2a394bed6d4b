/*
 * Sends the operating ageing report as an .xlsx download. It reads the login's stored filter and
 * finds the lowest and highest year period in this user's report rows. It then builds one count
 * column and one amount column per year, queries the report view with the filter, and passes the
 * table to NPOIHelper for export.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Libraries;
using System.Text;  
using System.Data;
using Common;
using ELBELIA.DBUtility;  

namespace M_Main.StatisReport
{
    /// <summary>
    /// 运营账龄报表导出
    /// </summary>
    public partial class OperateAgeingReportToExcel : BasePage
    {
        #region 页面加载事件 +protected void Page_Load(object sender, EventArgs e)
        /// <summary>
        /// 页面加载事件
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string fName1 = DateTime.Now.ToString("yyyyMMdd");
            string fName = "yyzl" + fName1 + ".xlsx";
            int LoginCommID = AppGlobal.StrToInt(base.LoginCommID);
            string LCode = LoginUserCode;
            string strWhere = new BasePage().LoginExcelSQL;
            // When there is no stored filter, nothing is queried and no file is sent.
            if (strWhere == "")
            {
                return;
            }
            // Sets the static connection string on BusinessRule.DbHelperSQL; the queries below
            // pass LoginSQLRpConnStr directly instead.
            BusinessRule.DbHelperSQL.ConnectionString = LoginSQLRpConnStr;
            StringBuilder strSql = new StringBuilder();
            string sqlm = "select MIN(YearPeriod)as Miny,MAX(YearPeriod) as Maxy from Tb_HSPR_OperateAgeingReportRoom where UserCode='" + LoginUserCode.ToString().Replace("'", "''") + "'";
            DataTable dtm = new DbHelperSQLP(LoginSQLRpConnStr).Query(sqlm).Tables[0];
            strSql.Append("select ");
            strSql.Append("OrganName as 区域, ");
            strSql.Append("CommName as  项目,");
            strSql.Append("BuildName as  楼宇,");
            strSql.Append("SumRoomCount as  总户数,");
            strSql.Append("SumBuildArea as 总面积,");
            int miny = 0, Maxy = 0;
            // The loop includes both ends. For example, Miny 2021 and Maxy 2023 add RoomCount and
            // YearPeriod columns for 2021, 2022 and 2023, six in all, each with a Chinese heading
            // that contains the year.
            miny = AppGlobal.StrToInt(dtm.Rows[0]["Miny"].ToString());
            Maxy = AppGlobal.StrToInt(dtm.Rows[0]["Maxy"].ToString());
            for (int i = miny; i <= Maxy; i++)
            {
                strSql.Append("RoomCount" + i + " as '" + i + "年期欠费户数',");
                strSql.Append("YearPeriod" + i + " as '" + i + "年期欠费金额',");
            }
            strSql.Append("RoomCount as 欠费户数合计,");
            strSql.Append("DealAmount as 欠费金额合计");
            strSql.Append("  FROM  PMS_Rts.dbo.View_HSPR_OperateAgeingReport_Filter where 1>0 ");
            // The stored filter is appended as it is after "where 1>0", so it can begin with an
            // and clause. Rows are ordered by CommID.
            strSql.Append(strWhere + " order by CommID");
            DataTable dt = new DbHelperSQLP(LoginSQLRpConnStr).Query(strSql.ToString()).Tables[0];
            NPOIHelper.ExportByWeb(dt, "运营账龄报表", fName);
            dt.Dispose();
        }
        #endregion
    }
}
