/*
 * Shows the details of one refund push record. On first load, Page_Load reads PushID and CorpID
 * from the request, falling back to "0" and a fixed corp value. It gets a connection string only
 * when the requested corp matches the logged-in corp. InitRecord then queries the push head table
 * through VelneRo, filtered by PushID, and copies the first row's fields into the page's display
 * controls. With an empty connection string the controls stay blank.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using BusinessRule;

namespace M_Main.UFLJTH_NCVoucher
{
    /// <summary>
    /// 费用退款回传详细
    /// </summary>
    public partial class FeesRefundEntryDetail : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CorpID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden BeginDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden EndDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PushID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PushSetType;
        protected System.Web.UI.HtmlControls.HtmlInputHidden TotalSumAmount;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lbBeginDate;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lbEndDate;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lbPushAmount;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lbPushDate;
        protected System.Web.UI.WebControls.Label lbPushMemo;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lbResultCode;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lbResultMessage;

        #region Web 窗体设计器生成的代码

        #endregion

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The record is loaded only on the first request; postbacks keep the values already
            // rendered.
            if (!IsPostBack)
            {
                if (Request["PushID"] != null)
                {
                    PushID.Value = AppGlobal.ChkNum(Request["PushID"].ToString());
                }
                else
                {
                    // Storing "0" when PushID is absent still gives InitRecord a value it can
                    // convert.
                    PushID.Value = "0";
                }

                string strCorpID = "6009";
                if (Request["CorpID"] != null)
                {
                    strCorpID = AppGlobal.ChkNum(Request["CorpID"].ToString());
                }

                //只显示登录公司的回传
                string LoginSQLConnStr = strCorpID == new Libraries.BasePage().LoginCorpID ? new VelneRo().GetConnStr(strCorpID) : "";
                // An empty string here means another corp was requested, so InitRecord returns
                // without querying.
                InitRecord(LoginSQLConnStr);

            }
        }

        private void InitRecord(string LoginSQLConnStr)
        {
            if (LoginSQLConnStr == "")
                return;

            // Going through a long means only a number's text is concatenated into the SQL filter;
            // for example, PushID "15" gives " and PushID = 15 ".
            long strIID = AppGlobal.StrToLong(PushID.Value);
            string strSQLFilter = " and PushID = " + strIID.ToString() + " ";
            DataTable dt = new VelneRo(LoginSQLConnStr).FENLEREX_NCVoucher_PushRefHead_Filter(strSQLFilter);
            // With no matching row every label stays empty; with several rows only the first is
            // shown.
            if (dt.Rows.Count > 0)
            {
                DataRow entity = dt.Rows[0];
                lbBeginDate.InnerText = entity["BeginDate"].ToString();
                lbEndDate.InnerText = entity["EndDate"].ToString();
                lbPushAmount.InnerText = entity["PushAmount"].ToString();
                lbPushDate.InnerText = entity["PushDate"].ToString();
                lbPushMemo.Text = entity["PushMemo"].ToString();

                lbResultCode.InnerText = entity["ResultCodeName"].ToString();
                lbResultMessage.InnerText = entity["ResultMessage"].ToString();                
            }
            // The table is disposed only after every field has been copied into the controls as a
            // string.
            dt.Dispose();
        }

    }
}
