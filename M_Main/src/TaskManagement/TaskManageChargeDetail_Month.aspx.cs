/*
 * On first load, copies TaskType, TaskUnit, Title and, when present, CommID from the request into
 * hidden fields, and sets EDate to the end of yesterday.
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
    public partial class TaskManageChargeDetail_Month : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // TaskType, TaskUnit and Title must be in the request; a missing one makes
                // ToString throw NullReferenceException.
                this.TaskType.Value = Request["TaskType"].ToString();
                this.TaskUnit.Value = Request["TaskUnit"].ToString();
                if (Request["CommID"] != null)
                {
                    this.CommID.Value = Request["CommID"].ToString();
                }

                this.Title.Value = Request["Title"].ToString();

                this.EDate.Value = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 23:59:59");
            }
        }
    }
}
