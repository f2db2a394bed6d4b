/*
 * Shows one voucher push batch read-only. On first load Page_Load takes VID from the request
 * through AppGlobal.ChkNum, using 0 when absent. InitRecord then fetches the batch with
 * UFJDYVoucher_Batch_Filter. It writes the stat type and audit flag into hidden fields and the
 * dates, amount, push date, result name and message into text elements.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BusinessRule;
using DBComTables;
using DBComTables.Sys;
using DBComTables.House;
using Newtonsoft.Json;
using DBComTables.Charges;
using ReportSuper;

namespace M_Main.UFJDYVoucher
{
    public class UFJDYPushFeesEntryDetail : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected System.Web.UI.HtmlControls.HtmlInputHidden BeginDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden EndDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden VID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden StatType;
        protected System.Web.UI.HtmlControls.HtmlInputHidden TotalSumAmount;
        protected System.Web.UI.HtmlControls.HtmlInputHidden IsAudit;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lbBeginDate;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lbEndDate;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lbPushAmount;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lbPushDate;
        protected System.Web.UI.WebControls.Label lbPushMemo;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lbResultCode;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lbResultMessage;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnReturn;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request["VID"] != null)
                {
                    // With no VID in the request the value 0 is used and goes through the same
                    // lookup as any other ID.
                    VID.Value = AppGlobal.ChkNum(Request["VID"].ToString());
                }
                else
                {
                    VID.Value = "0";
                }

                InitRecord();
            }
        }
        #region 初始化
        private void InitRecord()
        {
            // VID is parsed to long again before it enters the filter text, so only a number
            // reaches the query.
            long numVID = AppGlobal.StrToLong(VID.Value);
            string strWhere = " and VID = " + numVID.ToString() + " ";
            VelneRo tRule = new VelneRo(LoginSQLConnStr);
            DataTable table = tRule.UFJDYVoucher_Batch_Filter(strWhere);
            // Only the first row is used; with none, every label stays as in the markup.
            if (table.Rows.Count > 0)
            {
                DataRow row = table.Rows[0];

                StatType.Value = row["StatType"].ToString();
                // InnerText HTML-encodes the values, and dates and amounts appear in their default
                // ToString formats.
                lbBeginDate.InnerText = row["BeginDate"].ToString();
                lbEndDate.InnerText = row["EndDate"].ToString();
                lbPushAmount.InnerText = row["PushAmount"].ToString();
                lbPushDate.InnerText = row["PushDate"].ToString();

                IsAudit.Value = row["IsAudit"].ToString();
                // The display name of the result code is shown, not the code itself.
                lbResultCode.InnerText = row["ResultCodeName"].ToString();
                lbResultMessage.InnerText = row["ResultMessage"].ToString();
            }
            table.Dispose();
        }
        #endregion
    }
}
