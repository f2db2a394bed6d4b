/*
 * Declares DistanceStart and DistanceEnd range inputs beside the category fields; Page_Load is
 * empty and never reads them.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace M_Main.Renting.Products.AnalysisPrice
{
    public partial class List : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
