/*
 * Page code-behind with an empty load handler, so the server adds nothing at load and the page is
 * rendered from its markup alone.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Common;
using Libraries;
using Model;

using BusinessRule;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace M_Main.Supervision
{
    public partial class ReportList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
