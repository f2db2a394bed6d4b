/*
 * Code-behind deriving directly from System.Web.UI.Page with an empty Page_Load; this class never
 * reads its AllData hidden field.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
namespace M_Main.TorroTix
{
    public partial class IncidentPushSetting_WorkOrder : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
