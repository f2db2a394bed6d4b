/*
 * Declares the trade-fee list page's filters: a community name with a hidden CommID, a cost name,
 * and start and end bounds for fee and charge dates. Nothing is set on the server.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Common;

namespace M_Main.DiversifiedManage.ContractManage.TradeFees
{
    public class List : System.Web.UI.Page
    {
        protected HtmlInputText CommName;
        protected HtmlInputHidden CommID;
        protected HtmlInputText CostName;
        protected HtmlInputText StartFeesDate;
        protected HtmlInputText EndFeesDate;
        protected HtmlInputText StartChargeDate;
        protected HtmlInputText EndChargeDate;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
