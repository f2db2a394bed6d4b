/*
 * On first load, builds a select over view_RALLETORVoucher_ConfigCust_Filter that returns project,
 * customer, room and mapped code and name columns under Chinese aliases. It appends the where
 * fragment held in LoginExcelSQL and sorts by ConfigID. The query runs through DbHelperSQLP, and
 * the first result table is handed to NPOIHelper.ExportByWeb with an .xlsx file name. Postbacks do
 * nothing.
 */
using DBComTables;
using DBComTables.House;
using DBComTables.Sys;
using ELBELIA.DBUtility;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using Comm;

namespace M_Main.RALLETORVoucher
{
    public class RALLETORConfigSetCustExcelCre : Libraries.BasePage
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The date part is eight digits (year, month, day), so every export on the same
                // day gets the same file name.
                string time = System.DateTime.Now.ToString("yyyyMMdd");
                string excelname = "ksdasz" + time + ".xlsx";
                string where = LoginExcelSQL;

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                strSql.Append("CommName as 管理项目 , ");
                strSql.Append("CustName as 客户名称, ");
                strSql.Append("RoomSign as 房屋编号 , ");
                strSql.Append("UFCustCode as 客商编码 , ");
                strSql.Append("UFCustName as 客商名称, ");
                strSql.Append("UFRoomCode as 房屋编码, ");
                strSql.Append("UFRoomSign as 房屋名称, ");
                strSql.Append("CustTypeName as 客商类别, ");
                strSql.Append("UFCorpName as 公司, ");
                strSql.Append("OperateTime as 操作时间 ");
                // The condition 1>0 is always true. An appended fragment that starts with "and"
                // therefore forms valid SQL, and an empty fragment returns every row of the view.
                strSql.Append(" from view_RALLETORVoucher_ConfigCust_Filter where 1>0 ");
                strSql.Append(where);
                strSql.Append(" ORDER BY ConfigID");

                DbHelperSQLP p = new DbHelperSQLP(LoginSQLConnStr);
                // Only Tables[0] of the returned DataSet is exported.
                DataTable temp1 = p.Query(strSql.ToString()).Tables[0];
                global::Common.NPOIHelper.ExportByWeb(temp1, "客商档案设置导出", excelname, LoginUserCode, false);
            }
        }
    }
}
