/*
 * Declares the distribution-setting list page's filter inputs and a hidden Flag field. Page_Load
 * does nothing, so any initial values come from the markup or client script.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Libraries;

namespace M_Main.DiversifiedManage.ContractManage.BonusCalculation
{
    public class DistributionSet : System.Web.UI.Page
    {
        protected HtmlInputText ReceivablesBeginTime;
        protected HtmlInputText ReceivablesEndTime;
        protected HtmlInputText ContractName;
        protected HtmlInputText ContractSign;
        protected HtmlInputText SellerName;
        protected HtmlInputText BuyerCustName;
        protected HtmlInputText IsSetDistribution;
        protected HtmlInputHidden Flag;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
