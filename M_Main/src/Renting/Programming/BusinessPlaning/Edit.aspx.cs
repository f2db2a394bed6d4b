/*
 * Declares inputs for assessment year, type count, room count, build area, hidden cost item IDs
 * and income totals. Page_Load is empty, so the server neither fills nor reads these fields.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common.SystemBase;
using ELBELIA.Model.Renting;
using DBComTables;
using BusinessRule;
using Libraries;
using ELBELIA.Model.WorkFlow;
using ELBELIA.BLL;
using ELBELIA.DBUtility;
using System.Data.SqlClient;

namespace M_Main.Renting.Programming.BusinessPlaning
{
    public partial class Edit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
