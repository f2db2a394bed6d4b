/*
 * Declares many inputs covering room, contract, tenant, charge and payment values. Page_Load is
 * empty, so none of them is filled or read on the server.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ELBELIA.DBUtility;
using Libraries;
using ELBELIA.BLL;
using DBComTables;
using BusinessRule;
using Newtonsoft.Json;
using System.Data.SqlClient;
namespace M_Main.Renting.Programming.RentControlTable
{
    public partial class Detail : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
