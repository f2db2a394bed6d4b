/*
 * Declares the detail page's filter inputs, including a visible CommName paired with a hidden
 * CommID, and a hidden ContractID. The server sets none of them on load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Common;
using Libraries;
using ELBELIA.DBUtility;
namespace M_Main.DiversifiedManage.ContractManage.BonusCalculation
{
    public class DistributionSetDetail : System.Web.UI.Page
    {
        protected HtmlInputText CommName;
        protected HtmlInputHidden CommID;
        protected HtmlInputText CustName;
        protected HtmlInputText RoomName;
        protected HtmlInputText CostName;
        protected HtmlInputText IsSetDistribution;
        protected HtmlInputHidden ContractID;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
