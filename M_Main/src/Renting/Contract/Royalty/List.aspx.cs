/*
 * Page_Load is empty, so the hidden duty codes and filter inputs declared for this page receive no
 * server-side values.
 */
using System;
using System.Collections.Generic;
using System.Web.Security;
using System.Web.UI;
using Libraries;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ELBELIA.DBUtility;

namespace M_Main.Renting.Contract.Royalty
{
    public partial class List : System.Web.UI.Page
    {


        protected void Page_Load(object sender, EventArgs e)
        {
        }

    }
}
