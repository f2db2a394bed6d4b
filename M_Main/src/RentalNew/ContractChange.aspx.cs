/*
 * Backs a page that gives its markup a form, hidden OriginalContID and CustID fields, a
 * ChargeUserName box and an IsAuditing select; the load handler sets none of them.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using ELBELIA.DBUtility;

namespace M_Main.RentalNew
{
    /// <summary>
    /// 租赁合同变更
    /// </summary>
    public class ContractChange : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden OriginalContID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CustID;
        protected System.Web.UI.HtmlControls.HtmlInputText ChargeUserName;
        protected System.Web.UI.HtmlControls.HtmlSelect IsAuditing;

        protected void Page_Load(object sender, EventArgs e)
        {
 
        }
    }
}
