/*
 * Declares Text and Color inputs; Page_Load is empty, so the server never sets or reads those
 * values.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Libraries;
using ELBELIA.Model.Renting;
using ELBELIA.BLL;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using DBComTables;
using BusinessRule;

namespace M_Main.Renting.Programming.RentControlTable
{
    public partial class PlanarGraphDetail : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
