/*
 * Edit form for one SubjCode/SubjName record. On the first GET, Page_Load sets hiOPType to Insert
 * unless the request carries OPType, copies IID from the request and calls InitData. InitData
 * fills the four text inputs from the stored record only when the operation is update; postbacks
 * load nothing here.
 */
using System;
using System.Data;

using BusinessRule;

namespace M_Main.UFLJTH_NCVoucher
{
    using System.Web.UI;
	

    /// <summary>
    /// FENLEREX_NCAccSubj 的摘要说明。
    /// </summary>
    public partial class FENLEREX_NCAccSubjManage : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiOPType;
        protected System.Web.UI.HtmlControls.HtmlInputHidden IID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Direction;
        protected System.Web.UI.HtmlControls.HtmlInputText SubjCode;
        protected System.Web.UI.HtmlControls.HtmlInputText SubjName;
        protected System.Web.UI.HtmlControls.HtmlInputText DispName;
        protected System.Web.UI.HtmlControls.HtmlInputText SubjType;
        #region 单号初始化设定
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
                InitData(IID.Value, hiOPType.Value.ToString());
            }

        }

        #endregion


        #region 初始LJTH_NCAccSubj值
        /// <summary>
        /// Only "update", compared in lower case so any letter case matches, loads data; Insert or
        /// any other value leaves the inputs empty.
        /// </summary>
        private void InitData(string strIID, string strOPType)
        {
            switch (strOPType.ToLower())
            {
                case "update":  //修改
                    InitRecord(strIID);
                    break;
            }
        }

        private void InitRecord(string strIID)
        {
            // IID is converted with AppGlobal.StrToLong and turned back into text, so the filter
            // string receives the digits of a long and not the raw request value.
            string strSQLFilter = " and IID = " + AppGlobal.StrToLong(strIID).ToString() + " ";
            DataTable dt = new VelneRo(LoginSQLConnStr).FENLEREX_NCVoucher_AccSubj_Filter(strSQLFilter);
            // Only the first matching row fills the form. With no match the inputs stay empty and
            // IID keeps the value taken from the request.
            if (dt.Rows.Count > 0)
            {
                DataRow r = dt.Rows[0];
                IID.Value = r["IID"].ToString();
                SubjCode.Value = r["SubjCode"].ToString();
                SubjName.Value = r["SubjName"].ToString();
                DispName.Value = r["DispName"].ToString();
                SubjType.Value = r["SubjType"].ToString();
            }
            dt.Dispose();
        }

        #endregion
    }
}
