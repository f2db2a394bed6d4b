using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Libraries;
using HM.Model.Renting;
using HM.BLL;
using System.Data.SqlClient;
using HM.DBUtility;
using DBComTables;
using BusinessRule;
using HM.Model.Accounting;

namespace M_Main.Renting.Programming.RentControlTable
{
    public partial class PicEdit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
