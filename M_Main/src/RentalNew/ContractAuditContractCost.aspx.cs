/*
 * Backs a page with a form and a hidden ContID field that its markup uses; loading the page runs
 * no server-side code.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace M_Main.RentalNew
{
    /// <summary>
    /// 租赁合同审核 收费基准
    /// </summary>
    public class ContractAuditContractCost : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected System.Web.UI.HtmlControls.HtmlInputHidden ContID;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
