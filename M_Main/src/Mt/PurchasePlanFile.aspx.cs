/*
 * Attachment page for a purchase plan that copies the PurchasePlanId request value into a hidden
 * field on first load.
 */
using System;

namespace M_Main.Mt
{
    /// <summary>
    /// 采购计划附件
    /// </summary>
    public class PurchasePlanFile : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm frmFrom;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PurchasePlanId;
        protected System.Web.UI.HtmlControls.HtmlInputHidden DetailId;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // PurchasePlanId must be present in the request; when it is absent, the indexer
                // returns null and ToString throws.
                this.PurchasePlanId.Value = Request["PurchasePlanId"].ToString();
            }
        }
    }
}
