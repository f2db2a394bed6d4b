/*
 * Exports the entry lines of one push record to an Excel file on first load. The PushID from the
 * query string is converted to a number, and the matching lines are read from the push-entry view
 * in Entry_ID order. The table is then written into the PushEntry.xlsx template through
 * NPOIHelper.ExportByWeb, under a file name carrying today's date.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace M_Main.UFLJTH_NCVoucher
{
    /// <summary>
    /// FENLEREX_NCPushEntryCre 的摘要说明
    /// </summary>
    public class FENLEREX_NCPushEntryCre : Libraries.BasePage
    {
        protected HtmlForm form1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                string curDate = System.DateTime.Now.ToString("yyyyMMdd");
                string FileName = "PushEntry" + curDate + ".xlsx";
                string SerID = "";
                if (Request["PushID"] != null)
                {
                    SerID = Request["PushID"].ToString();
                }
                long iSerID = AppGlobal.StrToLong(SerID);
                #region 获取数据
                string strWhere = " and PushID = " + iSerID.ToString() + " ";
                // The static DbHelperSQL connection string is set to the login database before the
                // query runs. The query itself goes through a DbHelperSQLP instance built with the
                // same string.
                ELBELIA.DBUtility.DbHelperSQL.ConnectionString = LoginSQLConnStr;

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                strSql.Append("Entry_ID, ");
                strSql.Append("MonAccountName,");               
                strSql.Append("PKAccountName,");
                strSql.Append("PKBalaTypeName,");
                strSql.Append("PKRecprojectName,");
                strSql.Append("RecLocalAmount,");
                strSql.Append("RoomSign");
                strSql.Append(" FROM view_FENLEREX_NCVoucher_PushEntry_Filter where 1>0 ");
                strSql.Append(" and PushID = " + iSerID.ToString() + " ");
                strSql.Append(" Order by Entry_ID ");
                // Only the first table of the returned DataSet is used. Its columns come in the
                // order they are listed in the select.
                DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).Query(strSql.ToString()).Tables[0];
                #endregion
                
                //通过模版导出
                string URL = System.Web.HttpContext.Current.Server.MapPath("../UFLJTH_NCVoucher/templet/PushEntry.xlsx");

                string OType = "";
                if (Request["OType"] != null)
                {
                    OType = Request["OType"].ToString();
                }
                // An OType of "0" passes true as the last argument. Any other value, including a
                // missing OType, passes false. The remaining arguments are the same in both calls.
                if (OType == "0")
                {
                    global::Common.NPOIHelper.ExportByWeb(dt, URL, 3, FileName, this.LoginUserCode, true);//Excel导出
                }
                else
                {
                    global::Common.NPOIHelper.ExportByWeb(dt, URL, 3, FileName, this.LoginUserCode, false);//Excel导出
                }
            }
        }
    }
}
