/*
 * Prepares the receiver edit form. On first load the hidden operation type defaults to Insert
 * unless OPType is given, and IID is copied from the query string. For an update, the stored
 * receiver's MID, name, type, bank and card are loaded into the inputs, with the type going to a
 * drop-down.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using BusinessRule;

namespace M_Main.UFLJTH_NCVoucher
{
    /// <summary>
    /// FENLEREX_NCReceiverManage 的摘要说明
    /// </summary>
    public class FENLEREX_NCReceiverManage : Libraries.BasePage
    {
        protected HtmlForm frmForm;
        protected HtmlInputHidden hiOPType;
        protected HtmlInputHidden IID;
        protected HtmlInputText ReceiverMID;
        protected HtmlInputText ReceiverName;
        protected HtmlSelect ReceiverType;
        protected HtmlInputText ReceiverBank;
        protected HtmlInputText ReceiverCard;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                hiOPType.Value = "Insert";
                if (Request["OPType"] != null)
                {
                    hiOPType.Value = Request["OPType"].ToString();
                }
                if (Request["IID"] != null)
                {
                    IID.Value = Request["IID"].ToString();
                }
                this.InitData(IID.Value, hiOPType.Value.ToString());
            }
        }
        /// <summary>
        /// 根据打开类型判断加载或编辑
        /// </summary>
        /// <param name="strIID"></param>
        /// <param name="strOPType"></param>
        private void InitData(string strIID, string strOPType)
        {
            // The match ignores case, so any spelling of update loads the record, while every
            // other operation opens the form empty.
            switch (strOPType.ToLower())
            {
                case "update":
                    InitRecord(strIID);
                    break;
            }
        }
        /// <summary>
        /// 初始化编辑数据
        /// </summary>
        /// <param name="strIID"></param>
        private void InitRecord(string strIID)
        {
            // IID is converted to a long before it is placed in the filter fragment. Only the
            // first row returned is used. If none is found, the inputs stay empty and IID keeps
            // the query-string value.
            string strWhere = " and IID = " + AppGlobal.StrToLong(strIID) + " ";
            VelneRo rule = new VelneRo(this.LoginSQLConnStr);
            DataTable dt = rule.FENLEREX_NCVoucher_Receiver_Filter(strWhere);
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                IID.Value = dr["IID"].ToString();
                ReceiverMID.Value = dr["ReceiverMID"].ToString();
                ReceiverName.Value = dr["ReceiverName"].ToString();
                // ReceiverType is a select list, so the stored value is applied through the list's
                // Value rather than as free text.
                ReceiverType.Value = dr["ReceiverType"].ToString();
                ReceiverBank.Value = dr["ReceiverBank"].ToString();
                ReceiverCard.Value = dr["ReceiverCard"].ToString();
            }
            dt.Dispose();
        }
    }
}
