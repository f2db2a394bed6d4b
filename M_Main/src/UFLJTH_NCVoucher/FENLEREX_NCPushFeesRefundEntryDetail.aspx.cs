/*
 * Shows the header of one refund push record. PushID comes from the query string through
 * AppGlobal.ChkNum, or is "0" when missing. InitRecord then loads the matching row through
 * FENLEREX_NCVoucher_PushRefHead_Filter and puts its dates, amount, push date, memo, result name
 * and result message into the labels.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BusinessRule;

namespace M_Main.UFLJTH_NCVoucher
{
    public class FENLEREX_NCPushFeesRefundEntryDetail : Libraries.BasePage
    {
        protected HtmlForm frmForm;
        protected HtmlInputHidden BeginDate;
        protected HtmlInputHidden EndDate;
        protected HtmlInputHidden PushID;
        protected HtmlInputHidden PushSetType;
        protected HtmlInputHidden TotalSumAmount;
        protected HtmlGenericControl lbBeginDate;
        protected HtmlGenericControl lbEndDate;
        protected HtmlGenericControl lbPushAmount;
        protected HtmlGenericControl lbPushDate;
        protected Label lbPushMemo;
        protected HtmlGenericControl lbResultCode;
        protected HtmlGenericControl lbResultMessage;
        protected HtmlInputButton btnReturn;
        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request["PushID"] != null)
                {
                    this.PushID.Value = AppGlobal.ChkNum(Request["PushID"].ToString());
                }
                else
                {
                    this.PushID.Value = "0";
                }
                // InitRecord takes PushID from the hidden field, so the field has to be filled
                // first.
                InitRecord();
            }
        }

        #region 初始化编辑数据
        /// <summary>
        /// 初始化编辑数据
        /// </summary>
        private void InitRecord()
        {
            // StrToLong turns the hidden value into a number before it enters the filter text. The
            // result label uses ResultCodeName, not the raw result code.
            long iPushID = AppGlobal.StrToLong(this.PushID.Value);
            string strWhere = " and PushID = " + iPushID + " ";
            VelneRo rule = new VelneRo(this.LoginSQLConnStr);
            DataTable dt = rule.FENLEREX_NCVoucher_PushRefHead_Filter(strWhere);

            // If no row matches, the labels are left as the markup defines them. Only the first
            // row is displayed when more than one matches.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                lbBeginDate.InnerText = dr["BeginDate"].ToString();
                lbEndDate.InnerText = dr["EndDate"].ToString();
                lbPushAmount.InnerText = dr["PushAmount"].ToString();
                lbPushDate.InnerText = dr["PushDate"].ToString();
                lbPushMemo.Text = dr["PushMemo"].ToString();
                lbResultCode.InnerText = dr["ResultCodeName"].ToString();
                lbResultMessage.InnerText = dr["ResultMessage"].ToString();
            }
            dt.Dispose();
        }
        #endregion
    }
}
