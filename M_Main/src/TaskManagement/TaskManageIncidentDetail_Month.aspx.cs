/*
 * On first load, fills the hidden fields TaskUnit, Title and, if the request has it, CommID, and
 * sets EDate to yesterday with the fixed time 23:59:59.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using ELBELIA.DBUtility;

namespace M_Main.TaskManagement
{
    public partial class TaskManageIncidentDetail_Month : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A request without TaskUnit or Title throws NullReferenceException here; only
                // CommID is optional.
                this.TaskUnit.Value = Request["TaskUnit"].ToString();
                this.Title.Value = Request["Title"].ToString();
                if (Request["CommID"] != null)
                {
                    this.CommID.Value = Request["CommID"].ToString();
                }

                this.EDate.Value = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 23:59:59");
            }
        }
    }
}
