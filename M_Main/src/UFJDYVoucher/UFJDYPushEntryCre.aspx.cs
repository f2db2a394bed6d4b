/*
 * Sends an Excel file of voucher entry lines to the browser on the first request. The VID value
 * selects the voucher. StatType selects the column set and its template workbook, and OType
 * selects a flag passed to the export. The rows come from view_UFJDYVoucher_Entry_Filter in bill
 * and entry order and go, with the template path and a dated file name, to NPOIHelper.ExportByWeb.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Text;

using ELBELIA.DBUtility;

namespace M_Main.UFJDYVoucher
{
    public class UFJDYPushEntryCre : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                string strCurDate = DateTime.Now.ToString("yyyyMMdd");
                // The download name is "PushEntry", then the current day as the eight digits
                // yyyyMMdd, then ".xlsx".
                string strSaveFileName = "PushEntry" + strCurDate + ".xlsx";
                string strVID = "";
                if (Request["VID"] != null)
                {
                    strVID = Request["VID"].ToString();
                }
                // VID is turned into a number and later written into the SQL without quotes.
                long iiVID = AppGlobal.StrToLong(strVID);

                string strStatType = "";
                if (Request["StatType"] != null)
                {
                    strStatType = Request["StatType"].ToString();
                }
                string templetFileName = "PushEntry1.xlsx";
                //开始取数
                DbHelperSQL.ConnectionString = LoginSQLConnStr;
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // StatType "1" selects PushEntry1.xlsx and adds FNoTaxAmount, FTaxRate and
                // FTaxAmount. Any other value, a missing one included, selects PushEntry2.xlsx
                // with FAccountID and FAllAmount as the only amount column.
                if (strStatType == "1")//应收
                {
                    templetFileName = "PushEntry1.xlsx";
                    strSql.Append("FBillNo,");
                    strSql.Append("Entry_ID, ");
                    strSql.Append("FDate,");
                    strSql.Append("FSettleOrgID,");
                    strSql.Append("FRectUnit,");
                    strSql.Append("FCustomerID,");
                    strSql.Append("F_Ora_ZTQY,");
                    strSql.Append("F_Ora_WYBH,");
                    strSql.Append("FPriceQty,");
                    strSql.Append("F_Ora_SFXM,");
                    strSql.Append("F_Ora_YWLX,");
                    strSql.Append("F_Ora_HTBH,");
                    strSql.Append("CostName,");
                    strSql.Append("F_Ora_StartDate,");
                    strSql.Append("F_Ora_EndDate,");
                    strSql.Append("FNoTaxAmount,");
                    strSql.Append("FTaxRate,");
                    strSql.Append("FTaxAmount,");
                    strSql.Append("FAllAmount");
                }
                else
                {
                    templetFileName = "PushEntry2.xlsx";
                    strSql.Append("FBillNo,");
                    strSql.Append("Entry_ID, ");
                    strSql.Append("FDate,");
                    strSql.Append("FSettleOrgID,");
                    strSql.Append("FAccountID,");
                    strSql.Append("FRectUnit,");
                    strSql.Append("FCustomerID,");
                    strSql.Append("F_Ora_ZTQY,");
                    strSql.Append("F_Ora_WYBH,");
                    strSql.Append("FPriceQty,");
                    strSql.Append("F_Ora_SFXM,");
                    strSql.Append("F_Ora_YWLX,");
                    strSql.Append("F_Ora_HTBH,");
                    strSql.Append("CostName,");
                    strSql.Append("F_Ora_StartDate,");
                    strSql.Append("F_Ora_EndDate,");
                    strSql.Append("FAllAmount");
                }

                // The always-true 1>0 lets every following condition begin with "and".
                strSql.Append(" FROM view_UFJDYVoucher_Entry_Filter where 1>0 ");
                strSql.Append(" and VID = " + iiVID.ToString() + " ");
                // Sorting by FBillNo, then Entry_ID, keeps each bill's lines together and in entry
                // order.
                strSql.Append(" Order by FBillNo,Entry_ID ");

                // Only the first table of the returned DataSet is exported.
                DataTable exportData = new DbHelperSQLP(LoginSQLConnStr).Query(strSql.ToString()).Tables[0];

                // The template path is mapped relative to the current request's path, under the
                // templet folder.
                string Path = System.Web.HttpContext.Current.Server.MapPath(
                    "../UFJDYVoucher/templet/" + templetFileName);

                //下载模式
                string strOType = "";
                if (Request["OType"] != null)
                {
                    strOType = Request["OType"].ToString();
                }

                // OType "0" passes true as the last argument; every other value, a missing one
                // included, passes false, and the other arguments are the same in both calls.
                if (strOType == "0")
                {
                    global::Common.NPOIHelper.ExportByWeb(exportData, Path, 3, strSaveFileName, LoginUserCode, true);
                }
                else
                {
                    global::Common.NPOIHelper.ExportByWeb(exportData, Path, 3, strSaveFileName, LoginUserCode, false);
                }
            }
        }
    }
}
