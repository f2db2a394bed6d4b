using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using HM.DBUtility;
using Libraries;
using HM.BLL;
using DBComTables;
using BusinessRule;
using HM.Model.Accounting;
namespace M_Main.Renting.Products.AnalysisDistribution
{
    public partial class List : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
