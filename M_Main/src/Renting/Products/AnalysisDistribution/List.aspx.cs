/*
 * Declares inputs such as PropertyCategory, BusinessFormName and the RentQuoteStart/RentQuoteEnd
 * pair, but Page_Load is empty, so the server neither fills nor reads any of them.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using ELBELIA.DBUtility;
using Libraries;
using ELBELIA.BLL;
using DBComTables;
using BusinessRule;
namespace M_Main.Renting.Products.AnalysisDistribution
{
    public partial class List : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
