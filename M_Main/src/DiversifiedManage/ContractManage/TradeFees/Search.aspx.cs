/*
 * Declares the trade-fee search filters: the fee and charge date ranges plus operation-time bounds
 * and an OpType dropdown. Their ids match the keys in SearchExport's filter list. The server sets
 * none of them.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace M_Main.DiversifiedManage.ContractManage.TradeFees
{
    public class Search : System.Web.UI.Page
    {
        protected HtmlInputText CommName;
        protected HtmlInputHidden CommID;
        protected HtmlInputText CostName;
        protected HtmlInputText StartFeesDate;
        protected HtmlInputText EndFeesDate;
        protected HtmlInputText StartChargeDate;
        protected HtmlInputText EndChargeDate;
        protected HtmlInputText StartOpTime;
        protected HtmlInputText EndOpTime;
        protected HtmlSelect OpType;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
