/*
 * Edit form for an incident standard: on the first request it sets the operation type, carries the
 * record IID into a hidden field and fills the Type list from the StanType dictionary.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using BusinessRule;
using ELBELIA.DBUtility;
using Model;
using System.Transactions;

namespace M_Main.TorroTix
{
    public class IncidentStandardUploadManage : Libraries.BasePage
    {
        protected HtmlForm frmForm;
        protected HtmlInputHidden hiOPType;
        protected HtmlInputHidden ImageUrl;
        protected HtmlInputHidden IID;
        protected HtmlInputText Num;
        protected HtmlSelect Type;
        protected HtmlInputText Name;
        protected HtmlInputText Memo;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {

                // Defaults to Insert; an OpType request value replaces it after passing through
                // AppGlobal.ChkNum.
                hiOPType.Value = "Insert";
                if (Request["OpType"] != null)
                {
                    hiOPType.Value = AppGlobal.ChkNum(Request["OpType"].ToString());
                }

                if(Request["IID"] != null)
                {
                    // The Request indexer looks in the query string, form, cookies and server
                    // variables in turn.
                    IID.Value = Request["IID"].ToString();
                }

                AppGlobal.FillDictionary_New(ref Type, true, "StanType", false, "", LoginSQLConnStr);
                
            }
        }
    }
}
