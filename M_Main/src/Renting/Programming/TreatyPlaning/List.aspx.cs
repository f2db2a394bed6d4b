/*
 * Declares ChargeCalculation and CalculationMethod inputs; Page_Load is empty, so the server does
 * no querying or binding for this page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using DBComTables;

using BusinessRule;

using ELBELIA.BLL;

using Common.SystemBase;

using ELBELIA.Model.Renting;
using ELBELIA.Model.WorkFlow;
using ELBELIA.DBUtility;
using System.Collections.Generic;
using Libraries;
namespace M_Main.Renting.Programming.TreatyPlaning
{
    public partial class List : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
