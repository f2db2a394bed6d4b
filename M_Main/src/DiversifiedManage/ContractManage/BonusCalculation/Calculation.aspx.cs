/*
 * Presets both pairs of charge-date inputs on the first request so they cover the current month up
 * to today: each start field gets the 1st of this month and each end field gets today. Postbacks
 * keep what the user typed.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace M_Main.DiversifiedManage.ContractManage.BonusCalculation
{
    public class Calculation : System.Web.UI.Page
    {
        protected HtmlInputText ChargeDateStart1;
        protected HtmlInputText ChargeDateEnd1;
        protected HtmlInputText ContractSign1;
        protected HtmlInputText ContractName1;
        protected HtmlInputText CustName1;
        protected HtmlInputText UserName1;
        protected HtmlInputText CostName1;
        protected HtmlInputText ChargeDateStart2;
        protected HtmlInputText ChargeDateEnd2;
        protected HtmlInputText ContractSign2;
        protected HtmlInputText ContractName2;
        protected HtmlInputText CustName2;
        protected HtmlInputText UserName2;
        protected HtmlInputText CostName2;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Formatting only year and month and then appending "-01" gives the first day of
                // the current month as yyyy-MM-dd text, the same format the end fields use.
                ChargeDateStart1.Value = DateTime.Now.ToString("yyyy-MM") + "-01";
                ChargeDateStart2.Value = DateTime.Now.ToString("yyyy-MM") + "-01";
                ChargeDateEnd1.Value = DateTime.Now.ToString("yyyy-MM-dd");
                ChargeDateEnd2.Value = DateTime.Now.ToString("yyyy-MM-dd");
            }
        }
    }
}
