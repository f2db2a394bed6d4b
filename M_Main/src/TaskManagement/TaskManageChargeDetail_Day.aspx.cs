/*
 * Fills the hidden fields of a task detail page from the query string on first load, so
 * client-side code can read them, and sets the end-date field to the last second of the previous
 * day.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BusinessRule;

namespace M_Main.TaskManagement
{
    /// <summary>
    /// TaskManageChargeDetail_Day 的摘要说明
    /// </summary>
    public class TaskManageChargeDetail_Day : System.Web.UI.Page
    {
        protected HtmlInputHidden TaskType;
        protected HtmlInputHidden TaskUnit;
        protected HtmlInputHidden Title;
        protected HtmlInputHidden EDate;
        protected HtmlInputHidden CommID;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // TaskType, TaskUnit and Title are read with no null check, so a request without
                // any one of them throws here. Only CommID is optional.
                TaskType.Value = Request["TaskType"].ToString();
                TaskUnit.Value = Request["TaskUnit"].ToString();
                Title.Value = Request["Title"].ToString();
                if (Request["CommID"] != null)
                {
                    CommID.Value = Request["CommID"].ToString();
                }
                EDate.Value = System.DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 23:59:59");
            }
        }
    }
}
