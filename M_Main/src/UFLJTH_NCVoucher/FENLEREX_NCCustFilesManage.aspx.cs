/*
 * Prepares the edit form for one record on the first request. Page_Load sets the operation type
 * (Insert unless the request gives OPType) and the IID key from the request. InitData then calls
 * InitRecord only for an update, in any letter case. InitRecord looks up rows by IID through
 * FENLEREX_NCVoucher_CustFiles_Filter and copies the first row's ID, code and name into the text
 * boxes. With no matching row the fields stay blank while the page still runs in update mode.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using BusinessRule;

namespace M_Main.UFLJTH_NCVoucher
{
    public class FENLEREX_NCCustFilesManage : Libraries.BasePage
    {
        #region 控件变量声明
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiOPType;// 操作状态 新增：Insert 更新：update
        protected System.Web.UI.HtmlControls.HtmlInputHidden IID;//主键
        protected System.Web.UI.HtmlControls.HtmlInputText CustFilesID;
        protected System.Web.UI.HtmlControls.HtmlInputText CustFilesCode;
        protected System.Web.UI.HtmlControls.HtmlInputText CustFilesName;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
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
                
                // IID stays empty when the request has none, and InitData receives it as it is.
                InitData(IID.Value, hiOPType.Value.ToString());
            }
        }
        private void InitData(string strIID, string strOPType)
        {
            switch (strOPType.ToLower())
            {
                case "update":
                    InitRecord(strIID);
                    break;
                case "insert":
                    break;
            }
          
        }

        private void InitRecord(string strIID)
        {
            // The IID text goes through AppGlobal.StrToLong before it is concatenated into the
            // filter clause.
            string strWhereEx = " and IID = " + AppGlobal.StrToLong(strIID).ToString()+ " ";
            VelneRo bll = new VelneRo(LoginSQLConnStr);
            DataTable dt = bll.FENLEREX_NCVoucher_CustFiles_Filter(strWhereEx);
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                IID.Value = dr["IID"].ToString();
                CustFilesID.Value = dr["CustFilesID"].ToString();
                CustFilesCode.Value = dr["CustFilesCode"].ToString();
                CustFilesName.Value = dr["CustFilesName"].ToString();
            }
            // The table is disposed only after its values have been copied into the controls.
            dt.Dispose();
        }
    }
}
