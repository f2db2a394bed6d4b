/*
 * Backs the post-change charge page through Libraries.BasePage, declaring hidden ContID,
 * OriginalContID, NowContID, OpType and IsComb fields for the markup; the first-load branch in
 * Page_Load sets none of them.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ELBELIA.DBUtility;
using BusinessRule;

namespace M_Main.RentalNew
{
    /// <summary>
    /// 租赁合同变更 变更后收费基准
    /// </summary>
    public class ContractChangeAfterCost : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden ContID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden OriginalContID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden NowContID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden OpType;
        protected System.Web.UI.HtmlControls.HtmlInputHidden IsComb;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

            }
        }
    }
}
