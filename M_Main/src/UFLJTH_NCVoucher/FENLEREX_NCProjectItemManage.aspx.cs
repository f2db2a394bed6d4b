/*
 * Prepares the project-item edit form. On first load the operation type defaults to Insert unless
 * OPType is supplied, and the IID from the query string is kept in a hidden field. Only an update
 * request loads the stored record into the ID, code and name inputs.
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
    /// FENLEREX_NCProjectItemManage 的摘要说明
    /// </summary>
    public class FENLEREX_NCProjectItemManage : Libraries.BasePage
    {
        protected HtmlForm frmForm;
        protected HtmlInputHidden hiOPType;
        protected HtmlInputHidden IID;
        protected HtmlInputText ProjectItemID;
        protected HtmlInputText ProjectItemCode;
        protected HtmlInputText ProjectItemName;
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
            // The comparison is case-insensitive, so Update or UPDATE also loads the record. Any
            // other operation, including the default Insert, leaves the inputs as they are.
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
            // The IID is converted with StrToLong before it goes into the filter fragment. Only
            // the first returned row is used. If nothing matches, the inputs stay empty and IID
            // keeps the value taken from the query string.
            string strWhere = " and IID = " + AppGlobal.StrToLong(strIID) + " ";
            VelneRo rule = new VelneRo(this.LoginSQLConnStr);
            DataTable dt = rule.FENLEREX_NCVoucher_ProjectItem_Filter(strWhere);
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                IID.Value = dr["IID"].ToString();
                ProjectItemID.Value = dr["ProjectItemID"].ToString();
                ProjectItemCode.Value = dr["ProjectItemCode"].ToString();
                ProjectItemName.Value = dr["ProjectItemName"].ToString();
            }
            dt.Dispose();
        }
    }
}
