/*
 * Declares the edit form's inputs for royalty rate, business income, growth rate, reward base
 * amount and remark. The server sets no values on load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace M_Main.DiversifiedManage.ContractManage.BonusCalculation
{
    public class DistributionSetEdit : System.Web.UI.Page
    {
        protected HtmlInputText RoyaltyRate;
        protected HtmlInputText BusinessIncome;
        protected HtmlInputText GrowthRate;
        protected HtmlInputText RewardBaseAmount;
        protected HtmlInputText Remark;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
