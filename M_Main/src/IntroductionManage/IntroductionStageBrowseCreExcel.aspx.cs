/*
 * Exports project stages to a spreadsheet on the first request. It selects eight aliased columns
 * from the stage filter view, loads them into a DataTable through the login connection, and hands
 * the table to NPOIHelper.ExportByWeb with a sheet title and a date-stamped .xlsx name.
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
    public class IntroductionStageBrowseCreExcel : Libraries.BasePage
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
                // The file name is the prefix, then today's date as yyyyMMdd digits, then .xlsx.
                string file_name = "qjxmfq" + aaa + ".xlsx";
                DataTable dt = new DataTable();

                #region  定义SQL语句
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                strSql.Append("select ");
                strSql.Append("RegionName as 区域名称, ");
                strSql.Append("CommName as 项目名称, ");
                strSql.Append("StageName as 分期名称, ");
                strSql.Append("EstimateDate as 预计交付日期, ");
                strSql.Append("CommState as 项目状态, ");
                strSql.Append("SumBuildingNumber as 总楼栋数, ");
                strSql.Append("HouseholdNumber as 总房屋数, ");
                strSql.Append("ArchitectureArea as 总建筑面积 ");
                // Unlike the project export, no LoginExcelSQL fragment and no ORDER BY are added
                // here. Every row of the view is exported, in whatever order the database returns
                // them.
                strSql.Append(" FROM  view_HSPR_IntroductionStage_Filter where 1>0 ");
                #endregion

                dt = new DbHelperSQLP(LoginSQLConnStr).Query(strSql.ToString()).Tables[0];
                global::Common.NPOIHelper.ExportByWeb(dt, "前介项目分期", file_name);

                #endregion

            }
        }

        #endregion
    }
}
